/*
 * Declares the managed view of a COM configuration object: it holds string and integer settings
 * and has methods to connect, disconnect, query the connection and cancel. Each member is
 * implemented by the runtime as a call into the COM object, not in managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RAINBOWCOMHANDLERLib
{
    /// <summary>
    /// Dual interface; calls are made through the dispatch IDs given on each member.
    /// </summary>
    [ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("30FE3AF1-254E-4EA5-92CA-3B3F86AB1630")]
	public interface IRainbowComConfiguration
	{
		/// <summary>
		/// The string is passed as a BSTR in both directions.
		/// </summary>
		[DispId(1)]
		string InterfaceType { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(2)]
		int TargetType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(3)]
		string InterfaceParameter { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// The C# compiler fills in the default at the call site, so Connect() sends true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId( 4)]
		void Connect([In] bool Async = true);

		/// <summary>
		/// Omitting the argument sends true, as with Connect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Disconnect([In] bool Force = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool IsConnected();

        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void Cancel();
	}
}
