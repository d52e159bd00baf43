// Stand-in for the recorder ActiveX control, the class behind RECLIBNETLib._DRecLibNet: the
// control, its CD/DVD recorders and the network recording servers can't be had here.
// A recorder is a folder under the folder that the environment variable RECLIBNET_DEVICES names
// (default: reclibnet in the temp folder), named by its upper-case drive letter, the first
// character of the driver string ("F:", "F" and "F:VENDOR PRODUCT" all name F). The disc in a
// recorder is the folder's content; an empty folder is a blank disc. A network recorder is the
// same folder, once its machine name resolves; no server is reached. The state is shared by every
// instance in the process, as one engine's is. Members the program does not call throw
// NotImplementedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace RECLIBNETLib
{
	[Guid("84fd29a9-195e-418b-be10-74167367008e")]
	public class RecLibNet : _DRecLibNet
	{
		// MP3 Layer III bitrates in kbit/s by the frame header's index, for MPEG-1 and MPEG-2/2.5.
		private static readonly int[] s_iMpeg1Kbps = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
		private static readonly int[] s_iMpeg2Kbps = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };

		private static string s_sRecorder;
		// Queued entries of a data CD: { source path, target parent folder }.
		private static List<string[]> s_lstFiles = new List<string[]>();
		// Set by RecStopWrite and RecCopyDiscStop, cleared when a write or a copy starts.
		private static volatile bool s_bStop;
		private static volatile int s_iCopyProgress;
		private static string s_sNetServerMachineName = "";
		private static string s_sNetRecorderDriver = "";
		private static string s_sCopyDiscTempFile = "";
		private static string s_sCurrBurnFileName = "";

		public string NetServerMachineName { get { return s_sNetServerMachineName; } set { s_sNetServerMachineName = value; } }
		public string DeviceVendorName { get { return "STANDIN"; } set { } }
		public string DeviceProductName { get { return "FOLDER RECORDER"; } set { } }
		public string CopyDiscTempFile { get { return s_sCopyDiscTempFile; } set { s_sCopyDiscTempFile = value; } }
		public string NetRecorderDriver { get { return s_sNetRecorderDriver; } set { s_sNetRecorderDriver = value; } }
		public string NetRecorderVendor { get { return "STANDIN"; } set { } }
		public string CurrBurnFileName { get { return s_sCurrBurnFileName; } set { s_sCurrBurnFileName = value; } }

		/// <summary>
		/// The folder of the recorder that the driver string names, or null where there is none.
		/// </summary>
		private static string DeviceFolder(string sDriver)
		{
			if (sDriver == null || sDriver.Length == 0 || !char.IsLetter(sDriver[0]))
				return null;
			string sRoot = Environment.GetEnvironmentVariable("RECLIBNET_DEVICES");
			if (sRoot == null || sRoot == "")
				sRoot = Path.Combine(Path.GetTempPath(), "reclibnet");
			string sFolder = Path.Combine(sRoot, char.ToUpperInvariant(sDriver[0]).ToString());
			return Directory.Exists(sFolder) ? sFolder : null;
		}

		/// <summary>
		/// As DeviceFolder, for a recorder on a machine: "" is this machine, any other name must
		/// resolve.
		/// </summary>
		private static string NetDeviceFolder(string sMachine, string sDriver)
		{
			if (sMachine != "")
			{
				try
				{
					Dns.GetHostAddresses(sMachine);
				}
				catch (Exception)
				{
					return null;
				}
			}
			return DeviceFolder(sDriver);
		}

		private static bool IsBlank(string sFolder)
		{
			return Directory.GetFileSystemEntries(sFolder).Length == 0;
		}

		/// <summary>
		/// Copies a file, or a folder with all it holds; false where a stop came between two files.
		/// </summary>
		private static bool CopyEntry(string sSource, string sTarget)
		{
			if (s_bStop)
				return false;
			if (File.Exists(sSource))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(sTarget));
				File.Copy(sSource, sTarget, true);
				return true;
			}
			Directory.CreateDirectory(sTarget);
			foreach (string sEntry in Directory.GetFileSystemEntries(sSource))
			{
				if (!CopyEntry(sEntry, Path.Combine(sTarget, Path.GetFileName(sEntry))))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the sources in order onto the current disc under the target paths (a test write
		/// writes nothing); 1 when done, 0 where there is no recorder, a source is missing or the
		/// write was stopped.
		/// </summary>
		private int WriteFiles(string[] sSources, string[] sTargets, bool bTest)
		{
			if (RecIsDeviceReady() != 1)
				return 0;
			foreach (string sSource in sSources)
			{
				if (!File.Exists(sSource) && !Directory.Exists(sSource))
					return 0;
			}
			s_bStop = false;
			for (int i = 0; i < sSources.Length && !bTest; i++)
			{
				if (!CopyEntry(sSources[i], Path.Combine(s_sRecorder, sTargets[i])))
					return 0;
			}
			return 1;
		}

		/// <summary>
		/// The file names of a track buffer: zero-padded slots, one name each.
		/// </summary>
		private static string[] SplitSlots(string sNames)
		{
			return sNames.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public int RecSetDriver(string DriverName)
		{
			string sFolder = DeviceFolder(DriverName);
			if (sFolder == null)
				return 0;
			s_sRecorder = sFolder;
			return 1;
		}

		public int RecSetNetDriver(string pServerMachineName, int SocketPort, string pRecorderDriver)
		{
			string sFolder = NetDeviceFolder(pServerMachineName, pRecorderDriver);
			if (sFolder == null)
				return 0;
			s_sRecorder = sFolder;
			s_sNetServerMachineName = pServerMachineName;
			s_sNetRecorderDriver = pRecorderDriver;
			return 1;
		}

		public int RecIsDeviceReady()
		{
			return s_sRecorder != null && Directory.Exists(s_sRecorder) ? 1 : 0;
		}

		public int RecGetDiscInfo(ref int pINT_IsDiscBlank, ref int pINT_IsDiscWriteable, ref int pINT_DiscType)
		{
			if (RecIsDeviceReady() != 1)
				return 0;
			pINT_IsDiscBlank = IsBlank(s_sRecorder) ? 1 : 0;
			pINT_IsDiscWriteable = pINT_IsDiscBlank;
			return 1;
		}

		public int RecAddFiles(string pSourName, string pTarParentFolder, bool BOOL_isMp3CD)
		{
			if (!File.Exists(pSourName) && !Directory.Exists(pSourName))
				return 0;
			s_lstFiles.Add(new string[] { pSourName, pTarParentFolder });
			return 1;
		}

		public int RecDeleteFiles(string pTargetName, bool BOOL_isFolder)
		{
			int iIndex = s_lstFiles.FindIndex(delegate(string[] entry) { return entry[0] == pTargetName; });
			if (iIndex < 0)
				return 0;
			s_lstFiles.RemoveAt(iIndex);
			return 1;
		}

		public int RecClearFiles()
		{
			s_lstFiles.Clear();
			return 1;
		}

		public int RecWriteDataCDEx(string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite, bool BOOL_IsMultiSession, bool BOOL_IsEjectDiscAfterRecord)
		{
			string[] sSources = new string[s_lstFiles.Count];
			string[] sTargets = new string[s_lstFiles.Count];
			for (int i = 0; i < sSources.Length; i++)
			{
				sSources[i] = s_lstFiles[i][0];
				string sName = Path.GetFileName(sSources[i].TrimEnd('/', '\\'));
				sTargets[i] = Path.Combine(s_lstFiles[i][1].Replace('\\', '/').Trim('/'), sName);
			}
			return WriteFiles(sSources, sTargets, BOOL_IsTestWrite);
		}

		/// <summary>
		/// A WAV file (play time from its RIFF header) or an MP3 file (from its first frame
		/// header's bitrate) gives 1, its length in seconds and in 2352-byte CD sectors (75 a
		/// second); any other file gives 0.
		/// </summary>
		public int RecGetAudioFileInfo(string pFileName, ref int pWORD_TrackLength, ref int pWORD_SectorLength)
		{
			if (!File.Exists(pFileName))
				return 0;
			byte[] b = File.ReadAllBytes(pFileName);
			long lBytes = 0;
			long lBytesPerSecond = 0;
			if (b.Length >= 12 && Encoding.ASCII.GetString(b, 0, 4) == "RIFF" && Encoding.ASCII.GetString(b, 8, 4) == "WAVE")
			{
				// Chunks of a 4-byte id and a 4-byte size, padded to an even length.
				for (long i = 12; i + 8 <= b.Length; )
				{
					string sChunk = Encoding.ASCII.GetString(b, (int)i, 4);
					long lSize = BitConverter.ToUInt32(b, (int)i + 4);
					if (sChunk == "fmt " && i + 20 <= b.Length)
						lBytesPerSecond = BitConverter.ToInt32(b, (int)i + 16);
					else if (sChunk == "data")
						lBytes = Math.Min(lSize, b.Length - i - 8);
					i += 8 + lSize + (lSize & 1);
				}
			}
			else
			{
				int i = 0;
				// An ID3v2 tag comes first: 10 bytes of header and a size in 7-bit bytes.
				if (b.Length >= 10 && Encoding.ASCII.GetString(b, 0, 3) == "ID3")
					i = 10 + (b[6] << 21 | b[7] << 14 | b[8] << 7 | b[9]);
				// Frame sync, then a Layer III frame of MPEG-1 (3), MPEG-2 (2) or MPEG-2.5 (0).
				if (i + 4 <= b.Length && b[i] == 0xFF && (b[i + 1] & 0xE6) == 0xE2 && ((b[i + 1] >> 3) & 3) != 1)
				{
					int[] iKbps = ((b[i + 1] >> 3) & 3) == 3 ? s_iMpeg1Kbps : s_iMpeg2Kbps;
					int iIndex = b[i + 2] >> 4;
					if (iIndex < 15)
					{
						lBytesPerSecond = iKbps[iIndex] * 1000 / 8;
						lBytes = b.Length - i;
					}
				}
			}
			if (lBytes <= 0 || lBytesPerSecond <= 0)
				return 0;
			pWORD_TrackLength = (int)(lBytes / lBytesPerSecond);
			pWORD_SectorLength = (int)((lBytes * 75 + lBytesPerSecond - 1) / lBytesPerSecond);
			return 1;
		}

		public int RecWriteAudioCD(bool BOOL_IsTestWrite, string AudioTrackFileNames)
		{
			string[] sSources = SplitSlots(AudioTrackFileNames);
			string[] sTargets = new string[sSources.Length];
			int iLength = 0;
			int iSectors = 0;
			for (int i = 0; i < sSources.Length; i++)
			{
				if (RecGetAudioFileInfo(sSources[i], ref iLength, ref iSectors) != 1)
					return 0;
				sTargets[i] = "Track" + (i + 1).ToString("00") + Path.GetExtension(sSources[i]).ToLowerInvariant();
			}
			return WriteFiles(sSources, sTargets, BOOL_IsTestWrite);
		}

		public int RecWriteDVDVideo(string VolumeName, short DVDSourceMpegFileNumber, string DVDSourceMpegFileNames)
		{
			string[] sSources = SplitSlots(DVDSourceMpegFileNames);
			if (sSources.Length != DVDSourceMpegFileNumber)
				return 0;
			string[] sTargets = new string[sSources.Length];
			for (int i = 0; i < sSources.Length; i++)
				sTargets[i] = Path.Combine("VIDEO_TS", Path.GetFileName(sSources[i]));
			return WriteFiles(sSources, sTargets, false);
		}

		public int RecStopWrite()
		{
			s_bStop = true;
			return 1;
		}

		public int RecWriteClose()
		{
			return 1;
		}

		public int RecUnload()
		{
			return 1;
		}

		/// <summary>
		/// Copies the source recorder's disc onto the target recorder's blank disc. With no source
		/// driver the source is the temp file, a disc image: here a zip of a disc's files.
		/// </summary>
		public int RecCopyDiscNet(string pSourceMachineName, string pSourceRecorderDriver, int SourceSocketPort, string pTargetMachineName, string pTargetRecorderDriver, int TargetSocketPort, string CopyTempFile)
		{
			string sTarget = NetDeviceFolder(pTargetMachineName, pTargetRecorderDriver);
			if (sTarget == null || !IsBlank(sTarget))
				return 0;
			s_iCopyProgress = 0;
			s_bStop = false;
			if (pSourceRecorderDriver == "")
			{
				try
				{
					using (ZipArchive zip = new ZipArchive(File.OpenRead(CopyTempFile)))
					{
						for (int i = 0; i < zip.Entries.Count; i++)
						{
							if (s_bStop)
								return 0;
							string sFile = Path.Combine(sTarget, zip.Entries[i].FullName);
							Directory.CreateDirectory(Path.GetDirectoryName(sFile));
							if (zip.Entries[i].Name != "")
							{
								using (Stream input = zip.Entries[i].Open(), output = File.Create(sFile))
									input.CopyTo(output);
							}
							s_iCopyProgress = (i + 1) * 100 / zip.Entries.Count;
						}
					}
				}
				catch (Exception)
				{
					return 0;
				}
			}
			else
			{
				string sSource = NetDeviceFolder(pSourceMachineName, pSourceRecorderDriver);
				if (sSource == null)
					return 0;
				string[] sEntries = Directory.GetFileSystemEntries(sSource);
				for (int i = 0; i < sEntries.Length; i++)
				{
					if (!CopyEntry(sEntries[i], Path.Combine(sTarget, Path.GetFileName(sEntries[i]))))
						return 0;
					s_iCopyProgress = (i + 1) * 100 / sEntries.Length;
				}
			}
			s_iCopyProgress = 100;
			return 1;
		}

		public int RecCopyDiscGetProgress()
		{
			return s_iCopyProgress;
		}

		public int RecCopyDiscStop()
		{
			s_bStop = true;
			return 1;
		}

		public int RecSetDevice(short DeviceID) { throw new NotImplementedException(); }
		public int RecSetImageFile(string ImageFileName) { throw new NotImplementedException(); }
		public int RecEraseDisc() { throw new NotImplementedException(); }
		public int RecWriteVideoCD(string VolumeName, short VCDSourceMpegFileNumber, string VCDSourceMpegFileNames) { throw new NotImplementedException(); }
		public int RecSetCdSpeeds(int WORD_ReadSpeed, int WORD_WriteSpeed) { throw new NotImplementedException(); }
		public int RecGetCdSpeeds(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed) { throw new NotImplementedException(); }
		public int RecLoad() { throw new NotImplementedException(); }
		public int RecBurnProofControl(bool BOOL_EnableBurnProof) { throw new NotImplementedException(); }
		public int RecWriteImageToCD(string pCHAR_ImageFileName, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecWriteDataCD(string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecWriteGetProgress() { throw new NotImplementedException(); }
		public int RecSetMessageHandle(int CallWndHandle, int MsgNum) { throw new NotImplementedException(); }
		public int RecSaveAudioTrack(short DeviceID, short TrackIndex, string SaveFileName) { throw new NotImplementedException(); }
		public int RecCopyDisc(short SourceDeviceId, short TargetDeviceId, string CopyTempFile) { throw new NotImplementedException(); }
		public int RecGetTrackInfo(short DeviceID, string ImageFileName, ref object pTrackInfo) { throw new NotImplementedException(); }
		public int RecGetCdSpeedsEx(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed, ref int pWORD_MinimunWriteSpeed) { throw new NotImplementedException(); }
		public int RecGetSupportedWriteModes(ref int pINT_IsTaoSupported, ref int pINT_IsDaoSupported, ref int pINT_IsSaoSupported) { throw new NotImplementedException(); }
		public int RecGetDiscInfoEx(ref int pINT_IsDiscBlank, ref int pINT_IsDiscWriteable, ref int pINT_DiscType, ref int pDiscRemainCapability) { throw new NotImplementedException(); }
		public int RecAddFilesEx(string pSourName, string pTarParentFolder, bool BOOL_isMp3CD, string pTarFileName) { throw new NotImplementedException(); }
		public int RecGetCdSpeedsEx2(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed, ref int pWORD_MinimunWriteSpeed, ref int pWORD_BestWriteSpeed) { throw new NotImplementedException(); }
		public int RecWriteUDFDataCD(string VolumeName, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecSetAutoRunDisc(string pAutoRunExeFileNameOfDisc, string pAutoRunIconFileNameOfDisc) { throw new NotImplementedException(); }
		public int RecWriteDataCDAsync(string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecGetWriteAsyncErrCode() { throw new NotImplementedException(); }
		public int RecGetWriteAsyncIsOver() { throw new NotImplementedException(); }
		public int RecWriteDataCDExAsync(string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite, bool BOOL_IsMultiSession, bool BOOL_IsEjectDiscAfterRecord) { throw new NotImplementedException(); }
		public int RecCopyDiscAsync(short SourceDeviceId, short TargetDeviceId, string CopyTempFile) { throw new NotImplementedException(); }
		public int RecWriteVideoCDAsync(string VolumeName, short VCDSourceMpegFileNumber, string VCDSourceMpegFileNames) { throw new NotImplementedException(); }
		public int RecWriteDVDVideoAsync(string VolumeName, short DVDSourceMpegFileNumber, string DVDSourceMpegFileNames) { throw new NotImplementedException(); }
		public int RecWriteImageToCDAsync(string pCHAR_ImageFileName, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecWriteUDFDataCDAsync(string VolumeName, bool BOOL_IsTestWrite) { throw new NotImplementedException(); }
		public int RecWriteAudioCDAsync(bool BOOL_IsTestWrite, string AudioTrackFileNames) { throw new NotImplementedException(); }
		public int RecCopyDiscNetAsync(string pSourceMachineName, string pSourceRecorderDriver, int SourceSocketPort, string pTargetMachineName, string pTargetRecorderDriver, int TargetSocketPort, string CopyTempFile) { throw new NotImplementedException(); }
		public int RecInitNetServer(int SocketPort) { throw new NotImplementedException(); }
		public int RecGetNetRecorderNum(int SocketPort) { throw new NotImplementedException(); }
		public int RecGetNetRecorderInfo(int NetRecorderIndex) { throw new NotImplementedException(); }
		public int RecGetNetClientConnectNum() { throw new NotImplementedException(); }
		public void AboutBox() { throw new NotImplementedException(); }
	}
}
