/*
 * Exposes the COM file-cache events as .NET events by attaching one sink helper per subscription
 * to the source object's connection point. The first `add` on any event finds the connection point
 * through a weakly held container, and every later `add` reuses it. Each `add` advises a new
 * helper that carries only that one handler, and the helpers of all ten events share a single
 * list. A `remove` unadvises the matching helper. When the last helper goes, the connection point
 * is released and both shared fields are reset to null, so the next `add` starts over. All `add`
 * and `remove` bodies lock the provider instance, because they all read and change the same two
 * fields.
 */
namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IRainbowFileCacheEvents_EventProvider : _IRainbowFileCacheEvents_Event, IDisposable
    {
        /// <summary>
        /// Held weakly so the provider does not keep the COM source alive. `Init` casts the target,
        /// so it depends on the container still being reachable.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// The sink helpers of every event, one per subscription, in subscription order. It is null
        /// before the first `add` and again after the last matching `remove`.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means "not yet initialized" to every `add` accessor, and `Init` fills it. The last
        /// `remove` sets it back to null after releasing the COM reference.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// It must run before any `Advise`, and it runs again after a full teardown. If the weak
        /// reference's target has been collected, `Target` is null and the cast call throws.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            // The interface ID of the outgoing event interface that the connection point is looked
            // up by. Through this interop signature, a failed lookup surfaces as an exception
            // rather than as a null point.
            Guid gUID = new Guid(new byte[] { 0x2b, 0x1a, 0xc5, 0x92, 0x7f, 0x3e, 0x98, 0x43, 0x8d, 0x2f, 0xb2, 0x7c, 0xd8, 0x9d, 0x8e, 0x61 });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref gUID, out point);
            this.m_ConnectionPoint = point;
            // A fresh empty list each time, so helpers from before a teardown are never seen
            // again.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// When the source raises this event, it reaches only helpers whose
        /// `ReadObjectTypeInformationFinished` field holds a handler. Helpers of other events
        /// ignore it through their own null fields.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler ReadObjectTypeInformationFinished
        {
        add
        {
            // The lock covers initialization, `Advise` and the list add as one step. Without it,
            // two concurrent first subscribers could each call `Init` and replace each other's
            // connection point and list.
            lock (this)
            {
                // Lazy setup: nothing talks to the COM source until someone subscribes.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A separate helper and a separate connection for every subscription, even for the
                // same handler.
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper with the source and returns the cookie that later
                // identifies this exact connection to `Unadvise`.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // `Delegate.Combine` with a null first argument returns `value` itself, so the
                // helper ends up holding exactly this one handler. That is what lets `remove`
                // match it with `Equals`.
                helper.m_ReadObjectTypeInformationFinishedDelegate = (_IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler) Delegate.Combine(helper.m_ReadObjectTypeInformationFinishedDelegate, value);
                // The helper is kept in the list so `remove` can find it and so it stays reachable
                // while it is advised.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                // Null when nothing was ever added, or when everything has been removed. Removing
                // in that state does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is taken before `RemoveAt`. The test below therefore sees the size
                    // of the list before removal: 1 means this was the last helper.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate equality compares the target and the method. A handler
                        // subscribed to a different event lives in a different field, so it cannot
                        // match here.
                        if ((helper.m_ReadObjectTypeInformationFinishedDelegate != null) && helper.m_ReadObjectTypeInformationFinishedDelegate.Equals(value))
                        {
                            // The helper leaves the list before `Unadvise`, so if `Unadvise`
                            // throws, the helper is already out of the list.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: only this helper exists, so count is 1. After removal the
                            // list is empty, and the connection point is released and reset. With
                            // count 2, one helper remains, and the point stays advised.
                            if (count <= 1)
                            {
                                // `ReleaseComObject` accepts only runtime-callable wrappers, so
                                // the check skips the release when the point is a plain managed
                                // object.
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed. Stopping here also keeps the stale
                            // count from indexing past the shortened list.
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same subscription pattern, bound to the helper's `ReadObjectTypeInformationProgress`
        /// field. Its helpers share the list and connection point with every other event.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler ReadObjectTypeInformationProgress
        {
        add
        {
            // Uses the same lock object as every other accessor, so subscriptions to different
            // events are serialized too.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectTypeInformationProgressDelegate = (_IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler) Delegate.Combine(helper.m_ReadObjectTypeInformationProgressDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count includes helpers of all events. Example: one Finished and one
                    // Progress subscriber give count 2, so removing the Progress handler keeps the
                    // connection point alive.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ReadObjectTypeInformationProgressDelegate != null) && helper.m_ReadObjectTypeInformationProgressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Teardown depends on the total number of helpers, not on how many
                            // belong to this event.
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// A handler added twice gets two helpers and two cookies. It must be removed twice, and
        /// each `remove` detaches the earliest remaining copy.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler ReadObjectTypeDescriptionFinished
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Every `add` advises again, even if the handler already has a helper, so the
                // source sends each event once per subscription.
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectTypeDescriptionFinishedDelegate = (_IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler) Delegate.Combine(helper.m_ReadObjectTypeDescriptionFinishedDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // The null test skips helpers made for other events, whose field for this
                        // event was never set.
                        if ((helper.m_ReadObjectTypeDescriptionFinishedDelegate != null) && helper.m_ReadObjectTypeDescriptionFinishedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Subscribers to this event receive calls through the helper's
        /// `ReadObjectTypeDescriptionProgress` field. The setup and teardown rules are the same as
        /// for the other events.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler ReadObjectTypeDescriptionProgress
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectTypeDescriptionProgressDelegate = (_IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler) Delegate.Combine(helper.m_ReadObjectTypeDescriptionProgressDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // If the handler was never added here, no helper matches, and the loop
                        // ends without touching the list or the connection point.
                        if ((helper.m_ReadObjectTypeDescriptionProgressDelegate != null) && helper.m_ReadObjectTypeDescriptionProgressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern for `ReadObjectInstanceDataFinished`. Because `Init` reads the weak
        /// reference, the first `add` fails if the source container is already gone.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler ReadObjectInstanceDataFinished
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                // If `Advise` throws, the helper is never added to the list. A point that `Init`
                // has just found stays stored for the next `add`.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectInstanceDataFinishedDelegate = (_IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler) Delegate.Combine(helper.m_ReadObjectInstanceDataFinishedDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Matching uses the field of this event only, so the same delegate
                        // subscribed to another event is left in place.
                        if ((helper.m_ReadObjectInstanceDataFinishedDelegate != null) && helper.m_ReadObjectInstanceDataFinishedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern, bound to the `ReadObjectInstanceDataProgress` field of a fresh helper.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler ReadObjectInstanceDataProgress
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectInstanceDataProgressDelegate = (_IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler) Delegate.Combine(helper.m_ReadObjectInstanceDataProgressDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ReadObjectInstanceDataProgressDelegate != null) && helper.m_ReadObjectInstanceDataProgressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: three helpers give count 3, and removing one leaves two, so
                            // no release happens. Only the `remove` that finds a one-item list
                            // tears down.
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern for `ReadObjectFilesFinished`. Its helpers count toward the shared teardown
        /// total like any other.
        /// </summary>
        public event _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler ReadObjectFilesFinished
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ReadObjectFilesFinishedDelegate = (_IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler) Delegate.Combine(helper.m_ReadObjectFilesFinishedDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ReadObjectFilesFinishedDelegate != null) && helper.m_ReadObjectFilesFinishedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie stored at `add` time identifies which of the possibly
                            // many connections to drop.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern, bound to the `WriteObjectInstanceDataFinished` field.
        /// </summary>
        public event _IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler WriteObjectInstanceDataFinished
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The cast is needed because `Delegate.Combine` returns the base `Delegate` type.
                helper.m_WriteObjectInstanceDataFinishedDelegate = (_IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler) Delegate.Combine(helper.m_WriteObjectInstanceDataFinishedDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_WriteObjectInstanceDataFinishedDelegate != null) && helper.m_WriteObjectInstanceDataFinishedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern, bound to the `WriteObjectInstanceDataProgress` field.
        /// </summary>
        public event _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler WriteObjectInstanceDataProgress
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_WriteObjectInstanceDataProgressDelegate = (_IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler) Delegate.Combine(helper.m_WriteObjectInstanceDataProgressDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_WriteObjectInstanceDataProgressDelegate != null) && helper.m_WriteObjectInstanceDataProgressDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                // After this release the provider holds no COM reference. The next
                                // `add` calls `Init` again and finds the point anew.
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }

        /// <summary>
        /// Same pattern, bound to the `WriteObjectInstanceDataFileFinished` field.
        /// </summary>
        public event _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler WriteObjectInstanceDataFileFinished
        {
        add
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IRainbowFileCacheEvents_SinkHelper helper = new _IRainbowFileCacheEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_WriteObjectInstanceDataFileFinishedDelegate = (_IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler) Delegate.Combine(helper.m_WriteObjectInstanceDataFileFinishedDelegate, value);
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        remove
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IRainbowFileCacheEvents_SinkHelper helper = (_IRainbowFileCacheEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_WriteObjectInstanceDataFileFinishedDelegate != null) && helper.m_WriteObjectInstanceDataFileFinishedDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                if (Marshal.IsComObject(this.m_ConnectionPoint)) Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Setting the list to null also makes any later `remove` a no-op
                                // until the next `add`.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        }











        /// <summary>
        /// `container` must implement `IConnectionPointContainer`, or the cast throws here rather
        /// than at the first subscription. No connection is made until an event is subscribed.
        /// </summary>
        public _IRainbowFileCacheEvents_EventProvider(object container)
        {
            // `trackResurrection` is false, so the target is lost as soon as the container is
            // finalized.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) container, false);
        }

        /// <summary>
        /// `Dispose` does not unadvise helpers directly; it runs whatever finalization the type
        /// defines.
        /// </summary>
        public void Dispose()
        {
            // `Invoke` on the virtual `Object.Finalize` dispatches to this instance's most derived
            // `Finalize` override.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            // This stops the garbage collector from running the same finalization again when the
            // provider is collected.
            GC.SuppressFinalize(this);
        }
    }
}
