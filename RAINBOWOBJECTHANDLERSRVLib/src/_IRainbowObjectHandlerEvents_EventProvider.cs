/*
 * Bridges .NET subscriptions to the object handler's five events to a COM connection point on a
 * weakly held container. The first add, or the first after everything was removed, calls Init to
 * find the connection point and start the helper list. Each add then advises a new sink helper
 * that holds only the added delegate and records its cookie. Each remove unadvises the first
 * helper whose delegate for that event equals the given one, and the remove that empties the list
 * releases the connection point. The connection point, the list and the monitor on this instance
 * are shared by all five events.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace RAINBOWOBJECTHANDLERSRVLib;

internal sealed partial class _IRainbowObjectHandlerEvents_EventProvider : _IRainbowObjectHandlerEvents_Event, IDisposable
{
    /// <summary>
    /// Weak so the provider does not extend the container's lifetime; the container only has to be
    /// alive when Init runs.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;

    /// <summary>
    /// Holds one sink helper per active subscription across all five events, in the order they were
    /// added; null before the first add and after the last remove.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// A null value is also the signal that Init must run before the next Advise.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Requests the connection point for the interface named by riid and creates an empty list; if
    /// the weak reference no longer has a target, the call on it throws and nothing is changed.
    /// </summary>
    private void Init()
    {
        IConnectionPoint ppCP = null;
        // Interface ID of the object handler event interface, passed to FindConnectionPoint.
        Guid riid = new(new byte[16]
        {
            92, 23, 217, 226, 147, 64, 130, 69, 187, 61,
            231, 152, 9, 90, 207, 15
        });
        ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
        m_ConnectionPoint = ppCP;
        m_aEventSinkHelpers = [];
    }

    public event _IRainbowObjectHandlerEvents_ProgressObjectTypeInformationEventHandler ProgressObjectTypeInformation
    {
    add
    {
        var lockTaken = false;
        try
        {
            // Entered in the lockTaken form so the finally block exits only a monitor that was
            // actually entered, even if Init or Advise throws.
            Monitor.Enter(this, ref lockTaken);
            if (m_ConnectionPoint == null) Init();
            _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper = new();
            int pdwCookie = 0;
            // The cookie returned by Advise is stored on the helper because Unadvise needs it to
            // detach exactly this sink.
            m_ConnectionPoint.Advise(_IRainbowObjectHandlerEvents_SinkHelper, out pdwCookie);
            _IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeInformationDelegate = value;
            // The helper is stored only after Advise succeeds, so a failed Advise leaves no entry
            // for a later remove to find.
            m_aEventSinkHelpers.Add(_IRainbowObjectHandlerEvents_SinkHelper);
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
            // With no list there is no subscription to undo, so the call returns without touching
            // the connection point.
            if (m_aEventSinkHelpers != null)
            {
                // Example: list [P1, F1, P2], where P1 and P2 hold the same progress handler;
                // removing it gives count 3, matches P1 at index 0, unadvises P1 and breaks, so P2
                // stays advised.
                int count = m_aEventSinkHelpers.Count;
                int num = 0;
                if (0 < count)
                    do
                    {
                        _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper =
                            (_IRainbowObjectHandlerEvents_SinkHelper)m_aEventSinkHelpers[num];
                        // Helpers created for other events have this field null and are passed
                        // over.
                        if (_IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeInformationDelegate != null && _IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeInformationDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the helper
                            // just removed was the only one left.
                            if (count <= 1)
                            {
                                // Releasing the wrapper is only valid for a COM object, hence the
                                // IsComObject check.
                                if (Marshal.IsComObject(m_ConnectionPoint)) Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // Stopping here matters: the loop bound is the old count, the list has
                            // shifted down by one, and it may already be null.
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


    public event _IRainbowObjectHandlerEvents_FinishedObjectTypeInformationEventHandler FinishedObjectTypeInformation
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // This add follows the same path as the others; the helper's other delegates stay
            // null, so it ignores the other four events sent to it.
            if (m_ConnectionPoint == null) Init();
            _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowObjectHandlerEvents_SinkHelper, out pdwCookie);
            _IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeInformationDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowObjectHandlerEvents_SinkHelper);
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
                        _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper =
                            (_IRainbowObjectHandlerEvents_SinkHelper)m_aEventSinkHelpers[num];
                        // Equality is delegate equality, so a new delegate built from the same
                        // method and target removes an earlier subscription.
                        if (_IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeInformationDelegate != null && _IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeInformationDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie);
                            // When this was the last helper, the next add for any event calls Init
                            // again and advises on a fresh connection point.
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


    public event _IRainbowObjectHandlerEvents_ProgressObjectTypeDescriptionEventHandler ProgressObjectTypeDescription
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // A subscription to ProgressObjectTypeDescription alone still creates the connection
            // point if none exists.
            if (m_ConnectionPoint == null) Init();
            _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowObjectHandlerEvents_SinkHelper, out pdwCookie);
            _IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeDescriptionDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowObjectHandlerEvents_SinkHelper);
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
                        _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper =
                            (_IRainbowObjectHandlerEvents_SinkHelper)m_aEventSinkHelpers[num];
                        if (_IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeDescriptionDelegate != null && _IRainbowObjectHandlerEvents_SinkHelper.m_ProgressObjectTypeDescriptionDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            // The helper leaves the list before Unadvise, so an exception from
                            // Unadvise still leaves it out of the list, and the finally block
                            // frees the lock.
                            m_ConnectionPoint.Unadvise(_IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie);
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


    public event _IRainbowObjectHandlerEvents_FinishedObjectTypeDescriptionEventHandler FinishedObjectTypeDescription
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // Adding the same handler twice advises two sinks, so the handler runs twice per event
            // until it has been removed twice.
            if (m_ConnectionPoint == null) Init();
            _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowObjectHandlerEvents_SinkHelper, out pdwCookie);
            _IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeDescriptionDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowObjectHandlerEvents_SinkHelper);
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
                        _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper =
                            (_IRainbowObjectHandlerEvents_SinkHelper)m_aEventSinkHelpers[num];
                        if (_IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeDescriptionDelegate != null && _IRainbowObjectHandlerEvents_SinkHelper.m_FinishedObjectTypeDescriptionDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie);
                            // Because the list is shared, the final remove can come from any
                            // event, not only the one that was added first.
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


    public event _IRainbowObjectHandlerEvents_ReadObjectProcessEventHandler ReadObjectProcess
    {
    add
    {
        var lockTaken = false;
        try
        {
            Monitor.Enter(this, ref lockTaken);
            // ReadObjectProcess uses the same connection point as the other four events, so one
            // Init serves them all.
            if (m_ConnectionPoint == null) Init();
            _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper = new();
            int pdwCookie = 0;
            m_ConnectionPoint.Advise(_IRainbowObjectHandlerEvents_SinkHelper, out pdwCookie);
            _IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie = pdwCookie;
            _IRainbowObjectHandlerEvents_SinkHelper.m_ReadObjectProcessDelegate = value;
            m_aEventSinkHelpers.Add(_IRainbowObjectHandlerEvents_SinkHelper);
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
                        _IRainbowObjectHandlerEvents_SinkHelper _IRainbowObjectHandlerEvents_SinkHelper =
                            (_IRainbowObjectHandlerEvents_SinkHelper)m_aEventSinkHelpers[num];
                        // Removing a ReadObjectProcess handler that was never added runs the loop
                        // to its end without a match and changes nothing.
                        if (_IRainbowObjectHandlerEvents_SinkHelper.m_ReadObjectProcessDelegate != null && _IRainbowObjectHandlerEvents_SinkHelper.m_ReadObjectProcessDelegate.Equals(
                                value))
                        {
                            m_aEventSinkHelpers.RemoveAt(num);
                            m_ConnectionPoint.Unadvise(_IRainbowObjectHandlerEvents_SinkHelper.m_dwCookie);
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
    /// Casting here makes a container without IConnectionPointContainer fail at construction with
    /// InvalidCastException, rather than at the first add.
    /// </summary>
    public _IRainbowObjectHandlerEvents_EventProvider(object container) => m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);

    /// <summary>
    /// Invokes the instance's Finalize through reflection and then suppresses finalization, so the
    /// collector does not call it again later.
    /// </summary>
    public void Dispose()
    {
        typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
