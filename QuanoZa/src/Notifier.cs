namespace QuanoZa
{
    /// <summary>
    /// A Message class that can be used to transfer messages with a browser or with settings or with treeview.
    /// </summary>
    public class BrowseToSettingsNotification
    {
        /// <summary>
        /// ENumeration for available actions
        /// </summary>
        public enum ActionEnum
        {
            /// <summary>
            /// None is the value set by the constructor, meaning no action has been requested yet.
            /// </summary>
            None = 0,
            Add, // Perform an Add 
            Edit, // Perform and Edit
            Remove, // Perform a Remove
        }

        /// <summary>
        /// Targetted action.
        /// </summary>
        public ActionEnum WhatToDo { get; set; }

        /// <summary>
        /// Parameter instance
        /// </summary>
        public ProjectFile.cParamUpAndDown Parameters;

        /// <summary>
        /// Klass and constructor instance creation
        /// </summary>
        public BrowseToSettingsNotification()
        {
            WhatToDo = ActionEnum.None;
            // Parameters is never null right after construction, so receivers can fill it without
            // a null check.
            Parameters = new ProjectFile.cParamUpAndDown();
        }
    }

    /// <summary>
    /// A Message class that can be used to transfer messages with a settings or devices or treeview.
    /// </summary>
    public class SettingsToBrowserNotification
    {
        /// <summary>
        /// ENumeration for available actions
        /// </summary>
        public enum ActionEnum
        {
            None = 0,
            TargetTypeChange,
        }

        /// <summary>
        /// Targetted action.
        /// </summary>
        public ActionEnum WhatToDo { get; set; }

        public int TargetType;

        public SettingsToBrowserNotification()
        {
            // TargetType keeps its default 0 until the sender sets it.
            WhatToDo = ActionEnum.None;
        }
    }
}
