/*
 * Exposes the four callbacks of a COM source object (Status, ReceiveReponse, ReceiveEvent,
 * ReceiveRaw) as .NET events through the COM connection-point protocol. Each handler added gets
 * its own IRainbowComTransportEvent_SinkHelper, which is advised on the connection point and kept,
 * with its cookie, in m_aEventSinkHelpers. Removing a handler finds that helper, unadvises it and
 * drops it from the list. The connection point is looked up by Init on the first add and released
 * once the last helper in the list is removed, so a later add looks it up again. Every add and
 * remove accessor locks on the provider instance, so they run one at a time.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace RAINBOWCOMHANDLERLib
{
	internal sealed partial class IRainbowComTransportEvent_EventProvider : IRainbowComTransportEvent_Event, IDisposable
	{
		/// <summary>
		/// Held weakly, so this provider does not keep the source container alive; Init reads
		/// Target only when it does the lookup.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// One sink helper per added handler, in the order they were added; null before the first
		/// add and again after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means either no lookup has happened yet or the last helper was removed; each add
		/// accessor tests it to decide whether Init must run first.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only from an add accessor, under its lock, and only while m_ConnectionPoint is
		/// null, when no advised helpers remain; that is why replacing the helper list with a new
		/// empty one loses nothing.
		/// </summary>
		private void Init()
		{

            // These 16 bytes form the interface id of the outgoing interface; FindConnectionPoint
            // asks the container for the connection point that serves that interface.
            Guid uuid = new Guid(new byte[]
			{
				160,
				104,
				111,
				229,
				74,
				89,
				201,
				73,
				158,
				206,
				160,
				90,
				46,
				210,
				5,
				228
			});
            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref uuid, out IConnectionPoint iconnectionPoint);
			this.m_ConnectionPoint = (IConnectionPoint)iconnectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event IRainbowComTransportEvent_StatusEventHandler Status
		{
		add
		{
			// Locking on this makes the lazy Init, the Advise call and the list update one step
			// with respect to every other add and remove on this provider.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A new helper is made on every add, even for a delegate already added; adding the
				// same handler twice gives two helpers, two cookies and two calls per Status
				// event.
				IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new IRainbowComTransportEvent_SinkHelper();
				int dwCookie = 0;
				// Advise hands the helper to the source as a sink and returns the cookie that
				// Unadvise later needs to detach exactly this helper.
				this.m_ConnectionPoint.Advise(iRainbowComTransportEvent_SinkHelper, out dwCookie);
				iRainbowComTransportEvent_SinkHelper.m_dwCookie = dwCookie;
				// Only this delegate field is set on the helper; its other three callbacks find
				// null fields and return at once, so this helper ignores the receive calls the
				// source also makes on it.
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
				// A null list means nothing is advised, so removal does nothing; a handler that
				// was never added also passes through the loop with no effect.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
						// Delegate equality picks the first helper added for this handler, and the
						// break means one remove undoes exactly one add. Example: handler h added
						// twice has helpers at indexes 0 and 1; one remove unadvises index 0 and
						// leaves index 1 advised.
						if (iRainbowComTransportEvent_SinkHelper.m_StatusDelegate != null && iRainbowComTransportEvent_SinkHelper.m_StatusDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComTransportEvent_SinkHelper.m_dwCookie);
							// count is the size before RemoveAt, so this branch runs when the
							// removed helper was the only one (count 1 to 0): the connection point
							// is released and both fields reset, so the next add calls Init again.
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
		/// Same add and remove scheme as Status, except the handler is stored in, and matched
		/// against, the helper's ReceiveReponse field.
		/// </summary>
		public event IRainbowComTransportEvent_ReceiveReponseEventHandler ReceiveReponse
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
				IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new IRainbowComTransportEvent_SinkHelper();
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
						IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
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
		/// Same scheme as Status, using the helper's ReceiveEvent field to store and match the
		/// handler.
		/// </summary>
		public event IRainbowComTransportEvent_ReceiveEventEventHandler ReceiveEvent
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
				IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new IRainbowComTransportEvent_SinkHelper();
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
						IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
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
		/// Same scheme as Status, using the helper's ReceiveRaw field to store and match the
		/// handler.
		/// </summary>
		public event IRainbowComTransportEvent_ReceiveRawEventHandler ReceiveRaw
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
				IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = new IRainbowComTransportEvent_SinkHelper();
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
						IRainbowComTransportEvent_SinkHelper iRainbowComTransportEvent_SinkHelper = (IRainbowComTransportEvent_SinkHelper)this.m_aEventSinkHelpers[i];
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
		/// The container is cast here, so an object without IConnectionPointContainer throws
		/// InvalidCastException at construction rather than at the first add.
		/// </summary>
		public IRainbowComTransportEvent_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}


		/// <summary>
		/// Invoking Finalize through reflection dispatches virtually, so a finalizer declared on
		/// this type runs now; SuppressFinalize then stops the garbage collector from running it a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
