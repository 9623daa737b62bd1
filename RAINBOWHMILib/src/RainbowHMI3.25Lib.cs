#pragma warning disable 1591

namespace RAINBOWHMILib
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    
    
    /// <summary>
    ///RainbowHMIEditorClass
    ///</summary>
    [Guid("4977E356-CC80-48C6-8C83-B721B08946E8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("RAINBOWHMILib._DRainbowHMIEditorEvents\0\0")]
    [TypeLibType(((short)(TypeLibTypeFlags.FControl) 
                | (short)(TypeLibTypeFlags.FCanCreate)))]
    [ComImport()]
    public class RainbowHMIEditorClass : _DRainbowHMIEditor, RainbowHMIEditor, _DRainbowHMIEditorEvents_Event
    {
        
        /// <summary>
        /// DispId -518 is the reserved OLE stock ID for Caption, so a container that knows stock
        /// properties reaches this getter without knowing the library's own IDs. The BSTR result is
        /// turned into a managed string by the marshaller.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern string get_Caption();
        
        /// <summary>
        /// Setter paired with get_Caption under the same DispId. The string is passed by reference
        /// but marked [In] only, so callers must supply an assignable variable, and anything the
        /// control does to it is not copied back.
        /// </summary>
        [DispId(-518)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void set_Caption(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// DispId -552 is the stock AboutBox entry; nothing is passed or returned.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Build, IsDatabaseModified and Save use the library's own positive IDs 22, 23 and 24.
        /// Dispatch is by ID, not by name, so these numbers must equal the ones in the control's
        /// type information or the call reaches the wrong member or fails.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void Build();
        
        /// <summary>
        /// The dispatch return is converted to a managed bool, giving the control's modified flag.
        /// A host can read it before deciding whether to call Save.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern bool IsDatabaseModified();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the call carries no path or options: where
        /// and how the data is stored is decided inside the control.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void Save();
        
        /// <summary>
        /// Each event is extern and implemented through _DRainbowHMIEditorEvents_Event. Adding or
        /// removing a handler goes through the provider type named on that interface, not through
        /// code in this class.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_ErrorEventHandler Error;
        
        /// <summary>
        /// The int argument carries the control's new ready state, the same kind of value the stock
        /// ReadyState property reads.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler ReadyStateChange;
        
        /// <summary>
        /// Carries no data; handlers learn only that the control raised it.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_DoCreateEventHandler DoCreate;
        
        /// <summary>
        /// Both flags arrive as separate bools, so a handler can tell the two states apart in one
        /// call.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_ControlModifiedEventHandler ControlModified;
        
        /// <summary>
        /// Delivers a page number together with a database string, both input only.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_SelectPageEventHandler SelectPage;
        
        /// <summary>
        /// Text is passed by reference, so a value assigned by the handler is copied back to the
        /// control. This is how the control obtains text for the given LangId from the host.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_GetLangTextEventHandler GetLangText;
        
        /// <summary>
        /// Both strings are input only; the control hands the host a text for LangId and expects
        /// nothing back.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_SetLangTextEventHandler SetLangText;
        
        /// <summary>
        /// Key is in/out: the handler receives it and any value it assigns is returned to the
        /// control together with the File argument's request.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_GetGlobalTextEventHandler GetGlobalText;
        
        /// <summary>
        /// Hands the host a single object identifier string; no reply travels back through the
        /// arguments.
        /// </summary>
        public virtual extern event _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler BrowseObjectId;
    }

    /// <summary>
    ///RainbowHMIEmulationClass
    ///</summary>
    [Guid("7E140492-B792-4E82-A8F5-A763E162E9C8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("RAINBOWHMILib._DRainbowHMIEmulationEvents\0\0")]
    [TypeLibType(((short)(TypeLibTypeFlags.FControl) 
                | (short)(TypeLibTypeFlags.FCanCreate)))]
    [ComImport()]
    public class RainbowHMIEmulationClass : _DRainbowHMIEmulation, RainbowHMIEmulation, _DRainbowHMIEmulationEvents_Event
    {
        
        /// <summary>
        /// Uses the same stock ID -518 as the editor; the two classes expose separate interfaces,
        /// so the shared number does not clash.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern string get_Caption();
        
        /// <summary>
        /// As on the editor, the ref parameter is [In] only, so the caller's variable is never
        /// updated by the control.
        /// </summary>
        [DispId(-518)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void set_Caption(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// Stock AboutBox entry for the emulation control; no data passes either way.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// MarshalAs IDispatch hands the argument to the control as an IDispatch pointer, so it
        /// must be a COM object or a managed object the runtime can expose through IDispatch.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void SetInterface(
                        [In()]
                        [MarshalAs(UnmanagedType.IDispatch)] object ComSrv);
        
        /// <summary>
        /// DispIds are scoped to one dispinterface, so IDs 5 and 6 here do not collide with the
        /// editor's event IDs 5 and 6.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        public virtual extern void ShowPropertyPages();
        
        /// <summary>
        /// Events are implemented through _DRainbowHMIEmulationEvents_Event and its provider type;
        /// this class only declares them.
        /// </summary>
        public virtual extern event _DRainbowHMIEmulationEvents_ErrorEventHandler Error;
        
        public virtual extern event _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler ReadyStateChange;
        
        /// <summary>
        /// Click and DblClick carry no arguments; they use the stock click IDs -600 and -601 on the
        /// source interface.
        /// </summary>
        public virtual extern event _DRainbowHMIEmulationEvents_ClickEventHandler Click;
        
        public virtual extern event _DRainbowHMIEmulationEvents_DblClickEventHandler DblClick;
    }

    /// <summary>
    ///RainbowHMIEditor
    ///</summary>
    [Guid("63E621FF-D272-4339-A974-148D629C110B")]
    [CoClass(typeof(RainbowHMIEditorClass))]
    [ComImport()]
    public interface RainbowHMIEditor : _DRainbowHMIEditor, _DRainbowHMIEditorEvents_Event
    {
    }

    /// <summary>
    ///RainbowHMIEmulation
    ///</summary>
    [Guid("91FEFE7F-AA2F-4C2D-9FB1-941F3C342D56")]
    [CoClass(typeof(RainbowHMIEmulationClass))]
    [ComImport()]
    public interface RainbowHMIEmulation : _DRainbowHMIEmulation, _DRainbowHMIEmulationEvents_Event
    {
    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_Event
    ///</summary>
    [ComEventInterface(typeof(_DRainbowHMIEditorEvents), typeof(_DRainbowHMIEditorEvents_EventProvider))]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden)))]
    [ComVisible(false)]
    public interface _DRainbowHMIEditorEvents_Event
    {
        
        /// <summary>
        /// Hidden and not COM-visible: ComEventInterface links this interface to the dispinterface
        /// _DRainbowHMIEditorEvents and to a provider type that the runtime uses to implement add
        /// and remove for each event below.
        /// </summary>
        event _DRainbowHMIEditorEvents_ErrorEventHandler Error;
        
        /// <summary>
        /// Delegate type _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler takes one int,
        /// matching DispId -609 on the source interface.
        /// </summary>
        event _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler ReadyStateChange;
        
        /// <summary>
        /// Delegate type has no parameters, matching DoCreate with DispId 1.
        /// </summary>
        event _DRainbowHMIEditorEvents_DoCreateEventHandler DoCreate;
        
        event _DRainbowHMIEditorEvents_ControlModifiedEventHandler ControlModified;
        
        event _DRainbowHMIEditorEvents_SelectPageEventHandler SelectPage;
        
        event _DRainbowHMIEditorEvents_GetLangTextEventHandler GetLangText;
        
        event _DRainbowHMIEditorEvents_SetLangTextEventHandler SetLangText;
        
        /// <summary>
        /// Each handler type mirrors the parameter list and by-reference markings of the method of
        /// the same name on _DRainbowHMIEditorEvents.
        /// </summary>
        event _DRainbowHMIEditorEvents_GetGlobalTextEventHandler GetGlobalText;
        
        event _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler BrowseObjectId;
    }

    /// <summary>
    ///_DRainbowHMIEmulationEvents_Event
    ///</summary>
    [ComEventInterface(typeof(_DRainbowHMIEmulationEvents), typeof(_DRainbowHMIEmulationEvents_EventProvider))]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden)))]
    [ComVisible(false)]
    public interface _DRainbowHMIEmulationEvents_Event
    {
        
        /// <summary>
        /// Same arrangement as the editor's event interface, linked to _DRainbowHMIEmulationEvents
        /// and its own provider type.
        /// </summary>
        event _DRainbowHMIEmulationEvents_ErrorEventHandler Error;
        
        event _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler ReadyStateChange;
        
        event _DRainbowHMIEmulationEvents_ClickEventHandler Click;
        
        event _DRainbowHMIEmulationEvents_DblClickEventHandler DblClick;
    }

    /// <summary>
    ///IRainbowStockProperties
    ///</summary>
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden) 
                | ((short)(TypeLibTypeFlags.FNonExtensible) 
                | ((short)(TypeLibTypeFlags.FDual) 
                | (short)(TypeLibTypeFlags.FDispatchable)))))]
    [Guid("A51FDBEB-8886-4F14-ADB7-8622FB05FB36")]
    [ComImport()]
    public interface IRainbowStockProperties
    {
        
        /// <summary>
        /// No InterfaceType is given, so the interface is dual: callers can bind through the vtable
        /// as well as IDispatch, and vtable calls depend on the declaration order of the members.
        /// BorderStyle uses the stock ID -504 and is a short.
        /// </summary>
        [DispId(-504)]
        short BorderStyle {
            [DispId(-504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // [In] on the setter value marks it as sent to the control only.
            [DispId(-504)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Caption is declared as a getter and setter method pair rather than a property because
        /// the setter takes its BSTR by reference, which a C# property setter cannot express.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Caption();
        
        /// <summary>
        /// The by-reference parameter is [In] only, so the caller's string is not updated after the
        /// call.
        /// </summary>
        [DispId(-518)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Caption(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)] ref string Caption);
        
        /// <summary>
        /// Stock Text property, DispId -517, with BSTR marshalling in both directions.
        /// </summary>
        [DispId(-517)]
        string Text {
            [DispId(-517)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(-517)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Stock Enabled property, DispId -514; the bool crosses COM as an automation boolean.
        /// </summary>
        [DispId(-514)]
        bool Enabled {
            [DispId(-514)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(-514)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Stock Appearance property, DispId -520, held as a short.
        /// </summary>
        [DispId(-520)]
        short Appearance {
            [DispId(-520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(-520)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// OLE_COLOR is carried as a uint laid out 0x00BBGGRR: red sits in the lowest byte, so pure
        /// red is 0x000000FF and pure blue 0x00FF0000. A high byte of 0x80 marks a system colour
        /// index instead of an RGB value.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor {
            [DispId(-501)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(-501)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Same OLE_COLOR encoding as BackColor; DispId -513 is the stock ForeColor ID.
        /// </summary>
        [DispId(-513)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor {
            [DispId(-513)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            get;
            [DispId(-513)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// The font crosses as a COM interface pointer to a stdole StdFont object, so the getter
        /// returns a live COM font rather than a managed copy.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font {
            [DispId(-512)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(-512)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read-only: only a getter is declared, so the handle cannot be assigned through this
        /// interface. It is typed as an int OLE_HANDLE.
        /// </summary>
        [ComAliasName("stdole.OLE_HANDLE")]
        [DispId(-515)]
        int hWnd {
            [DispId(-515)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: ComAliasName("stdole.OLE_HANDLE")]
            get;
        }

        /// <summary>
        /// Read-only stock ReadyState, DispId -525; the same kind of value the ReadyStateChange
        /// events deliver.
        /// </summary>
        [DispId(-525)]
        int ReadyState {
            [DispId(-525)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Stock AboutBox, DispId -552, declared here too so the dual interface has a vtable slot
        /// for it.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }

    /// <summary>
    ///_DRainbowHMIEditor
    ///</summary>
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden) | (short)(TypeLibTypeFlags.FDispatchable)))]
    [Guid("63E621FF-D272-4339-A974-148D629C110B")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowHMIEditor
    {
        
        /// <summary>
        /// InterfaceIsIDispatch means every call goes through IDispatch by DispId, so the IDs here
        /// matter and member order does not. The interface shares its Guid with RainbowHMIEditor,
        /// so both name one COM interface.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        string get_Caption();
        
        /// <summary>
        /// Setter for Caption; the [In] by-reference BSTR follows the same rule as on the class.
        /// </summary>
        [DispId(-518)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void set_Caption(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void AboutBox();
        
        /// <summary>
        /// IDs 22, 23 and 24 must stay in step with the class members that implement them, which
        /// carry the same numbers.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void Build();
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        bool IsDatabaseModified();
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void Save();
    }

    /// <summary>
    ///_DRainbowHMIEmulation
    ///</summary>
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden) | (short)(TypeLibTypeFlags.FDispatchable)))]
    [Guid("91FEFE7F-AA2F-4C2D-9FB1-941F3C342D56")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowHMIEmulation
    {
        
        /// <summary>
        /// Dispatch-only like the editor interface, and shares its Guid with RainbowHMIEmulation.
        /// </summary>
        [DispId(-518)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        string get_Caption();
        
        [DispId(-518)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void set_Caption(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void AboutBox();
        
        /// <summary>
        /// The ComSrv argument is sent as IDispatch, so any object passed must be one the runtime
        /// can expose that way.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void SetInterface(
                        [In()]
                        [MarshalAs(UnmanagedType.IDispatch)] object ComSrv);
        
        /// <summary>
        /// DispId 6 with no arguments and no result.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void ShowPropertyPages();
    }

    /// <summary>
    ///_DRainbowHMIEditorEvents
    ///</summary>
    [Guid("214BCEC7-A6DF-46C5-9C4D-37F0A9C66297")]
    [ComImport()]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowHMIEditorEvents
    {
        
        /// <summary>
        /// DispId -608 is the stock Error event. Description and CancelDisplay are in/out, so
        /// values a handler writes travel back to the control; Scode is marshalled as an error-code
        /// int.
        /// </summary>
        [DispId(-608)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void Error(
                    short Number, 
                    [In(), Out()]
                    [MarshalAs(UnmanagedType.BStr)] ref string Description, 
                    [MarshalAs(UnmanagedType.Error)] int Scode, 
                    [MarshalAs(UnmanagedType.BStr)] string Source, 
                    [MarshalAs(UnmanagedType.BStr)] string HelpFile, 
                    int HelpContext, 
                    [In(), Out()] ref bool CancelDisplay);
        
        /// <summary>
        /// Stock ReadyStateChange ID -609; State arrives as a plain int.
        /// </summary>
        [DispId(-609)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void ReadyStateChange(int State);
        
        /// <summary>
        /// DispIds 1 to 7 on this source interface are the library's own event IDs, and each must
        /// match the control's type information for the event to arrive.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void DoCreate();
        
        /// <summary>
        /// Two independent bools, input only.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void ControlModified(bool Modified, bool Changed);
        
        /// <summary>
        /// Page arrives as an int and Database as a BSTR converted to a managed string.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void SelectPage(
                    int Page, 
                    [MarshalAs(UnmanagedType.BStr)] string Database);
        
        /// <summary>
        /// Text is in/out: the handler's assignment is the value the control receives for LangId.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void GetLangText(
                    [MarshalAs(UnmanagedType.BStr)] string LangId, 
                    [In(), Out()]
                    [MarshalAs(UnmanagedType.BStr)] ref string Text);
        
        /// <summary>
        /// Both arguments are input only, so nothing assigned by the handler returns to the
        /// control.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void SetLangText(
                    [MarshalAs(UnmanagedType.BStr)] string LangId, 
                    [MarshalAs(UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Key is in/out while File is input only; the handler's new Key value is copied back.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void GetGlobalText(
                    [MarshalAs(UnmanagedType.BStr)] string File, 
                    [In(), Out()]
                    [MarshalAs(UnmanagedType.BStr)] ref string Key);
        
        /// <summary>
        /// One BSTR argument, input only.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void BrowseObjectId([MarshalAs(UnmanagedType.BStr)] string ObjectId);
    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_ErrorEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_ErrorEventHandler(
                short Number, 
                [In(), Out()]
                [MarshalAs(UnmanagedType.BStr)] ref string Description, 
                [MarshalAs(UnmanagedType.Error)] int Scode, 
                [MarshalAs(UnmanagedType.BStr)] string Source, 
                [MarshalAs(UnmanagedType.BStr)] string HelpFile, 
                int HelpContext, 
                [In(), Out()] ref bool CancelDisplay);

    /// <summary>
    ///_DRainbowHMIEditorEvents_ReadyStateChangeEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler(int State);

    /// <summary>
    ///_DRainbowHMIEditorEvents_DoCreateEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_DoCreateEventHandler();

    /// <summary>
    ///_DRainbowHMIEditorEvents_ControlModifiedEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_ControlModifiedEventHandler(
                bool Modified, 
                bool Changed);

    /// <summary>
    ///_DRainbowHMIEditorEvents_SelectPageEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_SelectPageEventHandler(
                    int Page, 
                    [MarshalAs(UnmanagedType.BStr)] string Database);

    /// <summary>
    ///_DRainbowHMIEditorEvents_GetLangTextEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_GetLangTextEventHandler(
                    [MarshalAs(UnmanagedType.BStr)] string LangId, 
                    [In(), Out()]
                    [MarshalAs(UnmanagedType.BStr)] ref string Text);

    /// <summary>
    ///_DRainbowHMIEditorEvents_SetLangTextEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_SetLangTextEventHandler(
                    [MarshalAs(UnmanagedType.BStr)] string LangId, 
                    [MarshalAs(UnmanagedType.BStr)] string Text);

    /// <summary>
    ///_DRainbowHMIEditorEvents_GetGlobalTextEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_GetGlobalTextEventHandler(
                [MarshalAs(UnmanagedType.BStr)] string File, 
                [In(), Out()]
                [MarshalAs(UnmanagedType.BStr)] ref string Key);

    /// <summary>
    ///_DRainbowHMIEditorEvents_BrowseObjectIdEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler([MarshalAs(UnmanagedType.BStr)] string ObjectId);

    /// <summary>
    ///_DRainbowHMIEmulationEvents
    ///</summary>
    [Guid("488E539C-4A76-49DC-9041-F82767F97C79")]
    [ComImport()]
    [TypeLibType(((short)(TypeLibTypeFlags.FDispatchable)))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRainbowHMIEmulationEvents
    {
        
        /// <summary>
        /// Same seven-parameter stock Error shape as the editor's event, with Description and
        /// CancelDisplay returned to the control.
        /// </summary>
        [DispId(-608)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void Error(
                    short Number, 
                    [In(), Out()]
                    [MarshalAs(UnmanagedType.BStr)] ref string Description, 
                    [MarshalAs(UnmanagedType.Error)] int Scode, 
                    [MarshalAs(UnmanagedType.BStr)] string Source, 
                    [MarshalAs(UnmanagedType.BStr)] string HelpFile, 
                    int HelpContext, 
                    [In(), Out()] ref bool CancelDisplay);
        
        /// <summary>
        /// Stock ReadyStateChange ID -609, one int argument.
        /// </summary>
        [DispId(-609)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void ReadyStateChange(int State);
        
        /// <summary>
        /// Stock click ID -600, no arguments.
        /// </summary>
        [DispId(-600)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void Click();
        
        /// <summary>
        /// Stock double-click ID -601, no arguments.
        /// </summary>
        [DispId(-601)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [PreserveSig()]
        void DblClick();
    }

    /// <summary>
    ///_DRainbowHMIEmulationEvents_ErrorEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEmulationEvents_ErrorEventHandler(
                short Number, 
                [In(), Out()]
                [MarshalAs(UnmanagedType.BStr)] ref string Description, 
                [MarshalAs(UnmanagedType.Error)] int Scode, 
                [MarshalAs(UnmanagedType.BStr)] string Source, 
                [MarshalAs(UnmanagedType.BStr)] string HelpFile, 
                int HelpContext, 
                [In(), Out()] ref bool CancelDisplay);

    /// <summary>
    ///_DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler(int State);

    /// <summary>
    ///_DRainbowHMIEmulationEvents_ClickEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEmulationEvents_ClickEventHandler();

    /// <summary>
    ///_DRainbowHMIEmulationEvents_DblClickEventHandler
    ///</summary>
    [Serializable()]
    [ComVisible(false)]
    public delegate void _DRainbowHMIEmulationEvents_DblClickEventHandler();

    /// <summary>
    ///_RainbowEmulationKind
    ///</summary>
    public enum _RainbowEmulationKind
    {
        
        /// <summary>
        /// Backed by int; 0 is what default(_RainbowEmulationKind) or a zeroed field holds, so an
        /// unset value reads as HMIKIND_NONE. Casting any other int yields an unnamed value rather
        /// than an error.
        /// </summary>
        HMIKIND_NONE = 0,
        
        /// <summary>
        /// Value 1; the four named values are consecutive from 0 to 3.
        /// </summary>
        HMIKIND_STD = 1,
        
        HMIKIND_UNICODE = 2,
        
        /// <summary>
        /// Highest named value, 3; any number above it is not one of the named kinds.
        /// </summary>
        HMIKIND_EXT = 3,
    }
}

#pragma warning restore 1591
