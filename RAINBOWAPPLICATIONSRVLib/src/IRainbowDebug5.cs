/*
 * Declares a dual COM interface that extends IRainbowDebug4 with two controller calls. Callers can
 * reach the server through the vtable or through IDispatch using the DispIds given here. The first
 * ten members hide the same-named base members with `new`. A managed COM interface must list
 * inherited methods again so that its vtable slots match the native interface in order.
 * GetControllerInfo and SetControllerMode are the only additions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWAPPLICATIONSRVLib;

/// <summary>
/// ComImport with this GUID binds the declaration to an existing COM interface, so the GUID and the
/// order of members must match the server exactly, or early-bound calls land in the wrong slot.
/// </summary>
[ComImport]
[Guid("26F6C56F-5032-495A-AC52-9D4385A9F579")]
[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
public interface IRainbowDebug5 : IRainbowDebug4
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    new void SetInterface([In][MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetData([In] int Address, [In] int Length);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    new void SetData([In] int Address, [In][MarshalAs(UnmanagedType.BStr)] string Data);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    new void HardwareTestStart();

    /// <summary>
    /// Result crosses as an in/out VARIANT, so the server can replace whatever the caller put in
    /// it; Timeout is 0 when omitted.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string HardwareTestFunction([In] int Command, [In][MarshalAs(UnmanagedType.BStr)] string reqData, [In][Out][Optional][MarshalAs(UnmanagedType.Struct)] ref object Result, [In] int Timeout = 0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    new short ChangeSecurityID([In][MarshalAs(UnmanagedType.BStr)] string uuidCurrent, [In][MarshalAs(UnmanagedType.BStr)] string uuidNew);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    new void ModuleInitTestStep([In] short CID, [In] short TestStep, [In][MarshalAs(UnmanagedType.BStr)] string Blob);

    /// <summary>
    /// TestStep and Blob are both in/out VARIANTs that carry values back to the caller, alongside
    /// the short return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    new short ModuleGetTestResult([In] short CID, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object TestStep, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Blob);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    new short ChangeEncryptedSecurityID([In][MarshalAs(UnmanagedType.BStr)] string encryptedCurrentUuid, [In][MarshalAs(UnmanagedType.BStr)] string encryptedNewUuid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    new short CreateTraceFile([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] int PersistantType);

    /// <summary>
    /// DispId 11 follows straight after the last inherited DispId, 10, and the result arrives as an
    /// interface pointer wrapped as RainbowControllerInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    [return: MarshalAs(UnmanagedType.Interface)]
    RainbowControllerInfo GetControllerInfo();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    short SetControllerMode([In] short Mode);
}
