/*
 * Receives calls from the COM source on _IRainbowComTransportEvent and forwards each to the
 * matching delegate set by the event provider. Unlike the IRainbowComTransportEvent sink, payloads
 * arrive as object values passed by ref rather than as a length and a byte. The provider sets one
 * delegate per instance, so the other callbacks do nothing.
 */
using System.Runtime.InteropServices;

namespace RAINBOWCOMHANDLERLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowComTransportEvent_SinkHelper : _IRainbowComTransportEvent
    {
        public _IRainbowComTransportEvent_StatusEventHandler m_StatusDelegate;

        public _IRainbowComTransportEvent_ReceiveReponseEventHandler m_ReceiveReponseDelegate;

        public _IRainbowComTransportEvent_ReceiveEventEventHandler m_ReceiveEventDelegate;

        public _IRainbowComTransportEvent_ReceiveRawEventHandler m_ReceiveRawDelegate;

        /// <summary>
        /// Cookie the provider stores after Advise and later passes to Unadvise; 0 before advising.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each callback is a no-op while its delegate is null, so a sink added for another event
        /// ignores this call.
        /// </summary>
        public void Status(int status)
        {
            if (this.m_StatusDelegate != null)
            {
                this.m_StatusDelegate(status);
            }
        }

        /// <summary>
        /// data is forwarded by ref, so if the handler assigns a new object to it, this method's
        /// caller sees that assignment.
        /// </summary>
        public void ReceiveReponse(int id, int code, ref object data)
        {
            if (this.m_ReceiveReponseDelegate != null)
            {
                this.m_ReceiveReponseDelegate(id, code, ref data);
            }
        }

        public void ReceiveEvent(int id, int code, ref object data)
        {
            if (this.m_ReceiveEventDelegate != null)
            {
                this.m_ReceiveEventDelegate(id, code, ref data);
            }
        }

        /// <summary>
        /// Both header and data are forwarded by ref, so reassignments by the handler flow back to
        /// the caller.
        /// </summary>
        public void ReceiveRaw(ref object header, ref object data)
        {
            if (this.m_ReceiveRawDelegate != null)
            {
                this.m_ReceiveRawDelegate(ref header, ref data);
            }
        }

        /// <summary>
        /// Internal, so only this assembly, such as the event provider, creates sinks; every
        /// delegate starts null.
        /// </summary>
        internal _IRainbowComTransportEvent_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StatusDelegate = null;
            this.m_ReceiveReponseDelegate = null;
            this.m_ReceiveEventDelegate = null;
            this.m_ReceiveRawDelegate = null;
        }
    }
}
