/*
 * Lets managed code walk a COM collection of trend configurations: Count gives its size, the
 * indexer fetches one item, and GetEnumerator makes foreach work.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace RAINBOWOBJECTHANDLERSRVLib {
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2C4689A5-05C8-4906-90FD-D06A25914269")]
	public class RainbowArchiveTrendConfigurationCollectionClass : IRainbowArchiveTrendConfigurationCollection, RainbowArchiveTrendConfigurationCollection, IEnumerable {
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public extern virtual IEnumerator GetEnumerator();

		[DispId(1)]
		public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(0)]
		public virtual extern RainbowArchiveTrendConfiguration this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
