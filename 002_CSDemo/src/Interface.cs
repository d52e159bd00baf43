using System;
using System.Windows.Forms;
using AxRECLIBNETLib;

namespace CSDemo
{
	/// <summary>
	/// Checks shared by the write threads of the dialogs.
	/// </summary>
	public class Interface
	{
		/// <summary>
		/// True where the recorder is ready and holds a writable disc; else says which is missing
		/// and returns false.
		/// </summary>
		public static bool JudgeDisc(ref AxRecLibNet axRecLib)
		{
			if (axRecLib.RecIsDeviceReady() != 1)
			{
				MessageBox.Show("The recorder is not ready!", "Info");
				return false;
			}

			int iBlank = 0;
			int iWriteable = 0;
			int iType = 0;
			if (axRecLib.RecGetDiscInfo(ref iBlank, ref iWriteable, ref iType) != 1 || iWriteable != 1)
			{
				MessageBox.Show("The disc in the recorder is not writable!", "Info");
				return false;
			}
			return true;
		}
	}
}
