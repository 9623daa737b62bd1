/*
 * Bridges COM connection-point events to .NET events for the alarm, EvveDex and file-cache event
 * interfaces of RAINBOWOBJECTHANDLERSRVLib. Each event provider holds a weak reference to a
 * connection point container. On the first handler added, it asks that container for one
 * connection point by interface GUID and creates a list of sink helpers. Every added handler gets
 * its own new sink helper, advised on that connection point, which stores the cookie and that
 * single delegate; removing the handler finds the matching sink, unadvises it by cookie, and drops
 * the shared connection point and list once the last sink goes.
 */
using System.Runtime.InteropServices;
using System;

namespace RAINBOWOBJECTHANDLERSRVLib
{
	#pragma warning disable 108
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Implements the alarm event interface by managing connection point subscriptions; Update,
	/// KeepAliveError and Update2 share one connection point and one sink list, so their sinks are
	/// counted together.
	/// </summary>
	internal sealed class _IRainbowAlarmEvents_EventProvider : RAINBOWOBJECTHANDLERSRVLib._IRainbowAlarmEvents_Event, IDisposable
	{
		/// <summary>
		/// Weak, so the provider does not keep the container alive; Init reads Target on each first
		/// subscription, so the container must still be reachable then.
		/// </summary>
		private WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Null until Init runs and again after the last sink is removed; holds every advised sink
		/// helper in subscription order.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until the first handler is added; add also uses this null check to decide whether
		/// to call Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		#region constructor
		public _IRainbowAlarmEvents_EventProvider(Object ConnectionPointContainerObject)
		{
			// The explicit cast makes construction throw InvalidCastException if the object is not
			// a connection point container.
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPointContainerObject, false);
		}
		#endregion

		#region Init
		// implementation event provider
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint conn = null;
			// GUID of the outgoing interface whose connection point is requested;
			// FindConnectionPoint takes it by ref.
			Guid TempGuid = new Guid(new byte[]{
															 0x46,0xcc,0xfd,0x58,0x71,0x2d,0x54,0x45,0x92,0x5b,0x10,0x1e,0x3a,0xff,0xac,0xac
														 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref TempGuid, out conn);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) conn;
			// A fresh list each time the connection point is acquired, so no sink survives a
			// teardown.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		#endregion

		#region Update
		public event _IRainbowAlarmEvents_UpdateEventHandler Update
		{
		add
		{
			// Locks on the provider instance so Init, Advise and list updates from concurrent
			// subscribers do not interleave.
			lock (this)
			{
				// True on the first subscription to any of the three events, or the first one
				// after a full teardown.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRainbowAlarmEvents_SinkHelper EventSink = new _IRainbowAlarmEvents_SinkHelper();
				int Cookie = 0;
				// The connection point returns a cookie identifying this subscription, which
				// remove later passes to Unadvise.
				m_ConnectionPoint.Advise(EventSink, out Cookie);
				EventSink.m_dwCookie = Cookie;
				// Each sink carries one delegate, so the same handler added twice gets two sinks
				// and two cookies, and each remove detaches only one of them.
				EventSink.m_UpdateDelegate = value;
				m_aEventSinkHelpers.Add(EventSink);
			}
		}
		remove
		{
			lock (this)
			{
				// Null before any add or after teardown; removing a handler then does nothing.
				if (m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, and the loop breaks right after the removal,
					// so the shifted list is never indexed.
					int Count = m_aEventSinkHelpers.Count;
					_IRainbowAlarmEvents_SinkHelper EventSink = null;
					for (int index = 0; index < Count; index++)
					{
						EventSink = (_IRainbowAlarmEvents_SinkHelper) m_aEventSinkHelpers[index];
						// Delegate equality compares target and method; add sets only one delegate
						// per sink, so a match here means this sink was created for Update.
						if (EventSink.m_UpdateDelegate != null && EventSink.m_UpdateDelegate.Equals(value) == true)
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
							// Count is the size before removal, so Count <= 1 means the list is
							// now empty. With one sink, Count is 1 and the connection point is
							// released; with two, Count is 2 and it stays.
							if (Count <= 1)
							{
								// The wrapper is released only when the connection point is a COM
								// object; both fields are then cleared, so the next add calls Init
								// again.
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		}

		#endregion

		#region KeepAliveError
		/// <summary>
		/// Same add/remove pattern as Update, except the handler goes into the sink's
		/// KeepAliveError delegate field; these sinks share the list with Update and Update2.
		/// </summary>
		public event _IRainbowAlarmEvents_KeepAliveErrorEventHandler KeepAliveError
		{
		add
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRainbowAlarmEvents_SinkHelper EventSink = new _IRainbowAlarmEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSink, out Cookie);
				EventSink.m_dwCookie = Cookie;
				EventSink.m_KeepAliveErrorDelegate = value;
				m_aEventSinkHelpers.Add(EventSink);
			}
		}
		remove
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int Count = m_aEventSinkHelpers.Count;
					_IRainbowAlarmEvents_SinkHelper EventSink = null;
					for (int index = 0; index < Count; index++)
					{
						EventSink = (_IRainbowAlarmEvents_SinkHelper) m_aEventSinkHelpers[index];
						// Only sinks whose KeepAliveError delegate equals the handler match; the
						// first match is removed.
						if (EventSink.m_KeepAliveErrorDelegate != null && EventSink.m_KeepAliveErrorDelegate.Equals(value) == true)
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
							// Removing the last sink of any event tears down the connection point
							// shared by all three events.
							if (Count <= 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		}

		#endregion

		#region Update2
		/// <summary>
		/// Same add/remove pattern again, keyed on the sink's Update2 delegate field.
		/// </summary>
		public event _IRainbowAlarmEvents_Update2EventHandler Update2
		{
		add
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IRainbowAlarmEvents_SinkHelper EventSink = new _IRainbowAlarmEvents_SinkHelper();
				int Cookie = 0;
				m_ConnectionPoint.Advise(EventSink, out Cookie);
				EventSink.m_dwCookie = Cookie;
				EventSink.m_Update2Delegate = value;
				m_aEventSinkHelpers.Add(EventSink);
			}
		}
		remove
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int Count = m_aEventSinkHelpers.Count;
					_IRainbowAlarmEvents_SinkHelper EventSink = null;
					for (int index = 0; index < Count; index++)
					{
						EventSink = (_IRainbowAlarmEvents_SinkHelper) m_aEventSinkHelpers[index];
						if (EventSink.m_Update2Delegate != null && EventSink.m_Update2Delegate.Equals(value) == true)
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
							// Same teardown rule: empty list means release and clear the shared
							// connection point.
							if (Count <= 1)
							{
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint)) System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		}

		#endregion

		#region IDisposable implementation for _IRainbowAlarmEvents_EventProvider
		public void Dispose()
		{
			// Invokes object.Finalize on this instance through reflection, then suppresses
			// finalization so the runtime will not call the finalizer later.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
namespace RAINBOWOBJECTHANDLERSRVLib
{
	#pragma warning disable 108
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Sink helper for the EvveDex interface that holds only the advise cookie and declares no
	/// delegates.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None),
	TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IEvveDexEvents_SinkHelper : _IEvveDexEvents
	{
		public int m_dwCookie;
		/// <summary>
		/// Internal, so only code in this assembly creates these sinks; the cookie starts at 0
		/// until a caller stores one.
		/// </summary>
		internal _IEvveDexEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}

	/// <summary>
	/// Same construction and Init as the alarm provider, with a different interface GUID and the
	/// same weakly held container.
	/// </summary>
	internal sealed class _IEvveDexEvents_EventProvider : RAINBOWOBJECTHANDLERSRVLib._IEvveDexEvents_Event, IDisposable
	{
		private WeakReference m_wkConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		#region constructor
		public _IEvveDexEvents_EventProvider(Object ConnectionPointContainerObject)
		{
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) ConnectionPointContainerObject, false);
		}
		#endregion

		#region Init
		// implementation event provider
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint conn = null;
			Guid TempGuid = new Guid(new byte[]{
															 0xe8,0xf6,0x1e,0x97,0x45,0xa3,0x41,0x47,0xa5,0x57,0x5c,0xa9,0x52,0x8c,0x52,0xf1
														 });
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref TempGuid, out conn);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint) conn;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		#endregion

		#region IDisposable implementation for _IEvveDexEvents_EventProvider
		/// <summary>
		/// Same reflective Finalize call and finalizer suppression as the alarm provider.
		/// </summary>
		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
namespace RAINBOWOBJECTHANDLERSRVLib
{
	#pragma warning disable 108
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Implements the file-cache source interface so the connection point can call it;
	/// ClassInterfaceType.None exposes only the implemented interfaces to COM, and FHidden hides
	/// the class in type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None),
	TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IRainbowFileCacheEvents_SinkHelper : _IRainbowFileCacheEvents
	{
		// delegate objects
		public _IRainbowFileCacheEvents_ReadObjectTypeInformationProgressEventHandler m_ReadObjectTypeInformationProgressDelegate;
		public _IRainbowFileCacheEvents_ReadObjectTypeInformationFinishedEventHandler m_ReadObjectTypeInformationFinishedDelegate;
		public _IRainbowFileCacheEvents_ReadObjectTypeDescriptionProgressEventHandler m_ReadObjectTypeDescriptionProgressDelegate;
		public _IRainbowFileCacheEvents_ReadObjectTypeDescriptionFinishedEventHandler m_ReadObjectTypeDescriptionFinishedDelegate;
		public _IRainbowFileCacheEvents_ReadObjectInstanceDataProgressEventHandler m_ReadObjectInstanceDataProgressDelegate;
		public _IRainbowFileCacheEvents_ReadObjectInstanceDataFinishedEventHandler m_ReadObjectInstanceDataFinishedDelegate;
		public _IRainbowFileCacheEvents_WriteObjectInstanceDataProgressEventHandler m_WriteObjectInstanceDataProgressDelegate;
		public _IRainbowFileCacheEvents_WriteObjectInstanceDataFinishedEventHandler m_WriteObjectInstanceDataFinishedDelegate;
		public _IRainbowFileCacheEvents_ReadObjectFilesFinishedEventHandler m_ReadObjectFilesFinishedDelegate;
		/// <summary>
		/// Each field matches one callback below; a null field makes that callback return without
		/// doing anything.
		/// </summary>
		public _IRainbowFileCacheEvents_WriteObjectInstanceDataFileFinishedEventHandler m_WriteObjectInstanceDataFileFinishedDelegate;

		// cookie
		public int m_dwCookie;

		#region ReadObjectTypeInformationProgress
		/// <summary>
		/// Forwards the percentage unchanged; with no delegate set the call is ignored.
		/// </summary>
		public void ReadObjectTypeInformationProgress(int Percentage)
		{
			if (m_ReadObjectTypeInformationProgressDelegate != null)
			{
				m_ReadObjectTypeInformationProgressDelegate(Percentage);
			}
		}
		#endregion

		#region ReadObjectTypeInformationFinished
		/// <summary>
		/// hResult is passed through as a raw int; the sink does not check it.
		/// </summary>
		public void ReadObjectTypeInformationFinished(int hResult, string TypeInformation, object UserVariant)
		{
			if (m_ReadObjectTypeInformationFinishedDelegate != null)
			{
				m_ReadObjectTypeInformationFinishedDelegate(hResult, TypeInformation, UserVariant);
			}
		}
		#endregion

		#region ReadObjectTypeDescriptionProgress
		public void ReadObjectTypeDescriptionProgress(int Percentage,
														  int TypeId)
		{
			if (m_ReadObjectTypeDescriptionProgressDelegate != null)
			{
				m_ReadObjectTypeDescriptionProgressDelegate(Percentage, TypeId);
			}
		}
		#endregion

		#region ReadObjectTypeDescriptionFinished
		public void ReadObjectTypeDescriptionFinished(int hResult, string TypeDescription, object UserVariant)
		{
			if (m_ReadObjectTypeDescriptionFinishedDelegate != null)
			{
				m_ReadObjectTypeDescriptionFinishedDelegate(hResult, TypeDescription, UserVariant);
			}
		}
		#endregion

		#region ReadObjectInstanceDataProgress
		/// <summary>
		/// Forwards the short name string as received, with no null or empty check.
		/// </summary>
		public void ReadObjectInstanceDataProgress(string ObjectShortName)
		{
			if (m_ReadObjectInstanceDataProgressDelegate != null)
			{
				m_ReadObjectInstanceDataProgressDelegate(ObjectShortName);
			}
		}
		#endregion

		#region ReadObjectInstanceDataFinished
		public void ReadObjectInstanceDataFinished(int hResult, string ObjectFilterSource, object UserVariant)
		{
			if (m_ReadObjectInstanceDataFinishedDelegate != null)
			{
				m_ReadObjectInstanceDataFinishedDelegate(hResult, ObjectFilterSource, UserVariant);
			}
		}
		#endregion

		#region WriteObjectInstanceDataProgress
		/// <summary>
		/// Forwards the path and percentage in the same order the COM caller supplied them.
		/// </summary>
		public void WriteObjectInstanceDataProgress(string XmlFilePath,
															int Percentage)
		{
			if (m_WriteObjectInstanceDataProgressDelegate != null)
			{
				m_WriteObjectInstanceDataProgressDelegate(XmlFilePath, Percentage);
			}
		}
		#endregion

		#region WriteObjectInstanceDataFinished
		public void WriteObjectInstanceDataFinished(int hResult, 
														 string XmlFilePath, 
														 string ObjectFilterSource)
		{
			if (m_WriteObjectInstanceDataFinishedDelegate != null)
			{
				m_WriteObjectInstanceDataFinishedDelegate(hResult, 
															  XmlFilePath, 
															  ObjectFilterSource);
			}
		}
		#endregion

		#region ReadObjectFilesFinished
		/// <summary>
		/// The three object parameters arrive as COM variants and are forwarded without conversion.
		/// </summary>
		public void ReadObjectFilesFinished(int AlarmId,
												string ObjectInstanceDataFilePath,
												object ObjectFilter,
												object ObjectCategorization,
												object ObjectInstanceData)
		{
			if (m_ReadObjectFilesFinishedDelegate != null)
			{
				m_ReadObjectFilesFinishedDelegate(AlarmId, 
													  ObjectInstanceDataFilePath, 
													  ObjectFilter, 
													  ObjectCategorization, 
													  ObjectInstanceData);
			}
		}
		#endregion

		#region WriteObjectInstanceDataFileFinished
		/// <summary>
		/// DataCompleteState arrives as a bool and is forwarded with the other values in the same
		/// order.
		/// </summary>
		public void WriteObjectInstanceDataFileFinished(int AlarmId,
															string ObjectInstanceDataFilePath,
															bool DataCompleteState,
															object ObjectFilter,
															object ObjectInstanceData)
		{
			if (m_WriteObjectInstanceDataFileFinishedDelegate != null)
			{
				m_WriteObjectInstanceDataFileFinishedDelegate(AlarmId, 
																	  ObjectInstanceDataFilePath, 
																	  DataCompleteState, 
																	  ObjectFilter, 
																	  ObjectInstanceData);
			}
		}
		#endregion

		/// <summary>
		/// Internal constructor; every delegate starts null and the cookie starts at 0 until a
		/// caller stores an Advise result.
		/// </summary>
		internal _IRainbowFileCacheEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ReadObjectTypeInformationProgressDelegate = null;
			m_ReadObjectTypeInformationFinishedDelegate = null;
			m_ReadObjectTypeDescriptionProgressDelegate = null;
			m_ReadObjectTypeDescriptionFinishedDelegate = null;
			m_ReadObjectInstanceDataProgressDelegate = null;
			m_ReadObjectInstanceDataFinishedDelegate = null;
			m_WriteObjectInstanceDataProgressDelegate = null;
			m_WriteObjectInstanceDataFinishedDelegate = null;
			m_ReadObjectFilesFinishedDelegate = null;
			m_WriteObjectInstanceDataFileFinishedDelegate = null;
		}
	} // _IRainbowFileCacheEvents_SinkHelper
}
