/*
 * Wraps an ActiveX trend chart (axTrend) in a WinForms user control with a toolbar, and moves
 * curve, y-scale and x-scale settings between the chart and database records reached through
 * DbConnection and Configuration. The Update methods read records and push them into the chart,
 * while Save and the CurveChanged and YScaleChanged handlers read chart state back into records.
 * Methods that touch many chart properties first set LockUpdate to true, so the chart is not
 * redrawn after every property. Most of them then restore the previous value, but the capture and
 * delete methods set it to false. The host talks to the control through events: ControlInformation
 * reports toolbar actions and also returns values such as engineering unit and granularity, and
 * ControlModified can replace the value stored in Modified. Recorded values are loaded from a
 * Value table through SQL CE. CSV export goes through TrendData, and printing goes through
 * PrintDocument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AxTrView20Lib;
using EvveDex;
using QuanoZa.Properties;
using TrView20Lib;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace QuanoZa
{
    /// <summary>
    /// Class for custom TrendViewer control (proxy object for the ActiveX TrendViewer)
    /// </summary>
    internal sealed class TrendViewerControl : UserControl, IModifiable
    {
        /// <summary>
        /// Category name shared by the designer attributes on the public properties below.
        /// </summary>
        private const string PropertyCategory = "Misc";
        /// <summary>
        /// Export helper whose Start, Progress and End events are wired in the constructor to drive
        /// prbTrend while ExportFile runs.
        /// </summary>
        private readonly TrendData           _data = new TrendData();
        /// <summary>
        /// Backing field for Modified. It is only written through OnControlModified, so subscribers
        /// can change the value that is stored.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Width of the visible x window in chart time units. Save and axTrend_XScActualRangeChange
        /// write it. While it is zero, UpdateViewerXScale takes the width from the configured
        /// TimeRange instead.
        /// </summary>
        private double _currentTimeRange;

        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private ToolStripEx tsTrend;
        private ToolStripButton tsbPrintTrend;
        private ToolStripButton tsbRotateTrend;
        private ToolStripButton tsbRestoreRanging;
        private ToolStripButton tsbShowTrendProperties;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tsbStartStopUpdateTrend;
        private ToolStripButton tsbRecordOnlineData;
        private ToolStripButton tsbShowRecordedData;
        private AxTrend axTrend;
        private ToolStripButton tsbCapture;
        private ToolStripSplitButton tsbExport;
        private ToolStripMenuItem tsbExportEn;
        private ToolStripMenuItem tsbExportDe;
        /// <summary>
        /// Export progress bar. It is hidden at design time, shown by ExportFileStart and hidden
        /// again in ExportFile's finally block.
        /// </summary>
        private ToolStripProgressBar prbTrend;

        /// <summary>
        /// Defines values to display in activity window
        /// </summary>
        public enum Information
        {
            /// <summary>
            /// The numeric value of each member is sent as the int in InformationEventArgs. The
            /// handler may answer through e.Data, which ExportFile casts to int for EngUnit and to
            /// ushort for Granularity.
            /// </summary>
            None = 0,
            Start,
            Stop,
            RecordStart,
            RecordStop,
            Update,
            EngUnit,
            Granularity
        }

        /// <summary>
        /// Starts constructor
        /// </summary>
        public TrendViewerControl()
        {
            // The control stays hidden while the ActiveX chart is licensed and reset, and is shown
            // again only after setup finishes.
            Visible = false;
            InitializeComponent();
            // Export events are wired once here, so every later ExportFile call reports progress
            // through the same three handlers.
            _data.Start += ExportFileStart;
            _data.End += ExportFileEnd;
            _data.Progress += ExportFileProgress;
            // English is the default export language; the menu handlers keep exactly one of the
            // two items checked.
            tsbExportDe.Checked = false;
            tsbExportEn.Checked = true;
            // The license is set before any curve or scale property is touched by
            // ResetTrendCurves.
            axTrend.SetLicense("XXXX-XXXX");
            // Clears all 512 curve slots and every x and y scale, so the chart starts with nothing
            // visible.
            ResetTrendCurves();
            // The chart's own configuration dialog stays off until UpdateViewerUserDialog finds
            // data points in the database.
            axTrend.UserDialogEnabled = false;
            Visible = true;
        }

        /// <summary>
        /// Free resources. Called after the control has been terminated.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; base.Dispose always
            // runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter passes the value through OnControlModified. False is stored as is; true is
        /// stored only if subscribers leave ModifiedEventArgs.Modified true. With no subscribers
        /// the value is stored unchanged.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified
        {
            get { return _modified; }
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// UpdateViewerCurve, UpdateViewerCurves, UpdateViewerXScale, UpdateViewer,
        /// UpdateViewerUserDialog, UpdateTrendCurveScales and UpdateFromDatabase skip their work
        /// when this is null. The remaining database calls expect it to be set.
        /// </summary>
        [Browsable(false)]
        [Category(PropertyCategory)]
        public DatabaseProvider DbConnection { get; set; }

        /// <summary>
        /// Reloaded with GetById by UpdateViewerXScale and UpdateViewer, and with Get by Save. When
        /// null, those steps are skipped.
        /// </summary>
        [Browsable(true)]
        [Category(PropertyCategory)]
        public TrendConfig Configuration { get; set; }

        /// <summary>
        /// Footer texts for PrintPage, which reads indices 0 to 4, so at least five entries are
        /// needed. In each entry "@@@" becomes the short date, "$$$" becomes ProjectName and "###"
        /// becomes 1.
        /// </summary>
        [Browsable(true)]
        [Category(PropertyCategory)]
        public string[] FootLines { private get; set; }

        /// <summary>
        /// Gets or sets name of the project.
        /// </summary>
        /// <value>Name of the project.</value>
        [Category(PropertyCategory)]
        [Browsable(true)]
        public string ProjectName { private get; set; }

        /// <summary>
        /// Gets or sets inits state.
        /// </summary>
        /// <value>Init state.</value>
        [Browsable(true)]
        [Category(PropertyCategory)]
        public bool Init { get; set; }

        /// <summary>
        /// Activates ruler.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Active
        {
            // Write-only; toggles the chart's ruler window.
            set { axTrend.RulerWindow = value; }
        }

        /// <summary>
        /// Gets or sets TrendingStarted state.
        /// </summary>
        /// <value>The TrendingStarted state.</value>
        public bool TrendingStarted
        {
            // The running state lives in the button's Tag; a null Tag reads as false.
            get { return (tsbStartStopUpdateTrend.Tag == null) == false && Convert.ToBoolean(tsbStartStopUpdateTrend.Tag); }
            set
            {
                // While running, the button shows the stop icon, so it always offers the opposite
                // action.
                tsbStartStopUpdateTrend.Image = value
                    ? Properties.Resources.TrendStop16x16
                    : Properties.Resources.TrendStart16x16;
                // The button Text holds two tooltips separated by '|': index 0 is used when
                // stopped, index 1 when running. With "Start update data|Stop update data",
                // setting false shows "Start update data". The Text needs at least one '|' for
                // tags[1] to exist.
                string[] tags = tsbStartStopUpdateTrend.Text.Split('|');
                tsbStartStopUpdateTrend.ToolTipText = value ? tags[1] : tags[0];
                tsbStartStopUpdateTrend.Tag = value;
            }
        }

        /// <summary>
        /// Same Tag and tooltip scheme as TrendingStarted, applied to the record button. True shows
        /// the TrendRecord icon and the second tooltip; false shows the TrendRecordStop icon and
        /// the first.
        /// </summary>
        public bool RecordStarted
        {
            get { return (tsbRecordOnlineData.Tag == null) == false && Convert.ToBoolean(tsbRecordOnlineData.Tag); }
            set
            {
                tsbRecordOnlineData.Image = value
                    ? Properties.Resources.TrendRecord16x16
                    : Properties.Resources.TrendRecordStop16x16;
                string[] tags = tsbRecordOnlineData.Text.Split('|');
                tsbRecordOnlineData.ToolTipText = value ? tags[1] : tags[0];
                tsbRecordOnlineData.Tag = value;
            }
        }

        /// <summary>
        /// Called after the data source for the binding data viewer has changed.
        /// </summary>
        public void EvalConnectionState(bool online)
        {
            // Both live-data buttons are usable only while a live source is connected; the
            // recorded-data and export buttons are not affected.
            tsbStartStopUpdateTrend.Enabled = online;
            tsbRecordOnlineData.Enabled = online;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether or not the curve is visible in the trend and the associated scale in the y-scales group, if any is assigned.
        /// </summary>
        /// <param name="curveNumber">The curve number.</param>
        public void SetCurveEnabled(enumCurveNumber curveNumber, bool enabled)
        {
            // The chart takes an int here: -1 enables the curve and 0 disables it.
            axTrend.set_CurveEnabled(curveNumber, enabled ? -1 : 0);
        }

        public bool GetCurveEnabled(enumCurveNumber curveNumber)
        {
            // Reads the same flag back as a bool from the chart.
            return axTrend.get_CurveEnabled(curveNumber);
        }

        public void Initialize()
        {
            // Runs the same full reset as the constructor, clearing every curve slot and scale.
            ResetTrendCurves();
        }

        /// <summary>
        /// Called after tracing operation started.
        /// </summary>
        public void Start()
        {
            // Only turns off the chart's configuration dialog while tracing runs;
            // UpdateViewerUserDialog can turn it back on.
            axTrend.UserDialogEnabled = false;
        }

        /// <summary>
        /// Called after tracing operation stoped.
        /// </summary>
        public void Stop(bool enable)
        {
            // Only changes whether the start/stop button can be clicked; TrendingStarted is left
            // as it is.
            tsbStartStopUpdateTrend.Enabled = enable;
        }

        /// <summary>
        /// Updates the control.
        /// </summary>
        public void UpdateControl()
        {
            // The previous LockUpdate value is saved and restored in finally, so a caller that
            // already locked the chart stays locked.
            bool lockUpdate = axTrend.LockUpdate;
            try
            {
                // Each step below also saves and restores the lock, so their own finally blocks
                // leave it true until this method restores it.
                axTrend.LockUpdate = true;
                // The order is x-scale, dialog state, colors, curves, then stored y ranges. Curves
                // bind their y-scales before the saved ranges are applied last.
                UpdateViewerXScale();
                UpdateViewerUserDialog();
                UpdateViewer();
                UpdateViewerCurves();
                UpdateTrendCurveScales();
            }
            finally
            {
                axTrend.LockUpdate = lockUpdate;
            }
        }

        public void Save()
        {
            // Writes the chart's current state back into the database; when Configuration is null
            // nothing is saved.
            if (ReferenceEquals(Configuration, null) == false)
            {
                TrendConfig config = Configuration;
                // Viewer colors, time range and follow mode are only written when Get finds the
                // configuration record.
                if (config.Get(DbConnection))
                {
                    config.Viewer.BackgroundColor = axTrend.TrendBackColor;
                    config.Viewer.DWBackColor = axTrend.DWBackColor;
                    config.Viewer.OVBarsBackColor = axTrend.OVBarsBackColor;
                    config.Viewer.OVBarsRangeColor = axTrend.OVBarsRangeColor;
                    config.Viewer.RulerColor = axTrend.RulerColor;
                    config.Viewer.AuxLinesColor = axTrend.TrendAuxLinesColor;
                    double xScaleMin = axTrend.get_XScActualRangeMin(enumXScaleNumber.X_SCALE_1);
                    double xScaleMax = axTrend.get_XScActualRangeMax(enumXScaleNumber.X_SCALE_1);
                    // Width is max minus min. For example, min 100 and max 3700 give 3600. The
                    // width is also cached so the next UpdateViewerXScale keeps the same window
                    // size.
                    config.TimeRange = _currentTimeRange = xScaleMax - xScaleMin;
                    config.FollowMode = axTrend.get_XScFollowMode(enumXScaleNumber.X_SCALE_1);
                    config.Update(DbConnection);
                }
                // Every stored data point takes the current settings of its curve slot, including
                // any changes made in the chart's own dialog.
                List<TrendDatapoint> dps = TrendDatapoint.GetAll(DbConnection);
                foreach (TrendDatapoint dp in dps)
                {
                    enumCurveNumber number = dp.CurveNumber;
                    dp.CurveEnabled = axTrend.get_CurveEnabled(number);
                    dp.CurveColor = axTrend.get_CurveColor(number);
                    dp.InterpolStyle = axTrend.get_CurveInterpolStyle(number);
                    dp.CurveSymbol = axTrend.get_CurveSymbol(number);
                    dp.AuxLineVisible = axTrend.get_CurveAuxLinesVisible(number);
                    dp.AuxLine1Value = axTrend.get_CurveAuxLine1(number);
                    dp.AuxLine2Value = axTrend.get_CurveAuxLine2(number);
                    dp.Update(DbConnection);
                }
                TrendYScale[] yScales = TrendYScale.GetAll(DbConnection);
                foreach (TrendYScale yScale in yScales)
                {
                    // YScGetPosition fills these shorts by reference; they are then cast back to
                    // the scale position enums stored on the record.
                    short group = 0, column = 0, row = 0, size = 0;
                    axTrend.YScGetPosition(yScale.yScaleNumber, ref group, ref column, ref row, ref size);
                    yScale.group = (enumScaleGroupNumber)group;
                    yScale.column = (enumScaleColumnNumber)column;
                    yScale.row = (enumScaleRowNumber)row;
                    yScale.scaleSize = size;
                    yScale.scaleColor = axTrend.get_YScForeColor(yScale.yScaleNumber);
                    yScale.rangeMin = axTrend.get_YScActualRangeMin(yScale.yScaleNumber);
                    yScale.rangeMax = axTrend.get_YScActualRangeMax(yScale.yScaleNumber);
                    yScale.Update(DbConnection);
                }
            }
        }

        public void SetCurveValue(enumCurveNumber num, double time, double value)
        {
            // The incoming time is an OLE automation date and is converted to chart time first. A
            // NaN value is sent as 0.0. X is always set before Y.
            time = TimeConvert.OleTimeToTvTime(time);
            axTrend.set_CurveXValue(num, time);
            axTrend.set_CurveYValue(num, Double.IsNaN(value) ? 0.0 : value);
        }

        /// <summary>
        /// Controls the curve.
        /// </summary>
        public void EvalCurve(TrendDatapoint dp, TrendYScale ys)
        {
            // Scans curve slots 0 to 511 for the first number that CheckNumber reports as unused
            // in the database. For example, with slots 0 and 1 taken, the data point gets slot 2.
            for (int i = 0; i < 512; i++)
            {
                if (TrendDatapoint.CheckNumber(DbConnection, (enumCurveNumber)i) == false)
                {
                    dp.CurveNumber = (enumCurveNumber)i;
                    // The data point and its y-scale both take the chart's current color for that
                    // slot. Only the y-scale is saved here; the data point is left to the caller.
                    // If all 512 slots are taken, nothing changes.
                    ys.scaleColor = dp.CurveColor = axTrend.get_CurveColor((enumCurveNumber)i);
                    ys.Update(DbConnection);
                    return;
                }
            }
        }

        public void SetRelatedCurve(int id, TrendDatapoint dp)
        {
            // Loads the y-scale by id. If found, it takes the data point's dimension and is saved,
            // the data point is linked to it, and the chart binds the curve to that scale number.
            // If the scale is not found, nothing changes. The data point itself is not saved here.
            TrendYScale ys = new TrendYScale { Id = id };
            if (ys.GetById(DbConnection))
            {
                ys.dimension = dp.Dimension;
                ys.Update(DbConnection);
                dp.IdYScale = ys.Id;
                axTrend.set_CurveRelatedYScale(dp.CurveNumber, ys.yScaleNumber);
            }
        }

        /// <summary>
        /// Resets the viewer.
        /// </summary>
        private void ResetTrendCurves()
        {
            // Saves the lock state and restores it in finally, like UpdateControl.
            bool lockUpdate = axTrend.LockUpdate;
            try
            {
                axTrend.LockUpdate = true;
                // Every one of the 512 slots loses its data and is hidden and disabled, whether or
                // not a data point uses it.
                for (int i = 0; i < 512; i++)
                {
                    axTrend.DeleteData((enumCurveNumber)i);
                    axTrend.set_CurveVisible((enumCurveNumber)i, 0);
                    axTrend.set_CurveEnabled((enumCurveNumber)i, 0);
                }
                foreach (object xs in Enum.GetValues(typeof(enumXScaleNumber)))
                {
                    axTrend.set_XScText((enumXScaleNumber)xs, String.Empty);
                    axTrend.set_XScAutoFollowMode((enumXScaleNumber)xs, 0);
                }
                foreach (object ys in Enum.GetValues(typeof(enumYScaleNumber)))
                {
                    axTrend.set_YScVisible((enumYScaleNumber)ys, 0);
                    axTrend.set_YScEnabled((enumYScaleNumber)ys, 0);
                    // Each y-scale returns to its default group and column, at row 0 with size
                    // 100.
                    axTrend.YScSetPosition((enumYScaleNumber)ys, 
                        axTrend.get_YScDefaultGroup((enumYScaleNumber)ys), 
                        axTrend.get_YScDefaultColumn((enumYScaleNumber)ys),
                        0, 100, 0);
                    axTrend.set_YScText((enumYScaleNumber)ys, String.Empty);
                    // The range is widened to the full float range with the smallest positive
                    // resolution, so no stale limits remain from earlier settings.
                    axTrend.set_YScRangeMin((enumYScaleNumber)ys, float.MinValue);
                    axTrend.set_YScRangeMax((enumYScaleNumber)ys, float.MaxValue);
                    axTrend.set_YScRangeRes((enumYScaleNumber)ys, float.Epsilon);
                }
            }
            finally
            {
                axTrend.LockUpdate = lockUpdate;
            }
        }

        /// <summary>
        /// Widens, never shrinks, the x-scale and each listed curve's y-scale so they also cover
        /// that curve's data. GetDataRange is seeded with the current ranges. For example, a y
        /// range of 0..50 and curve data of 10..80 give 0..80. If GetDataRange returns false, that
        /// curve changes nothing. LockUpdate is left false at the end.
        /// </summary>
        public void CaptureScales(IEnumerable<TrendDatapoint> dps)
        {
            axTrend.LockUpdate = true;
            foreach (TrendDatapoint dp in dps)
            {
                enumYScaleNumber yn = axTrend.get_CurveRelatedYScale(dp.CurveNumber);
                double xMin = axTrend.get_XScActualRangeMin(enumXScaleNumber.X_SCALE_1);
                double xMax = axTrend.get_XScActualRangeMax(enumXScaleNumber.X_SCALE_1);
                double yMin = axTrend.get_YScActualRangeMin(yn);
                double yMax = axTrend.get_YScActualRangeMax(yn);
                double xBefore = xMin;
                double xAfter = xMax;
                double yBefore = yMin;
                double yAfter = yMax;
                if (axTrend.GetDataRange(dp.CurveNumber, ref xBefore, ref xAfter, ref yBefore, ref yAfter))
                {
                    if (xBefore < xMin) xMin = xBefore;
                    if (xMax < xAfter) xMax = xAfter;
                    if (yBefore < yMin) yMin = yBefore;
                    if (yMax < yAfter) yMax = yAfter;
                    axTrend.set_XScActualRangeMin(enumXScaleNumber.X_SCALE_1, xMin);
                    axTrend.set_XScActualRangeMax(enumXScaleNumber.X_SCALE_1, xMax);
                    axTrend.set_YScActualRangeMin(yn, yMin);
                    axTrend.set_YScActualRangeMax(yn, yMax);
                }
            }
            axTrend.LockUpdate = false;
        }

        /// <summary>
        /// Fits each given y-scale tightly to the data of its database data points, counting only
        /// curves that the chart actually binds to that scale number. The new range is stored on
        /// the record and saved. The x-scale is fitted to the union of all such data. Returns true
        /// if any curve reported data; on false, nothing was changed.
        /// </summary>
        public bool CaptureScales(IEnumerable<TrendYScale> ays)
        {
            bool isSpan = false;
            axTrend.LockUpdate = true;
            // Inverted start values (MaxValue for min, MinValue for max) make the first reported
            // data replace them outright. For example, curves spanning 5..20 and -3..12 on one
            // scale give -3..20.
            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            foreach (TrendYScale ays_item in ays)
            {
                bool isSpan5 = false;
                double yMinMin = double.MaxValue;
                double yMaxMax = double.MinValue;
                TrendDatapoint[] dps = TrendDatapoint.GetByYScale(DbConnection, ays_item.Id);
                foreach (TrendDatapoint dp in dps)
                {
                    enumYScaleNumber yn = axTrend.get_CurveRelatedYScale(dp.CurveNumber);
                    if (yn == ays_item.yScaleNumber)
                    {
                        double xBefore = xMin;
                        double xAfter = xMax;
                        double yMin = yMinMin;
                        double yMax = yMaxMax;
                        if (axTrend.GetDataRange(dp.CurveNumber, ref xBefore, ref xAfter, ref yMin, ref yMax))
                        {
                            if (xBefore < xMin) xMin = xBefore;
                            if (xMax < xAfter) xMax = xAfter;
                            if (yMin < yMinMin) yMinMin = yMin;
                            if (yMaxMax < yMax) yMaxMax = yMax;
                            isSpan5 = true;
                            isSpan = true;
                        }
                    }
                }
                // A scale with no curve data keeps its range and its database record.
                if (isSpan5)
                {
                    axTrend.set_YScActualRangeMin(ays_item.yScaleNumber, yMinMin);
                    axTrend.set_YScActualRangeMax(ays_item.yScaleNumber, yMaxMax);
                    ays_item.rangeMin = yMinMin;
                    ays_item.rangeMax = yMaxMax;
                    ays_item.Update(DbConnection);
                }
            }
            if (isSpan)
            {
                axTrend.set_XScActualRangeMin(enumXScaleNumber.X_SCALE_1, xMin);
                axTrend.set_XScActualRangeMax(enumXScaleNumber.X_SCALE_1, xMax);
            }
            axTrend.LockUpdate = false;
            return isSpan;
        }

        /// <summary>
        /// Works like CaptureScales over y-scales 0 to 9 and all 512 curve slots, reading only the
        /// chart. Only enabled curves count, and nothing is written to the database. The toolbar
        /// Capture button calls this and ignores the result.
        /// </summary>
        private bool CaptureViewer()
        {
            bool isSpan = false;
            axTrend.LockUpdate = true;
            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            for (enumYScaleNumber i = 0; i < (enumYScaleNumber)10; i++)
            {
                bool isSpan5 = false;
                double yMinMin = double.MaxValue;
                double yMaxMax = double.MinValue;
                for (enumCurveNumber j = 0; j < (enumCurveNumber)512; j++)
                {
                    enumYScaleNumber k = axTrend.get_CurveRelatedYScale(j);
                    if (k == i && axTrend.get_CurveEnabled(j))
                    {
                        double xBefore = xMin;
                        double xAfter = xMax;
                        double yMin = yMinMin;
                        double yMax = yMaxMax;
                        if (axTrend.GetDataRange(j, ref xBefore, ref xAfter, ref yMin, ref yMax))
                        {
                            if (xBefore < xMin) xMin = xBefore;
                            if (xMax < xAfter) xMax = xAfter;
                            if (yMin < yMinMin) yMinMin = yMin;
                            if (yMaxMax < yMax) yMaxMax = yMax;
                            isSpan5 = true;
                            isSpan = true;
                        }
                    }
                }
                if (isSpan5)
                {
                    axTrend.set_YScActualRangeMin(i, yMinMin);
                    axTrend.set_YScActualRangeMax(i, yMaxMax);
                }
            }
            if (isSpan)
            {
                axTrend.set_XScActualRangeMin(enumXScaleNumber.X_SCALE_1, xMin);
                axTrend.set_XScActualRangeMax(enumXScaleNumber.X_SCALE_1, xMax);
            }
            axTrend.LockUpdate = false;
            return isSpan;
        }

        /// <summary>
        /// Applies a record's stored min and max to its y-scale, then leaves LockUpdate false.
        /// </summary>
        public void UpdateRange(TrendYScale ys)
        {
            axTrend.LockUpdate = true;
            axTrend.set_YScActualRangeMin(ys.yScaleNumber, ys.rangeMin);
            axTrend.set_YScActualRangeMax(ys.yScaleNumber, ys.rangeMax);
            axTrend.LockUpdate = false;
        }

        /// <summary>
        /// Clears the slot's data and hides it on the chart only; the database record is untouched.
        /// </summary>
        public void DeleteCurve(TrendDatapoint dp)
        {
            axTrend.LockUpdate = true;
            axTrend.DeleteData(dp.CurveNumber);
            axTrend.set_CurveEnabled(dp.CurveNumber, 0);
            axTrend.set_CurveVisible(dp.CurveNumber, 0);
            axTrend.LockUpdate = false;
        }

        public bool DeleteYScales(IEnumerable<TrendYScale> ays)
        {
            bool isSpan = false;
            axTrend.LockUpdate = true;
            // A y-scale is only removed when CountOfYScales reports no data points referencing it.
            // For each such scale, the record is deleted and the scale is hidden and disabled.
            // Returns true if at least one was removed.
            foreach (TrendYScale ays_item in ays.Where(ys => TrendDatapoint.CountOfYScales(DbConnection, ys.Id) == 0))
            {
                TrendYScale.Delete(DbConnection, ays_item.Id);
                axTrend.set_YScVisible(ays_item.yScaleNumber, 0);
                axTrend.set_YScEnabled(ays_item.yScaleNumber, 0);
                isSpan = true;
            }
            axTrend.LockUpdate = false;
            return isSpan;
        }

        /// <summary>
        /// Updates the viewer curve.
        /// </summary>
        public void UpdateViewerCurve(TrendDatapoint dp)
        {
            // Runs the single-curve update under a saved and restored lock; nothing happens
            // without a database.
            if (ReferenceEquals(DbConnection, null) == false)
            {
                bool lockUpdate = axTrend.LockUpdate;
                try
                {
                    axTrend.LockUpdate = true;
                    __UpdateViewerCurve(dp);
                }
                finally
                {
                    axTrend.LockUpdate = lockUpdate;
                }
            }
        }

        /// <summary>
        /// Updates the viewer curves.
        /// </summary>
        public void UpdateViewerCurves()
        {
            // Reapplies every stored data point to the chart under one lock, so the chart is
            // redrawn once.
            if (ReferenceEquals(DbConnection, null) == false)
            {
                bool lockUpdate = axTrend.LockUpdate;
                try
                {
                    axTrend.LockUpdate = true;
                    List<TrendDatapoint> dps = TrendDatapoint.GetAll(DbConnection);
                    foreach (TrendDatapoint dp in dps)
                    {
                        __UpdateViewerCurve(dp);
                    }
                }
                finally
                {
                    axTrend.LockUpdate = lockUpdate;
                }
            }
        }

        /// <summary>
        /// Pushes one data point's settings into its curve slot. Colors are converted with
        /// ColorTranslator.ToOle and sent as uint. Every curve uses X_SCALE_1.
        /// </summary>
        private void __UpdateViewerCurve(TrendDatapoint dp)
        {
            enumCurveNumber number = dp.CurveNumber;
            axTrend.set_CurveText(number, dp.Description);
            axTrend.set_CurveVisible(number, 1);
            axTrend.set_CurveColor(number, (uint)ColorTranslator.ToOle(dp.CurveColor));
            axTrend.set_CurveSymbol(number, dp.CurveSymbol);
            axTrend.set_CurveSymbolStep(number, -1);
            axTrend.set_CurveAuxLinesVisible(number, Convert.ToInt32(dp.AuxLineVisible));
            axTrend.set_CurveAuxLine1(number, dp.AuxLine1Value);
            axTrend.set_CurveAuxLine2(number, dp.AuxLine2Value);
            axTrend.set_CurveRelatedXScale(number, enumXScaleNumber.X_SCALE_1);
            // The y-scale binding, the interpolation style and the scale's own layout are applied
            // only if the data point's y-scale record loads. The interpolation style comes from
            // the y-scale record, not from the data point.
            TrendYScale ys = new TrendYScale { Id = dp.IdYScale };
            if (ys.GetById(DbConnection))
            {
                axTrend.set_CurveRelatedYScale(number, ys.yScaleNumber);
                axTrend.set_CurveInterpolStyle(number, ys.interpolStyle);
                UpdateViewerYScale(ys);
            }
            axTrend.set_CurveDispRangeComp(number, 1);
        }

        /// <summary>
        /// Updates the viewer YScale.
        /// </summary>
        public void UpdateViewerYScale(TrendYScale ys)
        {
            // Sets the scale's color, its text, visible and enabled flags, and its position from
            // the record. The text is "description [dimension]", for example "Pressure [bar]"; a
            // null dimension gives "Pressure []".
            axTrend.set_YScDlgForeColor(ys.yScaleNumber, 1);
            axTrend.set_YScForeColor(ys.yScaleNumber, (uint)ColorTranslator.ToOle(ys.scaleColor));
            axTrend.set_YScText(ys.yScaleNumber, String.Concat(ys.description, " [", ys.dimension ?? string.Empty, "]"));
            axTrend.set_YScVisible(ys.yScaleNumber, 1);
            axTrend.set_YScEnabled(ys.yScaleNumber, 1);
            axTrend.YScSetPosition(ys.yScaleNumber, ys.group, ys.column, ys.row, (short)ys.scaleSize, 1);
        }

        /// <summary>
        /// Updates the X scale of the viewer.
        /// </summary>
        private void UpdateViewerXScale()
        {
            // Sets X_SCALE_1 as a black date/time scale. The window keeps its current right edge
            // and reaches back by _currentTimeRange. For example, with an end of 5000 and a range
            // of 3600, the minimum becomes 1400. The follow mode comes from the configuration.
            if (ReferenceEquals(DbConnection, null) == false)
            {
                TrendConfig config = Configuration;
                if (config != null && config.GetById(DbConnection))
                {
                    bool lockUpdate = axTrend.LockUpdate;
                    try
                    {
                        axTrend.LockUpdate = true;
                        axTrend.set_XScGroup(enumXScaleNumber.X_SCALE_1, enumScaleGroupNumber.X_SCALE_GROUP_NO);
                        axTrend.set_XScColumn(enumXScaleNumber.X_SCALE_1, enumScaleColumnNumber.X_SCALE_COLUMN_NO);
                        axTrend.set_XScForeColor(enumXScaleNumber.X_SCALE_1, (uint)ColorTranslator.ToOle(Color.Black));
                        axTrend.set_XScText(enumXScaleNumber.X_SCALE_1, "Date and Time");
                        axTrend.set_XScScaleType(enumXScaleNumber.X_SCALE_1, enumScaleType.SCALE_DATETIME);
                        // A zero width means no window has been set since the control was created,
                        // so the configured TimeRange is used instead.
                        if (Math.Abs(_currentTimeRange) < double.Epsilon)
                        {
                            _currentTimeRange = config.TimeRange;
                        }
                        double xEnd = axTrend.get_XScActualRangeMax(enumXScaleNumber.X_SCALE_1);
                        axTrend.set_XScActualRangeMin(enumXScaleNumber.X_SCALE_1, xEnd - _currentTimeRange);
                        axTrend.set_XScFollowMode(enumXScaleNumber.X_SCALE_1, Convert.ToInt32(config.FollowMode));
                    }
                    finally
                    {
                        axTrend.LockUpdate = lockUpdate;
                    }
                }
            }
        }

        public void UpdateViewerUserDialog()
        {
            // The chart's configuration dialog and its toolbar button are enabled only when
            // TrendDatapoint.Check returns true. Without a database, both stay as they are.
            if (ReferenceEquals(DbConnection, null) == false)
            {
                if (TrendDatapoint.Check(DbConnection))
                {
                    axTrend.UserDialogEnabled = true;
                    tsbShowTrendProperties.Enabled = true;
                }
                else
                {
                    axTrend.UserDialogEnabled = false;
                    tsbShowTrendProperties.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Updates the viewer.
        /// </summary>
        private void UpdateViewer()
        {
            // Applies the stored viewer colors when the configuration loads. Refresh runs in
            // either case while the chart is still locked.
            if (ReferenceEquals(DbConnection, null) == false)
            {
                bool lockUpdate = axTrend.LockUpdate;
                try
                {
                    axTrend.LockUpdate = true;
                    TrendConfig config = Configuration;
                    if (config != null && config.GetById(DbConnection))
                    {
                        axTrend.DWBackColor = config.Viewer.DWBackColor;
                        axTrend.OVBarsBackColor = config.Viewer.OVBarsBackColor;
                        axTrend.OVBarsRangeColor = config.Viewer.OVBarsRangeColor;
                        axTrend.TrendAuxLinesColor = config.Viewer.AuxLinesColor;
                        axTrend.TrendBackColor = config.Viewer.BackgroundColor;
                        axTrend.RulerColor = config.Viewer.RulerColor;
                    }
                    axTrend.Refresh();
                }
                finally
                {
                    axTrend.LockUpdate = lockUpdate;
                }
            }
        }

        /// <summary>
        /// Updates the performed trend viewer curve scales.
        /// </summary>
        private void UpdateTrendCurveScales()
        {
            // Applies each stored y-scale's rangeMin and rangeMax to the chart. The Restore button
            // also calls this, which undoes any zooming done since the last save.
            bool lockUpdate = axTrend.LockUpdate;
            try
            {
                axTrend.LockUpdate = true;
                if (ReferenceEquals(DbConnection, null) == false)
                {
                    TrendYScale[] yScales = TrendYScale.GetAll(DbConnection);
                    foreach (TrendYScale yScale in yScales)
                    {
                        axTrend.set_YScActualRangeMin(yScale.yScaleNumber, yScale.rangeMin);
                        axTrend.set_YScActualRangeMax(yScale.yScaleNumber, yScale.rangeMax);
                    }
                }
            }
            finally
            {
                axTrend.LockUpdate = lockUpdate;
            }
        }

        /// <summary>
        /// Reloads recorded values for every data point. Each slot is cleared, then enabled and
        /// made visible with -1. Rows with State 0 are read in time order. A wait cursor is shown,
        /// and the cursor and lock are restored in finally even if a query fails.
        /// </summary>
        private void UpdateFromDatabase()
        {
            if (ReferenceEquals(DbConnection, null) == false)
            {
                bool lockUpdate = axTrend.LockUpdate;
                try
                {
                    axTrend.LockUpdate = true;
                    Cursor.Current = Cursors.WaitCursor;
                    UseWaitCursor = true;
                    List<TrendDatapoint> dps = TrendDatapoint.GetAll(DbConnection);
                    foreach (TrendDatapoint dp in dps)
                    {
                        enumCurveNumber number = dp.CurveNumber;
                        axTrend.DeleteData(number);
                        axTrend.set_CurveEnabled(number, -1);
                        axTrend.set_CurveVisible(number, -1);
                        // SELECT * is read by position: column 3 is the OLE time and column 2 is
                        // the value, so these indices follow the Value table's column order.
                        using (var cmd = new SqlCeCommand("SELECT * FROM Value WHERE (IdDP = @id) AND (State = 0) ORDER BY Time;",
                            DbConnection.Connection))
                        {
                            cmd.Parameters.AddWithValue("@id", dp.Id);
                            using (SqlCeDataReader reader = cmd.ExecuteReader())
                            {
                                var t = new List<double>();
                                var y = new List<double>();
                                var flags = new List<int>();
                                while (reader.Read())
                                {
                                    t.Add(TimeConvert.OleTimeToTvTime(reader.GetDouble(3)));
                                    y.Add(reader.GetDouble(2));
                                    // Every point gets flag 0; the flags array must have the same
                                    // length as the value array passed to AddYDataSA.
                                    flags.Add(0);
                                }
                                // A data point with no stored rows keeps an empty, but enabled and
                                // visible, curve.
                                if (t.Count > 0 && y.Count > 0)
                                {
                                    axTrend.AddXDataSA(dp.CurveNumber, t.ToArray(), t.Count);
                                    axTrend.AddYDataSA(dp.CurveNumber, y.ToArray(), flags.ToArray(), 0, y.Count);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    UseWaitCursor = false;
                    Cursor.Current = Cursors.Default;
                    axTrend.LockUpdate = lockUpdate;
                }
            }
        }

        /// <summary>
        /// Exports the file.
        /// </summary>
        private void ExportFile()
        {
            // Asks for a target folder, then exports in English (0) or the other format (1)
            // according to the checked menu item. The timestamp export always runs. The export
            // with granularity runs only when the host reports a nonzero granularity; otherwise a
            // warning names ExportTrend.csv. Any exception is reported through ControlError, and
            // the progress bar is reset and hidden in finally.
            try
            {
                var dlg = new FolderBrowserDialog
                {
                    RootFolder = Environment.SpecialFolder.Desktop,
                    Description = "Select Folder for Export",
                    ShowNewFolderButton = true
                };
                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    int language = 0;
                    if (tsbExportEn.Checked) language = 0;
                    if (tsbExportDe.Checked) language = 1;
                    // The engineering unit and granularity come from the host through
                    // ControlInformation's return value.
                    object unit = OnControlInformation(Information.EngUnit);
                    _data.ExportFileTimeStamp(dlg.SelectedPath, language, (int)unit, DbConnection);
                    ushort gran = (ushort)OnControlInformation(Information.Granularity);
                    if (gran == 0)
                    {
                        OnControlWarning(string.Format(Errors.ErrArchiveDataNoGran, "ExportTrend.csv"));
                    }
                    else
                    {
                        _data.ExportFileWithGran(dlg.SelectedPath, gran, language, DbConnection);
                    }
                }
            }
            catch (Exception e)
            {
                OnControlError(string.Format("Cannot export file: {0} !", e.Message));
            }
            finally
            {
                prbTrend.Value = 0;
                prbTrend.Visible = false;
            }
        }

        /// <summary>
        /// e.State gives the total number of steps. ExportFileProgress then adds one step per
        /// Progress event, so the bar fills when that count is reached.
        /// </summary>
        private void ExportFileStart(object sender, InformationEventArgs e)
        {
            prbTrend.Visible = true;
            prbTrend.ToolTipText = e.Text;
            prbTrend.Minimum = 0;
            prbTrend.Maximum = e.State;
            prbTrend.Value = 0;
        }

        private void ExportFileProgress(object sender, EventArgs e)
        {
            prbTrend.Increment(1);
        }

        private void ExportFileEnd(object sender, FileEventArgs e)
        {
            // Reports the finished file name to the host through ControlText.
            OnControlText(string.Format(Strings.ArchiveDataExportedToFile, e.File));
        }

        #region Control events

        /// <summary>
        /// Prints exactly one landscape page. The dialog's page range is limited to page 1, and
        /// printing starts only when the user confirms.
        /// </summary>
        private void PrintTrend_Click(object sender, EventArgs e)
        {
            var pd = new PrintDialog();
            var document = new PrintDocument { DefaultPageSettings = { Landscape = true } };
            document.PrintPage += PrintPage;
            pd.PrinterSettings.MinimumPage = 1;
            pd.PrinterSettings.MaximumPage = 1;
            pd.AllowCurrentPage = true;
            pd.AllowPrintToFile = true;
            pd.AllowSomePages = true;
            pd.ShowNetwork = true;
            pd.UseEXDialog = true;
            pd.Document = document;
            if (pd.ShowDialog(this) == DialogResult.OK)
            {
                document.Print();
            }
        }

        /// <summary>
        /// Draws the footer text inside the page margins, then has the chart render itself into the
        /// area above the footer through the printer's HDC. Text widths are estimated as character
        /// count times font size in points. For example, a 20-character line at 8 pt counts as 160
        /// units, so centering subtracts 80 from the middle.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            string strPageNumber = string.Empty;
            // A copy is edited so the placeholders in FootLines stay intact for the next print.
            var leftstr = FootLines.Clone() as string[];
            for (int i = 0; i < leftstr.Length; i++)
            {
                if (leftstr[i].Contains("@@@")) leftstr[i] = leftstr[i].Replace("@@@", DateTime.Now.ToShortDateString());
                if (leftstr[i].Contains("$$$")) leftstr[i] = leftstr[i].Replace("$$$", ProjectName);
                if (leftstr[i].Contains("###")) leftstr[i] = leftstr[i].Replace("###", 1.ToString(CultureInfo.InvariantCulture));
            }
            var fHead = new Font("Courier New", 14, FontStyle.Bold);
            var foot1 = new Font("Courier New", 8, FontStyle.Regular);
            float currentPos = e.MarginBounds.Top;

            float currentPosX = e.MarginBounds.Width / 2.0f -
                                (strPageNumber.Length / 2.0f) * foot1.SizeInPoints + e.MarginBounds.Left;
            e.Graphics.DrawString(strPageNumber, fHead, Brushes.Black, currentPosX, currentPos,
                StringFormat.GenericTypographic);

            // Draw a line at the bottom
            currentPos = e.MarginBounds.Bottom;
            string leftStr = leftstr[0];
            currentPosX = e.MarginBounds.Left;
            e.Graphics.DrawLine(new Pen(Color.Black, 0.8F), new Point((int)currentPosX, (int)currentPos), new Point(e.MarginBounds.Right, (int)currentPos));
            e.Graphics.DrawString(leftStr, foot1, Brushes.Black, currentPosX, currentPos, StringFormat.GenericTypographic);
            leftStr = leftstr[1];
            currentPosX = (float)Math.Ceiling(e.MarginBounds.Right - ((leftStr).Length) * foot1.SizeInPoints);
            e.Graphics.DrawString(leftStr, foot1, Brushes.Black, currentPosX, currentPos, StringFormat.GenericTypographic);

            // next lines
            currentPos = e.MarginBounds.Bottom + foot1.Height + 5;
            leftStr = leftstr[2];
            currentPosX = e.MarginBounds.Left;
            e.Graphics.DrawString(leftStr, foot1, Brushes.Black, currentPosX, currentPos, StringFormat.GenericTypographic);
            leftStr = leftstr[3];
            currentPosX = e.MarginBounds.Width / 2.0f -
                          (leftStr.Length / 2.0f) * foot1.SizeInPoints + e.MarginBounds.Left;
            e.Graphics.DrawString(leftStr, foot1, Brushes.Black, currentPosX, currentPos, StringFormat.GenericTypographic);
            leftStr = leftstr[4];
            currentPosX = e.MarginBounds.Right - leftStr.Length * foot1.SizeInPoints;
            e.Graphics.DrawString(leftStr, foot1, Brushes.Black, currentPosX, currentPos, StringFormat.GenericTypographic);

            // MarginBounds are in hundredths of an inch, so each edge is divided by 100 and
            // multiplied by the printer DPI. For example, a left margin of 100 at 600 DPI becomes
            // 600 pixels. The chart area starts two header font sizes below the top margin and
            // loses three sizes plus 5 from its height.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;
            var r = new RectangleF((float)(e.MarginBounds.Left / 100.0 * e.Graphics.DpiX),
                (e.MarginBounds.Top + fHead.SizeInPoints * 2f) / 100f * e.Graphics.DpiY,
                (float)(e.MarginBounds.Width / 100.0 * e.Graphics.DpiX),
                (e.MarginBounds.Height - fHead.SizeInPoints * 3f - 5f) / 100f * e.Graphics.DpiY);

            // The device context is released in finally, even if PrintTrend throws; Graphics
            // cannot be used while the HDC is held.
            IntPtr hdc = e.Graphics.GetHdc();
            try
            {
                axTrend.PrintTrend(hdc.ToInt32(), (int)r.Left, (int)r.Top, (int)r.Width, (int)r.Height, enumAngleValue.ROTATION_0d, enumLegendStyle.LEGEND_TIMESTAMP | enumLegendStyle.LEGEND_YK);
            }
            finally
            {
                e.Graphics.ReleaseHdc(hdc);
            }

            // Indicate that there are no further pages
            e.HasMorePages = false;
        }

        private void RotateTrend_Click(object sender, EventArgs e)
        {
            // Toggles the chart's Rotated property.
            axTrend.Rotated = !axTrend.Rotated;
        }

        private void RestoreRanging_Click(object sender, EventArgs e)
        {
            UpdateTrendCurveScales();
        }

        private void ShowTrendProperties_Click(object sender, EventArgs e)
        {
            // The chart dialog only opens while UpdateViewerUserDialog has enabled it.
            if (axTrend.UserDialogEnabled)
            {
                axTrend.CallUserDialog();
            }
        }

        private void StartStopUpdateTrend_Click(object sender, EventArgs e)
        {
            // Only asks the host to start or stop; TrendingStarted itself changes only when
            // something sets the property.
            if (Init == false)
            {
                OnControlInformation(TrendingStarted ? Information.Stop : Information.Start);
            }
        }

        private void RecordOnlineData_Click(object sender, EventArgs e)
        {
            // Recording is toggled only outside initialization and while the database is not full.
            // The flag is flipped before notifying, so the event carries the new state.
            if (Init == false && DbConnection.Full == false)
            {
                RecordStarted = !RecordStarted;
                OnControlInformation(RecordStarted ? Information.RecordStart : Information.RecordStop);
            }
        }

        private void ShowRecordedData_Click(object sender, EventArgs e)
        {
            // Live updates are stopped first so incoming values do not mix with the curves
            // reloaded from the database.
            if (Init == false)
            {
                OnControlInformation(Information.Stop);
                UpdateFromDatabase();
            }
        }

        private void tsbProfileExport_ButtonClick(object sender, EventArgs e)
        {
            ExportFile();
        }

        /// <summary>
        /// Each menu item checks itself, unchecks the other, and exports immediately in that
        /// language.
        /// </summary>
        private void tsbProfileExportEn_Click(object sender, EventArgs e)
        {
            tsbExportEn.Checked = true;
            tsbExportDe.Checked = false;
            ExportFile();
        }

        private void tsbProfileExportDe_Click(object sender, EventArgs e)
        {
            tsbExportDe.Checked = true;
            tsbExportEn.Checked = false;
            ExportFile();
        }

        /// <summary>
        /// Fits every enabled curve's scales to its data, on the chart only.
        /// </summary>
        private void tsbCapture_Click(object sender, EventArgs e)
        {
            CaptureViewer();
        }

        /// <summary>
        /// Handles a curve edited in the chart's own dialog. The matching data point takes the new
        /// settings, and its y-scale text is recolored to match the curve. Neither record is
        /// written to the database here; Save reads these values from the chart again. Nothing
        /// happens during initialization or when no data point uses the slot.
        /// </summary>
        private void axTrend_CurveChanged(object sender, _DTrendEvents_CurveChangedEvent e)
        {
            if (Init == false)
            {
                var dp = new TrendDatapoint { CurveNumber = e.curveNr };
                if (dp.GetByNumber(DbConnection))
                {
                    enumCurveNumber number = e.curveNr;
                    dp.CurveEnabled = axTrend.get_CurveEnabled(number);
                    dp.CurveColor = axTrend.get_CurveColor(number);
                    dp.AuxLineVisible = axTrend.get_CurveAuxLinesVisible(number);
                    dp.AuxLine1Value = axTrend.get_CurveAuxLine1(number);
                    dp.AuxLine2Value = axTrend.get_CurveAuxLine2(number);
                    dp.InterpolStyle = axTrend.get_CurveInterpolStyle(number);
                    var ys = new TrendYScale {Id = dp.IdYScale};
                    if (ys.GetById(DbConnection))
                    {
                        ys.scaleColor = dp.CurveColor;
                        uint color = (uint) ColorTranslator.ToOle(dp.CurveColor);
                        axTrend.set_YScForeColor(ys.yScaleNumber, color);
                    }
                    OnControlInformation(Information.Update);
                    Modified = true;
                }
            }
        }

        private void axTrend_Enter(object sender, EventArgs e)
        {
            // NOP
        }

        private void axTrend_Leave(object sender, EventArgs e)
        {
            // NOP
        }

        /// <summary>
        /// On a date/time x-scale, caches the new window width and chooses the grid step. The
        /// thresholds treat the span as seconds. For example, a span of 1800 is under 3600, so the
        /// step is 600. A span of 604800 or more sets the aux line number to 0.
        /// </summary>
        private void axTrend_XScActualRangeChange(object sender, _DTrendEvents_XScActualRangeChangeEvent e)
        {
            if (axTrend.get_XScScaleType(e.scaleNumber) == enumScaleType.SCALE_DATETIME)
            {
                double span = _currentTimeRange = e.pNewARMax - e.pNewARMin;
                axTrend.set_XScAuxLinesNumber(e.scaleNumber, -1);
                if (span < 10)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 1);
                else if (span < 100)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 10);
                else if (span < 600)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 60);
                else if (span < 3600)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 600);
                else if (span < 86400)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 3600);
                else if (span < 604800)
                    axTrend.set_XScAuxLinesStep(e.scaleNumber, 86400);
                else
                    axTrend.set_XScAuxLinesNumber(e.scaleNumber, 0);
            }
        }

        private void axTrend_YScActualRangeChange(object sender, _DTrendEvents_YScActualRangeChangeEvent e)
        {
            // NOP
        }

        private void axTrend_XScaleChanged(object sender, _DTrendEvents_XScaleChangedEvent e)
        {
            // NOP
        }

        private void axTrend_YScaleChanged(object sender, _DTrendEvents_YScaleChangedEvent e)
        {
            // Dragging or editing a y-scale marks the trend as modified, except during
            // initialization.
            if (Init == false)
            {
                Modified = true;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when data has been modified
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        /// <summary>
        /// With no subscribers the value passes through unchanged. A false value is returned
        /// without raising the event. A true value raises the event with Modified true, and
        /// whatever the handlers leave in e.Modified is returned.
        /// </summary>
        private bool OnControlModified(bool modified)
        {
            EventHandler<ModifiedEventArgs> handler = ControlModified;
            if (ReferenceEquals(handler, null))
            {
                return modified;
            }
            if (modified == false)
            {
                return false;
            }
            var e = new ModifiedEventArgs(true);
            handler(this, e);
            return e.Modified;
        }

        public event EventHandler<InformationEventArgs> ControlInformation;

        /// <summary>
        /// With no subscribers the Information value itself is returned, boxed. Otherwise the int
        /// value is sent and whatever a handler stores in e.Data is returned.
        /// </summary>
        private object OnControlInformation(Information info)
        {
            EventHandler<InformationEventArgs> handler = ControlInformation;
            if (ReferenceEquals(handler, null))
            {
                return info;
            }
            var e = new InformationEventArgs((int)info);
            handler(this, e);
            return e.Data;
        }

        public event EventHandler<ErrorMessageEventArgs> ControlText;

        /// <summary>
        /// Forwards informational text to the host; does nothing without subscribers.
        /// </summary>
        private void OnControlText(string text)
        {
            EventHandler<ErrorMessageEventArgs> handler = ControlText;
            if (ReferenceEquals(handler, null))
            {
                return;
            }
            var e = new ErrorMessageEventArgs(text);
            handler(this, e);
        }

        public event EventHandler<ErrorMessageEventArgs> ControlWarning;

        /// <summary>
        /// Forwards a warning, such as a missing granularity, to the host; does nothing without
        /// subscribers.
        /// </summary>
        private void OnControlWarning(string text)
        {
            EventHandler<ErrorMessageEventArgs> handler = ControlWarning;
            if (ReferenceEquals(handler, null))
            {
                return;
            }
            var e = new ErrorMessageEventArgs(text);
            handler(this, e);
        }

        public event EventHandler<ErrorMessageEventArgs> ControlError;

        /// <summary>
        /// Forwards error messages, such as export failures, to the host; does nothing without
        /// subscribers.
        /// </summary>
        private void OnControlError(string message)
        {
            EventHandler<ErrorMessageEventArgs> handler = ControlError;
            if (ReferenceEquals(handler, null))
            {
                return;
            }
            var e = new ErrorMessageEventArgs(message);
            handler(this, e);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the toolbar and the chart, and wires every click and chart event handled above.
        /// The start/stop and record buttons get Text with two '|'-separated tooltips for
        /// TrendingStarted and RecordStarted. The chart's initial state is loaded from the resource
        /// entry axTrend.OcxState.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TrendViewerControl));
            this.tsTrend = new ToolStripEx();
            this.tsbPrintTrend = new System.Windows.Forms.ToolStripButton();
            this.tsbRotateTrend = new System.Windows.Forms.ToolStripButton();
            this.tsbRestoreRanging = new System.Windows.Forms.ToolStripButton();
            this.tsbShowTrendProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbStartStopUpdateTrend = new System.Windows.Forms.ToolStripButton();
            this.tsbRecordOnlineData = new System.Windows.Forms.ToolStripButton();
            this.tsbShowRecordedData = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbExportEn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExportDe = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCapture = new System.Windows.Forms.ToolStripButton();
            this.prbTrend = new System.Windows.Forms.ToolStripProgressBar();
            this.axTrend = new AxTrView20Lib.AxTrend();
            this.tsTrend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axTrend)).BeginInit();
            this.SuspendLayout();
            // 
            // tsTrend
            // 
            this.tsTrend.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTrend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrintTrend,
            this.tsbRotateTrend,
            this.tsbRestoreRanging,
            this.tsbShowTrendProperties,
            this.toolStripSeparator7,
            this.tsbStartStopUpdateTrend,
            this.tsbRecordOnlineData,
            this.tsbShowRecordedData,
            this.tsbExport,
            this.tsbCapture,
            this.prbTrend});
            this.tsTrend.Location = new System.Drawing.Point(0, 0);
            this.tsTrend.Name = "tsTrend";
            this.tsTrend.Size = new System.Drawing.Size(843, 25);
            this.tsTrend.TabIndex = 9;
            // 
            // tsbPrintTrend
            // 
            this.tsbPrintTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrintTrend.Image = Properties.Resources.Print16x16;
            this.tsbPrintTrend.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbPrintTrend.Name = "tsbPrintTrend";
            this.tsbPrintTrend.Size = new System.Drawing.Size(23, 22);
            this.tsbPrintTrend.Text = "Print current trend";
            this.tsbPrintTrend.Click += new System.EventHandler(this.PrintTrend_Click);
            // 
            // tsbRotateTrend
            // 
            this.tsbRotateTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRotateTrend.Image = Properties.Resources.TrendRotateScales16x16;
            this.tsbRotateTrend.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbRotateTrend.Name = "tsbRotateTrend";
            this.tsbRotateTrend.Size = new System.Drawing.Size(23, 22);
            this.tsbRotateTrend.Text = "Rotate trend";
            this.tsbRotateTrend.Click += new System.EventHandler(this.RotateTrend_Click);
            // 
            // tsbRestoreRanging
            // 
            this.tsbRestoreRanging.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRestoreRanging.Image = Properties.Resources.TrendRestoreScales16x16;
            this.tsbRestoreRanging.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbRestoreRanging.Name = "tsbRestoreRanging";
            this.tsbRestoreRanging.Size = new System.Drawing.Size(23, 22);
            this.tsbRestoreRanging.Text = "Restore Y-scales";
            this.tsbRestoreRanging.Click += new System.EventHandler(this.RestoreRanging_Click);
            // 
            // tsbShowTrendProperties
            // 
            this.tsbShowTrendProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowTrendProperties.Image = Properties.Resources.TrendConfigDialog16x16;
            this.tsbShowTrendProperties.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbShowTrendProperties.Name = "tsbShowTrendProperties";
            this.tsbShowTrendProperties.Size = new System.Drawing.Size(23, 22);
            this.tsbShowTrendProperties.Text = "Show trend configuration dialog";
            this.tsbShowTrendProperties.Click += new System.EventHandler(this.ShowTrendProperties_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbStartStopUpdateTrend
            // 
            this.tsbStartStopUpdateTrend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStartStopUpdateTrend.Image = Properties.Resources.TrendStart16x16;
            this.tsbStartStopUpdateTrend.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbStartStopUpdateTrend.Name = "tsbStartStopUpdateTrend";
            this.tsbStartStopUpdateTrend.Size = new System.Drawing.Size(23, 22);
            this.tsbStartStopUpdateTrend.Text = "Start update data|Stop update data";
            this.tsbStartStopUpdateTrend.Click += new System.EventHandler(this.StartStopUpdateTrend_Click);
            // 
            // tsbRecordOnlineData
            // 
            this.tsbRecordOnlineData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRecordOnlineData.Image = Properties.Resources.TrendRecordStop16x16;
            this.tsbRecordOnlineData.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbRecordOnlineData.Name = "tsbRecordOnlineData";
            this.tsbRecordOnlineData.Size = new System.Drawing.Size(23, 22);
            this.tsbRecordOnlineData.Text = "Start recording data into database|Stop recording data into database";
            this.tsbRecordOnlineData.Click += new System.EventHandler(this.RecordOnlineData_Click);
            // 
            // tsbShowRecordedData
            // 
            this.tsbShowRecordedData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowRecordedData.Image = Properties.Resources.TrendArchiveReadFromDB16x16;
            this.tsbShowRecordedData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowRecordedData.Name = "tsbShowRecordedData";
            this.tsbShowRecordedData.Size = new System.Drawing.Size(23, 22);
            this.tsbShowRecordedData.Text = "Show Recorded Data";
            this.tsbShowRecordedData.ToolTipText = "Show recorded data from database";
            this.tsbShowRecordedData.Click += new System.EventHandler(this.ShowRecordedData_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExportEn,
            this.tsbExportDe});
            this.tsbExport.Image = Properties.Resources.CopyFile16x16;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(32, 22);
            this.tsbExport.Text = "Export data to CSV file";
            this.tsbExport.ButtonClick += new System.EventHandler(this.tsbProfileExport_ButtonClick);
            // 
            // tsbExportEn
            // 
            this.tsbExportEn.Name = "tsbExportEn";
            this.tsbExportEn.Size = new System.Drawing.Size(137, 22);
            this.tsbExportEn.Text = "English (US)";
            this.tsbExportEn.Click += new System.EventHandler(this.tsbProfileExportEn_Click);
            // 
            // tsbExportDe
            // 
            this.tsbExportDe.Name = "tsbExportDe";
            this.tsbExportDe.Size = new System.Drawing.Size(137, 22);
            this.tsbExportDe.Text = "Others";
            this.tsbExportDe.Click += new System.EventHandler(this.tsbProfileExportDe_Click);
            // 
            // tsbCapture
            // 
            this.tsbCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCapture.Image = Properties.Resources.Capture;
            this.tsbCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCapture.Name = "tsbCapture";
            this.tsbCapture.Size = new System.Drawing.Size(23, 22);
            this.tsbCapture.Text = "Capture";
            this.tsbCapture.ToolTipText = "Capture Trend";
            this.tsbCapture.Click += new System.EventHandler(this.tsbCapture_Click);
            // 
            // prbTrend
            // 
            this.prbTrend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.prbTrend.Name = "prbTrend";
            this.prbTrend.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.prbTrend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.prbTrend.Size = new System.Drawing.Size(140, 22);
            this.prbTrend.Step = 1;
            this.prbTrend.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.prbTrend.Visible = false;
            // 
            // axTrend
            // 
            this.axTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axTrend.Enabled = true;
            this.axTrend.Location = new System.Drawing.Point(0, 25);
            this.axTrend.Name = "axTrend";
            this.axTrend.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTrend.OcxState")));
            this.axTrend.Size = new System.Drawing.Size(843, 475);
            this.axTrend.TabIndex = 10;
            this.axTrend.XScaleChanged += new AxTrView20Lib._DTrendEvents_XScaleChangedEventHandler(this.axTrend_XScaleChanged);
            this.axTrend.CurveChanged += new AxTrView20Lib._DTrendEvents_CurveChangedEventHandler(this.axTrend_CurveChanged);
            this.axTrend.YScaleChanged += new AxTrView20Lib._DTrendEvents_YScaleChangedEventHandler(this.axTrend_YScaleChanged);
            this.axTrend.XScActualRangeChange += new AxTrView20Lib._DTrendEvents_XScActualRangeChangeEventHandler(this.axTrend_XScActualRangeChange);
            this.axTrend.YScActualRangeChange += new AxTrView20Lib._DTrendEvents_YScActualRangeChangeEventHandler(this.axTrend_YScActualRangeChange);
            this.axTrend.Enter += new System.EventHandler(this.axTrend_Enter);
            this.axTrend.Leave += new System.EventHandler(this.axTrend_Leave);
            // 
            // TrendViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axTrend);
            this.Controls.Add(this.tsTrend);
            this.Name = "TrendViewerControl";
            this.Size = new System.Drawing.Size(843, 500);
            this.tsTrend.ResumeLayout(false);
            this.tsTrend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axTrend)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
