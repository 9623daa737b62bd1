using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     Klasse RainbowLoaderClass
    //     ProgId: RAINBOWAPPLICATIONSRV.Loader
    //     Description: Diese Klasse wird benötigt um Programme oder Tasks in ein
    //     Online Target (FPGA, RPU, Kit VM) zu laden bzw. daraus zu entfernen. Außerdem
    //     kann sie Anwendungsprogrammen erlauben in einem Upload zu speichern bzw. das Laden
    //     von gespeicherten Daten ermöglicht (FILE).
    [ComImport]
    [ComSourceInterfaces(typeof(_IRainbowLoaderEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("07C19E47-7656-4DA0-8E0A-A600493643F4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowLoaderClass : IRainbowLoader4, RainbowLoader, _IRainbowLoaderEvents_Event, IRainbowLoaderApplication2
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        // Summary:
        //     Dieser Befehl löscht alle Daten in der OnlineModulSwitch (TIP plus und RIO)
        //     bzw. NC-FPGA (MC-PLUS).
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual void MSRErase();

        // Summary:
        //     Lädt die Module in die OnlineModulSwitch (TIP plus und RIO) bzw. NC-FPGA
        //     (MC-PLUS). Der Name der Datei wird angegeben, die Ladung erfolgt aber asynchron
        //     und muss von der Anwendung überwacht werden.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void MSRLoad([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

        // Summary:
        //     Dieser Befehl löscht alle Bibliotheken in der HMI Library.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual void HMIErase();

        // Summary:
        //     Lädt alle Bibliotheken in die HMI Library. Der Name der Datei wird angegeben,
        //     die Ladung erfolgt aber asynchron und muss von der Anwendung überwacht werden.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public extern virtual void HMILoad([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

        // Summary:
        //     Dieser Befehl löscht alle OBH Bibliotheken (nur TIP plus).
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual void OBHErase();

        // Summary:
        //     Lädt alle Binärdateien in die OBH-Bibliothek (nur TIP plus). Der Name der
        //     Datei wird angegeben, die Ladung erfolgt aber asynchron und muss von der Anwendung
        //     überwacht werden.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public extern virtual void OBHLoad([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool Async = true);

        // Summary:
        //     Mit diesem Befehl kann eine Ladung abgebrochen werden (RIO, TIP plus).
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual void LoadCancel();

        // Summary:
        //     Dieser Aufruf initiiert eine Löschung der gesamten USR Komponenten im Flash
        //     des Gerätes.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual void EraseAll();

        // Summary:
        //     Dieser Aufruf initiiert eine Ladung der gesamten USR Komponenten im Flash
        //     des Gerätes.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public extern virtual void LoadAll([In] [MarshalAs(UnmanagedType.BStr)] string MSRfile, [In] [MarshalAs(UnmanagedType.BStr)] string HMIfile, [In] [MarshalAs(UnmanagedType.BStr)] string OBHfile, [In] bool Async = true);

        // Summary:
        //     Dieser Aufruf erlaubt den Anwendungsstart im OS, falls in der Boot-Konfigurationsdatei
        //     der automatische Anwendungsstart deaktiviert wurde.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public extern virtual void LoadOsStart();

        // Summary:
        //     Dieser Aufruf initiiert das Hochladen einer Datei aus dem Gerät (Kit VM in
        //     diesem Falle aus der D:/ Partition). Im MC+ Modul und TIP plus werden die
        //     Daten im Upload-Puffer für eine endliche Zeit zum Download zur Verfügung gestellt
        //     (RPU >= 02D789E1). Hochgeladen werden normale Dateien wie auch das Log-File.
        //     In anderen Geräten können Uploads aus der Anwendung heraus (<see cref="P:RAINBOWAPPLICATIONSRVLib.RainbowLoader.PersistantName" />)
        //     oder via Rio Browser erzeugt werden.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public extern virtual void Upload([In] [MarshalAs(UnmanagedType.BStr)] string DstFile, [In] [MarshalAs(UnmanagedType.BStr)] string SrcFile = "", [In] int PersistantType = -1, [In] bool Async = true);

        // Summary:
        //     Diese Funktion dient zum Laden von beliebigen Dateien vom PC zum Target via
        //     Persistant Manager.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public extern virtual void FileLoad([In] [MarshalAs(UnmanagedType.BStr)] string File, [In] [MarshalAs(UnmanagedType.BStr)] string Guid = "", [In] int Version = 0, [In] int PersistantType = 0, [In] bool Async = true);

        // Summary:
        //     Diese Funktion dient zum Löschen von beliebigen Dateien. Standardmäßig ist
        //     keine Datei zum Löschen ausgewählt (RPU >= 02D789E1).
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public extern virtual void FileErase([In] int PersistantType = 0);

        // Summary:
        //     Diese Funktion dient zur Abfrage, ob ein Upload-Puffer im Gerät vorhanden
        //     ist.
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public extern virtual bool HasUpload();

        // Summary:
        //     Diese Funktion wird benötigt, damit der STEP 7-seitig geladene Ablauffähige
        //     Code im Modul ordnungsgemäß gestartet werden kann.
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AppInit();

        // Summary:
        //     Diese Funktion wird benötigt, um den von STEP 7 geladenen Application-Block
        //     (AppLoad) ins Target zu laden.Diese Methode kann solange aufgerufen werden,
        //     bis der der komplette Code geladen wurde (z.B. bei codeblöcken > 1024 Bytes).
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AppLoad([In] int Len, out byte Data);

        // Summary:
        //     Diese Funktion wird benötigt, damit der von STEP 7 geladene Ablauffähige Code
        //     ordnungsgemäß beendet werden kann.
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AppExit();

        // Summary:
        //     Diese Funktion Initialisiert das Runtime Interface im Gerät der HMI Display
        //     Files laden soll. Wird kein Dateiname angegeben werden alle bereits beim Gerät
        //     gespeicherten HME deinstalliert.
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AppInitUcf([In] [MarshalAs(UnmanagedType.BStr)] string File = "");

        public virtual extern event _IRainbowLoaderEvents_LoadProgressEventHandler LoadProgress;

        public virtual extern event _IRainbowLoaderEvents_LoadFinishedEventHandler LoadFinished;
    }
}
