/*
 * Declares the managed view of a COM recording control's dispatch interface, so .NET code can
 * drive it. It exposes string properties and methods for choosing a device or driver, adding and
 * removing files, writing, erasing and copying discs, reading speeds and disc state, and working
 * with recorders over sockets. Nothing here is implemented in managed code: the runtime casts the
 * control's COM object to _DRecLibNet and turns each member access into an IDispatch::Invoke keyed
 * by that member's DispId. Each int-returning method hands back the control's own status value,
 * and multi-value readings come back through ref parameters. A companion empty interface stands
 * for the control's event source.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RECLIBNETLib
{
    /// <summary>
    /// InterfaceIsIDispatch makes every call late-bound, so only the DispIds and argument types
    /// must match the control and the order of members here does not matter. Changing a DispId
    /// routes a call to a different member or to none. ComImport marks the interface as defined by
    /// the COM type, and the Guid is the identity the runtime asks the object for.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("5FAB5173-47D3-4009-9C5D-4B59EBACF2B9")]
    [ComImport]
    public interface _DRecLibNet
    {
        /// <summary>
        /// Each property uses one DispId for both accessors. The getter is invoked as a property
        /// get and the setter as a property put, with the string marshalled both ways as a BSTR
        /// that the interop layer allocates and frees.
        /// </summary>
        [DispId(1)]
        string NetServerMachineName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        string DeviceVendorName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string DeviceProductName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// CopyDiscTempFile is a property, while RecCopyDisc and its variants also take a
        /// CopyTempFile argument. Nothing in this declaration links the two.
        /// </summary>
        [DispId(4)]
        string CopyDiscTempFile { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)]
        string NetRecorderDriver { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string NetRecorderVendor { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        string CurrBurnFileName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// PreserveSig keeps the int the control returns as the method result instead of converting
        /// it to an exception, so any success or failure signal in that value must be tested by the
        /// caller. InternalCall marks the body as supplied by the runtime's COM call stub.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        int RecSetDevice(short DeviceID);
        /// <summary>
        /// DeviceID is a 16-bit short, as are the device and track arguments of RecSaveAudioTrack,
        /// RecGetTrackInfo and RecCopyDisc, so an int index has to be cast before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        int RecSetImageFile([MarshalAs(UnmanagedType.BStr)] string ImageFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        int RecEraseDisc();
        /// <summary>
        /// The file count travels as a 16-bit short separate from the single names string, and
        /// nothing in this declaration ties the count to the string's contents. RecWriteDVDVideo
        /// and both asynchronous twins use the same layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        int RecWriteVideoCD([MarshalAs(UnmanagedType.BStr)] string VolumeName, short VCDSourceMpegFileNumber, [MarshalAs(UnmanagedType.BStr)] string VCDSourceMpegFileNames);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        int RecSetCdSpeeds(int WORD_ReadSpeed, int WORD_WriteSpeed);
        /// <summary>
        /// The four ref ints are in/out: each variable is passed by reference, the control writes
        /// into it, and the caller reads it after the call. Whatever the variable held beforehand
        /// is sent in too. RecGetCdSpeedsEx and RecGetCdSpeedsEx2 follow the same pattern with five
        /// and six slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        int RecGetCdSpeeds(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        int RecLoad();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        int RecUnload();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        int RecIsDeviceReady();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        int RecBurnProofControl(bool BOOL_EnableBurnProof);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12)]
        int RecStopWrite();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        int RecWriteImageToCD([MarshalAs(UnmanagedType.BStr)] string pCHAR_ImageFileName, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        int RecAddFiles([MarshalAs(UnmanagedType.BStr)] string pSourName, [MarshalAs(UnmanagedType.BStr)] string pTarParentFolder, bool BOOL_isMp3CD);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        int RecDeleteFiles([MarshalAs(UnmanagedType.BStr)] string pTargetName, bool BOOL_isFolder);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16)]
        int RecWriteDataCD([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17)]
        int RecWriteDataCDEx([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite, bool BOOL_IsMultiSession, bool BOOL_IsEjectDiscAfterRecord);
        /// <summary>
        /// Unlike the speed and disc getters, this method reports only through its int result. No
        /// ref argument is involved, so that one value carries the whole reading.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18)]
        int RecWriteGetProgress();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19)]
        int RecWriteClose();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1a)]
        int RecClearFiles();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        int RecSetMessageHandle(int CallWndHandle, int MsgNum);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c)]
        int RecSaveAudioTrack(short DeviceID, short TrackIndex, [MarshalAs(UnmanagedType.BStr)] string SaveFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1d)]
        int RecCopyDiscGetProgress();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1e)]
        int RecCopyDiscStop();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1f)]
        int RecWriteAudioCD(bool BOOL_IsTestWrite, [MarshalAs(UnmanagedType.BStr)] string AudioTrackFileNames);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20)]
        int RecGetAudioFileInfo([MarshalAs(UnmanagedType.BStr)] string pFileName, ref int pWORD_TrackLength, ref int pWORD_SectorLength);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x21)]
        int RecCopyDisc(short SourceDeviceId, short TargetDeviceId, [MarshalAs(UnmanagedType.BStr)] string CopyTempFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22)]
        int RecGetTrackInfo(short DeviceID, [MarshalAs(UnmanagedType.BStr)] string ImageFileName, [MarshalAs(UnmanagedType.Struct)] ref object pTrackInfo);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x23)]
        int RecSetDriver([MarshalAs(UnmanagedType.BStr)] string DriverName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x24)]
        int RecGetCdSpeedsEx(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed, ref int pWORD_MinimunWriteSpeed);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x25)]
        int RecGetSupportedWriteModes(ref int pINT_IsTaoSupported, ref int pINT_IsDaoSupported, ref int pINT_IsSaoSupported);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x26)]
        int RecGetDiscInfo(ref int pINT_IsDiscBlank, ref int pINT_IsDiscWriteable, ref int pINT_DiscType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x27)]
        int RecGetDiscInfoEx(ref int pINT_IsDiscBlank, ref int pINT_IsDiscWriteable, ref int pINT_DiscType, ref int pDiscRemainCapability);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        int RecAddFilesEx([MarshalAs(UnmanagedType.BStr)] string pSourName, [MarshalAs(UnmanagedType.BStr)] string pTarParentFolder, bool BOOL_isMp3CD, [MarshalAs(UnmanagedType.BStr)] string pTarFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29)]
        int RecWriteDVDVideo([MarshalAs(UnmanagedType.BStr)] string VolumeName, short DVDSourceMpegFileNumber, [MarshalAs(UnmanagedType.BStr)] string DVDSourceMpegFileNames);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2a)]
        int RecGetCdSpeedsEx2(ref int pWORD_CurrentReadSpeed, ref int pWORD_CurrentWriteSpeed, ref int pWORD_MaximumReadSpeed, ref int pWORD_MaximumWriteSpeed, ref int pWORD_MinimunWriteSpeed, ref int pWORD_BestWriteSpeed);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2b)]
        int RecWriteUDFDataCD([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2c)]
        int RecSetAutoRunDisc([MarshalAs(UnmanagedType.BStr)] string pAutoRunExeFileNameOfDisc, [MarshalAs(UnmanagedType.BStr)] string pAutoRunIconFileNameOfDisc);
        /// <summary>
        /// Each *Async method has a synchronous twin with the same arguments but its own DispId.
        /// The two are separate dispatch members, so switching between them changes only which
        /// member is invoked, not the marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2d)]
        int RecWriteDataCDAsync([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2e)]
        int RecGetWriteAsyncErrCode();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x2f)]
        int RecGetWriteAsyncIsOver();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x30)]
        int RecWriteDataCDExAsync([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_isMp3CD, bool BOOL_IsTestWrite, bool BOOL_IsMultiSession, bool BOOL_IsEjectDiscAfterRecord);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x31)]
        int RecCopyDiscAsync(short SourceDeviceId, short TargetDeviceId, [MarshalAs(UnmanagedType.BStr)] string CopyTempFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(50)]
        int RecWriteVideoCDAsync([MarshalAs(UnmanagedType.BStr)] string VolumeName, short VCDSourceMpegFileNumber, [MarshalAs(UnmanagedType.BStr)] string VCDSourceMpegFileNames);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x33)]
        int RecWriteDVDVideoAsync([MarshalAs(UnmanagedType.BStr)] string VolumeName, short DVDSourceMpegFileNumber, [MarshalAs(UnmanagedType.BStr)] string DVDSourceMpegFileNames);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x34)]
        int RecWriteImageToCDAsync([MarshalAs(UnmanagedType.BStr)] string pCHAR_ImageFileName, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x35)]
        int RecWriteUDFDataCDAsync([MarshalAs(UnmanagedType.BStr)] string VolumeName, bool BOOL_IsTestWrite);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x36)]
        int RecWriteAudioCDAsync(bool BOOL_IsTestWrite, [MarshalAs(UnmanagedType.BStr)] string AudioTrackFileNames);
        /// <summary>
        /// Source and target are each described by a machine name and recorder driver as BSTRs plus
        /// a socket port as a plain int. RecCopyDiscNetAsync repeats this shape exactly under its
        /// own DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x37)]
        int RecCopyDiscNet([MarshalAs(UnmanagedType.BStr)] string pSourceMachineName, [MarshalAs(UnmanagedType.BStr)] string pSourceRecorderDriver, int SourceSocketPort, [MarshalAs(UnmanagedType.BStr)] string pTargetMachineName, [MarshalAs(UnmanagedType.BStr)] string pTargetRecorderDriver, int TargetSocketPort, [MarshalAs(UnmanagedType.BStr)] string CopyTempFile);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x38)]
        int RecCopyDiscNetAsync([MarshalAs(UnmanagedType.BStr)] string pSourceMachineName, [MarshalAs(UnmanagedType.BStr)] string pSourceRecorderDriver, int SourceSocketPort, [MarshalAs(UnmanagedType.BStr)] string pTargetMachineName, [MarshalAs(UnmanagedType.BStr)] string pTargetRecorderDriver, int TargetSocketPort, [MarshalAs(UnmanagedType.BStr)] string CopyTempFile);
        /// <summary>
        /// RecInitNetServer, RecGetNetRecorderNum and RecSetNetDriver all take the socket port as a
        /// plain 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x39)]
        int RecInitNetServer(int SocketPort);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3a)]
        int RecGetNetRecorderNum(int SocketPort);
        /// <summary>
        /// RecGetNetRecorderInfo takes only an index and returns an int. It has no ref or string
        /// parameter through which descriptive values could come back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3b)]
        int RecGetNetRecorderInfo(int NetRecorderIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(60)]
        int RecGetNetClientConnectNum();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3d)]
        int RecSetNetDriver([MarshalAs(UnmanagedType.BStr)] string pServerMachineName, int SocketPort, [MarshalAs(UnmanagedType.BStr)] string pRecorderDriver);
        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX that ActiveX controls use for their about
        /// dialog. Being void and without PreserveSig, it has no status value to hand back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// The control's event interface, which AxRecLibNet connects its multicaster to. The control
    /// raises no event that this program handles.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DRecLibNetEvents
    {
    }
}
