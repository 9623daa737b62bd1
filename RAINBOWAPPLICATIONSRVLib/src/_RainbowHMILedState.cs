/*
 * LED states for the HMI.
 */
using System.Runtime.InteropServices;
namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// HMILED_INVALID is -1, so the rest count up from 0: OFF is 0, ON 1, FLASH1 2 and FLASH2 3.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum _RainbowHMILedState
    {
        HMILED_INVALID = -1,
        HMILED_OFF,
        HMILED_ON,
        HMILED_FLASH1,
        HMILED_FLASH2
    }
}
