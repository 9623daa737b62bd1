/*
 * Kinds of change-log records, numbered from 0 by C# defaults.
 */
namespace RAINBOWAPPLICATIONSRVLib
{
    /// <summary>
    /// Values are positional, so ChangeLogStateFail is 5 and ChangeLogStateParameterRestore is 10;
    /// inserting a member shifts every later value.
    /// </summary>
    public enum _RainbowChangeLogState
    {
        ChangeLogStateNone,
        ChangeLogStateValue,
        ChangeLogStateErased,
        ChangeLogStateApplicationStart,
        ChangeLogStateApplicationStop,
        ChangeLogStateFail,
        ChangeLogStateTimeChanged,
        ChangeLogStateBspLoad,
        ChangeLogStateApplicationLoad,
        ChangeLogStateParameterSave,
        ChangeLogStateParameterRestore
    }
}
