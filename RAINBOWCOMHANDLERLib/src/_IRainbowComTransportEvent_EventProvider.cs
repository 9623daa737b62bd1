/*
 * Exposes the four callbacks of a COM source on _IRainbowComTransportEvent (Status,
 * ReceiveReponse, ReceiveEvent, ReceiveRaw) as .NET events through its connection point. Every
 * handler added is wrapped in a separate _IRainbowComTransportEvent_SinkHelper, advised, and
 * stored with its cookie in m_aEventSinkHelpers. A remove unadvises and drops the first helper
 * holding that handler. The connection point is fetched by Init on the first add and released when
 * the only remaining helper is removed, after which the next add fetches it again. All accessors
 * lock on the provider instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace RAINBOWCOMHANDLERLib
{
	internal sealed partial class _IRainbowComTransportEvent_EventProvider : _IRainbowComTransportEvent_Event, IDisposable
	{
		/// <summary>
		/// Weak hold on the source container, so the provider does not keep it alive; Init reads
		/// the target when it runs.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One helper per add, in add order; null when nothing is advised.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null both before the first add and after the last remove; add accessors check it to
		/// decide whether to call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only under an add accessor's lock and only while m_ConnectionPoint is null, when
		/// no helpers are advised, so starting a new empty list drops nothing.
		/// </summary>
		private void Init()
		{
            // These 16 bytes form the id of the outgoing interface; FindConnectionPoint returns
            // the container's connection point for it.
            Guid uuid = new Guid(new byte[]
			{
				157,
				4,
				104,
				193,
				122,
				42,
				23,
				75,
				173,
				64,
				91,
				4,
				129,
				217,
				14,
				211
			});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref uuid, out IConnectionPoint connectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRainbowComTransportEvent_StatusEventHandler Status
		{
		add
		{
			// The lock on this keeps Init, Advise and the list update from interleaving with any
			// other add or remove on this provider.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A new helper is made per add even for a delegate already present, so the same
				// handler added twice receives each Status call twice.
				_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new _IRainbowComTransportEvent_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper as a sink and yields the cookie that Unadvise must
				// be given to detach exactly this helper.
				this.m_ConnectionPoint.Advise(iRainbowComTransportEvent_SinkHelper, out dwCookie);
				iRainbowComTransportEvent_SinkHelper.m_dwCookie = dwCookie;
				// Only the Status field is filled; this helper's receive callbacks see null
				// delegates and return at once.
				iRainbowComTransportEvent_SinkHelper.m_StatusDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComTransportEvent_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		remove
		{
			Monitor.Enter(this);

            try
			{
				// With a null list, or no helper matching the handler, the remove does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (_IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
						// Delegate equality finds the first helper added for this handler; the
						// break means one remove undoes one add. Example: handler h added three
						// times leaves two helpers after one remove.
						if (iRainbowComTransportEvent_SinkHelper.m_StatusDelegate != null && iRainbowComTransportEvent_SinkHelper.m_StatusDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComTransportEvent_SinkHelper.m_dwCookie);
							// count holds the size before RemoveAt, so this branch runs only when
							// the removed helper was the single one: the connection point is
							// released and both fields reset, making the next add call Init.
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
			finally
			{
				Monitor.Exit(this);
			}
		}
		}


		/// <summary>
		/// Same scheme as Status, storing and matching the handler in the helper's ReceiveReponse
		/// field.
		/// </summary>
		public event _IRainbowComTransportEvent_ReceiveReponseEventHandler ReceiveReponse
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new _IRainbowComTransportEvent_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iRainbowComTransportEvent_SinkHelper, out dwCookie);
				iRainbowComTransportEvent_SinkHelper.m_dwCookie = dwCookie;
				iRainbowComTransportEvent_SinkHelper.m_ReceiveReponseDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComTransportEvent_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (_IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
						if (iRainbowComTransportEvent_SinkHelper.m_ReceiveReponseDelegate != null && iRainbowComTransportEvent_SinkHelper.m_ReceiveReponseDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComTransportEvent_SinkHelper.m_dwCookie);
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
			finally
			{
				Monitor.Exit(this);
			}
		}
		}




		/// <summary>
		/// Same scheme as Status, storing and matching the handler in the helper's ReceiveEvent
		/// field.
		/// </summary>
		public event _IRainbowComTransportEvent_ReceiveEventEventHandler ReceiveEvent
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new _IRainbowComTransportEvent_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iRainbowComTransportEvent_SinkHelper, out dwCookie);
				iRainbowComTransportEvent_SinkHelper.m_dwCookie = dwCookie;
				iRainbowComTransportEvent_SinkHelper.m_ReceiveEventDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComTransportEvent_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (_IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
						if (iRainbowComTransportEvent_SinkHelper.m_ReceiveEventDelegate != null && iRainbowComTransportEvent_SinkHelper.m_ReceiveEventDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComTransportEvent_SinkHelper.m_dwCookie);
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
			finally
			{
				Monitor.Exit(this);
			}
		}
		}


		/// <summary>
		/// Same scheme as Status, storing and matching the handler in the helper's ReceiveRaw
		/// field.
		/// </summary>
		public event _IRainbowComTransportEvent_ReceiveRawEventHandler ReceiveRaw
		{
		add
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new _IRainbowComTransportEvent_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iRainbowComTransportEvent_SinkHelper, out dwCookie);
				iRainbowComTransportEvent_SinkHelper.m_dwCookie = dwCookie;
				iRainbowComTransportEvent_SinkHelper.m_ReceiveRawDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComTransportEvent_SinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		remove
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (_IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
						if (iRainbowComTransportEvent_SinkHelper.m_ReceiveRawDelegate != null && iRainbowComTransportEvent_SinkHelper.m_ReceiveRawDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComTransportEvent_SinkHelper.m_dwCookie);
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
			finally
			{
				Monitor.Exit(this);
			}
		}
		}



		/// <summary>
		/// The cast runs now, so a container without IConnectionPointContainer throws
		/// InvalidCastException at construction instead of at the first add.
		/// </summary>
		public _IRainbowComTransportEvent_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}


        /// <summary>
        /// Reflection calls Finalize with virtual dispatch, so a finalizer declared on this type
        /// runs here; SuppressFinalize prevents a second run by the garbage collector.
        /// </summary>
        public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
