// Part of the stand-in for the controller's COM servers (see StandIn.cs).
// Base of the stand-in classes that raise events: the interop's event providers find a connection
// point by the event interface's IID and Advise their sink helper on it; the stand-in calls the
// advised sinks. Events reach the sinks through the synchronization context the stand-in was made
// in (the UI thread under WinForms), after the call that caused them has returned, as events of
// the real servers do; without such a context they are delivered at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace ControllerStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public abstract class ComStandIn : IConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> _points = new Dictionary<Guid, ConnectionPoint>();
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        protected ComStandIn(params Type[] eventInterfaces)
        {
            foreach (Type itf in eventInterfaces)
            {
                _points[itf.GUID] = new ConnectionPoint();
            }
        }

        /// <summary>The one simulated device all stand-ins talk to.</summary>
        protected static ControllerDevice Device
        {
            get { return ControllerDevice.Current; }
        }

        /// <summary>
        /// Runs an asynchronous job of the server: after the current call has returned, through the
        /// synchronization context (or at once without one).
        /// </summary>
        protected void Later(Action job)
        {
            if (_context != null)
            {
                _context.Post(state => job(), null);
            }
            else
            {
                job();
            }
        }

        /// <summary>Calls every sink advised for the event interface T.</summary>
        protected void Raise<T>(Action<T> call) where T : class
        {
            ConnectionPoint point;
            if (!_points.TryGetValue(typeof(T).GUID, out point))
            {
                return;
            }
            SendOrPostCallback deliver = state =>
            {
                foreach (T sink in point.Sinks.OfType<T>())
                {
                    call(sink);
                }
            };
            if (_context != null)
            {
                _context.Post(deliver, null);
            }
            else
            {
                deliver(null);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ConnectionPoint point;
            if (!_points.TryGetValue(riid, out point))
            {
                // CONNECT_E_NOCONNECTION
                throw new COMException("No connection point for " + riid.ToString("B") + ".", unchecked((int)0x80040200));
            }
            // Handed back as a COM wrapper, so the provider's ReleaseComObject on it works.
            ppCP = (IConnectionPoint)ComObjects.Wrap(point);
        }
    }

    /// <summary>One event interface's connection point: the sinks advised on it, by cookie.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ConnectionPoint : IConnectionPoint
    {
        private readonly Dictionary<int, object> _sinks = new Dictionary<int, object>();
        private int _next = 1;

        internal object[] Sinks
        {
            get { lock (_sinks) { return _sinks.Values.ToArray(); } }
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (_sinks)
            {
                pdwCookie = _next++;
                _sinks[pdwCookie] = pUnkSink;
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (_sinks)
            {
                if (!_sinks.Remove(dwCookie))
                {
                    // CONNECT_E_NOCONNECTION
                    throw new COMException("Unknown connection cookie.", unchecked((int)0x80040200));
                }
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotSupportedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }
    }
}
