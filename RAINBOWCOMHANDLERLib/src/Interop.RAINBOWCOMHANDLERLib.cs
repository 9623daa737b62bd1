/*
 * Declares the managed view of a COM component that is configured, connected and then exchanges
 * byte buffers with its target, so .NET code can create it, send requests and receive
 * notifications. RainbowCommunicationClass is the creatable class. The runtime forwards calls on
 * it to the native object through the dual configuration interface or the IUnknown-only transport
 * interfaces. Incoming notifications reach .NET through the event interfaces. The runtime ties
 * each one to its COM source interface through the event provider type it names, and calls
 * handlers of the delegate types declared first. Connection state arrives through the
 * configuration events, while responses, events and raw frames arrive through the transport
 * events.
 */
namespace RAINBOWCOMHANDLERLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler for the vtable-based transport event that delivers a payload. Datalen is the byte
    /// count, and Data is a byte passed by reference, so the native side supplies the address of
    /// the first payload byte rather than an array.
    /// </summary>
    [ComVisible(false)]
    public delegate void IRainbowComTransportEvent_ReceiveEventEventHandler([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);

    /// <summary>
    /// Raw-frame handler. Unlike the other receive handlers it has no Subsystem or Request numbers.
    /// It has only an Info buffer and a Data buffer, each given as a length plus a reference to its
    /// first byte.
    /// </summary>
    [ComVisible(false)]
    public delegate void IRainbowComTransportEvent_ReceiveRawEventHandler([In] int Infolen, [In] ref byte Info, [In] int Datalen, [In] ref byte Data);

    /// <summary>
    /// Response counterpart of the event handler, with the same Subsystem, Request and
    /// length-plus-first-byte payload parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void IRainbowComTransportEvent_ReceiveReponseEventHandler([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);

    /// <summary>
    /// Carries a bare integer transport status code and nothing else.
    /// </summary>
    [ComVisible(false)]
    public delegate void IRainbowComTransportEvent_StatusEventHandler([In] int Status);

    /// <summary>
    /// Reports the connected state as a single bool from the configuration event source.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowComConfigurationEvents_ConnectionEventHandler([In] bool Connected);

    /// <summary>
    /// Pairs a numeric status with a text. The text arrives as a COM BSTR and is converted to a
    /// managed string before the handler runs.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowComConfigurationEvents_ConnectionStatusEventHandler([In] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Text);

    /// <summary>
    /// The dispatch variants from here on receive payloads as object marshaled as VARIANT, so there
    /// is no separate length argument, and any size information travels inside the VARIANT itself.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowComTransportEvent_ReceiveEventEventHandler([In] int Subsystem, [In] int Request, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);

    /// <summary>
    /// Dispatch form of the raw handler, with both Info and Data as VARIANT references.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowComTransportEvent_ReceiveRawEventHandler([In, MarshalAs(UnmanagedType.Struct)] ref object Info, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);

    [ComVisible(false)]
    public delegate void _IRainbowComTransportEvent_ReceiveReponseEventHandler([In] int Subsystem, [In] int Request, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);

    [ComVisible(false)]
    public delegate void _IRainbowComTransportEvent_StatusEventHandler([In] int Status);

    /// <summary>
    /// Creatable COM class through which the runtime makes the native object. The
    /// ComSourceInterfaces string lists three source interfaces separated by null characters and
    /// ends with a double null. Each entry is resolved by its full type name, so renaming or moving
    /// one of these interfaces breaks event hookup.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B14C61DD-E5EB-4735-941E-03E400367B2E"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("RAINBOWCOMHANDLERLib._IRainbowComConfigurationEvents\0RAINBOWCOMHANDLERLib.IRainbowComTransportEvent\0RAINBOWCOMHANDLERLib._IRainbowComTransportEvent\0\0")]
    public class RainbowCommunicationClass : IRainbowComConfiguration2, RainbowCommunication, _IRainbowComConfigurationEvents_Event, IRainbowComTransport2, IRainbowComTransportEvent_Event
    {
        /// <summary>
        /// Members carry the same DispIds as IRainbowComConfiguration2. Extern with InternalCall
        /// and the Runtime code type means the runtime forwards each call to the COM object instead
        /// of running managed code. InterfaceType travels as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        public virtual extern string InterfaceType { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        public virtual extern int TargetType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(3)]
        public virtual extern string InterfaceParameter { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Async defaults to true, so Connect() with no argument asks for the asynchronous form,
        /// and callers wanting the other form must pass false explicitly.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Connect([In] bool Async = true);
        /// <summary>
        /// Force defaults to true, so a bare Disconnect() asks for a forced disconnect.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect([In] bool Force = true);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsConnected();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cancel();
        /// <summary>
        /// Adds the Async choice that Disconnect lacks. Both flags default to true, so a bare call
        /// is asynchronous and forced.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect2([In] bool Async = true, [In] bool Force = true);
        /// <summary>
        /// The transport methods have no DispId because they come from IUnknown-only interfaces and
        /// are reached through the vtable, not by dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetMaxSendData();
        /// <summary>
        /// SndData and RcvData are single bytes by reference, so callers pass the first element of
        /// each buffer, e.g. ref snd[0] and out rcv[0], with SndDatalen and RcvDatalen giving the
        /// lengths. A zero-length array has no element 0, so that expression throws
        /// IndexOutOfRangeException before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SendDataAck([In] int Subsystem, [In] int Request, [In] int SndDatalen, [In] ref byte SndData, [In] int RcvDatalen, out byte RcvData, [In] int Timeout = 0);
        /// <summary>
        /// Unlike SendDataAck, this returns nothing and takes no receive buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendDataNoAck([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);
        /// <summary>
        /// Mirrors ReceiveRaw: an Info buffer and a Data buffer, each passed as a length and a
        /// reference to its first byte, with no Subsystem or Request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SendDataRaw([In] int Infolen, [In] ref byte Info, [In] int Datalen, [In] ref byte Data);
        /// <summary>
        /// Takes the same buffers and Timeout as SendDataAck plus Par1 and Par2. Those two are
        /// passed in and may be overwritten on return, so callers must initialize both and read
        /// them back after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SendDataAckEx([In] int Subsystem, [In] int Request, [In] int SndDatalen, [In] ref byte SndData, [In] int RcvDatalen, out byte RcvData, [In, Out] ref int Par1, [In, Out] ref int Par2, [In] int Timeout = 0);
        /// <summary>
        /// Events are extern. Adding or removing a handler is routed by the runtime to the event
        /// provider named on the matching event interface, which connects to the native source.
        /// </summary>
        public virtual extern event _IRainbowComConfigurationEvents_ConnectionEventHandler Connection;
        public virtual extern event _IRainbowComConfigurationEvents_ConnectionStatusEventHandler ConnectionStatus;
        /// <summary>
        /// The transport events here use the length-plus-first-byte delegates, so a handler gets
        /// only a reference to the first byte. Reading further needs pointer access, e.g. fixed
        /// (byte* p = &amp;Data) and then Datalen bytes from p.
        /// </summary>
        public virtual extern event IRainbowComTransportEvent_StatusEventHandler Status;
        public virtual extern event IRainbowComTransportEvent_ReceiveReponseEventHandler ReceiveReponse;
        public virtual extern event IRainbowComTransportEvent_ReceiveEventEventHandler ReceiveEvent;
        public virtual extern event IRainbowComTransportEvent_ReceiveRawEventHandler ReceiveRaw;
    }

    /// <summary>
    /// Dual configuration interface, callable through its vtable and by IDispatch. Its GUID is also
    /// used by RainbowCommunication, so both names refer to one COM interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("8C6F6F7D-8CAA-4381-A5CA-1660EE033F5F")]
    public interface IRainbowComConfiguration2 : RAINBOWCOMHANDLERLib.IRainbowComConfiguration
    {
        /// <summary>
        /// Base members are redeclared with new, in their original order, because COM interop
        /// builds the vtable from this interface's own declarations. Reordering them or changing
        /// DispIds misroutes calls.
        /// </summary>
        [DispId(1)]
        new string InterfaceType { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        new int TargetType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(3)]
        new string InterfaceParameter { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Connect([In] bool Async = true);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect([In] bool Force = true);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsConnected();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Cancel();
        /// <summary>
        /// Declared after Cancel, so it takes the next vtable slot as well as DispId 8.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect2([In] bool Async = true, [In] bool Force = true);
    }

    /// <summary>
    /// IUnknown-only transport interface, hidden and restricted in the type library, so it is
    /// reached through early-bound vtable calls rather than late binding.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0B5F44E9-4E2F-45D8-98A4-A6E9FB642FFD")]
    public interface IRainbowComTransport
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxSendData();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SendDataAck([In] int Subsystem, [In] int Request, [In] int SndDatalen, [In] ref byte SndData, [In] int RcvDatalen, out byte RcvData, [In] int Timeout = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendDataNoAck([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendDataRaw([In] int Infolen, [In] ref byte Info, [In] int Datalen, [In] ref byte Data);
    }

    /// <summary>
    /// Redeclares the four base methods in their original order and then adds SendDataAckEx, which
    /// therefore sits in the slot after SendDataRaw. The class's SendDataAckEx is reached through
    /// this interface.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FRestricted), Guid("AEBF0880-6407-4C67-9570-EB693D621DB7")]
    public interface IRainbowComTransport2 : RAINBOWCOMHANDLERLib.IRainbowComTransport
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetMaxSendData();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SendDataAck([In] int Subsystem, [In] int Request, [In] int SndDatalen, [In] ref byte SndData, [In] int RcvDatalen, out byte RcvData, [In] int Timeout = 0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendDataNoAck([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendDataRaw([In] int Infolen, [In] ref byte Info, [In] int Datalen, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SendDataAckEx([In] int Subsystem, [In] int Request, [In] int SndDatalen, [In] ref byte SndData, [In] int RcvDatalen, out byte RcvData, [In, Out] ref int Par1, [In, Out] ref int Par2, [In] int Timeout = 0);
    }

    /// <summary>
    /// Vtable-based outgoing interface: the native object calls these methods, and the event
    /// provider turns each call into the matching IRainbowComTransportEvent_Event event.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden), Guid("E56F68A0-594A-49C9-9ECE-A05A2ED205E4")]
    public interface IRainbowComTransportEvent
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Status([In] int Status);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveReponse([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveEvent([In] int Subsystem, [In] int Request, [In] int Datalen, [In] ref byte Data);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveRaw([In] int Infolen, [In] ref byte Info, [In] int Datalen, [In] ref byte Data);
    }

    /// <summary>
    /// Dispatch form of the same four notifications. They are matched by DispIds 1 to 4 rather than
    /// by vtable position, and payloads arrive as VARIANTs.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C168049D-2A7A-4B17-AD40-5B0481D90ED3")]
    public interface _IRainbowComTransportEvent
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Status([In] int Status);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveReponse([In] int Subsystem, [In] int Request, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveEvent([In] int Subsystem, [In] int Request, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReceiveRaw([In, MarshalAs(UnmanagedType.Struct)] ref object Info, [In, MarshalAs(UnmanagedType.Struct)] ref object Data);
    }

    /// <summary>
    /// Dispatch source for configuration notifications: DispId 1 reports the connected state and
    /// DispId 2 a status code with text.
    /// </summary>
    [ComImport, Guid("C97E02A3-1A16-4502-9FED-2E125C7A9FC2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowComConfigurationEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Connection([In] bool Connected);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectionStatus([In] int Status, [In, MarshalAs(UnmanagedType.BStr)] string Text);
    }
    /// <summary>
    /// Names RainbowCommunicationClass as its CoClass, so new RainbowCommunication() creates that
    /// class and returns it typed as this interface.
    /// </summary>
    [ComImport, Guid("8C6F6F7D-8CAA-4381-A5CA-1660EE033F5F"), CoClass(typeof(RainbowCommunicationClass))]
    public interface RainbowCommunication : IRainbowComConfiguration2, _IRainbowComConfigurationEvents_Event
    {
    }

    /// <summary>
    /// ComEventInterface names the source interface and the provider type the runtime uses to
    /// connect handlers. ComVisible(false) keeps it out of any exported type library.
    /// </summary>
    [ComEventInterface(typeof(_IRainbowComConfigurationEvents), typeof(_IRainbowComConfigurationEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowComConfigurationEvents_Event
    {
        event _IRainbowComConfigurationEvents_ConnectionEventHandler Connection;
        event _IRainbowComConfigurationEvents_ConnectionStatusEventHandler ConnectionStatus;
    }

    /// <summary>
    /// Event view over the vtable transport source; these are the transport events
    /// RainbowCommunicationClass implements.
    /// </summary>
    [ComEventInterface(typeof(IRainbowComTransportEvent), typeof(IRainbowComTransportEvent_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface IRainbowComTransportEvent_Event
    {
        event IRainbowComTransportEvent_StatusEventHandler Status;
        event IRainbowComTransportEvent_ReceiveReponseEventHandler ReceiveReponse;
        event IRainbowComTransportEvent_ReceiveEventEventHandler ReceiveEvent;
        event IRainbowComTransportEvent_ReceiveRawEventHandler ReceiveRaw;
    }

    /// <summary>
    /// Event view over the dispatch transport source, with VARIANT-based handlers.
    /// RainbowCommunicationClass does not list this interface among those it implements.
    /// </summary>
    [ComEventInterface(typeof(_IRainbowComTransportEvent), typeof(_IRainbowComTransportEvent_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IRainbowComTransportEvent_Event
    {
        event _IRainbowComTransportEvent_StatusEventHandler Status;
        event _IRainbowComTransportEvent_ReceiveReponseEventHandler ReceiveReponse;
        event _IRainbowComTransportEvent_ReceiveEventEventHandler ReceiveEvent;
        event _IRainbowComTransportEvent_ReceiveRawEventHandler ReceiveRaw;
    }
}
