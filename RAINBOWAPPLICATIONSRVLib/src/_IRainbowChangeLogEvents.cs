/*
 * Callback interface for reading change-log entries: a start notice carries a number, progress
 * carries an entry and an index, and the finish carries a result and error text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// The interface binds through IDispatch, so DispId values 1 to 3, not member order, tie each
    /// callback to its source.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("7BBD7813-D61A-4F04-9E31-1714ACC6251A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowChangeLogEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ReadStarted([In] int Number);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadProgress([In] [MarshalAs(UnmanagedType.Interface)] RainbowChangeLogEntry Entry, [In] int Index);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadFinished([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);
    }
}
