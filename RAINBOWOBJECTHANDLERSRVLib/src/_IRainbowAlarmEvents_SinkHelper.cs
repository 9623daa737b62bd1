/*
 * Receives alarm events as a COM sink and passes each call to the delegate stored for that event,
 * doing nothing when that delegate is null. Only this assembly can create one, because the
 * constructor is internal, and a new helper starts with no delegates and a zero cookie.
 */
using System;

namespace RAINBOWOBJECTHANDLERSRVLib;

[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
public sealed class _IRainbowAlarmEvents_SinkHelper : _IRainbowAlarmEvents
{
    public _IRainbowAlarmEvents_UpdateEventHandler m_UpdateDelegate;

    public _IRainbowAlarmEvents_KeepAliveErrorEventHandler m_KeepAliveErrorDelegate;

    public _IRainbowAlarmEvents_Update2EventHandler m_Update2Delegate;

    /// <summary>
    /// Holds the connection cookie for this sink once it has been advised, and zero before that.
    /// </summary>
    public int m_dwCookie;

    public void Update(short kind, DateTime time, string text, int code, bool active, int priority, ref object data, string source)
    {
        if (m_UpdateDelegate != null)
        {
            // data is passed by reference, so a change the handler makes to it reaches the caller
            // of Update.
            m_UpdateDelegate(kind, time, text, code, active, priority, ref data, source);
        }
    }

    public void KeepAliveError(short error)
    {
        if (m_KeepAliveErrorDelegate != null)
        {
            m_KeepAliveErrorDelegate(error);
        }
    }

    public void Update2(short kind, DateTime time, string text, int code, bool active, int priority, ref object data, short level, string source)
    {
        if (m_Update2Delegate != null)
        {
            m_Update2Delegate(kind, time, text, code, active, priority, ref data, level, source);
        }
    }

    internal _IRainbowAlarmEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_UpdateDelegate = null;
        m_KeepAliveErrorDelegate = null;
        m_Update2Delegate = null;
    }
}
