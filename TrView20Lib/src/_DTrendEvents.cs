/*
 * Declares the dispatch interface through which the trend control raises its events, one delegate
 * type per event, and the .NET event interfaces that the Trend and Scale wrapper interfaces
 * combine with their dispatch interfaces. Control flows from the control into program code through
 * the sink helpers. Each helper implements a source interface, so an IDispatch call arriving with
 * a given DispId lands in the method bearing that DispId. That method then calls the delegate
 * stored in the field named after the event. When no delegate is stored for an event, the method
 * returns at once and any ref argument goes back exactly as the control passed it. When handlers
 * write ref arguments (key codes, formatted text, new range bounds), those values go back to the
 * control through the same call.
 */
namespace TrView20Lib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Source interface of the trend control's events. The stock events keep the standard DispIds;
    /// the control's own DispIds and parameter lists are not in this project's sources, so the
    /// ones given here are this declaration's own, shaped as the program reads the events.
    /// </summary>
    [Guid("DF4FCD90-755D-11D2-ADDC-00E029122308")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DTrendEvents {
        
        [DispId(-600)]
        void Click();
        
        [DispId(-601)]
        void DblClick();
        
        /// <summary>
        /// KeyCode is [In, Out] by reference, so a value a handler writes goes back to the caller
        /// when the call returns. Shift arrives by value, and any change made to it stays on the
        /// .NET side.
        /// </summary>
        [DispId(-602)]
        void KeyDown([In(), Out()] ref short KeyCode, short Shift);
        
        /// <summary>
        /// KeyAscii travels both ways like KeyCode; for example, a handler that sets it to 0
        /// returns 0 to the control.
        /// </summary>
        [DispId(-603)]
        void KeyPress([In(), Out()] ref short KeyAscii);
        
        [DispId(-604)]
        void KeyUp([In(), Out()] ref short KeyCode, short Shift);
        
        /// <summary>
        /// Button and Shift are 16-bit codes passed by value. The stdole aliases on X and Y only
        /// mark them as pixel positions in the type library; they marshal as plain 32-bit ints.
        /// </summary>
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        /// <summary>
        /// Incoming dispatch calls are matched by DispId, not by name. Renaming a method keeps it
        /// reachable, but renumbering it, or giving two methods the same number, changes which
        /// method a call reaches.
        /// </summary>
        [DispId(23001)]
        void OwnerDrawUpdateCall();
        
        /// <summary>
        /// The enum names only X scale 0, but any int the control passes arrives unchanged, because
        /// a C# enum holds values beyond its named members.
        /// </summary>
        [DispId(23002)]
        void XScaleChanged(enumXScaleNumber ScaleNumber);
        
        /// <summary>
        /// enumCurveNumber names no members, so the curve number is carried as the underlying int;
        /// for example, curve 511 arrives as (enumCurveNumber)511.
        /// </summary>
        [DispId(23003)]
        void CurveChanged(enumCurveNumber CurveNr);
        
        /// <summary>
        /// A scale number outside the named members still arrives unchanged, but a switch over
        /// those members falls through to its default case.
        /// </summary>
        [DispId(23004)]
        void YScaleChanged(enumYScaleNumber ScaleNumber);
        
        [DispId(23005)]
        void RulerPosChanged();
        
        /// <summary>
        /// Both pixel counts are passed by value, so a handler can read them but cannot answer
        /// through them.
        /// </summary>
        [DispId(23006)]
        void InsufficientTextSpace(int HorizontalPixels, int VerticalPixels);
        
        /// <summary>
        /// The device context handle is carried as a 32-bit int. A handler that wants to draw must
        /// wrap it itself, for example with Graphics.FromHdc(new IntPtr(hDC)).
        /// </summary>
        [DispId(23007)]
        void PreDrawCurves([ComAliasName("stdole.OLE_HANDLE")] int hDC);
        
        [DispId(23008)]
        void PostDrawCurves([ComAliasName("stdole.OLE_HANDLE")] int hDC);
        
        /// <summary>
        /// ValueText is a BSTR passed both ways: the handler receives the text for ScaleValue and
        /// may replace it. For example, setting ValueText = ScaleValue + "%" turns 12 into "12%";
        /// leaving it alone returns the text as it came.
        /// </summary>
        [DispId(23009)]
        void XScFormatText(enumXScaleNumber ScaleNumber, double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);
        
        /// <summary>
        /// Same as XScFormatText, but for a Y scale number.
        /// </summary>
        [DispId(23010)]
        void YScFormatText(enumYScaleNumber ScaleNumber, double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);
        
        /// <summary>
        /// The old bounds arrive by value, while pNewARMin and pNewARMax are by reference. A
        /// handler can therefore change the proposed range; for example, writing 0 into pNewARMin
        /// turns a proposal of 10 to 20 into 0 to 20, and that is what the call hands back.
        /// </summary>
        [DispId(23011)]
        void XScActualRangeChange(enumXScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax);
        
        /// <summary>
        /// Same pattern for a Y scale. With no handler, both new bounds return exactly as they came
        /// in.
        /// </summary>
        [DispId(23012)]
        void YScActualRangeChange(enumYScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax);
    }

    /// <summary>
    /// ComVisible(false) keeps the handler delegate types out of COM's view. Each one mirrors the
    /// parameters of the interface method with the same name, so .NET code can subscribe.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTrendEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void _DTrendEvents_DblClickEventHandler();

    /// <summary>
    /// Because KeyCode is ref, a lambda of this type needs explicit parameter types, for example
    /// (ref short k, short s) =&gt; { k = 0; }.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTrendEvents_KeyDownEventHandler([In(), Out()] ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DTrendEvents_KeyPressEventHandler([In(), Out()] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void _DTrendEvents_KeyUpEventHandler([In(), Out()] ref short KeyCode, short Shift);

    [ComVisible(false)]
    public delegate void _DTrendEvents_MouseDownEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DTrendEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DTrendEvents_MouseUpEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    [ComVisible(false)]
    public delegate void _DTrendEvents_OwnerDrawUpdateCallEventHandler();

    [ComVisible(false)]
    public delegate void _DTrendEvents_XScaleChangedEventHandler(enumXScaleNumber ScaleNumber);

    [ComVisible(false)]
    public delegate void _DTrendEvents_CurveChangedEventHandler(enumCurveNumber CurveNr);

    [ComVisible(false)]
    public delegate void _DTrendEvents_YScaleChangedEventHandler(enumYScaleNumber ScaleNumber);

    [ComVisible(false)]
    public delegate void _DTrendEvents_RulerPosChangedEventHandler();

    [ComVisible(false)]
    public delegate void _DTrendEvents_InsufficientTextSpaceEventHandler(int HorizontalPixels, int VerticalPixels);

    [ComVisible(false)]
    public delegate void _DTrendEvents_PreDrawCurvesEventHandler([ComAliasName("stdole.OLE_HANDLE")] int hDC);

    [ComVisible(false)]
    public delegate void _DTrendEvents_PostDrawCurvesEventHandler([ComAliasName("stdole.OLE_HANDLE")] int hDC);

    /// <summary>
    /// The ref string means lambdas need explicit types here too, for example (enumXScaleNumber n,
    /// double v, ref string t) =&gt; { t = v + "%"; }.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTrendEvents_XScFormatTextEventHandler(enumXScaleNumber ScaleNumber, double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);

    [ComVisible(false)]
    public delegate void _DTrendEvents_YScFormatTextEventHandler(enumYScaleNumber ScaleNumber, double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);

    /// <summary>
    /// One delegate instance can chain several handlers. With ref bounds, each handler sees the
    /// values the previous one left, and the last write is what goes back.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTrendEvents_XScActualRangeChangeEventHandler(enumXScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax);

    [ComVisible(false)]
    public delegate void _DTrendEvents_YScActualRangeChangeEventHandler(enumYScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax);

    /// <summary>
    /// ComEventInterface pairs the source interface with the provider type the runtime uses to add
    /// handlers to the control's wrapper, and TypeLibType 16 is FHidden. Each of the 20 events here
    /// has a method with the same name and parameters in _DTrendEvents.
    /// </summary>
    [ComEventInterface(typeof(_DTrendEvents), typeof(_DTrendEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface _DTrendEvents_Event {
        
        /// <summary>
        /// Adding a handler with += on a Trend object goes through the provider named above; this
        /// interface has no field of its own to hold it.
        /// </summary>
        event _DTrendEvents_ClickEventHandler Click;
        
        event _DTrendEvents_DblClickEventHandler DblClick;
        
        event _DTrendEvents_KeyDownEventHandler KeyDown;
        
        event _DTrendEvents_KeyPressEventHandler KeyPress;
        
        event _DTrendEvents_KeyUpEventHandler KeyUp;
        
        event _DTrendEvents_MouseDownEventHandler MouseDown;
        
        event _DTrendEvents_MouseMoveEventHandler MouseMove;
        
        event _DTrendEvents_MouseUpEventHandler MouseUp;
        
        event _DTrendEvents_OwnerDrawUpdateCallEventHandler OwnerDrawUpdateCall;
        
        event _DTrendEvents_XScaleChangedEventHandler XScaleChanged;
        
        event _DTrendEvents_CurveChangedEventHandler CurveChanged;
        
        event _DTrendEvents_YScaleChangedEventHandler YScaleChanged;
        
        event _DTrendEvents_RulerPosChangedEventHandler RulerPosChanged;
        
        event _DTrendEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;
        
        event _DTrendEvents_PreDrawCurvesEventHandler PreDrawCurves;
        
        event _DTrendEvents_PostDrawCurvesEventHandler PostDrawCurves;
        
        event _DTrendEvents_XScFormatTextEventHandler XScFormatText;
        
        event _DTrendEvents_YScFormatTextEventHandler YScFormatText;
        
        event _DTrendEvents_XScActualRangeChangeEventHandler XScActualRangeChange;
        
        event _DTrendEvents_YScActualRangeChangeEventHandler YScActualRangeChange;
    }

    /// <summary>
    /// Same arrangement for the scale control: 15 events tied to _DScaleEvents through their own
    /// provider type.
    /// </summary>
    [ComEventInterface(typeof(_DScaleEvents), typeof(_DScaleEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface _DScaleEvents_Event {
        
        event _DScaleEvents_ClickEventHandler Click;
        
        event _DScaleEvents_DblClickEventHandler DblClick;
        
        /// <summary>
        /// Error is the only event here without a counterpart among the trend events.
        /// </summary>
        event _DScaleEvents_ErrorEventHandler Error;
        
        event _DScaleEvents_KeyDownEventHandler KeyDown;
        
        event _DScaleEvents_KeyPressEventHandler KeyPress;
        
        event _DScaleEvents_KeyUpEventHandler KeyUp;
        
        event _DScaleEvents_MouseDownEventHandler MouseDown;
        
        event _DScaleEvents_MouseMoveEventHandler MouseMove;
        
        event _DScaleEvents_MouseUpEventHandler MouseUp;
        
        event _DScaleEvents_ScaleColorChangedEventHandler ScaleColorChanged;
        
        event _DScaleEvents_TimeFormatChangedEventHandler TimeFormatChanged;
        
        event _DScaleEvents_ScaleRangeChangedEventHandler ScaleRangeChanged;
        
        event _DScaleEvents_InsufficientTextSpaceEventHandler InsufficientTextSpace;
        
        event _DScaleEvents_FormatScaleTextEventHandler FormatScaleText;
        
        event _DScaleEvents_ActualRangeChangeEventHandler ActualRangeChange;
    }

    /// <summary>
    /// CoClass lets code write new Trend(), which the compiler turns into creating TrendClass. The
    /// interface adds nothing beyond _DTrend's members and the trend events.
    /// </summary>
    [Guid("DF4FCD8F-755D-11D2-ADDC-00E029122308")]
    [CoClass(typeof(TrendClass))]
    [ComImport()]
    public interface Trend : _DTrend, _DTrendEvents_Event {
    }

    /// <summary>
    /// Likewise, new Scale() creates ScaleClass and exposes the _DScale members together with the
    /// scale events.
    /// </summary>
    [Guid("DF4FCD8B-755D-11D2-ADDC-00E029122308")]
    [CoClass(typeof(ScaleClass))]
    [ComImport()]
    public interface Scale : _DScale, _DScaleEvents_Event {
    }

    /// <summary>
    /// ClassInterface None means COM sees this object only through _DTrendEvents, and FHidden hides
    /// it from type library browsers. Its constructor is internal, so only code in this assembly
    /// creates it and fills the public delegate fields.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DTrendEvents_SinkHelper : _DTrendEvents
    {
        /// <summary>
        /// There is one public field per event, each holding one delegate that may be multicast.
        /// Null means no handler, and the event is then ignored.
        /// </summary>
        public _DTrendEvents_ClickEventHandler m_ClickDelegate;
        public _DTrendEvents_DblClickEventHandler m_DblClickDelegate;
        public _DTrendEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DTrendEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DTrendEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DTrendEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DTrendEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DTrendEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DTrendEvents_OwnerDrawUpdateCallEventHandler m_OwnerDrawUpdateCallDelegate;
        public _DTrendEvents_XScaleChangedEventHandler m_XScaleChangedDelegate;
        public _DTrendEvents_CurveChangedEventHandler m_CurveChangedDelegate;
        public _DTrendEvents_YScaleChangedEventHandler m_YScaleChangedDelegate;
        public _DTrendEvents_RulerPosChangedEventHandler m_RulerPosChangedDelegate;
        public _DTrendEvents_InsufficientTextSpaceEventHandler m_InsufficientTextSpaceDelegate;
        public _DTrendEvents_PreDrawCurvesEventHandler m_PreDrawCurvesDelegate;
        public _DTrendEvents_PostDrawCurvesEventHandler m_PostDrawCurvesDelegate;
        public _DTrendEvents_XScFormatTextEventHandler m_XScFormatTextDelegate;
        public _DTrendEvents_YScFormatTextEventHandler m_YScFormatTextDelegate;
        public _DTrendEvents_XScActualRangeChangeEventHandler m_XScActualRangeChangeDelegate;
        public _DTrendEvents_YScActualRangeChangeEventHandler m_YScActualRangeChangeDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Every forwarding method has this shape: test the field, call the delegate when it is
        /// set, and otherwise return with nothing done. An event nobody handles therefore costs one
        /// null check.
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                // The handler runs synchronously on the thread the COM call arrived on. An
                // exception it throws leaves this method and reaches the control as a failed call.
                m_ClickDelegate();
                return;
            }
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate();
                return;
            }
        }

        /// <summary>
        /// KeyCode is passed on by ref, so whatever the handler writes is what this method hands
        /// back; with no handler it goes back unchanged.
        /// </summary>
        public void KeyDown(ref short KeyCode, short Shift)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref KeyCode, Shift);
                return;
            }
        }

        public void KeyPress(ref short KeyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }

        public void KeyUp(ref short KeyCode, short Shift)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref KeyCode, Shift);
                return;
            }
        }

        /// <summary>
        /// The coordinates pass straight through; no pixel conversion happens here.
        /// </summary>
        public void MouseDown(short Button, short Shift, int X, int Y)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(Button, Shift, X, Y);
                return;
            }
        }

        public void MouseMove(short Button, short Shift, int X, int Y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(Button, Shift, X, Y);
                return;
            }
        }

        public void MouseUp(short Button, short Shift, int X, int Y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(Button, Shift, X, Y);
                return;
            }
        }

        /// <summary>
        /// There are no arguments and no result, so the handler only learns that the call happened.
        /// </summary>
        public void OwnerDrawUpdateCall()
        {
            if (m_OwnerDrawUpdateCallDelegate != null)
            {
                m_OwnerDrawUpdateCallDelegate();
                return;
            }
        }

        /// <summary>
        /// The scale number is forwarded as is, including values that no enum member names.
        /// </summary>
        public void XScaleChanged(enumXScaleNumber ScaleNumber)
        {
            if (m_XScaleChangedDelegate != null)
            {
                m_XScaleChangedDelegate(ScaleNumber);
                return;
            }
        }

        public void CurveChanged(enumCurveNumber CurveNr)
        {
            if (m_CurveChangedDelegate != null)
            {
                m_CurveChangedDelegate(CurveNr);
                return;
            }
        }

        public void YScaleChanged(enumYScaleNumber ScaleNumber)
        {
            if (m_YScaleChangedDelegate != null)
            {
                m_YScaleChangedDelegate(ScaleNumber);
                return;
            }
        }

        public void RulerPosChanged()
        {
            if (m_RulerPosChangedDelegate != null)
            {
                m_RulerPosChangedDelegate();
                return;
            }
        }

        /// <summary>
        /// Both pixel counts are forwarded by value; nothing the handler does with them reaches the
        /// control.
        /// </summary>
        public void InsufficientTextSpace(int HorizontalPixels, int VerticalPixels)
        {
            if (m_InsufficientTextSpaceDelegate != null)
            {
                m_InsufficientTextSpaceDelegate(HorizontalPixels, VerticalPixels);
                return;
            }
        }

        /// <summary>
        /// The int handle goes to the handler unchanged; nothing here wraps, checks or releases it.
        /// </summary>
        public void PreDrawCurves(int hDC)
        {
            if (m_PreDrawCurvesDelegate != null)
            {
                m_PreDrawCurvesDelegate(hDC);
                return;
            }
        }

        public void PostDrawCurves(int hDC)
        {
            if (m_PostDrawCurvesDelegate != null)
            {
                m_PostDrawCurvesDelegate(hDC);
                return;
            }
        }

        /// <summary>
        /// If the handler replaces ValueText, the new string is marshaled back as the BSTR result.
        /// If there is no handler, the control gets its own text back.
        /// </summary>
        public void XScFormatText(enumXScaleNumber ScaleNumber, double ScaleValue, ref string ValueText)
        {
            if (m_XScFormatTextDelegate != null)
            {
                m_XScFormatTextDelegate(ScaleNumber, ScaleValue, ref ValueText);
                return;
            }
        }

        public void YScFormatText(enumYScaleNumber ScaleNumber, double ScaleValue, ref string ValueText)
        {
            if (m_YScFormatTextDelegate != null)
            {
                m_YScFormatTextDelegate(ScaleNumber, ScaleValue, ref ValueText);
                return;
            }
        }

        /// <summary>
        /// With two chained handlers, where the first sets pNewARMin to 0 and the second adds 5 to
        /// it, the second sees 0 and the call returns 5.
        /// </summary>
        public void XScActualRangeChange(enumXScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax)
        {
            if (m_XScActualRangeChangeDelegate != null)
            {
                m_XScActualRangeChangeDelegate(ScaleNumber, OldARMin, OldARMax, ref pNewARMin, ref pNewARMax);
                return;
            }
        }

        public void YScActualRangeChange(enumYScaleNumber ScaleNumber, double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax)
        {
            if (m_YScActualRangeChangeDelegate != null)
            {
                m_YScActualRangeChangeDelegate(ScaleNumber, OldARMin, OldARMax, ref pNewARMin, ref pNewARMax);
                return;
            }
        }

        /// <summary>
        /// The constructor sets the int to 0 and every delegate to null, the same values the fields
        /// would hold by default. A new helper therefore forwards nothing until handlers are stored
        /// in it.
        /// </summary>
        internal _DTrendEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_OwnerDrawUpdateCallDelegate = null;
            m_XScaleChangedDelegate = null;
            m_CurveChangedDelegate = null;
            m_YScaleChangedDelegate = null;
            m_RulerPosChangedDelegate = null;
            m_InsufficientTextSpaceDelegate = null;
            m_PreDrawCurvesDelegate = null;
            m_PostDrawCurvesDelegate = null;
            m_XScFormatTextDelegate = null;
            m_YScFormatTextDelegate = null;
            m_XScActualRangeChangeDelegate = null;
            m_YScActualRangeChangeDelegate = null;
        }
    }

    /// <summary>
    /// The counterpart for the scale control's 15 events is built the same way: one delegate field
    /// per event, with each method forwarding when its field is set.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DScaleEvents_SinkHelper : _DScaleEvents
    {
        public _DScaleEvents_ClickEventHandler m_ClickDelegate;
        public _DScaleEvents_DblClickEventHandler m_DblClickDelegate;
        public _DScaleEvents_ErrorEventHandler m_ErrorDelegate;
        public _DScaleEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DScaleEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DScaleEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DScaleEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DScaleEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DScaleEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DScaleEvents_ScaleColorChangedEventHandler m_ScaleColorChangedDelegate;
        public _DScaleEvents_TimeFormatChangedEventHandler m_TimeFormatChangedDelegate;
        public _DScaleEvents_ScaleRangeChangedEventHandler m_ScaleRangeChangedDelegate;
        public _DScaleEvents_InsufficientTextSpaceEventHandler m_InsufficientTextSpaceDelegate;
        public _DScaleEvents_FormatScaleTextEventHandler m_FormatScaleTextDelegate;
        public _DScaleEvents_ActualRangeChangeEventHandler m_ActualRangeChangeDelegate;
        public int m_dwCookie;

        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
                return;
            }
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate();
                return;
            }
        }

        /// <summary>
        /// Description and CancelDisplay are passed by ref, so a handler can rewrite the message or
        /// set CancelDisplay, and both values go back to the scale control. The other five
        /// arguments arrive by value.
        /// </summary>
        public void Error(short Number, ref string Description, int Scode, string Source, string HelpFile, int HelpContext, ref int CancelDisplay)
        {
            if (m_ErrorDelegate != null)
            {
                m_ErrorDelegate(Number, ref Description, Scode, Source, HelpFile, HelpContext, ref CancelDisplay);
                return;
            }
        }

        public void KeyDown(ref short KeyCode, short Shift)
        {
            if (m_KeyDownDelegate != null)
            {
                m_KeyDownDelegate(ref KeyCode, Shift);
                return;
            }
        }

        public void KeyPress(ref short KeyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }

        public void KeyUp(ref short KeyCode, short Shift)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref KeyCode, Shift);
                return;
            }
        }

        public void MouseDown(short Button, short Shift, int X, int Y)
        {
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(Button, Shift, X, Y);
                return;
            }
        }

        public void MouseMove(short Button, short Shift, int X, int Y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(Button, Shift, X, Y);
                return;
            }
        }

        public void MouseUp(short Button, short Shift, int X, int Y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(Button, Shift, X, Y);
                return;
            }
        }

        /// <summary>
        /// LastColor is unsigned 32-bit, so a value with the high bit set, such as 0x80000000,
        /// stays 2147483648 here instead of turning negative as an int would.
        /// </summary>
        public void ScaleColorChanged(short ColorID, uint LastColor)
        {
            if (m_ScaleColorChangedDelegate != null)
            {
                m_ScaleColorChangedDelegate(ColorID, LastColor);
                return;
            }
        }

        public void TimeFormatChanged()
        {
            if (m_TimeFormatChangedDelegate != null)
            {
                m_TimeFormatChangedDelegate();
                return;
            }
        }

        public void ScaleRangeChanged()
        {
            if (m_ScaleRangeChangedDelegate != null)
            {
                m_ScaleRangeChangedDelegate();
                return;
            }
        }

        public void InsufficientTextSpace(int HorizontalPixels, int VerticalPixels)
        {
            if (m_InsufficientTextSpaceDelegate != null)
            {
                m_InsufficientTextSpaceDelegate(HorizontalPixels, VerticalPixels);
                return;
            }
        }

        /// <summary>
        /// Works like the trend's XScFormatText without a scale number: the handler may replace
        /// ValueText, and an untouched text returns as it came.
        /// </summary>
        public void FormatScaleText(double ScaleValue, ref string ValueText)
        {
            if (m_FormatScaleTextDelegate != null)
            {
                m_FormatScaleTextDelegate(ScaleValue, ref ValueText);
                return;
            }
        }

        /// <summary>
        /// The same ref rules apply as for the trend's range events: only the two new bounds can
        /// change, and with no handler they return exactly as passed.
        /// </summary>
        public void ActualRangeChange(double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax)
        {
            if (m_ActualRangeChangeDelegate != null)
            {
                m_ActualRangeChangeDelegate(OldARMin, OldARMax, ref pNewARMin, ref pNewARMax);
                return;
            }
        }

        /// <summary>
        /// Starts every delegate as null and the int as 0, so until fields are set, each scale
        /// event returns without doing anything.
        /// </summary>
        internal _DScaleEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_ErrorDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_ScaleColorChangedDelegate = null;
            m_TimeFormatChangedDelegate = null;
            m_ScaleRangeChangedDelegate = null;
            m_InsufficientTextSpaceDelegate = null;
            m_FormatScaleTextDelegate = null;
            m_ActualRangeChangeDelegate = null;
        }
    }
}
