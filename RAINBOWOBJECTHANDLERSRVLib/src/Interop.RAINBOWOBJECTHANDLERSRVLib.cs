/*
 * Bridges COM connection-point events from the archive and hierarchy server objects to .NET
 * delegates. An event provider holds a weak reference to the COM container and waits for the first
 * subscription. On that first add it looks up the connection point for its event interface. For
 * each added delegate it creates a sink helper, advises the sink on the connection point and
 * records the returned cookie. The COM server then calls the sink's methods, which forward to
 * whichever delegate that sink carries. Removing the last sink unadvises it and releases the
 * connection point, so a later add looks it up again.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{

    internal sealed partial class _IRainbowArchiveEvents_EventProvider : _IRainbowArchiveEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Held weakly with trackResurrection false, so this provider does not keep the COM
        /// container alive. Init dereferences Target, so the container must still be reachable when
        /// the first handler is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Shared by all events of this provider: each entry is one sink helper with one advise
        /// cookie. It is null until Init runs and is set back to null when the last sink is
        /// removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. Each add accessor tests it to decide whether Init must run
        /// first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface and starts an empty sink list. It
        /// is only called from an add accessor, inside lock(this), while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // The 16 bytes form the interface ID passed to FindConnectionPoint. A failing HRESULT
            // surfaces as an exception, which leaves m_ConnectionPoint null and the list
            // untouched.
            System.Guid tmpGuid = new System.Guid(new byte[] { 65, 124, 125, 129, 45, 43, 138, 79, 179, 175, 62, 24, 247, 251, 215, 252 });

            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            // A new list is created on every reconnect. Any sinks from an earlier connection were
            // already removed before m_ConnectionPoint went back to null.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each subscription to this event costs one Advise call and one list entry. Adding the
        /// same delegate twice gives two sinks, and the server calls both.
        /// </summary>
        public event _IRainbowArchiveEvents_ReadValuesStartedEventHandler ReadValuesStarted
        {
        add
        {
            _IRainbowArchiveEvents_SinkHelper sinkHelper;
            int cookie;
            // Add and remove both lock this instance. Init, Advise and the list changes therefore
            // never interleave across threads.
            lock (this)
            {
                // Lazy connection: the first add on a fresh or fully emptied provider performs the
                // lookup.
                if (m_ConnectionPoint == null)
                    Init();

                // A fresh sink is used per subscription instead of one shared sink. This way each
                // handler can be unadvised on its own through its cookie.
                sinkHelper = new _IRainbowArchiveEvents_SinkHelper();
                cookie = 0;

                // If Advise throws, the sink is never added to the list. No cookie needs cleaning
                // up and the connection stays open for other handlers.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                // The cookie is kept on the sink because Unadvise in the remove accessor needs
                // exactly this value.
                sinkHelper.m_dwCookie = cookie;
                // Only this delegate is set. The sink's other callbacks stay null and do nothing
                // when the server raises those events.
                sinkHelper.m_ReadValuesStartedDelegate = value;

                // The list holds the only managed reference to the sink, which keeps it alive
                // while it is advised.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveEvents_SinkHelper sinkHelper;

            // Uses the same lock as add, so a removal cannot race with a concurrent Init or
            // Advise.
            lock (this)
            {
                // A null list means no sink is advised, so removing any handler is a silent no-op.
                if (m_aEventSinkHelpers == null)
                    return;

                // The count is taken before RemoveAt. The later test against 1 therefore means
                // "this was the last sink of any event".
                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // The null check skips sinks created for other events on this provider. Equals
                    // compares delegate target and method, so an equal but newly created delegate
                    // instance still matches. A delegate that was never added simply ends the loop
                    // with no change.
                    if (sinkHelper.m_ReadValuesStartedDelegate != null && sinkHelper.m_ReadValuesStartedDelegate.Equals(value))
                    {
                        // The entry is dropped before Unadvise. If Unadvise throws, the sink is
                        // already out of the list and no longer counted.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // Example: add ReadValuesStarted and ReadValuesProgress, giving 2 sinks.
                        // Removing ReadValuesStarted sees a count of 2, so the connection stays.
                        // Removing ReadValuesProgress next sees a count of 1 and tears the
                        // connection down.
                        if (eventSinkCount <= 1)
                        {
                            // The reference is released only when it is an actual runtime-callable
                            // wrapper.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;

                            // Nulling the list makes later removes return early, and the next add
                            // runs Init again.
                            m_aEventSinkHelpers = null;
                        }

                        // Only the first matching sink is removed per call. A handler added twice
                        // needs two removes.
                        break;
                    }
                }
            }
        }
        }


        /// <summary>
        /// Same add and remove pattern as ReadValuesStarted, sharing the one connection point and
        /// sink list. Here the sink carries only the progress delegate.
        /// </summary>
        public event _IRainbowArchiveEvents_ReadValuesProgressEventHandler ReadValuesProgress
        {
        add
        {
            _IRainbowArchiveEvents_SinkHelper sinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // Only the progress delegate is set on this sink. A server call to any other
                // method on it is ignored.
                sinkHelper.m_ReadValuesProgressDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // Sinks whose progress delegate is null belong to other events and are
                    // skipped.
                    if (sinkHelper.m_ReadValuesProgressDelegate != null && sinkHelper.m_ReadValuesProgressDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // Sinks of all five events count toward this threshold, not only progress
                        // sinks.
                        if (eventSinkCount <= 1)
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
        /// Same pattern as the events above, with the sink carrying the finished delegate.
        /// </summary>
        public event _IRainbowArchiveEvents_ReadValuesFinishedEventHandler ReadValuesFinished
        {
        add
        {
            _IRainbowArchiveEvents_SinkHelper sinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // One sink per finished handler, so each has its own cookie to unadvise.
                sinkHelper.m_ReadValuesFinishedDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // The first sink whose finished delegate equals the removed value is
                    // unadvised. The others stay advised.
                    if (sinkHelper.m_ReadValuesFinishedDelegate != null && sinkHelper.m_ReadValuesFinishedDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// Same pattern again, for the second finished callback of the event interface.
        /// </summary>
        public event _IRainbowArchiveEvents_ReadValuesFinished2EventHandler ReadValuesFinished2
        {
        add
        {
            _IRainbowArchiveEvents_SinkHelper sinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // The sink forwards only this callback. The server still calls every method of the
                // interface on it.
                sinkHelper.m_ReadValuesFinished2Delegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // The match uses delegate equality, so removal works with a separately
                    // constructed but equal delegate.
                    if (sinkHelper.m_ReadValuesFinished2Delegate != null && sinkHelper.m_ReadValuesFinished2Delegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// Last event of this provider, following the same lazy connect and per-handler sink
        /// pattern.
        /// </summary>
        public event _IRainbowArchiveEvents_ReadValuesProgress2EventHandler ReadValuesProgress2
        {
        add
        {
            _IRainbowArchiveEvents_SinkHelper sinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // This sink reacts only to the second progress callback.
                sinkHelper.m_ReadValuesProgress2Delegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // Removal of the final remaining sink of any event ends up releasing the
                    // shared connection point below.
                    if (sinkHelper.m_ReadValuesProgress2Delegate != null && sinkHelper.m_ReadValuesProgress2Delegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// The explicit cast throws InvalidCastException right away if container is not a
        /// connection-point container. No COM call is made until the first handler is added.
        /// </summary>
        public _IRainbowArchiveEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        public void Dispose()
        {
            // Calls the Finalize method declared on object through reflection, on this instance.
            // Reflection dispatches the virtual call to the most derived override.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);

            // Removes this instance from finalization, since Dispose has just run the finalize
            // logic.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Hidden in type libraries and given no generated class interface. COM sees this class only
    /// through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IRainbowArchiveMultipleEvents_SinkHelper : _IRainbowArchiveMultipleEvents
    {
        /// <summary>
        /// At most one of these four delegates is set per sink by the provider. The rest remain
        /// null.
        /// </summary>
        public _IRainbowArchiveMultipleEvents_ReadValuesStartedEventHandler m_ReadValuesStartedDelegate;
        public _IRainbowArchiveMultipleEvents_ReadValuesProgressEventHandler m_ReadValuesProgressDelegate;
        public _IRainbowArchiveMultipleEvents_ReadValuesProgressStatusEventHandler m_ReadValuesProgressStatusDelegate;
        public _IRainbowArchiveMultipleEvents_ReadValuesFinishedEventHandler m_ReadValuesFinishedDelegate;

        /// <summary>
        /// Set by the provider after Advise. Zero is only the value before a successful Advise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM server when a read starts and forwarded unchanged. ArchiveIds arrives
        /// as a System.Array.
        /// </summary>
        public void ReadValuesStarted(string idConfigDset, System.Array ArchiveIds, int dwCount)
        {
            if (m_ReadValuesStartedDelegate != null)
            {
                m_ReadValuesStartedDelegate(idConfigDset, ArchiveIds, dwCount);
            }
        }

        /// <summary>
        /// Forwards a progress batch. vVals and dwCount come from the server as given and are not
        /// checked here.
        /// </summary>
        public void ReadValuesProgress(string ArchiveId, System.DateTime tsTimestamp, int iOffset, System.Array vVals, int dwCount)
        {
            if (m_ReadValuesProgressDelegate != null)
            {
                m_ReadValuesProgressDelegate(ArchiveId, tsTimestamp, iOffset, vVals, dwCount);
            }
        }

        /// <summary>
        /// vVals is passed by ref, so a value the handler assigns flows back through this call to
        /// the COM caller.
        /// </summary>
        public void ReadValuesProgressStatus(string ArchiveId, System.DateTime tsTimestamp, int iOffset, short sStatus, ref object vVals, int dwCount)
        {
            if (m_ReadValuesProgressStatusDelegate != null)
            {
                m_ReadValuesProgressStatusDelegate(ArchiveId, tsTimestamp, iOffset, sStatus, ref vVals, dwCount);
            }
        }

        /// <summary>
        /// Forwards the completion status, the dataset id and the error text to the handler.
        /// </summary>
        public void ReadValuesFinished(int lStatus, string idConfigDset, string errorString)
        {
            if (m_ReadValuesFinishedDelegate != null)
            {
                m_ReadValuesFinishedDelegate(lStatus, idConfigDset, errorString);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks. All delegates start null so unset
        /// callbacks are no-ops.
        /// </summary>
        internal _IRainbowArchiveMultipleEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReadValuesStartedDelegate = null;
            m_ReadValuesProgressDelegate = null;
            m_ReadValuesProgressStatusDelegate = null;
            m_ReadValuesFinishedDelegate = null;
        }
    }

    internal sealed partial class _IRainbowArchiveMultipleEvents_EventProvider : _IRainbowArchiveMultipleEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Same roles as in the first provider, but here the list holds sinks of the
        /// multiple-archive event interface.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same as the first provider's Init, but it requests the connection point of the
        /// multiple-archive event interface.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // This is a different 16-byte interface ID from the first provider's, selecting the
            // multiple-archive events.
            System.Guid tmpGuid = new System.Guid(new byte[] { 138, 9, 51, 125, 140, 208, 94, 68, 143, 141, 104, 167, 217, 81, 108, 85 });

            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler gets its own _IRainbowArchiveMultipleEvents_SinkHelper and Advise cookie.
        /// All four events share one connection point.
        /// </summary>
        public event _IRainbowArchiveMultipleEvents_ReadValuesStartedEventHandler ReadValuesStarted
        {
        add
        {
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;
            int cookie;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveMultipleEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // Only the started delegate is set, so the sink's other three methods do nothing
                // when called.
                sinkHelper.m_ReadValuesStartedDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveMultipleEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // Sinks carrying other delegates fail the null check and are skipped.
                    if (sinkHelper.m_ReadValuesStartedDelegate != null && sinkHelper.m_ReadValuesStartedDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        // The count is taken before removal, so the teardown happens only when the
                        // removed sink was the provider's last one.
                        if (eventSinkCount <= 1)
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
        /// Same subscribe and unsubscribe scheme, with sinks carrying the progress delegate.
        /// </summary>
        public event _IRainbowArchiveMultipleEvents_ReadValuesProgressEventHandler ReadValuesProgress
        {
        add
        {
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;
            int cookie;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveMultipleEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // This sink forwards progress batches to this handler only.
                sinkHelper.m_ReadValuesProgressDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveMultipleEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // Removes the first progress sink whose delegate equals value. A value that
                    // was never added leaves everything unchanged.
                    if (sinkHelper.m_ReadValuesProgressDelegate != null && sinkHelper.m_ReadValuesProgressDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// Same scheme for the status variant of progress, whose handler receives vVals by ref.
        /// </summary>
        public event _IRainbowArchiveMultipleEvents_ReadValuesProgressStatusEventHandler ReadValuesProgressStatus
        {
        add
        {
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;
            int cookie;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveMultipleEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // Only the status-progress delegate is set on this sink.
                sinkHelper.m_ReadValuesProgressStatusDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveMultipleEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // The first sink matching value under delegate equality is unadvised and
                    // dropped.
                    if (sinkHelper.m_ReadValuesProgressStatusDelegate != null && sinkHelper.m_ReadValuesProgressStatusDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// Same scheme for the finished event of the multiple-archive interface.
        /// </summary>
        public event _IRainbowArchiveMultipleEvents_ReadValuesFinishedEventHandler ReadValuesFinished
        {
        add
        {
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;
            int cookie;
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();

                sinkHelper = new _IRainbowArchiveMultipleEvents_SinkHelper();
                cookie = 0;

                m_ConnectionPoint.Advise(sinkHelper, out cookie);

                sinkHelper.m_dwCookie = cookie;
                // This sink carries only the finished delegate.
                sinkHelper.m_ReadValuesFinishedDelegate = value;

                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        remove
        {
            int eventSinkCount;
            int i;
            _IRainbowArchiveMultipleEvents_SinkHelper sinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;

                eventSinkCount = m_aEventSinkHelpers.Count;

                for (i = 0; i < eventSinkCount; i++)
                {
                    sinkHelper = (_IRainbowArchiveMultipleEvents_SinkHelper)m_aEventSinkHelpers[i];

                    // Matching and removal work as in the other events. The connection is released
                    // only when no sink of any event remains.
                    if (sinkHelper.m_ReadValuesFinishedDelegate != null && sinkHelper.m_ReadValuesFinishedDelegate.Equals(value))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                        if (eventSinkCount <= 1)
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
        /// The container is only cast and referenced weakly here. The connection point is looked up
        /// on the first add.
        /// </summary>
        public _IRainbowArchiveMultipleEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        public void Dispose()
        {
            // Same teardown as the first provider: Finalize is invoked by reflection, then
            // finalization is suppressed.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);

            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// COM sink for hierarchy events. Its attributes hide it from type libraries and suppress a
    /// generated class interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IRainbowHierarchyEvents_SinkHelper : _IRainbowHierarchyEvents
    {
        /// <summary>
        /// Each delegate is null until a subscriber sets it. A null delegate makes the matching
        /// callback a no-op.
        /// </summary>
        public _IRainbowHierarchyEvents_ReadHierarchy1EventHandler m_ReadHierarchy1Delegate;
        public _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler m_ReadHierarchyFinishedDelegate;
        public _IRainbowHierarchyEvents_ReadHierarchy2EventHandler m_ReadHierarchy2Delegate;

        /// <summary>
        /// Holds the advise cookie for this sink. It stays 0 until someone assigns it after Advise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards one hierarchy item to the handler, passing vParam through as an untyped object.
        /// </summary>
        public void ReadHierarchy1(string idHierarchyDset, int objectHandle, string Metaname, bool valid, object vParam)
        {
            if (m_ReadHierarchy1Delegate != null)
            {
                m_ReadHierarchy1Delegate(idHierarchyDset, objectHandle, Metaname, valid, vParam);
            }
        }

        /// <summary>
        /// Forwards completion of a hierarchy read with its status code and dataset id.
        /// </summary>
        public void ReadHierarchyFinished(int lStatus, string idHierarchyDset)
        {
            if (m_ReadHierarchyFinishedDelegate != null)
            {
                m_ReadHierarchyFinishedDelegate(lStatus, idHierarchyDset);
            }
        }

        /// <summary>
        /// Both MetaName and metaname are passed through in their own positions. Their order must
        /// match the handler's signature.
        /// </summary>
        public void ReadHierarchy2(string MetaName, int indexID, string metaname, bool valid, object vParam, string user)
        {
            if (m_ReadHierarchy2Delegate != null)
            {
                m_ReadHierarchy2Delegate(MetaName, indexID, metaname, valid, vParam, user);
            }
        }

        /// <summary>
        /// Internal constructor: starts with cookie 0 and every delegate null.
        /// </summary>
        internal _IRainbowHierarchyEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReadHierarchy1Delegate = null;
            m_ReadHierarchyFinishedDelegate = null;
            m_ReadHierarchy2Delegate = null;
        }
    }
}
