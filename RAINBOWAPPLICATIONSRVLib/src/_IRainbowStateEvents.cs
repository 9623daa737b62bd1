using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     Diese Klasse wird benötigt um Statusänderungen des Online Targets empfangen
    //     zu können. Außerdem wird über diese Schnittstelle eine generelle Fehlermeldung
    //     empfangen.
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("5A70087F-DDDD-4332-B973-2079CADFA7B7")]
    public interface _IRainbowStateEvents
    {
        // Summary:
        //     Statusänderungs Event Handler, erhält Referenz auf Statusinfo.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Changed([In] [MarshalAs(UnmanagedType.Interface)] RainbowStateInfo Info);

        // Summary:
        //     Fehlermeldung Event Handler.
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Error([In] int Result, [In] [MarshalAs(UnmanagedType.BStr)] string ErrorText);
    }
}
