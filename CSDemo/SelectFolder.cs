using System;
using System.Windows.Forms;

namespace CSDemo
{
	/// <summary>
	/// Asks for a folder, as the data CD form's Add folder needs.
	/// </summary>
	public class SelectFolder
	{
		private FolderBrowserDialog m_dlgFolder = new FolderBrowserDialog();

		public DialogResult ShowDlg()
		{
			return m_dlgFolder.ShowDialog();
		}

		public string GetPath()
		{
			return m_dlgFolder.SelectedPath;
		}
	}
}
