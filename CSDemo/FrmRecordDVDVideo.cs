/*
 * Collects mpeg and vob files in a list and writes them as a DVD video through a hidden recorder
 * control on a background thread. Add, Delete and Clear change only the list. Write copies the
 * names into m_sFiles and starts BurningThread, which packs the names into fixed-size slots of one
 * buffer, checks the disc, then writes, closes and unloads. Stop Write calls the control from the
 * UI thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using AxRECLIBNETLib;

namespace CSDemo
{
	public class FrmRecordDVDVideo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button btnClearFile;
		private System.Windows.Forms.Button btnDeletefile;
		private System.Windows.Forms.Button btnAddFile;
		private System.Windows.Forms.ListView listFile;
        private System.Windows.Forms.Button btnStopWrite;
		private AxRecLibNet axRecLib1;
		// The write thread, and the files it writes: the list as it was when Write was clicked.
		private System.Threading.Thread m_thdBurning;
		private string[] m_sFiles;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmRecordDVDVideo()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmRecordDVDVideo));
            this.btnWrite = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnClearFile = new System.Windows.Forms.Button();
            this.btnDeletefile = new System.Windows.Forms.Button();
            this.btnAddFile = new System.Windows.Forms.Button();
            this.listFile = new System.Windows.Forms.ListView();
            this.btnStopWrite = new System.Windows.Forms.Button();
            this.axRecLib1 = new AxRECLIBNETLib.AxRecLibNet();
            ((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(79, 248);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(128, 29);
            this.btnWrite.TabIndex = 36;
            this.btnWrite.Text = "WriteDVDVideo";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Source file name";
            this.columnHeader1.Width = 300;
            // 
            // btnClearFile
            // 
            this.btnClearFile.Location = new System.Drawing.Point(391, 195);
            this.btnClearFile.Name = "btnClearFile";
            this.btnClearFile.Size = new System.Drawing.Size(104, 24);
            this.btnClearFile.TabIndex = 32;
            this.btnClearFile.Text = "Clear Files";
            this.btnClearFile.Click += new System.EventHandler(this.btnClearFile_Click);
            // 
            // btnDeletefile
            // 
            this.btnDeletefile.Location = new System.Drawing.Point(391, 155);
            this.btnDeletefile.Name = "btnDeletefile";
            this.btnDeletefile.Size = new System.Drawing.Size(104, 24);
            this.btnDeletefile.TabIndex = 31;
            this.btnDeletefile.Text = "Delete file";
            this.btnDeletefile.Click += new System.EventHandler(this.btnDeletefile_Click);
            // 
            // btnAddFile
            // 
            this.btnAddFile.Location = new System.Drawing.Point(391, 19);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(104, 24);
            this.btnAddFile.TabIndex = 30;
            this.btnAddFile.Text = "Add file";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // listFile
            // 
            this.listFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listFile.FullRowSelect = true;
            this.listFile.Location = new System.Drawing.Point(7, 11);
            this.listFile.MultiSelect = false;
            this.listFile.Name = "listFile";
            this.listFile.Size = new System.Drawing.Size(368, 208);
            this.listFile.TabIndex = 29;
            this.listFile.View = System.Windows.Forms.View.Details;
            // 
            // btnStopWrite
            // 
            this.btnStopWrite.Location = new System.Drawing.Point(287, 248);
            this.btnStopWrite.Name = "btnStopWrite";
            this.btnStopWrite.Size = new System.Drawing.Size(128, 29);
            this.btnStopWrite.TabIndex = 37;
            this.btnStopWrite.Text = "Stop Write";
            this.btnStopWrite.Click += new System.EventHandler(this.btnStopWrite_Click);
            // 
            // axRecLib1
            // 
            this.axRecLib1.Enabled = true;
            this.axRecLib1.Location = new System.Drawing.Point(384, 64);
            this.axRecLib1.Name = "axRecLib1";
            this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
            this.axRecLib1.Size = new System.Drawing.Size(40, 32);
            this.axRecLib1.TabIndex = 38;
            this.axRecLib1.Visible = false;
            // 
            // FrmRecordDVDVideo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(502, 295);
            this.Controls.Add(this.axRecLib1);
            this.Controls.Add(this.btnClearFile);
            this.Controls.Add(this.btnDeletefile);
            this.Controls.Add(this.btnAddFile);
            this.Controls.Add(this.listFile);
            this.Controls.Add(this.btnStopWrite);
            this.Controls.Add(this.btnWrite);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRecordDVDVideo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Record DVDVideo";
            ((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The control is not asked about the file, so any picked name that passes the buffer check
		/// is listed, and it gets no length column.
		/// </summary>
		private void btnAddFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openfile = new OpenFileDialog();
			openfile.Filter = "mpeg and vob files (*.mpeg, *.vob)|*.mpeg; *.vob";
			if(openfile.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// The write thread's buffer must hold the name.
			if (!Interface.FitsTrackBuffer(listFile.Items.Count, openfile.FileName, "At most 99 files can be written!"))
			{
				return;
			}

			ListViewItem item = new ListViewItem();
			item.Text = openfile.FileName;
			listFile.Items.Add(item);
		}

		/// <summary>
		/// MultiSelect is off, so at most one row is selected and only it is removed. The control
		/// is untouched, because only the list feeds the next write.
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

		/// <summary>
		/// Uses the same layout as the audio form: a zeroed buffer of MAXTRACK slots, with name i
		/// written in Default encoding at HEADER_SIZE*i. Only the first m_sFiles.Length slots
		/// become the string passed to the control.
		/// </summary>
		private void BurningThread()
		{
			byte[] headerbuffer = new byte[TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK];
			int i;
			for(i=0;i<TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK;i++)
			{
				headerbuffer[i] = 0;
			}
			
			for(i=0;i<m_sFiles.Length;i++)
			{
				string s = m_sFiles[i];
	
				System.Text.Encoding.Default.GetBytes(s,0,s.Length,headerbuffer,TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*i);
			}

			// If the disc check fails, the thread ends without writing, closing or unloading.
			if (!Interface.JudgeDisc(ref axRecLib1))
			{
				return;
			}

			string s1 = System.Text.Encoding.Default.GetString(headerbuffer,0,TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE*m_sFiles.Length);
			// Passes the title TestDVD and the name count, cast to short, together with the packed
			// slots.
			axRecLib1.RecWriteDVDVideo("TestDVD",(short)m_sFiles.Length,s1);
			axRecLib1.RecWriteClose();
			axRecLib1.RecUnload();
		}

		/// <summary>
		/// Returns early if the list is empty or an earlier write thread is still alive.
		/// </summary>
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
		/// This runs on the UI thread and can reach the control while BurningThread is inside the
		/// write call.
		/// </summary>
		private void btnStopWrite_Click(object sender, System.EventArgs e)
		{
			axRecLib1.RecStopWrite();		
		}
	}
}
