/*
 * Serves as the COM sink for the object handler events: each of the five interface methods passes
 * its arguments unchanged to the matching delegate field, or does nothing when that field is null.
 * The provider advises one helper per subscription and fills in a single delegate, so a helper
 * receives every event from the source but acts only on the one it was made for. The cookie field
 * ties the helper to its advisory for a later Unadvise.
 */
namespace RAINBOWOBJECTHANDLERSRVLib;

[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public sealed class _IRainbowObjectHandlerEvents_SinkHelper : _IRainbowObjectHandlerEvents
{
    public _IRainbowObjectHandlerEvents_ProgressObjectTypeInformationEventHandler m_ProgressObjectTypeInformationDelegate;

    public _IRainbowObjectHandlerEvents_FinishedObjectTypeInformationEventHandler m_FinishedObjectTypeInformationDelegate;

    public _IRainbowObjectHandlerEvents_ProgressObjectTypeDescriptionEventHandler m_ProgressObjectTypeDescriptionDelegate;

    public _IRainbowObjectHandlerEvents_FinishedObjectTypeDescriptionEventHandler m_FinishedObjectTypeDescriptionDelegate;

    public _IRainbowObjectHandlerEvents_ReadObjectProcessEventHandler m_ReadObjectProcessDelegate;

    /// <summary>
    /// Set by the provider from Advise; zero means the helper has not been advised.
    /// </summary>
    public int m_dwCookie;

    public void ProgressObjectTypeInformation(int position, int count, string text)
    {
        if (m_ProgressObjectTypeInformationDelegate != null)
        {
            m_ProgressObjectTypeInformationDelegate(position, count, text);
        }
    }

    public void FinishedObjectTypeInformation(int result, string text, object data)
    {
        if (m_FinishedObjectTypeInformationDelegate != null)
        {
            m_FinishedObjectTypeInformationDelegate(result, text, data);
        }
    }

    public void ProgressObjectTypeDescription(int position, int count)
    {
        if (m_ProgressObjectTypeDescriptionDelegate != null)
        {
            m_ProgressObjectTypeDescriptionDelegate(position, count);
        }
    }

    public void FinishedObjectTypeDescription(int result, string text, object data)
    {
        if (m_FinishedObjectTypeDescriptionDelegate != null)
        {
            m_FinishedObjectTypeDescriptionDelegate(result, text, data);
        }
    }

    public void ReadObjectProcess(string name, string text)
    {
        if (m_ReadObjectProcessDelegate != null)
        {
            m_ReadObjectProcessDelegate(name, text);
        }
    }

    /// <summary>
    /// Only this assembly can create helpers; each starts with a zero cookie and no delegates, so a
    /// helper that has not been wired ignores every call.
    /// </summary>
    internal _IRainbowObjectHandlerEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_ProgressObjectTypeInformationDelegate = null;
        m_FinishedObjectTypeInformationDelegate = null;
        m_ProgressObjectTypeDescriptionDelegate = null;
        m_FinishedObjectTypeDescriptionDelegate = null;
        m_ReadObjectProcessDelegate = null;
    }
}
