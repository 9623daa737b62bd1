/*
 * Declares a managed wrapper class for a native COM control, which the runtime creates from the
 * class GUID. It has no managed bodies: each extern method is forwarded to the native object
 * through the interfaces the class implements, matched by dispatch ID. Each event subscription is
 * hooked to the object's source event interface. All scale state lives in the native object.
 * Values cross the boundary as primitives, with window and device handles carried as 32-bit ints.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TrView20Lib;

namespace TrView20Lib
{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so callers reach these
	/// members through the implemented interfaces. The null-separated string in ComSourceInterfaces
	/// names the single event source interface.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DF4FCD8D-755D-11D2-ADDC-00E029122308")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ComSourceInterfaces("TrView20Lib._DScaleEvents\0\0")]
	public class ScaleClass : _DScale, Scale, _DScaleEvents_Event
	{
		/// <summary>
		/// -550 is the standard OLE dispatch ID for Refresh, so containers can call it without
		/// knowing the control's own IDs.
		/// </summary>
		[DispId(-550)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void Refresh();

		/// <summary>
		/// Maps a value to a point for the given window: the coordinates come back through pX and
		/// pY, and the bool reports the result.
		/// </summary>
		[DispId(12001)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool CalculateScalePoint([ComAliasName("stdole.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);

		/// <summary>
		/// Does the reverse of CalculateScalePoint: pixel coordinates go in and the value comes
		/// back through pValue, with the bool as the outcome.
		/// </summary>
		[DispId(12002)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool CalculateScaleValue([ComAliasName("stdole.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);

		[DispId(12003)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);

		/// <summary>
		/// Splits one double into seven short fields through ref parameters, the same fields
		/// MakeTimeValue takes in.
		/// </summary>
		[DispId(12004)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);

		[DispId(12005)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern string FormatDataString(double Value);

		/// <summary>
		/// Returns a short, the same type that RestoreScale takes as SaveScaleID.
		/// </summary>
		[DispId(12006)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern short SaveScale();

		/// <summary>
		/// DeleteStack is passed as an int rather than a bool, so callers supply a numeric flag.
		/// </summary>
		[DispId(12007)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool RestoreScale(short SaveScaleID, int DeleteStack);

		[DispId(12008)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void CallUserDialog();

		[DispId(12009)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void SetLicense([MarshalAs(UnmanagedType.BStr)] string License);

		/// <summary>
		/// Returns a handle as an int in OLE_HANDLE form, the same form in which NewCursor is
		/// passed.
		/// </summary>
		[DispId(12019)]
		[return: ComAliasName("stdole.OLE_HANDLE")]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int SetCursor(enumScaleCursor CursorIndex, [ComAliasName("stdole.OLE_HANDLE")] int NewCursor);

		/// <summary>
		/// Draws onto a caller-supplied device context inside the given rectangle, so printing does
		/// not go through the control's own window.
		/// </summary>
		[DispId(12014)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void PrintScale([ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height);

		/// <summary>
		/// -552 is the standard OLE dispatch ID for AboutBox.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void AboutBox();

		[DispId(12017)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern double OLETimeToTVTime(double OLETime);

		[DispId(12018)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern double TVTimeToOLETime(double TVTime);

		/// <summary>
		/// bEnable is an int flag. IsCustomEventEnabled queries the same enumCustomScaleEvent IDs.
		/// </summary>
		[DispId(12015)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool EnableCustomEvent(enumCustomScaleEvent EventID, int bEnable);

		[DispId(12016)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern bool IsCustomEventEnabled(enumCustomScaleEvent EventID);

		/// <summary>
		/// Extern events: adding or removing a handler subscribes or unsubscribes through the COM
		/// event source, not through a managed delegate field.
		/// </summary>
		public virtual extern event _DScaleEvents_ClickEventHandler Click;

		public virtual extern event _DScaleEvents_DblClickEventHandler DblClick;

		public virtual extern event _DScaleEvents_ErrorEventHandler Error;

		public virtual extern event _DScaleEvents_KeyDownEventHandler KeyDown;

		public virtual extern event _DScaleEvents_KeyPressEventHandler KeyPress;

		public virtual extern event _DScaleEvents_KeyUpEventHandler KeyUp;

		public virtual extern event _DScaleEvents_MouseDownEventHandler MouseDown;

		public virtual extern event _DScaleEvents_MouseMoveEventHandler MouseMove;

		public virtual extern event _DScaleEvents_MouseUpEventHandler MouseUp;

		public virtual extern event _DScaleEvents_ScaleColorChangedEventHandler ScaleColorChanged;

		public virtual extern event _DScaleEvents_TimeFormatChangedEventHandler TimeFormatChanged;

		public virtual extern event _DScaleEvents_ScaleRangeChangedEventHandler ScaleRangeChanged;

		public virtual extern event _DScaleEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;

		public virtual extern event _DScaleEvents_FormatScaleTextEventHandler FormatScaleText;

		public virtual extern event _DScaleEvents_ActualRangeChangeEventHandler ActualRangeChange;
	}
}
