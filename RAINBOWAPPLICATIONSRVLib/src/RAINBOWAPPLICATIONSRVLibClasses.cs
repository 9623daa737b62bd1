/*
 * Bridges COM connection-point callbacks to .NET delegates for several Rainbow event interfaces.
 * Five sink helpers implement the callback interfaces and forward each call to a delegate field
 * only when that field is set. Four event providers turn .NET event add and remove into
 * IConnectionPoint Advise and Unadvise calls against a source object held through a weak
 * reference. Each provider finds its connection point lazily on the first add and creates one sink
 * helper per subscription. All of a provider's events share one helper list and one connection
 * point, which it releases when a remove empties the list; add and remove run under a lock on the
 * provider instance.
 */
namespace RAINBOWAPPLICATIONSRVLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Receives State callbacks from the COM source. ClassInterfaceType.None exposes only the
    /// implemented event interface to COM, and FHidden hides the type from type-library browsers.
    /// The provider fills just one of the two delegate fields on each instance, so the other
    /// callback still arrives here and is dropped by its null check.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowStateEvents_SinkHelper : _IRainbowStateEvents {
        
        /// <summary>
        /// Target for Changed callbacks; stays null on helpers the provider created for an Error
        /// subscriber.
        /// </summary>
        public _IRainbowStateEvents_ChangedEventHandler m_ChangedDelegate;
        
        /// <summary>
        /// Target for Error callbacks; stays null on helpers created for a Changed subscriber.
        /// </summary>
        public _IRainbowStateEvents_ErrorEventHandler m_ErrorDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this instance; the provider hands it back
        /// to Unadvise, so it must belong to the connection that registered this helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The source calls this on every advised helper of this interface; only helpers created
        /// for a Changed subscriber pass info on, unchanged.
        /// </summary>
        public void Changed(RainbowStateInfo info) {
            if ((this.m_ChangedDelegate != null)) {
                this.m_ChangedDelegate(info);
            }
        }
        
        /// <summary>
        /// Code and message go through exactly as received; with no Error delegate the call returns
        /// without effect.
        /// </summary>
        public void Error(int code, string message) {
            if ((this.m_ErrorDelegate != null)) {
                this.m_ErrorDelegate(code, message);
            }
        }

        /// <summary>
        /// Internal, so only providers in this assembly create helpers; they start with cookie 0
        /// and no delegates until the provider fills them in after Advise.
        /// </summary>
        internal _IRainbowStateEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangedDelegate = null;
            this.m_ErrorDelegate = null;
        }
    }
    
    internal sealed partial class _IRainbowStateEvents_EventProvider : _IRainbowStateEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Source object as IConnectionPointContainer, held weakly so this provider does not keep
        /// it alive. Init dereferences it, so the source must still be reachable when a handler is
        /// added; a collected target reads as null.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// One helper per added handler, for Changed and Error alike, in subscription order. It is
        /// null before the first add and again after a remove empties it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point found by Init; null means not yet connected or already released, and
        /// both add accessors test this field to decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point and starts an empty helper list, so the add accessor can
        /// Advise and Add right after. If FindConnectionPoint throws, neither field changes and the
        /// next add tries again.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            // Identifier of the outgoing interface whose connection point this provider uses; each
            // provider passes its own to FindConnectionPoint.
            System.Guid eventsGuid = new System.Guid(new byte[] {
                        127,
                        8,
                        112,
                        90,
                        221,
                        221,
                        50,
                        67,
                        185,
                        115,
                        32,
                        121,
                        202,
                        223,
                        167,
                        183});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Only reached while m_ConnectionPoint is null; after a teardown the list was cleared
            // at the same moment, so no live helper is discarded here.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each add advises a separate sink helper, so the source calls out once per subscriber
        /// rather than through one combined delegate.
        /// </summary>
        public event _IRainbowStateEvents_ChangedEventHandler Changed
        {
        add
        {
            _IRainbowStateEvents_SinkHelper sinkHelper = default(_IRainbowStateEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                // Locking on this serializes every add and remove on this provider, across both
                // events, because they share the list and the connection point. lockTaken makes
                // the finally block call Exit only if Enter succeeded.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // The first add, or the first after the list was emptied, connects again through
                // Init.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowStateEvents_SinkHelper();
                cookie = 0;
                // Advise runs before the delegate is assigned, so a callback that lands in between
                // meets the null check and is skipped. If Advise throws, the helper is never
                // stored and there is nothing to undo.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ChangedDelegate = value;
                // Kept so remove can find the helper by its delegate and recover its cookie.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            // Removes one subscription: the first helper whose Changed delegate equals value.
            // Delegate equality compares target and method, so a handler added twice needs two
            // removes. An unknown handler, or a remove before any add, changes nothing.
            int eventCount = 0;
            int index = 0;
            _IRainbowStateEvents_SinkHelper sinkHelper = default(_IRainbowStateEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    // eventCount is read once and goes stale after RemoveAt, so every branch that
                    // removes an item also leaves the loop.
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowStateEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ChangedDelegate != null) 
                                    && (sinkHelper.m_ChangedDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie saved at add time identifies this helper's connection at
                            // the source.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // eventCount is the size before removal. With 3 helpers it is 3, so
                            // the connection point stays for the other 2; with exactly 1 it is 1
                            // and the provider tears down.
                            if ((eventCount > 1)) {
                                break;
                            }
                            // The last helper is gone, so the runtime callable wrapper of the
                            // connection point is released at once instead of waiting for garbage
                            // collection.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            // Nulling both fields returns the provider to its starting state; the
                            // next add runs Init again.
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        
        /// <summary>
        /// Works like Changed but fills m_ErrorDelegate. Its helpers share the same list and
        /// connection point, so the two events connect and disconnect together.
        /// </summary>
        public event _IRainbowStateEvents_ErrorEventHandler Error
        {
        add
        {
            _IRainbowStateEvents_SinkHelper sinkHelper = default(_IRainbowStateEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Whichever event is subscribed first creates the shared connection.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowStateEvents_SinkHelper();
                cookie = 0;
                // The helper receives a fresh cookie; helpers for Changed and Error never share
                // one.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ErrorDelegate = value;
                // Appended after any Changed helpers already present; order only affects which
                // equal handler a remove finds first.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowStateEvents_SinkHelper sinkHelper = default(_IRainbowStateEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // A null list means nothing has been added since construction or the last
                // teardown, so the remove is a no-op.
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowStateEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Only helpers with an Error delegate can match. The count checked below
                        // still includes Changed helpers, so teardown waits until no subscription
                        // of either kind remains.
                        if (((sinkHelper.m_ErrorDelegate != null) 
                                    && (sinkHelper.m_ErrorDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Other subscriptions remain, Changed or Error, so the connection
                            // point is kept.
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Reached only when the removed helper was the single entry, e.g.
                            // eventCount 1 with one Error handler and no Changed handler.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        

        /// <summary>
        /// The cast makes construction fail at once if container is not an
        /// IConnectionPointContainer. No COM call happens until the first handler is added;
        /// trackResurrection false gives a short weak reference.
        /// </summary>
        public _IRainbowStateEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Invokes the Finalize method resolved for this instance through reflection, which
        /// dispatches to an override if there is one, then calls SuppressFinalize so the garbage
        /// collector does not run it a second time.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Receives loader callbacks; the provider sets one of its two delegates, chosen by the event
    /// subscribed to, and the other callback is ignored.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _IRainbowLoaderEvents_SinkHelper : _IRainbowLoaderEvents {
        
        /// <summary>
        /// Set only on helpers created through the LoadProgress event.
        /// </summary>
        public _IRainbowLoaderEvents_LoadProgressEventHandler m_LoadProgressDelegate;
        
        /// <summary>
        /// Set only on helpers created through the LoadFinished event.
        /// </summary>
        public _IRainbowLoaderEvents_LoadFinishedEventHandler m_LoadFinishedDelegate;
        
        /// <summary>
        /// Filled from Advise and needed later by Unadvise to disconnect this exact helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// progress and message go through unchanged; no range is checked here.
        /// </summary>
        public void LoadProgress(int progress, string message) {
            if ((this.m_LoadProgressDelegate != null)) {
                this.m_LoadProgressDelegate(progress, message);
            }
        }
        
        /// <summary>
        /// All three values are forwarded as received; interpreting result is left to the handler.
        /// </summary>
        public void LoadFinished(int result, string message, string detail) {
            if ((this.m_LoadFinishedDelegate != null)) {
                this.m_LoadFinishedDelegate(result, message, detail);
            }
        }

        /// <summary>
        /// Starts disconnected, with cookie 0 and both delegates null.
        /// </summary>
        internal _IRainbowLoaderEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_LoadProgressDelegate = null;
            this.m_LoadFinishedDelegate = null;
        }
    }
    
    internal sealed partial class _IRainbowLoaderEvents_EventProvider : _IRainbowLoaderEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Weak handle on the loader source; it must still be alive when Init runs.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Helpers for LoadProgress and LoadFinished in one list; its count decides when the
        /// connection is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Non-null exactly while at least one helper is advised, from the first add until the last
        /// matching remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Same lazy lookup as the State provider, against the loader's outgoing interface.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            // Identifier of the loader event interface handed to FindConnectionPoint.
            System.Guid eventsGuid = new System.Guid(new byte[] {
                        114,
                        191,
                        44,
                        213,
                        18,
                        0,
                        169,
                        67,
                        136,
                        120,
                        81,
                        136,
                        240,
                        131,
                        236,
                        197});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Fresh list alongside the fresh connection point; the two are always replaced
            // together.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// One sink helper and one Advise per handler added.
        /// </summary>
        public event _IRainbowLoaderEvents_LoadProgressEventHandler LoadProgress
        {
        add
        {
            _IRainbowLoaderEvents_SinkHelper sinkHelper = default(_IRainbowLoaderEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                // Held across Init, Advise and the list update, so a concurrent remove never sees
                // a helper without its cookie.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowLoaderEvents_SinkHelper();
                cookie = 0;
                // The out cookie is copied into the helper right after the call.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_LoadProgressDelegate = value;
                // Stored after Advise has succeeded.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowLoaderEvents_SinkHelper sinkHelper = default(_IRainbowLoaderEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Null here means no add since construction or the last teardown.
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowLoaderEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // First equal LoadProgress delegate wins; any duplicates remain advised.
                        if (((sinkHelper.m_LoadProgressDelegate != null) 
                                    && (sinkHelper.m_LoadProgressDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // Disconnects only this helper; the others keep their own cookies.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Count before removal; above 1 means another subscription of either
                            // loader event remains.
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Releasing the wrapper drops this provider's reference to the
                            // connection point.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // A later add sees m_ConnectionPoint null and rebuilds both fields
                            // through Init.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        
        /// <summary>
        /// Same scheme as LoadProgress, storing the handler in m_LoadFinishedDelegate.
        /// </summary>
        public event _IRainbowLoaderEvents_LoadFinishedEventHandler LoadFinished
        {
        add
        {
            _IRainbowLoaderEvents_SinkHelper sinkHelper = default(_IRainbowLoaderEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Connect on demand; a provider that never gets a handler never touches the COM
                // source.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowLoaderEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Assigned after Advise, so a LoadFinished callback fired during registration is
                // not delivered to this handler.
                sinkHelper.m_LoadFinishedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowLoaderEvents_SinkHelper sinkHelper = default(_IRainbowLoaderEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowLoaderEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Only LoadFinished helpers are compared, but teardown still depends on
                        // the total count of both kinds.
                        if (((sinkHelper.m_LoadFinishedDelegate != null) 
                                    && (sinkHelper.m_LoadFinishedDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1)) {
                                break;
                            }
                            // The connection point is released only when this was the provider's
                            // sole helper.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        

        /// <summary>
        /// Keeps only a weak reference; the caller must hold the source alive while events are in
        /// use.
        /// </summary>
        public _IRainbowLoaderEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Reflective Finalize call followed by SuppressFinalize, as in the other providers.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Receives HMI callbacks; each instance forwards either Display or Identification, depending
    /// on which event it was advised for.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowHMIEvents_SinkHelper : _IRainbowHMIEvents {
        
        /// <summary>
        /// Receives the RainbowHMIInfo passed to Display.
        /// </summary>
        public _IRainbowHMIEvents_DisplayEventHandler m_DisplayDelegate;
        
        /// <summary>
        /// Parameterless handler; it is called with no data.
        /// </summary>
        public _IRainbowHMIEvents_IdentificationEventHandler m_IdentificationDelegate;
        
        /// <summary>
        /// Identifies this helper's Advise connection for the later Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// info is passed to the handler as received; helpers without a Display delegate ignore the
        /// call.
        /// </summary>
        public void Display(RainbowHMIInfo info) {
            if ((this.m_DisplayDelegate != null)) {
                this.m_DisplayDelegate(info);
            }
        }
        
        /// <summary>
        /// Nothing to forward but the call itself; the null check makes it a no-op on Display-only
        /// helpers.
        /// </summary>
        public void Identification() {
            if ((this.m_IdentificationDelegate != null)) {
                this.m_IdentificationDelegate();
            }
        }

        internal _IRainbowHMIEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_DisplayDelegate = null;
            this.m_IdentificationDelegate = null;
        }
    }
    
    internal sealed partial class _IRainbowHMIEvents_EventProvider : _IRainbowHMIEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Weak reference to the HMI source; Init reads its Target.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Shared by Display and Identification subscriptions.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add and after the last remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the HMI connection point and resets the helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            System.Guid eventsGuid = new System.Guid(new byte[] {
                        239,
                        49,
                        223,
                        4,
                        208,
                        209,
                        73,
                        69,
                        181,
                        157,
                        172,
                        39,
                        113,
                        99,
                        230,
                        111});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// A new helper is advised per added Display handler.
        /// </summary>
        public event _IRainbowHMIEvents_DisplayEventHandler Display
        {
        add
        {
            _IRainbowHMIEvents_SinkHelper sinkHelper = default(_IRainbowHMIEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                // The same lock guards the Identification accessors, since both touch the same
                // fields.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowHMIEvents_SinkHelper();
                cookie = 0;
                // A COM failure here propagates to the subscriber, and the helper is never listed.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DisplayDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowHMIEvents_SinkHelper sinkHelper = default(_IRainbowHMIEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Removing from a provider that never connected does nothing.
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowHMIEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DisplayDelegate != null) 
                                    && (sinkHelper.m_DisplayDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Keep the connection while any Display or Identification helper
                            // remains.
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Sole helper removed: let go of the connection point now.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        
        /// <summary>
        /// Stored in m_IdentificationDelegate; connection handling is shared with Display.
        /// </summary>
        public event _IRainbowHMIEvents_IdentificationEventHandler Identification
        {
        add
        {
            _IRainbowHMIEvents_SinkHelper sinkHelper = default(_IRainbowHMIEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowHMIEvents_SinkHelper();
                cookie = 0;
                // Each Identification subscriber gets its own cookie.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_IdentificationDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowHMIEvents_SinkHelper sinkHelper = default(_IRainbowHMIEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowHMIEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Matching uses delegate equality, so the same method on a different
                        // target does not match.
                        if (((sinkHelper.m_IdentificationDelegate != null) 
                                    && (sinkHelper.m_IdentificationDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Teardown path, taken only when the list held just this helper.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        

        /// <summary>
        /// Fails fast on a container that does not support connection points.
        /// </summary>
        public _IRainbowHMIEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Runs Finalize by reflection, then prevents a second run by the garbage collector.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Receives change-log callbacks; each helper forwards one of three callbacks, chosen by the
    /// event it was advised for.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _IRainbowChangeLogEvents_SinkHelper : _IRainbowChangeLogEvents {
        
        /// <summary>
        /// Set only for ReadStarted subscribers.
        /// </summary>
        public _IRainbowChangeLogEvents_ReadStartedEventHandler m_ReadStartedDelegate;
        
        /// <summary>
        /// Set only for ReadProgress subscribers.
        /// </summary>
        public _IRainbowChangeLogEvents_ReadProgressEventHandler m_ReadProgressDelegate;
        
        /// <summary>
        /// Set only for ReadFinished subscribers.
        /// </summary>
        public _IRainbowChangeLogEvents_ReadFinishedEventHandler m_ReadFinishedDelegate;
        
        /// <summary>
        /// The connection cookie for this helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// count is forwarded without checks.
        /// </summary>
        public void ReadStarted(int count) {
            if ((this.m_ReadStartedDelegate != null)) {
                this.m_ReadStartedDelegate(count);
            }
        }
        
        /// <summary>
        /// entry and index are forwarded as a pair, in the order the source supplies them.
        /// </summary>
        public void ReadProgress(RainbowChangeLogEntry entry, int index) {
            if ((this.m_ReadProgressDelegate != null)) {
                this.m_ReadProgressDelegate(entry, index);
            }
        }
        
        /// <summary>
        /// Forwards result and message; helpers created for the other two events skip the call.
        /// </summary>
        public void ReadFinished(int result, string message) {
            if ((this.m_ReadFinishedDelegate != null)) {
                this.m_ReadFinishedDelegate(result, message);
            }
        }

        /// <summary>
        /// All three delegates start null; the provider assigns one after Advise.
        /// </summary>
        internal _IRainbowChangeLogEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ReadStartedDelegate = null;
            this.m_ReadProgressDelegate = null;
            this.m_ReadFinishedDelegate = null;
        }
    }
    
    internal sealed partial class _IRainbowChangeLogEvents_EventProvider : _IRainbowChangeLogEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Weak handle on the change-log source, read by Init.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds helpers for all three change-log events.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by ReadStarted, ReadProgress and ReadFinished.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the change-log connection point and starts a new helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = default(System.Runtime.InteropServices.ComTypes.IConnectionPoint);
            System.Guid eventsGuid = new System.Guid(new byte[] {
                        19,
                        120,
                        189,
                        123,
                        26,
                        214,
                        4,
                        79,
                        158,
                        49,
                        23,
                        20,
                        172,
                        198,
                        37,
                        26});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref eventsGuid, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Per-subscriber helper, advised under the provider lock.
        /// </summary>
        public event _IRainbowChangeLogEvents_ReadStartedEventHandler ReadStarted
        {
        add
        {
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowChangeLogEvents_SinkHelper();
                cookie = 0;
                // Registers the helper with the source and receives its cookie.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ReadStartedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                // Absent list means nothing is subscribed.
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowChangeLogEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ReadStartedDelegate != null) 
                                    && (sinkHelper.m_ReadStartedDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // eventCount counts helpers of all three events, so one remaining
                            // ReadFinished handler keeps the connection alive.
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Released only once no helper of any of the three events remains.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        
        /// <summary>
        /// Same pattern, storing the handler in m_ReadProgressDelegate.
        /// </summary>
        public event _IRainbowChangeLogEvents_ReadProgressEventHandler ReadProgress
        {
        add
        {
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowChangeLogEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Assigned after Advise; a ReadProgress callback during registration is skipped.
                sinkHelper.m_ReadProgressDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowChangeLogEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Finds the first helper whose ReadProgress delegate equals value.
                        if (((sinkHelper.m_ReadProgressDelegate != null) 
                                    && (sinkHelper.m_ReadProgressDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Last helper gone, so the connection point wrapper is released.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        
        
        /// <summary>
        /// Same pattern, storing the handler in m_ReadFinishedDelegate.
        /// </summary>
        public event _IRainbowChangeLogEvents_ReadFinishedEventHandler ReadFinished
        {
        add
        {
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            int cookie = 0;
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                sinkHelper = new _IRainbowChangeLogEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this field is set; the helper ignores ReadStarted and ReadProgress.
                sinkHelper.m_ReadFinishedDelegate = value;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        remove
        {
            int eventCount = 0;
            int index = 0;
            _IRainbowChangeLogEvents_SinkHelper sinkHelper = default(_IRainbowChangeLogEvents_SinkHelper);
            bool lockTaken = default(bool);
            try {
                System.Threading.Monitor.Enter(this, ref lockTaken);
                if ((this.m_aEventSinkHelpers != null)) {
                    eventCount = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < eventCount); index = (index + 1)) {
                        sinkHelper = ((_IRainbowChangeLogEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Duplicated ReadFinished handlers are removed one per call.
                        if (((sinkHelper.m_ReadFinishedDelegate != null) 
                                    && (sinkHelper.m_ReadFinishedDelegate.Equals(value) == true))) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((eventCount > 1)) {
                                break;
                            }
                            // Connection released when this was the only remaining helper.
                            if (System.Runtime.InteropServices.Marshal.IsComObject(this.m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        }
        

        /// <summary>
        /// Stores the source weakly; the cast rejects objects without connection points.
        /// </summary>
        public _IRainbowChangeLogEvents_EventProvider(object container) {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        /// <summary>
        /// Reflective Finalize call, then SuppressFinalize.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Receives online-monitor callbacks and forwards each to its delegate when one is set.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowOnlineMonitorEvents_SinkHelper : _IRainbowOnlineMonitorEvents {
        
        /// <summary>
        /// Handler for SetDataFinished notifications.
        /// </summary>
        public _IRainbowOnlineMonitorEvents_SetDataFinishedEventHandler m_SetDataFinishedDelegate;
        
        /// <summary>
        /// Handler for GetDataFinished; its data parameter is passed by reference.
        /// </summary>
        public _IRainbowOnlineMonitorEvents_GetDataFinishedEventHandler m_GetDataFinishedDelegate;
        
        /// <summary>
        /// Cookie from Advise for this helper.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// result and message are passed through unchanged.
        /// </summary>
        public void SetDataFinished(int result, string message) {
            if ((this.m_SetDataFinishedDelegate != null)) {
                this.m_SetDataFinishedDelegate(result, message);
            }
        }
        
        /// <summary>
        /// data is forwarded by reference, so a handler's write to it reaches the code that called
        /// this sink; size is passed alongside without checks here.
        /// </summary>
        public void GetDataFinished(int result, string message, int size, ref byte data) {
            if ((this.m_GetDataFinishedDelegate != null)) {
                this.m_GetDataFinishedDelegate(result, message, size, ref data);
            }
        }

        /// <summary>
        /// Starts with cookie 0 and no delegates.
        /// </summary>
        internal _IRainbowOnlineMonitorEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_SetDataFinishedDelegate = null;
            this.m_GetDataFinishedDelegate = null;
        }
    }
}
