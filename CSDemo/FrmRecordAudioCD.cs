/*
 * Collects mp3 and wave files in a list and writes them as an audio CD through a hidden recorder
 * control on a background thread. Add file asks the control for each file's length and shows it
 * next to the name. Delete and Clear change only the list. Write copies the names into m_sFiles
 * and starts BurningThread, which packs the names into one buffer, checks the disc, then writes,
 * closes and unloads. Stop Write calls the control from the UI thread while that thread may still
 * be writing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using AxRECLIBNETLib;

namespace CSDemo
{
	public class FrmRecordAudioCD : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnStopWrite;
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.Button btnClearFile;
		private System.Windows.Forms.Button btnDeletefile;
		private System.Windows.Forms.Button btnAddFile;
		private System.Windows.Forms.ListView listFile;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private AxRecLibNet axRecLib1;
		// The write thread, and the files it writes: the list as it was when Write was clicked.
		private System.Threading.Thread m_thdBurning;
		private string[] m_sFiles;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmRecordAudioCD()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmRecordAudioCD));
			this.btnStopWrite = new System.Windows.Forms.Button();
			this.btnWrite = new System.Windows.Forms.Button();
			this.btnClearFile = new System.Windows.Forms.Button();
			this.btnDeletefile = new System.Windows.Forms.Button();
			this.btnAddFile = new System.Windows.Forms.Button();
			this.listFile = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.axRecLib1 = new AxRECLIBNETLib.AxRecLibNet();
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnStopWrite
			// 
			this.btnStopWrite.Location = new System.Drawing.Point(288, 240);
			this.btnStopWrite.Name = "btnStopWrite";
			this.btnStopWrite.Size = new System.Drawing.Size(128, 29);
			this.btnStopWrite.TabIndex = 19;
			this.btnStopWrite.Text = "Stop Write";
			this.btnStopWrite.Click += new System.EventHandler(this.btnStopWrite_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Location = new System.Drawing.Point(80, 240);
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(128, 29);
			this.btnWrite.TabIndex = 18;
			this.btnWrite.Text = "WriteAudio CD";
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// btnClearFile
			// 
			this.btnClearFile.Location = new System.Drawing.Point(392, 192);
			this.btnClearFile.Name = "btnClearFile";
			this.btnClearFile.Size = new System.Drawing.Size(104, 24);
			this.btnClearFile.TabIndex = 14;
			this.btnClearFile.Text = "Clear Files";
			this.btnClearFile.Click += new System.EventHandler(this.btnClearFile_Click);
			// 
			// btnDeletefile
			// 
			this.btnDeletefile.Location = new System.Drawing.Point(392, 152);
			this.btnDeletefile.Name = "btnDeletefile";
			this.btnDeletefile.Size = new System.Drawing.Size(104, 24);
			this.btnDeletefile.TabIndex = 13;
			this.btnDeletefile.Text = "Delete file";
			this.btnDeletefile.Click += new System.EventHandler(this.btnDeletefile_Click);
			// 
			// btnAddFile
			// 
			this.btnAddFile.Location = new System.Drawing.Point(392, 16);
			this.btnAddFile.Name = "btnAddFile";
			this.btnAddFile.Size = new System.Drawing.Size(104, 24);
			this.btnAddFile.TabIndex = 11;
			this.btnAddFile.Text = "Add file";
			this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
			// 
			// listFile
			// 
			this.listFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader3});
			this.listFile.FullRowSelect = true;
			this.listFile.Location = new System.Drawing.Point(8, 8);
			this.listFile.MultiSelect = false;
			this.listFile.Name = "listFile";
			this.listFile.Size = new System.Drawing.Size(368, 208);
			this.listFile.TabIndex = 10;
			this.listFile.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Source file name";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Data Length";
			this.columnHeader3.Width = 80;
			// 
			// axRecLib1
			// 
			this.axRecLib1.Enabled = true;
			this.axRecLib1.Location = new System.Drawing.Point(392, 72);
			this.axRecLib1.Name = "axRecLib1";
			this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
			this.axRecLib1.Size = new System.Drawing.Size(40, 32);
			this.axRecLib1.TabIndex = 20;
			this.axRecLib1.Visible = false;
			// 
			// FrmRecordAudioCD
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(506, 287);
			this.Controls.Add(this.axRecLib1);
			this.Controls.Add(this.btnStopWrite);
			this.Controls.Add(this.btnWrite);
			this.Controls.Add(this.btnClearFile);
			this.Controls.Add(this.btnDeletefile);
			this.Controls.Add(this.btnAddFile);
			this.Controls.Add(this.listFile);
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRecordAudioCD";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Record Audio  CD";
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A picked file is listed only if its name passes the buffer check and the control's info
		/// call returns exactly 1; any other result drops it without a message.
		/// </summary>
		private void btnAddFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openfile = new OpenFileDialog();
			openfile.Filter = "mp3 and wave files (*.mp3,*.wav)|*.mp3;*.wav";
			if(openfile.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			string path = openfile.FileName;
			// The write thread's buffer must hold the name.
			if (!Interface.FitsTrackBuffer(listFile.Items.Count, path, "An audio CD holds at most 99 tracks!"))
			{
				return;
			}
			// The control sets both through ref; iLength becomes the Data Length text.
			int iLength = 0;
			int iFlag = 0;
			if (axRecLib1.RecGetAudioFileInfo(path,ref iLength,ref iFlag) != 1)
			{
				return;
			}

			ListViewItem item = new ListViewItem();
			item.Text = openfile.FileName;
			item.SubItems.Add(iLength.ToString());
			listFile.Items.Add(item);
		}

		/// <summary>
		/// MultiSelect is off, so at most one row is selected, and only that row is removed. The
		/// control is not told, because the list alone feeds the next write.
		/// </summary>
		private void btnDeletefile_Click(object sender, System.EventArgs e)
		{
			if(listFile.Items.Count == 0)
			{
				return;
			}

			if(listFile.SelectedItems.Count == 0)
			{
				return;
			}

			listFile.SelectedItems[0].Remove();				
		}

		private void btnClearFile_Click(object sender, System.EventArgs e)
		{
			listFile.Items.Clear();
		}

		private void btnWrite_Click(object sender, System.EventArgs e)
		{
			if(listFile.Items.Count == 0)
			{
				return;
			}

			// One write at a time: a second one would drive the same recorder.
			if(m_thdBurning != null && m_thdBurning.IsAlive)
			{
				return;
			}

			// The write thread reads this copy, which Delete and Clear leave alone.
			m_sFiles = new string[listFile.Items.Count];
			for(int i=0;i<m_sFiles.Length;i++)
			{
				m_sFiles[i] = listFile.Items[i].Text;
			}

			// A background thread does not keep the process running if the application exits
			// during a write.
			m_thdBurning=new System.Threading.Thread(new ThreadStart(BurningThread));
			m_thdBurning.IsBackground=true;
			m_thdBurning.Start();
		}

		/// <summary>
		/// Each track gets a slot of HEADER_SIZE bytes in the buffer, and track i's name is written
		/// in Default encoding at offset HEADER_SIZE*i. For three files, the string handed to the
		/// control covers the first 3*HEADER_SIZE bytes, which are three slots in list order.
		/// </summary>
		private void BurningThread()
		{
			byte[] headerbuffer = new byte[TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK];
			int i;
			// The bytes after each name stay zero, so every slot is padded to its full size.
			for(i=0;i<TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK;i++)
			{
				headerbuffer[i] = 0;
			}

			for(i=0;i<m_sFiles.Length;i++)
			{
				string s = m_sFiles[i];
	
				System.Text.Encoding.Default.GetBytes(s,0,s.Length,headerbuffer,TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*i);
			}
	
			// If the disc check fails, nothing is written and the control is neither closed nor
			// unloaded.
			if (!Interface.JudgeDisc(ref axRecLib1))
			{
				return;
			}

			string s1 = System.Text.Encoding.Default.GetString(headerbuffer,0,TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*m_sFiles.Length);
			// Close and unload run once the write call returns, whatever it returned.
			axRecLib1.RecWriteAudioCD(false,s1);
			axRecLib1.RecWriteClose();
			axRecLib1.RecUnload();
		}

		/// <summary>
		/// This runs on the UI thread, so it can reach the control while BurningThread is still
		/// inside the write call.
		/// </summary>
		private void btnStopWrite_Click(object sender, System.EventArgs e)
		{
			axRecLib1.RecStopWrite();
		}
	}
}
