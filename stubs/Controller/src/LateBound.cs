// Part of the stand-in for the controller's COM servers (see StandIn.cs): the late-bound servers
// RainbowConfig's ComConfig creates with Interaction.CreateObject (TAPI modems, Konnex IP adapters,
// LON interfaces), answered from the host section of the device data. Mono's CreateObject makes
// the class whose ProgId matches from the assemblies in the program's folder; its late binder
// calls them by name. (RainbowUtilitySrv.RainbowConfig and RainbowUsbSrv.RainbowUSB are Config
// and Usb in Utility.cs.)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace ControllerStandIn
{
    /// <summary>RainbowUtilitySrv.RainbowTAPI: the host's modems.</summary>
    [ComVisible(true), ProgId("RainbowUtilitySrv.RainbowTAPI")]
    public sealed class Tapi
    {
        /// <summary>Each modem as "name|id" (Refresh asks for a new enumeration; the list is always read anew).</summary>
        public object[] EnumModems(bool Refresh)
        {
            return ControllerDevice.Current.Modems.Select(m => (object)(m.Key + "|" + m.Value.ToString(CultureInfo.InvariantCulture))).ToArray();
        }
    }

    /// <summary>RainbowKonnexSrv.RainbowKonnexDeviceConfigurationIP: KNXnet/IP search on the host's adapters.</summary>
    [ComVisible(true), ProgId("RainbowKonnexSrv.RainbowKonnexDeviceConfigurationIP")]
    public sealed class KonnexDeviceConfigurationIP
    {
        private bool _started;

        public void Start()
        {
            _started = true;
        }

        /// <summary>One found device per local adapter the device data lists; the search needs Start.</summary>
        public object SearchDevices()
        {
            if (!_started)
            {
                throw new COMException("The search is not started.", unchecked((int)0x80004005));
            }
            return ControllerDevice.Current.IpAddresses.Select(a => new KonnexDevice(a)).ToList();
        }

        public void Stop()
        {
            _started = false;
        }
    }

    /// <summary>A device found by the Konnex search, with the local address it answered on.</summary>
    [ComVisible(true)]
    public sealed class KonnexDevice
    {
        public KonnexDevice(string ipAddressLocal)
        {
            IpAddressLocal = ipAddressLocal;
        }

        public string IpAddressLocal { get; private set; }
    }

    /// <summary>RainbowLonSrv.RainbowLon: the host's LON interfaces.</summary>
    [ComVisible(true), ProgId("RainbowLonSrv.RainbowLon")]
    public sealed class Lon
    {
        public string QueryInterfaces()
        {
            return string.Join(";", ControllerDevice.Current.LonInterfaces);
        }
    }
}
