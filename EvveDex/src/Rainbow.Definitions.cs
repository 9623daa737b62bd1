/*
 * Declares shared enums and constants: data type codes, coverage kinds with alias names, kinds of
 * enumeration, and the separator characters, file names, name tokens and numbers the rest of the
 * program refers to. All of it is declarations, with no behaviour of its own.
 */
using System;

namespace EvveDex
{
    #region Enums

    /// <summary>
    /// Values follow declaration order from 0, so MDT_STR16 is 0 and MDT_WNDAY is 16; inserting a
    /// member shifts every value after it.
    /// </summary>
    public enum MDT_DATATYPES : byte
    {
        MDT_STR16,
        MDT_STR6,
        MDT_STR40,
        MDT_STR80,
        MDT_BOOL,
        MDT_WORD,
        MDT_WORD15,
        MDT_ACCESS,
        MDT_FLOAT,
        MDT_LONG,
        MDT_ULONG,
        MDT_INT,
        MDT_STR20,
        MDT_DOUBLE,
        MDT_TIME, // TimeSpan
        MDT_DATE, // DateTime
        MDT_WNDAY, // WNDay week day and hour
        /// <summary>
        /// These two sit at the top of the byte range, apart from the sequential codes.
        /// </summary>
        MDT_EMPTY = 0xFE,
        MDT_UNKNOWN = 0xFF
    }

    /// <summary>
    /// Several names share one value, so converting such a value to text may give any of its names.
    /// Only the four primary members carry a Description.
    /// </summary>
    public enum CovType : short
    {
        /// <summary>
        /// member set on changed value (std.)
        /// </summary>
        [System.ComponentModel.Description("RCOV_VALUE")]
        Value = 0,
        /// <summary>
        /// set every cycle
        /// </summary>
        [System.ComponentModel.Description("RCOV_FORCE")]
        Force = 1,
        /// <summary>
        /// no trend on this member
        /// </summary>
        [System.ComponentModel.Description("RCOV_NO")]
        No = 2,
        /// <summary>
        /// member set on changed value, second trend (force)
        /// </summary>
        [System.ComponentModel.Description("RCOV_VALUE2")]
        Value2 = 3,
        // The names the trend and archive panels use for the same values.
        Valid = Value,
        CovIncrement = Value,
        Cycle = Force,
        All = Force,
        None = No,
        CovAll = Value2
    }

    /// <summary>
    /// The short backing type lets Unknown be -1.
    /// </summary>
    public enum EnumType : short
    {
        Unknown = -1,
        Raw = 0,
        Dimension = 1,
        Enumeration = 2,
        Bitfield = 3,
    }

    #endregion

    #region Definitions

    public static class Definitions
    {
        /// <summary>
        /// ConfigurationSepChar and ItemSepChar are in Csv's default delimiter set, and BitSepChar
        /// is its default comment character. Csv.BuildLine therefore quotes any item holding them.
        /// </summary>
        public const char ConfigurationSepChar = '|';
        /// <summary>
        /// NoTime and NoItem hold the same text, so the text alone cannot tell them apart.
        /// </summary>
        public const string NoTime = "-";
        public const char ItemSepChar = ',';
        public const string NoItem = "-";
        public const char EnumSepChar = '*';
        public const char NameSeparator = '/';
        public const char NewLineSepChar = '\n';
        public const char BitSepChar = '#';
        public const char ObjectSepChar = ' ';

        public static class WatchPages
        {
            public const string ConfigFile = "WatchPages.xml";
            public const string OemConfigFile = "WatchPagesSystemOEM.xml";
            public const string SystemConfigFile = "WatchPagesSystem.xml";
            public const string SettingsFile = "WP_HMI.xml";
            public const string DefaultPageName = "Page";
            /// <summary>
            /// Expands to "%T - %N"; the tokens are declared further down, which constants allow.
            /// </summary>
            public const string DefaultItemTextName = InstanceNameToken + " - " + MemberNameToken;
            public const string DefaultPageTextName = InstanceNameToken;
            public const string DefaultTextName = InstanceNameToken;
        }

        /// <summary>
        /// DisplayNameToken and InstanceNameToken differ only in letter case, so a case-insensitive
        /// comparison would treat them as one.
        /// </summary>
        public const string DisplayNameToken = "%t";
        public const string InstanceNameToken = "%T";
        public const string MemberNameToken = "%N";

        // configuration files on agentside
        public const string MappingAgentLanguageFile = "GenericLang.csv";
        public const string MappingJsonFile = "GenericJSON.csv";
        public const string MappingCloudFile = "GenericCloud.csv";

        // Scheduler configuration file
        public const string SchedulersFile = "Schedulers.xml"; 
        public const string CalendarsFile = "Calendars.xml";

        public const string GlobalTextFileSystem = "SystemText.csv";
        public const string GlobalTextFileOem = "OemText.csv";
        public const string GlobalTextFileProject = "ProjectText.csv";

        public const string InvalidMappingChars = "<>&%$\"\'`´!#\\/§:.^°*+,;?";

        public const short MappingApplication = -1;
        public const short MappingCom1 = 16384;
        public const short MappingCom2 = 16385;
        public const int MappingFileVersion = 7;
        public const ushort WarningNoLanguage = 16384;
        public const float CovDefault = 0.1f;

        public const int HashCodeMultiplier = 397;
        public const string NullValue = "NULL";
    }

    #endregion
}
