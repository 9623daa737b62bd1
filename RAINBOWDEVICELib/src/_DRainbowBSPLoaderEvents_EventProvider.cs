/*
 * Connects .NET handlers for the loader's three COM events, LoadStart, LoadFinished and
 * ControlModified, to the COM object's connection point. The provider holds the connection point
 * container weakly, and the first add runs Init, which looks up the connection point and creates
 * the helper list. Each add creates its own _DRainbowBSPLoaderEvents_SinkHelper, advises it, and
 * stores the cookie and the one delegate that helper carries; the COM object then calls the
 * helper, which forwards to that delegate. A remove unadvises the first helper holding an equal
 * delegate. When that helper was the last one across all three events, the connection point is
 * released and the next add starts again with Init.
 */
namespace RAINBOWDEVICELib
{
    internal sealed class _DRainbowBSPLoaderEvents_EventProvider : _DRainbowBSPLoaderEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly, so the provider does not keep the COM object alive by itself; only Init
        /// reads it.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Holds one helper per added handler across all three events; null before the first add
        /// and after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last remove, which is how an add knows it
        /// must call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from an add, inside the lock, so the two fields are set together.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // This id, passed to FindConnectionPoint, selects which outgoing interface's
            // connection point the container returns.
            System.Guid tempGuid = new System.Guid("3F34162D-5779-4AE9-99BC-6F48398C1C0B");
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The add and remove of all three events lock the same object, because they share the
        /// connection point and the list.
        /// </summary>
        public event _DRainbowBSPLoaderEvents_LoadStartEventHandler LoadStart
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = new _DRainbowBSPLoaderEvents_SinkHelper();
                    int tempCookie = 0;
                    // Advise runs before the delegate is stored, so a callback arriving in that
                    // gap finds no delegate and the helper ignores it. The cookie is kept for
                    // Unadvise.
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_LoadStartDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A remove with no handlers added returns without any change.
                    if (m_aEventSinkHelpers == null)
                        return;
                    // Count is taken before the loop. That is sound because the loop stops at the
                    // first match, right after RemoveAt.
                    int Count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = (_DRainbowBSPLoaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers are matched by Equals on the delegate. If the same handler was
                        // added twice, each remove drops one helper, the earliest first; a handler
                        // that was never added matches nothing.
                        if (tempSinkHelper.m_LoadStartDelegate != null && tempSinkHelper.m_LoadStartDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Count is the size before removal, so 1 means the list is now empty
                            // across all three events. Example: with one LoadStart and one
                            // ControlModified handler, removing the LoadStart handler sees Count
                            // 2, and the connection stays open.
                            if (Count == 1)
                            {
                                // Only a runtime callable wrapper is released. Both fields are
                                // then cleared so that the next add runs Init.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as LoadStart, but the helper carries the LoadFinished delegate. Helpers for
        /// the other events are skipped in remove because their LoadFinished field is null.
        /// </summary>
        public event _DRainbowBSPLoaderEvents_LoadFinishedEventHandler LoadFinished
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = new _DRainbowBSPLoaderEvents_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_LoadFinishedDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int Count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = (_DRainbowBSPLoaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_LoadFinishedDelegate != null && tempSinkHelper.m_LoadFinishedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern again, with the ControlModified delegate.
        /// </summary>
        public event _DRainbowBSPLoaderEvents_ControlModifiedEventHandler ControlModified
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = new _DRainbowBSPLoaderEvents_SinkHelper();
                    int tempCookie = 0;
                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                    tempSinkHelper.m_dwCookie = tempCookie;
                    tempSinkHelper.m_ControlModifiedDelegate = value;
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int Count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        _DRainbowBSPLoaderEvents_SinkHelper tempSinkHelper = (_DRainbowBSPLoaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (tempSinkHelper.m_ControlModifiedDelegate != null && tempSinkHelper.m_ControlModifiedDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an
        /// IConnectionPointContainer, so a wrong object fails here rather than at the first add.
        /// </summary>
        public _DRainbowBSPLoaderEvents_EventProvider(object RCWConnectionPointContainer)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWConnectionPointContainer, false);
        }

        /// <summary>
        /// Runs object.Finalize on this instance through reflection, then calls SuppressFinalize so
        /// the garbage collector does not finalize it a second time.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM reaches the helper only through the event interface it
    /// implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DRainbowBSPLoaderEvents_SinkHelper : _DRainbowBSPLoaderEvents
    {
        /// <summary>
        /// Each helper has only one of its three delegates set, by the add that created it. Since
        /// every helper is advised on the same connection point, the callbacks for its other two
        /// events do nothing.
        /// </summary>
        public _DRainbowBSPLoaderEvents_LoadStartEventHandler m_LoadStartDelegate;
        public _DRainbowBSPLoaderEvents_LoadFinishedEventHandler m_LoadFinishedDelegate;
        public _DRainbowBSPLoaderEvents_ControlModifiedEventHandler m_ControlModifiedDelegate;
        /// <summary>
        /// The cookie returned by Advise; Unadvise needs it to end this one subscription.
        /// </summary>
        public int m_dwCookie;

        public void LoadStart()
        {
            if (m_LoadStartDelegate != null)
            {
                m_LoadStartDelegate();
                return;
            }
        }

        /// <summary>
        /// Passes the Error string from the COM event through unchanged.
        /// </summary>
        public void LoadFinished(string Error)
        {
            if (m_LoadFinishedDelegate != null)
            {
                m_LoadFinishedDelegate(Error);
                return;
            }
        }

        public void ControlModified(bool Modified)
        {
            if (m_ControlModifiedDelegate != null)
            {
                m_ControlModifiedDelegate(Modified);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly, such as the provider,
        /// creates helpers.
        /// </summary>
        internal _DRainbowBSPLoaderEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_LoadStartDelegate = null;
            m_LoadFinishedDelegate = null;
            m_ControlModifiedDelegate = null;
        }
    }
}
