/*
 * Connects COM connection-point events to .NET events and declares the dual COM interfaces used to
 * reach the controller server. The event provider holds a weak reference to a connection-point
 * container. It looks up the event connection point lazily on the first handler subscription and
 * registers one sink helper per subscribed delegate through Advise. Both events share the same
 * connection point, helper list and lock, and the connection point is released only when removing
 * a handler empties that shared list, so a later subscription looks it up again. The interfaces
 * are ComImport declarations whose member order, DispIds and marshaling attributes must match the
 * COM type library layout.
 */
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    internal sealed partial class _IRainbowOnlineMonitorEvents_EventProvider : _IRainbowOnlineMonitorEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM container alive; Init reads Target, which
        /// returns null once the container has been collected, so Init only works while something
        /// else still holds the container.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sink helpers for both events, one per add call; null before the first subscription and
        /// again after removing a handler empties it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released; each add accessor checks it to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the event interface and starts a fresh
        /// helper list; both add accessors call it under the lock whenever m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Interface ID of the outgoing event interface the container must expose, given as 16
            // bytes in the order the Guid byte-array constructor expects.
            System.Guid outerVar = new System.Guid(new byte[] { 142, 224, 212, 184, 58, 135, 146, 67, 165, 177, 64, 229, 67, 79, 189, 241 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref outerVar, out pCP);

            // A failing HRESULT from FindConnectionPoint is thrown as an exception, so this
            // assignment and the list creation are skipped and the next add tries Init again.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;

            // Created only after the connection point is found, so a failed lookup leaves both
            // fields unset together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Custom accessors turn each subscription into its own COM advise connection instead of
        /// combining handlers into one multicast delegate.
        /// </summary>
        public event _IRainbowOnlineMonitorEvents_SetDataFinishedEventHandler SetDataFinished
        {
        add
        {
            _IRainbowOnlineMonitorEvents_SinkHelper eventSinkHelper;
            int punkCookie;

            // Serializes changes with the accessors of both events, since they share
            // m_ConnectionPoint and the helper list.
            lock (this)
            {
                // Lazy lookup: the first subscription ever, or the first one after the last
                // handler was removed and the connection point released.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // Each add gets a new helper even if the same delegate was added before, so adding
                // a handler twice gives two advise connections that need two removes.
                eventSinkHelper = new _IRainbowOnlineMonitorEvents_SinkHelper();
                punkCookie = 0;
                // Registers the helper as the event sink; the returned cookie identifies this
                // connection for Unadvise. If Advise throws, the helper never reaches the list.
                m_ConnectionPoint.Advise(eventSinkHelper, out punkCookie);
                // Kept on the helper so remove can recover the cookie from the delegate alone.
                eventSinkHelper.m_dwCookie = punkCookie;
                // Only this event's delegate is assigned here; each remove accessor matches on its
                // own field, which is how helpers of the two events are told apart in the shared
                // list.
                eventSinkHelper.m_SetDataFinishedDelegate = value;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }
        // Finds the first helper whose SetDataFinished delegate equals the given one, unadvises it
        // and drops it; a delegate that was never added, or a call before any add, changes
        // nothing.
        remove
        {
            lock (this)
            {
                // Null before the first add and after a removal has emptied the list.
                if (m_aEventSinkHelpers != null)
                {
                    // The count is taken before the loop; the loop breaks right after RemoveAt, so
                    // the shifted indices are never read with the stale count.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        // Entered only when the list has at least one helper, because of the check
                        // above.
                        do
                        {
                            _IRainbowOnlineMonitorEvents_SinkHelper eventSinkHelper = (_IRainbowOnlineMonitorEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method, so a new delegate made
                            // from the same instance and method still matches; helpers whose
                            // SetDataFinished field is null are skipped.
                            if (eventSinkHelper.m_SetDataFinishedDelegate != null && eventSinkHelper.m_SetDataFinishedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Ends the COM connection identified by the cookie stored at add
                                // time.
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // count is the size before removal, so 1 means the list is now
                                // empty. For example, one SetDataFinished and one GetDataFinished
                                // handler give count 2 on the first removal, which keeps the
                                // connection point; the second removal sees count 1 and releases
                                // it.
                                if (count == 1)
                                {
                                    // Drops the runtime callable wrapper's reference to the
                                    // connection point; the IsComObject check skips the call when
                                    // it is a managed object, for which ReleaseComObject throws
                                    // ArgumentException.
                                    if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    // Both fields are reset together so the next add runs Init
                                    // again and starts a new list.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed; a handler added twice needs a
                                // second remove.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }
        }


        /// <summary>
        /// Same subscription scheme as SetDataFinished, sharing the connection point, helper list
        /// and lock, with the delegate kept in the helper's GetDataFinished field.
        /// </summary>
        public event _IRainbowOnlineMonitorEvents_GetDataFinishedEventHandler GetDataFinished
        {
        add
        {
            _IRainbowOnlineMonitorEvents_SinkHelper eventSinkHelper;
            int punkCookie;
            // The same lock as the SetDataFinished accessors, because an add here can run Init
            // while a remove there is releasing the connection point.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                eventSinkHelper = new _IRainbowOnlineMonitorEvents_SinkHelper();
                punkCookie = 0;
                // Each GetDataFinished handler gets its own cookie, so its removal unadvises only
                // the helper made for it.
                m_ConnectionPoint.Advise(eventSinkHelper, out punkCookie);
                eventSinkHelper.m_dwCookie = punkCookie;
                // Assigning only this field lets the GetDataFinished remove accessor find this
                // helper and lets the SetDataFinished remove skip it when its own field is null.
                eventSinkHelper.m_GetDataFinishedDelegate = value;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }
        // Mirrors the SetDataFinished remove: unadvises the first helper whose GetDataFinished
        // delegate equals the given one; unknown delegates and calls before any add change
        // nothing.
        remove
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _IRainbowOnlineMonitorEvents_SinkHelper eventSinkHelper = (_IRainbowOnlineMonitorEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Matches only helpers whose GetDataFinished field is set, and uses
                            // delegate Equals, so an equivalent delegate built again from the same
                            // method and target is found.
                            if (eventSinkHelper.m_GetDataFinishedDelegate != null && eventSinkHelper.m_GetDataFinishedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Release happens only when this removal empties the shared list,
                                // whichever event the earlier helpers belonged to.
                                if (count == 1)
                                {
                                    // Same RCW release as in SetDataFinished; after it, the
                                    // provider holds no COM reference until the next add.
                                    if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }
        }


        /// <summary>
        /// Takes the COM object that exposes the event connection point; the cast throws
        /// InvalidCastException here if it does not implement IConnectionPointContainer. No
        /// connection point is looked up until the first handler is added.
        /// </summary>
        public _IRainbowOnlineMonitorEvents_EventProvider(object container)
        {
            // false makes it a short weak reference, which stops tracking the object once it
            // becomes eligible for finalization.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        /// <summary>
        /// Runs this object's finalizer logic on demand, then keeps the garbage collector from
        /// running it again.
        /// </summary>
        public void Dispose()
        {
            // Finalize is protected, hence the NonPublic flag; invoking it through reflection
            // dispatches virtually, so the most derived Finalize of this instance runs.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Without this, the finalizer would run a second time when the object is collected.
            System.GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// Dual interface: callable through its vtable or late-bound through IDispatch by DispId; the
    /// InternalCall methods have no managed body and calls go to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D158D227-6104-4129-AE5D-AFC988DD3EE0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowChangeLog
    {
        /// <summary>
        /// ComSrv is passed as a raw IUnknown, so any COM object fits; Target defaults to 0, a
        /// default the C# compiler supplies at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        /// <summary>
        /// UUID is marshaled as a BSTR; Read has no return value or out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Read([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UUID);

        /// <summary>
        /// Returns a 16-bit COM short straight from the server; no mapping is applied here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        short Erase([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string UUID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Cancel();
    }


    /// <summary>
    /// Parameterless queries; text values come back as BSTR strings, which the marshaler copies
    /// into managed strings and frees, and numbers as 16- or 32-bit integers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("16476306-CE7F-475A-A0C5-CB9AC91C75F9")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowControllerInfo
    {
        /// <summary>
        /// DeviceId is a method despite lacking a Get prefix, so callers write DeviceId().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        short DeviceId();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDeviceGuid();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDeviceRevision();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDeviceName();

        /// <summary>
        /// Returned as a signed 32-bit int with no formatting applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        int GetSerialNumber();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetMacAddress();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetApplicationGuid();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHmiGuid();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHmi4WebGuid();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObhGuid();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetBspGuid();

        /// <summary>
        /// Raw 32-bit value; nothing here splits it into version parts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        int GetBspVersion();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        int GetBuildVersion();

        /// <summary>
        /// This and the next two methods return raw shorts; no enum maps them in this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        short GetControllerMode();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        short GetResetCause();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        short GetCardState();
    }

    /// <summary>
    /// FHidden keeps this dual interface out of object browsers; it is the base of the numbered
    /// debug interfaces, each of which repeats these members in the same order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("F977AA96-F5B7-4A4B-AA45-1A9731EC12C0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowDebug
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        /// <summary>
        /// Address and Length are 32-bit ints; the result comes back as a BSTR string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetData([In] int Address, [In] int Length);

        /// <summary>
        /// Data goes in as a BSTR string together with the 32-bit Address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void SetData([In] int Address, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void HardwareTestStart();

        /// <summary>
        /// Result is an in/out VARIANT (Struct on object) marked Optional, and Timeout defaults to
        /// 0 at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HardwareTestFunction([In] int Command, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string reqData, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Result, [In] int Timeout = 0);

        /// <summary>
        /// Both IDs go in as BSTR strings; the short result comes straight from the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        short ChangeSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidCurrent, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidNew);
    }

    /// <summary>
    /// Redeclares every base member before adding its own, because a ComImport interface's vtable
    /// is built only from the members declared on it; the six base methods must keep their order so
    /// the two new ones land in the following slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("6DB15D75-E181-4CBE-B744-326BF1344F38")]
    public interface IRainbowDebug2 : IRainbowDebug
    {
        /// <summary>
        /// Same signature and DispId as in IRainbowDebug; changing either would break late-bound or
        /// vtable calls through this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetData([In] int Address, [In] int Length);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void SetData([In] int Address, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void HardwareTestStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HardwareTestFunction([In] int Command, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string reqData, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Result, [In] int Timeout = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        short ChangeSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidCurrent, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidNew);

        /// <summary>
        /// Added in this interface; CID and TestStep are 16-bit values and Blob a BSTR string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void ModuleInitTestStep([In] short CID, [In] short TestStep, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Blob);

        /// <summary>
        /// TestStep and Blob come back through in/out VARIANTs, so callers pass ref object
        /// variables and cast what the server fills in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        short ModuleGetTestResult([In] short CID, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestStep, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Blob);
    }


    /// <summary>
    /// Repeats all eight members of IRainbowDebug2 in order, then adds ChangeEncryptedSecurityID at
    /// DispId 9.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("FD954943-A477-45FD-850D-B005C83EECD4")]
    public interface IRainbowDebug3 : IRainbowDebug2
    {
        /// <summary>
        /// Redeclared for the vtable layout rule described for IRainbowDebug2; its DispId stays 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetData([In] int Address, [In] int Length);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void SetData([In] int Address, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void HardwareTestStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HardwareTestFunction([In] int Command, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string reqData, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Result, [In] int Timeout = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        short ChangeSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidCurrent, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidNew);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void ModuleInitTestStep([In] short CID, [In] short TestStep, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Blob);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        short ModuleGetTestResult([In] short CID, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestStep, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Blob);

        /// <summary>
        /// Both values go in as BSTR strings and are passed to the server unchanged; the short
        /// result is not interpreted here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        short ChangeEncryptedSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedCurrentUuid, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedNewUuid);
    }


    /// <summary>
    /// Repeats the nine members of IRainbowDebug3, then adds CreateTraceFile at DispId 10;
    /// inserting a member anywhere above it would shift every later vtable slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("2D05F656-6FAF-4DBD-AD0B-172B09A96DED")]
    public interface IRainbowDebug4 : IRainbowDebug3
    {
        /// <summary>
        /// Still DispId 1, matching every earlier debug interface so late-bound callers reach the
        /// same method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void SetInterface([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetData([In] int Address, [In] int Length);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void SetData([In] int Address, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Data);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void HardwareTestStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HardwareTestFunction([In] int Command, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string reqData, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Result, [In] int Timeout = 0);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        short ChangeSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidCurrent, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string uuidNew);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void ModuleInitTestStep([In] short CID, [In] short TestStep, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Blob);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        short ModuleGetTestResult([In] short CID, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object TestStep, [In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Blob);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        short ChangeEncryptedSecurityID([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedCurrentUuid, [In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string encryptedNewUuid);

        /// <summary>
        /// Filename goes in as a BSTR and PersistantType as a 32-bit int, both passed as is; the
        /// short result comes straight from the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        short CreateTraceFile([In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename, [In] int PersistantType);
    }
}
