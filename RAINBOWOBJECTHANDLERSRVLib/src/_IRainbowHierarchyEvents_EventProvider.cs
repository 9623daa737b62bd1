/*
 * Bridges .NET event subscriptions to a COM connection point: the constructor keeps a weak
 * reference to the source, and the first handler added to any of the three events runs Init, which
 * finds one connection point on that source and creates the helper list. Every add creates a fresh
 * sink helper, advises it and records the returned cookie with the single delegate it carries.
 * Every remove unadvises the first helper holding an equal delegate for that event and, when that
 * helper was the last one, releases the connection point so the next add starts over through Init.
 * All accessors lock on the provider instance.
 */
using System;
using System.Runtime.InteropServices.ComTypes; // for IConnectionPoint
using System.Collections;

namespace RAINBOWOBJECTHANDLERSRVLib
{
    internal sealed partial class _IRainbowHierarchyEvents_EventProvider : _IRainbowHierarchyEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so this provider does not keep the event source alive; Init reads Target each time
        /// it runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// One helper per subscription across all three events; null before the first add and again
        /// after the last helper is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; each add accessor tests it to decide whether Init must run
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called under the lock; if the weak target has been collected, Target is null and the
        /// call throws before either field is assigned.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // Sixteen bytes forming the interface ID that FindConnectionPoint looks up on the
            // source.
            Guid tmpGuid = new System.Guid(new byte[] { 0x35, 0xe6, 0x81, 0x9a, 0xb2, 0x56, 0xb3, 0x49, 0xad, 0xd7, 0x1f, 0xa3, 0xbb, 0x84, 0x4a, 0x39 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref tmpGuid, out tmpConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tmpConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        public event _IRainbowHierarchyEvents_ReadHierarchy1EventHandler ReadHierarchy1
        {
        add
        {
            bool lockTaken = false;
            try
            {
                // Locks on the provider itself; lockTaken lets finally exit only if the lock was
                // really acquired.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Lazy connect: the first subscription to any of the three events sets up both the
                // connection point and the list.
                if (m_ConnectionPoint == null) Init();

                _IRainbowHierarchyEvents_SinkHelper tmpSinkHelper = new _IRainbowHierarchyEvents_SinkHelper();
                int tmpCookie;
                // If Advise throws, the helper is never added to the list, and finally still
                // releases the lock.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is the only handle remove has for Unadvise, so it is kept on the
                // helper.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ReadHierarchy1Delegate = value;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means nothing is subscribed, so removing any handler is a silent
                // no-op.
                if (m_aEventSinkHelpers == null) return;
                // Count is read once before the loop; the break right after RemoveAt keeps the
                // loop from indexing past the shortened list.
                int tmpCnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < tmpCnt; ++i)
                {
                    _IRainbowHierarchyEvents_SinkHelper tmpSink = (_IRainbowHierarchyEvents_SinkHelper)m_aEventSinkHelpers[i];
                    // The null check skips helpers built for another event and avoids calling
                    // Equals on an empty field; delegate Equals compares target and method, so a
                    // handler added twice takes two remove calls.
                    if ((null != tmpSink.m_ReadHierarchy1Delegate) && ((tmpSink.m_ReadHierarchy1Delegate.Equals(value))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // The helper is already out of the list, so if Unadvise throws it stays
                        // unlisted.
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // tmpCnt is the count before removal, so 1 means the list is now empty;
                        // with two handlers, the first remove keeps the connection and the second,
                        // seeing tmpCnt 1, releases it.
                        if (tmpCnt == 1)
                        {
                            // Releases the runtime callable wrapper only when the connection point
                            // is a COM object; both fields are then nulled so the next add goes
                            // through Init again.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        /// <summary>
        /// Removes only the first helper whose ReadHierarchy1 delegate equals the handler; other
        /// events' helpers are never matched here.
        /// </summary>
        /// <summary>
        /// Same scheme as add_ReadHierarchy1, but stores the ReadHierarchyFinished delegate.
        /// </summary>
        public event _IRainbowHierarchyEvents_ReadHierarchyFinishedEventHandler ReadHierarchyFinished
        {
        add
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null) Init();

                _IRainbowHierarchyEvents_SinkHelper tmpSinkHelper = new _IRainbowHierarchyEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only this event's delegate field is set, which is what lets the matching remover
                // tell its helpers apart.
                tmpSinkHelper.m_ReadHierarchyFinishedDelegate = value;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers == null) return;
                int tmpCnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < tmpCnt; ++i)
                {
                    _IRainbowHierarchyEvents_SinkHelper tmpSink = (_IRainbowHierarchyEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((null != tmpSink.m_ReadHierarchyFinishedDelegate) && ((tmpSink.m_ReadHierarchyFinishedDelegate.Equals(value))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // Same teardown rule as the other removers: only the removal that empties
                        // the list releases the connection point.
                        if (tmpCnt == 1)
                        {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        /// <summary>
        /// Mirrors remove_ReadHierarchy1 and matches only ReadHierarchyFinished delegates.
        /// </summary>
        /// <summary>
        /// Same scheme as add_ReadHierarchy1, but stores the ReadHierarchy2 delegate.
        /// </summary>
        public event _IRainbowHierarchyEvents_ReadHierarchy2EventHandler ReadHierarchy2
        {
        add
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_ConnectionPoint == null) Init();

                _IRainbowHierarchyEvents_SinkHelper tmpSinkHelper = new _IRainbowHierarchyEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // As with the other events, each add registers a separate helper and cookie with
                // the connection point.
                tmpSinkHelper.m_ReadHierarchy2Delegate = value;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if (m_aEventSinkHelpers == null) return;
                int tmpCnt = m_aEventSinkHelpers.Count;
                for (int i = 0; i < tmpCnt; ++i)
                {
                    _IRainbowHierarchyEvents_SinkHelper tmpSink = (_IRainbowHierarchyEvents_SinkHelper)m_aEventSinkHelpers[i];
                    if ((null != tmpSink.m_ReadHierarchy2Delegate) && ((tmpSink.m_ReadHierarchy2Delegate.Equals(value))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // Teardown here also resets the list shared by all three events.
                        if (tmpCnt == 1)
                        {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }

        /// <summary>
        /// Throws InvalidCastException if the source does not implement IConnectionPointContainer;
        /// no connection is made until the first handler is added.
        /// </summary>
        public _IRainbowHierarchyEvents_EventProvider(object souceInterface)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)souceInterface);
        }
        public void Dispose()
        {
            // Invoking Object.Finalize through reflection dispatches virtually, so any finalizer
            // this type defines runs now.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // Stops the garbage collector from running that finalizer a second time.
            GC.SuppressFinalize(this);
        }
    }
}
