using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

#region ENUMS

namespace QuanoZa
{
    #region Enum for Com
    /// <summary>
    /// Each value is a single bit, so values combine. For example, Factory | Oem = 0x06.
    /// </summary>
    [Flags]
    public enum ParameterInfoStatus
    {
        Application = 0x01,
        Factory = 0x02,
        Oem = 0x04,
        AllMembers = 0x08,
        Partial = 0x10
    }

    /// <summary>
    /// Each filter is a single bit in the upper 16 bits. For example, TrendAndArchive |
    /// CalendarAndScheduler = 0x00030000.
    /// </summary>
    [Flags]
    public enum ParameterInfoRestoreFilterStatus : uint
    {
        [Description("archive objects")]
        TrendAndArchive = 0x00010000,
        [Description("scheduler objects")]
        CalendarAndScheduler = 0x00020000,
        [Description("aoCOM card objects")]
        AcComCardObject = 0x00040000
    }

    public enum ParameterUpAndDownloadVersion
    {
        /// <summary>
        /// None is -1, so the default value 0 means Normal, not "no version".
        /// </summary>
        None = -1,
        Normal,
        Image,
        ChangeLog
    }
    #endregion
}
#endregion

#region ArchiveTrend

namespace QuanoZa
{
    /// <summary>
    /// Event codes start at 128. 0 means no event.
    /// </summary>
    public enum ArchiveValueStateEnum : short
    {
        LogNONE = 0,
        [Description("Trend Created")] LogNEW = 128,
        [Description("Trend Started")] LogSTART = 129,
        [Description("Trend Stopped")] LogSTOP = 130,
        [Description("Trend Erased")] LogERASED = 131,
        [Description("Application Start")] LogPOWERON = 132,
        [Description("Application Stop")] LogPOWERFAIL = 133,
        [Description("Reconfiguration")] LogRECONFIG = 134,
        [Description("Invalid")] LogFAIL = 135,
        [Description("Time Changed")] LogTIME_CHANGED = 136,
        [Description("Erased On Stop")] LogTIME_ERASESTOP = 137,
        [Description("Schedule Execution")] ScheduleExecutionMode = 138,
        [Description("Access Time")] AccessTime = 139
    };

    /// <summary>
    /// Execution mode carried in the top byte of a ScheduleExecutionMode value.
    /// </summary>
    public enum ScheduleExecutionModeEnum
    {
        ScheduledStart = 0,
        ManualStart = 1,
        Command = 2,
        EmergencyStop = 3
    };

    public enum ArchiveValueTypeEnum : short
    {
        TT_UNKNOWN = 0,
        TT_VALUE = 1,
        TT_STATE = 2
    };
}

#endregion
#region Shell32

namespace QuanoZa
{
    /// <summary>
    /// Sequential layout with fixed string sizes. 260 is the Windows MAX_PATH length, and
    /// CharSet.Auto marshals as Unicode on NT-based Windows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ShFileInfo
    {
        // ReSharper disable once InconsistentNaming
        public IntPtr hIcon;
        public Int32 iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        // ReSharper disable once StringLiteralTypo
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        // ReSharper disable once StringLiteralTypo
        public string szTypeName;
    }

    [Flags]
    public enum Shgfi : uint
    {
        SHGFI_ICON = 0x000000100,     // get icon
        SHGFI_DISPLAYNAME = 0x000000200,     // get display name
        SHGFI_TYPENAME = 0x000000400,     // get type name
        SHGFI_ATTRIBUTES = 0x000000800,     // get attributes
        SHGFI_ICONLOCATION = 0x000001000,     // get icon location
        SHGFI_EXETYPE = 0x000002000,     // return exe type
        SHGFI_SYSICONINDEX = 0x000004000,     // get system icon index
        SHGFI_LINKOVERLAY = 0x000008000,     // put a link overlay on icon
        SHGFI_SELECTED = 0x000010000,     // show icon in selected state
        SHGFI_ATTR_SPECIFIED = 0x000020000,     // get only specified attributes
        /// <summary>
        /// LARGEICON is 0, so testing for it with a bit mask is always true. Large is implied
        /// whenever SMALLICON is not set.
        /// </summary>
        SHGFI_LARGEICON = 0x000000000,     // get large icon
        SHGFI_SMALLICON = 0x000000001,     // get small icon
        SHGFI_OPENICON = 0x000000002,     // get open icon
        SHGFI_SHELLICONSIZE = 0x000000004,     // get shell size icon
        SHGFI_PIDL = 0x000000008,     // pszPath is a pidl
        SHGFI_USEFILEATTRIBUTES = 0x000000010,     // use passed dwFileAttribute
        SHGFI_ADDOVERLAYS = 0x000000020,     // apply the appropriate overlays
        SHGFI_OVERLAYINDEX = 0x000000040      // Get the index of the overlay
    }
}

#endregion

#region Widget

namespace QuanoZa
{
    /// <summary>
    /// Status of trends (free/recording/stopped/erased/full)
    /// </summary>
    public enum ArchiveTrendObjectStateEnum : short
    {
        /// <summary>
        /// Running is 1, and the following members continue as Stop = 2, Erased = 3, Full = 4.
        /// </summary>
        Free = 0,
        Running = 1,
        Stop,
        Erased,
        Full
    };

    /// <summary>
    /// Update method of trend objects (cov/cycle)
    /// </summary>
    public enum ArchiveUpdateMethodEnum : int
    {
        Cov,
        Cycle
    }

    public enum TrendValueState : short
    {
        TVS_Value = 0,
        TVS_Start,
        TVS_Stop
    }

    public enum ArchiveBufferUpdateMethodEnum : int
    {
        RingBuffer,
        StopWhenFull
    };

    internal enum ArchiveMultipleState : int
    {
        Invalid = 0x00,
        Stop = 0x01,
        Ready = 0x02,
        Running = 0x03,
        FlashError = 0x04,
        ReConfig = 0x05,
        /// <summary>
        /// FirstRun (0xFF) lies outside the 0x00–0x05 range of the other states.
        /// </summary>
        FirstRun = 0xFF
    }

    public enum ArchiveMultipleUpdateMethod : int
    {
        Trigger = 0,
        Cycle = 1,
    }
}
#endregion

namespace QuanoZa
{
    #region AlarmEvent

    public enum ChangeLogStatus
    {
        Succeeded,
        Cancelled,
        Error
    }

    #endregion

    #region Log

    /// <summary>
    /// Log level info.
    /// </summary>
    public enum LogLevel
    {
        None = 0, //Nothing
        Debug,    //All low-level messages
        Info,     //More general messages describe progress
        Warn,     //Potentially harmful situations
        Error,    //Error messages
        Fatal,    //Very severe error events that will presumably lead the application to abort
        Warning = Warn,  //Same level as Warn
        Default = Debug  //The level WriteLog uses when none is given
    }

    /// <summary>
    /// Connection states held in Project._conState (an int): -1 while a connection is requested,
    /// 0 without connection, 1 when connected.
    /// </summary>
    public static class ScopeConnectionStates
    {
        public const int Cancel = -1;
        public const int Disconnected = 0;
        public const int Connected = 1;
    }

    /// <summary>
    /// Application states held in Project._appRun (an int), as EvalAppState takes them.
    /// </summary>
    public static class ScopeApplicationStates
    {
        public const int StateUnknown = -1;
        public const int Stop = 0;
        public const int Run = 1;
    }

    /// <summary>
    /// Mode of the application on the target; Inactive is not running.
    /// </summary>
    public enum RainbowMode
    {
        Inactive = 0
    }

    #endregion

    #region Compress

    /// <summary>
    /// Select archive file format
    /// </summary>
    public enum CompressFormatEnum : int
    {
        Zip,
        Gzip
    }

    #endregion

    public enum EngUnit : int
    {

        /// <summary>
        /// None (-1) is separate from Default (0), which is the value of a field that was never
        /// set.
        /// </summary>
        None = -1,
        Default = 0,
        Enable,
        Metric,
        Imperial
    }

    /// <summary>
    /// The numbers are explicit, so reordering members does not change the value each name stands
    /// for.
    /// </summary>
    [Serializable]
    public enum RainbowObjectTypeEnum
    {
        STR16 = 0,
        STR6 = 1,
        STR40 = 2,
        STR80 = 3,
        BOOL = 4,
        WORD = 5,
        WORD15 = 6,
        ACCESS = 7,
        FLOAT = 8,
        LONG = 9,
        ULONG = 10,
        INT = 11,
        STR20 = 12
    }

    /// <summary>
    /// Kind of location in project: System files, project files or app files like Oem Recipe
    /// </summary>
    enum LocationType
    {
        Project = 0,
        Oem = 1,
        System = 2
    }

    /// <summary>
    /// Object type of an emptied archive datapoint slot (the one DeleteEmpty removes)
    /// </summary>
    static class MemberTypeEnum
    {
        public const ushort EMPTY = UInt16.MaxValue;
    }

    /// <summary>
    /// Member id of a datapoint slot without member
    /// </summary>
    static class MemberEnum
    {
        public const ushort NOT_SET = UInt16.MaxValue;
    }
}
