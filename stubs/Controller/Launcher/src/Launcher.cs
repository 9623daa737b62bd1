// Launcher of the program with the stand-in for the controller and its COM servers
// (ControllerStandIn). It does what the component installer and the COM runtime do on the
// program's machine: writes the VVS component version the program checks, then runs the program's
// own QuanoZa.exe (beside this launcher) with the given arguments, in the same process, in an
// AppDomain where every coclass the program creates is registered with Mono's COM creation.
// It never writes the full-mode licence key: the program starts in light mode.
//
//   mono QuanoZaLauncher.exe [controller=<device data file>] [program arguments...]
using System;
using System.Collections.Generic;
using System.IO;

namespace ControllerStandIn
{
    internal static class Launcher
    {
        private const string DataArgument = "controller=";

        [STAThread]
        private static int Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string program = Path.Combine(folder, "QuanoZa.exe");
            string dataFile = null;
            var programArgs = new List<string>();
            foreach (string arg in args)
            {
                if (arg.StartsWith(DataArgument, StringComparison.OrdinalIgnoreCase))
                {
                    dataFile = Path.GetFullPath(arg.Substring(DataArgument.Length));
                }
                else
                {
                    programArgs.Add(arg);
                }
            }

            StandIn.WriteComponentKey();

            // The program runs as the entry assembly of its own AppDomain, with its own
            // configuration file, as when it is started by itself.
            var setup = new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = program + ".config" };
            AppDomain domain = AppDomain.CreateDomain("QuanoZa", null, setup);
            domain.SetData(StandIn.DataFileKey, dataFile);
            domain.DoCallBack(StandIn.RegisterFromDomainData);
            return domain.ExecuteAssembly(program, programArgs.ToArray());
        }
    }
}
