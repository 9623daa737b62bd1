using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Represents the method that will handle the ReadProgress event of a RAINBOWAPPLICATIONSRVLib._IRainbowChangeLogEvents
    /// instance.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IRainbowChangeLogEvents_ReadProgressEventHandler([In] [MarshalAs(UnmanagedType.Interface)] RainbowChangeLogEntry Entry, [In] int Index);
}
