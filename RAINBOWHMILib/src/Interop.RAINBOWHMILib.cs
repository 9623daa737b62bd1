/*
 * Bridges COM connection-point events from an HMI control to .NET delegates. The event provider
 * holds the source object weakly and finds its connection point for one fixed event interface on
 * the first subscription. For each delegate added, it creates a sink helper, advises the source
 * with it and keeps the sink with its cookie. The source then calls the sink's methods, and each
 * sink forwards only the event whose delegate it holds. Removing the last sink unadvises it,
 * releases the connection point and clears the list, so the next subscription starts over from
 * Init.
 */
namespace RAINBOWHMILib
{

internal sealed partial class _DRainbowHMIEmulationEvents_EventProvider : _DRainbowHMIEmulationEvents_Event, System.IDisposable
{
    /// <summary>
    /// Held weakly, so the provider does not keep the source object alive. Init reads Target, so
    /// the container must still be alive whenever a first handler is added, including after the
    /// list was emptied.
    /// </summary>
    private System.WeakReference m_wkConnectionPointContainer;

    /// <summary>
    /// Holds one sink per subscribed delegate, across all four events. It is null before Init and
    /// again after the last sink is removed.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// Null means not connected, and each add accessor tests this to decide whether Init must run
    /// first.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Resolves the connection point for the event interface named by the GUID and creates an empty
    /// sink list. Both fields become non-null together, which the remove accessors rely on. It is
    /// only called under the lock from an add accessor.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint tempCP;
        // Built on every call because FindConnectionPoint takes the GUID by ref.
        System.Guid tempGuid = new System.Guid(new byte[] { 156, 83, 142, 72, 118, 74, 220, 73, 144, 65, 248, 39, 103, 249, 124, 121 });
        ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tempGuid, out tempCP);
        m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tempCP;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Each of the four events follows this same add and remove pattern and differs only in which
    /// sink delegate field it sets and compares.
    /// </summary>
    public event _DRainbowHMIEmulationEvents_ErrorEventHandler Error
    {
    add
    {
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        int tempCookie;
        // All eight accessors lock on this same instance, so the sink list and connection point
        // change one caller at a time.
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint == null)
            {
                // Runs on the very first subscription, and again on the first one after the last
                // sink was removed.
                Init();
            }
            tempSinkHelper = new _DRainbowHMIEmulationEvents_SinkHelper();
            tempCookie = 0;
            // Advise hands the sink to the COM source and returns the cookie that Unadvise needs
            // later. If it throws, the sink never reaches the list, and the finally block still
            // releases the lock.
            m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
            tempSinkHelper.m_dwCookie = tempCookie;
            // The delegate is set after Advise, so an event raised in between finds a null
            // delegate and is skipped.
            tempSinkHelper.m_ErrorDelegate = value;
            // Every add makes its own sink and advise, even for the same delegate. A handler added
            // twice is therefore called twice per event.
            m_aEventSinkHelpers.Add(tempSinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    remove
    {
        int tempCount;
        int loopCounter;
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        System.Threading.Monitor.Enter(this);
        try
        {
            // The list is null if nothing was ever subscribed or the last sink was already
            // removed, and then remove does nothing.
            if (m_aEventSinkHelpers != null)
            {
                tempCount = m_aEventSinkHelpers.Count;
                loopCounter = 0;
                // The count is read once before the loop, which works only because the loop breaks
                // right after RemoveAt.
                for (; loopCounter < tempCount; loopCounter++)
                {
                    tempSinkHelper = ((_DRainbowHMIEmulationEvents_SinkHelper)(m_aEventSinkHelpers[loopCounter]));
                    // Matches the first sink whose Error delegate equals value. Sinks made for
                    // other events keep a null Error delegate and are passed over. If nothing
                    // matches, nothing changes.
                    if (tempSinkHelper.m_ErrorDelegate != null && tempSinkHelper.m_ErrorDelegate.Equals(value) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(loopCounter);
                        // Unadvise with the stored cookie stops the source from calling this sink.
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // tempCount is the count before removal, so 1 means the list is now empty.
                        // With a Click sink and an Error sink, removing Error sees 2 and keeps the
                        // connection open for Click.
                        if (tempCount == 1)
                        {
                            // The runtime reference is released only when the connection point
                            // really is a COM object. Both fields are then nulled so the next add
                            // calls Init again.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Only one matching subscription goes per call, so a delegate added twice
                        // needs two removes.
                        break;
                    }
                }
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    }


    /// <summary>
    /// Same pattern as Error, storing and matching the delegate in m_ReadyStateChangeDelegate.
    /// </summary>
    public event _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler ReadyStateChange
    {
    add
    {
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        int tempCookie;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            tempSinkHelper = new _DRainbowHMIEmulationEvents_SinkHelper();
            tempCookie = 0;
            m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
            tempSinkHelper.m_dwCookie = tempCookie;
            tempSinkHelper.m_ReadyStateChangeDelegate = value;
            m_aEventSinkHelpers.Add(tempSinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    remove
    {
        int tempCount;
        int loopCounter;
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_aEventSinkHelpers != null)
            {
                tempCount = m_aEventSinkHelpers.Count;
                loopCounter = 0;
                for (; loopCounter < tempCount; loopCounter++)
                {
                    tempSinkHelper = ((_DRainbowHMIEmulationEvents_SinkHelper)(m_aEventSinkHelpers[loopCounter]));
                    if (tempSinkHelper.m_ReadyStateChangeDelegate != null && tempSinkHelper.m_ReadyStateChangeDelegate.Equals(value) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(loopCounter);
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // The sink list is shared by all events, so teardown happens only when no
                        // sink of any event remains.
                        if (tempCount == 1)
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
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    }


    /// <summary>
    /// Same pattern as Error, storing and matching the delegate in m_ClickDelegate.
    /// </summary>
    public event _DRainbowHMIEmulationEvents_ClickEventHandler Click
    {
    add
    {
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        int tempCookie;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            tempSinkHelper = new _DRainbowHMIEmulationEvents_SinkHelper();
            tempCookie = 0;
            m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
            tempSinkHelper.m_dwCookie = tempCookie;
            tempSinkHelper.m_ClickDelegate = value;
            m_aEventSinkHelpers.Add(tempSinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    remove
    {
        int tempCount;
        int loopCounter;
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_aEventSinkHelpers != null)
            {
                tempCount = m_aEventSinkHelpers.Count;
                loopCounter = 0;
                for (; loopCounter < tempCount; loopCounter++)
                {
                    tempSinkHelper = ((_DRainbowHMIEmulationEvents_SinkHelper)(m_aEventSinkHelpers[loopCounter]));
                    if (tempSinkHelper.m_ClickDelegate != null && tempSinkHelper.m_ClickDelegate.Equals(value) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(loopCounter);
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        if (tempCount == 1)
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
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    }


    /// <summary>
    /// Same pattern as Error, storing and matching the delegate in m_DblClickDelegate.
    /// </summary>
    public event _DRainbowHMIEmulationEvents_DblClickEventHandler DblClick
    {
    add
    {
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        int tempCookie;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            tempSinkHelper = new _DRainbowHMIEmulationEvents_SinkHelper();
            tempCookie = 0;
            m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
            tempSinkHelper.m_dwCookie = tempCookie;
            tempSinkHelper.m_DblClickDelegate = value;
            m_aEventSinkHelpers.Add(tempSinkHelper);
        }
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    remove
    {
        int tempCount;
        int loopCounter;
        _DRainbowHMIEmulationEvents_SinkHelper tempSinkHelper;
        System.Threading.Monitor.Enter(this);
        try
        {
            if (m_aEventSinkHelpers != null)
            {
                tempCount = m_aEventSinkHelpers.Count;
                loopCounter = 0;
                for (; loopCounter < tempCount; loopCounter++)
                {
                    tempSinkHelper = ((_DRainbowHMIEmulationEvents_SinkHelper)(m_aEventSinkHelpers[loopCounter]));
                    if (tempSinkHelper.m_DblClickDelegate != null && tempSinkHelper.m_DblClickDelegate.Equals(value) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(loopCounter);
                        m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        if (tempCount == 1)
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
        finally
        {
            System.Threading.Monitor.Exit(this);
        }
    }
    }


    /// <summary>
    /// Casts the container to IConnectionPointContainer, which throws InvalidCastException if it
    /// does not implement that interface. No connection is made until the first handler is added.
    /// </summary>
    public _DRainbowHMIEmulationEvents_EventProvider(object container)
    {
        m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
    }

    public void Dispose()
    {
        // Looks up Object.Finalize through reflection and invokes it on this instance. Invoke
        // dispatches virtually, so the most derived Finalize runs. Suppressing finalization
        // afterwards keeps the garbage collector from running it a second time.
        typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        System.GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Receives calls from the COM source through _DRainbowHMIEmulationEvents. ClassInterfaceType.None
/// exposes only the implemented interface to COM, and FHidden hides the type from type-library
/// browsers. A provider sets just one delegate field per sink, so the other methods on that sink do
/// nothing.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
public sealed class _DRainbowHMIEmulationEvents_SinkHelper : _DRainbowHMIEmulationEvents
{
    public _DRainbowHMIEmulationEvents_ErrorEventHandler m_ErrorDelegate;
    public _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
    public _DRainbowHMIEmulationEvents_ClickEventHandler m_ClickDelegate;
    public _DRainbowHMIEmulationEvents_DblClickEventHandler m_DblClickDelegate;
    /// <summary>
    /// Holds the cookie from Advise, which stays 0 until the provider stores it.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Text and CancelDisplay are passed by ref, so changes the handler makes flow back to the COM
    /// caller. With no delegate set, both return unchanged.
    /// </summary>
    public void Error(short Severity, ref string Text, int Code, string Source, string HelpFile, int HelpContext, ref bool CancelDisplay)
    {
        if (m_ErrorDelegate != null)
        {
            m_ErrorDelegate(Severity, ref Text, Code, Source, HelpFile, HelpContext, ref CancelDisplay);
            return;
        }
    }

    /// <summary>
    /// Passes the new ready state through unchanged when a delegate is set.
    /// </summary>
    public void ReadyStateChange(int newReadyState)
    {
        if (m_ReadyStateChangeDelegate != null)
        {
            m_ReadyStateChangeDelegate(newReadyState);
            return;
        }
    }

    /// <summary>
    /// Takes no arguments and simply calls the click delegate if one is set.
    /// </summary>
    public void Click()
    {
        if (m_ClickDelegate != null)
        {
            m_ClickDelegate();
            return;
        }
    }

    public void DblClick()
    {
        if (m_DblClickDelegate != null)
        {
            m_DblClickDelegate();
            return;
        }
    }

    /// <summary>
    /// The constructor is internal, so only this assembly creates sinks. All delegates start null,
    /// so a sink forwards nothing until one is assigned.
    /// </summary>
    internal _DRainbowHMIEmulationEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_ErrorDelegate = null;
        m_ReadyStateChangeDelegate = null;
        m_ClickDelegate = null;
        m_DblClickDelegate = null;
}
}

/// <summary>
/// Works the same way for the editor event interface: each method checks its own delegate and
/// forwards the call only if one is set. Which delegates get set is up to the code that advises
/// this sink.
/// </summary>
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
public sealed class _DRainbowHMIEditorEvents_SinkHelper : _DRainbowHMIEditorEvents
{
    public _DRainbowHMIEditorEvents_ErrorEventHandler m_ErrorDelegate;
    public _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
    public _DRainbowHMIEditorEvents_DoCreateEventHandler m_DoCreateDelegate;
    public _DRainbowHMIEditorEvents_ControlModifiedEventHandler m_ControlModifiedDelegate;
    public _DRainbowHMIEditorEvents_SelectPageEventHandler m_SelectPageDelegate;
    public _DRainbowHMIEditorEvents_GetLangTextEventHandler m_GetLangTextDelegate;
    public _DRainbowHMIEditorEvents_SetLangTextEventHandler m_SetLangTextDelegate;
    public _DRainbowHMIEditorEvents_GetGlobalTextEventHandler m_GetGlobalTextDelegate;
    public _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler m_BrowseObjectIdDelegate;
    /// <summary>
    /// Holds the cookie from Advise, kept so the same sink can be unadvised later.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// The ref parameters let the handler rewrite the error text or set CancelDisplay before
    /// control returns to the COM caller.
    /// </summary>
    public void Error(short Severity, ref string Text, int Code, string Source, string HelpFile, int HelpContext, ref bool CancelDisplay)
    {
        if (m_ErrorDelegate != null)
        {
            m_ErrorDelegate(Severity, ref Text, Code, Source, HelpFile, HelpContext, ref CancelDisplay);
            return;
        }
    }

    public void ReadyStateChange(int newReadyState)
    {
        if (m_ReadyStateChangeDelegate != null)
        {
            m_ReadyStateChangeDelegate(newReadyState);
            return;
        }
    }

    public void DoCreate()
    {
        if (m_DoCreateDelegate != null)
        {
            m_DoCreateDelegate();
            return;
        }
    }

    /// <summary>
    /// Forwards both flags as given. Without a delegate, the notification is dropped.
    /// </summary>
    public void ControlModified(bool minRequestVer, bool minBrowserVer)
    {
        if (m_ControlModifiedDelegate != null)
        {
            m_ControlModifiedDelegate(minRequestVer, minBrowserVer);
            return;
        }
    }

    /// <summary>
    /// Passes the page number and name straight through.
    /// </summary>
    public void SelectPage(int CurrPage, string PageName)
    {
        if (m_SelectPageDelegate != null)
        {
            m_SelectPageDelegate(CurrPage, PageName);
            return;
        }
    }

    /// <summary>
    /// Text is by ref so a handler can supply the text for EntryName. With no delegate, Text
    /// returns exactly as the caller passed it.
    /// </summary>
    public void GetLangText(string EntryName, ref string Text)
    {
        if (m_GetLangTextDelegate != null)
        {
            m_GetLangTextDelegate(EntryName, ref Text);
            return;
        }
    }

    /// <summary>
    /// Unlike GetLangText, Text is by value here, so nothing flows back to the caller.
    /// </summary>
    public void SetLangText(string EntryName, string Text)
    {
        if (m_SetLangTextDelegate != null)
        {
            m_SetLangTextDelegate(EntryName, Text);
            return;
        }
    }

    /// <summary>
    /// Same by-ref lookup as GetLangText, for GetGlobalText. An unset delegate leaves Text
    /// untouched.
    /// </summary>
    public void GetGlobalText(string EntryName, ref string Text)
    {
        if (m_GetGlobalTextDelegate != null)
        {
            m_GetGlobalTextDelegate(EntryName, ref Text);
            return;
        }
    }

    /// <summary>
    /// Forwards the item id string unchanged when a delegate is set.
    /// </summary>
    public void BrowseObjectId(string ItemId)
    {
        if (m_BrowseObjectIdDelegate != null)
        {
            m_BrowseObjectIdDelegate(ItemId);
            return;
        }
    }

    /// <summary>
    /// Internal like the emulation sink. Every delegate and the cookie start cleared.
    /// </summary>
    internal _DRainbowHMIEditorEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_ErrorDelegate = null;
        m_ReadyStateChangeDelegate = null;
        m_DoCreateDelegate = null;
        m_ControlModifiedDelegate = null;
        m_SelectPageDelegate = null;
        m_GetLangTextDelegate = null;
        m_SetLangTextDelegate = null;
        m_GetGlobalTextDelegate = null;
        m_BrowseObjectIdDelegate = null;
}
}

}
