// Stand-in for the ActiveX wrapper AxInterop.TrView20Lib (AxTrView20Lib.AxTrend, the trend chart
// control of TrView20Lib, with its event argument classes). An ActiveX control does not run here,
// so this is a plain WinForms control with the members the program calls: it keeps the curves,
// scales and values the program sets, draws them simply, answers the getters from them and raises
// the trend events of TrView20Lib (_DTrendEvents) where its own state changes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TrView20Lib;

namespace AxTrView20Lib
{
    public delegate void _DTrendEvents_XScaleChangedEventHandler(object sender, _DTrendEvents_XScaleChangedEvent e);
    public delegate void _DTrendEvents_CurveChangedEventHandler(object sender, _DTrendEvents_CurveChangedEvent e);
    public delegate void _DTrendEvents_YScaleChangedEventHandler(object sender, _DTrendEvents_YScaleChangedEvent e);
    public delegate void _DTrendEvents_PostDrawCurvesEventHandler(object sender, _DTrendEvents_PostDrawCurvesEvent e);
    public delegate void _DTrendEvents_XScActualRangeChangeEventHandler(object sender, _DTrendEvents_XScActualRangeChangeEvent e);
    public delegate void _DTrendEvents_YScActualRangeChangeEventHandler(object sender, _DTrendEvents_YScActualRangeChangeEvent e);

    public class _DTrendEvents_XScaleChangedEvent
    {
        public enumXScaleNumber scaleNumber;

        public _DTrendEvents_XScaleChangedEvent(enumXScaleNumber scaleNumber)
        {
            this.scaleNumber = scaleNumber;
        }
    }

    public class _DTrendEvents_CurveChangedEvent
    {
        public enumCurveNumber curveNr;

        public _DTrendEvents_CurveChangedEvent(enumCurveNumber curveNr)
        {
            this.curveNr = curveNr;
        }
    }

    public class _DTrendEvents_YScaleChangedEvent
    {
        public enumYScaleNumber scaleNumber;

        public _DTrendEvents_YScaleChangedEvent(enumYScaleNumber scaleNumber)
        {
            this.scaleNumber = scaleNumber;
        }
    }

    public class _DTrendEvents_PostDrawCurvesEvent
    {
        public int hDC;

        public _DTrendEvents_PostDrawCurvesEvent(int hDC)
        {
            this.hDC = hDC;
        }
    }

    public class _DTrendEvents_XScActualRangeChangeEvent
    {
        public enumXScaleNumber scaleNumber;
        public double oldARMin;
        public double oldARMax;
        public double pNewARMin;
        public double pNewARMax;

        public _DTrendEvents_XScActualRangeChangeEvent(enumXScaleNumber scaleNumber, double oldARMin, double oldARMax, double pNewARMin, double pNewARMax)
        {
            this.scaleNumber = scaleNumber;
            this.oldARMin = oldARMin;
            this.oldARMax = oldARMax;
            this.pNewARMin = pNewARMin;
            this.pNewARMax = pNewARMax;
        }
    }

    public class _DTrendEvents_YScActualRangeChangeEvent
    {
        public enumYScaleNumber scaleNumber;
        public double oldARMin;
        public double oldARMax;
        public double pNewARMin;
        public double pNewARMax;

        public _DTrendEvents_YScActualRangeChangeEvent(enumYScaleNumber scaleNumber, double oldARMin, double oldARMax, double pNewARMin, double pNewARMax)
        {
            this.scaleNumber = scaleNumber;
            this.oldARMin = oldARMin;
            this.oldARMax = oldARMax;
            this.pNewARMin = pNewARMin;
            this.pNewARMax = pNewARMax;
        }
    }

    /// <summary>The trend chart: curves of (x, y) values drawn against X and Y scales.</summary>
    [DesignTimeVisible(true)]
    public class AxTrend : Control, ISupportInitialize
    {
        private sealed class Curve
        {
            public string Text = string.Empty;
            public uint Color;
            public double AuxLine1, AuxLine2;
            public bool AuxLinesVisible, Visible = true, Enabled = true, DispRange, DispAverage;
            public enumXScaleNumber XScale;
            public enumYScaleNumber YScale;
            public enumSymbolNumber Symbol;
            public int SymbolStep;
            public enumCurveInterpolStyle Interpol;
            public readonly List<double> X = new List<double>();
            public readonly List<double> Y = new List<double>();
            public double? PendingX;
        }

        private sealed class Scale
        {
            public string Text = string.Empty;
            public uint ForeColor;
            public double RangeMin, RangeMax = 100, RangeRes, ActualMin, ActualMax = 100;
            public bool Enabled = true, Visible = true, Interactive, DlgForeColor, FollowMode, AutoFollowMode;
            public short Group, Column, Row, Size = 1;
            public enumScaleType Type;
            public int AuxLinesNumber;
            public double AuxLinesStep;
        }

        private static readonly DateTime TvEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly Dictionary<int, Curve> _curves = new Dictionary<int, Curve>();
        private readonly Dictionary<int, Scale> _yScales = new Dictionary<int, Scale>();
        private readonly Dictionary<int, Scale> _xScales = new Dictionary<int, Scale>();
        private readonly HashSet<enumCustomTrendEvent> _customEvents = new HashSet<enumCustomTrendEvent>();
        private bool _lockUpdate;

        public AxTrend()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TrendBackColor = Color.White;
            DWBackColor = Color.WhiteSmoke;
            OVBarsBackColor = Color.LightGray;
            OVBarsRangeColor = Color.Gray;
            RulerColor = Color.Red;
            TrendAuxLinesColor = Color.Gainsboro;
        }

        public event _DTrendEvents_XScaleChangedEventHandler XScaleChanged;
        public event _DTrendEvents_CurveChangedEventHandler CurveChanged;
        public event _DTrendEvents_YScaleChangedEventHandler YScaleChanged;
        public event _DTrendEvents_PostDrawCurvesEventHandler PostDrawCurves;
        public event _DTrendEvents_XScActualRangeChangeEventHandler XScActualRangeChange;
        public event _DTrendEvents_YScActualRangeChangeEventHandler YScActualRangeChange;

        /// <summary>The ActiveX's saved state from the designer; kept, nothing to restore from it here.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public Color TrendBackColor { get; set; }
        public Color DWBackColor { get; set; }
        public Color OVBarsBackColor { get; set; }
        public Color OVBarsRangeColor { get; set; }
        public Color RulerColor { get; set; }
        public Color TrendAuxLinesColor { get; set; }
        public bool Rotated { get { return _rotated; } set { _rotated = value; Redraw(); } }
        public bool Ruler { get { return _ruler; } set { _ruler = value; Redraw(); } }
        public bool RulerWindow { get { return _rulerWindow; } set { _rulerWindow = value; Redraw(); } }
        public bool UserDialogEnabled { get; set; }
        private bool _rotated, _ruler, _rulerWindow;

        /// <summary>While set, changes are kept but not drawn.</summary>
        public bool LockUpdate
        {
            get { return _lockUpdate; }
            set { _lockUpdate = value; Redraw(); }
        }

        /// <summary>
        /// BeginInit is empty here, and so is EndInit; AxHost's EndInit has the parent create its
        /// control, which makes the ActiveX control.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SetLicense(string License)
        {
        }

        public bool EnableCustomEvent(enumCustomTrendEvent EventID, int bEnable)
        {
            if (bEnable != 0)
            {
                _customEvents.Add(EventID);
            }
            else
            {
                _customEvents.Remove(EventID);
            }
            return true;
        }

        private Curve CurveOf(enumCurveNumber n)
        {
            Curve c;
            if (!_curves.TryGetValue((int)n, out c))
            {
                _curves[(int)n] = c = new Curve();
            }
            return c;
        }

        private Scale YScaleOf(enumYScaleNumber n)
        {
            Scale s;
            if (!_yScales.TryGetValue((int)n, out s))
            {
                _yScales[(int)n] = s = new Scale();
            }
            return s;
        }

        private Scale XScaleOf(enumXScaleNumber n)
        {
            Scale s;
            if (!_xScales.TryGetValue((int)n, out s))
            {
                _xScales[(int)n] = s = new Scale();
            }
            return s;
        }

        private void Redraw()
        {
            if (!_lockUpdate)
            {
                Invalidate();
            }
        }

        // Curves.
        public string get_CurveText(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).Text; }
        public void set_CurveText(enumCurveNumber CurveNumber, string p1) { CurveOf(CurveNumber).Text = p1 ?? string.Empty; Redraw(); }
        public Color get_CurveColor(enumCurveNumber CurveNumber) { return ColorTranslator.FromOle((int)CurveOf(CurveNumber).Color); }
        public void set_CurveColor(enumCurveNumber CurveNumber, uint p1) { CurveOf(CurveNumber).Color = p1; Redraw(); }
        public double get_CurveAuxLine1(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).AuxLine1; }
        public void set_CurveAuxLine1(enumCurveNumber CurveNumber, double p1) { CurveOf(CurveNumber).AuxLine1 = p1; Redraw(); }
        public double get_CurveAuxLine2(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).AuxLine2; }
        public void set_CurveAuxLine2(enumCurveNumber CurveNumber, double p1) { CurveOf(CurveNumber).AuxLine2 = p1; Redraw(); }
        public bool get_CurveAuxLinesVisible(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).AuxLinesVisible; }
        public void set_CurveAuxLinesVisible(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).AuxLinesVisible = p1 != 0; Redraw(); }
        public void set_CurveVisible(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).Visible = p1 != 0; Redraw(); }
        public bool get_CurveEnabled(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).Enabled; }
        public void set_CurveEnabled(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).Enabled = p1 != 0; Redraw(); }
        public enumXScaleNumber get_CurveRelatedXScale(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).XScale; }
        public void set_CurveRelatedXScale(enumCurveNumber CurveNumber, enumXScaleNumber p1) { CurveOf(CurveNumber).XScale = p1; Redraw(); }
        public enumYScaleNumber get_CurveRelatedYScale(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).YScale; }
        public void set_CurveRelatedYScale(enumCurveNumber CurveNumber, enumYScaleNumber p1) { CurveOf(CurveNumber).YScale = p1; Redraw(); }
        public enumSymbolNumber get_CurveSymbol(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).Symbol; }
        public void set_CurveSymbol(enumCurveNumber CurveNumber, enumSymbolNumber p1) { CurveOf(CurveNumber).Symbol = p1; Redraw(); }
        public void set_CurveSymbolStep(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).SymbolStep = p1; Redraw(); }
        public enumCurveInterpolStyle get_CurveInterpolStyle(enumCurveNumber CurveNumber) { return CurveOf(CurveNumber).Interpol; }
        public void set_CurveInterpolStyle(enumCurveNumber CurveNumber, enumCurveInterpolStyle p1) { CurveOf(CurveNumber).Interpol = p1; Redraw(); }
        public void set_CurveDispRangeComp(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).DispRange = p1 != 0; Redraw(); }
        public void set_CurveDispAverageComp(enumCurveNumber CurveNumber, int p1) { CurveOf(CurveNumber).DispAverage = p1 != 0; Redraw(); }

        /// <summary>Sets the x value of the curve's next point; set_CurveYValue completes it.</summary>
        public void set_CurveXValue(enumCurveNumber CurveNumber, double p1)
        {
            CurveOf(CurveNumber).PendingX = p1;
        }

        /// <summary>Adds a point: the x value set before (or the next index) and this y value.</summary>
        public void set_CurveYValue(enumCurveNumber CurveNumber, double p1)
        {
            Curve c = CurveOf(CurveNumber);
            c.X.Add(c.PendingX ?? c.X.Count);
            c.Y.Add(p1);
            c.PendingX = null;
            Follow(c.XScale, c.X[c.X.Count - 1]);
            Redraw();
        }

        public int AddXDataSA(enumCurveNumber CurveNumber, object XValues, int DataCount)
        {
            Curve c = CurveOf(CurveNumber);
            c.X.AddRange(((IEnumerable)XValues).Cast<object>().Take(DataCount).Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)));
            return DataCount;
        }

        public int AddYDataSA(enumCurveNumber CurveNumber, object YValues, object Errors, int bAddErrors, int DataCount)
        {
            Curve c = CurveOf(CurveNumber);
            c.Y.AddRange(((IEnumerable)YValues).Cast<object>().Take(DataCount).Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)));
            while (c.X.Count < c.Y.Count)
            {
                c.X.Add(c.X.Count);
            }
            if (c.X.Count > 0)
            {
                Follow(c.XScale, c.X[c.X.Count - 1]);
            }
            Redraw();
            return DataCount;
        }

        public void DeleteData(enumCurveNumber CurveNumber)
        {
            Curve c = CurveOf(CurveNumber);
            c.X.Clear();
            c.Y.Clear();
            c.PendingX = null;
            Redraw();
        }

        /// <summary>The range of the curve's values; false when it has none.</summary>
        public bool GetDataRange(enumCurveNumber CurveNumber, ref double pXMin, ref double pXMax, ref double pYMin, ref double pYMax)
        {
            Curve c = CurveOf(CurveNumber);
            var points = Enumerable.Range(0, Math.Min(c.X.Count, c.Y.Count)).Where(i => !double.IsNaN(c.Y[i])).ToList();
            if (points.Count == 0)
            {
                return false;
            }
            pXMin = points.Min(i => c.X[i]);
            pXMax = points.Max(i => c.X[i]);
            pYMin = points.Min(i => c.Y[i]);
            pYMax = points.Max(i => c.Y[i]);
            return true;
        }

        // Y scales.
        public Color get_YScForeColor(enumYScaleNumber ScaleNumber) { return ColorTranslator.FromOle((int)YScaleOf(ScaleNumber).ForeColor); }
        public void set_YScForeColor(enumYScaleNumber ScaleNumber, uint p1) { YScaleOf(ScaleNumber).ForeColor = p1; Redraw(); }
        public void set_YScRangeMin(enumYScaleNumber ScaleNumber, double p1) { YScaleOf(ScaleNumber).RangeMin = p1; }
        public void set_YScRangeMax(enumYScaleNumber ScaleNumber, double p1) { YScaleOf(ScaleNumber).RangeMax = p1; }
        public void set_YScRangeRes(enumYScaleNumber ScaleNumber, double p1) { YScaleOf(ScaleNumber).RangeRes = p1; }
        public double get_YScActualRangeMin(enumYScaleNumber ScaleNumber) { return YScaleOf(ScaleNumber).ActualMin; }
        public double get_YScActualRangeMax(enumYScaleNumber ScaleNumber) { return YScaleOf(ScaleNumber).ActualMax; }
        public void set_YScActualRangeMin(enumYScaleNumber ScaleNumber, double p1) { SetYRange(ScaleNumber, Clamp(YScaleOf(ScaleNumber), p1), YScaleOf(ScaleNumber).ActualMax); }
        public void set_YScActualRangeMax(enumYScaleNumber ScaleNumber, double p1) { SetYRange(ScaleNumber, YScaleOf(ScaleNumber).ActualMin, Clamp(YScaleOf(ScaleNumber), p1)); }
        public enumScaleGroupNumber get_YScDefaultGroup(enumYScaleNumber ScaleNumber) { return 0; }
        public enumScaleColumnNumber get_YScDefaultColumn(enumYScaleNumber ScaleNumber) { return (enumScaleColumnNumber)((int)ScaleNumber % 2); }
        public void set_YScEnabled(enumYScaleNumber ScaleNumber, int p1) { YScaleOf(ScaleNumber).Enabled = p1 != 0; Redraw(); }
        public void set_YScVisible(enumYScaleNumber ScaleNumber, int p1) { YScaleOf(ScaleNumber).Visible = p1 != 0; Redraw(); }
        public void set_YScInteractive(enumYScaleNumber ScaleNumber, int p1) { YScaleOf(ScaleNumber).Interactive = p1 != 0; }
        public void set_YScDlgForeColor(enumYScaleNumber ScaleNumber, int p1) { YScaleOf(ScaleNumber).DlgForeColor = p1 != 0; }
        public void set_YScText(enumYScaleNumber ScaleNumber, string p1) { YScaleOf(ScaleNumber).Text = p1 ?? string.Empty; Redraw(); }

        public bool YScGetPosition(enumYScaleNumber ScaleNumber, ref short pGroup, ref short pColumn, ref short pRow, ref short pSize)
        {
            Scale s = YScaleOf(ScaleNumber);
            pGroup = s.Group;
            pColumn = s.Column;
            pRow = s.Row;
            pSize = s.Size;
            return true;
        }

        public bool YScSetPosition(enumYScaleNumber ScaleNumber, enumScaleGroupNumber Group, enumScaleColumnNumber Column, enumScaleRowNumber Row, short Size, int CheckScalePositions)
        {
            if (Size <= 0)
            {
                return false;
            }
            Scale s = YScaleOf(ScaleNumber);
            s.Group = (short)Group;
            s.Column = (short)Column;
            s.Row = (short)Row;
            s.Size = Size;
            YScaleChanged?.Invoke(this, new _DTrendEvents_YScaleChangedEvent(ScaleNumber));
            Redraw();
            return true;
        }

        /// <summary>The pixel of a value on the Y scale, in the chart's client area.</summary>
        public bool YScCalculatePoint(enumYScaleNumber ScaleNumber, int hWnd, double Value, ref int pX, ref int pY)
        {
            Rectangle plot = Plot(ClientRectangle);
            Scale s = YScaleOf(ScaleNumber);
            if (s.ActualMax <= s.ActualMin)
            {
                return false;
            }
            double f = (Value - s.ActualMin) / (s.ActualMax - s.ActualMin);
            pX = _rotated ? plot.Left + (int)(f * plot.Width) : plot.Left;
            pY = _rotated ? plot.Bottom : plot.Bottom - (int)(f * plot.Height);
            return true;
        }

        private static double Clamp(Scale s, double value)
        {
            // The range limits bound the actual range unless they are left open.
            return s.RangeMax > s.RangeMin && !double.IsInfinity(s.RangeMax) ? Math.Max(s.RangeMin, Math.Min(s.RangeMax, value)) : value;
        }

        private void SetYRange(enumYScaleNumber n, double min, double max)
        {
            Scale s = YScaleOf(n);
            double oldMin = s.ActualMin, oldMax = s.ActualMax;
            s.ActualMin = min;
            s.ActualMax = max;
            if (oldMin != min || oldMax != max)
            {
                var e = new _DTrendEvents_YScActualRangeChangeEvent(n, oldMin, oldMax, min, max);
                YScActualRangeChange?.Invoke(this, e);
                s.ActualMin = e.pNewARMin;
                s.ActualMax = e.pNewARMax;
            }
            Redraw();
        }

        // X scales.
        public void set_XScText(enumXScaleNumber ScaleNumber, string p1) { XScaleOf(ScaleNumber).Text = p1 ?? string.Empty; Redraw(); }
        public void set_XScForeColor(enumXScaleNumber ScaleNumber, uint p1) { XScaleOf(ScaleNumber).ForeColor = p1; Redraw(); }
        public double get_XScActualRangeMin(enumXScaleNumber ScaleNumber) { return XScaleOf(ScaleNumber).ActualMin; }
        public double get_XScActualRangeMax(enumXScaleNumber ScaleNumber) { return XScaleOf(ScaleNumber).ActualMax; }
        public void set_XScActualRangeMin(enumXScaleNumber ScaleNumber, double p1) { SetXRange(ScaleNumber, p1, XScaleOf(ScaleNumber).ActualMax); }
        public void set_XScActualRangeMax(enumXScaleNumber ScaleNumber, double p1) { SetXRange(ScaleNumber, XScaleOf(ScaleNumber).ActualMin, p1); }
        public enumScaleType get_XScScaleType(enumXScaleNumber ScaleNumber) { return XScaleOf(ScaleNumber).Type; }
        public void set_XScScaleType(enumXScaleNumber ScaleNumber, enumScaleType p1) { XScaleOf(ScaleNumber).Type = p1; Redraw(); }
        public void set_XScVisible(enumYScaleNumber ScaleNumber, int p1) { XScaleOf((enumXScaleNumber)(int)ScaleNumber).Visible = p1 != 0; Redraw(); }
        public void set_XScGroup(enumXScaleNumber ScaleNumber, enumScaleGroupNumber p1) { XScaleOf(ScaleNumber).Group = (short)p1; }
        public void set_XScColumn(enumXScaleNumber ScaleNumber, enumScaleColumnNumber p1) { XScaleOf(ScaleNumber).Column = (short)p1; }
        public bool get_XScFollowMode(enumXScaleNumber ScaleNumber) { return XScaleOf(ScaleNumber).FollowMode; }
        public void set_XScFollowMode(enumXScaleNumber ScaleNumber, int p1) { XScaleOf(ScaleNumber).FollowMode = p1 != 0; }
        public void set_XScAutoFollowMode(enumXScaleNumber ScaleNumber, int p1) { XScaleOf(ScaleNumber).AutoFollowMode = p1 != 0; }
        public void set_XScAuxLinesNumber(enumXScaleNumber ScaleNumber, int p1) { XScaleOf(ScaleNumber).AuxLinesNumber = p1; Redraw(); }
        public void set_XScAuxLinesStep(enumXScaleNumber ScaleNumber, double p1) { XScaleOf(ScaleNumber).AuxLinesStep = p1; Redraw(); }

        /// <summary>The pixel of a value on the X scale, in the chart's client area.</summary>
        public bool XScCalculatePoint(enumXScaleNumber ScaleNumber, int hWnd, double Value, ref int pX, ref int pY)
        {
            Rectangle plot = Plot(ClientRectangle);
            Scale s = XScaleOf(ScaleNumber);
            if (s.ActualMax <= s.ActualMin)
            {
                return false;
            }
            double f = (Value - s.ActualMin) / (s.ActualMax - s.ActualMin);
            pX = _rotated ? plot.Left : plot.Left + (int)(f * plot.Width);
            pY = _rotated ? plot.Top + (int)(f * plot.Height) : plot.Bottom;
            return true;
        }

        private void SetXRange(enumXScaleNumber n, double min, double max)
        {
            Scale s = XScaleOf(n);
            double oldMin = s.ActualMin, oldMax = s.ActualMax;
            s.ActualMin = min;
            s.ActualMax = max;
            if (oldMin != min || oldMax != max)
            {
                var e = new _DTrendEvents_XScActualRangeChangeEvent(n, oldMin, oldMax, min, max);
                XScActualRangeChange?.Invoke(this, e);
                s.ActualMin = e.pNewARMin;
                s.ActualMax = e.pNewARMax;
            }
            Redraw();
        }

        /// <summary>In follow mode the X range moves along so that the newest value stays in view.</summary>
        private void Follow(enumXScaleNumber n, double x)
        {
            Scale s = XScaleOf(n);
            if ((s.FollowMode || s.AutoFollowMode) && x > s.ActualMax)
            {
                SetXRange(n, x - (s.ActualMax - s.ActualMin), x);
            }
        }

        /// <summary>The user dialog: switches curves on and off; CurveChanged reports each one changed.</summary>
        public void CallUserDialog()
        {
            using (var form = new Form { Text = "Curves", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(260, 240), MinimizeBox = false, MaximizeBox = false })
            using (var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true })
            using (var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom })
            {
                List<int> numbers = _curves.Keys.OrderBy(k => k).Where(k => _curves[k].Visible).ToList();
                foreach (int n in numbers)
                {
                    list.Items.Add(string.IsNullOrEmpty(_curves[n].Text) ? "Curve " + n : _curves[n].Text, _curves[n].Enabled);
                }
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    for (int i = 0; i < numbers.Count; i++)
                    {
                        Curve c = _curves[numbers[i]];
                        if (c.Enabled != list.GetItemChecked(i))
                        {
                            c.Enabled = list.GetItemChecked(i);
                            CurveChanged?.Invoke(this, new _DTrendEvents_CurveChangedEvent((enumCurveNumber)numbers[i]));
                        }
                    }
                    Redraw();
                }
            }
        }

        /// <summary>
        /// Whether a device context handle of this platform fits the int the trend's interface
        /// carries it in (on Windows it does; Mono's handles are pointers, which on 64 bits may not).
        /// </summary>
        private static readonly Lazy<bool> HdcFitsInt = new Lazy<bool>(() =>
        {
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                IntPtr hdc = g.GetHdc();
                g.ReleaseHdc(hdc);
                return hdc.ToInt64() >= int.MinValue && hdc.ToInt64() <= int.MaxValue;
            }
        });

        /// <summary>Prints the chart into the device context, in the rectangle given.</summary>
        public void PrintTrend(int hDC, int Left, int Top, int Width, int Height, enumAngleValue Rotate, enumLegendStyle Legend)
        {
            if (!HdcFitsInt.Value)
            {
                throw new NotSupportedException("A device context of this platform does not fit in the int that PrintTrend takes.");
            }
            using (Graphics g = Graphics.FromHdc(new IntPtr(hDC)))
            {
                Draw(g, new Rectangle(Left, Top, Width, Height), (Legend & enumLegendStyle.LEGEND_YK) != 0);
            }
        }

        /// <summary>The mouse wheel zooms the X scales around their middle.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            double factor = e.Delta > 0 ? 0.8 : 1.25;
            foreach (int n in _xScales.Keys.ToList())
            {
                Scale s = _xScales[n];
                double mid = (s.ActualMin + s.ActualMax) / 2, half = (s.ActualMax - s.ActualMin) / 2 * factor;
                SetXRange((enumXScaleNumber)n, mid - half, mid + half);
                XScaleChanged?.Invoke(this, new _DTrendEvents_XScaleChangedEvent((enumXScaleNumber)n));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_lockUpdate)
            {
                return;
            }
            Draw(e.Graphics, ClientRectangle, true);
            // The handler gets the device context as an int; where that cannot hold it, the event is not raised.
            if (PostDrawCurves != null && HdcFitsInt.Value)
            {
                IntPtr hdc = e.Graphics.GetHdc();
                try
                {
                    PostDrawCurves(this, new _DTrendEvents_PostDrawCurvesEvent(hdc.ToInt32()));
                }
                finally
                {
                    e.Graphics.ReleaseHdc(hdc);
                }
            }
        }

        private static Rectangle Plot(Rectangle area)
        {
            return Rectangle.FromLTRB(area.Left + 60, area.Top + 10, Math.Max(area.Left + 61, area.Right - 10), Math.Max(area.Top + 11, area.Bottom - 40));
        }

        private string XText(Scale s, double x)
        {
            return s.Type == enumScaleType.trtDateTime
                ? TvEpoch.AddSeconds(x).ToLocalTime().ToString("g", CultureInfo.CurrentCulture)
                : x.ToString("G4", CultureInfo.CurrentCulture);
        }

        private void Draw(Graphics g, Rectangle area, bool legend)
        {
            Rectangle plot = Plot(area);
            using (var back = new SolidBrush(TrendBackColor))
            using (var dw = new SolidBrush(DWBackColor))
            using (var aux = new Pen(TrendAuxLinesColor))
            using (var frame = new Pen(ForeColor))
            using (var text = new SolidBrush(ForeColor))
            {
                g.FillRectangle(back, area);
                g.FillRectangle(dw, plot);
                g.DrawRectangle(frame, plot);
                Scale xs = XScaleOf(0);
                // Auxiliary lines of the X scale, at its step (or none when switched off).
                if (xs.AuxLinesNumber != 0 && xs.AuxLinesStep > 0 && xs.ActualMax > xs.ActualMin && (xs.ActualMax - xs.ActualMin) / xs.AuxLinesStep < 500)
                {
                    for (double x = Math.Ceiling(xs.ActualMin / xs.AuxLinesStep) * xs.AuxLinesStep; x <= xs.ActualMax; x += xs.AuxLinesStep)
                    {
                        float px = plot.Left + (float)((x - xs.ActualMin) / (xs.ActualMax - xs.ActualMin) * plot.Width);
                        g.DrawLine(aux, px, plot.Top, px, plot.Bottom);
                    }
                }
                g.DrawString(XText(xs, xs.ActualMin), Font, text, plot.Left, plot.Bottom + 2);
                string right = XText(xs, xs.ActualMax);
                g.DrawString(right, Font, text, plot.Right - g.MeasureString(right, Font).Width, plot.Bottom + 2);
                g.DrawString(xs.Text, Font, text, plot.Left + plot.Width / 2f - g.MeasureString(xs.Text, Font).Width / 2, plot.Bottom + 20);
                float ly = plot.Top;
                foreach (KeyValuePair<int, Scale> ys in _yScales.Where(s => s.Value.Visible && s.Value.Enabled))
                {
                    using (var brush = new SolidBrush(ColorTranslator.FromOle((int)ys.Value.ForeColor)))
                    {
                        g.DrawString(ys.Value.ActualMax.ToString("G4", CultureInfo.CurrentCulture), Font, brush, area.Left + 2, ly);
                        g.DrawString(ys.Value.ActualMin.ToString("G4", CultureInfo.CurrentCulture), Font, brush, area.Left + 2, plot.Bottom - Font.Height - (ly - plot.Top));
                        ly += Font.Height;
                    }
                }
                foreach (KeyValuePair<int, Curve> pair in _curves.Where(c => c.Value.Visible && c.Value.Enabled))
                {
                    DrawCurve(g, plot, pair.Value);
                }
                if (legend)
                {
                    float y = plot.Top + 2;
                    foreach (Curve c in _curves.Values.Where(c => c.Visible && c.Enabled && c.Text.Length > 0))
                    {
                        using (var brush = new SolidBrush(ColorTranslator.FromOle((int)c.Color)))
                        {
                            g.DrawString(c.Text, Font, brush, plot.Right - 4 - g.MeasureString(c.Text, Font).Width, y);
                        }
                        y += Font.Height;
                    }
                }
                if (_ruler)
                {
                    using (var ruler = new Pen(RulerColor))
                    {
                        g.DrawLine(ruler, plot.Left + plot.Width / 2, plot.Top, plot.Left + plot.Width / 2, plot.Bottom);
                    }
                }
            }
        }

        private void DrawCurve(Graphics g, Rectangle plot, Curve c)
        {
            Scale xs = XScaleOf(c.XScale), ys = YScaleOf(c.YScale);
            if (xs.ActualMax <= xs.ActualMin || ys.ActualMax <= ys.ActualMin)
            {
                return;
            }
            Func<double, double, PointF> at = (x, y) =>
            {
                float fx = (float)((x - xs.ActualMin) / (xs.ActualMax - xs.ActualMin));
                float fy = (float)((y - ys.ActualMin) / (ys.ActualMax - ys.ActualMin));
                return _rotated
                    ? new PointF(plot.Left + fy * plot.Width, plot.Top + fx * plot.Height)
                    : new PointF(plot.Left + fx * plot.Width, plot.Bottom - fy * plot.Height);
            };
            using (var pen = new Pen(ColorTranslator.FromOle((int)c.Color)))
            {
                Region clip = g.Clip;
                g.SetClip(plot);
                PointF? last = null;
                for (int i = 0; i < Math.Min(c.X.Count, c.Y.Count); i++)
                {
                    if (double.IsNaN(c.Y[i]) || double.IsInfinity(c.Y[i]))
                    {
                        last = null;
                        continue;
                    }
                    PointF p = at(c.X[i], c.Y[i]);
                    if (last.HasValue)
                    {
                        if (c.Interpol == enumCurveInterpolStyle.triStep)
                        {
                            var corner = _rotated ? new PointF(last.Value.X, p.Y) : new PointF(p.X, last.Value.Y);
                            g.DrawLine(pen, last.Value, corner);
                            g.DrawLine(pen, corner, p);
                        }
                        else
                        {
                            g.DrawLine(pen, last.Value, p);
                        }
                    }
                    last = p;
                }
                if (c.AuxLinesVisible)
                {
                    using (var dash = new Pen(pen.Color) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    {
                        foreach (double y in new[] { c.AuxLine1, c.AuxLine2 })
                        {
                            g.DrawLine(dash, at(xs.ActualMin, y), at(xs.ActualMax, y));
                        }
                    }
                }
                g.Clip = clip;
            }
        }
    }
}
