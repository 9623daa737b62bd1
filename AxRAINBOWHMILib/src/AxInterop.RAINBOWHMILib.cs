/*
 * Hosts a COM ActiveX editor control as a Windows Forms control through AxHost, which creates it
 * from its class id, then calls AttachInterfaces to obtain the IRainbowHMIEditor interface and
 * CreateSink to subscribe to its events. Most members forward to that interface and throw
 * InvalidActiveXStateException while it is null. The overridden Text, Enabled, color and Font
 * properties also keep a copy in the base control and fall back to it. Events reach a multicaster
 * object built with this instance, and the internal Raise methods pass them to the handlers added
 * through the public events.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace AxRAINBOWHMILib
{


	/// <summary>
	/// The class id ties this wrapper to one COM class. DefaultEvent makes DoCreate the event the
	/// forms designer wires up when the control is double-clicked, and DesignTimeVisible lets it
	/// appear on the designer surface.
	/// </summary>
	[AxHost.ClsidAttribute("{4977e356-cc80-48c6-8c83-b721b08946e8}")]
	[DesignTimeVisible(true), DefaultEvent("DoCreate")]
	public class AxRainbowHMIEditor : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces casts the hosted object successfully. Every guarded
		/// member tests it, so a failed or not-yet-run attach turns each of those calls into an
		/// InvalidActiveXStateException.
		/// </summary>
		private RAINBOWHMILib.IRainbowHMIEditor ocx = null;
		/// <summary>
		/// Receives the COM event callbacks for this control. It is created only in CreateSink and
		/// is given this instance as its target.
		/// </summary>
		private AxRainbowHMIEditorEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Holds the connection-point subscription that DetachSink disconnects. It stays null when
		/// CreateSink fails before or during the ConnectionPointCookie constructor.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;

		/// <summary>
		/// Each of these fields holds the multicast chain for one public event. A field is null
		/// whenever no handler is attached, which is why every Raise method tests it before
		/// invoking.
		/// </summary>
		private _DRainbowHMIEditorEvents_ErrorEventHandler ErrorEvent;
		private _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler ReadyStateChangeEvent;
		private System.EventHandler DoCreateEvent;
		private _DRainbowHMIEditorEvents_ControlModifiedEventHandler ControlModifiedEvent;
		private _DRainbowHMIEditorEvents_SelectPageEventHandler SelectPageEvent;
		private _DRainbowHMIEditorEvents_GetLangTextEventHandler GetLangTextEvent;
		private _DRainbowHMIEditorEvents_SetLangTextEventHandler SetLangTextEvent;
		private _DRainbowHMIEditorEvents_GetGlobalTextEventHandler GetGlobalTextEvent;
		private _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler BrowseObjectIdEvent;

		/// <summary>
		/// Passes the same class id as the attribute to AxHost, which uses it when the control is
		/// created. At this point no interface is attached yet, so ocx is still null.
		/// </summary>
		public AxRainbowHMIEditor() : base("4977e356-cc80-48c6-8c83-b721b08946e8")
		{
			// Registers AboutBox so AxHost can offer it as the control's About action. Calling it
			// before the control is attached throws, because AboutBox checks ocx.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Hidden keeps the designer from writing this property into form code. The same setting
		/// appears on every forwarded property below.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-504)]
		public virtual short BorderStyle
		{
			get
			{
				// Guard shared by every plain forwarded member: with no attached interface there
				// is nothing to read or write. The exception names the member and whether it was a
				// get, a set or a method call.
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.BorderStyle;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.BorderStyle = value;
			}
		}

		/// <summary>
		/// Overrides a base Control property, so it must work before the COM control exists. It
		/// therefore falls back to the base value instead of throwing.
		/// </summary>
		[DispId(-517)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public override string Text
		{
			get
			{
				// Reads from the control only when it is attached and AxHost reports its
				// properties as valid. Otherwise it returns the value stored on the base control.
				if((ocx != null) && PropsValid())
					return ocx.Text;
				
 				return base.Text;
			}
			set
			{
				// Stores the value on the base control first, so it survives while ocx is null. It
				// is forwarded only once the interface is attached.
				base.Text = value;
				if(ocx != null)
					ocx.Text = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[DispId(-514)]
		public override bool Enabled
		{
			get
			{
				if((ocx != null) && PropsValid())
					return ocx.Enabled;
				
 				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				if(ocx != null)
					ocx.Enabled = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-520)]
		public virtual short Appearance
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Appearance;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Appearance = value;
			}
		}

		/// <summary>
		/// The COM side stores colors as a 32-bit OLE color, as the UInt32 alias shows. The getter
		/// and setter convert with AxHost's helpers in each direction.
		/// </summary>
		[Browsable(true)]
		[DispId(-501)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.UInt32")]
		public override System.Drawing.Color BackColor
		{
			get
			{
				// Same fallback rule as Text. Before attach, or while properties are not valid,
				// the base BackColor is returned unconverted.
				if((ocx != null) && PropsValid())
					return AxHost.GetColorFromOleColor(ocx.BackColor);
				
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				if(ocx != null)
					ocx.BackColor = AxHost.GetOleColorFromColor(value);
			}
		}

		[DispId(-513)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[ComAliasName("System.UInt32")]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				if((ocx != null) && PropsValid())
					return AxHost.GetColorFromOleColor(ocx.ForeColor);
				
 				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				if(ocx != null)
					ocx.ForeColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The COM property uses the stdole font object, and AxHost's font helpers translate
		/// between it and System.Drawing.Font.
		/// </summary>
		[DispId(-512)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[ComAliasName("stdole.StdFont")]
		public override System.Drawing.Font Font
		{
			get
			{
				if((ocx != null) && PropsValid())
					return AxHost.GetFontFromIFont((stdole.StdFont)ocx.Font);
				
 				return base.Font;
			}
			set
			{
				base.Font = value;
				// GetIFontFromFont returns an object, and that object is cast to stdole.StdFont to
				// match the interface property's type.
				if(ocx != null)
					ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// Read-only and hidden from the property grid. Unlike Handle, it is fetched from the COM
		/// control and throws if ocx is null.
		/// </summary>
		[Browsable(false)]
		[DispId(-515)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.Int32")]
		public virtual int hWnd
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.hWnd;
			}
		}

		/// <summary>
		/// Read-only. Changes are reported through the ReadyStateChange event rather than through a
		/// setter.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-525)]
		public virtual int ReadyState
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ReadyState", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ReadyState;
			}
		}

		/// <summary>
		/// Plain forwarded property: no fallback value is kept here, so both get and set need an
		/// attached control.
		/// </summary>
		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Database
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Database", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Database;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("Database", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Database = value;
			}
		}

		/// <summary>
		/// Typed as object, so whatever the COM interface accepts or returns passes through
		/// unchanged. ObjTypeDesc and ObjInstData follow the same pattern.
		/// </summary>
		[DispId(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object ObjTypeInfo
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjTypeInfo", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ObjTypeInfo;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjTypeInfo", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ObjTypeInfo = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual object ObjTypeDesc
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjTypeDesc", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ObjTypeDesc;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjTypeDesc", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ObjTypeDesc = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual object ObjInstData
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjInstData", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ObjInstData;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("ObjInstData", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ObjInstData = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(7)]
		public virtual string LangObjFile
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("LangObjFile", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.LangObjFile;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("LangObjFile", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.LangObjFile = value;
			}
		}

		[DispId(8)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string LangMemFile
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("LangMemFile", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.LangMemFile;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("LangMemFile", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.LangMemFile = value;
			}
		}

		/// <summary>
		/// Forwards the page number as-is, with no range check on this side.
		/// </summary>
		[DispId(10)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CurrentPage
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("CurrentPage", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.CurrentPage;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("CurrentPage", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.CurrentPage = value;
			}
		}

		[DispId(11)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string TargetDatabases
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("TargetDatabases", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.TargetDatabases;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("TargetDatabases", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.TargetDatabases = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(12)]
		public virtual string PageDatabases
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("PageDatabases", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.PageDatabases;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("PageDatabases", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.PageDatabases = value;
			}
		}

		[DispId(13)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string GlobalTextFile
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("GlobalTextFile", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.GlobalTextFile;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("GlobalTextFile", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.GlobalTextFile = value;
			}
		}

		[DispId(14)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowGenerate
		{
			get
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AllowGenerate", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AllowGenerate;
			}
			set
			{
				if(ocx == null)
					throw new AxHost.InvalidActiveXStateException("AllowGenerate", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AllowGenerate = value;
			}
		}

		public event _DRainbowHMIEditorEvents_ErrorEventHandler Error
		{
			add  { ErrorEvent = (_DRainbowHMIEditorEvents_ErrorEventHandler)System.Delegate.Combine(ErrorEvent, value); }
			// Delegate.Remove returns null when the last handler is removed. The field then reads
			// as null again and the Raise method skips the call.
			remove  { ErrorEvent = (_DRainbowHMIEditorEvents_ErrorEventHandler)System.Delegate.Remove(ErrorEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler ReadyStateChange
		{
			add  { ReadyStateChangeEvent = (_DRainbowHMIEditorEvents_ReadyStateChangeEventHandler)System.Delegate.Combine(ReadyStateChangeEvent, value); }
			remove  { ReadyStateChangeEvent = (_DRainbowHMIEditorEvents_ReadyStateChangeEventHandler)System.Delegate.Remove(ReadyStateChangeEvent, value); }
		}
		public event System.EventHandler DoCreate
		{
			add  { DoCreateEvent = (System.EventHandler)System.Delegate.Combine(DoCreateEvent, value); }
			remove  { DoCreateEvent = (System.EventHandler)System.Delegate.Remove(DoCreateEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_ControlModifiedEventHandler ControlModified
		{
			add  { ControlModifiedEvent = (_DRainbowHMIEditorEvents_ControlModifiedEventHandler)System.Delegate.Combine(ControlModifiedEvent, value); }
			remove  { ControlModifiedEvent = (_DRainbowHMIEditorEvents_ControlModifiedEventHandler)System.Delegate.Remove(ControlModifiedEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_SelectPageEventHandler SelectPage
		{
			add  { SelectPageEvent = (_DRainbowHMIEditorEvents_SelectPageEventHandler)System.Delegate.Combine(SelectPageEvent, value); }
			remove  { SelectPageEvent = (_DRainbowHMIEditorEvents_SelectPageEventHandler)System.Delegate.Remove(SelectPageEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_GetLangTextEventHandler GetLangText
		{
			add  { GetLangTextEvent = (_DRainbowHMIEditorEvents_GetLangTextEventHandler)System.Delegate.Combine(GetLangTextEvent, value); }
			remove  { GetLangTextEvent = (_DRainbowHMIEditorEvents_GetLangTextEventHandler)System.Delegate.Remove(GetLangTextEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_SetLangTextEventHandler SetLangText
		{
			add  { SetLangTextEvent = (_DRainbowHMIEditorEvents_SetLangTextEventHandler)System.Delegate.Combine(SetLangTextEvent, value); }
			remove  { SetLangTextEvent = (_DRainbowHMIEditorEvents_SetLangTextEventHandler)System.Delegate.Remove(SetLangTextEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_GetGlobalTextEventHandler GetGlobalText
		{
			add  { GetGlobalTextEvent = (_DRainbowHMIEditorEvents_GetGlobalTextEventHandler)System.Delegate.Combine(GetGlobalTextEvent, value); }
			remove  { GetGlobalTextEvent = (_DRainbowHMIEditorEvents_GetGlobalTextEventHandler)System.Delegate.Remove(GetGlobalTextEvent, value); }
		}
		public event _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler BrowseObjectId
		{
			add  { BrowseObjectIdEvent = (_DRainbowHMIEditorEvents_BrowseObjectIdEventHandler)System.Delegate.Combine(BrowseObjectIdEvent, value); }
			remove  { BrowseObjectIdEvent = (_DRainbowHMIEditorEvents_BrowseObjectIdEventHandler)System.Delegate.Remove(BrowseObjectIdEvent, value); }
		}



		/// <summary>
		/// Exposed as a method, not a property, so it uses the MethodInvoke kind in its exception.
		/// </summary>
		public virtual string get_Caption()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("get_Caption", AxHost.ActiveXInvokeKind.MethodInvoke);
			string ret = ocx.get_Caption();
			return ret;
		}

		public virtual void AboutBox()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}

		/// <summary>
		/// Like Save and IsDatabaseModified, this only forwards the call and adds no state here.
		/// </summary>
		public virtual void Build()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("Build", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Build();
		}

		/// <summary>
		/// Returns whatever the COM control reports.
		/// </summary>
		public virtual bool IsDatabaseModified()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("IsDatabaseModified", AxHost.ActiveXInvokeKind.MethodInvoke);
			bool ret = ocx.IsDatabaseModified();
			return ret;
		}

		public virtual void Save()
		{
			if(ocx == null)
				throw new AxHost.InvalidActiveXStateException("Save", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Save();
		}

		/// <summary>
		/// AxHost calls this to subscribe to COM events after the interface is available. It builds
		/// the multicaster first because the cookie needs it as the sink.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxRainbowHMIEditorEventMulticaster(this);
				// Connects the sink to the control's connection point for the event interface. Any
				// exception is swallowed, so events simply never arrive and cookie may stay null.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(RAINBOWHMILib._DRainbowHMIEditorEvents));
			}
			catch
			{
			}
		}

		/// <summary>
		/// AxHost calls this to end the subscription. If cookie was never set, Disconnect throws
		/// and the empty catch absorbs it.
		/// </summary>
		protected override void DetachSink()
		{
			try 
			{
				cookie.Disconnect();
			}
			catch
			{
			}
		}

		/// <summary>
		/// AxHost calls this after creating the control. If the cast to IRainbowHMIEditor throws,
		/// ocx remains null and every guarded member throws on use.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try 
			{
				ocx = (RAINBOWHMILib.IRainbowHMIEditor)GetOcx();
			}
			catch
			{
			}
		}
	
		/// <summary>
		/// Internal, so only code in this assembly can raise the event. The null test covers the
		/// case where no handler is attached.
		/// </summary>
		internal void RaiseOnError(object sender, _DRainbowHMIEditorEvents_ErrorEvent e)
		{
			if(ErrorEvent != null)
				ErrorEvent(sender, e);
		}
		internal void RaiseOnReadyStateChange(object sender, _DRainbowHMIEditorEvents_ReadyStateChangeEvent e)
		{
			if(ReadyStateChangeEvent != null)
				ReadyStateChangeEvent(sender, e);
		}
		internal void RaiseOnDoCreate(object sender, System.EventArgs e)
		{
			if(DoCreateEvent != null)
				DoCreateEvent(sender, e);
		}
		internal void RaiseOnControlModified(object sender, _DRainbowHMIEditorEvents_ControlModifiedEvent e)
		{
			if(ControlModifiedEvent != null)
				ControlModifiedEvent(sender, e);
		}
		internal void RaiseOnSelectPage(object sender, _DRainbowHMIEditorEvents_SelectPageEvent e)
		{
			if(SelectPageEvent != null)
				SelectPageEvent(sender, e);
		}
		internal void RaiseOnGetLangText(object sender, _DRainbowHMIEditorEvents_GetLangTextEvent e)
		{
			if(GetLangTextEvent != null)
				GetLangTextEvent(sender, e);
		}
		internal void RaiseOnSetLangText(object sender, _DRainbowHMIEditorEvents_SetLangTextEvent e)
		{
			if(SetLangTextEvent != null)
				SetLangTextEvent(sender, e);
		}
		internal void RaiseOnGetGlobalText(object sender, _DRainbowHMIEditorEvents_GetGlobalTextEvent e)
		{
			if(GetGlobalTextEvent != null)
				GetGlobalTextEvent(sender, e);
		}
		internal void RaiseOnBrowseObjectId(object sender, _DRainbowHMIEditorEvents_BrowseObjectIdEvent e)
		{
			if(BrowseObjectIdEvent != null)
				BrowseObjectIdEvent(sender, e);
		}
	}
	/// <summary>
	/// Carries the arguments of the control's Error event to handlers as one object. It has seven
	/// public fields matching the constructor parameters.
	/// </summary>
	public class _DRainbowHMIEditorEvents_ErrorEvent
	{
		/// <summary>
		/// Copies each parameter into the field of the same name, in order, with no validation or
		/// defaults.
		/// </summary>
		public _DRainbowHMIEditorEvents_ErrorEvent(short number, string description, int scode, string source, string helpFile, int helpContext, bool cancelDisplay)
		{
			this.number = number;
			this.description = description;
			this.scode = scode;
			this.source = source;
			this.helpFile = helpFile;
			this.helpContext = helpContext;
			this.cancelDisplay = cancelDisplay;
		}

/// <summary>
/// The fields are public and writable, so a handler can read or change any of them on the instance
/// it receives.
/// </summary>
public short number;
public string description;
public int scode;
public string source;
public string helpFile;
public int helpContext;
public bool cancelDisplay;
	}
}
