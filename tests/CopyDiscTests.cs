/*
 * Drives the copy disc dialog as the main window would open it, then checks what it writes into
 * the target recorder folder. The first test copies a network recorder's disc onto the target. The
 * second copies a zip image, then shows that a click made while a copy reads a pipe writes nothing
 * until that copy is done.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CSDemo.Tests
{
	public class CopyDiscTests : FormTest
	{
		/// <summary>
		/// The copy disc dialog, handed the main window's list and the target recorder F on this
		/// machine, as the main window hands them.
		/// </summary>
		private FrmCopyDisc ShowCopyDisc(params string[] sRecorders)
		{
			FrmCopyDisc form = new FrmCopyDisc();
			form.m_cbTarDeviceList = new ComboBox();
			form.m_cbTarDeviceList.Items.AddRange(sRecorders);
			// An empty machine name with port "0" is how the main window hands over a recorder on
			// this machine.
			form.m_sTargetMachineName = "";
			form.m_sTargetRecorderDriver = "F:";
			form.m_sTargetSocketPort = "0";
			return Show(form);
		}

		[Fact]
		public void OffersTheNetworkRecordersAndCopiesOneOntoTheTarget()
		{
			Recorder("G", "a.txt", "docs/b.txt");
			string sTarget = Recorder("F");
			FrmCopyDisc form = ShowCopyDisc("D:STANDIN FOLDER RECORDER", "[localhost]G: STANDIN{6660}");
			ComboBox sources = Find<ComboBox>(form, "cbSourDeviceList");
			// The entry of the local D: drive is left out of the sources.
			Assert.Equal(new object[] { "[localhost]G: STANDIN{6660}" }, sources.Items.Cast<object>());
			Assert.Equal(0, sources.SelectedIndex);

			Find<Button>(form, "btnWrite").PerformClick();

			WaitFor(() => Files(sTarget).Length == 2);
			Assert.Equal(new string[] { "a.txt", "docs/b.txt" }, Files(sTarget));
			// Each file holds its own relative name, as MakeFolder writes it.
			Assert.Equal("docs/b.txt", File.ReadAllText(Path.Combine(sTarget, "docs/b.txt")));
		}

		[Fact]
		public void CopiesTempImagesOntoTheTargetOneAtATimeShowingTheirProgress()
		{
			string sImage = Path.Combine(m_sDevices, "disc.zip");
			ZipFile.CreateFromDirectory(MakeFolder(Path.Combine(m_sDevices, "disc"), "a.txt", "docs/b.txt"), sImage);
			string sTarget = Recorder("F");
			FrmCopyDisc form = ShowCopyDisc();
			Find<RadioButton>(form, "radioButton2").Checked = true;
			TextBox file = Find<TextBox>(form, "txtFile");
			Button write = Find<Button>(form, "btnWrite");
			ProgressBar progress = Find<ProgressBar>(form, "progressBar1");
			file.Text = sImage;

			write.PerformClick();

			WaitFor(() => progress.Value == 100);
			Assert.Equal(new string[] { "a.txt", "docs/b.txt" }, Files(sTarget));
			Assert.Equal("a.txt", File.ReadAllText(Path.Combine(sTarget, "a.txt")));

			// The next copy reads its image from a pipe, and so runs until the image is written in.
			Directory.Delete(sTarget, true);
			Directory.CreateDirectory(sTarget);
			string sPipe = Pipe("pipe.zip");
			file.Text = sPipe;
			write.PerformClick();
			// Progress back at 0 shows the pipe copy has begun and is waiting on the pipe.
			WaitFor(() => progress.Value == 0);
			file.Text = sImage;
			write.PerformClick();
			Idle(1);
			string[] sWhileRunning = Files(sTarget);
			Fill(sPipe, sImage);
			WaitFor(() => progress.Value == 100);
			// Nothing was written during the second click's second of idling, so that click did
			// not start a copy of its own.
			Assert.Empty(sWhileRunning);
			Assert.Equal(new string[] { "a.txt", "docs/b.txt" }, Files(sTarget));
		}
	}
}
