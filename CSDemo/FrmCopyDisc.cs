/*
 * A Windows Forms dialog that copies a disc onto a target recorder through a hidden ActiveX
 * recorder control, taking either a source recorder or a temp file as the source. On load it fills
 * the source list with local optical drives the control accepts, plus the entries of the caller's
 * target list that contain "[". Write copies the control values into fields and starts a
 * background thread that runs the blocking copy, while a timer on the UI thread polls progress
 * until that thread ends. The caller must set m_cbTarDeviceList and the three target strings
 * before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace CSDemo
{	
	public class FrmCopyDisc : System.Windows.Forms.Form
    {
        private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnSel;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbRecordProgress;
        private System.Windows.Forms.Button btnStopWrite;
        private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button btnWrite;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.ComboBox cbSourDeviceList;
        private AxRECLIBNETLib.AxRecLibNet axRecLib1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set by the caller and read in Load; it is dereferenced there, so it must not be null.
        /// </summary>
        public System.Windows.Forms.ComboBox m_cbTarDeviceList;
        /// <summary>
        /// Target of every copy; the port text is parsed with int.Parse, so it must be a decimal
        /// integer.
        /// </summary>
        public string m_sTargetMachineName;
        public string m_sTargetRecorderDriver;
        public string m_sTargetSocketPort;
        // The copy thread, and what the controls held when Write was clicked, for it to read.
        private Thread m_thdBurning;
        private bool m_bFromDevice;
        private bool m_bFromFile;
        private string m_sSourDeviceInfo;
        private string m_sTempFile;

        /// <summary>
        /// The Windows GetDriveType function; it returns the drive's type code for a root path such
        /// as "E:\".
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetDriveType")]
        public static extern UInt32 GetDriverType(string name);

		public FrmCopyDisc()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmCopyDisc));
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.cbSourDeviceList = new System.Windows.Forms.ComboBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnSel = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbRecordProgress = new System.Windows.Forms.Label();
            this.btnStopWrite = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnWrite = new System.Windows.Forms.Button();
            this.axRecLib1 = new AxRECLIBNETLib.AxRecLibNet();
            ((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(8, 24);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(96, 24);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "From device";
            // 
            // cbSourDeviceList
            // 
            this.cbSourDeviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSourDeviceList.Location = new System.Drawing.Point(136, 24);
            this.cbSourDeviceList.Name = "cbSourDeviceList";
            this.cbSourDeviceList.Size = new System.Drawing.Size(224, 20);
            this.cbSourDeviceList.TabIndex = 1;
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(8, 56);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(120, 24);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "From temp file";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(136, 56);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(184, 21);
            this.txtFile.TabIndex = 3;
            this.txtFile.Text = "";
            // 
            // btnSel
            // 
            this.btnSel.Location = new System.Drawing.Point(328, 56);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new System.Drawing.Size(32, 24);
            this.btnSel.TabIndex = 4;
            this.btnSel.Text = "...";
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(129, 98);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(223, 13);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 34;
            // 
            // lbRecordProgress
            // 
            this.lbRecordProgress.Location = new System.Drawing.Point(1, 98);
            this.lbRecordProgress.Name = "lbRecordProgress";
            this.lbRecordProgress.Size = new System.Drawing.Size(120, 16);
            this.lbRecordProgress.TabIndex = 33;
            this.lbRecordProgress.Text = "Record progress:";
            // 
            // btnStopWrite
            // 
            this.btnStopWrite.Location = new System.Drawing.Point(217, 146);
            this.btnStopWrite.Name = "btnStopWrite";
            this.btnStopWrite.Size = new System.Drawing.Size(128, 29);
            this.btnStopWrite.TabIndex = 36;
            this.btnStopWrite.Text = "Stop Write";
            this.btnStopWrite.Click += new System.EventHandler(this.btnStopWrite_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(17, 146);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(128, 29);
            this.btnWrite.TabIndex = 35;
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // axRecLib1
            // 
            this.axRecLib1.Enabled = true;
            this.axRecLib1.Location = new System.Drawing.Point(168, 112);
            this.axRecLib1.Name = "axRecLib1";
            this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
            this.axRecLib1.Size = new System.Drawing.Size(40, 32);
            this.axRecLib1.TabIndex = 37;
            this.axRecLib1.Visible = false;
            // 
            // FrmCopyDisc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(370, 199);
            this.Controls.Add(this.axRecLib1);
            this.Controls.Add(this.lbRecordProgress);
            this.Controls.Add(this.btnStopWrite);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnSel);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.cbSourDeviceList);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCopyDisc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy Disc";
            this.Load += new System.EventHandler(this.FrmCopyDisc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void btnSel_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Filter = "temp files(*.*)|*.*" ; 
			// On Cancel the previous text is kept.
			if( openDlg.ShowDialog() == DialogResult.Cancel )
			{
				return;
			}
			txtFile.Text = openDlg.FileName;
		}

        /// <summary>
        /// Lists the local recorders, as this dialog's sources and the main window's recorders.
        /// </summary>
        public static void AddLocalRecorders(AxRECLIBNETLib.AxRecLibNet axRecLib, ComboBox cbDeviceList)
        {
            // Roots come as "E:\", so the first two characters give the drive letter and colon.
            string[] sDevices = Environment.GetLogicalDrives();
            for (int i = 0; i < sDevices.Length; i++)
            {
                // 5 is DRIVE_CDROM, so only optical drives are tried.
                if (GetDriverType(sDevices[i]) == 5)
                {
                    // Only drives the control accepts as a recorder are listed; for root "E:\",
                    // vendor "V" and product "P" the entry reads "E:V P".
                    if (axRecLib.RecSetDriver(sDevices[i]) == 1)
                    {
                        string sTemp = sDevices[i].Substring(0, 2) + axRecLib.DeviceVendorName + " " + axRecLib.DeviceProductName;
                        cbDeviceList.Items.Add(sTemp);
                    }
                }
            }
        }

        private void FrmCopyDisc_Load(object sender, System.EventArgs e)
        {
            AddLocalRecorders(axRecLib1, cbSourDeviceList);

            // Entries with "[" are remote recorders whose machine, driver and port the copy thread
            // parses out of the text.
            for (int i = 0; i < m_cbTarDeviceList.Items.Count; i++)
            {
                string sTemp = m_cbTarDeviceList.Items[i].ToString();
                if (sTemp.IndexOf("[") >= 0)
                {
                    cbSourDeviceList.Items.Add(sTemp);
                }
            }
            // With no entries nothing is selected, and Write refuses a device copy.
            if (cbSourDeviceList.Items.Count > 0)
            {
                cbSourDeviceList.SelectedIndex = 0;
            }
        }

		private void btnWrite_Click(object sender, System.EventArgs e)
		{
			// One copy at a time: a second one would drive the same recorder.
			if (m_thdBurning != null && m_thdBurning.IsAlive)
			{
				return;
			}
			if( radioButton1.Checked == true )
			{
				if( cbSourDeviceList.Items.Count == 0 )
				{
					MessageBox.Show("There is no any device", "Info");
					return;
				}
			}
			else if ( radioButton2.Checked == true )
			{	
				if( txtFile.Text == "" )
				{
					MessageBox.Show("Please input the temp file name!", "Info");
					return;
				}
			}
			// The copy thread must not touch the controls, so it is handed what they hold, and the
			// progress timer runs on this thread.
			m_bFromDevice = radioButton1.Checked;
			m_bFromFile = radioButton2.Checked;
			// Text of the selected entry, which BurningThread parses.
			m_sSourDeviceInfo = cbSourDeviceList.Text;
			m_sTempFile = txtFile.Text;
			timer1.Start();
			m_thdBurning = new Thread(new ThreadStart(BurningThread));
			// A background thread does not keep the process alive if the form closes mid-copy.
			m_thdBurning.IsBackground = true;
			m_thdBurning.Start();
		}

		void BurningThread()
		{
            if (m_bFromDevice)
            {
                string sMachineName, sRecorderDriver, sSocketPort;
                string sSourDeviceInfo = m_sSourDeviceInfo;
                // A local entry is passed whole, upper-cased, as the recorder driver with an empty
                // machine name and port 0.
                if (sSourDeviceInfo.IndexOf("[") < 0)
                {
                    sSourDeviceInfo = sSourDeviceInfo.ToUpper();                        // local machine
                    sRecorderDriver = sSourDeviceInfo;
                    sMachineName = "";
                    sSocketPort = "0";
                }
                else
                {
                    // Machine lies between "[" and "]", driver between "]" and the first ":", port
                    // between "{" and "}". For "[p]E:x{1}" this gives "p", "E" and 1.
                    int intStart = sSourDeviceInfo.IndexOf("[");
                    int intEnd = sSourDeviceInfo.IndexOf("]");
                    sMachineName = sSourDeviceInfo.Substring(intStart + 1, intEnd - intStart - 1);

                    intStart = sSourDeviceInfo.IndexOf("]");
                    intEnd = sSourDeviceInfo.IndexOf(":");
                    // The first ":" must come after "]", so the driver text holds no colon.
                    sRecorderDriver = sSourDeviceInfo.Substring(intStart + 1, intEnd - intStart - 1);
                    sRecorderDriver = sRecorderDriver.Trim();

                    intStart = sSourDeviceInfo.IndexOf("{");
                    intEnd = sSourDeviceInfo.IndexOf("}");
                    // This text goes to int.Parse, so it must be digits.
                    sSocketPort = sSourDeviceInfo.Substring(intStart + 1, intEnd - intStart - 1);
                }
                // No temp file, so the device is the source rather than a file.
                axRecLib1.RecCopyDiscNet(sMachineName, sRecorderDriver, int.Parse(sSocketPort), m_sTargetMachineName, m_sTargetRecorderDriver, int.Parse(m_sTargetSocketPort), "");
			}
            else if (m_bFromFile)
            {
                // Empty machine name and driver with port 0 leave the temp file as the only source.
                axRecLib1.RecCopyDiscNet("", "", 0, m_sTargetMachineName, m_sTargetRecorderDriver, int.Parse(m_sTargetSocketPort), m_sTempFile);
            }
		}

		private void btnStopWrite_Click(object sender, System.EventArgs e)
		{
            // Asks the control to end the running copy; BurningThread then returns and the timer
            // stops on its next tick.
            axRecLib1.RecCopyDiscStop();
		}

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The value must stay within the bar's range, 0 to 100 by default, or the setter
            // throws. The tick after the copy thread has ended shows the final progress and stops.
            bool bCopyEnded = m_thdBurning != null && !m_thdBurning.IsAlive;
            // Before any copy m_thdBurning is null, so ticks keep polling without stopping the
            // timer.
            progressBar1.Value = axRecLib1.RecCopyDiscGetProgress();
            if (bCopyEnded)
            {
                timer1.Stop();
            }
        }
    }
}
