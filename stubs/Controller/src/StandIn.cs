// Stand-in for the controller device and the COM servers that talk to it (the communication,
// logging, file IO, USB, application, object handler and EvveDex manager servers of
// Interop.RAINBOW*Lib and Interop.EVVEDEXMANAGERSRVLib, and the late-bound configuration servers
// of RainbowConfig). They do not run here: each coclass the program creates is registered with
// Mono's COM creation so that the program's unchanged `new XClass()` returns a COM wrapper over a
// managed stand-in, and every stand-in answers from the one simulated device (Device.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ControllerStandIn
{
    public static class StandIn
    {
        /// <summary>AppDomain data name under which the launcher hands the data file on.</summary>
        public const string DataFileKey = "ControllerStandIn.DataFile";

        /// <summary>Each coclass the program creates, with the stand-in made for each creation.</summary>
        private static readonly Dictionary<Type, Func<object>> Classes = new Dictionary<Type, Func<object>>
        {
            { typeof(RAINBOWUTILITYSRVLib.RainbowLoggingClass), () => new Logging() },
            { typeof(RAINBOWUTILITYSRVLib.RainbowFileIOClass), () => new FileIO() },
            { typeof(RAINBOWUTILITYSRVLib.RainbowConfigClass), () => new Config() },
            { typeof(RAINBOWUSBSRVLib.RainbowUSBClass), () => new Usb() },
            { typeof(RAINBOWCOMHANDLERLib.RainbowCommunicationClass), () => new Communication() },
            { typeof(RAINBOWAPPLICATIONSRVLib.RainbowStateClass), () => new State() },
            { typeof(RAINBOWAPPLICATIONSRVLib.RainbowLoaderClass), () => new Loader() },
            { typeof(RAINBOWAPPLICATIONSRVLib.RainbowChangeLogClass), () => new ChangeLog() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowObjectHandlerClass), () => new ObjectHandler() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowInformationClass), () => new Information() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowAlarmClass), () => new Alarm() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveClass), () => new Archive() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowArchiveMultipleClass), () => new ArchiveMultiple() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowCOVClass), () => new Cov() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.RainbowFileCacheClass), () => new FileCache() },
            { typeof(RAINBOWOBJECTHANDLERSRVLib.EvveDexClass), () => new EvveDexData() },
            { typeof(EVVEDEXMANAGERSRVLib.RainbowHMIClass), () => new Hmi() },
            { typeof(EVVEDEXMANAGERSRVLib.RainbowLanguageClass), () => new Language() },
            { typeof(EVVEDEXMANAGERSRVLib.RainbowObjectHandlerClass), () => new DocumentationHandler() },
        };

        /// <summary>
        /// Loads the device (from dataFile, else CONTROLLER_DATA, else Controller.xml beside this
        /// assembly) and registers every stand-in class with Mono's COM creation, so that each
        /// `new XClass()` of this AppDomain makes a new stand-in. Callable from tests.
        /// </summary>
        public static void Register(string dataFile = null)
        {
            ControllerDevice.Load(string.IsNullOrEmpty(dataFile) ? ControllerDevice.DefaultFile : dataFile);
            // Mono keeps its object-creation callbacks in this private table, keyed by the coclass,
            // and asks it before any COM activation.
            var table = (Hashtable)typeof(ExtensibleClassFactory)
                .GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static)
                .GetValue(null);
            lock (table.SyncRoot)
            {
                foreach (KeyValuePair<Type, Func<object>> pair in Classes)
                {
                    Func<object> create = pair.Value;
                    table[pair.Key] = (ObjectCreationDelegate)(outer => Marshal.GetIUnknownForObject(create()));
                }
            }
        }

        /// <summary>Register with the data file the launcher put into this AppDomain's data.</summary>
        public static void RegisterFromDomainData()
        {
            Register(AppDomain.CurrentDomain.GetData(DataFileKey) as string);
        }

        /// <summary>
        /// The component installer's part: the VVS component version the program checks at start
        /// (HKLM\Software\Rainbow\Components\VVS, default value).
        /// </summary>
        public static void WriteComponentKey()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Rainbow\Components\VVS"))
            {
                key.SetValue(string.Empty, "VVS11");
            }
        }
    }
}
