/*
 * Sink advised on the COM source for _IRainbowComConfigurationEvents; each of its two callbacks
 * forwards its arguments to the delegate the event provider set, and does nothing when that
 * delegate is null.
 */
using System.Runtime.InteropServices;

namespace RAINBOWCOMHANDLERLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IRainbowComConfigurationEvents_SinkHelper : _IRainbowComConfigurationEvents
    {
        public _IRainbowComConfigurationEvents_ConnectionEventHandler m_ConnectionDelegate;

        public _IRainbowComConfigurationEvents_ConnectionStatusEventHandler m_ConnectionStatusDelegate;

        /// <summary>
        /// Set by the provider from Advise and passed back to Unadvise on removal; 0 until advised.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The provider sets one delegate per instance, so one of these two methods is always a
        /// no-op.
        /// </summary>
        public void Connection(bool connected)
        {
            if (this.m_ConnectionDelegate != null)
            {
                this.m_ConnectionDelegate(connected);
            }
        }

        public void ConnectionStatus(int status, string message)
        {
            if (this.m_ConnectionStatusDelegate != null)
            {
                this.m_ConnectionStatusDelegate(status, message);
            }
        }


        internal _IRainbowComConfigurationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ConnectionDelegate = null;
            this.m_ConnectionStatusDelegate = null;
        }
    }
}
