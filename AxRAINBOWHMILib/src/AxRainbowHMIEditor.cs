/*
 * Turns callbacks from the RAINBOWHMILib editor's COM connection point into .NET events on
 * AxRainbowHMIEditor, and declares the argument classes and delegate types those events use. The
 * multicaster is the sink object. Each of its callbacks packs the parameters into a new argument
 * object and passes it to a matching Raise method on the parent wrapper, with the parent as
 * sender. For ref parameters it then copies the field back out, so the editor receives whatever a
 * handler assigned. The argument classes are plain holders whose public, writable fields are set
 * once by their constructors, and the emulation error and ready-state classes follow the same
 * field-per-parameter shape.
 */
namespace AxRAINBOWHMILib
{
    #region _DRainbowHMIEditorEvents Event class


    /// <summary>
    ///_DRainbowHMIEditorEvents_ReadyStateChangeEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_ReadyStateChangeEvent
    {
        #region | Attributes |

        /// <summary>
        /// Attribute
        /// </summary>
        public int state;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="state">state</param>
        public _DRainbowHMIEditorEvents_ReadyStateChangeEvent(int state)
        {
            // The state is stored as received with no range check, so whatever integer the editor
            // reports reaches handlers unchanged.
            this.state = state;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_ControlModifiedEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_ControlModifiedEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public bool modified;

		/// <summary>
        /// Attribute
        /// </summary>
		public bool changed;
        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="modified">modified</param>
        /// <param name="changed">changed</param>
        public _DRainbowHMIEditorEvents_ControlModifiedEvent(bool modified, bool changed)
        {
            // Both flags are kept exactly as given and nothing here ties one to the other, so any
            // of the four combinations can reach a handler.
            this.modified = modified;
            this.changed = changed;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_SelectPageEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_SelectPageEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public int page;

		/// <summary>
        /// Attribute
        /// </summary>
		public string database;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="page">page</param>
		/// <param name="database">database</param>
        public _DRainbowHMIEditorEvents_SelectPageEvent(int page, string database)
        {
            // The constructor does not check database, so a null or empty string passed by the
            // editor reaches handlers as is.
            this.page = page;
            this.database = database;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_GetLangTextEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_GetLangTextEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public string langId;

		/// <summary>
        /// Attribute
        /// </summary>
		public string text;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
		/// <param name="langId">langId</param>
		/// <param name="text">text</param>
        public _DRainbowHMIEditorEvents_GetLangTextEvent(string langId, string text)
        {
            // For GetLangText this object is the reply channel: the multicaster reads text back
            // after the Raise call, so a handler answers by assigning text, while any change to
            // langId is discarded.
            this.langId = langId;
            this.text = text;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_SetLangTextEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_SetLangTextEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public string langId;

		/// <summary>
        /// Attribute
        /// </summary>
		public string text;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
		/// <param name="langId">langId</param>
		/// <param name="text">text</param>
        public _DRainbowHMIEditorEvents_SetLangTextEvent(string langId, string text)
        {
            // This event has the same fields as the get-text event, but SetLangText reads nothing
            // back, so a handler that changes text here has no effect on the editor.
            this.langId = langId;
            this.text = text;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_GetGlobalTextEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_GetGlobalTextEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public string file;

		/// <summary>
        /// Attribute
        /// </summary>
		public string key;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
		/// <param name="file">file</param>
		/// <param name="key">key</param>
        public _DRainbowHMIEditorEvents_GetGlobalTextEvent(string file, string key)
        {
            // The key field is both input and output: GetGlobalText hands the key in and writes
            // e.key back to its ref parameter, while file is only read.
            this.file = file;
            this.key = key;
        }

        #endregion | Constructor |

    }

    /// <summary>
    ///_DRainbowHMIEditorEvents_BrowseObjectIdEvent
    /// </summary>
    public class _DRainbowHMIEditorEvents_BrowseObjectIdEvent
    {
        #region | Attributes |


        /// <summary>
        /// Attribute
        /// </summary>
		public string objectId;

        #endregion | Attributes |

        #region | Constructor |

        /// <summary>
        /// constructor
        /// </summary>
		/// <param name="objectId">objectId</param>
        public _DRainbowHMIEditorEvents_BrowseObjectIdEvent(string objectId)
        {
            // The value is stored unchecked, and this event returns nothing to the editor, so the
            // object id is the only data a handler gets.
            this.objectId = objectId;
        }

        #endregion | Constructor |

    }


    /// <summary>
    ///_DRainbowHMIEditorEvents Multicaster - handles event sink of connectionpoint.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxRainbowHMIEditorEventMulticaster : RAINBOWHMILib._DRainbowHMIEditorEvents
    {
        /// <summary>
        /// This is the wrapper that every callback forwards to, and each Raise call uses it as both
        /// target and sender.
        /// </summary>
        private AxRAINBOWHMILib.AxRainbowHMIEditor parent;

        /// <summary>
        /// connect event sink of editor
        /// </summary>
        /// <param name="parent">AxRainbowHMIEditor</param>
        public AxRainbowHMIEditorEventMulticaster(AxRainbowHMIEditor parent)
        {
            // The parent is not checked here, so a null parent only fails at the first callback,
            // when calling its Raise method throws a NullReferenceException.
            this.parent = parent;
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void Error(short number, ref string description, int scode,string source,string helpFile, int helpContext,ref bool cancelDisplay)
        {
            // The ref values go into the event object, so handlers change them through e; the ref
            // parameters are only updated by the assignments after the Raise call.
            _DRainbowHMIEditorEvents_ErrorEvent e=new _DRainbowHMIEditorEvents_ErrorEvent(number, description, scode, source, helpFile, helpContext, cancelDisplay);
            // The write-back below runs only after this call returns, so it sees exactly the state
            // of e at that moment.
            parent.RaiseOnError(parent, e );
            // As an example, if the editor passes cancelDisplay false and a handler sets
            // e.cancelDisplay to true, the editor receives true through the ref parameter; the
            // description is returned the same way.
            description=e.description;
cancelDisplay=e.cancelDisplay;
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void ReadyStateChange(int state)
        {
            // A fresh argument object is created for every callback, so state from one call never
            // carries over into the next.
            _DRainbowHMIEditorEvents_ReadyStateChangeEvent e=new _DRainbowHMIEditorEvents_ReadyStateChangeEvent(state);
            parent.RaiseOnReadyStateChange(parent, e );
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void DoCreate()
        {
            // DoCreate has no parameters, so a plain EventArgs is sent instead of a dedicated
            // argument class.
            System.EventArgs e=new System.EventArgs();
            parent.RaiseOnDoCreate(parent, e );
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void ControlModified(bool modified,bool changed)
        {
            // This is a one-way notification, so changes a handler makes to modified or changed
            // are not returned to the editor.
            _DRainbowHMIEditorEvents_ControlModifiedEvent e=new _DRainbowHMIEditorEvents_ControlModifiedEvent(modified, changed);
            parent.RaiseOnControlModified(parent, e );
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void SelectPage(int page,string database)
        {
            // Nothing is read back after the Raise call, so handlers can only observe the selected
            // page and database, not alter them.
            _DRainbowHMIEditorEvents_SelectPageEvent e=new _DRainbowHMIEditorEvents_SelectPageEvent(page, database);
            parent.RaiseOnSelectPage(parent, e );
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void GetLangText(string langId,ref string text)
        {
            // As an example, if the editor calls with text "Save" and a handler sets e.text to
            // "Store", the assignment after the Raise call returns "Store"; with no change, the
            // editor gets "Save" back.
            _DRainbowHMIEditorEvents_GetLangTextEvent e=new _DRainbowHMIEditorEvents_GetLangTextEvent(langId, text);
            parent.RaiseOnGetLangText(parent, e );
            // Whatever e.text holds is returned, including null if a handler set it; there is no
            // fallback to the original value.
            text=e.text;
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void SetLangText(string langId,string text)
        {
            // There is no ref parameter here, so the event object is dropped after the Raise call
            // returns.
            _DRainbowHMIEditorEvents_SetLangTextEvent e=new _DRainbowHMIEditorEvents_SetLangTextEvent(langId, text);
            parent.RaiseOnSetLangText(parent, e );
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void GetGlobalText(string file,ref string key)
        {
            // Unlike GetLangText, it is key and not a text field that travels both ways here,
            // while file goes in only.
            _DRainbowHMIEditorEvents_GetGlobalTextEvent e=new _DRainbowHMIEditorEvents_GetGlobalTextEvent(file, key);
            parent.RaiseOnGetGlobalText(parent, e );
            // As an example, key "Title" goes in, a handler sets e.key to "Main title", and the
            // caller's key becomes "Main title".
            key=e.key;
        }

        /// <summary>
        /// delegate implementation
        /// </summary>
        public virtual void BrowseObjectId(string objectId)
        {
            // This is one-way: only the object id goes out, and nothing from e is returned.
            _DRainbowHMIEditorEvents_BrowseObjectIdEvent e=new _DRainbowHMIEditorEvents_BrowseObjectIdEvent(objectId);
            parent.RaiseOnBrowseObjectId(parent, e );
        }

    }

    #endregion Event class

    #region _DRainbowHMIEditorEvents Event Handlers

    /// <summary>
    ///_DRainbowHMIEditorEvents_BrowseObjectIdEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_BrowseObjectIdEventHandler(object sender, _DRainbowHMIEditorEvents_BrowseObjectIdEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_ControlModifiedEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_ControlModifiedEventHandler(object sender, _DRainbowHMIEditorEvents_ControlModifiedEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_ErrorEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_ErrorEventHandler(object sender, _DRainbowHMIEditorEvents_ErrorEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_GetGlobalTextEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_GetGlobalTextEventHandler(object sender, _DRainbowHMIEditorEvents_GetGlobalTextEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_GetLangTextEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_GetLangTextEventHandler(object sender, _DRainbowHMIEditorEvents_GetLangTextEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_ReadyStateChangeEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_ReadyStateChangeEventHandler(object sender, _DRainbowHMIEditorEvents_ReadyStateChangeEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_SelectPageEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_SelectPageEventHandler(object sender, _DRainbowHMIEditorEvents_SelectPageEvent e);
    /// <summary>
    ///_DRainbowHMIEditorEvents_SetLangTextEventHandler declaration
    /// </summary>
    public delegate void _DRainbowHMIEditorEvents_SetLangTextEventHandler(object sender, _DRainbowHMIEditorEvents_SetLangTextEvent e);
    #endregion Event Handlers declaration

    #region _DRainbowHMIEmulationEvents Event class

    /// <summary>
    ///_DRainbowHMIEmulationEvents_ErrorEvent
    /// </summary>
    public class _DRainbowHMIEmulationEvents_ErrorEvent
    {
        /// <summary>
        /// The emulation error record has one public, writable field per parameter, in the same
        /// order as the constructor arguments.
        /// </summary>
        public short number;
        public string description;
        public int scode;
        public string source;
        public string helpFile;
        public int helpContext;
        public bool cancelDisplay;

        /// <summary>
        /// Each parameter is assigned to its same-named field without validation, so null strings
        /// are kept as null.
        /// </summary>
        public _DRainbowHMIEmulationEvents_ErrorEvent(short number, string description, int scode, string source, string helpFile, int helpContext, bool cancelDisplay)
        {
            this.number = number;
            this.description = description;
            this.scode = scode;
            this.source = source;
            this.helpFile = helpFile;
            this.helpContext = helpContext;
            this.cancelDisplay = cancelDisplay;
        }
    }

    /// <summary>
    ///_DRainbowHMIEmulationEvents_ReadyStateChangeEvent
    /// </summary>
    public class _DRainbowHMIEmulationEvents_ReadyStateChangeEvent
    {
        /// <summary>
        /// The ready state is held as a raw integer, with no mapping or range check.
        /// </summary>
        public int state;

        public _DRainbowHMIEmulationEvents_ReadyStateChangeEvent(int state)
        {
            this.state = state;
        }
    }

    #endregion Event class

        #region _DRainbowHMIEmulationEvents Event Handlers

        /// <summary>
        ///_DRainbowHMIEmulationEvents_ErrorEventHandler declaration
        /// </summary>
        public delegate void _DRainbowHMIEmulationEvents_ErrorEventHandler(object sender, _DRainbowHMIEmulationEvents_ErrorEvent e);
        /// <summary>
        ///_DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler declaration
        /// </summary>
        public delegate void _DRainbowHMIEmulationEvents_ReadyStateChangeEventHandler(object sender, _DRainbowHMIEmulationEvents_ReadyStateChangeEvent e);
    #endregion Event Handlers declaration
}
