using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the Identification event of a RAINBOWAPPLICATIONSRVLib._IRainbowHMIEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowHMIEvents_IdentificationEventHandler();
}
