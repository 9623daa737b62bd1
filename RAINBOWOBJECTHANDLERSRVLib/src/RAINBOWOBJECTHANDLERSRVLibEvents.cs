namespace RAINBOWOBJECTHANDLERSRVLib
{

    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Handler signature for a ReadValuesStarted event that takes one ObjectId and MemberId, unlike
    /// the multiple-object form declared below. The DateTime parameters are marshaled from COM DATE
    /// values.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveEvents_ReadValuesStartedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int MemberId, [In()] System.DateTime TimeStart, [In()] System.DateTime TimeEnd, [In()] int AutoStoreCycle, [In()] int TotalNumberOfValues);
    
    /// <summary>
    /// Dispatch-only source interface: the server fires these events through IDispatch::Invoke, so
    /// each DispId must equal the member id in the server's type library. The method order and
    /// names do not bind calls; renumbering a DispId sends the event to the wrong handler or drops
    /// it.
    /// </summary>
    [ComImport()]
    [Guid("7D33098A-D08C-445E-8F8D-68A7D9516C55")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowArchiveMultipleEvents
    {
        
        /// <summary>
        /// Event triggered in case of read values started
        /// </summary>
        [DispId(1)]
        void ReadValuesStarted([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)] System.Array Objects, [In()] int TotalNumber);
        
        /// <summary>
        /// Event triggered in case of read values progress
        /// </summary>
        [DispId(2)]
        void ReadValuesProgress([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In()] System.DateTime TimeStamp, [In()] int SequenceNumber, [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)] System.Array ObjectValues, [In()] int Number);
        
        /// <summary>
        /// Event triggered in case of read values progress
        /// </summary>
        [DispId(3)]
        void ReadValuesProgressStatus([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In()] System.DateTime TimeStamp, [In()] int SequenceNumber, [In()] short State, [In(), MarshalAs(UnmanagedType.Struct)] ref object Value, [In()] int Number);
        
        /// <summary>
        /// Event triggered in case of read values finished
        /// </summary>
        [DispId(4)]
        void ReadValuesFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId);
    }
    
    /// <summary>
    /// Mirrors DispId(2) of _IRainbowArchiveMultipleEvents. ObjectValues is a SAFEARRAY of VARIANTs
    /// marshaled to System.Array; if the signature here and on the interface drift apart, the sink
    /// can no longer forward the event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveMultipleEvents_ReadValuesProgressEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In()] System.DateTime TimeStamp, [In()] int SequenceNumber, [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)] System.Array ObjectValues, [In()] int Number);
    
    /// <summary>
    /// Mirrors DispId(1) of _IRainbowArchiveMultipleEvents parameter for parameter. The Objects
    /// SAFEARRAY of VARIANTs arrives as a System.Array whose element types are set by the server,
    /// so handlers should check each element's type before casting.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowArchiveMultipleEvents_ReadValuesStartedEventHandler([In(), MarshalAs(UnmanagedType.BStr)] string TrendObjectId, [In(), MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)] System.Array Objects, [In()] int TotalNumber);
    
    /// <summary>
    /// Event handling interface
    /// </summary>
    [ComImport()]
    [Guid("201CAB60-7D57-4ABD-813D-4969BFA215D2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowCOVEvents
    {
        
        /// <summary>
        /// Event triggered in case of a value update
        /// </summary>
        [DispId(1)]
        void Update([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCOV);
        
        /// <summary>
        /// Event triggered if a cov keepalive error occurs
        /// </summary>
        [DispId(2)]
        void KeepAliveError([In()] int Handle);
        
        /// <summary>
        /// Event triggered if a cov keepalive error occurs
        /// </summary>
        [DispId(3)]
        void KeepAliveError2([In()] int Handle, [In()] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowCOVKeepAliveErrorType_t")] RainbowCOVKeepAliveErrorType_t ErrorType, [In()] bool Direction);
        
        /// <summary>
        /// Event triggered in case of a value update
        /// </summary>
        [DispId(4)]
        void UpdateMultiple([In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCOV);
    }
    
    /// <summary>
    /// Matches DispId(3) KeepAliveError2. ErrorType carries a ComAliasName so the enum keeps its
    /// type-library name; the meaning of the Direction flag is set by the server.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowCOVEvents_KeepAliveError2EventHandler([In()] int Handle, [In()] [ComAliasName("RAINBOWOBJECTHANDLERSRVLib.RainbowCOVKeepAliveErrorType_t")] RainbowCOVKeepAliveErrorType_t ErrorType, [In()] bool Direction);
    
    /// <summary>
    /// Matches DispId(2) KeepAliveError, which reports only the handle. KeepAliveError2 adds an
    /// error type and a direction, and a subscriber may receive either event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowCOVEvents_KeepAliveErrorEventHandler([In()] int Handle);
    
    /// <summary>
    /// Matches DispId(4) UpdateMultiple. The collection arrives as a bare IDispatch object, so late
    /// binding or a cast to the server's collection interface is needed to read it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowCOVEvents_UpdateMultipleEventHandler([In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCOV);
    
    /// <summary>
    /// Dispatch source interface for file cache operations. Each Progress/Finished pair reports one
    /// asynchronous operation; a Finished event passes Result and ErrorText, and the collection
    /// arguments are IDispatch objects owned by the server.
    /// </summary>
    [ComImport()]
    [Guid("92C51A2B-3E7F-4398-8D2F-B27CD89D8E61")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowFileCacheEvents
    {
        
        /// <summary>
        /// Event triggered during read object type information progress
        /// </summary>
        [DispId(1)]
        void ReadObjectTypeInformationProgress([In()] int ObjectType);
        
        /// <summary>
        /// Event triggered after read object type information finished
        /// </summary>
        [DispId(2)]
        void ReadObjectTypeInformationFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol);
        
        /// <summary>
        /// Event triggered during read object type description progress
        /// </summary>
        [DispId(3)]
        void ReadObjectTypeDescriptionProgress([In()] int ObjectType, [In()] int MemberId);
        
        /// <summary>
        /// Event triggered after read object type description finished
        /// </summary>
        [DispId(4)]
        void ReadObjectTypeDescriptionFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
        
        /// <summary>
        /// Event triggered during read object instance data progress
        /// </summary>
        [DispId(5)]
        void ReadObjectInstanceDataProgress([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId);
        
        /// <summary>
        /// Event triggered after read object instance data finished
        /// </summary>
        [DispId(6)]
        void ReadObjectInstanceDataFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol);
        
        /// <summary>
        /// Event triggered during write object instance data progress
        /// </summary>
        [DispId(7)]
        void WriteObjectInstanceDataProgress([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In()] int Percent);
        
        /// <summary>
        /// Event triggered after write object instance data finished
        /// </summary>
        [DispId(8)]
        void WriteObjectInstanceDataFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.BStr)] string StateText);
        
        /// <summary>
        /// Event triggered after read file finished
        /// </summary>
        [DispId(9)]
        void ReadObjectFilesFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol);
        
        /// <summary>
        /// Event triggered after write object instance data to file finished
        /// </summary>
        [DispId(10)]
        void WriteObjectInstanceDataFileFinished([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In()] bool StateFileWritten, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
    }
    
    /// <summary>
    /// Matches DispId(9). It delivers the three collections (type info, type descriptions, instance
    /// data) together in one Finished event, instead of in separate Finished events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol);
    
    /// <summary>
    /// Matches DispId(4) of _IRainbowFileCacheEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
    
    /// <summary>
    /// Matches DispId(3). It reports the object type and the member id currently being read.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler([In()] int ObjectType, [In()] int MemberId);
    
    /// <summary>
    /// Matches DispId(2) of _IRainbowFileCacheEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol);
    
    /// <summary>
    /// Matches DispId(1). It reports only the object type currently being read, with no percentage.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler([In()] int ObjectType);
    
    /// <summary>
    /// Matches DispId(10). Unlike the other Finished handlers, this one adds a StateFileWritten
    /// flag and puts the instance data collection before the type description collection, so
    /// arguments must be bound in exactly this order.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In()] bool StateFileWritten, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjInstDataCol, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
    
    /// <summary>
    /// Dispatch source interface for the object handler itself. The parameter name Progess is
    /// spelled as in the type library; dispatch binds by DispId, so renaming it would not change
    /// how calls are routed.
    /// </summary>
    [ComImport()]
    [Guid("E2D9175C-4093-4582-BB3D-E798095ACF0F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowObjectHandlerEvents
    {
        
        /// <summary>
        /// Event triggered during read object type information progress
        /// </summary>
        [DispId(1)]
        void ProgressObjectTypeInformation([In()] int Progess, [In()] int ObjType, [In(), MarshalAs(UnmanagedType.BStr)] string ObjName);
        
        /// <summary>
        /// Event triggered after read object type information finished
        /// </summary>
        [DispId(2)]
        void FinishedObjectTypeInformation([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol);
        
        /// <summary>
        /// Event triggered during read object type description progress
        /// </summary>
        [DispId(3)]
        void ProgressObjectTypeDescription([In()] int Progess, [In()] int ObjType);
        
        /// <summary>
        /// Event triggered after read object type description finished
        /// </summary>
        [DispId(4)]
        void FinishedObjectTypeDescription([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
        
        /// <summary>
        /// Event triggered during process of reading object information
        /// </summary>
        [DispId(5)]
        void ReadObjectProcess([In(), MarshalAs(UnmanagedType.BStr)] string ObjectId, [In(), MarshalAs(UnmanagedType.BStr)] string ObjectName);
    }
    
    /// <summary>
    /// Matches DispId(4) FinishedObjectTypeDescription of _IRainbowObjectHandlerEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowObjectHandlerEvents_FinishedObjectTypeDescriptionEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeDescCol);
    
    /// <summary>
    /// Matches DispId(2) FinishedObjectTypeInformation of _IRainbowObjectHandlerEvents.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowObjectHandlerEvents_FinishedObjectTypeInformationEventHandler([In()] int Result, [In(), MarshalAs(UnmanagedType.BStr)] string ErrorText, [In(), MarshalAs(UnmanagedType.IDispatch)] object ObjTypeInfoCol);
    
    /// <summary>
    /// Matches DispId(3) ProgressObjectTypeDescription. It carries the Progess counter and the
    /// object type, but no name, unlike ProgressObjectTypeInformation.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowObjectHandlerEvents_ProgressObjectTypeDescriptionEventHandler([In()] int Progess, [In()] int ObjType);
}
