/*
 * Lists the recorders in a drop-down, turns the chosen entry into a machine, drive and port, and
 * points the hidden recorder control at that recorder. On load the local recorders are listed and
 * the first is selected. Connecting a server appends a network entry and selects it. Each button
 * first checks that something is selected, then opens its dialog modally, passing on the fields
 * parsed from the selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AxRECLIBNETLib;

namespace CSDemo
{
	/// <summary>
	/// The main window: lists the local and network recorders, selects the chosen one in the
	/// engine and opens each dialog on it.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_cbDeviceList;
		private System.Windows.Forms.Button btnRecordDataCD;
		private System.Windows.Forms.Button btnRecordAudioCD;
		private System.Windows.Forms.Button btnRecordDVDVideo;
		private System.Windows.Forms.Button btnCopyDisc;
		private System.Windows.Forms.Button btnConnectServer;
		/// <summary>
		/// Hidden control (Visible is false), used only to select the recorder and to read the
		/// network vendor name.
		/// </summary>
		private AxRecLibNet axRecLib1;
		// The selected recorder: machine ("" for a local one), drive such as "F:" and port ("0"
		// for a local one).
		private string m_sMachineName = "";
		private string m_sRecorderDriver = "";
		private string m_sSocketPort = "0";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmMain()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmMain));
			this.label1 = new System.Windows.Forms.Label();
			this.m_cbDeviceList = new System.Windows.Forms.ComboBox();
			this.btnRecordDataCD = new System.Windows.Forms.Button();
			this.btnRecordAudioCD = new System.Windows.Forms.Button();
			this.btnRecordDVDVideo = new System.Windows.Forms.Button();
			this.btnCopyDisc = new System.Windows.Forms.Button();
			this.btnConnectServer = new System.Windows.Forms.Button();
			this.axRecLib1 = new AxRECLIBNETLib.AxRecLibNet();
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Recorder";
			// 
			// m_cbDeviceList
			// 
			this.m_cbDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbDeviceList.Location = new System.Drawing.Point(8, 32);
			this.m_cbDeviceList.Name = "m_cbDeviceList";
			this.m_cbDeviceList.Size = new System.Drawing.Size(264, 20);
			this.m_cbDeviceList.TabIndex = 1;
			this.m_cbDeviceList.SelectedIndexChanged += new System.EventHandler(this.m_cbDeviceList_SelectedIndexChanged);
			// 
			// btnRecordDataCD
			// 
			this.btnRecordDataCD.Location = new System.Drawing.Point(8, 72);
			this.btnRecordDataCD.Name = "btnRecordDataCD";
			this.btnRecordDataCD.Size = new System.Drawing.Size(128, 29);
			this.btnRecordDataCD.TabIndex = 2;
			this.btnRecordDataCD.Text = "Record Data CD";
			this.btnRecordDataCD.Click += new System.EventHandler(this.btnRecordDataCD_Click);
			// 
			// btnRecordAudioCD
			// 
			this.btnRecordAudioCD.Location = new System.Drawing.Point(144, 72);
			this.btnRecordAudioCD.Name = "btnRecordAudioCD";
			this.btnRecordAudioCD.Size = new System.Drawing.Size(128, 29);
			this.btnRecordAudioCD.TabIndex = 3;
			this.btnRecordAudioCD.Text = "Record Audio CD";
			this.btnRecordAudioCD.Click += new System.EventHandler(this.btnRecordAudioCD_Click);
			// 
			// btnRecordDVDVideo
			// 
			this.btnRecordDVDVideo.Location = new System.Drawing.Point(8, 112);
			this.btnRecordDVDVideo.Name = "btnRecordDVDVideo";
			this.btnRecordDVDVideo.Size = new System.Drawing.Size(128, 29);
			this.btnRecordDVDVideo.TabIndex = 4;
			this.btnRecordDVDVideo.Text = "Record DVD Video";
			this.btnRecordDVDVideo.Click += new System.EventHandler(this.btnRecordDVDVideo_Click);
			// 
			// btnCopyDisc
			// 
			this.btnCopyDisc.Location = new System.Drawing.Point(144, 112);
			this.btnCopyDisc.Name = "btnCopyDisc";
			this.btnCopyDisc.Size = new System.Drawing.Size(128, 29);
			this.btnCopyDisc.TabIndex = 5;
			this.btnCopyDisc.Text = "Copy Disc";
			this.btnCopyDisc.Click += new System.EventHandler(this.btnCopyDisc_Click);
			// 
			// btnConnectServer
			// 
			this.btnConnectServer.Location = new System.Drawing.Point(8, 152);
			this.btnConnectServer.Name = "btnConnectServer";
			this.btnConnectServer.Size = new System.Drawing.Size(264, 29);
			this.btnConnectServer.TabIndex = 6;
			this.btnConnectServer.Text = "Connect Server";
			this.btnConnectServer.Click += new System.EventHandler(this.btnConnectServer_Click);
			// 
			// axRecLib1
			// 
			this.axRecLib1.Enabled = true;
			this.axRecLib1.Location = new System.Drawing.Point(232, 0);
			this.axRecLib1.Name = "axRecLib1";
			this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
			this.axRecLib1.Size = new System.Drawing.Size(40, 32);
			this.axRecLib1.TabIndex = 7;
			this.axRecLib1.Visible = false;
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(282, 195);
			this.Controls.Add(this.axRecLib1);
			this.Controls.Add(this.btnConnectServer);
			this.Controls.Add(this.btnCopyDisc);
			this.Controls.Add(this.btnRecordDVDVideo);
			this.Controls.Add(this.btnRecordAudioCD);
			this.Controls.Add(this.btnRecordDataCD);
			this.Controls.Add(this.m_cbDeviceList);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Arial", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CD/DVD Recorder Demo";
			this.Load += new System.EventHandler(this.FrmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new FrmMain());
		}

		private void FrmMain_Load(object sender, System.EventArgs e)
		{
			FrmCopyDisc.AddLocalRecorders(axRecLib1, m_cbDeviceList);
			if (m_cbDeviceList.Items.Count > 0)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, which fills the three fields
				// and selects the recorder in the engine; with an empty list they keep their
				// defaults.
				m_cbDeviceList.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Selects the chosen recorder in the engine. A network entry reads "[machine]F: vendor{port}",
		/// a local one "D:vendor product".
		/// </summary>
		private void m_cbDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sEntry = m_cbDeviceList.SelectedItem.ToString();
			// An entry with no "[" is local, and its first two characters are the drive: "D:vendor
			// product" gives "D:".
			if (sEntry.IndexOf("[") < 0)
			{
				m_sMachineName = "";
				m_sRecorderDriver = sEntry.Substring(0, 2);
				m_sSocketPort = "0";
				axRecLib1.RecSetDriver(m_sRecorderDriver);
				return;
			}

			int intStart = sEntry.IndexOf("[");
			int intEnd = sEntry.IndexOf("]");
			m_sMachineName = sEntry.Substring(intStart + 1, intEnd - intStart - 1);
			// The length runs up to and including the first colon: for "[pc1]F: STANDIN{5000}",
			// "]" is at 4 and ":" at 6, so Substring(5, 2) gives "F:".
			m_sRecorderDriver = sEntry.Substring(intEnd + 1, sEntry.IndexOf(":") - intEnd);
			intStart = sEntry.IndexOf("{");
			intEnd = sEntry.IndexOf("}");
			// Takes the text between the braces, "5000" in the example; int.Parse below throws if
			// it is not a number.
			m_sSocketPort = sEntry.Substring(intStart + 1, intEnd - intStart - 1);
			axRecLib1.RecSetNetDriver(m_sMachineName, int.Parse(m_sSocketPort), m_sRecorderDriver);
		}

		/// <summary>
		/// The dialogs work on the selected recorder, so with none selected this says so instead.
		/// </summary>
		private bool IsRecorderSelected()
		{
			// SelectedIndex is -1 while the list is empty or nothing has been chosen yet.
			if (m_cbDeviceList.SelectedIndex < 0)
			{
				MessageBox.Show("Please select a recorder first!", "Info");
				return false;
			}
			return true;
		}

		private void btnRecordDataCD_Click(object sender, System.EventArgs e)
		{
			if (IsRecorderSelected())
			{
				// Only the drive is passed, with no machine or port.
				using (FrmRecordDataCD frm = new FrmRecordDataCD(m_sRecorderDriver))
				{
					frm.ShowDialog(this);
				}
			}
		}

		private void btnRecordAudioCD_Click(object sender, System.EventArgs e)
		{
			if (IsRecorderSelected())
			{
				using (FrmRecordAudioCD frm = new FrmRecordAudioCD())
				{
					frm.ShowDialog(this);
				}
			}
		}

		private void btnRecordDVDVideo_Click(object sender, System.EventArgs e)
		{
			if (IsRecorderSelected())
			{
				using (FrmRecordDVDVideo frm = new FrmRecordDVDVideo())
				{
					frm.ShowDialog(this);
				}
			}
		}

		private void btnCopyDisc_Click(object sender, System.EventArgs e)
		{
			if (!IsRecorderSelected())
			{
				return;
			}

			using (FrmCopyDisc frm = new FrmCopyDisc())
			{
				// The dialog gets this same ComboBox object and the selection's machine, drive and
				// port as its target.
				frm.m_cbTarDeviceList = m_cbDeviceList;
				frm.m_sTargetMachineName = m_sMachineName;
				frm.m_sTargetRecorderDriver = m_sRecorderDriver;
				frm.m_sTargetSocketPort = m_sSocketPort;
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// After the server accepted the recorder, lists it as "[machine]F: vendor{port}", the form
		/// that the copy disc dialog reads, and selects it.
		/// </summary>
		private void btnConnectServer_Click(object sender, System.EventArgs e)
		{
			using (FrmConnectServer frm = new FrmConnectServer())
			{
				frm.ShowDialog(this);
				// An empty machine name is taken to mean no server was accepted, and the list is
				// left unchanged.
				if (frm.m_sServerMachineName == "")
				{
					return;
				}

				// Builds an entry such as "[pc1]F: STANDIN{5000}" in the layout that
				// SelectedIndexChanged parses.
				m_cbDeviceList.Items.Add("[" + frm.m_sServerMachineName + "]" + frm.m_sServerRecorderDriver + " " + axRecLib1.NetRecorderVendor + "{" + frm.m_sSocketPort + "}");
				// Selecting the new last item fires SelectedIndexChanged, which parses the entry
				// back and calls RecSetNetDriver.
				m_cbDeviceList.SelectedIndex = m_cbDeviceList.Items.Count - 1;
			}
		}
	}
}
