/*
 * Collects a recording server's machine name, recorder driver and socket port, and checks them by
 * passing them to RecSetNetDriver on a hidden recorder control. The Load handler clears the three
 * public string fields. The OK handler fills them only after the input is valid and the call
 * succeeds, then closes the form. Callers read the fields once the dialog has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CSDemo
{	
	public class FrmConnectServer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.TextBox textBoxDriver;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSocket;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// The three public fields are the dialog's result, cleared on Load and set only by a
        /// successful OK.
        /// </summary>
        public string m_sServerMachineName;
        public string m_sServerRecorderDriver;
        /// <summary>
        /// Stored as the typed text rather than the parsed int, so a caller needing the number
        /// parses it again.
        /// </summary>
        public string m_sSocketPort;
        /// <summary>
        /// Hidden (Visible is false); used only for its RecSetNetDriver call.
        /// </summary>
        private AxRECLIBNETLib.AxRecLibNet axRecLib1;
        private System.ComponentModel.Container components = null;

        public FrmConnectServer()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmConnectServer));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.textBoxDriver = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSocket = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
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
            this.label1.Text = "Server machine name or IP address";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(8, 32);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(264, 21);
            this.textBoxServerName.TabIndex = 1;
            this.textBoxServerName.Text = "";
            // 
            // textBoxDriver
            // 
            this.textBoxDriver.Location = new System.Drawing.Point(8, 80);
            this.textBoxDriver.Name = "textBoxDriver";
            this.textBoxDriver.Size = new System.Drawing.Size(264, 21);
            this.textBoxDriver.TabIndex = 3;
            this.textBoxDriver.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(264, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Recorder driver, for example: F:";
            // 
            // textBoxSocket
            // 
            this.textBoxSocket.Location = new System.Drawing.Point(8, 132);
            this.textBoxSocket.Name = "textBoxSocket";
            this.textBoxSocket.Size = new System.Drawing.Size(264, 21);
            this.textBoxSocket.TabIndex = 5;
            this.textBoxSocket.Text = "6660";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(264, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "Socket port";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(96, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // axRecLib1
            // 
            this.axRecLib1.Enabled = true;
            this.axRecLib1.Location = new System.Drawing.Point(208, 176);
            this.axRecLib1.Name = "axRecLib1";
            this.axRecLib1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axRecLib1.OcxState")));
            this.axRecLib1.Size = new System.Drawing.Size(48, 32);
            this.axRecLib1.TabIndex = 7;
            this.axRecLib1.Visible = false;
            // 
            // FrmConnectServer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(282, 247);
            this.Controls.Add(this.axRecLib1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxSocket);
            this.Controls.Add(this.textBoxDriver);
            this.Controls.Add(this.textBoxServerName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connect recording server";
            this.Load += new System.EventHandler(this.FrmConnectServer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axRecLib1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The public fields are filled only after the server accepts the settings, so a caller
        /// sees empty strings unless OK succeeded.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Only exact empty strings are caught; input made of spaces passes this check.
            if (textBoxServerName.Text == "" || textBoxDriver.Text == "" || textBoxSocket.Text == "")
            {
                MessageBox.Show("Please input all information!");
                return;
            }
            int iSocketPort;
            // "6660" parses to 6660, while "66a0" shows the message and leaves the dialog open.
            if (!int.TryParse(textBoxSocket.Text, out iSocketPort))
            {
                MessageBox.Show("Please input a number as the socket port!");
                return;
            }
            // RecSetNetDriver returns 1 on success; any other value keeps the dialog open.
            if (axRecLib1.RecSetNetDriver(textBoxServerName.Text, iSocketPort, textBoxDriver.Text) != 1)
            {
                MessageBox.Show("Set net device error!");
                return;
            }
            // Fields are written before Close, so they already hold the values when the caller
            // regains control.
            m_sServerMachineName = textBoxServerName.Text;
            m_sServerRecorderDriver = textBoxDriver.Text;
            // A bare letter such as "F" is stored as "F:"; longer input is kept as typed.
            if (m_sServerRecorderDriver.Length == 1)
            {
                m_sServerRecorderDriver += ":";
            }
            m_sSocketPort = textBoxSocket.Text;
            this.Close();
        }

        /// <summary>
        /// Reset on each load so values from an earlier showing never remain.
        /// </summary>
        private void FrmConnectServer_Load(object sender, System.EventArgs e)
        {
            m_sServerMachineName = "";
            m_sServerRecorderDriver = "";
            m_sSocketPort = "";
        }
    }
}
