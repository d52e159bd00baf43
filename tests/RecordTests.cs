using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxRECLIBNETLib;
using Xunit;

namespace CSDemo.Tests
{
	/// <summary>
	/// The data CD, audio CD and DVD video dialogs, written through their own write threads.
	/// </summary>
	public class RecordTests : FormTest
	{
		/// <summary>
		/// Queues an entry and lists it, as the data CD dialog's add handlers do after their
		/// dialog: "T" marks a folder.
		/// </summary>
		private static void AddEntry(FrmRecordDataCD form, string sPath, string sIsFolder)
		{
			Assert.Equal(1, Find<AxRecLibNet>(form, "axRecLib1").RecAddFiles(sPath, "\\", false));
			ListViewItem item = new ListViewItem(sPath);
			item.SubItems.Add("\\");
			item.SubItems.Add(sIsFolder);
			Find<ListView>(form, "listFile").Items.Add(item);
		}

		private static void Select(Form form, int iIndex)
		{
			Find<ListView>(form, "listFile").Items[iIndex].Selected = true;
		}

		/// <summary>
		/// A WAV file of one second of CD audio, each sample holding the given byte.
		/// </summary>
		private static byte[] Wav(byte bSample)
		{
			byte[] b = new byte[44 + 176400];
			for (int i = 44; i < b.Length; i++)
				b[i] = bSample;
			System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(b, 0);
			BitConverter.GetBytes(b.Length - 8).CopyTo(b, 4);
			System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(b, 8);
			BitConverter.GetBytes(16).CopyTo(b, 16);
			BitConverter.GetBytes((short)1).CopyTo(b, 20);
			BitConverter.GetBytes((short)2).CopyTo(b, 22);
			BitConverter.GetBytes(44100).CopyTo(b, 24);
			BitConverter.GetBytes(176400).CopyTo(b, 28);
			BitConverter.GetBytes((short)4).CopyTo(b, 32);
			BitConverter.GetBytes((short)16).CopyTo(b, 34);
			System.Text.Encoding.ASCII.GetBytes("data").CopyTo(b, 36);
			BitConverter.GetBytes(176400).CopyTo(b, 40);
			return b;
		}

		[Fact]
		public void WritesADataCdOfAFileAndAFolder()
		{
			string sSource = MakeFolder(Path.Combine(m_sDevices, "source"), "a.txt", "docs/b.txt", "docs/sub/c.txt");
			string sDisc = Recorder("F");
			FrmRecordDataCD form = Show(new FrmRecordDataCD("F:"));
			AddEntry(form, Path.Combine(sSource, "a.txt"), "");
			AddEntry(form, Path.Combine(sSource, "docs"), "T");

			Find<Button>(form, "btnWriteDataCD").PerformClick();

			WaitFor(() => File.Exists(Path.Combine(sDisc, "docs/sub/c.txt")));
			Assert.Equal(new string[] { "a.txt", "docs/b.txt", "docs/sub/c.txt" }, Files(sDisc));
			Assert.Equal("docs/b.txt", File.ReadAllText(Path.Combine(sDisc, "docs/b.txt")));
		}

		[Fact]
		public void DataCdDeleteClearAndCloseKeepTheListAndTheQueueInStep()
		{
			string sSource = MakeFolder(Path.Combine(m_sDevices, "source"), "a.txt", "b.txt", "c.txt", "d.txt");
			string sDiscF = Recorder("F");
			string sDiscG = Recorder("G");

			FrmRecordDataCD form = Show(new FrmRecordDataCD("F:"));
			ListView list = Find<ListView>(form, "listFile");
			AddEntry(form, Path.Combine(sSource, "a.txt"), "");
			AddEntry(form, Path.Combine(sSource, "b.txt"), "");
			Find<Button>(form, "btnDeletefile").PerformClick();
			Assert.Equal(2, list.Items.Count);
			Select(form, 1);
			Find<Button>(form, "btnDeletefile").PerformClick();
			Assert.Single(list.Items);
			Find<Button>(form, "btnWriteDataCD").PerformClick();
			WaitFor(() => File.Exists(Path.Combine(sDiscF, "a.txt")));
			Assert.Equal(new string[] { "a.txt" }, Files(sDiscF));
			// Closing drops what is still queued (a.txt).
			form.Close();

			form = Show(new FrmRecordDataCD("G:"));
			list = Find<ListView>(form, "listFile");
			AddEntry(form, Path.Combine(sSource, "c.txt"), "");
			Find<Button>(form, "btnClearFile").PerformClick();
			Assert.Empty(list.Items);
			AddEntry(form, Path.Combine(sSource, "d.txt"), "");
			Find<Button>(form, "btnWriteDataCD").PerformClick();
			WaitFor(() => File.Exists(Path.Combine(sDiscG, "d.txt")));
			Assert.Equal(new string[] { "d.txt" }, Files(sDiscG));
		}

		[Fact]
		public void WritesAnAudioCdInListOrderWithoutTheDeletedTrack()
		{
			// Long paths: each name fills most of its slot in the track buffer.
			string sFolder = Path.Combine(m_sDevices, new string('x', 120));
			Directory.CreateDirectory(sFolder);
			string[] sTracks = { Path.Combine(sFolder, new string('b', 80) + ".wav"), Path.Combine(sFolder, "deleted.wav"), Path.Combine(sFolder, new string('a', 80) + ".mp3") };
			File.WriteAllBytes(sTracks[0], Wav(1));
			File.WriteAllBytes(sTracks[1], Wav(2));
			// An MPEG-1 Layer III frame header at 128 kbit/s, then the frame data.
			byte[] bMp3 = new byte[16000];
			new byte[] { 0xFF, 0xFB, 0x90, 0x64 }.CopyTo(bMp3, 0);
			File.WriteAllBytes(sTracks[2], bMp3);
			string sDisc = Recorder("F");

			FrmRecordAudioCD form = Show(new FrmRecordAudioCD());
			AxRecLibNet ax = Find<AxRecLibNet>(form, "axRecLib1");
			// The main window selected the recorder in the engine.
			Assert.Equal(1, ax.RecSetDriver("F:"));
			ListView list = Find<ListView>(form, "listFile");
			foreach (string sTrack in sTracks)
			{
				// As the add handler does: only what the recorder accepts is listed.
				int iLength = 0;
				int iSectors = 0;
				Assert.Equal(1, ax.RecGetAudioFileInfo(sTrack, ref iLength, ref iSectors));
				list.Items.Add(new ListViewItem(new string[] { sTrack, iLength.ToString() }));
			}
			Select(form, 1);
			Find<Button>(form, "btnDeletefile").PerformClick();

			Find<Button>(form, "btnWrite").PerformClick();

			WaitFor(() => Files(sDisc).Length == 2);
			Assert.Equal(new string[] { "Track01.wav", "Track02.mp3" }, Files(sDisc));
			Assert.Equal(File.ReadAllBytes(sTracks[0]), File.ReadAllBytes(Path.Combine(sDisc, "Track01.wav")));
			Assert.Equal(bMp3, File.ReadAllBytes(Path.Combine(sDisc, "Track02.mp3")));
		}

		[Fact]
		public void AudioCdListTakesOnlyWhatTheTrackBufferHolds()
		{
			// A path of more bytes than a slot of the buffer, and a short one.
			string sFolder = Path.Combine(m_sDevices, new string('x', 120));
			Directory.CreateDirectory(sFolder);
			string sLong = Path.Combine(sFolder, new string('b', 130) + ".wav");
			string sShort = Path.Combine(m_sDevices, "a.wav");
			File.WriteAllBytes(sLong, Wav(1));
			File.WriteAllBytes(sShort, Wav(2));
			FrmRecordAudioCD form = Show(new FrmRecordAudioCD());
			ListView list = Find<ListView>(form, "listFile");
			Button add = Find<Button>(form, "btnAddFile");

			Assert.Equal(1, Answer(add.PerformClick, sLong));
			Assert.Empty(list.Items);
			Assert.Equal(0, Answer(add.PerformClick, sShort));
			while (list.Items.Count < TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK)
				list.Items.Add(sShort);
			Assert.Equal(1, Answer(add.PerformClick, sShort));
			Assert.Equal(TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK, list.Items.Count);
		}

		[Fact]
		public void DataCdAndDvdWriteIsIgnoredWhileTheWriteBeforeRuns()
		{
			// The first write of each reads a pipe, and so runs until the test fills it.
			string sPipe = Pipe("a.vob");
			string sFile = Path.Combine(MakeFolder(Path.Combine(m_sDevices, "source"), "b.vob"), "b.vob");
			string sDisc = Recorder("F");

			FrmRecordDataCD data = Show(new FrmRecordDataCD("F:"));
			AddEntry(data, sFile, "");
			AddEntry(data, sPipe, "");
			Find<Button>(data, "btnWriteDataCD").PerformClick();
			WaitFor(() => File.Exists(Path.Combine(sDisc, "b.vob")));
			Find<Button>(data, "btnWriteDataCD").PerformClick();
			Idle(1);
			// A second write would find the disc written, and say so in a message box of its own.
			Form[] boxes = Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToArray();
			foreach (Form box in boxes)
				box.Invoke(new MethodInvoker(box.Close));
			Fill(sPipe, sFile);
			WaitFor(() => File.Exists(Path.Combine(sDisc, "a.vob")));
			Assert.Empty(boxes);

			Directory.Delete(sDisc, true);
			Directory.CreateDirectory(sDisc);
			FrmRecordDVDVideo dvd = Show(new FrmRecordDVDVideo());
			ListView list = Find<ListView>(dvd, "listFile");
			list.Items.Add(sPipe);
			Find<Button>(dvd, "btnWrite").PerformClick();
			// A second write would write the list as it is now.
			list.Items.Clear();
			list.Items.Add(sFile);
			Find<Button>(dvd, "btnWrite").PerformClick();
			Idle(1);
			string[] sDvdWhileRunning = Files(sDisc);
			Fill(sPipe, sFile);
			WaitFor(() => File.Exists(Path.Combine(sDisc, "VIDEO_TS/a.vob")));
			Assert.Empty(sDvdWhileRunning);
		}

		[Fact]
		public void WritesADvdVideo()
		{
			string sSource = MakeFolder(Path.Combine(m_sDevices, "source"), "VTS_01_1.VOB", "VTS_01_2.VOB");
			string sDisc = Recorder("F");
			FrmRecordDVDVideo form = Show(new FrmRecordDVDVideo());
			Assert.Equal(1, Find<AxRecLibNet>(form, "axRecLib1").RecSetDriver("F:"));
			ListView list = Find<ListView>(form, "listFile");
			list.Items.Add(Path.Combine(sSource, "VTS_01_1.VOB"));
			list.Items.Add(Path.Combine(sSource, "VTS_01_2.VOB"));

			Find<Button>(form, "btnWrite").PerformClick();

			WaitFor(() => Files(sDisc).Length == 2);
			Assert.Equal(new string[] { "VIDEO_TS/VTS_01_1.VOB", "VIDEO_TS/VTS_01_2.VOB" }, Files(sDisc));
			Assert.Equal("VTS_01_2.VOB", File.ReadAllText(Path.Combine(sDisc, "VIDEO_TS/VTS_01_2.VOB")));
		}
	}
}
