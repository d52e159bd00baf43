using System;
using System.Windows.Forms;
using AxRECLIBNETLib;

namespace CSDemo
{
	/// <summary>
	/// Checks shared by the dialogs and their write threads.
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

		/// <summary>
		/// True where one more file of that path fits the track buffer of the audio and DVD forms:
		/// OLE_CD_ADDTRACK_MAXTRACK names, each with the zero that ends it in a slot of
		/// OLE_CD_ADDTRACK_HEADER_SIZE bytes; else says which does not fit and returns false.
		/// </summary>
		public static bool FitsTrackBuffer(int iListed, string sPath, string sTooMany)
		{
			if (iListed >= TCD_CONST.OLE_CD_ADDTRACK_MAXTRACK)
			{
				MessageBox.Show(sTooMany, "Info");
				return false;
			}
			if (System.Text.Encoding.Default.GetByteCount(sPath) >= TCD_CONST.OLE_CD_ADDTRACK_HEADER_SIZE)
			{
				MessageBox.Show("The path of this file is too long!", "Info");
				return false;
			}
			return true;
		}
	}
}
