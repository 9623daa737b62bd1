/*
 * Acts as the COM sink for the COV events: each interface method passes its arguments to the
 * matching delegate field and returns quietly when that field is null. The provider sets just one
 * delegate per helper, plus the cookie from Advise, so every advised helper receives all four
 * calls but passes on only the one it was created for.
 */
namespace RAINBOWOBJECTHANDLERSRVLib;

[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public sealed class _IRainbowCOVEvents_SinkHelper : _IRainbowCOVEvents
{
    public _IRainbowCOVEvents_UpdateEventHandler m_UpdateDelegate;

    public _IRainbowCOVEvents_KeepAliveErrorEventHandler m_KeepAliveErrorDelegate;

    public _IRainbowCOVEvents_KeepAliveError2EventHandler m_KeepAliveError2Delegate;

    public _IRainbowCOVEvents_UpdateMultipleEventHandler m_UpdateMultipleDelegate;

    /// <summary>
    /// Zero until the provider stores the Advise cookie; Unadvise uses it to detach this sink.
    /// </summary>
    public int m_dwCookie;

    public void Update(string name, object value)
    {
        if (m_UpdateDelegate != null)
        {
            m_UpdateDelegate(name, value);
        }
    }

    public void KeepAliveError(int error)
    {
        if (m_KeepAliveErrorDelegate != null)
        {
            m_KeepAliveErrorDelegate(error);
        }
    }

    public void KeepAliveError2(int error, RainbowCOVKeepAliveErrorType_t errorType, bool flag)
    {
        if (m_KeepAliveError2Delegate != null)
        {
            m_KeepAliveError2Delegate(error, errorType, flag);
        }
    }

    public void UpdateMultiple(object values)
    {
        if (m_UpdateMultipleDelegate != null)
        {
            m_UpdateMultipleDelegate(values);
        }
    }

    internal _IRainbowCOVEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_UpdateDelegate = null;
        m_KeepAliveErrorDelegate = null;
        m_KeepAliveError2Delegate = null;
        m_UpdateMultipleDelegate = null;
    }
}
