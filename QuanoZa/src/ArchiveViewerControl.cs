/*
 * Hosts a trend-viewer ActiveX control that draws archived datapoint values from a database and
 * lets the user print, rotate, rescale and capture the plot. ResetViewer clears every curve and
 * scale. UpdateViewerSettings copies stored colors onto the viewer, and UpdateViewerData loads the
 * checked datapoints as curves; the toolbar and ActiveChanged run these three in that order.
 * Status entries found while loading go into StateData, and axViewer_PostDrawCurves draws them as
 * labelled markers after each repaint. Save and CaptureScales write the viewer's scale layout and
 * ranges back to the database, and any Y-scale edit raises ControlModified through the Modified
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AxTrView20Lib;
using EvveDex;
using TrView20Lib;

namespace QuanoZa {
    /// <summary>
    /// Summary description for ArchiveViewerControl.
    /// </summary>
    internal sealed partial class ArchiveViewerControl : UserControl, IModifiable {
        #region Events

        /// <summary>
        /// Raised only when Modified is set to true; a handler can clear the flag it is given and
        /// so keep the control unmodified.
        /// </summary>
        public event EventHandler<ModifiedEventArgs> ControlModified;

        #endregion

        #region Fields

        /// <summary>
        /// Category name shared by every designer attribute below.
        /// </summary>
        private const string PropertyCategory = "Misc";

        /// <summary>
        /// Status entries for each curve, filled by UpdateViewerData from values of type 2 and read
        /// by axViewer_PostDrawCurves on every repaint. It is cleared by ResetViewer and again at
        /// the start of each data load, so it only holds entries for the curves of the latest load.
        /// </summary>
        public readonly Dictionary<enumCurveNumber, List<TrendViewerStatusData>> StateData
            = new Dictionary<enumCurveNumber, List<TrendViewerStatusData>>();

        /// <summary>
        /// Backing field for Modified; it holds the value returned by OnControlModified, not always
        /// the value that was assigned.
        /// </summary>
        private bool _modified;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the designer layout, then configures the viewer before the control is shown.
        /// </summary>
        public ArchiveViewerControl() {
            // The control stays hidden while the designer code and the viewer setup run, and is
            // shown again at the end.
            Visible = false;

            InitializeComponent();

            axViewer.SetLicense("TRVIEW-LICENSE-KEY");
            // The trend configuration dialog stays off until UpdateViewerData has loaded at least
            // one curve.
            axViewer.UserDialogEnabled = false;
            // Turns on the viewer's user-click custom event.
            axViewer.EnableCustomEvent(enumCustomTrendEvent.trncUserClick, 1);

            Visible = true;
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Hides the control first, so it is no longer visible while its components are
            // disposed.
            Visible = false;

            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Setting true runs the ControlModified handlers, and they decide the stored value.
        /// Setting false stores false without raising the event.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Modified {
            get { return _modified; }
            set { _modified = OnControlModified(value); }
        }

        /// <summary>
        /// Database used by every load and save method here. UpdateViewerData returns at once while
        /// it is null.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public DatabaseProvider DbConnection { private get; set; }

        /// <summary>
        /// Footer text for printing. pd_PrintPage reads entries 0 to 4 and replaces the @@@, $$$
        /// and ### placeholders in them.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(true)]
        public string[] FootLines { private get; set; }

        /// <summary>
        /// Replaces the $$$ placeholder in the printed footer lines.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(true)]
        public string ProjectName { private get; set; }

        /// <summary>
        /// Stored viewer configuration. When it is null, Save does nothing, UpdateViewerSettings
        /// falls back to ResetViewer, and Y-scale changes no longer mark the control modified.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(true)]
        public ArchiveConfig Configuration { private get; set; }

        /// <summary>
        /// Write-only. Activating shows the ruler window only if the ruler is on (Start turns it
        /// on, Stop turns it off); deactivating always hides it.
        /// </summary>
        [Category(PropertyCategory)]
        [Browsable(false)]
        public bool Active {
            set {
                if (value) {
                    axViewer.RulerWindow = axViewer.Ruler;
                } else {
                    axViewer.RulerWindow = false;
                }
            }
        }

        /// <summary>
        /// Write-only. Setting true rebuilds the whole viewer from the database; setting false only
        /// hides the ruler window.
        /// </summary>
        public bool ActiveChanged {
            set {
                if (value) {
                    // The viewer is hidden while it is reset, restyled and reloaded, and shown
                    // again afterwards.
                    axViewer.Visible = false;
                    axViewer.RulerWindow = true;

                    ResetViewer();
                    UpdateViewerSettings();
                    UpdateViewerData();

                    axViewer.Visible = true;
                } else {
                    axViewer.RulerWindow = false;
                }
            }
        }

        #endregion

        #region API Methods

        /// <summary>
        /// Turns the ruler on and empties the viewer; curves appear only after a later data load
        /// such as ActiveChanged or the status-values button.
        /// </summary>
        public void Start() {
            axViewer.UserDialogEnabled = false;
            axViewer.Ruler = true;

            ResetViewer();
        }

        /// <summary>
        /// Turns off both the ruler and its window, so a later Active = true keeps the window
        /// hidden until Start runs again.
        /// </summary>
        public void Stop() {
            axViewer.Ruler = false;
            axViewer.RulerWindow = false;
        }

        /// <summary>
        /// Puts each Y scale back to the ranges and positions stored in the database.
        /// </summary>
        public void UpdateControl() {
            UpdateTrendCurveScales();
        }

        /// <summary>
        /// Writes the viewer's current colors and Y-scale layout back to the database. Nothing
        /// happens without a Configuration, or when reading it from the database fails.
        /// </summary>
        public void Save() {
            if (Configuration != null) {
                ArchiveConfig c = Configuration;
                // The configuration is read fresh from the database first, so only the six color
                // fields below change before it is written back.
                if (c.Get(DbConnection)) {
                    c.Viewer.BackgroundColor = axViewer.TrendBackColor;
                    c.Viewer.DWBackColor = axViewer.DWBackColor;
                    c.Viewer.OVBarsBackColor = axViewer.OVBarsBackColor;
                    c.Viewer.OVBarsRangeColor = axViewer.OVBarsRangeColor;
                    c.Viewer.RulerColor = axViewer.RulerColor;
                    c.Viewer.AuxLinesColor = axViewer.TrendAuxLinesColor;
                    c.Update(DbConnection);

                    // Loads the stored Y-scale rows, so only scales that already exist in the
                    // database are updated; scales missing there are not added.
                    ArchiveViewerConfiguration cc = new ArchiveViewerConfiguration();
                    cc.GetYScales(DbConnection);

                    foreach (TrendYScale y in cc.YScales) {
                        short g = 0, s = 0, r = 0, sz = 0;
                        // Reads group, column, row and size from the viewer as shorts through ref
                        // parameters; they are cast to the scale's enum fields below.
                        axViewer.YScGetPosition(y.yScaleNumber, ref g, ref s, ref r, ref sz);

                        y.group = (enumScaleGroupNumber)g;
                        y.column = (enumScaleColumnNumber)s;
                        y.row = (enumScaleRowNumber)r;
                        y.scaleSize = sz;
                        y.scaleColor = axViewer.get_YScForeColor(y.yScaleNumber);
                        y.rangeMin = axViewer.get_YScActualRangeMin(y.yScaleNumber);
                        y.rangeMax = axViewer.get_YScActualRangeMax(y.yScaleNumber);
                        y.Update(DbConnection);
                    }
                }
            }
        }

        #endregion

        #region Control Event Handling

        /// <summary>
        /// Runs after the viewer draws its curves and paints status markers on the same device
        /// context, on top of the plot.
        /// </summary>
        private void axViewer_PostDrawCurves(object sender, _DTrendEvents_PostDrawCurvesEvent e) {
            // Markers are drawn only in the normal orientation and only while the status-values
            // toggle is checked.
            if (!axViewer.Rotated && btnDisplayStatusValues.Checked) {
                // Wraps the viewer's HDC in a Graphics so the labels use pixel coordinates, the
                // same units as the point calculations below.
                using (Graphics g = Graphics.FromHdc((IntPtr)e.hDC)) {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.RenderingOrigin = new Point((int)g.VisibleClipBounds.X, (int)g.VisibleClipBounds.Y);

                    // Bold copy of the control font, used for every status label.
                    using (Font f = new Font(Font, FontStyle.Bold)) {
                        // Each curve's markers and labels use that curve's own color.
                        foreach (KeyValuePair<enumCurveNumber, List<TrendViewerStatusData>> sd in StateData) {
                            Color cc = axViewer.get_CurveColor(sd.Key);

                            using (SolidBrush b = new SolidBrush(cc)) {
                                List<TrendViewerStatusData> dl = sd.Value;

                                foreach (TrendViewerStatusData d in dl) {
                                    // Label text is the numeric state code, or the enum's
                                    // description when the code is a defined ArchiveValueStateEnum
                                    // value.
                                    short state = d.Datapoint.State;
                                    string text = state.ToString();
                                    if (Enum.IsDefined(typeof(ArchiveValueStateEnum), state)) {
                                        text = EvveDex.Functions.GetDescriptionAttribute((ArchiveValueStateEnum)state);
                                    }
                                    // Converts the OLE timestamp to the viewer's time unit, the
                                    // unit XScCalculatePoint expects.
                                    double tvt = TimeConvert.OleTimeToTvTime(d.Datapoint.TimestampRaw);

                                    int ax = 0, ay = 0, vx = 0, vy = 0;
                                    // Maps the stored curve value through the curve's Y scale and
                                    // the timestamp through its X scale to pixels. A marker is
                                    // drawn only when both mappings succeed.
                                    if (axViewer.YScCalculatePoint(axViewer.get_CurveRelatedYScale(sd.Key), e.hDC, d.CurveValue, ref ax, ref ay) &&
                                            axViewer.XScCalculatePoint(axViewer.get_CurveRelatedXScale(sd.Key), e.hDC, tvt, ref vx, ref vy)) {
                                        // Only the Y pixel from the first call and the X pixel
                                        // from the second are used. Points outside the visible
                                        // clip area are skipped.
                                        if (g.VisibleClipBounds.Contains(vx, ay)) {
                                            // Draws a 10 by 10 square centered on the point, with
                                            // the label starting 5 pixels right of and below that
                                            // center.
                                            g.FillRectangle(b, vx - 5, ay - 5, 10, 10);
                                            // The label's measured height places the optional
                                            // second line directly below it.
                                            SizeF sz = g.MeasureString(text, f);
                                            g.DrawString(text, f, b, vx + 5, ay + 5);

                                            //additional states
                                            string addState = string.Empty;
                                            // Second label line for two state types; every other
                                            // state gets no second line.
                                            int executionMode;
                                            switch (d.Datapoint.State) {
                                            case (short)ArchiveValueStateEnum.ScheduleExecutionMode:
                                                // The mode is the top 8 bits of the value read as a
                                                // 32-bit unsigned number; for example a value whose
                                                // top byte is 3 gives mode 3.
                                                executionMode = (int)Convert.ToUInt32(d.Datapoint.Value) >> 24;

                                                switch (executionMode) {
                                                case (int)ScheduleExecutionModeEnum.ScheduledStart:
                                                case (int)ScheduleExecutionModeEnum.ManualStart:
                                                    addState = "Power";
                                                    break;
                                                case (int)ScheduleExecutionModeEnum.Command:
                                                    addState = "Command";
                                                    break;
                                                case (int)ScheduleExecutionModeEnum.EmergencyStop:
                                                    addState = "Watchdog";
                                                    break;
                                                default:
                                                    addState = "Unexpected";
                                                    break;
                                                }

                                                // The chosen word is shown in parentheses, for
                                                // example (Command).
                                                addState = "(" + addState + ")";
                                                break;
                                            case (short)ArchiveValueStateEnum.AccessTime:
                                                DateTime end = d.Datapoint.Timestamp;
                                                // The value counts seconds back from the timestamp:
                                                // a value of 90 gives a start 90 seconds before the
                                                // end, shown as (start ---> end) in
                                                // invariant-culture format.
                                                DateTime start = end.AddSeconds(-d.Datapoint.Value);
                                                String startS = start.ToString(CultureInfo.InvariantCulture);
                                                String endS = end.ToString(CultureInfo.InvariantCulture);
                                                addState = "(" + startS + " ---> " + endS + ")";
                                                break;
                                            }

                                            // Drawn one text line below the first label, at the
                                            // same left edge.
                                            if (!String.IsNullOrEmpty(addState)) {
                                                g.DrawString(addState, f, b, vx + 5, ay + 5 + sz.Height);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a grid-line step that fits the visible X span; scales of any other type are left
        /// as they are.
        /// </summary>
        private void axViewer_XScActualRangeChange(object sender, _DTrendEvents_XScActualRangeChangeEvent e) {
            if (axViewer.get_XScScaleType(e.scaleNumber) == enumScaleType.trtDateTime) {
                // The span is in the viewer's X units. For example a span of 500 falls under 600
                // and gets a step of 60.
                double range = e.pNewARMax - e.pNewARMin;
                // Grid-line count is set to -1 before one of the six step values is chosen below.
                axViewer.set_XScAuxLinesNumber(e.scaleNumber, -1);
                // Spans under 10, 100, 600, 3600, 86400 and 604800 get steps of 1, 10, 60, 600,
                // 3600 and 86400.
                if (range < 10) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 1);
                } else if (range < 100) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 10);
                } else if (range < 600) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 60);
                } else if (range < 3600) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 600);
                } else if (range < 24 * 3600) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 3600);
                } else if (range < 7 * 24 * 3600) {
                    axViewer.set_XScAuxLinesStep(e.scaleNumber, 24 * 3600);
                } else {
                    // Spans of 7 * 24 * 3600 or more get no step; the grid-line count is set to 0
                    // instead.
                    axViewer.set_XScAuxLinesNumber(e.scaleNumber, 0);
                }
            }
        }

        /// <summary>
        /// Any Y-scale change by the user marks the control modified, but only once a Configuration
        /// is set.
        /// </summary>
        private void axViewer_YScaleChanged(object sender, _DTrendEvents_YScaleChangedEvent e) {
            if (Configuration == null) {
                return;
            }

            // Goes through the Modified setter, so the ControlModified handlers decide the stored
            // flag.
            Modified = true;
        }

        #endregion

        #region Button Handling Functions

        /// <summary>
        /// Prints the current trend on one landscape page after the user confirms the print dialog.
        /// </summary>
        private void btnPrintTrend_Click(object sender, EventArgs e) {
            PrintDocument pd = new PrintDocument {
                DefaultPageSettings = {
                    Landscape = true
                }
            };

            pd.PrintPage += pd_PrintPage;

            // The page range is fixed to 1 to 1, because pd_PrintPage always draws exactly one
            // page.
            PrintDialog printDialog = new PrintDialog {
                PrinterSettings = {
                    MinimumPage = 1,
                    MaximumPage = 1
                },
                AllowCurrentPage = true,
                AllowPrintToFile = true,
                AllowSomePages = true,
                ShowNetwork = true,
                UseEXDialog = true,
                Document = pd
            };

            // Print runs only after OK; pd_PrintPage then draws the page.
            if (printDialog.ShowDialog(this) == DialogResult.OK) {
                pd.Print();
            }
        }

        /// <summary>
        /// Draws the page: the configuration text as a header, the trend in the middle, and five
        /// footer lines under the bottom margin. Expects FootLines to hold at least five entries.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e) {
            // Works on a copy, so replacing placeholders never changes FootLines itself.
            string[] lines = FootLines.Clone() as string[];
            if (lines != null) {
                for (int cnt = 0; cnt < lines.Length; cnt++) {
                    // @@@ becomes the current short date, $$$ the project name and ### the page
                    // number, which is always 1.
                    if (lines[cnt].Contains("@@@"))
                        lines[cnt] = lines[cnt].Replace("@@@", DateTime.Now.ToShortDateString());
                    if (lines[cnt].Contains("$$$"))
                        lines[cnt] = lines[cnt].Replace("$$$", ProjectName);
                    if (lines[cnt].Contains("###"))
                        lines[cnt] = lines[cnt].Replace("###", 1.ToString(CultureInfo.InvariantCulture));
                }
                // The 14 pt font is for the header; the 8 pt font is for the footer lines.
                using (Font f = new Font("Courier New", 14, FontStyle.Bold)) {
                    using (Font f2 = new Font("Courier New", 8, FontStyle.Regular)) {

                        float x;
                        // Draw header   
                        float top = e.MarginBounds.Top;
                        // Centers roughly by estimating the text width as character count times
                        // the small font's point size; for example 20 characters at 8 pt are
                        // treated as 160 units wide.
                        float left = e.MarginBounds.Width / 2f - Configuration.ToString().Length / 2f * f2.SizeInPoints + e.MarginBounds.Left;

                        e.Graphics.DrawString(Configuration.ToString(), f, Brushes.Black, left, top, StringFormat.GenericTypographic);

                        // The footer starts at the bottom margin, with a rule drawn across the
                        // full margin width.
                        top = e.MarginBounds.Bottom;
                        string s = lines[0];
                        left = e.MarginBounds.Left;
                        e.Graphics.DrawLine(new Pen(Color.Black, 0.8f), new Point((int)left, (int)top), new Point(e.MarginBounds.Right, (int)top));
                        e.Graphics.DrawString(s, f2, Brushes.Black, left, top, StringFormat.GenericTypographic);

                        s = lines[1];
                        x = (float)Math.Ceiling(e.MarginBounds.Right - s.Length * f2.SizeInPoints);
                        e.Graphics.DrawString(s, f2, Brushes.Black, x, top, StringFormat.GenericTypographic);

                        top = e.MarginBounds.Bottom + f2.Height + 5;
                        s = lines[2];
                        left = e.MarginBounds.Left;
                        e.Graphics.DrawString(s, f2, Brushes.Black, left, top, StringFormat.GenericTypographic);

                        s = lines[3];
                        x = e.MarginBounds.Width / 2f - s.Length / 2f * f2.SizeInPoints + e.MarginBounds.Left;
                        e.Graphics.DrawString(s, f2, Brushes.Black, x, top, StringFormat.GenericTypographic);

                        s = lines[4];
                        x = e.MarginBounds.Right - s.Length * f2.SizeInPoints;
                        e.Graphics.DrawString(s, f2, Brushes.Black, x, top, StringFormat.GenericTypographic);

                        // Margins are in hundredths of an inch. Switching to pixels means each
                        // value is divided by 100 and multiplied by the DPI; a 100 left margin at
                        // 600 DPI becomes 600 pixels.
                        e.Graphics.PageUnit = GraphicsUnit.Pixel;
                        // The trend area starts two header-font sizes below the top margin and
                        // ends three header-font sizes plus 5 above the bottom, so the header and
                        // footer stay clear of the plot.
                        RectangleF r = new RectangleF(e.MarginBounds.Left / 100f * e.Graphics.DpiX,
                                (e.MarginBounds.Top + f.SizeInPoints * 2f) / 100f * e.Graphics.DpiY,
                                e.MarginBounds.Width / 100f * e.Graphics.DpiX,
                                (e.MarginBounds.Height - f.SizeInPoints * 3f - 5f) / 100f * e.Graphics.DpiY);
                        // The viewer prints through a raw HDC passed as an int.
                        int hdc = e.Graphics.GetHdc().ToInt32();
                        axViewer.PrintTrend(hdc, (int)r.Left, (int)r.Top, (int)r.Width, (int)r.Height, enumAngleValue.trtNoAngleAccent, enumLegendStyle.trtLegendYScale);

                        // The page range is fixed to one page, so no further pages are requested.
                        e.HasMorePages = false;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles orientation; status markers are not drawn while the view is rotated.
        /// </summary>
        private void btnRotateTrend_Click(object sender, EventArgs e) {
            axViewer.Rotated = !axViewer.Rotated;
        }

        /// <summary>
        /// Puts the Y scales back to their stored ranges and positions, undoing zooms and drags.
        /// </summary>
        private void btnRestoreYScales_Click(object sender, EventArgs e) {
            UpdateTrendCurveScales();
        }

        /// <summary>
        /// The dialog opens only after a data load has enabled it. ResetViewer disables it again.
        /// </summary>
        private void btnShowTrendProperties_Click(object sender, EventArgs e) {
            if (axViewer.UserDialogEnabled) {
                axViewer.CallUserDialog();
            }
        }

        /// <summary>
        /// The toggle state is already flipped by CheckOnClick, so the viewer is rebuilt and the
        /// next repaint draws markers or leaves them out.
        /// </summary>
        private void btnDisplayStatusValues_Click(object sender, EventArgs e) {
            axViewer.Visible = false;

            ResetViewer();
            UpdateViewerSettings();
            UpdateViewerData();

            axViewer.Visible = true;
        }

        /// <summary>
        /// Fits the view to the loaded data without saving the new ranges.
        /// </summary>
        private void tsbCapture_Click(object sender, EventArgs e) {
            CaptureViewer();
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Applies one scale's stored range and its interpolation style inside a single locked
        /// update.
        /// </summary>
        public void UpdateYScale(TrendYScale ys) {
            axViewer.LockUpdate = true;

            axViewer.set_YScActualRangeMin(ys.yScaleNumber, ys.rangeMin);
            axViewer.set_YScActualRangeMax(ys.yScaleNumber, ys.rangeMax);
            // The Y-scale number is reused as a curve number, so the interpolation style goes to
            // the curve with the same index.
            enumCurveNumber tmp = (enumCurveNumber)ys.yScaleNumber;
            axViewer.set_CurveInterpolStyle(tmp, ys.interpolStyle);

            axViewer.LockUpdate = false;
        }

        /// <summary>
        /// Reapplies range and position for every Y scale stored in the database.
        /// </summary>
        private void UpdateTrendCurveScales() {
            // The earlier lock state is restored, not cleared, so this method can run inside a
            // caller's own locked update without ending it early.
            bool locked = axViewer.LockUpdate;
            try {
                axViewer.LockUpdate = true;

                TrendYScale[] yss = TrendYScale.GetAll(DbConnection);
                foreach (TrendYScale ys in yss) {
                    axViewer.set_YScActualRangeMin(ys.yScaleNumber, ys.rangeMin);
                    axViewer.set_YScActualRangeMax(ys.yScaleNumber, ys.rangeMax);
                    axViewer.YScSetPosition(ys.yScaleNumber, ys.group, ys.column, ys.row, (short)ys.scaleSize, 1);
                }
            } finally {
                axViewer.LockUpdate = locked;
            }
        }

        /// <summary>
        /// Puts the viewer back to an empty state: it removes all data, hides and disables every
        /// curve, clears scale texts and resets Y-scale limits. It also empties StateData and
        /// disables the user dialog.
        /// </summary>
        public void ResetViewer() {
            try {
                axViewer.LockUpdate = true;
                axViewer.UserDialogEnabled = false;

                // Clearing here keeps PostDrawCurves from drawing markers for curves that no
                // longer exist.
                StateData.Clear();

                // Covers curve numbers 0 to 511, the same range CaptureViewer scans.
                for (int cc = 0; cc <= 511; ++cc) {
                    enumCurveNumber c = (enumCurveNumber)cc;
                    axViewer.DeleteData(c);
                    axViewer.set_CurveVisible(c, 0);
                    axViewer.set_CurveEnabled(c, 0);
                }

                foreach (enumXScaleNumber x in Enum.GetValues(typeof(enumXScaleNumber))) {
                    axViewer.set_XScText(x, string.Empty);
                }

                // Y scales are disabled, made interactive, untitled and given the widest float
                // limits. UpdateViewerData enables only those it uses.
                foreach (enumYScaleNumber y in Enum.GetValues(typeof(enumYScaleNumber))) {
                    axViewer.set_XScVisible(y, 0);
                    axViewer.set_YScEnabled(y, 0);
                    axViewer.set_YScInteractive(y, 1);
                    axViewer.set_YScText(y, string.Empty);
                    axViewer.set_YScRangeMin(y, float.MinValue);
                    axViewer.set_YScRangeMax(y, float.MaxValue);
                }
            } finally {
                // Runs even when a step above throws, so the viewer never stays locked, and it
                // repaints once at the end.
                axViewer.LockUpdate = false;
                axViewer.Refresh();
            }
        }

        /// <summary>
        /// Applies the stored colors to the viewer. Without a Configuration the viewer is reset
        /// instead; if reading the configuration fails, nothing changes.
        /// </summary>
        private void UpdateViewerSettings() {
            if (Configuration != null) {
                if (Configuration.Get(DbConnection)) {
                    ViewerConfiguration c = Configuration.Viewer;
                    axViewer.LockUpdate = true;
                    axViewer.TrendAuxLinesColor = c.AuxLinesColor;
                    axViewer.TrendBackColor = c.BackgroundColor;
                    axViewer.DWBackColor = c.DWBackColor;
                    axViewer.OVBarsBackColor = c.OVBarsBackColor;
                    axViewer.OVBarsRangeColor = c.OVBarsRangeColor;
                    axViewer.RulerColor = c.RulerColor;
                    axViewer.LockUpdate = false;
                    axViewer.Refresh();
                }
            } else {
                // ResetViewer also empties StateData and disables the user dialog.
                ResetViewer();
            }
        }

        /// <summary>
        /// Loads every checked datapoint from the database as a curve, fills StateData with its
        /// status entries, and sets the X range to span all loaded timestamps.
        /// </summary>
        private void UpdateViewerData() {
            if (DbConnection == null) {
                return;
            }

            // Sets up X scale 0 as a date-and-time axis that does not follow new data. Every curve
            // below is tied to this scale.
            axViewer.LockUpdate = true;
            axViewer.set_XScGroup(enumXScaleNumber.trnXScale0, enumScaleGroupNumber.trgNoGroup);
            axViewer.set_XScColumn(enumXScaleNumber.trnXScale0, enumScaleColumnNumber.trcLeftColumn);
            axViewer.set_XScForeColor(enumXScaleNumber.trnXScale0, (uint)ColorTranslator.ToOle(Color.Black));
            axViewer.set_XScText(enumXScaleNumber.trnXScale0, @"Date and Time");
            axViewer.set_XScScaleType(enumXScaleNumber.trnXScale0, enumScaleType.trtDateTime);
            axViewer.set_XScFollowMode(enumXScaleNumber.trnXScale0, 0);
            axViewer.set_XScAutoFollowMode(enumXScaleNumber.trnXScale0, 0);

            try {
                Cursor.Current = Cursors.WaitCursor;

                // Cleared again here as well as in ResetViewer, so a load on its own never keeps
                // old markers.
                StateData.Clear();

                // Running minimum and maximum of raw OLE timestamps over all values of all curves.
                // With no values at all they keep these starting numbers.
                double minX = DateTime.MaxValue.ToOADate();
                double maxX = 0;
                List<ArchiveDatapoint> l = ArchiveDatapoint.GetAll(DbConnection);
                int c = 0;
                foreach (ArchiveDatapoint l1 in l.Where(d => d.ItemChecked)) {
                    // Curves are numbered in load order: the first checked datapoint becomes curve
                    // 0, the next curve 1, and so on.
                    enumCurveNumber curveNumber = (enumCurveNumber)Enum.Parse(typeof(enumCurveNumber), c.ToString(CultureInfo.InvariantCulture), true);
                    ++c;

                    enumYScaleNumber yScaleNumber = l1.YScale.yScaleNumber;

                    if (!StateData.ContainsKey(curveNumber)) {
                        StateData.Add(curveNumber, new List<TrendViewerStatusData>());
                    }

                    axViewer.set_CurveEnabled(curveNumber, 1);
                    axViewer.set_CurveText(curveNumber, l1.Description);
                    axViewer.set_CurveVisible(curveNumber, 1);
                    axViewer.set_CurveInterpolStyle(curveNumber, l1.YScale.interpolStyle);
                    axViewer.set_CurveSymbolStep(curveNumber, -1);
                    axViewer.set_CurveRelatedXScale(curveNumber, enumXScaleNumber.trnXScale0);
                    axViewer.set_CurveRelatedYScale(curveNumber, yScaleNumber);
                    // The X type was just set to date-time, so the date-time branch is the one
                    // taken here.
                    switch (axViewer.get_XScScaleType(enumXScaleNumber.trnXScale0)) {
                    case enumScaleType.trtNumeric: {
                            axViewer.set_CurveDispAverageComp(curveNumber, 0);
                            axViewer.set_CurveDispRangeComp(curveNumber, 0);
                            axViewer.set_CurveSymbol(curveNumber, (enumSymbolNumber)(-1));
                            break;
                        }
                    case enumScaleType.trtDateTime: {
                            axViewer.set_CurveDispRangeComp(curveNumber, 1);
                            break;
                        }
                    }

                    axViewer.set_XScVisible(yScaleNumber, 1);
                    string yScaleText = string.Format("{0} [{1}]", l1.YScale.description, l1.YScale.dimension);
                    axViewer.set_YScText(yScaleNumber, yScaleText);
                    axViewer.set_YScForeColor(yScaleNumber, (uint)ColorTranslator.ToOle(axViewer.get_CurveColor(curveNumber)));
                    axViewer.set_YScDlgForeColor(yScaleNumber, 1);

                    // Reads the datapoint's values from the database into Values.
                    l1.GetValues(DbConnection);

                    DatapointValue[] values = l1.Values;

                    // Last seen measured value. Status entries are placed at this height on the
                    // curve.
                    double lv = 0;

                    if (values.Length > 0) {
                        // When the data opens with a status entry, the first later value that is
                        // neither type 2 nor type 0 sets the height. For types 2, 2, 0, 1 the scan
                        // stops at index 3. If none exists, the height stays 0.
                        if (values[0].Type == 2) {
                            int pos = 0;
                            do {
                                pos++;
                            } while ((pos < (values.Length)) &&
                                    ((values[pos].Type == 2) ||
                                    (values[pos].Type == 0)));

                            if (pos < values.Length) {
                                lv = values[pos].Value;
                            }
                        }

                        List<double> xDataSA = new List<double>(values.Length);
                        List<double> yDataSA = new List<double>(values.Length);
                        List<int> pointStyleSA = new List<int>(values.Length);

                        // Each value widens the X range whatever its type. Only type 1 becomes a
                        // plot point and only type 2 becomes a status marker; other types are
                        // skipped.
                        foreach (DatapointValue val in values) {
                            //minX
                            double v = val.TimestampRaw;
                            if (v < minX) {
                                minX = v;
                            }

                            //maxX
                            if (v > maxX) {
                                maxX = v;
                            }

                            switch (val.Type) {
                            case 1: {
                                    xDataSA.Add(TimeConvert.OleTimeToTvTime(val.TimestampRaw));
                                    // NaN is plotted as 0, but lv keeps the NaN, so a following
                                    // status marker may not map to a point.
                                    yDataSA.Add(double.IsNaN(val.Value) ? 0 : val.Value);
                                    pointStyleSA.Add(0);
                                    lv = val.Value;
                                    break;
                                }
                            case 2: {
                                    StateData[curveNumber].Add(new TrendViewerStatusData(val, lv));
                                    break;
                                }
                            }
                        }

                        // Data is passed to the viewer in one call per axis, and only when at
                        // least one measured value exists.
                        if (xDataSA.Count > 0 && yDataSA.Count > 0) {
                            axViewer.AddXDataSA(curveNumber, xDataSA.ToArray(), xDataSA.Count);
                            axViewer.AddYDataSA(curveNumber, yDataSA.ToArray(), pointStyleSA.ToArray(), 0, yDataSA.Count);
                        }
                    }

                    axViewer.set_YScVisible(yScaleNumber, 1);
                    axViewer.set_YScEnabled(yScaleNumber, 1);
                    // The configuration dialog is enabled once at least one checked datapoint has
                    // been loaded.
                    axViewer.UserDialogEnabled = true;
                }

                // Converts the OLE extremes to the viewer's time unit to show the full span of
                // loaded data.
                axViewer.set_XScActualRangeMin(enumXScaleNumber.trnXScale0, TimeConvert.OleTimeToTvTime(minX));
                axViewer.set_XScActualRangeMax(enumXScaleNumber.trnXScale0, TimeConvert.OleTimeToTvTime(maxX));
            } finally {
                Cursor.Current = Cursors.Default;
                axViewer.LockUpdate = false;
                axViewer.Refresh();
            }
        }

        /// <summary>
        /// Fits each given Y scale to the data of the curves tied to it, among curves 0 to dpcount
        /// - 1, and saves each new range to the database. Also widens the X range over all those
        /// curves. Returns true when at least one curve reports a data range.
        /// </summary>
        public bool CaptureScales(IEnumerable<TrendYScale> ays, int dpcount) {
            bool result = false;
            axViewer.LockUpdate = true;

            // Start values chosen so that the first real range always replaces them.
            double xMinT = double.MaxValue;
            double xMaxT = double.MinValue;

            foreach (TrendYScale ys in ays) {
                bool f = false;
                double yMinT = double.MaxValue;
                double yMaxT = double.MinValue;

                // Only the first dpcount curve numbers are checked, matching curves numbered in
                // load order from 0.
                for (int c = 0; c < dpcount; c++) {
                    enumCurveNumber cn = (enumCurveNumber)c;
                    enumYScaleNumber ysn = axViewer.get_CurveRelatedYScale(cn);

                    if ((ysn == ys.yScaleNumber) && axViewer.get_CurveEnabled(cn)) {

                        // The running totals seed the ref values; the viewer sets them when it
                        // reports a range, and they are merged below.
                        double xMin = xMinT, xMax = xMaxT, yMin = yMinT, yMax = yMaxT;
                        if (axViewer.GetDataRange(cn, ref xMin, ref xMax, ref yMin, ref yMax)) {
                            if (xMin < xMinT) {
                                xMinT = xMin;
                            }
                            if (xMax > xMaxT) {
                                xMaxT = xMax;
                            }
                            if (yMin < yMinT) {
                                yMinT = yMin;
                            }
                            if (yMax > yMaxT) {
                                yMaxT = yMax;
                            }

                            f = true;
                            result = true;
                        }
                    }
                }

                // Scales with no curve that reported a range keep their current range and are not
                // saved.
                if (f) {
                    axViewer.set_YScActualRangeMin(ys.yScaleNumber, yMinT);
                    axViewer.set_YScActualRangeMax(ys.yScaleNumber, yMaxT);
                    ys.rangeMin = yMinT;
                    ys.rangeMax = yMaxT;
                    ys.Update(DbConnection);
                }
            }

            // The X range changes only when some curve reported data.
            if (result) {
                axViewer.set_XScActualRangeMin(enumXScaleNumber.trnXScale0, xMinT);
                axViewer.set_XScActualRangeMax(enumXScaleNumber.trnXScale0, xMaxT);
            }

            // The lock is cleared without a refresh call.
            axViewer.LockUpdate = false;

            return result;
        }

        /// <summary>
        /// Fits every Y scale and X scale 0 to the data the viewer holds, without touching the
        /// database. Returns true when any curve reports a data range.
        /// </summary>
        private bool CaptureViewer() {
            bool result = false;
            axViewer.LockUpdate = true;

            double xMinT = double.MaxValue;
            double xMaxT = double.MinValue;

            // Both limits are inclusive, so 512 curves and 10 Y scales are scanned.
            const int MAX_CURVES = 511;
            const int MAX_Y_SCALES = 9;

            // Every Y scale is scanned against every curve, which is 10 times 512 checks.
            for (enumYScaleNumber ysc = (enumYScaleNumber)0; ysc <= (enumYScaleNumber)MAX_Y_SCALES; ++ysc) {
                bool firstY = false;
                double yMinT = double.MaxValue;
                double yMaxT = double.MinValue;

                for (enumCurveNumber c = (enumCurveNumber)0; c <= (enumCurveNumber)MAX_CURVES; ++c) {
                    enumYScaleNumber curveYScale = axViewer.get_CurveRelatedYScale(c);
                    if ((curveYScale == ysc) && axViewer.get_CurveEnabled(c)) {

                        // Seeded with the running totals, as in CaptureScales.
                        double xMin = xMinT, xMax = xMaxT, yMin = yMinT, yMax = yMaxT;
                        if (axViewer.GetDataRange(c, ref xMin, ref xMax, ref yMin, ref yMax)) {
                            if (xMin < xMinT) {
                                xMinT = xMin;
                            }
                            if (xMax > xMaxT) {
                                xMaxT = xMax;
                            }
                            if (yMin < yMinT) {
                                yMinT = yMin;
                            }
                            if (yMax > yMaxT) {
                                yMaxT = yMax;
                            }

                            firstY = true;
                            result = true;
                        }
                    }
                }

                // Y scales with no enabled curve that reported data keep their range.
                if (firstY) {
                    axViewer.set_YScActualRangeMin(ysc, yMinT);
                    axViewer.set_YScActualRangeMax(ysc, yMaxT);
                }
            }

            if (result) {
                axViewer.set_XScActualRangeMin(enumXScaleNumber.trnXScale0, xMinT);
                axViewer.set_XScActualRangeMax(enumXScaleNumber.trnXScale0, xMaxT);
            }

            axViewer.LockUpdate = false;

            return result;
        }

        /// <summary>
        /// Raises ControlModified only for true and returns the value the handlers leave in the
        /// event args; false is returned without raising the event.
        /// </summary>
        private bool OnControlModified(bool modified) {
            EventHandler<ModifiedEventArgs> handler = ControlModified;

            // Copying the delegate first means a handler removed at that moment does not cause a
            // null call.
            if (modified && handler != null) {
                ModifiedEventArgs e = new ModifiedEventArgs(true);
                handler(this, e);
                // A handler can set Modified to false in the event args to cancel the change.
                modified = e.Modified;
            }

            return modified;
        }
        #endregion
    }
}
