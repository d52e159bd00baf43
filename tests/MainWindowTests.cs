/*
 * Drives the main window: it starts the window through its Main method, connects this machine's
 * server through the Connect Server dialog, and opens the copy disc dialog. The tests check that a
 * bad port is refused, how a connected recorder is listed and selected, and which target values
 * the copy disc dialog is given for a network or a local entry.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CSDemo.Tests
{
	public class MainWindowTests : FormTest
	{
		private static readonly string[] s_sButtons = { "btnRecordDataCD", "btnRecordAudioCD", "btnRecordDVDVideo", "btnCopyDisc", "btnConnectServer" };

		/// <summary>
		/// Connects the recorder F of this machine's server through the Connect Server dialog.
		/// </summary>
		private static void ConnectServer(FrmMain main)
		{
			// The port box keeps the value the dialog opens with, so the listed entry then ends in
			// {6660}.
			Modal<FrmConnectServer>(Find<Button>(main, "btnConnectServer").PerformClick, delegate(FrmConnectServer dialog)
			{
				Find<TextBox>(dialog, "textBoxServerName").Text = "localhost";
				Find<TextBox>(dialog, "textBoxDriver").Text = "F";
				Find<Button>(dialog, "buttonOK").PerformClick();
			});
		}

		[Fact]
		public void MainOpensTheMainWindowWithItsListAndButtons()
		{
			// Main is static and not public, so it is reached by reflection and invoked with no
			// target and no arguments.
			MethodInfo main = typeof(FrmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			bool bShown = false;

			Modal<FrmMain>(() => main.Invoke(null, null), delegate(FrmMain form)
			{
				Find<ComboBox>(form, "m_cbDeviceList");
				foreach (string sButton in s_sButtons)
					Find<Button>(form, sButton);
				bShown = true;
			});

			// This is only true if the drive ran, which needs the window to have become visible.
			Assert.True(bShown);
		}

		[Fact]
		public void ConnectingAServerListsAndSelectsItsRecorder()
		{
			Recorder("F");
			FrmMain main = Show(new FrmMain());
			ComboBox list = Find<ComboBox>(main, "m_cbDeviceList");

			// A port that is not a number is refused with a message, and the dialog stays open.
			Modal<FrmConnectServer>(Find<Button>(main, "btnConnectServer").PerformClick, delegate(FrmConnectServer dialog)
			{
				Find<TextBox>(dialog, "textBoxServerName").Text = "localhost";
				Find<TextBox>(dialog, "textBoxDriver").Text = "F";
				// The port holds a letter o, not a zero.
				Find<TextBox>(dialog, "textBoxSocket").Text = "66o0";
				Assert.Equal(1, Answer(Find<Button>(dialog, "buttonOK").PerformClick, null));
				Assert.True(dialog.Visible);
			});
			Assert.Empty(list.Items);

			ConnectServer(main);

			Assert.Single(list.Items);
			Assert.Equal(0, list.SelectedIndex);
			Assert.StartsWith("[localhost]F: ", (string)list.SelectedItem);
			Assert.EndsWith("{6660}", (string)list.SelectedItem);
		}

		[Fact]
		public void CopyDiscGetsTheListAndTheSelectedRecorderAsTarget()
		{
			Recorder("F");
			FrmMain main = Show(new FrmMain());
			ConnectServer(main);
			ComboBox list = Find<ComboBox>(main, "m_cbDeviceList");
			FrmCopyDisc copy = null;

			Modal<FrmCopyDisc>(Find<Button>(main, "btnCopyDisc").PerformClick, delegate(FrmCopyDisc dialog) { copy = dialog; });
			// The dialog is given the main window's list itself, not a copy of it.
			Assert.Same(list, copy.m_cbTarDeviceList);
			Assert.Equal(new string[] { "localhost", "F:", "6660" }, new string[] { copy.m_sTargetMachineName, copy.m_sTargetRecorderDriver, copy.m_sTargetSocketPort });

			// A local recorder is a target on this machine, with no port.
			list.Items.Add("G:STANDIN FOLDER RECORDER");
			list.SelectedIndex = 1;
			Modal<FrmCopyDisc>(Find<Button>(main, "btnCopyDisc").PerformClick, delegate(FrmCopyDisc dialog) { copy = dialog; });
			// The local entry "G:STANDIN FOLDER RECORDER" gives driver G:, an empty machine name
			// and port 0.
			Assert.Equal(new string[] { "", "G:", "0" }, new string[] { copy.m_sTargetMachineName, copy.m_sTargetRecorderDriver, copy.m_sTargetSocketPort });
		}
	}
}
