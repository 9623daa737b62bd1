using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     This is the interface containing the event handler and global methods of
    //     the rainbow loader class.
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D52CBF72-0012-43A9-8878-5188F083ECC5")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowLoaderEvents
    {
        /// <summary>
        /// Load progress event handler.
        /// </summary>
        /// <param name="Progress">Progress in percent.</param>
        /// <param name="Kind">Kind of activity either nothing or Flash.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void LoadProgress([In] int Progress, [In] [MarshalAs(UnmanagedType.BStr)] string Kind);

        /// <summary>
        /// Load finished event handler.
        /// </summary>
        /// <param name="Result">Result code.</param>
        /// <param name="ErrorText">Text description of error.</param>
        /// <param name="Kind">Kind of activity either nothing or Flash.</param>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFinished([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText, [In] [MarshalAs(UnmanagedType.BStr)] string Kind);
    }
}
