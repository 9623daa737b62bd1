using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    // Summary:
    //     Klasse RainbowStateClass
    //     ProgId: RAINBOWAPPLICATIONSRV.State
    //     Description: Diese Klasse wird benötigt um die Applikation mit parametrierbaren
    //     Timeout bzw. warm booten zu starten bzw. zu stoppen (mit/ohne Protokoll). Im
    //     Stop-Modus verhält sich der zustand des Systems exakt wie nach einem Power-Up
    //     und im Protokoll wird dies auch vermerkt (RPU >= 02D789E1). Im Start-Modus wird
    //     die Applikation im warmen Modus gestartet, d.h. die Applikation startet ohne
    //     Power-Up Initialisierung (keine Protokollierung), wohingegen beim kalten Start
    //     im Protokoll "0001" (kalt) steht (RPU >= 02D789E1). Außerdem wird von der Klasse
    //     der gesamte Zustand der Applikation ausgewertet und angeboten. Dazu bietet die
    //     Klasse über eine Unterklasse z.B. an ob die Applikation läuft, die Logig geladen
    //     ist, die Checksumme, die konfigurierte EntryPoints, etc. Änderungen im Zustand
    //     der Applikation (z.B. geladen, läuft, gestoppt, ....) kann auf Anwendungsseite
    //     mit Events überwacht werden. Die Events ermöglichen eine asynchrone Programmierung
    //     ohne Polling.
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(_IRainbowStateEvents))]
    [Guid("8249A379-0C09-4B9A-BAFF-D8D4C57C58BA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowStateClass : IRainbowState2, RainbowState, _IRainbowStateEvents_Event
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public extern virtual void SetInterface([In] [MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);

        /// <summary>
        /// Stop leaves the target in the same state as after a power-up.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual void Stop();

        /// <summary>
        /// Warm defaults to true, so a plain Start() skips power-up initialization. Pass false for
        /// a cold start.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void Start([In] bool Warm = true);

        /// <summary>
        /// This only reports whether the server connection is active, not whether the application
        /// is running.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual bool IsComActive();

        /// <summary>
        /// The returned object holds only the state at the moment of the call. Call again, or use
        /// the Changed event, to see later changes.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual RainbowStateInfo GetInfo();

        /// <summary>
        /// Changed and Error events are raised only between StartWatchState and StopWatchState.
        /// Call StopWatchState before releasing the object so no events arrive after handlers are
        /// gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual void StartWatchState([In] int Timeout = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public extern virtual void StopWatchState();

        public virtual extern event _IRainbowStateEvents_ChangedEventHandler Changed;

        public virtual extern event _IRainbowStateEvents_ErrorEventHandler Error;
    }
}
