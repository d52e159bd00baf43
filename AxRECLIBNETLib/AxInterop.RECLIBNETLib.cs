/*
 * Exposes a COM recorder control to Windows Forms code through typed properties and methods.
 * AxHost drives the lifecycle: once the native control exists it calls AttachInterfaces, which
 * stores the control's dispatch interface in ocx, and CreateSink, which connects an event sink
 * through a connection-point cookie; DetachSink later disconnects that cookie. Every property
 * accessor and method first checks ocx and throws InvalidActiveXStateException when it is null.
 * Otherwise it forwards its arguments unchanged, and the methods other than AboutBox return the
 * control's Int32 result as is. Callers must therefore wait for the control to be created before
 * touching any member, and must interpret the result codes themselves.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AxRECLIBNETLib
{
    /// <summary>
    /// Hosts the recorder ActiveX control on a Windows Forms surface. The CLSID here must stay
    /// identical to the string passed to the base constructor, or the designer and the runtime
    /// would create different controls.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true), System.Windows.Forms.AxHost.ClsidAttribute("{84fd29a9-195e-418b-be10-74167367008e}")]
    public class AxRecLibNet : System.Windows.Forms.AxHost
    {
    	/// <summary>
    	/// Stays null until AttachInterfaces runs after the underlying control is created. Every
    	/// member below checks it first, so any call made before the handle exists throws
    	/// InvalidActiveXStateException and never reaches COM.
    	/// </summary>
    	private RECLIBNETLib._DRecLibNet ocx = null;
    	
    	/// <summary>
    	/// Receives COM events from the control and forwards them to .NET handlers. It exists only
    	/// after CreateSink has run.
    	/// </summary>
    	private AxRecLibNetEventMulticaster eventMulticaster;
   
       	/// <summary>
       	/// Keeps the event connection open. DetachSink needs this same cookie to disconnect the
       	/// sink.
       	/// </summary>
       	private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// This CLSID must match the ClsidAttribute on the class.
        /// </summary>
        public AxRecLibNet() : base("84fd29a9-195e-418b-be10-74167367008e") 
        {
            // Registers AboutBox so the AxHost About verb forwards to the control's own dialog.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }

        #region Property Exposed
        /// <summary>
        /// Hidden from designer serialization, so the designer never writes this value into form
        /// code. It must be set at runtime once the control exists, because setting it earlier
        /// throws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(2)]
        public virtual string DeviceVendorName
        {
            // Throws with PropertyGet when the control has not been created yet.
            get
            {
                // Compares the reference itself. ocx is null both before AttachInterfaces has run
                // and after a cast inside it has failed, and both cases end up at the same
                // exception.
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("DeviceVendorName", ActiveXInvokeKind.PropertyGet);
                // Whatever string the control returns reaches the caller unchanged, with no
                // trimming or default substitution, so an empty vendor name from the control stays
                // empty.
                return ocx.DeviceVendorName;
            }
            // Throws with PropertySet when the control has not been created yet. The value goes to
            // the control as given, with no validation here.
            set
            {
                // The setter names PropertySet as the invoke kind, so the exception message tells
                // a failed write apart from a failed read of the same property.
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("DeviceVendorName", ActiveXInvokeKind.PropertySet);
                // The assignment calls into the control at once. A COM failure raised there
                // surfaces as an exception from this setter, not as a return code, because
                // properties have no result value.
                ocx.DeviceVendorName = value;
            }
        }
        
        /// <summary>
        /// Follows the same pattern as DeviceVendorName. DispId 3 identifies the member to the
        /// control by number, independent of its name or where it is declared.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(3)]
        public virtual string DeviceProductName
        {
            // Reading before the control exists throws rather than returning a default, so an
            // uncreated control cannot be mistaken for an empty product name.
            get
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("DeviceProductName", ActiveXInvokeKind.PropertyGet);
                return ocx.DeviceProductName;
            }
            // Like every setter here, it forwards the value without checking length or content, so
            // any limits are enforced only by the control.
            set
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("DeviceProductName", ActiveXInvokeKind.PropertySet);
                ocx.DeviceProductName = value;
            }
        }
        
        /// <summary>
        /// Hidden from designer serialization like the other properties. The value comes from the
        /// control at the moment it is read.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(7)]
        public virtual string CurrBurnFileName
        {
            // Reads straight from the control. Two reads taken at different times can differ if
            // the control has changed the name between them.
            get
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("CurrBurnFileName", ActiveXInvokeKind.PropertyGet);
                return ocx.CurrBurnFileName;
            }
            // The property also accepts writes. The wrapper forwards the name without checking
            // that any file by that name exists.
            set
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("CurrBurnFileName", ActiveXInvokeKind.PropertySet);
                ocx.CurrBurnFileName = value;
            }
        }
        
        /// <summary>
        /// Holds a path string on the control. The RecCopyDisc and RecCopyDiscAsync methods take
        /// their own copyTempFile argument, and this wrapper does not link that argument to this
        /// property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(4)]
        public virtual string CopyDiscTempFile
        {
            get
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("CopyDiscTempFile", ActiveXInvokeKind.PropertyGet);
                // The returned path is exactly what the control holds. It may not match the
                // copyTempFile argument given to the last copy call.
                return ocx.CopyDiscTempFile;
            }
            set
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("CopyDiscTempFile", ActiveXInvokeKind.PropertySet);
                ocx.CopyDiscTempFile = value;
            }
        }
        
        /// <summary>
        /// The DispId order differs from declaration order. The ids follow the type library, not
        /// the position in this file.
        /// </summary>
        [DispId(1)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string NetServerMachineName
        {
            // The wrapper keeps no copy of this value. RecSetNetDriver takes its machine name as a
            // separate argument, so setting this property does not feed that method.
            get
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetServerMachineName", ActiveXInvokeKind.PropertyGet);
                return ocx.NetServerMachineName;
            }
            set
            {
                // Throws before reaching COM if the host has not attached the control yet.
                // Assigning it during form construction, before the handle exists, therefore
                // fails.
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetServerMachineName", ActiveXInvokeKind.PropertySet);
                ocx.NetServerMachineName = value;
            }
        }
        
        /// <summary>
        /// DispId 5 and DispId 6 on the next property are adjacent numbers for the two
        /// recorder-side network strings.
        /// </summary>
        [DispId(5)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string NetRecorderDriver
        {
            get
            {
                // Each read asks the control again. Nothing is cached on the .NET side between
                // calls.
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetRecorderDriver", ActiveXInvokeKind.PropertyGet);
                return ocx.NetRecorderDriver;
            }
            set
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetRecorderDriver", ActiveXInvokeKind.PropertySet);
                ocx.NetRecorderDriver = value;
            }
        }
        
        /// <summary>
        /// Same guard-then-forward shape as the other string properties. Only the DispId and the
        /// exception label differ.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(6)]
        public virtual string NetRecorderVendor
        {
            get
            {
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetRecorderVendor", ActiveXInvokeKind.PropertyGet);
                return ocx.NetRecorderVendor;
            }
            set
            {
                // The label passed to the exception must match the property name, or error
                // messages would point at the wrong member.
                if ((object)(this.ocx) == null) 
                    throw new InvalidActiveXStateException("NetRecorderVendor", ActiveXInvokeKind.PropertySet);
                ocx.NetRecorderVendor = value;
            }
        }
        
        
        #endregion
        
        #region Method Exposed

        /// <summary>
        /// Also used as the AboutBox delegate set in the constructor. It throws if the control has
        /// not been created.
        /// </summary>
        public virtual void AboutBox()
        {
            // AboutBox is also reached through the delegate registered in the constructor, so the
            // same null check guards both the direct call and the AxHost verb path.
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // The only method here that returns nothing. Any failure from the control arrives as
            // an exception rather than as a result code.
            ocx.AboutBox();
        }
        
        /// <summary>
        /// Every method returns the control's Int32 result unchanged. This wrapper never interprets
        /// it and never turns it into an exception.
        /// </summary>
        public virtual Int32 RecSetNetDriver(string pServerMachineName, Int32 socketPort, string pRecorderDriver)
        {
            // The socket port is an Int32 passed as given. No 0 to 65535 check happens here, so a
            // value such as 70000 reaches the control unchanged.
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecSetNetDriver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSetNetDriver(pServerMachineName, socketPort, pRecorderDriver);
        }

        /// <summary>
        /// Takes no arguments. The count comes from the control's current state, and the wrapper
        /// keeps no earlier value to compare with.
        /// </summary>
        public virtual Int32 RecGetNetClientConnectNum()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetNetClientConnectNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetNetClientConnectNum();
        }

        /// <summary>
        /// The index is forwarded without a bounds check against RecGetNetRecorderNum. If that
        /// count is 2, an index of 5 is still sent to the control.
        /// </summary>
        public virtual Int32 RecGetNetRecorderInfo(Int32 netRecorderIndex)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetNetRecorderInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetNetRecorderInfo(netRecorderIndex);
        }

        /// <summary>
        /// Takes a socket port, unlike RecGetNetClientConnectNum. Each call passes its own port,
        /// and nothing ties it to the port given to RecInitNetServer.
        /// </summary>
        public virtual Int32 RecGetNetRecorderNum(Int32 socketPort)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetNetRecorderNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetNetRecorderNum(socketPort);
        }

        /// <summary>
        /// Like the other network methods, it returns the control's code directly, so callers must
        /// check it before relying on any server state.
        /// </summary>
        public virtual Int32 RecInitNetServer(Int32 socketPort)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecInitNetServer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecInitNetServer(socketPort);
        }

        /// <summary>
        /// Passes all seven arguments to the control in this exact order. Reordering them here
        /// would silently swap the source and target machines.
        /// </summary>
        public virtual Int32 RecCopyDiscNetAsync(string pSourceMachineName, string pSourceRecorderDriver, Int32 sourceSocketPort, string pTargetMachineName, string pTargetRecorderDriver, Int32 targetSocketPort, string copyTempFile)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDiscNetAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // The source and target each carry their own socket port, so the two machines may
            // listen on different ports. Passing the same port twice is not rejected here.
            return ocx.RecCopyDiscNetAsync(pSourceMachineName, pSourceRecorderDriver, sourceSocketPort, pTargetMachineName, pTargetRecorderDriver, targetSocketPort, copyTempFile);
        }

        /// <summary>
        /// Takes the same seven arguments in the same order as RecCopyDiscNetAsync. The guard and
        /// forwarding are identical, and only the control method that is called differs.
        /// </summary>
        public virtual Int32 RecCopyDiscNet(string pSourceMachineName, string pSourceRecorderDriver, Int32 sourceSocketPort, string pTargetMachineName, string pTargetRecorderDriver, Int32 targetSocketPort, string copyTempFile)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDiscNet", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecCopyDiscNet(pSourceMachineName, pSourceRecorderDriver, sourceSocketPort, pTargetMachineName, pTargetRecorderDriver, targetSocketPort, copyTempFile);
        }

        /// <summary>
        /// The Async variants return the control's result as soon as the call returns. Completion
        /// and errors are read through the separate status methods below.
        /// </summary>
        public virtual Int32 RecWriteAudioCDAsync(bool bOOL_IsTestWrite, string audioTrackFileNames)
        {
            // bOOL_IsTestWrite comes first here but second in RecWriteUDFDataCDAsync and
            // RecWriteImageToCDAsync. Because both neighbours are a string and a bool, a swap
            // would not compile, but the order still differs per method.
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteAudioCDAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteAudioCDAsync(bOOL_IsTestWrite, audioTrackFileNames);
        }

        /// <summary>
        /// Pairs with RecWriteUDFDataCD. Both take the same two arguments and forward them in the
        /// same order.
        /// </summary>
        public virtual Int32 RecWriteUDFDataCDAsync(string volumeName, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteUDFDataCDAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteUDFDataCDAsync(volumeName, bOOL_IsTestWrite);
        }

        /// <summary>
        /// The image file name is forwarded as given. No check is made here that the file exists
        /// before the control is asked to write it.
        /// </summary>
        public virtual Int32 RecWriteImageToCDAsync(string pCHAR_ImageFileName, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteImageToCDAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteImageToCDAsync(pCHAR_ImageFileName, bOOL_IsTestWrite);
        }

        /// <summary>
        /// The file count is passed as Int16, so the caller must keep it within Int16 range.
        /// </summary>
        public virtual Int32 RecWriteDVDVideoAsync(string volumeName, Int16 dVDSourceMpegFileNumber, string dVDSourceMpegFileNames)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDVDVideoAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // Int16 caps the count at 32767. A caller holding an int count of 40000 must convert
            // it explicitly, and an unchecked conversion wraps it to -25536 before it reaches the
            // control.
            return ocx.RecWriteDVDVideoAsync(volumeName, dVDSourceMpegFileNumber, dVDSourceMpegFileNames);
        }

        /// <summary>
        /// The file count and the file-name string are separate arguments. Nothing here checks that
        /// the count matches how many names the string holds.
        /// </summary>
        public virtual Int32 RecWriteVideoCDAsync(string volumeName, Int16 vCDSourceMpegFileNumber, string vCDSourceMpegFileNames)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteVideoCDAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteVideoCDAsync(volumeName, vCDSourceMpegFileNumber, vCDSourceMpegFileNames);
        }

        /// <summary>
        /// Both device ids are caller-chosen Int16 values. Giving the same id for source and target
        /// is not rejected by this wrapper.
        /// </summary>
        public virtual Int32 RecCopyDiscAsync(Int16 sourceDeviceId, Int16 targetDeviceId, string copyTempFile)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDiscAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecCopyDiscAsync(sourceDeviceId, targetDeviceId, copyTempFile);
        }

        /// <summary>
        /// The four bool flags sit side by side, so swapping two of them still compiles. The order
        /// isMp3CD, IsTestWrite, IsMultiSession, IsEjectDiscAfterRecord must match the control
        /// exactly.
        /// </summary>
        public virtual Int32 RecWriteDataCDExAsync(string volumeName, bool bOOL_isMp3CD, bool bOOL_IsTestWrite, bool bOOL_IsMultiSession, bool bOOL_IsEjectDiscAfterRecord)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDataCDExAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteDataCDExAsync(volumeName, bOOL_isMp3CD, bOOL_IsTestWrite, bOOL_IsMultiSession, bOOL_IsEjectDiscAfterRecord);
        }

        /// <summary>
        /// The wrapper adds no caching. Each call asks the control again.
        /// </summary>
        public virtual Int32 RecGetWriteAsyncIsOver()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetWriteAsyncIsOver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // Returns an Int32 rather than a bool. How its values map to finished or running is
            // decided by the control.
            return ocx.RecGetWriteAsyncIsOver();
        }

        /// <summary>
        /// Reads the control's error code for an asynchronous write. The wrapper keeps no record of
        /// which Async method started that write.
        /// </summary>
        public virtual Int32 RecGetWriteAsyncErrCode()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetWriteAsyncErrCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetWriteAsyncErrCode();
        }

        /// <summary>
        /// Same first three arguments as RecWriteDataCDExAsync, without the multisession and eject
        /// flags.
        /// </summary>
        public virtual Int32 RecWriteDataCDAsync(string volumeName, bool bOOL_isMp3CD, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDataCDAsync", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteDataCDAsync(volumeName, bOOL_isMp3CD, bOOL_IsTestWrite);
        }

        /// <summary>
        /// Both file names are forwarded unchanged. The wrapper neither checks nor resolves the
        /// paths.
        /// </summary>
        public virtual Int32 RecSetAutoRunDisc(string pAutoRunExeFileNameOfDisc, string pAutoRunIconFileNameOfDisc)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecSetAutoRunDisc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSetAutoRunDisc(pAutoRunExeFileNameOfDisc, pAutoRunIconFileNameOfDisc);
        }

        /// <summary>
        /// The synchronous counterpart of RecWriteUDFDataCDAsync. It takes the same arguments, but
        /// the asynchronous status methods are separate control calls.
        /// </summary>
        public virtual Int32 RecWriteUDFDataCD(string volumeName, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteUDFDataCD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteUDFDataCD(volumeName, bOOL_IsTestWrite);
        }

        /// <summary>
        /// Each ref argument is passed in and may be overwritten by the control. Callers must read
        /// the values again after the call returns.
        /// </summary>
        public virtual Int32 RecGetCdSpeedsEx2(ref Int32 pWORD_CurrentReadSpeed, ref Int32 pWORD_CurrentWriteSpeed, ref Int32 pWORD_MaximumReadSpeed, ref Int32 pWORD_MaximumWriteSpeed, ref Int32 pWORD_MinimunWriteSpeed, ref Int32 pWORD_BestWriteSpeed)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetCdSpeedsEx2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // Passing by ref lets the control write results back. C# requires every ref argument
            // to be definitely assigned, so callers must initialize all six variables, for example
            // to 0, before calling.
            return ocx.RecGetCdSpeedsEx2(ref pWORD_CurrentReadSpeed, ref pWORD_CurrentWriteSpeed, ref pWORD_MaximumReadSpeed, ref pWORD_MaximumWriteSpeed, ref pWORD_MinimunWriteSpeed, ref pWORD_BestWriteSpeed);
        }

        /// <summary>
        /// The same argument shape as RecWriteDVDVideoAsync, including the Int16 file count.
        /// </summary>
        public virtual Int32 RecWriteDVDVideo(string volumeName, Int16 dVDSourceMpegFileNumber, string dVDSourceMpegFileNames)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDVDVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteDVDVideo(volumeName, dVDSourceMpegFileNumber, dVDSourceMpegFileNames);
        }

        /// <summary>
        /// Differs from RecAddFiles by a fourth argument, pTarFileName. The other three are
        /// forwarded in the same order.
        /// </summary>
        public virtual Int32 RecAddFilesEx(string pSourName, string pTarParentFolder, bool bOOL_isMp3CD, string pTarFileName)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecAddFilesEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecAddFilesEx(pSourName, pTarParentFolder, bOOL_isMp3CD, pTarFileName);
        }

        /// <summary>
        /// The ref outputs are only as meaningful as the returned code. The wrapper writes nothing
        /// into them itself.
        /// </summary>
        public virtual Int32 RecGetDiscInfoEx(ref Int32 pINT_IsDiscBlank, ref Int32 pINT_IsDiscWriteable, ref Int32 pINT_DiscType, ref Int32 pDiscRemainCapability)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetDiscInfoEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // Four ref outputs, one more than RecGetDiscInfo. Callers must prepare four
            // initialized Int32 variables.
            return ocx.RecGetDiscInfoEx(ref pINT_IsDiscBlank, ref pINT_IsDiscWriteable, ref pINT_DiscType, ref pDiscRemainCapability);
        }

        /// <summary>
        /// Three outputs instead of the four in RecGetDiscInfoEx. The remaining-capacity output
        /// exists only in the Ex variant.
        /// </summary>
        public virtual Int32 RecGetDiscInfo(ref Int32 pINT_IsDiscBlank, ref Int32 pINT_IsDiscWriteable, ref Int32 pINT_DiscType)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetDiscInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetDiscInfo(ref pINT_IsDiscBlank, ref pINT_IsDiscWriteable, ref pINT_DiscType);
        }

        /// <summary>
        /// The three flags come back through ref Int32 rather than bool, so callers compare the raw
        /// integers the control writes.
        /// </summary>
        public virtual Int32 RecGetSupportedWriteModes(ref Int32 pINT_IsTaoSupported, ref Int32 pINT_IsDaoSupported, ref Int32 pINT_IsSaoSupported)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetSupportedWriteModes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetSupportedWriteModes(ref pINT_IsTaoSupported, ref pINT_IsDaoSupported, ref pINT_IsSaoSupported);
        }

        /// <summary>
        /// Five speed outputs. RecGetCdSpeedsEx2 adds a sixth and RecGetCdSpeeds has four, so
        /// choosing a variant fixes how many variables the caller prepares.
        /// </summary>
        public virtual Int32 RecGetCdSpeedsEx(ref Int32 pWORD_CurrentReadSpeed, ref Int32 pWORD_CurrentWriteSpeed, ref Int32 pWORD_MaximumReadSpeed, ref Int32 pWORD_MaximumWriteSpeed, ref Int32 pWORD_MinimunWriteSpeed)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetCdSpeedsEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetCdSpeedsEx(ref pWORD_CurrentReadSpeed, ref pWORD_CurrentWriteSpeed, ref pWORD_MaximumReadSpeed, ref pWORD_MaximumWriteSpeed, ref pWORD_MinimunWriteSpeed);
        }

        /// <summary>
        /// The driver name is forwarded as given. Any failure to match a driver is reported only
        /// through the returned code.
        /// </summary>
        public virtual Int32 RecSetDriver(string driverName)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecSetDriver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSetDriver(driverName);
        }

        /// <summary>
        /// The track info comes back as a boxed object through ref. Its contents are defined by the
        /// control, not by this wrapper.
        /// </summary>
        public virtual Int32 RecGetTrackInfo(Int16 deviceID, string imageFileName, ref object pTrackInfo)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetTrackInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // pTrackInfo is a ref object, so the caller may pass null or a prepared object and
            // must check the runtime type of whatever comes back before casting.
            return ocx.RecGetTrackInfo(deviceID, imageFileName, ref pTrackInfo);
        }

        /// <summary>
        /// The synchronous form of RecCopyDiscAsync, with the same Int16 ids and temporary file
        /// argument in the same order.
        /// </summary>
        public virtual Int32 RecCopyDisc(Int16 sourceDeviceId, Int16 targetDeviceId, string copyTempFile)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDisc", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecCopyDisc(sourceDeviceId, targetDeviceId, copyTempFile);
        }

        /// <summary>
        /// The file name goes in and two lengths come out through ref. Both Int32 variables must be
        /// initialized before the call.
        /// </summary>
        public virtual Int32 RecGetAudioFileInfo(string pFileName, ref Int32 pWORD_TrackLength, ref Int32 pWORD_SectorLength)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecGetAudioFileInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecGetAudioFileInfo(pFileName, ref pWORD_TrackLength, ref pWORD_SectorLength);
        }   
        
        /// <summary>
        /// Mirrors RecWriteAudioCDAsync, with the bool first and the track file names second.
        /// </summary>
        public virtual Int32 RecWriteAudioCD(bool bOOL_IsTestWrite, string audioTrackFileNames)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteAudioCD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteAudioCD(bOOL_IsTestWrite, audioTrackFileNames);
        }

        /// <summary>
        /// Takes no arguments. The wrapper does not track whether a copy is running, so calling it
        /// when none is running is passed on to the control as is.
        /// </summary>
        public virtual Int32 RecCopyDiscStop()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDiscStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecCopyDiscStop();
        }

        /// <summary>
        /// Returns the control's progress value directly. Its range and units come from the
        /// control, not from this wrapper.
        /// </summary>
        public virtual Int32 RecCopyDiscGetProgress()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecCopyDiscGetProgress", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecCopyDiscGetProgress();
        }

        /// <summary>
        /// Takes a device id and a track index, both Int16, plus a target file name. None of them
        /// is range-checked here.
        /// </summary>
        public virtual Int32 RecSaveAudioTrack(Int16 deviceID, Int16 trackIndex, string saveFileName)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecSaveAudioTrack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSaveAudioTrack(deviceID, trackIndex, saveFileName);
        }

        /// <summary>
        /// The window handle is passed as Int32 exactly as the control's interface declares it.
        /// </summary>
        public virtual Int32 RecSetMessageHandle(Int32 callWndHandle, Int32 msgNum)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecSetMessageHandle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            // Callers holding an IntPtr window handle must narrow it to Int32 themselves before
            // calling. msgNum is likewise forwarded unchanged.
            return ocx.RecSetMessageHandle(callWndHandle, msgNum);
        }

        /// <summary>
        /// Takes no arguments and forwards straight to the control. Any list it affects is held by
        /// the control, not by this class.
        /// </summary>
        public virtual Int32 RecClearFiles()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecClearFiles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecClearFiles();
        }

        /// <summary>
        /// Returns the control's code unchanged. The wrapper changes no local state, so ocx stays
        /// attached afterwards.
        /// </summary>
        public virtual Int32 RecWriteClose()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteClose();
        }

        /// <summary>
        /// Polled progress with no caching. Each call is a fresh COM round trip.
        /// </summary>
        public virtual Int32 RecWriteGetProgress()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteGetProgress", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteGetProgress();
        }

        /// <summary>
        /// The synchronous counterpart of RecWriteDataCDExAsync. The five arguments keep the same
        /// order.
        /// </summary>
        public virtual Int32 RecWriteDataCDEx(string volumeName, bool bOOL_isMp3CD, bool bOOL_IsTestWrite, bool bOOL_IsMultiSession, bool bOOL_IsEjectDiscAfterRecord)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDataCDEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteDataCDEx(volumeName, bOOL_isMp3CD, bOOL_IsTestWrite, bOOL_IsMultiSession, bOOL_IsEjectDiscAfterRecord);
        }

        /// <summary>
        /// Takes three arguments. The multisession and eject options are available only through
        /// RecWriteDataCDEx.
        /// </summary>
        public virtual Int32 RecWriteDataCD(string volumeName, bool bOOL_isMp3CD, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteDataCD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteDataCD(volumeName, bOOL_isMp3CD, bOOL_IsTestWrite);
        }

        /// <summary>
        /// bOOL_isFolder tells the control how to treat pTargetName. The wrapper does not inspect
        /// the name itself.
        /// </summary>
        public virtual Int32 RecDeleteFiles(string pTargetName, bool bOOL_isFolder)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecDeleteFiles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecDeleteFiles(pTargetName, bOOL_isFolder);
        }

        /// <summary>
        /// Takes the same first three arguments as RecAddFilesEx, without a separate target file
        /// name.
        /// </summary>
        public virtual Int32 RecAddFiles(string pSourName, string pTarParentFolder, bool bOOL_isMp3CD)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecAddFiles", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecAddFiles(pSourName, pTarParentFolder, bOOL_isMp3CD);
        }

        /// <summary>
        /// The synchronous form of RecWriteImageToCDAsync, with the same argument order.
        /// </summary>
        public virtual Int32 RecWriteImageToCD(string pCHAR_ImageFileName, bool bOOL_IsTestWrite)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecWriteImageToCD", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteImageToCD(pCHAR_ImageFileName, bOOL_IsTestWrite);
        }

        /// <summary>
        /// Takes no arguments. Like RecCopyDiscStop, it does not check here whether a write is
        /// running.
        /// </summary>
        public virtual Int32 RecStopWrite()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecStopWrite", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecStopWrite();
        }

        /// <summary>
        /// The single bool is forwarded unchanged. Its effect is known only from the returned code.
        /// </summary>
        public virtual Int32 RecBurnProofControl(bool bOOL_EnableBurnProof)
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecBurnProofControl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecBurnProofControl(bOOL_EnableBurnProof);
        }

        /// <summary>
        /// Returns a code rather than a bool. Callers must compare it against values the control
        /// defines.
        /// </summary>
        public virtual Int32 RecIsDeviceReady()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecIsDeviceReady", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecIsDeviceReady();
        }

        /// <summary>
        /// Like RecLoad, it takes no arguments and simply forwards. The wrapper enforces no pairing
        /// or call order between the two.
        /// </summary>
        public virtual Int32 RecUnload()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecUnload", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecUnload();
        }

        /// <summary>
        /// Takes no arguments. Nothing here records whether it has already been called.
        /// </summary>
        public virtual Int32 RecLoad()
        {
            if ((object)(this.ocx) == null) 
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecLoad", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RecLoad();
        }

        /// <summary>
        /// Uses the short exception names because the class derives from AxHost, so these calls are
        /// identical to the fully qualified ones above.
        /// </summary>
        public virtual Int32 RecGetCdSpeeds(ref Int32 pWORD_CurrentReadSpeed, ref Int32 pWORD_CurrentWriteSpeed, ref Int32 pWORD_MaximumReadSpeed, ref Int32 pWORD_MaximumWriteSpeed)
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecGetCdSpeeds", ActiveXInvokeKind.MethodInvoke);
            // Four ref outputs, the smallest of the three speed-query variants.
            return ocx.RecGetCdSpeeds(ref pWORD_CurrentReadSpeed, ref pWORD_CurrentWriteSpeed, ref pWORD_MaximumReadSpeed, ref pWORD_MaximumWriteSpeed);
        }

        /// <summary>
        /// Both speeds are Int32 values forwarded as given, with no check against the maxima
        /// reported by RecGetCdSpeeds.
        /// </summary>
        public virtual Int32 RecSetCdSpeeds(Int32 wORD_ReadSpeed, Int32 wORD_WriteSpeed)
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecSetCdSpeeds", ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSetCdSpeeds(wORD_ReadSpeed, wORD_WriteSpeed);
        }

        /// <summary>
        /// The synchronous counterpart of RecWriteVideoCDAsync, with the Int16 count in the middle
        /// position.
        /// </summary>
        public virtual Int32 RecWriteVideoCD(string volumeName, Int16 vCDSourceMpegFileNumber, string vCDSourceMpegFileNames)
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecWriteVideoCD", ActiveXInvokeKind.MethodInvoke);
            return ocx.RecWriteVideoCD(volumeName, vCDSourceMpegFileNumber, vCDSourceMpegFileNames);
        }

        /// <summary>
        /// Takes no arguments. Which device it applies to is decided on the control side, not by
        /// anything passed here.
        /// </summary>
        public virtual Int32 RecEraseDisc()
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecEraseDisc", ActiveXInvokeKind.MethodInvoke);
            return ocx.RecEraseDisc();
        }
                		
		/// <summary>
		/// The image file name is forwarded unchanged. This wrapper does not check whether the file
		/// exists.
		/// </summary>
		public virtual Int32 RecSetImageFile(string imageFileName)
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecSetImageFile", ActiveXInvokeKind.MethodInvoke);
            return ocx.RecSetImageFile(imageFileName);
        }

		/// <summary>
		/// The device id is an Int16 passed straight to the control, with no range check here.
		/// </summary>
		public virtual Int32 RecSetDevice(Int16 deviceID)
        {
            if ((object)(this.ocx) == null) 
                throw new InvalidActiveXStateException("RecSetDevice", ActiveXInvokeKind.MethodInvoke);
            // The Int16 id reaches the control directly. Values such as -1 are not rejected here.
            return ocx.RecSetDevice(deviceID);
        }
        
        #endregion

        /// <summary>
        /// AxHost calls this to connect events. The multicaster must exist before the cookie is
        /// created, because the connection point is given that object.
        /// </summary>
        protected override void CreateSink()
        {
            // Any exception from building the multicaster or the cookie is discarded. The control
            // then runs without an event connection, and cookie may still be unset.
            try
            {
                // Each CreateSink call makes a new multicaster bound to this host and overwrites
                // the field. The previous instance is no longer referenced here.
                this.eventMulticaster = new AxRecLibNetEventMulticaster(this);
                // Binds the multicaster to the _DRecLibNetEvents connection point on the control.
                // It needs ocx to be attached already.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(RECLIBNETLib._DRecLibNetEvents));
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Releases the event connection through the cookie created in CreateSink.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // Disconnects the cookie from the latest CreateSink. If that call never set it,
                // the resulting exception is absorbed by the catch, so DetachSink does not throw
                // back into AxHost.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the control instance exists. Until it succeeds, ocx stays null
        /// and every member throws the invalid-state exception.
        /// </summary>
        protected override void AttachInterfaces()
        {
             // A failure in GetOcx or in the cast is discarded and leaves ocx null. Every later
             // member call then raises InvalidActiveXStateException instead of the original error.
             try
             {
                // Casting to the dispatch interface gives typed access to every member wrapped
                // above.
                ocx = (RECLIBNETLib._DRecLibNet)this.GetOcx();
             }
             catch (Exception)
             {
             }
        }
    }

    /// <summary>
    /// The event sink that CreateSink connects to the control. It keeps its parent so that events
    /// can be forwarded to it; the control raises none that this program handles.
    /// </summary>
    public class AxRecLibNetEventMulticaster : RECLIBNETLib._DRecLibNetEvents
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so each sink stays tied to the host
        /// that created it.
        /// </summary>
        private AxRecLibNet parent;

        public AxRecLibNetEventMulticaster(AxRecLibNet parent)
        {
            // The parent is passed in by CreateSink as the hosting control instance, and the sink
            // does not check it for null.
            this.parent = parent;
        }
    }
}
