#pragma warning disable 1591

namespace TrView20Lib {
    
    
    /// <summary>
    /// _DScaleEvents_EventProvider is a class which implements the _DScaleEvents_Event interface. It is used to add or remove event
    /// handlers for the _DScaleEvents_Event_Event events on a given connection point. 
    /// </summary>
    internal sealed partial class _DScaleEvents_EventProvider : global::TrView20Lib._DScaleEvents_Event, global::System.IDisposable {
        
        // Reference to the passed in connection point container
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        // ArrayList to hold our active connections
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        // Reference to our connection point
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Init runs lazily, inside the caller's lock, the first time a handler is added after
        /// construction or after a full release. It sets the connection point before creating the
        /// list, and each add method relies on both being non-null afterwards.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid tmp_guid;
            byte[] tmp_byteArray;
            tmp_byteArray = new byte[16];
            tmp_byteArray[0] = 140;
            tmp_byteArray[1] = 205;
            tmp_byteArray[2] = 79;
            tmp_byteArray[3] = 223;
            tmp_byteArray[4] = 93;
            tmp_byteArray[5] = 117;
            tmp_byteArray[6] = 210;
            tmp_byteArray[7] = 17;
            tmp_byteArray[8] = 173;
            tmp_byteArray[9] = 220;
            tmp_byteArray[10] = 0;
            tmp_byteArray[11] = 224;
            tmp_byteArray[12] = 41;
            tmp_byteArray[13] = 18;
            tmp_byteArray[14] = 35;
            tmp_byteArray[15] = 8;
            // These sixteen bytes form the interface identifier of the outgoing event interface.
            // FindConnectionPoint is asked for the connection point that matches exactly this
            // identifier.
            tmp_guid = new System.Guid(tmp_byteArray);
            // Get the Connection point for the events we are handling  
            // To do this, first get a reference to the connection point container
            // Next, Ask for the connection point that matches the outgoing interface type
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pCP);
            // If FindConnectionPoint fails, the interop call throws before this assignment. The
            // connection point then stays null and the list is not created, so the next add
            // attempts Init again.
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            // Create an ArrayList to hold our sinks
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Add an event handler for the Click event.
        /// </summary>
        public void add_Click(_DScaleEvents_ClickEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // A null connection point means either nothing was advised yet or the last sink
                // was removed and the connection point released. In both cases a fresh lookup is
                // required.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                // Each handler gets its own sink and its own Advise cookie. The cookie is what
                // Unadvise needs later to detach exactly this registration and no other.
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // The delegate is stored only after Advise succeeds. If Advise throws, the sink is
                // never added to the list, so the list stays in step with what the control holds.
                pSink.m_ClickDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the Click event.
        /// </summary>
        public void remove_Click(_DScaleEvents_ClickEventHandler handler) {
            lock (this) {
                // Removing a handler that was never added, or removing after the last sink was
                // released, does nothing and throws nothing.
                if ((m_aEventSinkHelpers != null)) {
                    // The count is taken before any removal. The loop always returns right after a
                    // RemoveAt, so it never reads an index beyond the shortened list.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        // Every element in the list is a sink created by one of the add methods,
                        // so the cast cannot fail.
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Each sink carries only the one delegate its add method set, so a null
                        // check skips sinks belonging to other events. Equals compares target and
                        // method, so two separately created delegates for the same method on the
                        // same object match.
                        if (((s.m_ClickDelegate != null) 
                                    && s.m_ClickDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // The list is shared by every event type, so a count of one means
                                // this was the last sink of any kind, not just the last Click
                                // sink. Only then is the connection point released. With a Click
                                // and a KeyDown handler attached, removing Click leaves the
                                // connection point in place.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Clearing the field after the release prevents any later call
                                // from using a released runtime wrapper.
                                m_ConnectionPoint = null;
                                // A null list marks the released state. Any later remove call
                                // skips its search, and the next add sees the null connection
                                // point and calls Init again, which builds a fresh list.
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed. A handler added twice needs
                            // two removals, one for each Advise registration.
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the DblClick event.
        /// </summary>
        public void add_DblClick(_DScaleEvents_DblClickEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // The same lazy setup as for Click: the first add of any event type creates the
                // shared connection point.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                // The cookie identifies this single DblClick registration for the later Unadvise.
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the DblClick slot is filled, so remove_DblClick can recognise this sink and
                // the other remove methods skip it.
                pSink.m_DblClickDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the DblClick event.
        /// </summary>
        public void remove_DblClick(_DScaleEvents_DblClickEventHandler handler) {
            lock (this) {
                // Nothing to remove when no sinks exist or the connection point was already
                // released.
                if ((m_aEventSinkHelpers != null)) {
                    // Counted before removal, and the loop returns right after the one RemoveAt.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks for other events have a null DblClick delegate and are skipped.
                        if (((s.m_DblClickDelegate != null) 
                                    && s.m_DblClickDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink across all event types
                                // in the shared list.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed per call.
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the Error event.
        /// </summary>
        public void add_Error(_DScaleEvents_ErrorEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // The lookup happens at most once while any sink remains registered.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Stored after a successful Advise, so a failed Advise leaves no stale entry in
                // the list.
                pSink.m_ErrorDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the Error event.
        /// </summary>
        public void remove_Error(_DScaleEvents_ErrorEventHandler handler) {
            lock (this) {
                // A remove call with no prior add is a no-op.
                if ((m_aEventSinkHelpers != null)) {
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Only sinks created by add_Error carry a non-null Error delegate.
                        if (((s.m_ErrorDelegate != null) 
                                    && s.m_ErrorDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // The shared list governs this release, so an Error handler can be
                                // the last sink even when other events were used earlier.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the KeyDown event.
        /// </summary>
        public void add_KeyDown(_DScaleEvents_KeyDownEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // The same first-use initialisation applies to every add method.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // This sink answers only to remove_KeyDown.
                pSink.m_KeyDownDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the KeyDown event.
        /// </summary>
        public void remove_KeyDown(_DScaleEvents_KeyDownEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // The count is the number of sinks of all kinds, not just KeyDown sinks.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // A delegate for another method, or for the same method on another target,
                        // does not match.
                        if (((s.m_KeyDownDelegate != null) 
                                    && s.m_KeyDownDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Reached only when the list held exactly one sink before this
                                // removal.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the KeyPress event.
        /// </summary>
        public void add_KeyPress(_DScaleEvents_KeyPressEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation; no connection is made until a handler is added.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the KeyPress slot is filled in this sink.
                pSink.m_KeyPressDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the KeyPress event.
        /// </summary>
        public void remove_KeyPress(_DScaleEvents_KeyPressEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // The loop bound is fixed before the removal and is safe because the loop
                    // returns right after it.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // The match uses delegate equality, not reference identity.
                        if (((s.m_KeyPressDelegate != null) 
                                    && s.m_KeyPressDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Releases the connection point only when no sinks of any event
                                // type remain.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the KeyUp event.
        /// </summary>
        public void add_KeyUp(_DScaleEvents_KeyUpEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // This sink answers only to remove_KeyUp.
                pSink.m_KeyUpDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the KeyUp event.
        /// </summary>
        public void remove_KeyUp(_DScaleEvents_KeyUpEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across every event type in the shared list.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks from other add methods have a null KeyUp delegate.
                        if (((s.m_KeyUpDelegate != null) 
                                    && s.m_KeyUpDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the MouseDown event.
        /// </summary>
        public void add_MouseDown(_DScaleEvents_MouseDownEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the MouseDown slot is filled in this sink.
                pSink.m_MouseDownDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the MouseDown event.
        /// </summary>
        public void remove_MouseDown(_DScaleEvents_MouseDownEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // The loop returns on the first match, so this bound stays valid after
                    // RemoveAt.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // The match uses delegate equality against the MouseDown slot only.
                        if (((s.m_MouseDownDelegate != null) 
                                    && s.m_MouseDownDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the MouseMove event.
        /// </summary>
        public void add_MouseMove(_DScaleEvents_MouseMoveEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the MouseMove slot is filled in this sink.
                pSink.m_MouseMoveDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the MouseMove event.
        /// </summary>
        public void remove_MouseMove(_DScaleEvents_MouseMoveEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks for other events fail the null check and are skipped.
                        if (((s.m_MouseMoveDelegate != null) 
                                    && s.m_MouseMoveDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the MouseUp event.
        /// </summary>
        public void add_MouseUp(_DScaleEvents_MouseUpEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the MouseUp slot is filled in this sink.
                pSink.m_MouseUpDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the MouseUp event.
        /// </summary>
        public void remove_MouseUp(_DScaleEvents_MouseUpEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Only the first equal MouseUp delegate is removed.
                        if (((s.m_MouseUpDelegate != null) 
                                    && s.m_MouseUpDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the ScaleColorChanged event.
        /// </summary>
        public void add_ScaleColorChanged(_DScaleEvents_ScaleColorChangedEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the ScaleColorChanged slot is filled in this sink.
                pSink.m_ScaleColorChangedDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the ScaleColorChanged event.
        /// </summary>
        public void remove_ScaleColorChanged(_DScaleEvents_ScaleColorChangedEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks for other events are skipped by the null check.
                        if (((s.m_ScaleColorChangedDelegate != null) 
                                    && s.m_ScaleColorChangedDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the TimeFormatChanged event.
        /// </summary>
        public void add_TimeFormatChanged(_DScaleEvents_TimeFormatChangedEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the TimeFormatChanged slot is filled in this sink.
                pSink.m_TimeFormatChangedDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the TimeFormatChanged event.
        /// </summary>
        public void remove_TimeFormatChanged(_DScaleEvents_TimeFormatChangedEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Only the first equal TimeFormatChanged delegate is removed.
                        if (((s.m_TimeFormatChangedDelegate != null) 
                                    && s.m_TimeFormatChangedDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the ScaleRangeChanged event.
        /// </summary>
        public void add_ScaleRangeChanged(_DScaleEvents_ScaleRangeChangedEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the ScaleRangeChanged slot is filled in this sink.
                pSink.m_ScaleRangeChangedDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the ScaleRangeChanged event.
        /// </summary>
        public void remove_ScaleRangeChanged(_DScaleEvents_ScaleRangeChangedEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks for other events are skipped by the null check.
                        if (((s.m_ScaleRangeChangedDelegate != null) 
                                    && s.m_ScaleRangeChangedDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the InsufficientTextSpace event.
        /// </summary>
        public void add_InsufficientTextSpace(_DScaleEvents_InsufficientTextSpaceEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the InsufficientTextSpace slot is filled in this sink.
                pSink.m_InsufficientTextSpaceDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the InsufficientTextSpace event.
        /// </summary>
        public void remove_InsufficientTextSpace(_DScaleEvents_InsufficientTextSpaceEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Only the first equal InsufficientTextSpace delegate is removed.
                        if (((s.m_InsufficientTextSpaceDelegate != null) 
                                    && s.m_InsufficientTextSpaceDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the FormatScaleText event.
        /// </summary>
        public void add_FormatScaleText(_DScaleEvents_FormatScaleTextEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the FormatScaleText slot is filled in this sink.
                pSink.m_FormatScaleTextDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the FormatScaleText event.
        /// </summary>
        public void remove_FormatScaleText(_DScaleEvents_FormatScaleTextEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Sinks for other events are skipped by the null check.
                        if (((s.m_FormatScaleTextDelegate != null) 
                                    && s.m_FormatScaleTextDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Add an event handler for the ActualRangeChange event.
        /// </summary>
        public void add_ActualRangeChange(_DScaleEvents_ActualRangeChangeEventHandler handler) {
            // check to see if we need to Advise the connection point
            lock (this) {
                // Lazy initialisation on first add.
                if ((m_ConnectionPoint == null)) {
                    // We haven't Advised connection point yet, do it now 
                    Init();
                }
                // Create a new sink
                _DScaleEvents_SinkHelper pSink = new _DScaleEvents_SinkHelper();
                int cookie = 0;
                // Register our Event handler
                m_ConnectionPoint.Advise(pSink, out cookie);
                // Store the event handler and the Cookie value for later removal
                pSink.m_dwCookie = cookie;
                // Only the ActualRangeChange slot is filled in this sink.
                pSink.m_ActualRangeChangeDelegate = handler;
                // Save the sink 
                m_aEventSinkHelpers.Add(pSink);
            }
        }
        
        /// <summary>
        /// Remove an event handler for the ActualRangeChange event.
        /// </summary>
        public void remove_ActualRangeChange(_DScaleEvents_ActualRangeChangeEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    // Counted across all event types.
                    int numSinks = m_aEventSinkHelpers.Count;
                    // We only want to Unadvise our ConnectionPoint when it is removing the last sink
                    // so we need to keep track of how many sinks there are in the collection. 
                    for (int current = 0; (current < numSinks); current++) {
                        _DScaleEvents_SinkHelper s = ((_DScaleEvents_SinkHelper)(m_aEventSinkHelpers[current]));
                        // Only the first equal ActualRangeChange delegate is removed.
                        if (((s.m_ActualRangeChangeDelegate != null) 
                                    && s.m_ActualRangeChangeDelegate.Equals(handler))) {
                            // Remove the sink from the list of sinks that Unadvise checks when it is called
                            m_aEventSinkHelpers.RemoveAt(current);
                            // Unregister the handler with the Connection Point
                            m_ConnectionPoint.Unadvise(s.m_dwCookie);
                            // If we have just Unadvised the last sink, we need to release the Connection Point
                            // so that FindConnectionPoint can create a new Connection Point the next time we work with this object. 
                            if ((numSinks == 1)) {
                                // Released only when this was the last sink of any kind.
                                if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            return;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The explicit interface events forward to the add and remove methods, so subscribing
        /// through the interface takes the same lock and sink bookkeeping.
        /// </summary>
        event _DScaleEvents_ClickEventHandler _DScaleEvents_Event.Click {
            add { add_Click(value); }
            remove { remove_Click(value); }
        }
        
        event _DScaleEvents_DblClickEventHandler _DScaleEvents_Event.DblClick {
            add { add_DblClick(value); }
            remove { remove_DblClick(value); }
        }
        
        event _DScaleEvents_ErrorEventHandler _DScaleEvents_Event.Error {
            add { add_Error(value); }
            remove { remove_Error(value); }
        }
        
        event _DScaleEvents_KeyDownEventHandler _DScaleEvents_Event.KeyDown {
            add { add_KeyDown(value); }
            remove { remove_KeyDown(value); }
        }
        
        event _DScaleEvents_KeyPressEventHandler _DScaleEvents_Event.KeyPress {
            add { add_KeyPress(value); }
            remove { remove_KeyPress(value); }
        }
        
        event _DScaleEvents_KeyUpEventHandler _DScaleEvents_Event.KeyUp {
            add { add_KeyUp(value); }
            remove { remove_KeyUp(value); }
        }
        
        event _DScaleEvents_MouseDownEventHandler _DScaleEvents_Event.MouseDown {
            add { add_MouseDown(value); }
            remove { remove_MouseDown(value); }
        }
        
        event _DScaleEvents_MouseMoveEventHandler _DScaleEvents_Event.MouseMove {
            add { add_MouseMove(value); }
            remove { remove_MouseMove(value); }
        }
        
        event _DScaleEvents_MouseUpEventHandler _DScaleEvents_Event.MouseUp {
            add { add_MouseUp(value); }
            remove { remove_MouseUp(value); }
        }
        
        event _DScaleEvents_ScaleColorChangedEventHandler _DScaleEvents_Event.ScaleColorChanged {
            add { add_ScaleColorChanged(value); }
            remove { remove_ScaleColorChanged(value); }
        }
        
        event _DScaleEvents_TimeFormatChangedEventHandler _DScaleEvents_Event.TimeFormatChanged {
            add { add_TimeFormatChanged(value); }
            remove { remove_TimeFormatChanged(value); }
        }
        
        event _DScaleEvents_ScaleRangeChangedEventHandler _DScaleEvents_Event.ScaleRangeChanged {
            add { add_ScaleRangeChanged(value); }
            remove { remove_ScaleRangeChanged(value); }
        }
        
        event _DScaleEvents_InsufficientTextSpaceEventHandler _DScaleEvents_Event.InsufficientTextSpace {
            add { add_InsufficientTextSpace(value); }
            remove { remove_InsufficientTextSpace(value); }
        }
        
        event _DScaleEvents_FormatScaleTextEventHandler _DScaleEvents_Event.FormatScaleText {
            add { add_FormatScaleText(value); }
            remove { remove_FormatScaleText(value); }
        }
        
        event _DScaleEvents_ActualRangeChangeEventHandler _DScaleEvents_Event.ActualRangeChange {
            add { add_ActualRangeChange(value); }
            remove { remove_ActualRangeChange(value); }
        }
        
        /// <summary>
        /// Construction, store the parent object for future use
        /// </summary>
        public _DScaleEvents_EventProvider(System.Object parent) {
            // The cast throws at construction if the parent does not expose a connection point
            // container. Nothing is advised here; registration waits for the first handler.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(parent));
        }
        
        /// <summary>
        /// Remove any sinks here. 
        /// </summary>
        public void Dispose() {
            // Suppressing finalization afterwards keeps the finalizer from running a second time
            // for this object.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
