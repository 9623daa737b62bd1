/*
 * Bridges COM connection-point events of the RAINBOWUTILITYSRVLib component to .NET events, and
 * declares the dual COM configuration interfaces the component exposes. Each event provider keeps
 * a weak reference to its COM connection point container. When a handler is added and no
 * connection point is held yet, the provider looks one up by its event interface IID. Each added
 * handler gets its own sink helper, which is passed to Advise and stored in a list with the
 * returned cookie. Removing a handler unadvises the first sink holding an equal delegate and
 * releases the connection point once the list held only that one entry; add and remove both lock
 * on the provider instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Threading;

namespace RAINBOWUTILITYSRVLib
{
	#region _IRainbowConfigEvents_SinkHelper dummy class

	/// <summary>
	/// dummy help class used to initialize the list of
	/// clients for the _IRainbowConfigEvents and to 
	/// maintain the cookie information for each client
	/// within this list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowConfigEvents_SinkHelper: _IRainbowConfigEvents
	{
		/// <summary>
		/// Receives the cookie a connection point hands back from Advise; it stays 0 until set.
		/// </summary>
		public Int32 m_dwCookie;
		
		/// <summary>
		/// Internal, so only code in this assembly can create the sink.
		/// </summary>
		internal _IRainbowConfigEvents_SinkHelper()
		{
            this.m_dwCookie = 0;
		}
	}
	#endregion

	#region _IRainbowConfigEvents_EventProvider class
	sealed partial class _IRainbowConfigEvents_EventProvider : _IRainbowConfigEvents_Event,IDisposable
	{
		//
		// Private support functions
		//
		void Init()
		{
			// Init needs the container still alive: once it has been collected, Target is null and
			// the FindConnectionPoint call throws a NullReferenceException before any field is
			// changed.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint=null;
			// IID of the outgoing event interface this provider subscribes to, used as the lookup
			// key for FindConnectionPoint.
			Guid tmpIID = new Guid(0x251632FE, 0xC7E0, 0x4EA3, 0xB2, 0x9, 0xE9, 0xB0, 0x81, 0x43, 0xBA, 0x31);
			
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			// A non-null connection point is what marks the provider as initialised.
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;
			// A fresh list on every Init, so no sink from an earlier, released connection point is
			// carried over.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}



		//
		// public constructor
		//
		public _IRainbowConfigEvents_EventProvider(Object pContainer)
		{
			// keep a pointer back to the connection point container
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer,
				false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Reflection invoke of a virtual method dispatches to the most derived override, so
			// this runs this instance's Finalize rather than the empty one on Object.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Finalization was just run by hand, so the garbage collector is told not to run it
			// again.
			GC.SuppressFinalize(this);
		}

		#endregion
		
		//
		// Private member storage.
		//

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Sink helpers in Advise order, one per added handler; null until Init runs.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point found by Init; all Advise and Unadvise calls go through it.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
	};
	#endregion
	#region _IRainbowRASEvents_SinkHelper dummy class

	/// <summary>
	/// dummy help class used to initialize the list of
	/// clients for the _IRainbowRASEvents and to 
	/// maintain the cookie information for each client
	/// within this list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowRASEvents_SinkHelper: _IRainbowRASEvents
	{
		/// <summary>
		/// Receives the cookie from Advise; 0 until set.
		/// </summary>
		public Int32 m_dwCookie;
		
		/// <summary>
		/// Internal, so only this assembly creates the sink.
		/// </summary>
		internal _IRainbowRASEvents_SinkHelper()
		{
            this.m_dwCookie = 0;
		}
	}
	#endregion

	#region _IRainbowRASEvents_EventProvider class
	sealed partial class _IRainbowRASEvents_EventProvider : _IRainbowRASEvents_Event,IDisposable
	{
		//
		// Private support functions
		//
		void Init()
		{
			// Filled by FindConnectionPoint through its out parameter; throws first if the weakly
			// held container has been collected.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint=null;
			// Event interface IID identifying which connection point of the container to look up.
			Guid tmpIID = new Guid(0x3288D938, 0x6415, 0x4EF4, 0x94, 0xFF, 0xED, 0x1, 0x56, 0x5c, 0x75, 0x68);
			
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;
			// New empty list, paired with the connection point just found.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}



		//
		// public constructor
		//
		public _IRainbowRASEvents_EventProvider(Object pContainer)
		{
			// keep a pointer back to the connection point container
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer,
				false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Runs this instance's Finalize override through virtual reflection dispatch.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Prevents the garbage collector from finalizing the object a second time.
			GC.SuppressFinalize(this);
		}

		#endregion
		
		//
		// Private member storage.
		//

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One sink helper per added handler, null before Init.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null before Init; set from the container's FindConnectionPoint result.
		/// </summary>
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
	};
	#endregion

	#region _IRainbowTAPIEvents_SinkHelper class

	/// <summary>
	/// help class used to maintain the cookie information and 
	/// the delegate for each client within the list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowTAPIEvents_SinkHelper: _IRainbowTAPIEvents
	{
		/// <summary>
		/// Set only on sinks made by the DeviceConnected add accessor; null on sinks made for
		/// DeviceDisconnected.
		/// </summary>
		public _IRainbowTAPIEvents_DeviceConnectedEventHandler m_DeviceConnectedDelegate;
		/// <summary>
		/// Set only on sinks made by the DeviceDisconnected add accessor.
		/// </summary>
		public _IRainbowTAPIEvents_DeviceDisconnectedEventHandler m_DeviceDisconnectedDelegate;
		
		/// <summary>
		/// Cookie from Advise, handed back to Unadvise when the handler is removed.
		/// </summary>
		public Int32 m_dwCookie;
		
		// Sink implementation of the event.
		public void DeviceConnected(string DeviceName , Int32 DeviceID )
		{
			// One sink class serves both events and the COM source may call either method on any
			// advised sink, so a sink whose delegate for this event is null just ignores the call.
			if(null != m_DeviceConnectedDelegate)
				m_DeviceConnectedDelegate(DeviceName,DeviceID );
			return;
		}
		
		// Sink implementation of the event.
		public void DeviceDisconnected(string DeviceName )
		{
			// Same null check: a sink added for DeviceConnected carries no delegate for this
			// event.
			if(null != m_DeviceDisconnectedDelegate)
				m_DeviceDisconnectedDelegate(DeviceName );
			return;
		}
		/// <summary>
		/// Starts with cookie 0 and both delegates null; the add accessor fills in one delegate and
		/// the cookie after Advise.
		/// </summary>
		internal _IRainbowTAPIEvents_SinkHelper()
		{
            this.m_dwCookie = 0;
			this.m_DeviceConnectedDelegate = null;
			this.m_DeviceDisconnectedDelegate = null;
		}
	}
	#endregion

	#region _IRainbowTAPIEvents_EventProvider class

	/// <summary>
	/// events provider for the _IRainbowTAPIEvents sink interface.
	/// </summary>
	sealed partial class  _IRainbowTAPIEvents_EventProvider : _IRainbowTAPIEvents_Event, IDisposable
	{
		//
		// Private support functions
		//
		void Init()
		{
			// Out target for FindConnectionPoint; the weakly held container must still be alive.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint=null;
			// IID of the TAPI event interface whose connection point is looked up.
			Guid tmpIID = new Guid(0xD1EE7445, 0xCB5D, 0x42F1, 0xBD, 0xB6, 0xC4, 0xFB, 0x1, 0x98, 0x6F, 0xA8);
			
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			// Non-null from here on until the last sink is removed.
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;
			// Replaces any older list, so the list and the connection point always start out
			// together.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		//
		// Event member functions
		//
		public event _IRainbowTAPIEvents_DeviceConnectedEventHandler DeviceConnected
		{
		// Adds a handler by creating a dedicated sink, advising it on the connection point and
		// keeping it with its cookie so remove can unadvise it later.
		add
		{
			try
			{
				// Locks on the provider; both events' add and remove accessors use the same lock,
				// so the shared list and connection point change together.
				System.Threading.Monitor.Enter(this);
			
				// Null before the first add, and again after the last removal released it, so Init
				// runs lazily in both cases.
				if (null == m_ConnectionPoint)
				{
					this.Init();
				}
			
				// allocate a new EventSink sink object
				_IRainbowTAPIEvents_SinkHelper EventSinkHelper = new _IRainbowTAPIEvents_SinkHelper();
                // Filled by Advise; the cookie is the only key Unadvise accepts later.
                int cookie= 0;
				
				// Call advise.
				m_ConnectionPoint.Advise(EventSinkHelper, out cookie );
				
				// fill in the EventSink helper.
				EventSinkHelper.m_dwCookie				= cookie;
				// Set after Advise, so a call arriving in between finds a null delegate and is
				// ignored by the sink.
				EventSinkHelper.m_DeviceConnectedDelegate	= value;
					
				// put the new sink into list.
				m_aEventSinkHelpers.Add(EventSinkHelper);
				
			}
			
			finally
			{
				// The lock is released even when Init or Advise throws; in that case no sink is
				// added to the list.
				System.Threading.Monitor.Exit(this);
			}
		}
		// Removes a handler by finding the first sink whose DeviceConnected delegate equals it,
		// unadvising that sink, and releasing the connection point if it was the last sink.
		remove
		{
			try
			{
				int i;
				System.Threading.Monitor.Enter(this);
				
				// The list is null before any add and after the last removal; removing then does
				// nothing.
				if (null != m_aEventSinkHelpers)
				{
				
					// Count taken before removal; it serves both as the loop bound and to tell
					// whether the removed sink was the only one.
					int numUsed = m_aEventSinkHelpers.Count;
				  
					for (i=0;i<numUsed; i++)
					{
						_IRainbowTAPIEvents_SinkHelper EventSinkHelper = (_IRainbowTAPIEvents_SinkHelper)m_aEventSinkHelpers[i];
					
						// Delegate Equals compares target and method, so a new delegate for the
						// same method and object matches; sinks made for the other event have a
						// null field here and are skipped.
						if ( (null!=EventSinkHelper.m_DeviceConnectedDelegate) &&EventSinkHelper.m_DeviceConnectedDelegate.Equals(value))
						{
							// The entry is taken out of the list before Unadvise is called.
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// The count covers sinks of both events. Example: one DeviceConnected
							// and one DeviceDisconnected handler give numUsed 2, so removing
							// either keeps the connection point; removing the remaining one sees
							// numUsed 1 and releases it.
							if(numUsed <= 1)
							{
							   //release com object:
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								// Nulling both fields sends the next add back through Init.
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Stops after one match, so a delegate added twice needs two removals.
							break;
						}
					}
				}
			}
			finally
			{
				// Released on every path, including an exception from Unadvise.
				System.Threading.Monitor.Exit(this);
			}

			return;
		}
		}
		
		
		/// <summary>
		/// Same pattern as DeviceConnected, sharing its lock, list and connection point; only the
		/// delegate field set and compared differs.
		/// </summary>
		public event _IRainbowTAPIEvents_DeviceDisconnectedEventHandler DeviceDisconnected
		{
		add
		{
			try
			{
				System.Threading.Monitor.Enter(this);
			
				// Lazy Init, as for DeviceConnected.
				if (null == m_ConnectionPoint)
				{
					this.Init();
				}
			
				// allocate a new EventSink sink object
				_IRainbowTAPIEvents_SinkHelper EventSinkHelper = new _IRainbowTAPIEvents_SinkHelper();
                int cookie= 0;
				
				// Call advise.
				m_ConnectionPoint.Advise(EventSinkHelper, out cookie );
				
				// fill in the EventSink helper.
				EventSinkHelper.m_dwCookie				= cookie;
				// Only this event's delegate is set, so the sink ignores DeviceConnected calls.
				EventSinkHelper.m_DeviceDisconnectedDelegate	= value;
					
				// put the new sink into list.
				m_aEventSinkHelpers.Add(EventSinkHelper);
				
			}
			
			finally
			{
				// Unlocks even if Advise throws.
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try
			{
				int i;
				System.Threading.Monitor.Enter(this);
				
				// Nothing to remove when no sink list exists.
				if (null != m_aEventSinkHelpers)
				{
				
					int numUsed = m_aEventSinkHelpers.Count;
				  
					for (i=0;i<numUsed; i++)
					{
						_IRainbowTAPIEvents_SinkHelper EventSinkHelper = (_IRainbowTAPIEvents_SinkHelper)m_aEventSinkHelpers[i];
					
						// Matches only sinks that carry a DeviceDisconnected delegate equal to the
						// one passed in.
						if ( (null!=EventSinkHelper.m_DeviceDisconnectedDelegate) &&EventSinkHelper.m_DeviceDisconnectedDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// Releases the connection point when the removed sink was the last of
							// either event.
							if(numUsed <= 1)
							{
							   //release com object:
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// One match per call.
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}

			return;
		}
		}
		



		//
		// public constructor
		//
		public _IRainbowTAPIEvents_EventProvider(Object pContainer)
		{
			// keep a pointer back to the connection point container
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer,
				false);
		}
		
		#region IDisposable Members

		public void Dispose()
		{
			// Invokes the instance's Finalize override through reflection.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Stops a second, garbage collector-driven finalization.
			GC.SuppressFinalize(this);
		}

		#endregion
		
		//
		// Private member storage.
		//

		private System.WeakReference m_wkConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
	};
	#endregion
	#region _IRainbowFileIOEvents_SinkHelper dummy class

	/// <summary>
	/// dummy help class used to initialize the list of
	/// clients for the _IRainbowFileIOEvents and to 
	/// maintain the cookie information for each client
	/// within this list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowFileIOEvents_SinkHelper: _IRainbowFileIOEvents
	{
		/// <summary>
		/// Cookie from Advise; 0 until set.
		/// </summary>
		public Int32 m_dwCookie;
		
		/// <summary>
		/// Only this assembly can construct the sink.
		/// </summary>
		internal _IRainbowFileIOEvents_SinkHelper()
		{
            this.m_dwCookie = 0;
		}
	}
	#endregion

	#region _IRainbowFileIOEvents_EventProvider class
	sealed partial class _IRainbowFileIOEvents_EventProvider : _IRainbowFileIOEvents_Event,IDisposable
	{
		//
		// Private support functions
		//
		void Init()
		{
			// Out target for FindConnectionPoint; the container must not have been collected.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint=null;
			// IID of the file I/O event interface used for the connection point lookup.
			Guid tmpIID = new Guid(0xB9433B4B, 0x19AE, 0x4580, 0x95, 0xF5, 0xA2, 0x2D, 0x19, 0xDC, 0xA4, 0x3D);
			
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;
			// Empty sink list created together with the connection point.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}



		//
		// public constructor
		//
		public _IRainbowFileIOEvents_EventProvider(Object pContainer)
		{
			// keep a pointer back to the connection point container
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer,
				false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Runs this instance's Finalize override via reflection.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Avoids finalizing the object twice.
			GC.SuppressFinalize(this);
		}

		#endregion
		
		//
		// Private member storage.
		//

		private System.WeakReference m_wkConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
	};
	#endregion

	#region _IRainbowScriptingEvents_SinkHelper class

	/// <summary>
	/// help class used to maintain the cookie information and 
	/// the delegate for each client within the list.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowScriptingEvents_SinkHelper: _IRainbowScriptingEvents
	{
		/// <summary>
		/// Target of Thread calls; null until the add accessor sets it after Advise.
		/// </summary>
		public _IRainbowScriptingEvents_ThreadEventHandler m_ThreadDelegate;
		
		public Int32 m_dwCookie;
		
		// Sink implementation of the event.
		public void Thread(string FileName,Int32 LineNumber)
		{
			// Null until the add accessor finishes, so an early call is dropped.
			if(null != m_ThreadDelegate)
				m_ThreadDelegate(FileName,LineNumber);
			return;
		}
		/// <summary>
		/// Cookie and delegate start empty and are filled in by the add accessor.
		/// </summary>
		internal _IRainbowScriptingEvents_SinkHelper()
		{
            this.m_dwCookie = 0;
			this.m_ThreadDelegate = null;
		}
	}
	#endregion

	#region _IRainbowScriptingEvents_EventProvider class

	/// <summary>
	/// events provider for the _IRainbowScriptingEvents sink interface.
	/// </summary>
	sealed partial class  _IRainbowScriptingEvents_EventProvider : _IRainbowScriptingEvents_Event, IDisposable
	{
		//
		// Private support functions
		//
		void Init()
		{
			// Set by FindConnectionPoint; requires the weakly held container still alive.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint=null;
			// IID of the scripting event interface looked up on the container.
			Guid tmpIID = new Guid(0x97F4D713, 0xF388, 0x43C5, 0xA3, 0xCF, 0x9C, 0xA5, 0xD5, 0x0E, 0xDC, 0xBC);
			
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
			this.m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		//
		// Event member functions
		//
		public event _IRainbowScriptingEvents_ThreadEventHandler Thread
		{
		// Advises a new sink per handler and records it with its cookie under the provider lock.
		add
		{
			try
			{
				System.Threading.Monitor.Enter(this);
			
				// Init runs on the first add, and again after the last remove released the
				// connection point.
				if (null == m_ConnectionPoint)
				{
					this.Init();
				}
			
				// allocate a new EventSink sink object
				_IRainbowScriptingEvents_SinkHelper EventSinkHelper = new _IRainbowScriptingEvents_SinkHelper();
                int cookie= 0;
				
				// Call advise.
				m_ConnectionPoint.Advise(EventSinkHelper, out cookie );
				
				// fill in the EventSink helper.
				EventSinkHelper.m_dwCookie				= cookie;
				// Delegate stored after Advise returns.
				EventSinkHelper.m_ThreadDelegate	= value;
					
				// put the new sink into list.
				m_aEventSinkHelpers.Add(EventSinkHelper);
				
			}
			
			finally
			{
				// Unlocks even if Init or Advise throws.
				System.Threading.Monitor.Exit(this);
			}
		}
		remove
		{
			try
			{
				int i;
				System.Threading.Monitor.Enter(this);
				
				// Null before the first add and after the last removal.
				if (null != m_aEventSinkHelpers)
				{
				
					// Count before removal, used to detect that the last sink is going.
					int numUsed = m_aEventSinkHelpers.Count;
				  
					for (i=0;i<numUsed; i++)
					{
						_IRainbowScriptingEvents_SinkHelper EventSinkHelper = (_IRainbowScriptingEvents_SinkHelper)m_aEventSinkHelpers[i];
					
						// Delegate equality, so the same method bound to the same object matches.
						if ( (null!=EventSinkHelper.m_ThreadDelegate) &&EventSinkHelper.m_ThreadDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
							// Example: with three handlers numUsed is 3 and the connection point
							// stays; only when the single remaining sink is removed is it
							// released.
							if(numUsed <= 1)
							{
							   //release com object:
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Removes only the first matching sink.
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}

			return;
		}
		}
		



		//
		// public constructor
		//
		public _IRainbowScriptingEvents_EventProvider(Object pContainer)
		{
			// keep a pointer back to the connection point container
			m_wkConnectionPointContainer = new System.WeakReference(
				(System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pContainer,
				false);
		}
		
		#region IDisposable Members

		public void Dispose()
		{
			// Calls this instance's Finalize override through reflection.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			// Keeps the garbage collector from finalizing it again.
			GC.SuppressFinalize(this);
		}

		#endregion
		
		//
		// Private member storage.
		//

		private System.WeakReference m_wkConnectionPointContainer;
		ArrayList m_aEventSinkHelpers;
		System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		
	};
	#endregion
	/// <summary>
	/// A COM import dual interface: calls go through the vtable in declaration order, while the
	/// DispIds fix the ids used for late-bound IDispatch calls.
	/// </summary>
	[ComImport]
	[TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
	[Guid("950C7976-9768-4EC0-AEDF-05363EC93806")]
	public  interface IRainbowConfig
	{
		/// <summary>
		/// InternalCall leaves no managed body; the runtime forwards the call to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void SetLocalTime([In] DateTime datetime, [Optional] [DefaultParameterValue(true)] [In] bool UpdateTimeZone);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		System.DateTime GetLocalTime();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetSystemTime([In] DateTime datetime);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		System.DateTime GetSystemTime();
		
		/// <summary>
		/// Optional with DefaultParameterValue, so callers may omit TimeZone and the declared
		/// default is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		System.DateTime ConvertSystemTimeToLocalTime([In] DateTime SystemTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		System.DateTime ConvertLocalTimeToSystemTime([In] DateTime LocalTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
		
		/// <summary>
		/// Returns a single BSTR string rather than an array; all three parameters can be omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string EnumAvailableCommPorts([Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string Prefix, [Optional] [DefaultParameterValue((short)(0))] [In] short MaxPort, [Optional] [DefaultParameterValue(",")] [In] [MarshalAs(UnmanagedType.BStr)] string Separators);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Reboot();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RestartHTTPD();
	}
	
	/// <summary>
	/// A .NET interface deriving from a COM interface gets no vtable slots from its base, so every
	/// IRainbowConfig member is declared again here in the same order with the same DispIds before
	/// the new member.
	/// </summary>
	[ComImport]
	[TypeLibType(((TypeLibTypeFlags)(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
	[Guid("C383D946-5FE0-4154-A3D4-202D7853C775")]
	public  interface IRainbowConfig2 : IRainbowConfig
	{
		/// <summary>
		/// Must keep the base interface's slot order and DispId for COM calls to reach the right
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void SetLocalTime([In] DateTime datetime, [Optional] [DefaultParameterValue(true)] [In] bool UpdateTimeZone);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		System.DateTime GetLocalTime();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetSystemTime([In] DateTime datetime);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		System.DateTime GetSystemTime();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		System.DateTime ConvertSystemTimeToLocalTime([In] DateTime SystemTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		System.DateTime ConvertLocalTimeToSystemTime([In] DateTime LocalTime, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string TimeZone);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string EnumAvailableCommPorts([Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string Prefix, [Optional] [DefaultParameterValue((short)(0))] [In] short MaxPort, [Optional] [DefaultParameterValue(",")] [In] [MarshalAs(UnmanagedType.BStr)] string Separators);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Reboot();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RestartHTTPD();
		
		/// <summary>
		/// New member placed after all inherited slots; the SAFEARRAY of VARIANT comes back as a
		/// System.Array whose elements are object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_VARIANT)]
		Array EnumFontFamilies([Optional] [DefaultParameterValue((short)(1))] [In] short CharSet, [Optional] [DefaultParameterValue("")] [In] [MarshalAs(UnmanagedType.BStr)] string Name, [Optional] [DefaultParameterValue(true)] [In] bool FixPitch);
	}
}
