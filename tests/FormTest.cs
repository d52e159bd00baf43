using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The recorder engine's state is one per process, as the forms share it: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CSDemo.Tests
{
	/// <summary>
	/// Gives each test its own recorder folders, and drives the forms as a person would.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected readonly string m_sDevices = Path.Combine(Path.GetTempPath(), "reclibnet-test-" + Guid.NewGuid().ToString("N"));
		private readonly List<Form> m_lstForms = new List<Form>();

		protected FormTest()
		{
			Environment.SetEnvironmentVariable("RECLIBNET_DEVICES", m_sDevices);
		}

		/// <summary>
		/// Makes the recorder of that drive letter, with a disc that holds the named files (each
		/// holding its own name), or a blank one.
		/// </summary>
		protected string Recorder(string sLetter, params string[] sFiles)
		{
			return MakeFolder(Path.Combine(m_sDevices, sLetter), sFiles);
		}

		protected string MakeFolder(string sFolder, params string[] sFiles)
		{
			Directory.CreateDirectory(sFolder);
			foreach (string sFile in sFiles)
			{
				string sPath = Path.Combine(sFolder, sFile);
				Directory.CreateDirectory(Path.GetDirectoryName(sPath));
				File.WriteAllText(sPath, sFile);
			}
			return sFolder;
		}

		/// <summary>
		/// The files under a folder, as relative paths in order.
		/// </summary>
		protected static string[] Files(string sFolder)
		{
			List<string> lstFiles = new List<string>();
			foreach (string sFile in Directory.GetFiles(sFolder, "*", SearchOption.AllDirectories))
				lstFiles.Add(sFile.Substring(sFolder.Length + 1));
			lstFiles.Sort(StringComparer.Ordinal);
			return lstFiles.ToArray();
		}

		protected T Show<T>(T form) where T : Form
		{
			m_lstForms.Add(form);
			form.Show();
			Application.DoEvents();
			return form;
		}

		protected static T Find<T>(Control parent, string sName) where T : Control
		{
			return (T)parent.Controls.Find(sName, true)[0];
		}

		/// <summary>
		/// Lets the form's events run until the condition holds, as a write thread finishes.
		/// </summary>
		protected static void WaitFor(Func<bool> done)
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(20);
			while (!done())
			{
				Assert.True(DateTime.Now < dtEnd, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Lets the form's events run for that many seconds, for what must not happen in them.
		/// </summary>
		protected static void Idle(double dSeconds)
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(dSeconds);
			while (DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		[DllImport("libc")]
		private static extern int mkfifo(string sPath, uint iMode);

		/// <summary>
		/// Makes a named pipe: a write that reads it waits until Fill writes into it.
		/// </summary>
		protected string Pipe(string sName)
		{
			string sPath = Path.Combine(m_sDevices, sName);
			Directory.CreateDirectory(m_sDevices);
			Assert.Equal(0, mkfifo(sPath, Convert.ToUInt32("666", 8)));
			return sPath;
		}

		/// <summary>
		/// Writes the file into the pipe from another process, as Mono refuses to write a file that
		/// this one has open for reading.
		/// </summary>
		protected static void Fill(string sPipe, string sFile)
		{
			Process.Start("cp", sFile + " " + sPipe).WaitForExit();
		}

		/// <summary>
		/// Runs the action as a person at the screen would: each file dialog that it opens is given
		/// the file, each message box is closed. Returns the number of message boxes.
		/// </summary>
		protected static int Answer(Action act, string sFile)
		{
			int iMessages = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form.GetType().Name == "MessageBoxForm" && form.Visible)
					{
						iMessages++;
						form.Close();
					}
					else if (form.GetType().Name == "DialogForm" && form.Visible)
					{
						// Mono's file dialog: File name is its one combo box that takes typing. It is
						// first given the file's folder, as the dialog loops for ever on a file chosen
						// while it shows a folder that is gone, such as the one it last showed.
						ComboBox name = form.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown);
						foreach (string sTyped in new string[] { Path.GetDirectoryName(sFile), sFile })
						{
							name.Text = sTyped;
							((Button)form.AcceptButton).PerformClick();
						}
					}
				}
			};
			timer.Start();
			act();
			timer.Dispose();
			return iMessages;
		}

		/// <summary>
		/// Opens a form that runs its own message loop (a modal dialog, the main window), drives it
		/// once it is shown, and closes it where the drive left it open.
		/// </summary>
		protected static void Modal<T>(Action open, Action<T> drive) where T : Form
		{
			Exception failure = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					if (form is T && form.Visible)
					{
						timer.Stop();
						try
						{
							drive((T)form);
						}
						catch (Exception e)
						{
							failure = e;
						}
						if (form.Visible)
							form.Close();
						return;
					}
				}
			};
			timer.Start();
			open();
			timer.Dispose();
			if (failure != null)
				throw failure;
		}

		public void Dispose()
		{
			foreach (Form form in m_lstForms)
				form.Close();
			if (Directory.Exists(m_sDevices))
				Directory.Delete(m_sDevices, true);
		}
	}
}
