// Part of the stand-in for the controller's COM servers (see StandIn.cs): the application server
// (Interop.RAINBOWAPPLICATIONSRVLib): application state (start, stop, watch), loader (files into
// and out of the device) and change log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using RAINBOWAPPLICATIONSRVLib;

namespace ControllerStandIn
{
    /// <summary>RainbowStateClass: starts and stops the application; Changed and Error while watched.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class State : DeviceServer, IRainbowState2
    {
        private bool _watching;

        public State() : base(typeof(_IRainbowStateEvents))
        {
            Device.ApplicationChanged += OnApplicationChanged;
        }

        public void Start(bool Warm = true)
        {
            CheckOnline(false);
            Device.SetRunning(true, 0);
        }

        public void Stop()
        {
            CheckOnline(false);
            Device.SetRunning(false, 0);
        }

        public RainbowStateInfo GetInfo()
        {
            CheckOnline(false);
            return new StateInfo(Device.Running);
        }

        /// <summary>Reports the state at once and then each change, until StopWatchState.</summary>
        public void StartWatchState(int Timeout = 0)
        {
            DeviceState state = Online(false);
            if (state != DeviceState.Ok)
            {
                Raise<_IRainbowStateEvents>(s => s.Error((int)state, ControllerDevice.ErrorText((int)state)));
                return;
            }
            _watching = true;
            OnApplicationChanged();
        }

        public void StopWatchState()
        {
            _watching = false;
        }

        private void OnApplicationChanged()
        {
            if (_watching)
            {
                var info = new StateInfo(Device.Running);
                Raise<_IRainbowStateEvents>(s => s.Changed(info));
            }
        }

        public bool IsComActive() { throw new NotSupportedException(); }
    }

    /// <summary>RainbowStateInfo: the application state at the time it was asked for.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class StateInfo : RainbowStateInfo
    {
        public StateInfo(bool running)
        {
            IsRunning = running;
        }

        public bool IsRunning { get; private set; }

        public int get_EntryPointState(int Index = 0) { throw new NotSupportedException(); }
        public string get_EntryPointName(int Index = 0) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// RainbowLoaderClass: loads application (MSR), HMI and object handler (OBH) files and files of
    /// a persistent type into the device, erases them and uploads them. Loads and uploads run after
    /// the call returns (LoadProgress, LoadFinished) unless LoadCancel comes first.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class Loader : DeviceServer, IRainbowLoader4
    {
        private int _job;

        public Loader() : base(typeof(_IRainbowLoaderEvents))
        {
        }

        public void MSRErase()
        {
            Erase(f => f.Kind == "MSR");
        }

        public void HMIErase()
        {
            Erase(f => f.Kind == "HMI");
        }

        public void OBHErase()
        {
            Erase(f => f.Kind == "OBH");
        }

        public void FileErase(int PersistantType = 0)
        {
            Erase(f => f.Kind == "FILE" && f.PersistentType == PersistantType);
        }

        private void Erase(Func<DeviceFile, bool> which)
        {
            CheckOnline(false);
            lock (Device.Sync)
            {
                Device.Files.RemoveAll(f => which(f));
            }
        }

        public void LoadAll(string MSRfile, string HMIfile, string OBHfile, bool Async = true)
        {
            CheckOnline(false);
            var files = new[] { Tuple.Create("MSR", MSRfile), Tuple.Create("HMI", HMIfile), Tuple.Create("OBH", OBHfile) }
                .Where(f => !string.IsNullOrEmpty(f.Item2)).ToList();
            Run(Async, "ALL", () =>
            {
                for (int i = 0; i < files.Count; i++)
                {
                    Store(files[i].Item1, files[i].Item2, string.Empty, 0, 0);
                    int progress = (i + 1) * 100 / files.Count;
                    string kind = files[i].Item1;
                    Raise<_IRainbowLoaderEvents>(s => s.LoadProgress(progress, kind));
                }
                // Loading the application restarts nothing; the change log records the load.
                Device.Log(string.Empty, null, null, 8, 0);
            });
        }

        public void FileLoad(string File, string Guid = "", int Version = 0, int PersistantType = 0, bool Async = true)
        {
            CheckOnline(false);
            Run(Async, "File", () =>
            {
                Store("FILE", File, Guid, Version, PersistantType);
                Raise<_IRainbowLoaderEvents>(s => s.LoadProgress(100, "File"));
            });
        }

        /// <summary>Copies the device's file SrcFile (by name, else the last of the persistent type) to DstFile.</summary>
        public void Upload(string DstFile, string SrcFile = "", int PersistantType = -1, bool Async = true)
        {
            CheckOnline(false);
            Run(Async, "UPLOAD", () =>
            {
                DeviceFile file;
                lock (Device.Sync)
                {
                    file = Device.Files.LastOrDefault(f => !string.IsNullOrEmpty(SrcFile) && string.Equals(f.Name, SrcFile, StringComparison.OrdinalIgnoreCase))
                           ?? Device.Files.LastOrDefault(f => PersistantType >= 0 && f.PersistentType == PersistantType);
                }
                if (file == null)
                {
                    throw ControllerDevice.Error(DeviceState.FileNotFound);
                }
                System.IO.File.WriteAllBytes(DstFile, file.Content);
                Raise<_IRainbowLoaderEvents>(s => s.LoadProgress(100, "UPLOAD"));
            });
        }

        /// <summary>Whether the device holds a file that can be uploaded (one loaded with a persistent type).</summary>
        public bool HasUpload()
        {
            CheckOnline(false);
            lock (Device.Sync)
            {
                return Device.Files.Any(f => f.PersistentType > 0);
            }
        }

        public void LoadCancel()
        {
            _job++;
        }

        /// <summary>
        /// Stores a file in the device. A file given as "path|name" is stored under the name after
        /// the bar (the program names the file on the device so).
        /// </summary>
        private void Store(string kind, string given, string guid, int version, int persistentType)
        {
            string[] parts = (given ?? string.Empty).Split('|');
            string path = parts[0];
            if (!System.IO.File.Exists(path))
            {
                throw ControllerDevice.Error(DeviceState.FileNotFound);
            }
            var file = new DeviceFile
            {
                Kind = kind,
                Name = parts.Length > 1 && parts[1].Length > 0 ? parts[1] : Path.GetFileName(path),
                Guid = guid ?? string.Empty,
                Version = version,
                PersistentType = persistentType,
                Content = System.IO.File.ReadAllBytes(path),
                Loaded = Device.Clock
            };
            // A UCF file (a text header up to END, then the file) is kept as the file its header names.
            EvveDex.FileEx.UcfHeader ucf = EvveDex.FileEx.GetUcfHeader(path);
            if (!string.IsNullOrEmpty(ucf.File))
            {
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
                file.Name = EvveDex.FileEx.DecodeUcfFile(path, folder, ucf.Type);
                file.Content = System.IO.File.ReadAllBytes(Path.Combine(folder, file.Name));
                Directory.Delete(folder, true);
            }
            lock (Device.Sync)
            {
                Device.Files.RemoveAll(f => f.Kind == kind && (kind != "FILE" || (f.PersistentType == persistentType && string.Equals(f.Name, file.Name, StringComparison.OrdinalIgnoreCase))));
                Device.Files.Add(file);
            }
        }

        /// <summary>Runs a load job now or after the call; LoadFinished reports how it ended.</summary>
        private void Run(bool async, string kind, Action work)
        {
            int job = ++_job;
            Action run = () =>
            {
                int result = 0;
                string text = string.Empty;
                if (job != _job)
                {
                    result = (int)DeviceState.Cancelled;
                }
                else
                {
                    try
                    {
                        work();
                    }
                    catch (COMException ex)
                    {
                        result = ex.ErrorCode - ControllerDevice.HResult(DeviceState.Ok);
                        text = ex.Message;
                    }
                    catch (IOException ex)
                    {
                        result = (int)DeviceState.FileNotFound;
                        text = ex.Message;
                    }
                }
                if (result != 0 && text.Length == 0)
                {
                    text = ControllerDevice.ErrorText(result);
                }
                Raise<_IRainbowLoaderEvents>(s => s.LoadFinished(result, text, kind));
                if (!async && result != 0)
                {
                    throw new COMException(text, ControllerDevice.HResult((DeviceState)result));
                }
            };
            if (async)
            {
                Later(run);
            }
            else
            {
                run();
            }
        }

        public void MSRLoad(string Filename, bool Async = true) { throw new NotSupportedException(); }
        public void HMILoad(string Filename, bool Async = true) { throw new NotSupportedException(); }
        public void OBHLoad(string Filename, bool Async = true) { throw new NotSupportedException(); }
        public void EraseAll() { throw new NotSupportedException(); }
        public void LoadOsStart() { throw new NotSupportedException(); }
    }

    /// <summary>RainbowChangeLogClass: reads (ReadStarted, ReadProgress, ReadFinished) and erases the change log.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ChangeLog : DeviceServer, IRainbowChangeLog
    {
        private int _read;

        public ChangeLog() : base(typeof(_IRainbowChangeLogEvents))
        {
        }

        public void Read(string UUID)
        {
            DeviceState state = Online(false);
            if (state == DeviceState.Ok && !Device.Opens(UUID))
            {
                state = DeviceState.AccessDenied;
            }
            int read = ++_read;
            List<ChangeEntry> entries;
            lock (Device.Sync)
            {
                entries = state == DeviceState.Ok ? Device.ChangeLog.ToList() : new List<ChangeEntry>();
            }
            Later(() =>
            {
                Raise<_IRainbowChangeLogEvents>(s => s.ReadStarted(entries.Count));
                for (int i = 0; i < entries.Count && read == _read; i++)
                {
                    var entry = new ChangeLogEntry(entries[i]);
                    int index = i;
                    Raise<_IRainbowChangeLogEvents>(s => s.ReadProgress(entry, index));
                }
                DeviceState end = read != _read ? DeviceState.Cancelled : state;
                Raise<_IRainbowChangeLogEvents>(s => s.ReadFinished((int)end, end == DeviceState.Ok ? string.Empty : ControllerDevice.ErrorText((int)end)));
            });
        }

        /// <summary>Empties the change log, which then holds the erase itself; returns the state.</summary>
        public short Erase(string UUID)
        {
            DeviceState state = Online(false);
            if (state == DeviceState.Ok && !Device.Opens(UUID))
            {
                state = DeviceState.AccessDenied;
            }
            if (state == DeviceState.Ok)
            {
                lock (Device.Sync)
                {
                    Device.ChangeLog.Clear();
                    Device.Log(string.Empty, null, null, 2, 0);
                }
            }
            return (short)state;
        }

        public void Cancel()
        {
            _read++;
        }
    }

    /// <summary>RainbowChangeLogEntry: one entry of the device's change log.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ChangeLogEntry : RainbowChangeLogEntry
    {
        private readonly ChangeEntry _entry;

        public ChangeLogEntry(ChangeEntry entry)
        {
            _entry = entry;
        }

        public string ObjectId { get { return _entry.ObjectId; } }
        public DateTime Date { get { return _entry.Date; } }
        public object OldValue { get { return _entry.OldValue; } }
        public object NewValue { get { return _entry.NewValue; } }
        public int OldType { get { return ControllerDevice.ProgramType(VariantType(_entry.OldValue)); } }
        public int NewType { get { return ControllerDevice.ProgramType(VariantType(_entry.NewValue)); } }
        public RainbowChangeLogState_t State { get { return (RainbowChangeLogState_t)_entry.State; } }
        public int AccessLevel { get { return _entry.AccessLevel; } }

        /// <summary>The variant type (VT_*) of a value.</summary>
        internal static int VariantType(object value)
        {
            if (value == null) return 0;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Int16: return 2;
                case TypeCode.Int32: return 3;
                case TypeCode.Single: return 4;
                case TypeCode.Double: return 5;
                case TypeCode.DateTime: return 7;
                case TypeCode.String: return 8;
                case TypeCode.Boolean: return 11;
                case TypeCode.Byte: return 17;
                case TypeCode.UInt16: return 18;
                case TypeCode.UInt32: return 19;
                default: return 12;
            }
        }
    }
}
