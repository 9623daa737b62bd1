/*
 * Exposes a COM archive configuration object as one busy check and five read-only getters; each
 * member is bound by DispId and forwarded to the server when called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWOBJECTHANDLERSRVLib {
	/// <summary>
	/// Wrapper for the configuration object returned by
	/// RainbowArchiveMultipleClass.GetConfiguration.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("79AB8353-4C4B-4370-9CF9-7958846882F6")]
	public class RainbowArchiveConfigurationClass : IRainbowArchiveConfiguration, RainbowArchiveConfiguration {
		/// <summary>
		/// Callers can poll this before reading the properties below.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsBusy();

		[DispId(2)]
		public virtual extern int MultipleState { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(3)]
		public virtual extern short MultipleEntries { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Returned as a VARIANT, so its runtime type is set by the server; check it before
		/// casting.
		/// </summary>
		[DispId(4)]
		public virtual extern object MultipleObjects { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

		[DispId(5)]
		public virtual extern int Percentage { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Also a VARIANT, like MultipleObjects.
		/// </summary>
		[DispId(6)]
		public virtual extern object SingleObjects { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
	}
	
}
