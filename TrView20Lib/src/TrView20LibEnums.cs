namespace TrView20Lib
{
    // The type library's values of these enumerations are not in this project's sources. Each
    // enumeration holds the members the program uses, with values that keep the program's own
    // arithmetic on them (0-based scale and curve numbers, flags combined with |) intact. Where the
    // program names one value under two schemes, both names stand for the same value.

    public enum enumAngleValue
    {
        trtNoAngleAccent = 0,
        ROTATION_0d = 0,
    }

    /// <summary>
    /// The program lists these names without their three-letter prefix, leaving out the third
    /// (dotted), and stores the value.
    /// </summary>
    public enum enumCurveInterpolStyle
    {
        triLinear = 0,
        triStep = 1,
        triDotted = 2,
    }

    /// <summary>
    /// Curves are numbered 0 to 511.
    /// </summary>
    public enum enumCurveNumber
    {
    }

    public enum enumCurveRangeFillStyle
    {
    }

    public enum enumCustomScaleEvent
    {
    }

    public enum enumCustomTrendEvent
    {
        trncUserClick = 0,
    }

    public enum enumDataScaleType
    {
    }

    public enum enumLegendStyle
    {
        trtLegendYScale = 1,
        LEGEND_YK = 1,
        LEGEND_TIMESTAMP = 2,
    }

    public enum enumLineStyle
    {
    }

    public enum enumRulerStyle
    {
    }

    public enum enumScaleColumnNumber
    {
        trcLeftColumn = 0,
        X_SCALE_COLUMN_NO = 0,
    }

    public enum enumScaleCursor
    {
    }

    public enum enumScaleGroupNumber
    {
        trgNoGroup = 0,
        X_SCALE_GROUP_NO = 0,
    }

    public enum enumScaleRowNumber
    {
    }

    public enum enumScaleType
    {
        trtNumeric = 0,
        trtDateTime = 1,
        SCALE_DATETIME = 1,
    }

    /// <summary>
    /// -1 stands for no symbol.
    /// </summary>
    public enum enumSymbolNumber
    {
    }

    public enum enumTrendCursor
    {
    }

    public enum enumXScaleNumber
    {
        trnXScale0 = 0,
        X_SCALE_1 = 0,
    }

    /// <summary>
    /// The ten Y scales, 0 to 9.
    /// </summary>
    public enum enumYScaleNumber
    {
        trnYScale0 = 0,
        trnYScale1 = 1,
        trnYScale2 = 2,
        trnYScale3 = 3,
        trnYScale4 = 4,
        trnYScale5 = 5,
        trnYScale6 = 6,
        trnYScale7 = 7,
        trnYScale8 = 8,
        trnYScale9 = 9,
    }
}
