/*
 * Declares the managed view of a COM server's transfer channel: configuration calls (status,
 * start, stop, reset, cancel), byte-buffer and BSTR send and receive calls, a lock/unlock pair,
 * and two event sources. Events reach .NET handlers through two provider and sink-helper pairs.
 * Adding a handler makes a provider find the COM object's connection point, advise a new sink that
 * holds the delegate, and store that sink with its cookie. Removing a handler unadvises its sink
 * and, when the last sink goes, releases the connection point. RainbowUSB joins the widest
 * configuration interface and the dispatch events into one type that `new` can create.
 */
namespace RAINBOWUSBSRVLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	
	/// <summary>
	/// Dual interface: callers can reach these members through the vtable or through IDispatch by
	/// the DispIds shown, so the DispIds must stay as they are.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[Guid("1ADFCCC1-217C-45EF-8BD9-996E936C084A")]
	public interface IRainbowProtocolConfiguration
	{
		/// <summary>
		/// InternalCall with Runtime code type means there is no managed body; each call goes
		/// straight to the COM object.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		int GetStatus();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		void Start();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		void Stop();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		void Reset();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		void Cancel();
	}

	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("1AA79301-0D80-4DC9-A710-BB3755B66E11")]
	public interface IRainbowProtocolTransfer
	{
		/// <summary>
		/// Info and Data pass the address of a caller's first buffer byte, e.g. ref buf[0]. Infolen
		/// and Datalen are the only size information the callee receives, so each must not exceed
		/// its buffer's length.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SendData([In] Int32 Infolen, [In] ref Byte Info, [In] Int32 Datalen, [In] ref Byte Data);

		/// <summary>
		/// The out bytes are the starts of caller buffers sized by Infolen and Datalen. The Int32
		/// result comes from the server. Timeout is 0 when the caller omits it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		Int32 RecvData([In] Int32 Infolen, out Byte Info, [In] Int32 Datalen, out Byte Data, [In] Int32 Timeout = 0);
	}

	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("51137409-679F-4C44-A4B4-B8FEBE8A33D7")]
	public interface IRainbowProtocolTransferEvent
	{
		/// <summary>
		/// The server calls this interface on each advised sink; the sink helpers below implement
		/// it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Status([In] Int32 Status, [In] Int32 Infolen, [In] ref Byte Info);

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RecvData([In] Int32 Infolen, [In] ref Byte Info, [In] Int32 Datalen, [In] ref Byte Data);
	}

	/// <summary>
	/// These delegates mirror the event interface's methods one for one, so a handler receives
	/// exactly the arguments the server passed to the sink.
	/// </summary>
	[ComVisible(false)]
	public delegate void IRainbowProtocolTransferEvent_StatusEventHandler([In] Int32 Status, [In] Int32 Infolen, [In] ref Byte Info);

	[ComVisible(false)]
	public delegate void IRainbowProtocolTransferEvent_RecvDataEventHandler([In] Int32 Infolen, [In] ref Byte Info, [In] Int32 Datalen, [In] ref Byte Data);


	/// <summary>
	/// When code subscribes to these events on a COM object, the runtime creates the provider type
	/// named here to carry out the add and remove.
	/// </summary>
	[ComEventInterface(typeof(IRainbowProtocolTransferEvent), typeof(IRainbowProtocolTransferEvent_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface IRainbowProtocolTransferEvent_Event
	{
		event IRainbowProtocolTransferEvent_StatusEventHandler Status;
		event IRainbowProtocolTransferEvent_RecvDataEventHandler RecvData;
	}


	/// <summary>
	/// Manages every subscription to both events of one COM object. The two events share one
	/// connection point and one sink list.
	/// </summary>
	internal sealed class IRainbowProtocolTransferEvent_EventProvider : IRainbowProtocolTransferEvent_Event, IDisposable
	{
		/// <summary>
		/// The reference is weak so the provider does not keep the COM object alive; Init
		/// dereferences its Target.
		/// </summary>
		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds one sink per add call, for either event. It is null before the first add and again
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection point has been looked up yet, or the last subscription has been
		/// removed.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
		
		
		/// <summary>
		/// Runs only from an add accessor, when m_ConnectionPoint is null. It asks the container
		/// for the connection point identified by the GUID below and starts an empty sink list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
			Guid tmpGuid = new Guid(new byte[] { 0x9, 0x74, 0x13, 0x51, 0x9F, 0x67, 0x44, 0x4C, 0xA4, 0xB4, 0xB8, 0xFE, 0xBE, 0x8A, 0x33, 0xD7 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		
		
		
		public event IRainbowProtocolTransferEvent_StatusEventHandler Status
		{
		add
		{
			// Locking the provider serialises adds and removes for both events, so the list and
			// the connection point always change together.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each add gets its own sink and its own Advise call. Adding the same handler
				// twice therefore yields two sinks, and each event invokes the handler twice.
				IRainbowProtocolTransferEvent_SinkHelper tmpSink = new IRainbowProtocolTransferEvent_SinkHelper();
				Int32 aCookie = 0;
				// Advise runs before the sink is stored, so if Advise throws, nothing is added to
				// the list.
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				// The cookie is kept so remove can hand it back to Unadvise.
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_StatusDelegate = value;
				m_aEventSinkHelpers.Add(tmpSink);
			}
		}
		remove
		{
			lock (this)
			{
				// A null list means there is nothing to remove, so the call does nothing.
				if (m_aEventSinkHelpers != null)
				{
					Int32 lCount = m_aEventSinkHelpers.Count;
					for (Int32 i = 0; i < lCount; i = i + 1)
					{
						IRainbowProtocolTransferEvent_SinkHelper tmpSinkHelper = (IRainbowProtocolTransferEvent_SinkHelper) m_aEventSinkHelpers[i];
						// Sinks created for RecvData leave this field null and are skipped here.
						if (tmpSinkHelper.m_StatusDelegate != null)
						{
							// Delegate equality compares target and method. Only the first
							// matching sink is removed, so a handler added twice needs two
							// removes.
							if (tmpSinkHelper.m_StatusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
								// lCount was read before RemoveAt, so 1 means the list has just
								// become empty. Example: Status sink A and RecvData sink B.
								// Removing A sees lCount 2, and the connection stays. Removing B
								// then sees lCount 1, and the connection point is released.
								if (lCount == 1)
								{
									if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// The loop must stop here: the list has shrunk while lCount has
								// not, so further iterations could index past its end.
								break;
							}
						}
					}
				}
			}
		}
		}
		
		
		

		
		
		/// <summary>
		/// Works like Status, but stores the delegate in the RecvData field. Both events share the
		/// same list and the same last-sink release rule.
		/// </summary>
		public event IRainbowProtocolTransferEvent_RecvDataEventHandler RecvData
		{
		add
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IRainbowProtocolTransferEvent_SinkHelper tmpSink = new IRainbowProtocolTransferEvent_SinkHelper();
				Int32 aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_RecvDataDelegate = value;
				m_aEventSinkHelpers.Add(tmpSink);
			}
		}
		remove
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					Int32 lCount = m_aEventSinkHelpers.Count;
					for (Int32 i = 0; i < lCount; i = i + 1)
					{
						IRainbowProtocolTransferEvent_SinkHelper tmpSinkHelper = (IRainbowProtocolTransferEvent_SinkHelper) m_aEventSinkHelpers[i];
						if (tmpSinkHelper.m_RecvDataDelegate != null)
						{
							if (tmpSinkHelper.m_RecvDataDelegate.Equals(value))
							{
								// Removal works as in Status: first match only, followed by an
								// immediate Unadvise.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
								if (lCount == 1)
								{
									if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		}
		
		
		

		
		/// <summary>
		/// The cast does a QueryInterface on a COM object, so an object without
		/// IConnectionPointContainer fails here. No connection point is looked up until the first
		/// add.
		/// </summary>
		public IRainbowProtocolTransferEvent_EventProvider(System.Object objIn)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) objIn, false);
		}
		
		
		
		/// <summary>
		/// Only finalization is suppressed here. Sinks that are still advised stay connected until
		/// their handlers are removed.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
	
	/// <summary>
	/// ClassInterfaceType.None makes COM see only the event interface on this object. Each instance
	/// carries one delegate and the cookie that identifies its advise.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IRainbowProtocolTransferEvent_SinkHelper : IRainbowProtocolTransferEvent
	{
		
		
		public IRainbowProtocolTransferEvent_StatusEventHandler m_StatusDelegate;
		public IRainbowProtocolTransferEvent_RecvDataEventHandler m_RecvDataDelegate;
		
		
		/// <summary>
		/// Zero until the add accessor stores the cookie returned by Advise.
		/// </summary>
		public Int32 m_dwCookie;
		
		
		/// <summary>
		/// A sink created for RecvData has no Status delegate, so this call does nothing on it.
		/// </summary>
		public void Status(Int32 Status, Int32 Infolen, ref Byte Info)
		{
			if (m_StatusDelegate != null)
				m_StatusDelegate(Status, Infolen, ref Info);
		}
		public void RecvData(Int32 Infolen, ref Byte Info, Int32 Datalen, ref Byte Data)
		{
			if (m_RecvDataDelegate != null)
				m_RecvDataDelegate(Infolen, ref Info, Datalen, ref Data);
		}
		
		/// <summary>
		/// The constructor is internal, so only this assembly's providers create sinks.
		/// </summary>
		internal IRainbowProtocolTransferEvent_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusDelegate = null;
			m_RecvDataDelegate = null;
		}
	}
	
	/// <summary>
	/// Hidden from type browsers; it exposes a lock/unlock pair for the transfer.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("2B090207-0226-4E0D-AB6D-A7862F2E88E0")]
	public interface IRainbowProtocolTransferSync
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LockTransfer();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void UnlockTransfer();
	}


	/// <summary>
	/// Redeclaring the inherited members with new keeps them first in this interface's vtable, in
	/// the base order, before Send. Their DispIds match the base interface's.
	/// </summary>
	[Guid("8F0633B4-9449-4360-8267-5A1D89C897F2")]
	[ComImport()]
	[TypeLibType((TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable))]
	public interface IRainbowProtocolTransferDisp : IRainbowProtocolConfiguration
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		new int GetStatus();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		new void Start();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		new void Stop();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		new void Reset();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		new void Cancel();

		/// <summary>
		/// Info and Data cross as BSTRs, unlike the length-and-byte-buffer form in
		/// IRainbowProtocolTransfer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(10)]
		void Send([In, MarshalAs(UnmanagedType.BStr)] string Info, [In, MarshalAs(UnmanagedType.BStr)] string Data);

		/// <summary>
		/// The defaults "|" and 0 are written into each caller's compiled call. Changing them takes
		/// effect only after the callers are recompiled.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Receive([In, MarshalAs(UnmanagedType.BStr)] string Separator = "|", [In] int Timeout = 0);

		/// <summary>
		/// Data is marshaled as a VARIANT in both directions, so after the call the server may have
		/// replaced the caller's object.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SendRecv([In, MarshalAs(UnmanagedType.BStr)] string SendInfo, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] int Timeout = 0);
	}

	/// <summary>
	/// Pure dispinterface: the server calls it by DispIds 1 and 2, so those numbers, not the method
	/// names, have to match.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("179F8D0A-C310-43BE-9227-E13AEAFDD097")]
	public interface IRainbowProtocolTransferEventDisp
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(1)]
		void StatusDisp([In] Int32 Status, [In, MarshalAs(UnmanagedType.BStr)] string Info);

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		void RecvDataDisp([In, MarshalAs(UnmanagedType.BStr)] string Info, [In, MarshalAs(UnmanagedType.BStr)] string Data);
	}

	[ComVisible(false)]
	public delegate void IRainbowProtocolTransferEventDisp_StatusDispEventHandler([In] Int32 Status, [In, MarshalAs(UnmanagedType.BStr)] string Info);

	[ComVisible(false)]
	public delegate void IRainbowProtocolTransferEventDisp_RecvDataDispEventHandler([In, MarshalAs(UnmanagedType.BStr)] string Info, [In, MarshalAs(UnmanagedType.BStr)] string Data);

	/// <summary>
	/// Lets .NET code subscribe to the dispatch events through the provider named here.
	/// </summary>
	[ComEventInterface(typeof(IRainbowProtocolTransferEventDisp), typeof(IRainbowProtocolTransferEventDisp_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface IRainbowProtocolTransferEventDisp_Event
	{
		event IRainbowProtocolTransferEventDisp_StatusDispEventHandler StatusDisp;
		event IRainbowProtocolTransferEventDisp_RecvDataDispEventHandler RecvDataDisp;
	}

	/// <summary>
	/// Follows the same provider pattern as above, but uses sinks that implement the dispatch event
	/// interface.
	/// </summary>
	internal sealed class IRainbowProtocolTransferEventDisp_EventProvider : IRainbowProtocolTransferEventDisp_Event, IDisposable
	{
		private System.WeakReference m_wkConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
		
		
		/// <summary>
		/// As in the other provider: it looks up the connection point for the GUID built from these
		/// bytes and starts an empty list.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
			Guid tmpGuid = new Guid(new byte[] { 0xA, 0x8D, 0x9F, 0x17, 0x10, 0xC3, 0xBE, 0x43, 0x92, 0x27, 0xE1, 0x3A, 0xEA, 0xFD, 0xD0, 0x97 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out pConnectionPoint);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) pConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}
		
		
		
		public event IRainbowProtocolTransferEventDisp_StatusDispEventHandler StatusDisp
		{
		add
		{
			// Add and remove share one lock, which keeps the sink list and the connection point
			// consistent.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Each subscription gets a new sink and its own cookie, even when the delegate is
				// already registered.
				IRainbowProtocolTransferEventDisp_SinkHelper tmpSink = new IRainbowProtocolTransferEventDisp_SinkHelper();
				Int32 aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_StatusDispDelegate = value;
				m_aEventSinkHelpers.Add(tmpSink);
			}
		}
		remove
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// This is the count before RemoveAt, so 1 in the check below means the list is
					// now empty.
					Int32 lCount = m_aEventSinkHelpers.Count;
					for (Int32 i = 0; i < lCount; i = i + 1)
					{
						IRainbowProtocolTransferEventDisp_SinkHelper tmpSinkHelper = (IRainbowProtocolTransferEventDisp_SinkHelper) m_aEventSinkHelpers[i];
						if (tmpSinkHelper.m_StatusDispDelegate != null)
						{
							if (tmpSinkHelper.m_StatusDispDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
								if (lCount == 1)
								{
									if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// The loop ends after the first match, because the list has shrunk
								// while lCount is stale.
								break;
							}
						}
					}
				}
			}
		}
		}
		
		
		

		
		
		/// <summary>
		/// Same as StatusDisp, except that the delegate goes into the RecvDataDisp field.
		/// </summary>
		public event IRainbowProtocolTransferEventDisp_RecvDataDispEventHandler RecvDataDisp
		{
		add
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IRainbowProtocolTransferEventDisp_SinkHelper tmpSink = new IRainbowProtocolTransferEventDisp_SinkHelper();
				Int32 aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_RecvDataDispDelegate = value;
				m_aEventSinkHelpers.Add(tmpSink);
			}
		}
		remove
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					Int32 lCount = m_aEventSinkHelpers.Count;
					for (Int32 i = 0; i < lCount; i = i + 1)
					{
						IRainbowProtocolTransferEventDisp_SinkHelper tmpSinkHelper = (IRainbowProtocolTransferEventDisp_SinkHelper) m_aEventSinkHelpers[i];
						if (tmpSinkHelper.m_RecvDataDispDelegate != null)
						{
							if (tmpSinkHelper.m_RecvDataDispDelegate.Equals(value))
							{
								// The same last-sink rule as StatusDisp applies: the connection
								// point is released once the list is empty.
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
								if (lCount == 1)
								{
									if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		}
		
		
		

		
		/// <summary>
		/// Only stores a weak reference. The cast fails for objects that lack
		/// IConnectionPointContainer.
		/// </summary>
		public IRainbowProtocolTransferEventDisp_EventProvider(System.Object objIn)
		{
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) objIn, false);
		}
		
		
		
		/// <summary>
		/// Suppresses finalization only. Subscriptions that are still advised stay active.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Called by the server through IDispatch by DispId. Because there is no class interface, the
	/// runtime's IDispatch exposes only the event interface's members.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class IRainbowProtocolTransferEventDisp_SinkHelper : IRainbowProtocolTransferEventDisp
	{
		
		
		public IRainbowProtocolTransferEventDisp_StatusDispEventHandler m_StatusDispDelegate;
		public IRainbowProtocolTransferEventDisp_RecvDataDispEventHandler m_RecvDataDispDelegate;
		
		
		public Int32 m_dwCookie;
		
		
		/// <summary>
		/// Forwards only when this sink was created for StatusDisp. Otherwise the call is ignored.
		/// </summary>
		public void StatusDisp(Int32 Status, [MarshalAs(UnmanagedType.BStr)] string Info)
		{
			if (m_StatusDispDelegate != null)
				m_StatusDispDelegate(Status, Info);
		}
		public void RecvDataDisp([MarshalAs(UnmanagedType.BStr)] string Info, [MarshalAs(UnmanagedType.BStr)] string Data)
		{
			if (m_RecvDataDispDelegate != null)
				m_RecvDataDispDelegate(Info, Data);
		}
		
		/// <summary>
		/// Zero cookie and null delegates until an add accessor fills them in.
		/// </summary>
		internal IRainbowProtocolTransferEventDisp_SinkHelper()
		{
			m_dwCookie = 0;
			m_StatusDispDelegate = null;
			m_RecvDataDispDelegate = null;
		}
	}

	/// <summary>
	/// Extends the dispatch transfer interface with QueryDeviceIds at DispId 13. The redeclarations
	/// keep the inherited vtable slots in order.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FDual|TypeLibTypeFlags.FDispatchable)]
	[Guid("37C9A8E6-7AF4-486A-BE53-551021BC1902")]
	[ComImport()]
	public interface IRainbowUsbConfiguration : IRainbowProtocolTransferDisp
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(2)]
		new int GetStatus();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(3)]
		new void Start();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(4)]
		new void Stop();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(5)]
		new void Reset();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(6)]
		new void Cancel();

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(10)]
		new void Send([In, MarshalAs(UnmanagedType.BStr)] string Info, [In, MarshalAs(UnmanagedType.BStr)] string Data);

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string Receive([In, MarshalAs(UnmanagedType.BStr)] string Separator = "|", [In] int Timeout = 0);

		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string SendRecv([In, MarshalAs(UnmanagedType.BStr)] string SendInfo, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Data, [In] int Timeout = 0);

		/// <summary>
		/// The default separator here is ";", while Receive defaults to "|". Like Receive's
		/// defaults, it is compiled into each caller.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string QueryDeviceIds([In, MarshalAs(UnmanagedType.BStr)] string Separator = ";");
	}

	/// <summary>
	/// Through CoClass, `new RainbowUSB()` creates the named class. Because the interface also
	/// includes the dispatch _Event interface, its StatusDisp and RecvDataDisp events can be
	/// subscribed directly.
	/// </summary>
	[ComImport()]
	[Guid("37C9A8E6-7AF4-486A-BE53-551021BC1902")]
	[CoClass(typeof(RainbowUSBClass))]
	public interface RainbowUSB : IRainbowUsbConfiguration, IRainbowProtocolTransferEventDisp_Event
	{
	}
}
