/*
 * This class is a managed wrapper for a COM class. Its attributes bind it to that class by GUID,
 * so creating it activates the registered COM object. Every method and event is extern, so the
 * runtime forwards each call to that object instead of running managed code. Text arguments and
 * results are marshaled as BSTR strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWUSBSRVLib
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7F0CED54-9C79-4657-9ECD-295324FF361B")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("RAINBOWUSBSRVLib.IRainbowProtocolTransferEventDisp\0RAINBOWUSBSRVLib.IRainbowProtocolTransferEvent\0\0")]
	public class RainbowUSBClass : IRainbowUsbConfiguration, RainbowUSB, IRainbowProtocolTransferEventDisp_Event, IRainbowProtocolTransfer, IRainbowProtocolTransferSync
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern int GetStatus();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Start();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Stop();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Cancel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void Send([In][MarshalAs(UnmanagedType.BStr)]string Info, [In][MarshalAs(UnmanagedType.BStr)]string Data);

		/// <summary>
		/// C# compiles optional defaults into each call site, so changing "|" or 0 here affects
		/// only callers that are rebuilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string Receive([In][MarshalAs(UnmanagedType.BStr)]string Separator = "|", [In]int Timeout = 0);

		/// <summary>
		/// Data is marshaled as a VARIANT by reference, so the caller passes in a value of any type
		/// and may get a replaced one back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string SendRecv([In][MarshalAs(UnmanagedType.BStr)]string SendInfo, [In][Out][MarshalAs(UnmanagedType.Struct)]ref object Data, [In]int Timeout = 0);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string QueryDeviceIds([In][MarshalAs(UnmanagedType.BStr)]string Separator = ";");

		/// <summary>
		/// Info and Data are passed by reference as single bytes, so the native side receives their
		/// addresses; their lengths travel as separate integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendData([In]int Infolen, [In] ref byte Info, [In]int Datalen, [In] ref byte Data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int RecvData([In]int Infolen, out byte Info, [In]int Datalen, out byte Data, [In]int Timeout = 0);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LockTransfer();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlockTransfer();

		/// <summary>
		/// Adding or removing a handler for either event goes through COM interop rather than a
		/// managed delegate field.
		/// </summary>
		public virtual extern event IRainbowProtocolTransferEventDisp_StatusDispEventHandler StatusDisp;

		public virtual extern event IRainbowProtocolTransferEventDisp_RecvDataDispEventHandler RecvDataDisp;
	}
}
