/*
 * Event data carrying one integer connection state, settable after construction.
 */
namespace QuanoZa
{
    using System;

    public class ConnectionEventArgs : EventArgs
    {
        public int ConnectionState { get; set; }

        public ConnectionEventArgs()
        { }
    }
}
