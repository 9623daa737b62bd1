// Part of the stand-in for the controller's COM servers (see StandIn.cs): the communication
// server (Interop.RAINBOWCOMHANDLERLib, RainbowCommunicationClass). Connect reaches the simulated
// device when the interface type and parameter name it: USB by its device id, TCP by its host and
// port, a serial port the host has, or a modem the host has; the device's password, when it has
// one, must follow as the last field. Events: Connection and ConnectionStatus.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using RAINBOWCOMHANDLERLib;

namespace ControllerStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Communication : ComStandIn, IRainbowComConfiguration2, IRainbowComTransport2
    {
        /// <summary>ConnectionStatus values, as the program's connection states count them.</summary>
        private const int StatusNone = 0, StatusRequest = 1, StatusEstablished = 2;

        public Communication() : base(typeof(_IRainbowComConfigurationEvents))
        {
            InterfaceType = string.Empty;
            InterfaceParameter = string.Empty;
        }

        public string InterfaceType { get; set; }

        public int TargetType { get; set; }

        public string InterfaceParameter { get; set; }

        internal bool Connected { get; private set; }

        public void Connect(bool Async = true)
        {
            if (Connected)
            {
                return;
            }
            string reason = Reach();
            if (reason == null)
            {
                Connected = true;
                lock (Device.Sync)
                {
                    Device.Connections++;
                }
                // A target type of 0 is learned from the device.
                TargetType = Device.TargetType;
            }
            Raise<_IRainbowComConfigurationEvents>(s => s.ConnectionStatus(StatusRequest, "request is running"));
            if (reason == null)
            {
                Raise<_IRainbowComConfigurationEvents>(s => s.Connection(true));
                Raise<_IRainbowComConfigurationEvents>(s => s.ConnectionStatus(StatusEstablished, "established"));
            }
            else
            {
                Raise<_IRainbowComConfigurationEvents>(s => s.ConnectionStatus(StatusNone, reason));
                Raise<_IRainbowComConfigurationEvents>(s => s.Connection(false));
                if (!Async)
                {
                    throw new COMException(reason, ControllerDevice.HResult(DeviceState.NotConnected));
                }
            }
        }

        /// <summary>Null when the settings reach the device, else why they do not.</summary>
        private string Reach()
        {
            string type = InterfaceType ?? string.Empty;
            string[] fields = (InterfaceParameter ?? string.Empty).Split(',').Select(f => f.Trim()).ToArray();
            ControllerDevice device = Device;
            string password = device.Password;
            int used;
            if (string.Equals(type, "USB", StringComparison.OrdinalIgnoreCase))
            {
                if (string.IsNullOrEmpty(device.UsbDeviceId) || !string.Equals(fields[0], device.UsbDeviceId, StringComparison.OrdinalIgnoreCase))
                {
                    return "USB device '" + fields[0] + "' not found";
                }
                used = 1;
            }
            else if (string.Equals(type, "TCP", StringComparison.OrdinalIgnoreCase))
            {
                int port;
                if (!string.Equals(fields[0], device.TcpHost, StringComparison.OrdinalIgnoreCase)
                    || fields.Length < 2 || !int.TryParse(fields[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out port) || port != device.TcpPort)
                {
                    return "no controller answers at " + string.Join(":", fields.Take(2));
                }
                used = 2;
            }
            else if (type.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                int number;
                if (!int.TryParse(type.Substring(3), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) || device.SerialPorts.All(p => p.Value != number))
                {
                    return "serial port " + type + " not available";
                }
                used = fields.Length;
                password = null;
            }
            else if (device.Modems.Any(m => type.StartsWith(m.Key + ",", StringComparison.OrdinalIgnoreCase)))
            {
                if (string.IsNullOrEmpty(fields[0]))
                {
                    return "no number to dial";
                }
                used = fields.Length;
                password = null;
            }
            else
            {
                return "interface type '" + type + "' does not reach the controller";
            }
            if (TargetType != 0 && TargetType != device.TargetType)
            {
                return "the controller is not of target type " + TargetType.ToString(CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(password) && (fields.Length <= used || fields[used] != password))
            {
                return "authentication failed";
            }
            return null;
        }

        public void Disconnect(bool Force = true)
        {
            if (!Connected)
            {
                return;
            }
            Connected = false;
            lock (Device.Sync)
            {
                Device.Connections--;
            }
            Raise<_IRainbowComConfigurationEvents>(s => s.Connection(false));
            Raise<_IRainbowComConfigurationEvents>(s => s.ConnectionStatus(StatusNone, "no connection"));
        }

        public bool IsConnected()
        {
            return Connected;
        }

        /// <summary>Cancels what runs on the connection: the servers bound to it stop their jobs.</summary>
        public void Cancel()
        {
            Cancelled?.Invoke();
        }

        /// <summary>Raised by Cancel for the servers bound to this connection.</summary>
        internal event Action Cancelled;

        public void Disconnect2(bool Async = true, bool Force = true) { throw new NotSupportedException(); }
        public int GetMaxSendData() { throw new NotSupportedException(); }
        public int SendDataAck(int Subsystem, int Request, int SndDatalen, ref byte SndData, int RcvDatalen, out byte RcvData, int Timeout = 0) { throw new NotSupportedException(); }
        public void SendDataNoAck(int Subsystem, int Request, int Datalen, ref byte Data) { throw new NotSupportedException(); }
        public void SendDataRaw(int Infolen, ref byte Info, int Datalen, ref byte Data) { throw new NotSupportedException(); }
        public int SendDataAckEx(int Subsystem, int Request, int SndDatalen, ref byte SndData, int RcvDatalen, out byte RcvData, ref int Par1, ref int Par2, int Timeout = 0) { throw new NotSupportedException(); }
    }
}
