namespace CSDemo
{
	/// <summary>
	/// Sizes of the track name buffer that the audio and DVD forms hand to the recorder: one
	/// zero-filled slot per file.
	/// </summary>
	public class TCD_CONST
	{
		// A slot holds a whole path (MAX_PATH on Windows).
		public const int OLE_CD_ADDTRACK_HEADER_SIZE = 260;
		// An audio CD holds at most 99 tracks.
		public const int OLE_CD_ADDTRACK_MAXTRACK = 99;
	}
}
