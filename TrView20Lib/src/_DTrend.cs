/*
 * Declares the late-bound automation interface of a trend-chart control, through which managed
 * code reads and writes per-scale and per-curve settings, moves curve data in and out, and calls
 * the control's utility methods. Every call on the interface goes through IDispatch::Invoke using
 * the member's DispId. The control's indexed properties appear as get_/set_ method pairs that
 * share one DispId. The scale and curve members take an index from an enum, so the same property
 * can be set separately for each scale or curve.
 */
namespace TrView20Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid identifies the interface when the runtime queries the COM object for it, and
	/// ComImport means the runtime only forwards calls. Because the interface type is
	/// InterfaceIsIDispatch, each member is reached by its DispId rather than by its position.
	/// Reordering members is harmless, but changing a DispId redirects the call to a different
	/// member of the control.
	/// </summary>
	[Guid("DF4FCD8F-755D-11D2-ADDC-00E029122308"), ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DTrend
	{
		/// <summary>
		/// The value -550 is the standard stock DispId DISPID_REFRESH, so this calls the control's
		/// stock Refresh method rather than a custom member.
		/// </summary>
		[DispId(-550)]
		void Refresh();
		/// <summary>
		/// The OLE_COLOR alias records the type library type only and does not change marshaling,
		/// so the color moves as a plain 32-bit unsigned integer.
		/// </summary>
		[return: ComAliasName("stdole.OLE_COLOR")]
		[DispId(0x520a)]
		uint get_YScForeColor(enumYScaleNumber ScaleNumber);
		/// <summary>
		/// The setter shares DispId 0x520a with its getter, and Invoke tells them apart by the
		/// property-put flag. C# cannot declare a non-default property with an index argument,
		/// which is why the pair appears as two methods.
		/// </summary>
		[DispId(0x520a)]
		void set_YScForeColor(enumYScaleNumber ScaleNumber, [In, ComAliasName("stdole.OLE_COLOR")] uint p1);
		/// <summary>
		/// The minimum, maximum and resolution of a Y scale are three independent indexed doubles,
		/// each with its own DispId. The interface sets no order between them and does not check
		/// them against one another.
		/// </summary>
		[DispId(0x520b)]
		double get_YScRangeMin(enumYScaleNumber ScaleNumber);
		[DispId(0x520b)]
		void set_YScRangeMin(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x520c)]
		double get_YScRangeMax(enumYScaleNumber ScaleNumber);
		[DispId(0x520c)]
		void set_YScRangeMax(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x520d)]
		double get_YScRangeRes(enumYScaleNumber ScaleNumber);
		[DispId(0x520d)]
		void set_YScRangeRes(enumYScaleNumber ScaleNumber, double p1);
		/// <summary>
		/// These two DispIds are separate from RangeMin/RangeMax, so writing one pair leaves the
		/// other untouched at this layer.
		/// </summary>
		[DispId(0x520e)]
		double get_YScActualRangeMin(enumYScaleNumber ScaleNumber);
		[DispId(0x520e)]
		void set_YScActualRangeMin(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x520f)]
		double get_YScActualRangeMax(enumYScaleNumber ScaleNumber);
		[DispId(0x520f)]
		void set_YScActualRangeMax(enumYScaleNumber ScaleNumber, double p1);
		/// <summary>
		/// The data range is described by three properties: a minimum, a maximum and a separate
		/// enabled flag under DispId 0x5212.
		/// </summary>
		[DispId(0x5210)]
		double get_YScDataRangeMin(enumYScaleNumber ScaleNumber);
		[DispId(0x5210)]
		void set_YScDataRangeMin(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x5211)]
		double get_YScDataRangeMax(enumYScaleNumber ScaleNumber);
		[DispId(0x5211)]
		void set_YScDataRangeMax(enumYScaleNumber ScaleNumber, double p1);
		/// <summary>
		/// The getter returns bool, but the setter takes an int. Callers therefore pass the flag as
		/// an integer, and the same pattern repeats for every boolean-valued property below.
		/// </summary>
		[DispId(0x5212)]
		bool get_YScDataRangeEnabled(enumYScaleNumber ScaleNumber);
		[DispId(0x5212)]
		void set_YScDataRangeEnabled(enumYScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// The default group and column use the same enum types as the Group and Column arguments
		/// of YScSetPosition.
		/// </summary>
		[DispId(0x5213)]
		enumScaleGroupNumber get_YScDefaultGroup(enumYScaleNumber ScaleNumber);
		[DispId(0x5213)]
		void set_YScDefaultGroup(enumYScaleNumber ScaleNumber, enumScaleGroupNumber p1);
		[DispId(0x5214)]
		enumScaleColumnNumber get_YScDefaultColumn(enumYScaleNumber ScaleNumber);
		[DispId(0x5214)]
		void set_YScDefaultColumn(enumYScaleNumber ScaleNumber, enumScaleColumnNumber p1);
		[DispId(0x5215)]
		bool get_YScEnabled(enumYScaleNumber ScaleNumber);
		[DispId(0x5215)]
		void set_YScEnabled(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x5216)]
		bool get_YScVisible(enumYScaleNumber ScaleNumber);
		[DispId(0x5216)]
		void set_YScVisible(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x5217)]
		bool get_YScLogarithmic(enumYScaleNumber ScaleNumber);
		[DispId(0x5217)]
		void set_YScLogarithmic(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x5218)]
		bool get_YScMoveOnly(enumYScaleNumber ScaleNumber);
		[DispId(0x5218)]
		void set_YScMoveOnly(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x5219)]
		bool get_YScInteractive(enumYScaleNumber ScaleNumber);
		[DispId(0x5219)]
		void set_YScInteractive(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x521a)]
		bool get_YScXBaseEnabled(enumYScaleNumber ScaleNumber);
		[DispId(0x521a)]
		void set_YScXBaseEnabled(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x521b)]
		bool get_YScUserDialogEnabled(enumYScaleNumber ScaleNumber);
		[DispId(0x521b)]
		void set_YScUserDialogEnabled(enumYScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// Although the name echoes YScForeColor, this getter returns bool, not a uint color. It is
		/// a flag, distinct from the color itself.
		/// </summary>
		[DispId(0x521c)]
		bool get_YScDlgForeColor(enumYScaleNumber ScaleNumber);
		[DispId(0x521c)]
		void set_YScDlgForeColor(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x521d)]
		bool get_YScDlgLogarithmic(enumYScaleNumber ScaleNumber);
		[DispId(0x521d)]
		void set_YScDlgLogarithmic(enumYScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// The text is marshaled as a BSTR in both directions. The getter's return and the setter's
		/// argument are converted between a .NET string and a COM BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x521e)]
		string get_CurveText(enumCurveNumber CurveNumber);
		[DispId(0x521e)]
		void set_CurveText(enumCurveNumber CurveNumber, [In, MarshalAs(UnmanagedType.BStr)] string p1);
		[DispId(0x521f)]
		[return: ComAliasName("stdole.OLE_COLOR")]
		uint get_CurveColor(enumCurveNumber CurveNumber);
		[DispId(0x521f)]
		void set_CurveColor(enumCurveNumber CurveNumber, [In, ComAliasName("stdole.OLE_COLOR")] uint p1);
		[DispId(0x5220)]
		double get_CurveAuxLine1(enumCurveNumber CurveNumber);
		[DispId(0x5220)]
		void set_CurveAuxLine1(enumCurveNumber CurveNumber, double p1);
		[DispId(0x5221)]
		double get_CurveAuxLine2(enumCurveNumber CurveNumber);
		[DispId(0x5221)]
		void set_CurveAuxLine2(enumCurveNumber CurveNumber, double p1);
		[DispId(0x5222)]
		double get_CurveSymbolFactor(enumCurveNumber CurveNumber);
		[DispId(0x5222)]
		void set_CurveSymbolFactor(enumCurveNumber CurveNumber, double p1);
		/// <summary>
		/// This is a per-curve int that is set and read independently of the data-transfer methods
		/// further down.
		/// </summary>
		[DispId(0x5223)]
		int get_CurveMaxDataSets(enumCurveNumber CurveNumber);
		[DispId(0x5223)]
		void set_CurveMaxDataSets(enumCurveNumber CurveNumber, int p1);
		/// <summary>
		/// CurveXValue, CurveYValue and CurveError are single per-curve values, each with its own
		/// DispId. They are separate from the bulk arrays moved by AddXData and AddYData.
		/// </summary>
		[DispId(0x5224)]
		double get_CurveXValue(enumCurveNumber CurveNumber);
		[DispId(0x5224)]
		void set_CurveXValue(enumCurveNumber CurveNumber, double p1);
		[DispId(0x5225)]
		double get_CurveYValue(enumCurveNumber CurveNumber);
		[DispId(0x5225)]
		void set_CurveYValue(enumCurveNumber CurveNumber, double p1);
		[DispId(0x5226)]
		int get_CurveError(enumCurveNumber CurveNumber);
		[DispId(0x5226)]
		void set_CurveError(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5227)]
		bool get_CurveVisible(enumCurveNumber CurveNumber);
		[DispId(0x5227)]
		void set_CurveVisible(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5228)]
		bool get_CurveAuxLinesVisible(enumCurveNumber CurveNumber);
		[DispId(0x5228)]
		void set_CurveAuxLinesVisible(enumCurveNumber CurveNumber, int p1);
		/// <summary>
		/// Assigns a curve to one Y scale through the enumYScaleNumber index used by all the YSc*
		/// members. CurveRelatedXScale does the same for the X side.
		/// </summary>
		[DispId(0x5229)]
		enumYScaleNumber get_CurveRelatedYScale(enumCurveNumber CurveNumber);
		[DispId(0x5229)]
		void set_CurveRelatedYScale(enumCurveNumber CurveNumber, enumYScaleNumber p1);
		/// <summary>
		/// The line width is a 16-bit short, so values outside the short range cannot be passed.
		/// </summary>
		[DispId(0x522a)]
		short get_CurveLineWidth(enumCurveNumber CurveNumber);
		[DispId(0x522a)]
		void set_CurveLineWidth(enumCurveNumber CurveNumber, short p1);
		[DispId(0x522b)]
		enumSymbolNumber get_CurveSymbol(enumCurveNumber CurveNumber);
		[DispId(0x522b)]
		void set_CurveSymbol(enumCurveNumber CurveNumber, enumSymbolNumber p1);
		[DispId(0x522c)]
		bool get_CurveDispRangeComp(enumCurveNumber CurveNumber);
		[DispId(0x522c)]
		void set_CurveDispRangeComp(enumCurveNumber CurveNumber, int p1);
		[DispId(0x522d)]
		bool get_CurveDispAverageComp(enumCurveNumber CurveNumber);
		[DispId(0x522d)]
		void set_CurveDispAverageComp(enumCurveNumber CurveNumber, int p1);
		[DispId(0x522e)]
		enumCurveRangeFillStyle get_CurveRangeFillStyle(enumCurveNumber CurveNumber);
		[DispId(0x522e)]
		void set_CurveRangeFillStyle(enumCurveNumber CurveNumber, enumCurveRangeFillStyle p1);
		[DispId(0x522f)]
		bool get_CurveUserDialogEnabled(enumCurveNumber CurveNumber);
		[DispId(0x522f)]
		void set_CurveUserDialogEnabled(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5230)]
		bool get_CurveDlgVisible(enumCurveNumber CurveNumber);
		[DispId(0x5230)]
		void set_CurveDlgVisible(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5231)]
		bool get_CurveDlgAuxLine1(enumCurveNumber CurveNumber);
		[DispId(0x5231)]
		void set_CurveDlgAuxLine1(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5232)]
		bool get_CurveDlgAuxLine2(enumCurveNumber CurveNumber);
		[DispId(0x5232)]
		void set_CurveDlgAuxLine2(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5233)]
		bool get_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber);
		[DispId(0x5233)]
		void set_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5234)]
		bool get_CurveDlgSymbol(enumCurveNumber CurveNumber);
		[DispId(0x5234)]
		void set_CurveDlgSymbol(enumCurveNumber CurveNumber, int p1);
		[DispId(0x5235)]
		bool get_CurveDlgColor(enumCurveNumber CurveNumber);
		[DispId(0x5235)]
		void set_CurveDlgColor(enumCurveNumber CurveNumber, int p1);
		/// <summary>
		/// YScGetPosition reports the position as four shorts through ref parameters, while
		/// YScSetPosition takes enum values for group, column and row. Both return a bool result
		/// from the control. The setter also takes an int flag, CheckScalePositions.
		/// </summary>
		[DispId(0x55f0)]
		bool YScGetPosition(enumYScaleNumber ScaleNumber, ref short pGroup, ref short pColumn, ref short pRow, ref short pSize);
		[DispId(0x55f1)]
		bool YScSetPosition(enumYScaleNumber ScaleNumber, enumScaleGroupNumber Group, enumScaleColumnNumber Column, enumScaleRowNumber Row, short Size, int CheckScalePositions);
		/// <summary>
		/// The X values are passed by reference to their first double, together with an explicit
		/// DataCount, and the control returns an int.
		/// </summary>
		[DispId(0x55f2)]
		int AddXData(enumCurveNumber CurveNumber, ref double pXValues, int DataCount);
		/// <summary>
		/// Errors are passed by reference alongside the Y values. The int bAddErrors flag travels
		/// with them, and DataCount gives the number of entries.
		/// </summary>
		[DispId(0x55f3)]
		int AddYData(enumCurveNumber CurveNumber, ref double pYValues, ref int pErrors, int bAddErrors, int DataCount);
		/// <summary>
		/// DeleteData takes only a curve index and returns nothing, so it reports no status to the
		/// caller.
		/// </summary>
		[DispId(0x55f4)]
		void DeleteData(enumCurveNumber CurveNumber);
		/// <summary>
		/// X and Y counts are read through separate calls, because the X and Y data are added,
		/// replaced and loaded through separate methods.
		/// </summary>
		[DispId(0x55f5)]
		int GetDataXCount(enumCurveNumber CurveNumber);
		[DispId(0x55f6)]
		int GetDataYCount(enumCurveNumber CurveNumber);
		/// <summary>
		/// FindFirstXValue searches by value with a Tolerance argument. FindNextXValue takes the
		/// same arguments plus an int Start, so a search can continue from a chosen index. The Y
		/// variants follow the same shape.
		/// </summary>
		[DispId(0x55f7)]
		int FindFirstXValue(enumCurveNumber CurveNumber, double XValue, double Tolerance);
		[DispId(0x55f8)]
		int FindNextXValue(enumCurveNumber CurveNumber, int Start, double XValue, double Tolerance);
		[DispId(0x55f9)]
		int FindFirstYValue(enumCurveNumber CurveNumber, double YValue, double Tolerance);
		[DispId(0x55fa)]
		int FindNextYValue(enumCurveNumber CurveNumber, int Start, double YValue, double Tolerance);
		/// <summary>
		/// GetXData and GetYData take a Start index and DataCount and write into by-reference
		/// buffers. GetYData also uses a bGetErrors int flag to select whether the error values are
		/// returned.
		/// </summary>
		[DispId(0x55fb)]
		int GetXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);
		[DispId(0x55fc)]
		int GetYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, int bGetErrors, int DataCount);
		/// <summary>
		/// ReplaceXData and ReplaceYData mirror GetXData and GetYData but send values to the
		/// control starting at Start. ReplaceYData takes a bAddErrors flag like AddYData.
		/// </summary>
		[DispId(0x55fd)]
		int ReplaceXData(enumCurveNumber CurveNumber, int Start, ref double pXValues, int DataCount);
		[DispId(0x55fe)]
		int ReplaceYData(enumCurveNumber CurveNumber, int Start, ref double pYValues, ref int pErrors, int bAddErrors, int DataCount);
		/// <summary>
		/// Returns all four extremes through ref doubles in one call, plus a bool result.
		/// </summary>
		[DispId(0x55ff)]
		bool GetDataRange(enumCurveNumber CurveNumber, ref double pXMin, ref double pXMax, ref double pYMin, ref double pYMax);
		/// <summary>
		/// The file handle is an OLE_HANDLE carried as a 32-bit int and marked [In]. X and Y data
		/// are loaded and saved through four separate calls on the same handle type.
		/// </summary>
		[DispId(0x5600)]
		int LoadXData(enumCurveNumber CurveNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int FileHandle);
		[DispId(0x5601)]
		int LoadYData(enumCurveNumber CurveNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int FileHandle);
		[DispId(0x5602)]
		int SaveXData(enumCurveNumber CurveNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int FileHandle);
		[DispId(0x5603)]
		int SaveYData(enumCurveNumber CurveNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int FileHandle);
		[DispId(0x5604)]
		void CreateTestdata(int TestdataSize);
		[DispId(0x5605)]
		void DefineCurveSymbol(enumCurveNumber CurveNumber, ref int pXPoints, ref int pYPoints, ref int pNrPoints, int nrLines);
		[DispId(0x5608)]
		double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);
		[DispId(0x5609)]
		bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);
		[DispId(0x560b)]
		bool GetRulerPos(ref enumRulerStyle RulerStyle, ref int pX, ref int pY);
		[DispId(0x560c)]
		bool SetRulerPos(enumRulerStyle RulerStyle, int X, int Y);
		[DispId(0x560d)]
		void GetTrendWindow(ref int Left, ref int Top, ref int Width, ref int Height);
		[DispId(0x560e)]
		short SaveTrend();
		[DispId(0x560f)]
		bool RestoreTrend(short SaveTrendID, int DeleteStack);
		[DispId(0x5610)]
		void PrintTrend([ComAliasName("stdole.OLE_HANDLE"), In] int hDC, int Left, int Top, int Width, int Height, enumAngleValue Rotate, enumLegendStyle Legend);
		[DispId(0x5611)]
		void CallUserDialog();
		[DispId(0x5612)]
		void SetLicense([In, MarshalAs(UnmanagedType.BStr)] string License);
		[DispId(-552)]
		void AboutBox();
		[DispId(0x5236)]
		enumLineStyle get_CurveLineStyle(enumCurveNumber CurveNumber);
		[DispId(0x5236)]
		void set_CurveLineStyle(enumCurveNumber CurveNumber, enumLineStyle p1);
		/// <summary>
		/// The Y-scale auxiliary lines are configured through start, step, count, width, style and
		/// color properties, each indexed by the Y scale.
		/// </summary>
		[DispId(0x5237)]
		double get_YScAuxLinesStart(enumYScaleNumber ScaleNumber);
		[DispId(0x5237)]
		void set_YScAuxLinesStart(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x5238)]
		double get_YScAuxLinesStep(enumYScaleNumber ScaleNumber);
		[DispId(0x5238)]
		void set_YScAuxLinesStep(enumYScaleNumber ScaleNumber, double p1);
		[DispId(0x5239)]
		int get_YScAuxLinesNumber(enumYScaleNumber ScaleNumber);
		[DispId(0x5239)]
		void set_YScAuxLinesNumber(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x523a)]
		short get_YScAuxLinesWidth(enumYScaleNumber ScaleNumber);
		[DispId(0x523a)]
		void set_YScAuxLinesWidth(enumYScaleNumber ScaleNumber, short p1);
		[DispId(0x523b)]
		enumLineStyle get_YScAuxLinesStyle(enumYScaleNumber ScaleNumber);
		[DispId(0x523b)]
		void set_YScAuxLinesStyle(enumYScaleNumber ScaleNumber, enumLineStyle p1);
		[return: ComAliasName("stdole.OLE_COLOR")]
		[DispId(0x523c)]
		uint get_YScAuxLinesColor(enumYScaleNumber ScaleNumber);
		[DispId(0x523c)]
		void set_YScAuxLinesColor(enumYScaleNumber ScaleNumber, [In, ComAliasName("stdole.OLE_COLOR")] uint p1);
		[DispId(0x523d)]
		enumDataScaleType get_YScScaleType(enumYScaleNumber ScaleNumber);
		[DispId(0x523d)]
		void set_YScScaleType(enumYScaleNumber ScaleNumber, enumDataScaleType p1);
		/// <summary>
		/// Follows the bool-getter, int-setter pattern used elsewhere in the interface.
		/// </summary>
		[DispId(0x523e)]
		bool get_YScModulo360Degrees(enumYScaleNumber ScaleNumber);
		[DispId(0x523e)]
		void set_YScModulo360Degrees(enumYScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// Converts between an OLE Automation date double and the control's own double time value.
		/// TVTimeToOLETime goes the other way.
		/// </summary>
		[DispId(0x5626)]
		double OLETimeToTVTime(double OLETime);
		[DispId(0x5627)]
		double TVTimeToOLETime(double TVTime);
		/// <summary>
		/// The SA variants take object parameters marshaled as UnmanagedType.Struct, which sends
		/// them as a COM VARIANT. An array is therefore passed as a VARIANT rather than by
		/// reference to its first element.
		/// </summary>
		[DispId(0x5614)]
		int AddXDataSA(enumCurveNumber CurveNumber, [In, MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);
		[DispId(0x5615)]
		int AddYDataSA(enumCurveNumber CurveNumber, [In, MarshalAs(UnmanagedType.Struct)] object YValues, [In, MarshalAs(UnmanagedType.Struct)] object Errors, int bAddErrors, int DataCount);
		/// <summary>
		/// The buffer is an In/Out VARIANT passed by ref. The caller hands over an object, and the
		/// control may replace it with the data it returns.
		/// </summary>
		[DispId(0x5616)]
		int GetXDataSA(enumCurveNumber CurveNumber, int Start, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pXValues, int DataCount);
		[DispId(0x5617)]
		int GetYDataSA(enumCurveNumber CurveNumber, int Start, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pYValues, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object pErrors, int bGetErrors, int DataCount);
		[DispId(0x5618)]
		int ReplaceXDataSA(enumCurveNumber CurveNumber, int Start, [In, MarshalAs(UnmanagedType.Struct)] object XValues, int DataCount);
		[DispId(0x5619)]
		int ReplaceYDataSA(enumCurveNumber CurveNumber, int Start, [In, MarshalAs(UnmanagedType.Struct)] object YValues, [In, MarshalAs(UnmanagedType.Struct)] object Errors, int bAddErrors, int DataCount);
		/// <summary>
		/// SymbolStep is an int per curve, separate from CurveSymbol and CurveSymbolFactor.
		/// </summary>
		[DispId(0x523f)]
		int get_CurveSymbolStep(enumCurveNumber CurveNumber);
		[DispId(0x523f)]
		void set_CurveSymbolStep(enumCurveNumber CurveNumber, int p1);
		/// <summary>
		/// The X-scale auxiliary-line properties follow the same pattern as the Y-scale ones, but
		/// they are indexed by enumXScaleNumber and use their own DispIds.
		/// </summary>
		[DispId(0x5240)]
		double get_XScAuxLinesStart(enumXScaleNumber ScaleNumber);
		[DispId(0x5240)]
		void set_XScAuxLinesStart(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x5241)]
		double get_XScAuxLinesStep(enumXScaleNumber ScaleNumber);
		[DispId(0x5241)]
		void set_XScAuxLinesStep(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x5242)]
		int get_XScAuxLinesNumber(enumXScaleNumber ScaleNumber);
		[DispId(0x5242)]
		void set_XScAuxLinesNumber(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5243)]
		short get_XScAuxLinesWidth(enumXScaleNumber ScaleNumber);
		[DispId(0x5243)]
		void set_XScAuxLinesWidth(enumXScaleNumber ScaleNumber, short p1);
		[DispId(0x5244)]
		enumLineStyle get_XScAuxLinesStyle(enumXScaleNumber ScaleNumber);
		[DispId(0x5244)]
		void set_XScAuxLinesStyle(enumXScaleNumber ScaleNumber, enumLineStyle p1);
		[return: ComAliasName("stdole.OLE_COLOR")]
		[DispId(0x5245)]
		uint get_XScAuxLinesColor(enumXScaleNumber ScaleNumber);
		[DispId(0x5245)]
		void set_XScAuxLinesColor(enumXScaleNumber ScaleNumber, [In, ComAliasName("stdole.OLE_COLOR")] uint p1);
		/// <summary>
		/// Maps a scale value to pixel coordinates for the window given by hWnd. The result comes
		/// back through ref ints, and the bool reports the outcome. CalculateValue performs the
		/// reverse mapping from X and Y to a value.
		/// </summary>
		[DispId(0x561a)]
		bool YScCalculatePoint(enumYScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int hWnd, double Value, ref int pX, ref int pY);
		[DispId(0x561b)]
		bool YScCalculateValue(enumYScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int hWnd, int X, int Y, ref double pValue);
		/// <summary>
		/// Returns the value formatted by the control as a BSTR, according to the given Y scale.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x561c)]
		string YScFormatDataString(enumYScaleNumber ScaleNumber, double Value);
		[DispId(0x561d)]
		bool XScCalculatePoint(enumXScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int hWnd, double Value, ref int pX, ref int pY);
		[DispId(0x561e)]
		bool XScCalculateValue(enumXScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_HANDLE"), In] int hWnd, int X, int Y, ref double pValue);
		[DispId(0x561f)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string XScFormatDataString(enumXScaleNumber ScaleNumber, double Value);
		/// <summary>
		/// XScText is a per-X-scale BSTR property, handled like CurveText.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x5246)]
		string get_XScText(enumXScaleNumber ScaleNumber);
		[DispId(0x5246)]
		void set_XScText(enumXScaleNumber ScaleNumber, [In, MarshalAs(UnmanagedType.BStr)] string p1);
		[return: ComAliasName("stdole.OLE_COLOR")]
		[DispId(0x5247)]
		uint get_XScForeColor(enumXScaleNumber ScaleNumber);
		[DispId(0x5247)]
		void set_XScForeColor(enumXScaleNumber ScaleNumber, [In, ComAliasName("stdole.OLE_COLOR")] uint p1);
		/// <summary>
		/// The X-scale range, resolution, actual-range and data-range properties mirror the YSc
		/// members one for one, with their own DispIds.
		/// </summary>
		[DispId(0x5248)]
		double get_XScRangeMin(enumXScaleNumber ScaleNumber);
		[DispId(0x5248)]
		void set_XScRangeMin(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x5249)]
		double get_XScRangeMax(enumXScaleNumber ScaleNumber);
		[DispId(0x5249)]
		void set_XScRangeMax(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524a)]
		double get_XScRangeRes(enumXScaleNumber ScaleNumber);
		[DispId(0x524a)]
		void set_XScRangeRes(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524b)]
		double get_XScActualRangeMin(enumXScaleNumber ScaleNumber);
		[DispId(0x524b)]
		void set_XScActualRangeMin(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524c)]
		double get_XScActualRangeMax(enumXScaleNumber ScaleNumber);
		[DispId(0x524c)]
		void set_XScActualRangeMax(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524d)]
		double get_XScDataRangeMin(enumXScaleNumber ScaleNumber);
		[DispId(0x524d)]
		void set_XScDataRangeMin(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524e)]
		double get_XScDataRangeMax(enumXScaleNumber ScaleNumber);
		[DispId(0x524e)]
		void set_XScDataRangeMax(enumXScaleNumber ScaleNumber, double p1);
		[DispId(0x524f)]
		bool get_XScDataRangeEnabled(enumXScaleNumber ScaleNumber);
		[DispId(0x524f)]
		void set_XScDataRangeEnabled(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5250)]
		bool get_XScInteractive(enumXScaleNumber ScaleNumber);
		[DispId(0x5250)]
		void set_XScInteractive(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5251)]
		bool get_XScLogarithmic(enumXScaleNumber ScaleNumber);
		[DispId(0x5251)]
		void set_XScLogarithmic(enumXScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// AbsoluteTime is a per-X-scale flag, with a matching Dlg flag under DispId 0x5257.
		/// </summary>
		[DispId(0x5252)]
		bool get_XScAbsoluteTime(enumXScaleNumber ScaleNumber);
		[DispId(0x5252)]
		void set_XScAbsoluteTime(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5253)]
		bool get_XScMoveOnly(enumXScaleNumber ScaleNumber);
		[DispId(0x5253)]
		void set_XScMoveOnly(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5254)]
		bool get_XScUserDialogEnabled(enumXScaleNumber ScaleNumber);
		[DispId(0x5254)]
		void set_XScUserDialogEnabled(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5255)]
		bool get_XScDlgForeColor(enumXScaleNumber ScaleNumber);
		[DispId(0x5255)]
		void set_XScDlgForeColor(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5256)]
		bool get_XScDlgLogarithmic(enumXScaleNumber ScaleNumber);
		[DispId(0x5256)]
		void set_XScDlgLogarithmic(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5257)]
		bool get_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber);
		[DispId(0x5257)]
		void set_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// The X scale type uses enumScaleType, while YScScaleType uses enumDataScaleType, so the
		/// two accept different enum types.
		/// </summary>
		[DispId(0x5258)]
		enumScaleType get_XScScaleType(enumXScaleNumber ScaleNumber);
		[DispId(0x5258)]
		void set_XScScaleType(enumXScaleNumber ScaleNumber, enumScaleType p1);
		[DispId(0x5259)]
		bool get_XScModulo360Degrees(enumXScaleNumber ScaleNumber);
		[DispId(0x5259)]
		void set_XScModulo360Degrees(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x525a)]
		bool get_XScEnabled(enumYScaleNumber ScaleNumber);
		[DispId(0x525a)]
		void set_XScEnabled(enumYScaleNumber ScaleNumber, int p1);
		[DispId(0x525b)]
		bool get_XScVisible(enumYScaleNumber ScaleNumber);
		[DispId(0x525b)]
		void set_XScVisible(enumYScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// CurveEnabled is a separate flag from CurveVisible, with its own DispId.
		/// </summary>
		[DispId(0x525c)]
		bool get_CurveEnabled(enumCurveNumber CurveNumber);
		[DispId(0x525c)]
		void set_CurveEnabled(enumCurveNumber CurveNumber, int p1);
		[DispId(0x525d)]
		enumXScaleNumber get_CurveRelatedXScale(enumCurveNumber CurveNumber);
		[DispId(0x525d)]
		void set_CurveRelatedXScale(enumCurveNumber CurveNumber, enumXScaleNumber p1);
		/// <summary>
		/// Sets the X scale's group and column directly. The Y scales instead have default group
		/// and column properties plus YScSetPosition.
		/// </summary>
		[DispId(0x525e)]
		enumScaleGroupNumber get_XScGroup(enumXScaleNumber ScaleNumber);
		[DispId(0x525e)]
		void set_XScGroup(enumXScaleNumber ScaleNumber, enumScaleGroupNumber p1);
		[DispId(0x525f)]
		enumScaleColumnNumber get_XScColumn(enumXScaleNumber ScaleNumber);
		[DispId(0x525f)]
		void set_XScColumn(enumXScaleNumber ScaleNumber, enumScaleColumnNumber p1);
		/// <summary>
		/// FollowMode, AutoFollowMode and the Dlg flag are three independent booleans for each X
		/// scale.
		/// </summary>
		[DispId(0x5260)]
		bool get_XScFollowMode(enumXScaleNumber ScaleNumber);
		[DispId(0x5260)]
		void set_XScFollowMode(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5261)]
		bool get_XScAutoFollowMode(enumXScaleNumber ScaleNumber);
		[DispId(0x5261)]
		void set_XScAutoFollowMode(enumXScaleNumber ScaleNumber, int p1);
		[DispId(0x5262)]
		bool get_XScDlgFollowMode(enumXScaleNumber ScaleNumber);
		[DispId(0x5262)]
		void set_XScDlgFollowMode(enumXScaleNumber ScaleNumber, int p1);
		/// <summary>
		/// The index is a plain int rather than an enum, so the compiler accepts any integer here
		/// and for YScMirrored.
		/// </summary>
		[DispId(0x5263)]
		bool get_XScMirrored(int ScaleNumber);
		[DispId(0x5263)]
		void set_XScMirrored(int ScaleNumber, int p1);
		[DispId(0x5264)]
		bool get_YScMirrored(int ScaleNumber);
		[DispId(0x5264)]
		void set_YScMirrored(int ScaleNumber, int p1);
		/// <summary>
		/// Enables or disables one custom event by ID. IsCustomEventEnabled reads the current state
		/// back.
		/// </summary>
		[DispId(0x5620)]
		bool EnableCustomEvent(enumCustomTrendEvent EventID, int bEnable);
		[DispId(0x5621)]
		bool IsCustomEventEnabled(enumCustomTrendEvent EventID);
		/// <summary>
		/// Takes two curve indices and returns a bool result.
		/// </summary>
		[DispId(0x5622)]
		bool ExchangeCurves(enumCurveNumber CurveNumber1, enumCurveNumber CurveNumber2);
		/// <summary>
		/// Sends a cursor handle as an OLE_HANDLE int and receives another handle of the same type
		/// in return.
		/// </summary>
		[return: ComAliasName("stdole.OLE_HANDLE")]
		[DispId(0x5623)]
		int SetCursor(enumTrendCursor CursorIndex, [In, ComAliasName("stdole.OLE_HANDLE")] int NewCursor);
		/// <summary>
		/// The setter is declared before its getter, which is harmless because both are reached by
		/// DispId 0x5265.
		/// </summary>
		[DispId(0x5265)]
		void set_CurveInterpolStyle(enumCurveNumber CurveNumber, enumCurveInterpolStyle p1);
		[DispId(0x5265)]
		enumCurveInterpolStyle get_CurveInterpolStyle(enumCurveNumber CurveNumber);
	}
}
