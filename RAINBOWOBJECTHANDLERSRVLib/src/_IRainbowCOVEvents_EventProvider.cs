/*
 * Turns .NET event subscriptions on the COV event interface into COM connection-point advisories
 * on a container object. Each add calls Init if there is no connection point yet, advises a new
 * sink helper that carries only the added delegate, and keeps that helper in a list. Each remove
 * unadvises the first helper holding an equal delegate by its cookie. When that helper was the
 * last one, the remove releases the connection point so the next add starts over. All four events
 * share the connection point, the list and the lock on this instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace RAINBOWOBJECTHANDLERSRVLib;

internal sealed partial class _IRainbowCOVEvents_EventProvider : _IRainbowCOVEvents_Event, IDisposable
{
    /// <summary>
    /// Held weakly so this provider does not keep the container alive; Init reads Target, so the
    /// container must still exist at the first add and at any add after the list has been emptied.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;

    /// <summary>
    /// Null before the first add and again after the last remove; Init sets this together with
    /// m_ConnectionPoint and the last remove clears both, so the two stay in step.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Asks the container for the connection point of the event interface and starts an empty
    /// helper list; if the weak reference has lost its target, the call on it throws before
    /// anything is advised.
    /// </summary>
    private void Init()
    {
        IConnectionPoint ppCP = null;
        // Interface ID of the event interface whose connection point is requested.
        Guid riid = new(new byte[16]
        {
            96, 171, 28, 32, 87, 125, 189, 74, 129, 61,
            73, 105, 191, 162, 21, 210
        });
        ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
        m_ConnectionPoint = ppCP;
        m_aEventSinkHelpers = [];
    }

    public event _IRainbowCOVEvents_UpdateEventHandler Update
    {
    add
    {
        var lockTaken = false;
        try
        {
            // The lockTaken form lets the finally block exit the monitor only if it was entered;
            // the lock serialises adds and removes across all four events.
            Monitor.Enter(this, ref lockTaken);
            if (m_ConnectionPoint == null) Init();
            _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper = new();
            int pdwCookie = 0;
            // Advise hands the sink to the COM source and returns the cookie that Unadvise needs
            // later; if Advise throws, the helper is never stored and the lock is still released.
            m_ConnectionPoint.Advise(_IRainbowCOVEvents_SinkHelper, out pdwCookie);
            _IRainbowCOVEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowCOVEvents_SinkHelper.m_UpdateDelegate = value;
            // Each subscription gets its own helper, so adding the same delegate twice advises two
            // sinks and needs two removes.
            m_aEventSinkHelpers.Add(_IRainbowCOVEvents_SinkHelper);
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    remove
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // A null list means nothing is subscribed, so the remove does nothing.
            if (m_aEventSinkHelpers != null)
            {
                // Example: helpers [A: Update h1, B: KeepAliveError h2, C: Update h1]; removing
                // Update h1 gives count 3, matches A at num 0, unadvises A and stops, leaving B
                // and C advised.
                int count = m_aEventSinkHelpers.Count;
                int num = 0;
                if (0 < count)
                    do
                    {
                        _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper =
                            (_IRainbowCOVEvents_SinkHelper)m_aEventSinkHelpers[num];
                        // Only helpers whose Update delegate is set can match; delegate Equals
                        // compares target and method, so a distinct but equal delegate also
                        // matches.
                        if (_IRainbowCOVEvents_SinkHelper.m_UpdateDelegate != null && _IRainbowCOVEvents_SinkHelper.m_UpdateDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowCOVEvents_SinkHelper.m_dwCookie);
                            // count is the size before RemoveAt, so a count of 1 means the list
                            // just became empty; the connection point is then released and both
                            // fields are nulled so the next add calls Init again.
                            if (count <= 1)
                            {
                                // ReleaseComObject applies only to a runtime callable wrapper, so
                                // a managed connection point is simply dropped.
                                if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // Only the first match is removed, even when several helpers hold the
                            // same delegate.
                            break;
                        }

                        num++;
                    } while (num < count);
            }
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    }


    public event _IRainbowCOVEvents_KeepAliveErrorEventHandler KeepAliveError
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // The new helper carries only m_KeepAliveErrorDelegate; the other events that reach
            // this sink are ignored by the helper's null checks.
            if (m_ConnectionPoint == null) Init();
            _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowCOVEvents_SinkHelper, out pdwCookie);
            _IRainbowCOVEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowCOVEvents_SinkHelper.m_KeepAliveErrorDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowCOVEvents_SinkHelper);
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    remove
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            if (m_aEventSinkHelpers != null)
            {
                int count = m_aEventSinkHelpers.Count;
                int num = 0;
                if (0 < count)
                    do
                    {
                        _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper =
                            (_IRainbowCOVEvents_SinkHelper)m_aEventSinkHelpers[num];
                        // A handler that was never added runs the loop to its end without a match
                        // and changes nothing.
                        if (_IRainbowCOVEvents_SinkHelper.m_KeepAliveErrorDelegate != null && _IRainbowCOVEvents_SinkHelper.m_KeepAliveErrorDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowCOVEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        num++;
                    } while (num < count);
            }
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    }


    public event _IRainbowCOVEvents_KeepAliveError2EventHandler KeepAliveError2
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            if (m_ConnectionPoint == null) Init();
            _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowCOVEvents_SinkHelper, out pdwCookie);
            _IRainbowCOVEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowCOVEvents_SinkHelper.m_KeepAliveError2Delegate = value;
            m_aEventSinkHelpers.Add(_IRainbowCOVEvents_SinkHelper);
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    remove
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            if (m_aEventSinkHelpers != null)
            {
                int count = m_aEventSinkHelpers.Count;
                int num = 0;
                if (0 < count)
                    do
                    {
                        _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper =
                            (_IRainbowCOVEvents_SinkHelper)m_aEventSinkHelpers[num];
                        if (_IRainbowCOVEvents_SinkHelper.m_KeepAliveError2Delegate != null && _IRainbowCOVEvents_SinkHelper.m_KeepAliveError2Delegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            // The helper has already left the list when Unadvise runs; if Unadvise
                            // throws, the helper stays out of the list and the finally block still
                            // frees the lock.
                            m_ConnectionPoint.Unadvise(_IRainbowCOVEvents_SinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        num++;
                    } while (num < count);
            }
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    }


    public event _IRainbowCOVEvents_UpdateMultipleEventHandler UpdateMultiple
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            if (m_ConnectionPoint == null) Init();
            _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowCOVEvents_SinkHelper, out pdwCookie);
            _IRainbowCOVEvents_SinkHelper.m_dwCookie = pdwCookie;
            // UpdateMultiple subscriptions go into the same list, and matching is by this event's
            // field only, so removing one never touches helpers added for another event.
            _IRainbowCOVEvents_SinkHelper.m_UpdateMultipleDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowCOVEvents_SinkHelper);
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    remove
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            if (m_aEventSinkHelpers != null)
            {
                int count = m_aEventSinkHelpers.Count;
                int num = 0;
                if (0 < count)
                    do
                    {
                        _IRainbowCOVEvents_SinkHelper _IRainbowCOVEvents_SinkHelper =
                            (_IRainbowCOVEvents_SinkHelper)m_aEventSinkHelpers[num];
                        if (_IRainbowCOVEvents_SinkHelper.m_UpdateMultipleDelegate != null && _IRainbowCOVEvents_SinkHelper.m_UpdateMultipleDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowCOVEvents_SinkHelper.m_dwCookie);
                            // Because the list is shared, the remove that tears the connection
                            // down can belong to any of the four events.
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;
                        }

                        num++;
                    } while (num < count);
            }
        }
        finally
        {
            if (lockTaken) Monitor.Exit(this);
        }
    }
    }


    /// <summary>
    /// The cast throws InvalidCastException at construction if container is not a connection point
    /// container, so Init can cast Target without a type check.
    /// </summary>
    public _IRainbowCOVEvents_EventProvider(object container) => m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);

    /// <summary>
    /// Invokes the instance's Finalize through reflection, then suppresses finalization so the
    /// garbage collector does not run it a second time.
    /// </summary>
    public void Dispose()
    {
        typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
