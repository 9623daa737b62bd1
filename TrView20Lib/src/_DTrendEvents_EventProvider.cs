/*
 * Connects .NET delegates to a COM object's outgoing event interface through the COM
 * connection-point protocol. The constructor stores the source object as a connection-point
 * container and does nothing else. The first handler added for any event looks up one shared
 * connection point and creates a list of sink helpers. Each add creates its own sink helper,
 * registers it with Advise and keeps the returned cookie next to the delegate. Each remove finds
 * the first helper whose matching delegate slot equals the handler, calls Unadvise with that
 * helper's cookie, and releases the connection point once the list is empty. Every add and remove
 * locks on the instance, so these calls never interleave on the shared connection point and list.
 */
using System;
using System.Collections;

namespace TrView20Lib
{
internal sealed partial class _DTrendEvents_EventProvider : _DTrendEvents_Event, IDisposable
    {

        /// <summary>
        /// Source object cast to the container interface by the constructor. It is only read in
        /// Init, each time a connection point is needed after the shared one has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One entry per successful Advise, each a sink helper holding its cookie and exactly one
        /// delegate. It is null exactly when m_ConnectionPoint is null: Init creates both, and the
        /// last removal clears both.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by all twenty events, so a single Advise/Unadvise channel serves every delegate
        /// type. A null value is the signal that Init must run before the next add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Lazily sets up the shared connection state. It is called only from the add methods,
        /// inside their lock and only while m_ConnectionPoint is null, so it never replaces a live
        /// connection point or list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface identifier of the source event interface whose connection point is
            // requested. The bytes are handed as-is to the Guid byte-array constructor and must
            // stay exactly as they are for the lookup to match.
            Guid tempguid = new Guid(new byte[] { 0x90, 0xcd, 0x4f, 0xdf, 0x5d, 0x75, 0xd2, 0x11, 0xad, 0xdc, 0x0, 0xe0, 0x29, 0x12, 0x23, 0x8 });
            // Asks the container for the connection point of that interface. In this ComTypes
            // declaration a failing HRESULT is raised as an exception, so a missing connection
            // point stops the add before anything is stored.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempguid, out tempConnectionPoint);
            // Both fields are set together, which keeps the rule that they are null or non-null as
            // a pair. A fresh empty list replaces the null one left by an earlier full teardown.
            m_ConnectionPoint = tempConnectionPoint; m_aEventSinkHelpers = new ArrayList();
            
        }
        // Event: Click

		public void add_Click(_DTrendEvents_ClickEventHandler handler)
		{
			// Locks on the provider instance so that the lazy Init, the Advise and the list update
			// act as one step with respect to every other add or remove.
			lock (this)
			{
				// This is null before the first add and again after the last remove has torn the
				// connection down. In either case a new connection point and list are set up.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// A new helper is made for each add, even for a handler that is already
				// registered. Adding the same delegate twice therefore yields two connections and
				// two calls per event, and two removes are needed to undo them.
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				// Registers the helper as a sink with the COM source. If Advise throws, the helper
				// is never stored, so the list holds only helpers with a valid cookie.
				m_ConnectionPoint.Advise(obj, out cookie);
				// The cookie is stored before the helper joins the list, because remove passes
				// this value to Unadvise to end exactly this connection.
				_EventSinkHelper.m_dwCookie = cookie;
				// Only the Click slot is filled. Remove searches by this slot, so a helper made
				// here is never matched by another event's remove.
				_EventSinkHelper.m_ClickDelegate = handler;
				// Appended at the end. Helpers are scanned in this order during removal, which
				// makes the earliest registration of an equal handler the first one taken out.
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Undoes one add_Click registration. If the list is null (nothing added yet, or everything
		/// already removed) or no helper matches, the call does nothing.
		/// </summary>
		public void remove_Click(_DTrendEvents_ClickEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// The count is taken before any removal. The loop breaks right after RemoveAt,
					// so the shifted indices are never read. The same count later tells whether
					// the removed helper was the last one.
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						// Delegate Equals compares target and method, so a new delegate made from
						// the same method on the same object matches. Helpers from other events
						// have a null Click slot and are skipped.
						if ((_EventSinkHelper.m_ClickDelegate != null) && (((_DTrendEvents_ClickEventHandler)_EventSinkHelper.m_ClickDelegate).Equals(handler)))
						{
							// The helper leaves the list before Unadvise. Example: with three
							// helpers and a match at index 1, RemoveAt(1) leaves two, Unadvise
							// ends that connection, and the connection point stays because cnt is
							// 3.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							// cnt is the count before RemoveAt, so a value of 1 means the list is
							// now empty. Example: one Click handler, remove it, cnt is 1, the
							// connection point is released and both fields become null.
							if (cnt == 1)
							{
								// Releases the runtime callable wrapper only when the connection
								// point really is a COM object. Setting the fields to null
								// afterwards makes the next add call Init and obtain a fresh one.
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							// Only the first matching helper is removed per call, mirroring one
							// add per registration.
							break;
						}
					}
				}
			}
		}
		// Event: DblClick

		public void add_DblClick(_DTrendEvents_DblClickEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_DblClickDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes the first helper whose DblClick slot equals the handler. An empty list triggers
		/// release of the shared connection point, as in remove_Click.
		/// </summary>
		public void remove_DblClick(_DTrendEvents_DblClickEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_DblClickDelegate != null) && (((_DTrendEvents_DblClickEventHandler)_EventSinkHelper.m_DblClickDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							// cnt counts the helpers of every event type, so the connection point
							// survives while handlers of any other event remain.
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: KeyDown

		public void add_KeyDown(_DTrendEvents_KeyDownEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_KeyDownDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches only on the KeyDown slot, so equal delegates registered for other events are
		/// never removed here.
		/// </summary>
		public void remove_KeyDown(_DTrendEvents_KeyDownEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_KeyDownDelegate != null) && (((_DTrendEvents_KeyDownEventHandler)_EventSinkHelper.m_KeyDownDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: KeyPress

		public void add_KeyPress(_DTrendEvents_KeyPressEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_KeyPressDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first KeyPress helper equal to the handler, and tears down the connection
		/// point if that helper was the last of any kind.
		/// </summary>
		public void remove_KeyPress(_DTrendEvents_KeyPressEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_KeyPressDelegate != null) && (((_DTrendEvents_KeyPressEventHandler)_EventSinkHelper.m_KeyPressDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: KeyUp

		public void add_KeyUp(_DTrendEvents_KeyUpEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_KeyUpDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Looks only at KeyUp slots. A handler that was never added leaves the list and the
		/// connection point unchanged.
		/// </summary>
		public void remove_KeyUp(_DTrendEvents_KeyUpEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_KeyUpDelegate != null) && (((_DTrendEvents_KeyUpEventHandler)_EventSinkHelper.m_KeyUpDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: MouseDown

		public void add_MouseDown(_DTrendEvents_MouseDownEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_MouseDownDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one MouseDown registration. Registering the same handler twice still leaves one
		/// connection active after a single call.
		/// </summary>
		public void remove_MouseDown(_DTrendEvents_MouseDownEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_MouseDownDelegate != null) && (((_DTrendEvents_MouseDownEventHandler)_EventSinkHelper.m_MouseDownDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: MouseMove

		public void add_MouseMove(_DTrendEvents_MouseMoveEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_MouseMoveDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches the MouseMove slot by delegate equality and unadvises only that helper's cookie.
		/// </summary>
		public void remove_MouseMove(_DTrendEvents_MouseMoveEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_MouseMoveDelegate != null) && (((_DTrendEvents_MouseMoveEventHandler)_EventSinkHelper.m_MouseMoveDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: MouseUp

		public void add_MouseUp(_DTrendEvents_MouseUpEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_MouseUpDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes the first MouseUp helper equal to the handler, and releases the connection point
		/// when the list had exactly one entry before removal.
		/// </summary>
		public void remove_MouseUp(_DTrendEvents_MouseUpEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_MouseUpDelegate != null) && (((_DTrendEvents_MouseUpEventHandler)_EventSinkHelper.m_MouseUpDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: OwnerDrawUpdateCall

		public void add_OwnerDrawUpdateCall(_DTrendEvents_OwnerDrawUpdateCallEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_OwnerDrawUpdateCallDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first OwnerDrawUpdateCall registration equal to the handler. The null
		/// check on the list covers calls made before any add or after a full teardown.
		/// </summary>
		public void remove_OwnerDrawUpdateCall(_DTrendEvents_OwnerDrawUpdateCallEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_OwnerDrawUpdateCallDelegate != null) && (((_DTrendEvents_OwnerDrawUpdateCallEventHandler)_EventSinkHelper.m_OwnerDrawUpdateCallDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: XScaleChanged

		public void add_XScaleChanged(_DTrendEvents_XScaleChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_XScaleChangedDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches on the XScaleChanged slot only, then follows the same unadvise-and-maybe-release
		/// steps as remove_Click.
		/// </summary>
		public void remove_XScaleChanged(_DTrendEvents_XScaleChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_XScaleChangedDelegate != null) && (((_DTrendEvents_XScaleChangedEventHandler)_EventSinkHelper.m_XScaleChangedDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: CurveChanged

		public void add_CurveChanged(_DTrendEvents_CurveChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_CurveChangedDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one CurveChanged registration. Other events' helpers leave cnt above 1 and keep
		/// the connection point alive.
		/// </summary>
		public void remove_CurveChanged(_DTrendEvents_CurveChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_CurveChangedDelegate != null) && (((_DTrendEvents_CurveChangedEventHandler)_EventSinkHelper.m_CurveChangedDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: YScaleChanged

		public void add_YScaleChanged(_DTrendEvents_YScaleChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_YScaleChangedDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first helper whose YScaleChanged slot equals the handler. A null slot
		/// short-circuits the test before the cast.
		/// </summary>
		public void remove_YScaleChanged(_DTrendEvents_YScaleChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_YScaleChangedDelegate != null) && (((_DTrendEvents_YScaleChangedEventHandler)_EventSinkHelper.m_YScaleChangedDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: RulerPosChanged

		public void add_RulerPosChanged(_DTrendEvents_RulerPosChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_RulerPosChangedDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one RulerPosChanged registration and, if it emptied the list, releases and
		/// clears the shared connection state.
		/// </summary>
		public void remove_RulerPosChanged(_DTrendEvents_RulerPosChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_RulerPosChangedDelegate != null) && (((_DTrendEvents_RulerPosChangedEventHandler)_EventSinkHelper.m_RulerPosChangedDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: InsufficientTextSpace

		public void add_InsufficientTextSpace(_DTrendEvents_InsufficientTextSpaceEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_InsufficientTextSpaceDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches the InsufficientTextSpace slot only. If several equal handlers were added, the
		/// earliest one is removed first.
		/// </summary>
		public void remove_InsufficientTextSpace(_DTrendEvents_InsufficientTextSpaceEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_InsufficientTextSpaceDelegate != null) && (((_DTrendEvents_InsufficientTextSpaceEventHandler)_EventSinkHelper.m_InsufficientTextSpaceDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: PreDrawCurves

		public void add_PreDrawCurves(_DTrendEvents_PreDrawCurvesEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_PreDrawCurvesDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first PreDrawCurves helper equal to the handler, and tears down the
		/// connection point when it was the last helper.
		/// </summary>
		public void remove_PreDrawCurves(_DTrendEvents_PreDrawCurvesEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_PreDrawCurvesDelegate != null) && (((_DTrendEvents_PreDrawCurvesEventHandler)_EventSinkHelper.m_PreDrawCurvesDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: PostDrawCurves

		public void add_PostDrawCurves(_DTrendEvents_PostDrawCurvesEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_PostDrawCurvesDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one PostDrawCurves registration through the same scan, RemoveAt, Unadvise and
		/// teardown check.
		/// </summary>
		public void remove_PostDrawCurves(_DTrendEvents_PostDrawCurvesEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_PostDrawCurvesDelegate != null) && (((_DTrendEvents_PostDrawCurvesEventHandler)_EventSinkHelper.m_PostDrawCurvesDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: XScFormatText

		public void add_XScFormatText(_DTrendEvents_XScFormatTextEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_XScFormatTextDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches on the XScFormatText slot. The loop breaks after the first hit, so equal
		/// handlers registered later stay active.
		/// </summary>
		public void remove_XScFormatText(_DTrendEvents_XScFormatTextEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_XScFormatTextDelegate != null) && (((_DTrendEvents_XScFormatTextEventHandler)_EventSinkHelper.m_XScFormatTextDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: YScFormatText

		public void add_YScFormatText(_DTrendEvents_YScFormatTextEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_YScFormatTextDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Unadvises the first YScFormatText registration equal to the handler.
		/// </summary>
		public void remove_YScFormatText(_DTrendEvents_YScFormatTextEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_YScFormatTextDelegate != null) && (((_DTrendEvents_YScFormatTextEventHandler)_EventSinkHelper.m_YScFormatTextDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: XScActualRangeChange

		public void add_XScActualRangeChange(_DTrendEvents_XScActualRangeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_XScActualRangeChangeDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Removes one XScActualRangeChange registration and releases the connection point if no
		/// helper of any event remains.
		/// </summary>
		public void remove_XScActualRangeChange(_DTrendEvents_XScActualRangeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_XScActualRangeChangeDelegate != null) && (((_DTrendEvents_XScActualRangeChangeEventHandler)_EventSinkHelper.m_XScActualRangeChangeDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		// Event: YScActualRangeChange

		public void add_YScActualRangeChange(_DTrendEvents_YScActualRangeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_DTrendEvents_SinkHelper _EventSinkHelper = new _DTrendEvents_SinkHelper();
				int cookie = 0;
                object obj = (object)_EventSinkHelper;
				m_ConnectionPoint.Advise(obj, out cookie);
				_EventSinkHelper.m_dwCookie = cookie;
				_EventSinkHelper.m_YScActualRangeChangeDelegate = handler;
				m_aEventSinkHelpers.Add(_EventSinkHelper);
			}
		}

		/// <summary>
		/// Matches the YScActualRangeChange slot only, then unadvises and, if the list had one
		/// entry, clears the shared state.
		/// </summary>
		public void remove_YScActualRangeChange(_DTrendEvents_YScActualRangeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					for (int i = 0; i < cnt; i++)
					{
						_DTrendEvents_SinkHelper _EventSinkHelper = (_DTrendEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((_EventSinkHelper.m_YScActualRangeChangeDelegate != null) && (((_DTrendEvents_YScActualRangeChangeEventHandler)_EventSinkHelper.m_YScActualRangeChangeDelegate).Equals(handler)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(_EventSinkHelper.m_dwCookie);
							if (cnt == 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null; m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		

        // The interface events forward to the add and remove methods above.
        event _DTrendEvents_ClickEventHandler _DTrendEvents_Event.Click
        {
            // These are explicit interface implementations, so they are reached only through a
            // _DTrendEvents_Event reference. Each += or -= there becomes one add or remove call,
            // each with its own lock.
            add { add_Click(value); }
            remove { remove_Click(value); }
        }

        event _DTrendEvents_DblClickEventHandler _DTrendEvents_Event.DblClick
        {
            add { add_DblClick(value); }
            remove { remove_DblClick(value); }
        }

        event _DTrendEvents_KeyDownEventHandler _DTrendEvents_Event.KeyDown
        {
            add { add_KeyDown(value); }
            remove { remove_KeyDown(value); }
        }

        event _DTrendEvents_KeyPressEventHandler _DTrendEvents_Event.KeyPress
        {
            add { add_KeyPress(value); }
            remove { remove_KeyPress(value); }
        }

        event _DTrendEvents_KeyUpEventHandler _DTrendEvents_Event.KeyUp
        {
            add { add_KeyUp(value); }
            remove { remove_KeyUp(value); }
        }

        event _DTrendEvents_MouseDownEventHandler _DTrendEvents_Event.MouseDown
        {
            add { add_MouseDown(value); }
            remove { remove_MouseDown(value); }
        }

        event _DTrendEvents_MouseMoveEventHandler _DTrendEvents_Event.MouseMove
        {
            add { add_MouseMove(value); }
            remove { remove_MouseMove(value); }
        }

        event _DTrendEvents_MouseUpEventHandler _DTrendEvents_Event.MouseUp
        {
            add { add_MouseUp(value); }
            remove { remove_MouseUp(value); }
        }

        event _DTrendEvents_OwnerDrawUpdateCallEventHandler _DTrendEvents_Event.OwnerDrawUpdateCall
        {
            add { add_OwnerDrawUpdateCall(value); }
            remove { remove_OwnerDrawUpdateCall(value); }
        }

        event _DTrendEvents_XScaleChangedEventHandler _DTrendEvents_Event.XScaleChanged
        {
            add { add_XScaleChanged(value); }
            remove { remove_XScaleChanged(value); }
        }

        event _DTrendEvents_CurveChangedEventHandler _DTrendEvents_Event.CurveChanged
        {
            add { add_CurveChanged(value); }
            remove { remove_CurveChanged(value); }
        }

        event _DTrendEvents_YScaleChangedEventHandler _DTrendEvents_Event.YScaleChanged
        {
            add { add_YScaleChanged(value); }
            remove { remove_YScaleChanged(value); }
        }

        event _DTrendEvents_RulerPosChangedEventHandler _DTrendEvents_Event.RulerPosChanged
        {
            add { add_RulerPosChanged(value); }
            remove { remove_RulerPosChanged(value); }
        }

        event _DTrendEvents_InsufficientTextSpaceEventHandler _DTrendEvents_Event.InsufficientTextSpace
        {
            add { add_InsufficientTextSpace(value); }
            remove { remove_InsufficientTextSpace(value); }
        }

        event _DTrendEvents_PreDrawCurvesEventHandler _DTrendEvents_Event.PreDrawCurves
        {
            add { add_PreDrawCurves(value); }
            remove { remove_PreDrawCurves(value); }
        }

        event _DTrendEvents_PostDrawCurvesEventHandler _DTrendEvents_Event.PostDrawCurves
        {
            add { add_PostDrawCurves(value); }
            remove { remove_PostDrawCurves(value); }
        }

        event _DTrendEvents_XScFormatTextEventHandler _DTrendEvents_Event.XScFormatText
        {
            add { add_XScFormatText(value); }
            remove { remove_XScFormatText(value); }
        }

        event _DTrendEvents_YScFormatTextEventHandler _DTrendEvents_Event.YScFormatText
        {
            add { add_YScFormatText(value); }
            remove { remove_YScFormatText(value); }
        }

        event _DTrendEvents_XScActualRangeChangeEventHandler _DTrendEvents_Event.XScActualRangeChange
        {
            add { add_XScActualRangeChange(value); }
            remove { remove_XScActualRangeChange(value); }
        }

        event _DTrendEvents_YScActualRangeChangeEventHandler _DTrendEvents_Event.YScActualRangeChange
        {
            add { add_YScActualRangeChange(value); }
            remove { remove_YScActualRangeChange(value); }
        }

        /// <summary>
        /// Casting here throws if the object does not implement the connection-point container
        /// interface. No connection point is requested until the first handler is added.
        /// </summary>
        public _DTrendEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Runs Finalize on this instance through reflection. Because Finalize is virtual, the
            // invocation dispatches to the runtime type's override.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Stops the garbage collector from running the finalizer again after Dispose has
            // already run it.
            GC.SuppressFinalize(this);
        }
    }

}
