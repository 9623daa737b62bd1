/*
 * Connects .NET event handlers to a COM object's outgoing events through the COM connection-point
 * protocol. The constructor keeps only a weak reference to the object's IConnectionPointContainer.
 * The first handler added to any event runs Init, which looks up one connection point and creates
 * the list of sink helpers. Every add, for any of the nine events, creates its own sink helper,
 * advises it on that single shared connection point and records the returned cookie. Removing the
 * last remaining helper unadvises it and releases the connection point, so a later add starts
 * again from Init.
 */
using System;

namespace RAINBOWHMILib
{
    // Event provider class for _DRainbowHMIEditorEvents
    sealed partial class _DRainbowHMIEditorEvents_EventProvider : _DRainbowHMIEditorEvents_Event, IDisposable
    {
        /// <summary>
        /// Called lazily from each add accessor, inside the lock, whenever m_ConnectionPoint is
        /// null. It runs on the first subscription and again after the last subscription has been
        /// removed. It resolves the container from the weak reference at call time and replaces the
        /// helper list with a fresh empty one.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The GUID built here is the interface identifier passed to FindConnectionPoint. Under
            // the COM rules, every sink later passed to Advise on the returned point must support
            // that interface.
            System.Guid tempGuid = new System.Guid(0x214bcec7, 0xa6df, 0x46c5, 0x9c, 0x4d, 0x37, 0xf0, 0xa9, 0xc6, 0x62, 0x97);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            // The found point is stored so that later adds and removes reuse it instead of
            // querying the container again.
            this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempConnectionPoint;
            // The list is created together with the connection point, so both fields become
            // non-null together and are cleared together in the remove path.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The nine events in this class share one add and remove pattern and differ only in which
        /// delegate field of the sink helper they set and test.
        /// </summary>
        public event _DRainbowHMIEditorEvents_ErrorEventHandler Error
        {
            add
            {
                // Locking on this instance serializes every add and remove across all nine events,
                // because they all share m_ConnectionPoint and m_aEventSinkHelpers.
                lock (this)
                {
                    // A null point means there are no live subscriptions yet, or the last one was
                    // removed, so the connection point and list are set up again.
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    // Each subscription gets its own helper and its own Advise call, even when the
                    // same delegate is added twice. Two adds of one handler therefore yield two
                    // helpers, two cookies and two callbacks per event.
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    // Advise hands the helper to the COM source and returns the cookie that
                    // identifies this connection. If Advise throws, nothing has yet been added to
                    // the list, and the exception leaves the accessor.
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    // The cookie is the only handle Unadvise accepts, so it is stored on the
                    // helper that the remove accessor will later find.
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ErrorDelegate = value;
                    // The helper joins the list only after a successful Advise, so every entry in
                    // the list has a valid cookie.
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means Init never ran, or the last helper was already removed, so
                    // there is nothing to unadvise.
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    // Count is read before RemoveAt, so Count == 1 below means the list held
                    // exactly one helper and is now empty.
                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The null test skips helpers created for other events, because a helper
                        // carries only the one delegate set by its own add accessor. Delegate
                        // Equals compares target and method, so a newly built delegate for the
                        // same method and instance still matches.
                        if (tempSinkHelper.m_ErrorDelegate != null && tempSinkHelper.m_ErrorDelegate.Equals(value))
                        {
                            // Only the first matching helper is removed, because of the break
                            // below. After two identical adds, two removes are needed to end both
                            // connections.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie tells the COM source to stop calling
                            // this helper.
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Example: with three subscriptions, Count is 3 and the point stays
                            // open. Removing the last one, with Count 1, releases it. Because the
                            // list is shared, a remaining subscription to a different event also
                            // keeps the point open.
                            if (Count == 1)
                            {
                                // ReleaseComObject applies only to runtime callable wrappers, so
                                // the IsComObject test avoids calling it on a non-COM object.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Both fields are cleared together, which brings the next add back
                                // through Init and the next remove back through the early return
                                // above.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop right after RemoveAt also avoids reading an index
                            // past the shortened list, since the loop bound is the old Count.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Matching is done on m_ReadyStateChangeDelegate, so removing this handler never affects a
        /// helper created for another event.
        /// </summary>
        public event _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler ReadyStateChange
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ReadyStateChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_ReadyStateChangeDelegate != null && tempSinkHelper.m_ReadyStateChangeDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The DoCreate subscription follows the shared pattern, with its own helper and cookie per
        /// add.
        /// </summary>
        public event _DRainbowHMIEditorEvents_DoCreateEventHandler DoCreate
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_DoCreateDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only helpers whose m_DoCreateDelegate is set can match here.
                        if (tempSinkHelper.m_DoCreateDelegate != null && tempSinkHelper.m_DoCreateDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The ControlModified subscription follows the shared pattern. Its helper holds only
        /// m_ControlModifiedDelegate.
        /// </summary>
        public event _DRainbowHMIEditorEvents_ControlModifiedEventHandler ControlModified
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ControlModifiedDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_ControlModifiedDelegate != null && tempSinkHelper.m_ControlModifiedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The SelectPage subscription follows the shared pattern, and its removal is matched on
        /// m_SelectPageDelegate.
        /// </summary>
        public event _DRainbowHMIEditorEvents_SelectPageEventHandler SelectPage
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_SelectPageDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_SelectPageDelegate != null && tempSinkHelper.m_SelectPageDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The GetLangText subscription follows the shared pattern. Adding it after every other
        /// handler is gone runs Init again.
        /// </summary>
        public event _DRainbowHMIEditorEvents_GetLangTextEventHandler GetLangText
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_GetLangTextDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_GetLangTextDelegate != null && tempSinkHelper.m_GetLangTextDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The SetLangText subscription follows the shared pattern, matched on
        /// m_SetLangTextDelegate.
        /// </summary>
        public event _DRainbowHMIEditorEvents_SetLangTextEventHandler SetLangText
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_SetLangTextDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_SetLangTextDelegate != null && tempSinkHelper.m_SetLangTextDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The GetGlobalText subscription follows the shared pattern. It uses the same connection
        /// point as every other event here.
        /// </summary>
        public event _DRainbowHMIEditorEvents_GetGlobalTextEventHandler GetGlobalText
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_GetGlobalTextDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_GetGlobalTextDelegate != null && tempSinkHelper.m_GetGlobalTextDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The BrowseObjectId subscription follows the shared pattern, matched on
        /// m_BrowseObjectIdDelegate.
        /// </summary>
        public event _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler BrowseObjectId
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                        this.Init();
                    _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = new _DRainbowHMIEditorEvents_SinkHelper();
                    int tempCookie = 0;
                    this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_BrowseObjectIdDelegate = value;
                    this.m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers == null)
                        return;

                    int Count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowHMIEditorEvents_SinkHelper tempSinkHelper = (_DRainbowHMIEditorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_BrowseObjectIdDelegate != null && tempSinkHelper.m_BrowseObjectIdDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // As with the other events, the connection point is released only when
                            // this removal empties the shared list.
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The argument is cast to IConnectionPointContainer here, so an object without that
        /// interface fails at construction with InvalidCastException rather than at the first add.
        /// No connection point is looked up until a handler is added.
        /// </summary>
        public _DRainbowHMIEditorEvents_EventProvider(Object RCWConnectionPointContainer)
        {
            // A weak, non-resurrection-tracking reference keeps this provider from holding the COM
            // container alive. Init reads Target only when it needs a connection point.
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWConnectionPointContainer, false);
        }

        /// <summary>
        /// This is the source of connection points, resolved through Target each time Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// It holds one sink helper per active subscription across all events. It is null before
        /// the first add and after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// This is the single connection point shared by every subscription. Whether it is null is
        /// the signal the add accessors use to decide to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finalize is called through reflection, and because Invoke on a virtual method dispatches
        /// to this object's override, any finalizer cleanup of this type runs now. SuppressFinalize
        /// then stops the garbage collector from running it a second time.
        /// </summary>
        public void Dispose() { typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null); System.GC.SuppressFinalize(this); }
    }
    /// <summary>
    /// The values are assigned explicitly from 0 to 3, so casting between this enum and an integer
    /// keeps exactly these numbers.
    /// </summary>
    public enum EmulationKindType_t
    {
        /// <summary>
        /// Because this member is 0, it is the value of any field of this type that has not been
        /// assigned.
        /// </summary>
        HMIKIND_NONE = 0,
        HMIKIND_STD = 1,
        HMIKIND_UNICODE = 2,
        HMIKIND_EXT = 3,
    }
}
