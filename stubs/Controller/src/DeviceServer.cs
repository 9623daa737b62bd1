// Part of the stand-in for the controller's COM servers (see StandIn.cs).
// Base of the servers that are bound to a communication object with SetInterface and reach the
// device through it.
using System;
using System.Runtime.InteropServices;

namespace ControllerStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public abstract class DeviceServer : ComStandIn
    {
        protected DeviceServer(params Type[] eventInterfaces) : base(eventInterfaces)
        {
        }

        /// <summary>The communication object set with SetInterface; null when none is set.</summary>
        protected Communication Com { get; private set; }

        public void SetInterface(object ComSrv, int Target = 0)
        {
            // A COM wrapper handed in arrives as the managed stand-in itself.
            if (ComSrv != null && !(ComSrv is Communication))
            {
                throw new COMException("The interface is not a communication object.", unchecked((int)0x80004002));
            }
            Com = (Communication)ComSrv;
        }

        /// <summary>State of an online access through the bound communication object.</summary>
        protected DeviceState Online(bool needsApplication)
        {
            if (Com == null || !Com.Connected)
            {
                return DeviceState.NotConnected;
            }
            return Device.Online(needsApplication);
        }

        /// <summary>Throws the server's COM error unless the device can be reached.</summary>
        protected void CheckOnline(bool needsApplication)
        {
            DeviceState state = Online(needsApplication);
            if (state != DeviceState.Ok)
            {
                throw ControllerDevice.Error(state);
            }
        }
    }
}
