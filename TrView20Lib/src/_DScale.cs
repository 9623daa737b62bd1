/*
 * Declares the managed view of a COM scale object. One IDispatch interface is for calling its
 * methods, one is for the events it raises, and there is a delegate type per event with the same
 * parameters. Both interfaces are ComImport, so the runtime builds a wrapper and routes each call
 * through IDispatch by DispId. Window and device-context handles and pixel positions travel as
 * 32-bit ints, and many results come back through ref parameters beside a bool return.
 */
namespace TrView20Lib {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Because the interface is dispatch-only, the DispId on each member picks the method that
    /// runs, not the declaration order, so 12019 can sit before 12014. Changing a Guid or a DispId
    /// breaks the binding to the COM object.
    /// </summary>
    [Guid("DF4FCD8B-755D-11D2-ADDC-00E029122308")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(((short)(4112)))]
    [ComImport()]
    public interface _DScale {
        
        /// <summary>
        /// DispId -550 is the standard OLE refresh identifier, so a host issuing the stock refresh
        /// reaches this member.
        /// </summary>
        [DispId(-550)]
        void Refresh();
        
        /// <summary>
        /// Takes a window handle and a scale value and writes pixel coordinates into pX and pY. The
        /// bool return is the only status, so check it before trusting the two outputs.
        /// </summary>
        [DispId(12001)]
        bool CalculateScalePoint([In()] [ComAliasName("stdole.OLE_HANDLE")] int hWnd, double Value, ref int pX, ref int pY);
        
        /// <summary>
        /// Mirror of CalculateScalePoint: a pixel X and Y against the same kind of handle yield a
        /// double in pValue, again with a bool status.
        /// </summary>
        [DispId(12002)]
        bool CalculateScaleValue([In()] [ComAliasName("stdole.OLE_HANDLE")] int hWnd, int X, int Y, ref double pValue);
        
        /// <summary>
        /// Packs seven short fields into one double. SplitTimeValue has the inverse shape, taking a
        /// double and writing the same seven fields back through ref parameters.
        /// </summary>
        [DispId(12003)]
        double MakeTimeValue(short Year, short Month, short Day, short Hour, short Minute, short Second, short MilliSec);
        
        [DispId(12004)]
        bool SplitTimeValue(double TimeValue, ref short pYear, ref short pMonth, ref short pDay, ref short pHour, ref short pMinute, ref short pSecond, ref short pMilliSec);
        
        /// <summary>
        /// The BStr return is marshalled into a managed string.
        /// </summary>
        [DispId(12005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatDataString(double Value);
        
        /// <summary>
        /// The short returned here has the same type that RestoreScale takes as SaveScaleID.
        /// </summary>
        [DispId(12006)]
        short SaveScale();
        
        /// <summary>
        /// DeleteStack is an int, not a bool, so it crosses as a 32-bit value.
        /// </summary>
        [DispId(12007)]
        bool RestoreScale(short SaveScaleID, int DeleteStack);
        
        [DispId(12008)]
        void CallUserDialog();
        
        /// <summary>
        /// The license text is passed as a BStr.
        /// </summary>
        [DispId(12009)]
        void SetLicense([MarshalAs(UnmanagedType.BStr)] string License);
        
        /// <summary>
        /// Takes an enumScaleCursor slot and a cursor handle, and returns another handle in the
        /// same int representation.
        /// </summary>
        [DispId(12019)]
        [return: ComAliasName("stdole.OLE_HANDLE")]
        int SetCursor(enumScaleCursor CursorIndex, [In()] [ComAliasName("stdole.OLE_HANDLE")] int NewCursor);
        
        /// <summary>
        /// The device context arrives as an OLE_HANDLE int, and the four ints give the target
        /// rectangle in the caller's units.
        /// </summary>
        [DispId(12014)]
        void PrintScale([In()] [ComAliasName("stdole.OLE_HANDLE")] int hDC, int Left, int Top, int Width, int Height);
        
        /// <summary>
        /// DispId -552 is the standard OLE about-box identifier.
        /// </summary>
        [DispId(-552)]
        void AboutBox();
        
        /// <summary>
        /// Double-to-double conversion. TVTimeToOLETime has the mirrored signature.
        /// </summary>
        [DispId(12017)]
        double OLETimeToTVTime(double OLETime);
        
        [DispId(12018)]
        double TVTimeToOLETime(double TVTime);
            
        /// <summary>
        /// The flag is an int, while IsCustomEventEnabled returns a bool for the same
        /// enumCustomScaleEvent.
        /// </summary>
        [DispId(12015)]
        bool EnableCustomEvent(enumCustomScaleEvent EventID, int bEnable);
        
        [DispId(12016)]
        bool IsCustomEventEnabled(enumCustomScaleEvent EventID);
    }
    
    /// <summary>
    /// Event interface. Each method matches the delegate of the same event name below, parameter
    /// for parameter, so handlers built from those delegates fit these signatures. Keep both in
    /// step when editing.
    /// </summary>
    [Guid("DF4FCD8C-755D-11D2-ADDC-00E029122308")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface _DScaleEvents {
        
        /// <summary>
        /// DispIds -600 to -607 are the standard OLE stock identifiers for click, double-click, key
        /// and mouse events.
        /// </summary>
        [DispId(-600)]
        void Click();
        
        [DispId(-601)]
        void DblClick();
        
        /// <summary>
        /// DispId -608 is the stock error event. Description and CancelDisplay are ref, so a
        /// handler can rewrite the message text and set CancelDisplay before control returns.
        /// </summary>
        [DispId(-608)]
        void Error(short Number, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string Description, [MarshalAs(UnmanagedType.Error)] [In()] int Scode, [MarshalAs(UnmanagedType.BStr)] [In()] string Source, [MarshalAs(UnmanagedType.BStr)] [In()] string HelpFile, [In()] int HelpContext, ref int CancelDisplay);
        
        /// <summary>
        /// KeyCode is in/out, so a handler can replace the key code it was given. KeyPress and
        /// KeyUp pass theirs the same way.
        /// </summary>
        [DispId(-602)]
        void KeyDown([In()] [Out()] ref short KeyCode, short Shift);
        
        [DispId(-603)]
        void KeyPress([In()] [Out()] ref short KeyAscii);
        
        [DispId(-604)]
        void KeyUp([In()] [Out()] ref short KeyCode, short Shift);
        
        /// <summary>
        /// X and Y are pixel coordinates, as the OLE_XPOS_PIXELS and OLE_YPOS_PIXELS aliases mark.
        /// </summary>
        [DispId(-605)]
        void MouseDown(short Button, short Shift, [In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-606)]
        void MouseMove(short Button, short Shift, [In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        [DispId(-607)]
        void MouseUp(short Button, short Shift, [In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);
        
        /// <summary>
        /// LastColor is an OLE_COLOR carried as an unsigned 32-bit value.
        /// </summary>
        [DispId(13001)]
        void ScaleColorChanged(short ColorID, [In()] [ComAliasName("stdole.OLE_COLOR")] uint LastColor);
        
        [DispId(13002)]
        void TimeFormatChanged();
        
        [DispId(13003)]
        void ScaleRangeChanged();
        
        /// <summary>
        /// Reports two pixel counts, horizontal and vertical.
        /// </summary>
        [DispId(13004)]
        void InsufficientTextSpace(int HorizontalPixels, int VerticalPixels);
        
        /// <summary>
        /// ValueText is in/out: the handler receives the text for ScaleValue and may replace it.
        /// </summary>
        [DispId(13005)]
        void FormatScaleText(double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);
        
        /// <summary>
        /// The old range arrives by value and the new range by reference, so a handler can change
        /// pNewARMin and pNewARMax before they are handed back.
        /// </summary>
        [DispId(13006)]
        void ActualRangeChange(double OldARMin, double OldARMax, ref double pNewARMin, ref double pNewARMax);
    }

    /// <summary>
    /// _DScaleEvents_Click
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_ClickEventHandler();

    /// <summary>
    /// _DScaleEvents_DblClick
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_DblClickEventHandler();

    /// <summary>
    /// _DScaleEvents_Error
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_ErrorEventHandler([System.Runtime.InteropServices.In()] short Number, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string Description, [System.Runtime.InteropServices.In()] [MarshalAs(UnmanagedType.Error)] int Scode, [System.Runtime.InteropServices.In()] [MarshalAs(UnmanagedType.BStr)] string Source, [System.Runtime.InteropServices.In()] [MarshalAs(UnmanagedType.BStr)] string HelpFile, [System.Runtime.InteropServices.In()] int HelpContext, ref int CancelDisplay);

    /// <summary>
    /// _DScaleEvents_KeyDown
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyDownEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref short KeyCode, [System.Runtime.InteropServices.In()] short Shift);

    /// <summary>
    /// _DScaleEvents_KeyPress
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyPressEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref short KeyAscii);

    /// <summary>
    /// _DScaleEvents_KeyUp
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_KeyUpEventHandler([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref short KeyCode, [System.Runtime.InteropServices.In()] short Shift);

    /// <summary>
    /// _DScaleEvents_MouseDown
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_MouseDownEventHandler([System.Runtime.InteropServices.In()] short Button, [System.Runtime.InteropServices.In()] short Shift, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    /// <summary>
    /// _DScaleEvents_MouseMove
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_MouseMoveEventHandler([System.Runtime.InteropServices.In()] short Button, [System.Runtime.InteropServices.In()] short Shift, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    /// <summary>
    /// _DScaleEvents_MouseUp
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_MouseUpEventHandler([System.Runtime.InteropServices.In()] short Button, [System.Runtime.InteropServices.In()] short Shift, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_XPOS_PIXELS")] int X, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_YPOS_PIXELS")] int Y);

    /// <summary>
    /// _DScaleEvents_ScaleColorChanged
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_ScaleColorChangedEventHandler([System.Runtime.InteropServices.In()] short ColorID, [System.Runtime.InteropServices.In()] [ComAliasName("stdole.OLE_COLOR")] uint LastColor);

    /// <summary>
    /// _DScaleEvents_TimeFormatChanged
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_TimeFormatChangedEventHandler();

    /// <summary>
    /// _DScaleEvents_ScaleRangeChanged
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_ScaleRangeChangedEventHandler();

    /// <summary>
    /// _DScaleEvents_InsufficientTextSpace
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_InsufficientTextSpaceEventHandler([System.Runtime.InteropServices.In()] int HorizontalPixels, [System.Runtime.InteropServices.In()] int VerticalPixels);

    /// <summary>
    /// _DScaleEvents_FormatScaleText
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_FormatScaleTextEventHandler([System.Runtime.InteropServices.In()] double ScaleValue, [MarshalAs(UnmanagedType.BStr)] [In(), Out()] ref string ValueText);

    /// <summary>
    /// _DScaleEvents_ActualRangeChange
    /// </summary> 
    [ComVisible(false)]
    public delegate void _DScaleEvents_ActualRangeChangeEventHandler([System.Runtime.InteropServices.In()] double OldARMin, [System.Runtime.InteropServices.In()] double OldARMax, ref double pNewARMin, ref double pNewARMax);
}
