/*
 * Builds a data CD's file collection inside a hidden recorder control as the user adds files and
 * folders, and mirrors that collection in a list view. Add, Delete and Clear each call the control
 * first and change the list only if the call returns 1, which keeps the two in step. The
 * constructor selects the drive before any other use of the control. Write starts BurningThread,
 * which checks the disc, writes and closes. Closing the form empties the control's collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using AxRECLIBNETLib;

namespace CSDemo
{
	public class FrmRecordDataCD : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ListView listFile;
		private System.Windows.Forms.Button btnAddFile;
		private System.Windows.Forms.Button btnAddfolder;
		private System.Windows.Forms.Button btnDeletefile;
		private System.Windows.Forms.Button btnClearFile;
		private System.Windows.Forms.Button btnWriteDataCD;
		private System.Windows.Forms.Button btnStopWrite;
		private AxRecLibNet axRecLib1;
		// The last write thread started.
		private System.Threading.Thread m_thdBurning;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// sDriver is handed to the control unchanged, and later calls here rely on it being
		/// selected.
		/// </summary>
		public FrmRecordDataCD(string sDriver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent, because axRecLib1 is created there.
			axRecLib1.RecSetDriver(sDriver);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmRecordDataCD));
			this.listFile = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.btnAddFile = new System.Windows.Forms.Button();
			this.btnAddfolder = new System.Windows.Forms.Button();
			this.btnDeletefile = new System.Windows.Forms.Button();
			this.btnClearFile = new System.Windows.Forms.Button();
			this.btnWriteDataCD = new System.Windows.Forms.Button();
			this.btnStopWrite = new System.Windows.Forms.Button();
			this.axRecLib1 = new AxRECLIBNETLib.AxRecLibNet();
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).BeginInit();
			this.SuspendLayout();
			// 
			// listFile
			// 
			this.listFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1,
																					   this.columnHeader2,
																					   this.columnHeader3});
			this.listFile.FullRowSelect = true;
			this.listFile.Location = new System.Drawing.Point(8, 8);
			this.listFile.MultiSelect = false;
			this.listFile.Name = "listFile";
			this.listFile.Size = new System.Drawing.Size(368, 208);
			this.listFile.TabIndex = 0;
			this.listFile.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Source file name";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Target parent path";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "IsFolder";
			// 
			// btnAddFile
			// 
			this.btnAddFile.Location = new System.Drawing.Point(392, 16);
			this.btnAddFile.Name = "btnAddFile";
			this.btnAddFile.Size = new System.Drawing.Size(104, 24);
			this.btnAddFile.TabIndex = 1;
			this.btnAddFile.Text = "Add file";
			this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
			// 
			// btnAddfolder
			// 
			this.btnAddfolder.Location = new System.Drawing.Point(392, 56);
			this.btnAddfolder.Name = "btnAddfolder";
			this.btnAddfolder.Size = new System.Drawing.Size(104, 24);
			this.btnAddfolder.TabIndex = 2;
			this.btnAddfolder.Text = "Add folder";
			this.btnAddfolder.Click += new System.EventHandler(this.btnAddfolder_Click);
			// 
			// btnDeletefile
			// 
			this.btnDeletefile.Location = new System.Drawing.Point(392, 152);
			this.btnDeletefile.Name = "btnDeletefile";
			this.btnDeletefile.Size = new System.Drawing.Size(104, 24);
			this.btnDeletefile.TabIndex = 3;
			this.btnDeletefile.Text = "Delete file";
			this.btnDeletefile.Click += new System.EventHandler(this.btnDeletefile_Click);
			// 
			// btnClearFile
			// 
			this.btnClearFile.Location = new System.Drawing.Point(392, 192);
			this.btnClearFile.Name = "btnClearFile";
			this.btnClearFile.Size = new System.Drawing.Size(104, 24);
			this.btnClearFile.TabIndex = 4;
			this.btnClearFile.Text = "Clear Files";
			this.btnClearFile.Click += new System.EventHandler(this.btnClearFile_Click);
			// 
			// btnWriteDataCD
			// 
			this.btnWriteDataCD.Location = new System.Drawing.Point(80, 240);
			this.btnWriteDataCD.Name = "btnWriteDataCD";
			this.btnWriteDataCD.Size = new System.Drawing.Size(128, 29);
			this.btnWriteDataCD.TabIndex = 8;
			this.btnWriteDataCD.Text = "Write Data CD";
			this.btnWriteDataCD.Click += new System.EventHandler(this.btnWriteDataCD_Click);
			// 
			// btnStopWrite
			// 
			this.btnStopWrite.Location = new System.Drawing.Point(288, 240);
			this.btnStopWrite.Name = "btnStopWrite";
			this.btnStopWrite.Size = new System.Drawing.Size(128, 29);
			this.btnStopWrite.TabIndex = 9;
			this.btnStopWrite.Text = "Stop Write";
			this.btnStopWrite.Click += new System.EventHandler(this.btnStopWrite_Click);
			// 
			// axRecLib1
			// 
			this.axRecLib1.Enabled = true;
			this.axRecLib1.Location = new System.Drawing.Point(392, 104);
			this.axRecLib1.Name = "axRecLib1";
			this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
			this.axRecLib1.Size = new System.Drawing.Size(40, 32);
			this.axRecLib1.TabIndex = 10;
			this.axRecLib1.Visible = false;
			// 
			// FrmRecordDataCD
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(504, 287);
			this.Controls.Add(this.axRecLib1);
			this.Controls.Add(this.btnStopWrite);
			this.Controls.Add(this.btnWriteDataCD);
			this.Controls.Add(this.btnClearFile);
			this.Controls.Add(this.btnDeletefile);
			this.Controls.Add(this.btnAddfolder);
			this.Controls.Add(this.btnAddFile);
			this.Controls.Add(this.listFile);
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRecordDataCD";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Record Data CD";
			this.Closed += new System.EventHandler(this.FrmRecordDataCD_Closed);
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAddFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openfile = new OpenFileDialog();
            openfile.Filter = "All files (*.*)|*.*";
			if(openfile.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// Every entry goes under the target root "\\"; an empty third column marks a plain
			// file.
			if (axRecLib1.RecAddFiles(openfile.FileName,"\\",false) != 1)
			{
				return;
			}

			ListViewItem item = new ListViewItem();
			item.Text = openfile.FileName;
			item.SubItems.Add("\\");
			item.SubItems.Add("");
			listFile.Items.Add(item);		
		}

		private void btnAddfolder_Click(object sender, System.EventArgs e)
		{
			SelectFolder folder = new SelectFolder();
			if(folder.ShowDlg() == DialogResult.Cancel)
			{
				return;
			}

			// The same root target as files; "T" in the third column marks the entry as a folder.
			if (axRecLib1.RecAddFiles(folder.GetPath(),"\\",false) != 1)
			{
				return;
			}

			ListViewItem item = new ListViewItem();
			item.Text = folder.GetPath();
			item.SubItems.Add("\\");
			item.SubItems.Add("T");
			listFile.Items.Add(item);
			
		}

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

			// The control deletes by source path, and SubItems[2] (IsFolder) tells it whether the
			// entry is a folder.
			string sourcefile = listFile.SelectedItems[0].Text;
			bool isfolder = false;
			if(listFile.SelectedItems[0].SubItems[2].Text == "T")
			{
				isfolder = true;
			}

			if (axRecLib1.RecDeleteFiles(sourcefile,isfolder) != 1)
			{
				return;
			}

			// The row goes only after the control accepts the delete, so the list never shows an
			// entry the control has dropped.
			listFile.SelectedItems[0].Remove();	
		}

		private void btnClearFile_Click(object sender, System.EventArgs e)
		{
			if(listFile.Items.Count == 0)
			{
				return;
			}

			// If the control refuses, the rows stay, matching what the control still holds.
			if (axRecLib1.RecClearFiles() != 1)
			{
				return;
			}

			listFile.Items.Clear();
		}

		/// <summary>
		/// No list of names is copied, because the files already live in the control.
		/// </summary>
		private void btnWriteDataCD_Click(object sender, System.EventArgs e)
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

			m_thdBurning=new System.Threading.Thread(new ThreadStart(BurningThread));
			m_thdBurning.IsBackground=true;
			m_thdBurning.Start();
		}

		/// <summary>
		/// The write call gets TestCD and four flags. RecWriteClose runs even when the disc check
		/// fails, and the control is not unloaded here.
		/// </summary>
		private void BurningThread()
		{
			if (Interface.JudgeDisc(ref axRecLib1))
			{
				axRecLib1.RecWriteDataCDEx("TestCD",false,false,false,true);
			}

			axRecLib1.RecWriteClose();
		}

		private void btnStopWrite_Click(object sender, System.EventArgs e)
		{
			axRecLib1.RecStopWrite();
		}

		/// <summary>
		/// Empties the control's collection, whatever the list still shows.
		/// </summary>
		private void FrmRecordDataCD_Closed(object sender, System.EventArgs e)
		{
			axRecLib1.RecClearFiles();
		}

        /// <summary>
        /// Win32 DeleteFile through P/Invoke; a nonzero return means the file was removed.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "DeleteFile")]
        public static extern UInt32 DeleteFile(string name);
	}
}
