// Stand-in for the ActiveX host of Windows Forms, System.Windows.Forms.AxHost.
// Mono has no COM and no ActiveX: its own AxHost throws NotImplementedException and never creates
// a control. This one is compiled into the program, where it takes the place of Mono's (CS0436),
// with only the members the program uses. EndInit does the host's part that COM does on Windows:
// it creates the class of the program whose Guid is the control's CLSID.
using System;
using System.ComponentModel;

namespace System.Windows.Forms
{
	public abstract class AxHost : Control, ISupportInitialize
	{
		private Guid clsid;
		private object instance;
		private State ocxState;

		protected AxHost(string clsid)
		{
			this.clsid = new Guid(clsid);
		}

		[AttributeUsage(AttributeTargets.Class)]
		public sealed class ClsidAttribute : Attribute
		{
			public ClsidAttribute(string clsid)
			{
			}
		}

		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		public class InvalidActiveXStateException : Exception
		{
			public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
				: base("The ActiveX control is not created: " + kind + " " + name)
			{
			}
		}

		/// <summary>
		/// The saved state of a control; the recorder control keeps none.
		/// </summary>
		[Serializable]
		public class State
		{
		}

		/// <summary>
		/// Connects an event sink to a control. The control raises no event here, so this only
		/// checks that the sink implements the event interface, as the connection point would.
		/// </summary>
		public class ConnectionPointCookie
		{
			public ConnectionPointCookie(object source, object sink, Type eventInterface)
			{
				if (!eventInterface.IsInstanceOfType(sink))
					throw new InvalidCastException("The sink does not implement " + eventInterface.FullName);
			}

			public void Disconnect()
			{
			}
		}

		protected delegate void AboutBoxDelegate();

		/// <summary>
		/// The host shows no About verb, so the delegate is not kept.
		/// </summary>
		protected void SetAboutBoxDelegate(AboutBoxDelegate d)
		{
		}

		public State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public object GetOcx()
		{
			return instance;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// Creates the control registered under the CLSID, then attaches its interfaces and its
		/// event sink. Where no class carries the CLSID, the control stays uncreated.
		/// </summary>
		public void EndInit()
		{
			if (instance != null)
				return;
			foreach (Type t in typeof(AxHost).Assembly.GetTypes())
			{
				if (t.IsClass && !t.IsAbstract && t.GUID == clsid)
				{
					instance = Activator.CreateInstance(t);
					AttachInterfaces();
					CreateSink();
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && instance != null)
			{
				DetachSink();
				instance = null;
			}
			base.Dispose(disposing);
		}
	}
}
