/*
 * Exposes the Connection and ConnectionStatus callbacks of a COM source object as .NET events
 * using its connection point. Each handler added is wrapped in its own
 * _IRainbowComConfigurationEvents_SinkHelper, advised, and kept with its cookie in
 * m_aEventSinkHelpers until removed. Init finds the connection point on the first add; removing
 * the final helper releases it and clears the list so the next add repeats the lookup. Every add
 * and remove accessor holds the lock on this provider.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace RAINBOWCOMHANDLERLib
{
	internal sealed partial class _IRainbowComConfigurationEvents_EventProvider : _IRainbowComConfigurationEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so this provider does not keep the source container alive; the target is read only
		/// when Init runs.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;

		/// <summary>
		/// Helpers in the order handlers were added, one per add; null when nothing is advised.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Doubles as the lazy-init flag: null before the first add and after the last helper is
		/// removed.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// The 16 bytes form the id of the outgoing interface whose connection point the
			// container is asked for.
			Guid uuid = new Guid(new byte[]
			{
				163,
				2,
				126,
				201,
				22,
				26,
				2,
				69,
				159,
				237,
				46,
				18,
				92,
				122,
				159,
				194
			});

            ((IConnectionPointContainer)this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref uuid, out IConnectionPoint connectionPoint);
            this.m_ConnectionPoint = (IConnectionPoint)connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public event _IRainbowComConfigurationEvents_ConnectionEventHandler Connection
		{
		add
		{
			// Serializes adds and removes so the lazy Init and the list change act as one step.
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// A fresh helper per add, so the same handler added twice is called twice per
				// Connection event and needs two removes.
				_IRainbowComConfigurationEvents_SinkHelper iRainbowComConfigurationEvents_SinkHelper = new _IRainbowComConfigurationEvents_SinkHelper();
				int dwCookie = 0;
				// The cookie from Advise is the only handle Unadvise accepts for detaching this
				// helper later.
				this.m_ConnectionPoint.Advise(iRainbowComConfigurationEvents_SinkHelper, out dwCookie);
				iRainbowComConfigurationEvents_SinkHelper.m_dwCookie = dwCookie;
				// Only the Connection field is set; this helper's ConnectionStatus callback sees
				// null and does nothing.
				iRainbowComConfigurationEvents_SinkHelper.m_ConnectionDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComConfigurationEvents_SinkHelper);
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
				// Null list or no matching helper: the remove has no effect.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IRainbowComConfigurationEvents_SinkHelper iRainbowComConfigurationEvents_SinkHelper = (_IRainbowComConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Matches the first helper whose Connection delegate equals the handler;
						// break limits one remove to one helper.
						if (iRainbowComConfigurationEvents_SinkHelper.m_ConnectionDelegate != null && iRainbowComConfigurationEvents_SinkHelper.m_ConnectionDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComConfigurationEvents_SinkHelper.m_dwCookie);
							// count was taken before RemoveAt, so this runs when the removed
							// helper was the last (1 to 0), releasing the connection point and
							// resetting both fields so a later add calls Init.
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
		/// Same add and remove scheme as Connection, storing and matching the handler in the
		/// helper's ConnectionStatus field.
		/// </summary>
		public event _IRainbowComConfigurationEvents_ConnectionStatusEventHandler ConnectionStatus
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
				_IRainbowComConfigurationEvents_SinkHelper iRainbowComConfigurationEvents_SinkHelper = new _IRainbowComConfigurationEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iRainbowComConfigurationEvents_SinkHelper, out dwCookie);
				iRainbowComConfigurationEvents_SinkHelper.m_dwCookie = dwCookie;
				iRainbowComConfigurationEvents_SinkHelper.m_ConnectionStatusDelegate = value;
				this.m_aEventSinkHelpers.Add(iRainbowComConfigurationEvents_SinkHelper);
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
						_IRainbowComConfigurationEvents_SinkHelper iRainbowComConfigurationEvents_SinkHelper = (_IRainbowComConfigurationEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (iRainbowComConfigurationEvents_SinkHelper.m_ConnectionStatusDelegate != null && iRainbowComConfigurationEvents_SinkHelper.m_ConnectionStatusDelegate.Equals(value))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iRainbowComConfigurationEvents_SinkHelper.m_dwCookie);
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
		/// The cast throws InvalidCastException here if the container lacks
		/// IConnectionPointContainer.
		/// </summary>
		public _IRainbowComConfigurationEvents_EventProvider(object container)
		{
			this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container);
		}



		/// <summary>
		/// Reflection invokes Finalize virtually, so a finalizer on this type runs now;
		/// SuppressFinalize keeps the garbage collector from running it again.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
