// Stand-in for System.Windows.Forms.DataVisualization.Charting. Under Mono that library's Chart
// throws NotImplementedException, and no package serves it for net48, so the trade list's balance
// graph uses this plain control instead. It holds only the members TradeListWindow's designer and
// code use: it draws every series as a line in its chart area and saves the picture (SaveImage).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the charting library's object model with plain properties and draws the chart
    /// itself. Chart.Draw puts a one-row legend across the top, then places each chart area by its
    /// percent position. DrawArea scales that area's series points into a plot with five horizontal
    /// grid lines, value labels on the right, and a line per series.
    /// </summary>
    public enum AxisEnabled { True, False }
    public enum AxisType { Primary, Secondary }
    public enum ChartDashStyle { Dash, Solid }
    public enum ChartImageFormat { Png }
    public enum ChartValueType { Double, Int32 }
    public enum DateTimeIntervalType { Auto, Number }
    public enum Docking { Top }
    public enum IntervalAutoMode { VariableCount }
    public enum LegendStyle { Row }
    public enum MarkerStyle { Circle }
    public enum SeriesChartType { FastLine }
    public enum TickMarkStyle { InsideArea }

    /// <summary>Position of a chart area in percent of the plotting space.</summary>
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;
        public Font Font { get; set; }
        public string Format { get; set; } = "";
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public double Interval { get; set; }
    }

    public class TickMark
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; }
        public TickMarkStyle TickMarkStyle { get; set; }
    }

    public class Axis
    {
        public AxisEnabled Enabled { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public bool IsStartedFromZero { get; set; } = true;
        public LabelStyle LabelStyle { get; set; } = new LabelStyle();
        public Grid MajorGrid { get; set; } = new Grid();
        public TickMark MajorTickMark { get; set; } = new TickMark();
        public TickMark MinorTickMark { get; set; } = new TickMark();
        /// <summary>NaN means the axis follows the data.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public Font TitleFont { get; set; }

        internal string FormatLabel(double v)
        {
            // Accepts both "{0:0.00}" and the chart's own "{0.00}" forms.
            var f = LabelStyle.Format ?? "";
            if (f.StartsWith("{0:"))
                return string.Format(f, v);
            if (f.StartsWith("{") && f.EndsWith("}"))
                return v.ToString(f.Substring(1, f.Length - 2));
            return v.ToString(f.Length > 0 ? f : "0.##");
        }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public string AlignWithChartArea { get; set; }
        public Axis AxisX { get; set; } = new Axis();
        public Axis AxisX2 { get; set; } = new Axis();
        public Axis AxisY { get; set; } = new Axis();
        public Axis AxisY2 { get; set; } = new Axis();
        public ChartDashStyle BorderDashStyle { get; set; }
        public ElementPosition Position { get; set; } = new ElementPosition();
    }

    public class Legend
    {
        public string Name { get; set; }
        public Docking Docking { get; set; }
        public Font Font { get; set; }
        public bool IsEquallySpacedItems { get; set; }
        public bool IsTextAutoFit { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public float MaximumAutoSize { get; set; }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint> { }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; } = Color.SteelBlue;
        public int BorderWidth { get; set; } = 1;
        public Font Font { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public string LegendToolTip { get; set; }
        public string LabelFormat { get; set; }
        public string LabelToolTip { get; set; }
        public string ToolTip { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series this[string name] => this.First(s => s.Name == name);

        /// <summary>SuspendUpdates calls not yet resumed: while any is open, the chart passes on no Invalidate.</summary>
        internal int suspendCount;

        public void SuspendUpdates() => suspendCount++;

        public void ResumeUpdates() => suspendCount--;
    }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class LegendCollection : Collection<Legend> { }

    /// <summary>
    /// Draws each chart area at its position (percent of the space under the legend), with dashed
    /// grid lines, the value labels on the right (secondary Y axis) and the series as lines.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        public int BorderlineWidth { get; set; }
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        /// <summary>Redraws the chart, unless its series' updates are suspended.</summary>
        public new void Invalidate()
        {
            if (Series.suspendCount == 0)
                base.Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using var bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(BackColor);
                Draw(g);
            }
            // The format argument is ignored and a PNG is always written, unlike the library's
            // Chart, which saves in the format it is given.
            bmp.Save(imageFileName, ImageFormat.Png);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        private void Draw(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int top = 0;

            // Legend: one row of colored samples across the top.
            var legendSeries = Series.Where(s => s.Legend != null && Legends.Any(l => l.Name == s.Legend)).ToList();
            if (legendSeries.Count > 0)
            {
                var font = Legends.First(l => l.Name == legendSeries[0].Legend).Font ?? Font;
                float x = 10;
                top = font.Height + 8;
                foreach (var s in legendSeries)
                {
                    var text = s.LegendText ?? s.Name;
                    using (var pen = new Pen(s.Color, 3))
                        g.DrawLine(pen, x, top / 2f, x + 16, top / 2f);
                    g.DrawString(text, font, Brushes.Black, x + 20, (top - font.Height) / 2f);
                    x += 40 + g.MeasureString(text, font).Width;
                }
            }

            var space = new RectangleF(0, top, Width, Math.Max(Height - top, 1));
            foreach (var area in ChartAreas)
            {
                var p = area.Position;
                var rect = p.Auto ? space : new RectangleF(space.X + space.Width * p.X / 100f, space.Y + space.Height * p.Y / 100f,
                    space.Width * p.Width / 100f, space.Height * p.Height / 100f);
                DrawArea(g, area, rect);
            }
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF rect)
        {
            var series = Series.Where(s => s.ChartArea == area.Name).ToList();
            // This stub uses only one Y axis per area: AxisY if any series is Primary, otherwise
            // AxisY2. Its labels always go on the right, whereas the library's chart keeps both
            // axes.
            var yAxis = series.Any(s => s.YAxisType == AxisType.Primary) ? area.AxisY : area.AxisY2;
            var labelFont = yAxis.LabelStyle.Font ?? Font;
            var xLabels = area.AxisX.Enabled != AxisEnabled.False && area.AxisX.LabelStyle.Enabled;

            var plot = new RectangleF(rect.X + 4, rect.Y + 4, rect.Width - 60, rect.Height - 8 - (xLabels ? labelFont.Height : 0));
            if (plot.Width < 10 || plot.Height < 10)
                return;

            var points = series.SelectMany(s => s.Points).ToList();
            double xMin = !double.IsNaN(area.AxisX.Minimum) ? area.AxisX.Minimum : points.Count > 0 ? points.Min(pt => pt.XValue) : 0;
            double xMax = !double.IsNaN(area.AxisX.Maximum) ? area.AxisX.Maximum : points.Count > 0 ? points.Max(pt => pt.XValue) : 1;
            double yMin = points.Count > 0 ? points.Min(pt => pt.YValues[0]) : 0;
            double yMax = points.Count > 0 ? points.Max(pt => pt.YValues[0]) : 1;
            if (yAxis.IsStartedFromZero)
            {
                yMin = Math.Min(yMin, 0);
                yMax = Math.Max(yMax, 0);
            }
            if (xMax <= xMin) xMax = xMin + 1;
            double pad = yMax > yMin ? (yMax - yMin) * 0.05 : Math.Max(Math.Abs(yMax) * 0.05, 1);
            if (!(yAxis.IsStartedFromZero && yMin == 0)) yMin -= pad;
            yMax += pad;

            float X(double v) => plot.X + (float)((v - xMin) / (xMax - xMin) * plot.Width);
            float Y(double v) => plot.Bottom - (float)((v - yMin) / (yMax - yMin) * plot.Height);

            // Grid and labels: five horizontal lines with values on the right, vertical lines at round trade counts.
            using (var gridPen = new Pen(yAxis.MajorGrid.LineColor) { DashStyle = yAxis.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid })
            {
                for (int i = 0; i <= 4; i++)
                {
                    double v = yMin + (yMax - yMin) * i / 4;
                    g.DrawLine(gridPen, plot.Left, Y(v), plot.Right, Y(v));
                    if (yAxis.Enabled != AxisEnabled.False)
                        g.DrawString(yAxis.FormatLabel(v), labelFont, Brushes.Black, plot.Right + 3, Y(v) - labelFont.Height / 2f);
                }
                // X grid lines start at xMin and step by about a tenth of the range, rounded up to
                // a multiple of five. The Interval settings of the axes, grids, labels and tick
                // marks are ignored here, though the library honors them.
                double step = Math.Max(1, Math.Ceiling((xMax - xMin) / 10 / 5) * 5);
                for (double v = xMin; v <= xMax; v += step)
                {
                    g.DrawLine(gridPen, X(v), plot.Top, X(v), plot.Bottom);
                    if (xLabels)
                        g.DrawString(v.ToString("0"), labelFont, Brushes.Black, X(v) - 4, plot.Bottom + 1);
                }
            }
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);

            foreach (var s in series.Where(s => s.Points.Count > 1))
            {
                using var pen = new Pen(s.Color, s.BorderWidth);
                g.DrawLines(pen, s.Points.Select(pt => new PointF(X(pt.XValue), Y(pt.YValues[0]))).ToArray());
            }
        }
    }
}
