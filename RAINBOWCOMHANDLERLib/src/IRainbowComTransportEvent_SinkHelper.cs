/*
 * Receives calls from the COM source on the IRainbowComTransportEvent interface and forwards each
 * to the matching delegate stored by the event provider. The provider creates one instance per
 * added handler and sets just one of the four delegate fields, so three of the callbacks on any
 * such instance do nothing.
 */
using System.Runtime.InteropServices;

namespace RAINBOWCOMHANDLERLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IRainbowComTransportEvent_SinkHelper : IRainbowComTransportEvent
    {
        public IRainbowComTransportEvent_StatusEventHandler m_StatusDelegate;

        public IRainbowComTransportEvent_ReceiveReponseEventHandler m_ReceiveReponseDelegate;

        public IRainbowComTransportEvent_ReceiveEventEventHandler m_ReceiveEventDelegate;

        public IRainbowComTransportEvent_ReceiveRawEventHandler m_ReceiveRawDelegate;

        /// <summary>
        /// Cookie returned by Advise, which the provider stores here after advising and passes to
        /// Unadvise to detach this exact sink; 0 until then.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Each callback returns without effect when its delegate is null, which is how a sink
        /// advised for another event ignores this one.
        /// </summary>
        public void Status(int status)
        {
            if (this.m_StatusDelegate != null)
            {
                this.m_StatusDelegate(status);
            }
        }

        /// <summary>
        /// All four arguments go to the delegate as received; data is passed on by ref, so a write
        /// to it by the handler reaches this method's caller.
        /// </summary>
        public void ReceiveReponse(int id, int code, int length, ref byte data)
        {
            if (this.m_ReceiveReponseDelegate != null)
            {
                this.m_ReceiveReponseDelegate(id, code, length, ref data);
            }
        }

        public void ReceiveEvent(int id, int code, int length, ref byte data)
        {
            if (this.m_ReceiveEventDelegate != null)
            {
                this.m_ReceiveEventDelegate(id, code, length, ref data);
            }
        }

        public void ReceiveRaw(int headerLength, ref byte header, int dataLength, ref byte data)
        {
            if (this.m_ReceiveRawDelegate != null)
            {
                this.m_ReceiveRawDelegate(headerLength, ref header, dataLength, ref data);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the event provider, can create sinks;
        /// every delegate starts null.
        /// </summary>
        internal IRainbowComTransportEvent_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_StatusDelegate = null;
            this.m_ReceiveReponseDelegate = null;
            this.m_ReceiveEventDelegate = null;
            this.m_ReceiveRawDelegate = null;
        }
    }
}
