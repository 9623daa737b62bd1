/*
 * Declares the managed face of a native ActiveX trend control: every member is extern, so the
 * runtime forwards each call by its dispatch ID to the COM object created from the class GUID, and
 * the class declares no fields, so every setting lives in the native control. Paired get_/set_
 * methods that share a dispatch ID form one property indexed by a curve, X-scale or Y-scale
 * number, so reading and writing a setting always go out under the same ID. Curve data goes in
 * through the Add and Replace calls, comes back through the Get calls and is searched with
 * FindFirst/FindNext, each in two forms: a ref to a double plus a count, or a VARIANT-wrapped
 * array in the SA methods. Layout and pixel conversions, time conversions, printing, save and
 * restore, and licensing complete the calls, and the events declared last carry callbacks from the
 * control's source interface.
 */
namespace TrView20Lib
{

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


/// <summary>
/// ComImport with the Guid makes new TrendClass() ask COM to create the native control with that
/// class ID, and every extern member is bound by the runtime to the implemented interfaces instead
/// of running managed code. The ComSourceInterfaces string lists outgoing interfaces separated by
/// null characters and closed by a double null, naming _DTrendEvents as the source of the events at
/// the end. ClassInterfaceType.None means no class interface is generated, so COM clients reach
/// members only through _DTrend, Trend or _DTrendEvents_Event; the type-library flags mark the
/// class as creatable and as a control.
/// </summary>
[ComImport]
[Guid("DF4FCD91-755D-11D2-ADDC-00E029122308")]
[ComSourceInterfaces("TrView20Lib._DTrendEvents\0\0")]
[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
[ClassInterface(ClassInterfaceType.None)]
public class TrendClass :
    _DTrend,
    Trend,
    _DTrendEvents_Event

{
    //
    // Wrapper methods for the methods in the OCX.
    //

    [DispId(-550)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void Refresh();


    /// <summary>
    /// Y-scale foreground colour as a 32-bit OLE_COLOR, indexed by enumYScaleNumber so each Y scale
    /// keeps its own value. System.Drawing.ColorTranslator.ToOle returns an int, so its result
    /// needs an unchecked cast to uint before it is given to the setter below, and the reverse cast
    /// before ColorTranslator.FromOle.
    /// </summary>
    [DispId(21002)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_YScForeColor(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Uses dispatch ID 21002 like the getter above; that shared ID is what makes the two accessors
    /// one indexed property, with p1 carrying the new value and ScaleNumber choosing which scale
    /// receives it.
    /// </summary>
    [DispId(21002)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScForeColor(enumYScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_COLOR")] uint p1);


    /// <summary>
    /// Lower bound of the configured range of one Y scale; its upper bound is the separate member
    /// 21004 and the resolution is 21005, and no managed code here relates the three, so any check
    /// that the minimum stays below the maximum happens in the control, if anywhere.
    /// </summary>
    [DispId(21003)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScRangeMin(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes only the lower bound; setting a minimum and a maximum takes two separate calls, one
    /// to this setter and one to set_YScRangeMax, each a distinct dispatch call.
    /// </summary>
    [DispId(21003)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScRangeMin(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Upper bound of the same Y scale's configured range, read independently of the minimum under
    /// dispatch ID 21004.
    /// </summary>
    [DispId(21004)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScRangeMax(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the upper bound for the scale chosen by ScaleNumber; the value is passed as a plain
    /// double with no range check on the managed side.
    /// </summary>
    [DispId(21004)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScRangeMax(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Resolution value of the Y scale's range, a double held per scale under dispatch ID 21005.
    /// </summary>
    [DispId(21005)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScRangeRes(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Stores a new resolution for the chosen scale; as with the other setters, p1 goes straight to
    /// the control.
    /// </summary>
    [DispId(21005)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScRangeRes(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Actual-range minimum is its own dispatch member (21006), distinct from YScRangeMin (21003)
    /// and YScDataRangeMin (21008), so reading one of these three tells nothing about the others
    /// from the managed side. An event named YScActualRangeChange is declared at the end of the
    /// class.
    /// </summary>
    [DispId(21006)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScActualRangeMin(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the actual-range minimum for one Y scale; it shares dispatch ID 21006 with the getter
    /// above.
    /// </summary>
    [DispId(21006)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScActualRangeMin(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Actual-range maximum of the chosen Y scale, paired with the actual-range minimum at 21006.
    /// </summary>
    [DispId(21007)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScActualRangeMax(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the actual-range maximum; nothing in managed code keeps it consistent with the
    /// minimum.
    /// </summary>
    [DispId(21007)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScActualRangeMax(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Data-range minimum for one Y scale, the first of three related members: minimum 21008,
    /// maximum 21009 and the enabling flag 21010.
    /// </summary>
    [DispId(21008)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScDataRangeMin(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the data-range minimum under dispatch ID 21008.
    /// </summary>
    [DispId(21008)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDataRangeMin(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Data-range maximum of the Y scale, read under dispatch ID 21009.
    /// </summary>
    [DispId(21009)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScDataRangeMax(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the data-range maximum for the scale chosen by ScaleNumber.
    /// </summary>
    [DispId(21009)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDataRangeMax(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Flag read back as bool, while the matching setter below takes an int; the two types differ
    /// only at the managed signature and still refer to the same dispatch member 21010.
    /// </summary>
    [DispId(21010)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScDataRangeEnabled(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Takes the flag as an int rather than bool, so a caller holding a bool converts it, for
    /// example with value ? 1 : 0, before calling; the getter above returns the same setting as
    /// bool.
    /// </summary>
    [DispId(21010)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDataRangeEnabled(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Default scale group of a Y scale as an enumScaleGroupNumber, the same enum type
    /// YScSetPosition takes for its Group argument.
    /// </summary>
    [DispId(21011)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumScaleGroupNumber get_YScDefaultGroup(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the default group; p1 is typed as the enum, so any int must be cast to
    /// enumScaleGroupNumber first.
    /// </summary>
    [DispId(21011)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDefaultGroup(enumYScaleNumber ScaleNumber, enumScaleGroupNumber p1);


    /// <summary>
    /// Default column of a Y scale, an enumScaleColumnNumber as also accepted by YScSetPosition.
    /// </summary>
    [DispId(21012)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumScaleColumnNumber get_YScDefaultColumn(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the default column under dispatch ID 21012, shared with the getter above.
    /// </summary>
    [DispId(21012)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDefaultColumn(enumYScaleNumber ScaleNumber, enumScaleColumnNumber p1);


    /// <summary>
    /// Per-scale enabled flag, a bool on read under dispatch ID 21013; YScVisible at 21014 is a
    /// separate flag, so one can be read without the other.
    /// </summary>
    [DispId(21013)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScEnabled(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Int flag for the enabled state; convert a bool before passing it, as with every int flag
    /// setter here.
    /// </summary>
    [DispId(21013)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScEnabled(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Visibility flag of one Y scale, read as bool.
    /// </summary>
    [DispId(21014)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScVisible(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Sets visibility through an int flag under dispatch ID 21014.
    /// </summary>
    [DispId(21014)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScVisible(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Logarithmic flag of a Y scale, read as bool; YScDlgLogarithmic at 21021 is a different
    /// member with its own ID.
    /// </summary>
    [DispId(21015)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScLogarithmic(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Int form of the logarithmic flag for the scale chosen by ScaleNumber.
    /// </summary>
    [DispId(21015)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScLogarithmic(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// MoveOnly flag of a Y scale under dispatch ID 21016, returned as bool.
    /// </summary>
    [DispId(21016)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScMoveOnly(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the MoveOnly flag as an int.
    /// </summary>
    [DispId(21016)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScMoveOnly(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Interactive flag for one Y scale, read as bool under dispatch ID 21017.
    /// </summary>
    [DispId(21017)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScInteractive(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the interactive flag; p1 is an int, not a bool.
    /// </summary>
    [DispId(21017)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScInteractive(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// XBaseEnabled flag of a Y scale, read as bool; it is indexed by the Y-scale enum even though
    /// the name mentions X.
    /// </summary>
    [DispId(21018)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScXBaseEnabled(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the XBaseEnabled flag through an int under dispatch ID 21018.
    /// </summary>
    [DispId(21018)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScXBaseEnabled(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Whether the user dialog is enabled for this Y scale, read as bool; CallUserDialog is the
    /// method that opens a dialog.
    /// </summary>
    [DispId(21019)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScUserDialogEnabled(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Int flag enabling or disabling the user dialog for one Y scale.
    /// </summary>
    [DispId(21019)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScUserDialogEnabled(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Returns a bool, not a colour: it is a flag with its own dispatch ID (21020), separate from
    /// the OLE_COLOR value at 21002 read by get_YScForeColor.
    /// </summary>
    [DispId(21020)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScDlgForeColor(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes that flag as an int; it does not change the scale's colour, which goes through
    /// set_YScForeColor.
    /// </summary>
    [DispId(21020)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDlgForeColor(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Bool flag under dispatch ID 21021, separate from the scale's logarithmic setting at 21015.
    /// </summary>
    [DispId(21021)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScDlgLogarithmic(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the 21021 flag as an int for the chosen scale.
    /// </summary>
    [DispId(21021)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScDlgLogarithmic(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Curve caption returned as a BSTR; the runtime builds a new managed string from it, so later
    /// changes on the control do not alter a string already read.
    /// </summary>
    [DispId(21022)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_CurveText(enumCurveNumber CurveNumber);

    /// <summary>
    /// The managed string is marshalled into a BSTR for the call, so changing the C# string
    /// afterwards has no effect on the curve text.
    /// </summary>
    [DispId(21022)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveText(enumCurveNumber CurveNumber, [MarshalAs(UnmanagedType.BStr)] string p1);


    /// <summary>
    /// Curve colour as a 32-bit OLE_COLOR, indexed by enumCurveNumber; the same unchecked uint cast
    /// applies as for scale colours.
    /// </summary>
    [DispId(21023)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_CurveColor(enumCurveNumber CurveNumber);

    /// <summary>
    /// Assigns the curve colour under dispatch ID 21023.
    /// </summary>
    [DispId(21023)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveColor(enumCurveNumber CurveNumber, [ComAliasName("stdole.OLE_COLOR")] uint p1);


    /// <summary>
    /// First auxiliary line value of a curve as a double; the second is 21025, and their shared
    /// visibility flag is CurveAuxLinesVisible at 21032.
    /// </summary>
    [DispId(21024)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_CurveAuxLine1(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the first auxiliary line value for the chosen curve.
    /// </summary>
    [DispId(21024)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveAuxLine1(enumCurveNumber CurveNumber, double p1);


    /// <summary>
    /// Second auxiliary line value, read independently of the first.
    /// </summary>
    [DispId(21025)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_CurveAuxLine2(enumCurveNumber CurveNumber);

    /// <summary>
    /// Assigns the second auxiliary line value under dispatch ID 21025.
    /// </summary>
    [DispId(21025)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveAuxLine2(enumCurveNumber CurveNumber, double p1);


    /// <summary>
    /// Symbol scaling factor of a curve as a double; the symbol shape itself is chosen by
    /// CurveSymbol or drawn through DefineCurveSymbol.
    /// </summary>
    [DispId(21026)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_CurveSymbolFactor(enumCurveNumber CurveNumber);

    /// <summary>
    /// Stores a new symbol factor; no range check happens on the managed side.
    /// </summary>
    [DispId(21026)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveSymbolFactor(enumCurveNumber CurveNumber, double p1);


    /// <summary>
    /// Maximum number of data sets per curve as an int, read under dispatch ID 21027.
    /// </summary>
    [DispId(21027)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern int get_CurveMaxDataSets(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the data-set limit for the chosen curve.
    /// </summary>
    [DispId(21027)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveMaxDataSets(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Single X value per curve, separate from the bulk arrays moved by AddXData and GetXData.
    /// </summary>
    [DispId(21028)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_CurveXValue(enumCurveNumber CurveNumber);

    /// <summary>
    /// Assigns the single X value under dispatch ID 21028.
    /// </summary>
    [DispId(21028)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveXValue(enumCurveNumber CurveNumber, double p1);


    /// <summary>
    /// Single Y value per curve, read under dispatch ID 21029.
    /// </summary>
    [DispId(21029)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_CurveYValue(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the single Y value for the curve chosen by CurveNumber.
    /// </summary>
    [DispId(21029)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveYValue(enumCurveNumber CurveNumber, double p1);


    /// <summary>
    /// Per-curve int error value at 21030; AddYData and GetYData move error values as arrays of
    /// ints alongside Y data.
    /// </summary>
    [DispId(21030)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern int get_CurveError(enumCurveNumber CurveNumber);

    /// <summary>
    /// Stores the error value as an int for one curve.
    /// </summary>
    [DispId(21030)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveError(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Visibility of a curve, read as bool; CurveEnabled at 21084 is a different flag.
    /// </summary>
    [DispId(21031)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveVisible(enumCurveNumber CurveNumber);

    /// <summary>
    /// Sets curve visibility with an int flag.
    /// </summary>
    [DispId(21031)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveVisible(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Shared visibility flag for a curve's two auxiliary lines, read as bool.
    /// </summary>
    [DispId(21032)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveAuxLinesVisible(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the auxiliary-lines visibility as an int under dispatch ID 21032.
    /// </summary>
    [DispId(21032)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveAuxLinesVisible(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Y scale a curve is bound to, returned as enumYScaleNumber; the X-scale binding is the
    /// separate member CurveRelatedXScale at 21085.
    /// </summary>
    [DispId(21033)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumYScaleNumber get_CurveRelatedYScale(enumCurveNumber CurveNumber);

    /// <summary>
    /// Rebinds the curve to the given Y scale; p1 is typed as the Y-scale enum.
    /// </summary>
    [DispId(21033)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveRelatedYScale(enumCurveNumber CurveNumber, enumYScaleNumber p1);


    /// <summary>
    /// Curve line width as a 16-bit short, so values beyond the short range cannot be expressed.
    /// </summary>
    [DispId(21034)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern short get_CurveLineWidth(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the line width; an int must be cast to short before the call.
    /// </summary>
    [DispId(21034)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveLineWidth(enumCurveNumber CurveNumber, short p1);


    /// <summary>
    /// Predefined symbol of a curve as enumSymbolNumber; DefineCurveSymbol supplies a custom shape
    /// through point arrays instead.
    /// </summary>
    [DispId(21035)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumSymbolNumber get_CurveSymbol(enumCurveNumber CurveNumber);

    /// <summary>
    /// Selects a symbol for the curve under dispatch ID 21035.
    /// </summary>
    [DispId(21035)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveSymbol(enumCurveNumber CurveNumber, enumSymbolNumber p1);


    /// <summary>
    /// DispRangeComp flag of a curve, read as bool under dispatch ID 21036.
    /// </summary>
    [DispId(21036)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDispRangeComp(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the DispRangeComp flag as an int.
    /// </summary>
    [DispId(21036)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDispRangeComp(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// DispAverageComp flag, read as bool and separate from the range flag above.
    /// </summary>
    [DispId(21037)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDispAverageComp(enumCurveNumber CurveNumber);

    /// <summary>
    /// Sets the DispAverageComp flag through an int under dispatch ID 21037.
    /// </summary>
    [DispId(21037)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDispAverageComp(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Fill style for a curve's range as enumCurveRangeFillStyle.
    /// </summary>
    [DispId(21038)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumCurveRangeFillStyle get_CurveRangeFillStyle(enumCurveNumber CurveNumber);

    /// <summary>
    /// Assigns the range fill style for the chosen curve.
    /// </summary>
    [DispId(21038)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveRangeFillStyle(enumCurveNumber CurveNumber, enumCurveRangeFillStyle p1);


    /// <summary>
    /// Whether the user dialog is enabled for one curve, read as bool; this and the Dlg flags from
    /// 21040 to 21045 each have their own ID.
    /// </summary>
    [DispId(21039)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveUserDialogEnabled(enumCurveNumber CurveNumber);

    /// <summary>
    /// Int flag enabling or disabling the user dialog for the curve.
    /// </summary>
    [DispId(21039)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveUserDialogEnabled(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag with its own dispatch ID (21040), separate from the curve's visibility at 21031.
    /// </summary>
    [DispId(21040)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgVisible(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the 21040 flag as an int.
    /// </summary>
    [DispId(21040)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgVisible(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag at 21041, separate from the double value CurveAuxLine1 at 21024.
    /// </summary>
    [DispId(21041)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgAuxLine1(enumCurveNumber CurveNumber);

    /// <summary>
    /// Sets the 21041 flag through an int.
    /// </summary>
    [DispId(21041)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgAuxLine1(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag at 21042, separate from the double CurveAuxLine2 at 21025.
    /// </summary>
    [DispId(21042)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgAuxLine2(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the 21042 flag as an int.
    /// </summary>
    [DispId(21042)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgAuxLine2(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag at 21043, separate from CurveAuxLinesVisible at 21032.
    /// </summary>
    [DispId(21043)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber);

    /// <summary>
    /// Sets the 21043 flag as an int.
    /// </summary>
    [DispId(21043)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgAuxLinesVisible(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag at 21044, not the enumSymbolNumber held by CurveSymbol.
    /// </summary>
    [DispId(21044)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgSymbol(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the 21044 flag as an int.
    /// </summary>
    [DispId(21044)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgSymbol(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Bool flag at 21045, not the OLE_COLOR held by CurveColor at 21023.
    /// </summary>
    [DispId(21045)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveDlgColor(enumCurveNumber CurveNumber);

    /// <summary>
    /// Sets the 21045 flag as an int for the chosen curve.
    /// </summary>
    [DispId(21045)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveDlgColor(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// Reads a Y scale's group, column, row and size into four ref shorts, whereas YScSetPosition
    /// takes group, column and row as enums, so a round trip needs casts between short and the enum
    /// types in each direction.
    /// </summary>
    [DispId(22000)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool YScGetPosition(
                    enumYScaleNumber ScaleNumber,
                    ref short pGroup,
                    ref short pColumn,
                    ref short pRow,
                    ref short pSize);


    /// <summary>
    /// Places a Y scale by group, column, row and size in one call; CheckScalePositions is an int
    /// flag, so a bool must be converted, and the bool result is the only status this signature
    /// returns.
    /// </summary>
    [DispId(22001)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool YScSetPosition(
                    enumYScaleNumber ScaleNumber,
                    enumScaleGroupNumber Group,
                    enumScaleColumnNumber Column,
                    enumScaleRowNumber Row,
                    short Size,
                    int CheckScalePositions);


    /// <summary>
    /// Bulk X input: values go out through a ref to a double together with DataCount, and the int
    /// result comes back from the control. The SA variant AddXDataSA takes a whole array wrapped in
    /// a VARIANT instead.
    /// </summary>
    [DispId(22002)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int AddXData(
                    enumCurveNumber CurveNumber,
                    ref double pXValues,
                    int DataCount);


    /// <summary>
    /// Bulk Y input with optional error codes: pErrors is a ref int beside pYValues, and the int
    /// flag bAddErrors sits in front of the count. GetDataYCount reports the Y count separately
    /// from the X count.
    /// </summary>
    [DispId(22003)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int AddYData(
                    enumCurveNumber CurveNumber,
                    ref double pYValues,
                    ref int pErrors,
                    int bAddErrors,
                    int DataCount);


    /// <summary>
    /// Clears a curve's data; after this, GetDataXCount and GetDataYCount are the calls that report
    /// what remains.
    /// </summary>
    [DispId(22004)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void DeleteData(enumCurveNumber CurveNumber);


    /// <summary>
    /// Number of X values held for a curve; X and Y counts are read by separate calls, matching the
    /// separate AddXData and AddYData inputs.
    /// </summary>
    [DispId(22005)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetDataXCount(enumCurveNumber CurveNumber);


    /// <summary>
    /// Number of Y values held for a curve, read independently of the X count.
    /// </summary>
    [DispId(22006)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetDataYCount(enumCurveNumber CurveNumber);


    /// <summary>
    /// Searches a curve's X data for XValue within Tolerance and returns an int; FindNextXValue
    /// takes the same value and tolerance plus an int Start, the same type this call returns.
    /// </summary>
    [DispId(22007)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int FindFirstXValue(
                    enumCurveNumber CurveNumber,
                    double XValue,
                    double Tolerance);


    /// <summary>
    /// Continues an X search from Start; XValue and Tolerance are passed again on every call, since
    /// nothing in this class keeps search state.
    /// </summary>
    [DispId(22008)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int FindNextXValue(
                    enumCurveNumber CurveNumber,
                    int Start,
                    double XValue,
                    double Tolerance);


    /// <summary>
    /// Y counterpart of FindFirstXValue, matching YValue within Tolerance and returning an int.
    /// </summary>
    [DispId(22009)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int FindFirstYValue(
                    enumCurveNumber CurveNumber,
                    double YValue,
                    double Tolerance);


    /// <summary>
    /// Continues a Y search from Start, with value and tolerance passed again on every call.
    /// </summary>
    [DispId(22010)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int FindNextYValue(
                    enumCurveNumber CurveNumber,
                    int Start,
                    double YValue,
                    double Tolerance);


    /// <summary>
    /// Bulk X read: Start and DataCount select the slice, and values come back through the ref
    /// double; GetXDataSA returns the same kind of data inside a VARIANT.
    /// </summary>
    [DispId(22011)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetXData(
                    enumCurveNumber CurveNumber,
                    int Start,
                    ref double pXValues,
                    int DataCount);


    /// <summary>
    /// Bulk Y read with optional error codes: bGetErrors is an int flag deciding whether pErrors is
    /// used, and Start with DataCount select the slice.
    /// </summary>
    [DispId(22012)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetYData(
                    enumCurveNumber CurveNumber,
                    int Start,
                    ref double pYValues,
                    ref int pErrors,
                    int bGetErrors,
                    int DataCount);


    /// <summary>
    /// Overwrites X values from Start on, using the same ref double plus count shape as AddXData.
    /// </summary>
    [DispId(22013)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int ReplaceXData(
                    enumCurveNumber CurveNumber,
                    int Start,
                    ref double pXValues,
                    int DataCount);


    /// <summary>
    /// Overwrites Y values and, under the int flag bAddErrors, their error codes, from Start on.
    /// </summary>
    [DispId(22014)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int ReplaceYData(
                    enumCurveNumber CurveNumber,
                    int Start,
                    ref double pYValues,
                    ref int pErrors,
                    int bAddErrors,
                    int DataCount);


    /// <summary>
    /// Fills four ref doubles with a curve's X and Y minimum and maximum; the variables passed in
    /// are overwritten on return, and the bool is the only status signal.
    /// </summary>
    [DispId(22015)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool GetDataRange(
                    enumCurveNumber CurveNumber,
                    ref double pXMin,
                    ref double pXMax,
                    ref double pYMin,
                    ref double pYMax);


    /// <summary>
    /// Loads X data from an already open file handle passed as a 32-bit int under the OLE_HANDLE
    /// alias, not from a path.
    /// </summary>
    [DispId(22016)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int LoadXData(
                    enumCurveNumber CurveNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle);


    /// <summary>
    /// Loads Y data for a curve from an open handle given as an int.
    /// </summary>
    [DispId(22017)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int LoadYData(
                    enumCurveNumber CurveNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle);


    /// <summary>
    /// Saves a curve's X data to an open handle; the signature takes no path, so the caller
    /// supplies the file.
    /// </summary>
    [DispId(22018)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int SaveXData(
                    enumCurveNumber CurveNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle);


    /// <summary>
    /// Saves Y data through an open handle passed as an int.
    /// </summary>
    [DispId(22019)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int SaveYData(
                    enumCurveNumber CurveNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int FileHandle);


    /// <summary>
    /// Fills the control with test data; TestdataSize is the only input and nothing is returned.
    /// </summary>
    [DispId(22020)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void CreateTestdata(int TestdataSize);


    /// <summary>
    /// Custom symbol shape: X and Y point coordinates and per-line point counts go out as ref ints,
    /// and nrLines says how many lines the shape has.
    /// </summary>
    [DispId(22021)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void DefineCurveSymbol(
                    enumCurveNumber CurveNumber,
                    ref int pXPoints,
                    ref int pYPoints,
                    ref int pNrPoints,
                    int nrLines);


    /// <summary>
    /// Builds one double time value from seven shorts; SplitTimeValue below takes such a double
    /// apart into the same seven fields.
    /// </summary>
    [DispId(22024)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern double MakeTimeValue(
                    short Year,
                    short Month,
                    short Day,
                    short Hour,
                    short Minute,
                    short Second,
                    short MilliSec);


    /// <summary>
    /// Inverse of MakeTimeValue: splits TimeValue into seven ref shorts, overwriting the caller's
    /// variables, and returns a bool status.
    /// </summary>
    [DispId(22025)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool SplitTimeValue(
                    double TimeValue,
                    ref short pYear,
                    ref short pMonth,
                    ref short pDay,
                    ref short pHour,
                    ref short pMinute,
                    ref short pSecond,
                    ref short pMilliSec);


    /// <summary>
    /// RulerStyle is passed by ref here, so the control can also write it back, while SetRulerPos
    /// takes the style by value; the position comes back through pX and pY.
    /// </summary>
    [DispId(22027)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool GetRulerPos(
                    ref enumRulerStyle RulerStyle,
                    ref int pX,
                    ref int pY);


    /// <summary>
    /// Moves the ruler to pixel X, Y for the given style, returning a bool status.
    /// </summary>
    [DispId(22028)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool SetRulerPos(
                    enumRulerStyle RulerStyle,
                    int X,
                    int Y);


    /// <summary>
    /// Returns the trend window's rectangle through four ref ints; the call is void, so there is no
    /// status to check.
    /// </summary>
    [DispId(22029)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void GetTrendWindow(
                    ref int Left,
                    ref int Top,
                    ref int Width,
                    ref int Height);


    /// <summary>
    /// Saves the current trend state and returns a short ID, the same type RestoreTrend takes as
    /// SaveTrendID.
    /// </summary>
    [DispId(22030)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern short SaveTrend();


    /// <summary>
    /// Restores a state saved by SaveTrend using its short ID; DeleteStack is an int flag, so a
    /// bool must be converted.
    /// </summary>
    [DispId(22031)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool RestoreTrend(
                    short SaveTrendID,
                    int DeleteStack);


    /// <summary>
    /// Prints into a device context given as a 32-bit int. Graphics.GetHdc returns an IntPtr, so it
    /// needs ToInt32, which throws OverflowException if the value does not fit, and the handle must
    /// be released with ReleaseHdc afterwards; Rotate and Legend choose orientation and legend
    /// through enums.
    /// </summary>
    [DispId(22032)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void PrintTrend(
                    [ComAliasName("stdole.OLE_HANDLE")] int hDC,
                    int Left,
                    int Top,
                    int Width,
                    int Height,
                    enumAngleValue Rotate,
                    enumLegendStyle Legend);


    /// <summary>
    /// Opens the control's user dialog; the UserDialogEnabled and Dlg flags above are per-scale and
    /// per-curve settings with their own IDs.
    /// </summary>
    [DispId(22033)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void CallUserDialog();


    /// <summary>
    /// Passes a licence string to the control, marshalled into a BSTR for the call.
    /// </summary>
    [DispId(22034)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetLicense([MarshalAs(UnmanagedType.BStr)] string License);


    /// <summary>
    /// Uses dispatch ID -552, the stock OLE Automation ID for an about box, so containers that call
    /// that stock member reach this method.
    /// </summary>
    [DispId(-552)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AboutBox();


    /// <summary>
    /// Line style of a curve as enumLineStyle, the same enum used by the Y and X auxiliary-line
    /// styles.
    /// </summary>
    [DispId(21046)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumLineStyle get_CurveLineStyle(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the curve's line style under dispatch ID 21046.
    /// </summary>
    [DispId(21046)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveLineStyle(enumCurveNumber CurveNumber, enumLineStyle p1);


    /// <summary>
    /// First of the Y-scale auxiliary-line settings, which run from 21047 to 21052 as start, step,
    /// count, width, style and colour; each is stored separately and none is derived from another
    /// in managed code.
    /// </summary>
    [DispId(21047)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScAuxLinesStart(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the auxiliary-line start for the chosen Y scale.
    /// </summary>
    [DispId(21047)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesStart(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Step between auxiliary lines of a Y scale, a double at 21048.
    /// </summary>
    [DispId(21048)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_YScAuxLinesStep(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the auxiliary-line step; nothing on the managed side rejects zero or negative
    /// values.
    /// </summary>
    [DispId(21048)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesStep(enumYScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Number of auxiliary lines of a Y scale as an int.
    /// </summary>
    [DispId(21049)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern int get_YScAuxLinesNumber(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the auxiliary-line count under dispatch ID 21049.
    /// </summary>
    [DispId(21049)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesNumber(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Auxiliary-line width as a short, mirroring the curve line width type.
    /// </summary>
    [DispId(21050)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern short get_YScAuxLinesWidth(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the width; an int must be cast to short first.
    /// </summary>
    [DispId(21050)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesWidth(enumYScaleNumber ScaleNumber, short p1);


    /// <summary>
    /// Auxiliary-line style as enumLineStyle, the same enum as CurveLineStyle.
    /// </summary>
    [DispId(21051)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumLineStyle get_YScAuxLinesStyle(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the auxiliary-line style for one Y scale.
    /// </summary>
    [DispId(21051)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesStyle(enumYScaleNumber ScaleNumber, enumLineStyle p1);


    /// <summary>
    /// Auxiliary-line colour as a 32-bit OLE_COLOR.
    /// </summary>
    [DispId(21052)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_YScAuxLinesColor(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the auxiliary-line colour, needing the same unchecked uint cast as other colours.
    /// </summary>
    [DispId(21052)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScAuxLinesColor(enumYScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_COLOR")] uint p1);


    /// <summary>
    /// Y-scale type uses enumDataScaleType, while the X scales' type accessor at 21080 uses
    /// enumScaleType, so values are not interchangeable between the two without a cast.
    /// </summary>
    [DispId(21053)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumDataScaleType get_YScScaleType(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the Y-scale type under dispatch ID 21053.
    /// </summary>
    [DispId(21053)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScScaleType(enumYScaleNumber ScaleNumber, enumDataScaleType p1);


    /// <summary>
    /// Modulo360Degrees flag of a Y scale, read as bool; the X scales have their own at 21081.
    /// </summary>
    [DispId(21054)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScModulo360Degrees(enumYScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the Y-scale Modulo360Degrees flag as an int.
    /// </summary>
    [DispId(21054)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScModulo360Degrees(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Converts a time value from the OLETime form into the control's own time form;
    /// TVTimeToOLETime below goes the other way, and both are plain double-in, double-out calls.
    /// </summary>
    [DispId(22054)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern double OLETimeToTVTime(double OLETime);


    /// <summary>
    /// Reverse of OLETimeToTVTime, returning a double for a given TVTime.
    /// </summary>
    [DispId(22055)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern double TVTimeToOLETime(double TVTime);


    /// <summary>
    /// SafeArray form of AddXData: XValues is marshalled as a VARIANT (UnmanagedType.Struct on
    /// object), so a managed double[] travels as a VARIANT holding a SAFEARRAY, and DataCount is
    /// still passed alongside.
    /// </summary>
    [DispId(22036)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int AddXDataSA(
                    enumCurveNumber CurveNumber,
                    [MarshalAs(UnmanagedType.Struct)] object XValues,
                    int DataCount);


    /// <summary>
    /// SafeArray form of AddYData: Y values and error codes each travel as a VARIANT, and the int
    /// flag bAddErrors sits before the count.
    /// </summary>
    [DispId(22037)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int AddYDataSA(
                    enumCurveNumber CurveNumber,
                    [MarshalAs(UnmanagedType.Struct)] object YValues,
                    [MarshalAs(UnmanagedType.Struct)] object Errors,
                    int bAddErrors,
                    int DataCount);


    /// <summary>
    /// SafeArray form of GetXData: pXValues is a ref VARIANT, so whatever object the control
    /// returns replaces the caller's reference, and the caller must check its runtime type before
    /// casting it to an array.
    /// </summary>
    [DispId(22038)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetXDataSA(
                    enumCurveNumber CurveNumber,
                    int Start,
                    [MarshalAs(UnmanagedType.Struct)] ref object pXValues,
                    int DataCount);


    /// <summary>
    /// Returns Y values and, under the int flag bGetErrors, error codes as two ref VARIANTs, each
    /// replacing the caller's reference on return.
    /// </summary>
    [DispId(22039)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int GetYDataSA(
                    enumCurveNumber CurveNumber,
                    int Start,
                    [MarshalAs(UnmanagedType.Struct)] ref object pYValues,
                    [MarshalAs(UnmanagedType.Struct)] ref object pErrors,
                    int bGetErrors,
                    int DataCount);


    /// <summary>
    /// Overwrites X values from Start on with data passed in a VARIANT.
    /// </summary>
    [DispId(22040)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int ReplaceXDataSA(
                    enumCurveNumber CurveNumber,
                    int Start,
                    [MarshalAs(UnmanagedType.Struct)] object XValues,
                    int DataCount);


    /// <summary>
    /// Overwrites Y values and, under bAddErrors, error codes from Start on, both passed as
    /// VARIANTs.
    /// </summary>
    [DispId(22041)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern int ReplaceYDataSA(
                    enumCurveNumber CurveNumber,
                    int Start,
                    [MarshalAs(UnmanagedType.Struct)] object YValues,
                    [MarshalAs(UnmanagedType.Struct)] object Errors,
                    int bAddErrors,
                    int DataCount);


    /// <summary>
    /// Symbol step of a curve as an int at 21055, separate from CurveSymbolFactor.
    /// </summary>
    [DispId(21055)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern int get_CurveSymbolStep(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the symbol step for the chosen curve.
    /// </summary>
    [DispId(21055)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveSymbolStep(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// X-scale auxiliary-line settings from 21056 to 21061 mirror the Y-scale group at 21047 to
    /// 21052, but are indexed by enumXScaleNumber.
    /// </summary>
    [DispId(21056)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScAuxLinesStart(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale auxiliary-line start.
    /// </summary>
    [DispId(21056)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesStart(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Step between X-scale auxiliary lines as a double.
    /// </summary>
    [DispId(21057)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScAuxLinesStep(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale auxiliary-line step; no managed check guards zero.
    /// </summary>
    [DispId(21057)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesStep(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Number of X-scale auxiliary lines as an int.
    /// </summary>
    [DispId(21058)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern int get_XScAuxLinesNumber(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale auxiliary-line count.
    /// </summary>
    [DispId(21058)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesNumber(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// X-scale auxiliary-line width as a short.
    /// </summary>
    [DispId(21059)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern short get_XScAuxLinesWidth(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes that width; an int needs a cast to short.
    /// </summary>
    [DispId(21059)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesWidth(enumXScaleNumber ScaleNumber, short p1);


    /// <summary>
    /// X-scale auxiliary-line style as enumLineStyle.
    /// </summary>
    [DispId(21060)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumLineStyle get_XScAuxLinesStyle(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale auxiliary-line style.
    /// </summary>
    [DispId(21060)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesStyle(enumXScaleNumber ScaleNumber, enumLineStyle p1);


    /// <summary>
    /// X-scale auxiliary-line colour as a 32-bit OLE_COLOR.
    /// </summary>
    [DispId(21061)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_XScAuxLinesColor(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the auxiliary-line colour for the chosen X scale.
    /// </summary>
    [DispId(21061)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAuxLinesColor(enumXScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_COLOR")] uint p1);


    /// <summary>
    /// Converts a scale value to a pixel point relative to the window hWnd, given as a 32-bit int;
    /// Control.Handle is an IntPtr, so it needs ToInt32, which throws if the handle does not fit.
    /// The bool result is the only status.
    /// </summary>
    [DispId(22042)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool YScCalculatePoint(
                    enumYScaleNumber ScaleNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int hWnd,
                    double Value,
                    ref int pX,
                    ref int pY);


    /// <summary>
    /// Inverse of YScCalculatePoint: turns pixel X, Y in window hWnd into a value written to
    /// pValue, overwriting the caller's variable.
    /// </summary>
    [DispId(22043)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool YScCalculateValue(
                    enumYScaleNumber ScaleNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int hWnd,
                    int X,
                    int Y,
                    ref double pValue);


    /// <summary>
    /// Formats a value by a Y scale's settings and returns a new managed string built from the
    /// BSTR; an event named YScFormatText is declared at the end.
    /// </summary>
    [DispId(22044)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string YScFormatDataString(
                    enumYScaleNumber ScaleNumber,
                    double Value);


    /// <summary>
    /// X-scale counterpart of YScCalculatePoint, with the same int window handle and ref outputs.
    /// </summary>
    [DispId(22045)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool XScCalculatePoint(
                    enumXScaleNumber ScaleNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int hWnd,
                    double Value,
                    ref int pX,
                    ref int pY);


    /// <summary>
    /// X-scale counterpart of YScCalculateValue, writing the value into pValue.
    /// </summary>
    [DispId(22046)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool XScCalculateValue(
                    enumXScaleNumber ScaleNumber,
                    [ComAliasName("stdole.OLE_HANDLE")] int hWnd,
                    int X,
                    int Y,
                    ref double pValue);


    /// <summary>
    /// Formats a value by an X scale's settings and returns it as a managed string; an event named
    /// XScFormatText is declared at the end.
    /// </summary>
    [DispId(22047)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string XScFormatDataString(
                    enumXScaleNumber ScaleNumber,
                    double Value);


    /// <summary>
    /// Caption of an X scale, returned as a new managed string from a BSTR.
    /// </summary>
    [DispId(21062)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_XScText(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Copies the managed string into a BSTR for the call, so later changes to the C# string do not
    /// reach the control.
    /// </summary>
    [DispId(21062)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScText(enumXScaleNumber ScaleNumber, [MarshalAs(UnmanagedType.BStr)] string p1);


    /// <summary>
    /// X-scale foreground colour as a 32-bit OLE_COLOR.
    /// </summary>
    [DispId(21063)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    [return: ComAliasName("stdole.OLE_COLOR")]
    public virtual extern uint get_XScForeColor(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale foreground colour under dispatch ID 21063.
    /// </summary>
    [DispId(21063)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScForeColor(enumXScaleNumber ScaleNumber, [ComAliasName("stdole.OLE_COLOR")] uint p1);


    /// <summary>
    /// Lower bound of an X scale's configured range; the actual range (21067, 21068) and data range
    /// (21069, 21070) are separate members.
    /// </summary>
    [DispId(21064)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScRangeMin(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale range minimum.
    /// </summary>
    [DispId(21064)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScRangeMin(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Upper bound of the X scale's configured range.
    /// </summary>
    [DispId(21065)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScRangeMax(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale range maximum; min and max go out as separate dispatch calls.
    /// </summary>
    [DispId(21065)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScRangeMax(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Resolution of the X scale's range as a double.
    /// </summary>
    [DispId(21066)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScRangeRes(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale resolution.
    /// </summary>
    [DispId(21066)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScRangeRes(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Actual-range minimum of an X scale; an event named XScActualRangeChange is declared at the
    /// end.
    /// </summary>
    [DispId(21067)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScActualRangeMin(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale actual-range minimum.
    /// </summary>
    [DispId(21067)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScActualRangeMin(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Actual-range maximum of the X scale.
    /// </summary>
    [DispId(21068)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScActualRangeMax(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale actual-range maximum.
    /// </summary>
    [DispId(21068)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScActualRangeMax(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Data-range minimum of an X scale, the first of the 21069 to 21071 group.
    /// </summary>
    [DispId(21069)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScDataRangeMin(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale data-range minimum.
    /// </summary>
    [DispId(21069)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDataRangeMin(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Data-range maximum of the X scale.
    /// </summary>
    [DispId(21070)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern double get_XScDataRangeMax(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale data-range maximum.
    /// </summary>
    [DispId(21070)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDataRangeMax(enumXScaleNumber ScaleNumber, double p1);


    /// <summary>
    /// Flag for the X data range, read as bool.
    /// </summary>
    [DispId(21071)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScDataRangeEnabled(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Int form of the X data-range flag.
    /// </summary>
    [DispId(21071)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDataRangeEnabled(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Interactive flag of an X scale, read as bool.
    /// </summary>
    [DispId(21072)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScInteractive(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the X-scale interactive flag through an int.
    /// </summary>
    [DispId(21072)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScInteractive(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Logarithmic flag of an X scale, read as bool.
    /// </summary>
    [DispId(21073)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScLogarithmic(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale logarithmic flag as an int.
    /// </summary>
    [DispId(21073)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScLogarithmic(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// AbsoluteTime flag of an X scale, read as bool; XScDlgAbsoluteTime at 21079 is a separate
    /// member.
    /// </summary>
    [DispId(21074)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScAbsoluteTime(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the AbsoluteTime flag as an int.
    /// </summary>
    [DispId(21074)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAbsoluteTime(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// MoveOnly flag of an X scale, read as bool.
    /// </summary>
    [DispId(21075)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScMoveOnly(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale MoveOnly flag as an int.
    /// </summary>
    [DispId(21075)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScMoveOnly(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Whether the user dialog is enabled for an X scale.
    /// </summary>
    [DispId(21076)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScUserDialogEnabled(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Int flag enabling or disabling that dialog.
    /// </summary>
    [DispId(21076)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScUserDialogEnabled(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Bool flag at 21077, separate from the OLE_COLOR read by get_XScForeColor.
    /// </summary>
    [DispId(21077)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScDlgForeColor(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the 21077 flag as an int.
    /// </summary>
    [DispId(21077)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDlgForeColor(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Bool flag at 21078, separate from XScLogarithmic at 21073.
    /// </summary>
    [DispId(21078)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScDlgLogarithmic(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the 21078 flag as an int.
    /// </summary>
    [DispId(21078)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDlgLogarithmic(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Bool flag at 21079, separate from XScAbsoluteTime at 21074.
    /// </summary>
    [DispId(21079)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the 21079 flag as an int.
    /// </summary>
    [DispId(21079)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDlgAbsoluteTime(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// X-scale type as enumScaleType, not the enumDataScaleType used for Y scales.
    /// </summary>
    [DispId(21080)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumScaleType get_XScScaleType(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the X-scale type.
    /// </summary>
    [DispId(21080)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScScaleType(enumXScaleNumber ScaleNumber, enumScaleType p1);


    /// <summary>
    /// Modulo360Degrees flag of an X scale, read as bool.
    /// </summary>
    [DispId(21081)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScModulo360Degrees(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the X-scale Modulo360Degrees flag as an int.
    /// </summary>
    [DispId(21081)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScModulo360Degrees(enumXScaleNumber ScaleNumber, int p1);


    [DispId(21082)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScEnabled(enumYScaleNumber ScaleNumber);

    [DispId(21082)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScEnabled(enumYScaleNumber ScaleNumber, int p1);


    [DispId(21083)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScVisible(enumYScaleNumber ScaleNumber);

    [DispId(21083)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScVisible(enumYScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Enabled flag of a curve, separate from CurveVisible at 21031, read as bool.
    /// </summary>
    [DispId(21084)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_CurveEnabled(enumCurveNumber CurveNumber);

    /// <summary>
    /// Writes the curve enabled flag as an int.
    /// </summary>
    [DispId(21084)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveEnabled(enumCurveNumber CurveNumber, int p1);


    /// <summary>
    /// X scale a curve is bound to, as enumXScaleNumber; together with CurveRelatedYScale it fixes
    /// both axes of the curve.
    /// </summary>
    [DispId(21085)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumXScaleNumber get_CurveRelatedXScale(enumCurveNumber CurveNumber);

    /// <summary>
    /// Rebinds the curve to another X scale.
    /// </summary>
    [DispId(21085)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveRelatedXScale(enumCurveNumber CurveNumber, enumXScaleNumber p1);


    /// <summary>
    /// X scales expose group and column as separate properties, whereas a Y scale's placement is
    /// set in one call through YScSetPosition.
    /// </summary>
    [DispId(21086)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumScaleGroupNumber get_XScGroup(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Assigns the group of an X scale.
    /// </summary>
    [DispId(21086)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScGroup(enumXScaleNumber ScaleNumber, enumScaleGroupNumber p1);


    /// <summary>
    /// Column of an X scale as enumScaleColumnNumber.
    /// </summary>
    [DispId(21087)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumScaleColumnNumber get_XScColumn(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes the X-scale column.
    /// </summary>
    [DispId(21087)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScColumn(enumXScaleNumber ScaleNumber, enumScaleColumnNumber p1);


    /// <summary>
    /// FollowMode flag of an X scale, read as bool; AutoFollowMode at 21089 is separate.
    /// </summary>
    [DispId(21088)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScFollowMode(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets FollowMode through an int.
    /// </summary>
    [DispId(21088)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScFollowMode(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// AutoFollowMode flag, read as bool.
    /// </summary>
    [DispId(21089)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScAutoFollowMode(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Writes AutoFollowMode as an int.
    /// </summary>
    [DispId(21089)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScAutoFollowMode(enumXScaleNumber ScaleNumber, int p1);


    /// <summary>
    /// Bool flag at 21090, separate from FollowMode at 21088.
    /// </summary>
    [DispId(21090)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScDlgFollowMode(enumXScaleNumber ScaleNumber);

    /// <summary>
    /// Sets the 21090 flag as an int.
    /// </summary>
    [DispId(21090)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScDlgFollowMode(enumXScaleNumber ScaleNumber, int p1);


    [DispId(21091)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_XScMirrored(int ScaleNumber);

    [DispId(21091)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_XScMirrored(int ScaleNumber, int p1);


    [DispId(21092)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern bool get_YScMirrored(int ScaleNumber);

    [DispId(21092)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_YScMirrored(int ScaleNumber, int p1);


    /// <summary>
    /// Switches one custom event on or off; bEnable is an int flag, and IsCustomEventEnabled reads
    /// the state back for the same enumCustomTrendEvent.
    /// </summary>
    [DispId(22048)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool EnableCustomEvent(
                    enumCustomTrendEvent EventID,
                    int bEnable);


    /// <summary>
    /// Reports whether a custom event is enabled, as a bool.
    /// </summary>
    [DispId(22049)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool IsCustomEventEnabled(enumCustomTrendEvent EventID);


    /// <summary>
    /// Swaps two curves given by number, returning a bool status.
    /// </summary>
    [DispId(22050)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern bool ExchangeCurves(
                    enumCurveNumber CurveNumber1,
                    enumCurveNumber CurveNumber2);


    /// <summary>
    /// Installs a cursor handle for the given cursor slot and returns a handle, both passed as
    /// 32-bit ints under the OLE_HANDLE alias.
    /// </summary>
    [DispId(22051)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [return: ComAliasName("stdole.OLE_HANDLE")]
    public virtual extern int SetCursor(
                    enumTrendCursor CursorIndex,
                    [ComAliasName("stdole.OLE_HANDLE")] int NewCursor);


    /// <summary>
    /// Setter declared before its getter; order does not matter, because the shared dispatch ID
    /// 21093 ties the pair.
    /// </summary>
    [DispId(21093)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern void set_CurveInterpolStyle(enumCurveNumber CurveNumber, enumCurveInterpolStyle p1);

    /// <summary>
    /// Interpolation style of a curve as enumCurveInterpolStyle.
    /// </summary>
    [DispId(21093)]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    [SpecialName]
    public virtual extern enumCurveInterpolStyle get_CurveInterpolStyle(enumCurveNumber CurveNumber);

    /// <summary>
    /// Events are extern as well: add and remove are supplied by the runtime through
    /// _DTrendEvents_Event, bound to the _DTrendEvents source interface named on the class.
    /// </summary>
    public virtual extern event _DTrendEvents_ClickEventHandler Click;

    /// <summary>
    /// Double-click callback, with its own delegate type like every event here.
    /// </summary>
    public virtual extern event _DTrendEvents_DblClickEventHandler DblClick;

    /// <summary>
    /// Key-down callback from the control.
    /// </summary>
    public virtual extern event _DTrendEvents_KeyDownEventHandler KeyDown;

    /// <summary>
    /// Key-press callback.
    /// </summary>
    public virtual extern event _DTrendEvents_KeyPressEventHandler KeyPress;

    /// <summary>
    /// Key-up callback.
    /// </summary>
    public virtual extern event _DTrendEvents_KeyUpEventHandler KeyUp;

    /// <summary>
    /// Mouse-down callback.
    /// </summary>
    public virtual extern event _DTrendEvents_MouseDownEventHandler MouseDown;

    /// <summary>
    /// Mouse-move callback.
    /// </summary>
    public virtual extern event _DTrendEvents_MouseMoveEventHandler MouseMove;

    /// <summary>
    /// Mouse-up callback.
    /// </summary>
    public virtual extern event _DTrendEvents_MouseUpEventHandler MouseUp;

    /// <summary>
    /// Owner-draw update callback, typed by its own delegate.
    /// </summary>
    public virtual extern event _DTrendEvents_OwnerDrawUpdateCallEventHandler OwnerDrawUpdateCall;

    /// <summary>
    /// Raised under the name XScaleChanged for X-scale changes.
    /// </summary>
    public virtual extern event _DTrendEvents_XScaleChangedEventHandler XScaleChanged;

    /// <summary>
    /// Curve-change callback.
    /// </summary>
    public virtual extern event _DTrendEvents_CurveChangedEventHandler CurveChanged;

    /// <summary>
    /// Y-scale change callback.
    /// </summary>
    public virtual extern event _DTrendEvents_YScaleChangedEventHandler YScaleChanged;

    /// <summary>
    /// Ruler-position callback; GetRulerPos and SetRulerPos are the matching calls.
    /// </summary>
    public virtual extern event _DTrendEvents_RulerPosChangedEventHandler RulerPosChanged;

    /// <summary>
    /// Callback named for insufficient text space.
    /// </summary>
    public virtual extern event _DTrendEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;

    /// <summary>
    /// Callback named to come before curve drawing; PostDrawCurves is its counterpart.
    /// </summary>
    public virtual extern event _DTrendEvents_PreDrawCurvesEventHandler PreDrawCurves;

    /// <summary>
    /// Callback named to follow curve drawing.
    /// </summary>
    public virtual extern event _DTrendEvents_PostDrawCurvesEventHandler PostDrawCurves;

    /// <summary>
    /// X-scale text formatting callback; XScFormatDataString is the related method.
    /// </summary>
    public virtual extern event _DTrendEvents_XScFormatTextEventHandler XScFormatText;

    /// <summary>
    /// Y-scale text formatting callback; YScFormatDataString is the related method.
    /// </summary>
    public virtual extern event _DTrendEvents_YScFormatTextEventHandler YScFormatText;

    /// <summary>
    /// X-scale actual-range callback, related to XScActualRangeMin and XScActualRangeMax.
    /// </summary>
    public virtual extern event _DTrendEvents_XScActualRangeChangeEventHandler XScActualRangeChange;

    /// <summary>
    /// Y-scale actual-range callback, related to YScActualRangeMin and YScActualRangeMax.
    /// </summary>
    public virtual extern event _DTrendEvents_YScActualRangeChangeEventHandler YScActualRangeChange;
}
}
