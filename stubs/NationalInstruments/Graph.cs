// Stand-in for the NI Measurement Studio graphs (NationalInstruments.UI, .UI.WindowsForms): only the
// members DMM_Viewer2 calls, written from its callers. One XY graph paints a frame, axis labels, each
// plot as lines and the cursors; mouse drags move a cursor, pan or zoom the x range.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
    /// <summary>
    /// This stub's AxisMode has only AutoScaleLoose and Fixed. Measurement Studio's enum also has
    /// further modes, such as AutoScaleExact.
    /// </summary>
    public enum AxisMode { AutoScaleLoose, Fixed }
    public enum GraphInteractionModes { None, DragCursor, PanX, ZoomX }
    public enum PointStyle { None, Cross }
    public enum FormatStringMode { Numeric, DateTime }

    public class FormatString
    {
        readonly FormatStringMode mode;
        readonly string format;
        public FormatString(FormatStringMode mode, string format) { this.mode = mode; this.format = format; }
        // DateTime mode reads the value as seconds.
        public string FormatDouble(double value) => mode == FormatStringMode.DateTime ? new DateTime((long)(value * TimeSpan.TicksPerSecond)).ToString(format) : value.ToString(format);
    }

    public class Range
    {
        public Range(double minimum, double maximum) { Minimum = minimum; Maximum = maximum; }
        public readonly double Minimum, Maximum;
    }

    public class GraphItem
    {
        internal Control Graph;
        protected void Changed() { (Graph as WindowsForms.XYGraph)?.Rescale(); Graph?.Invalidate(); }
    }

    public class GraphItems<T> : Collection<T> where T : GraphItem
    {
        readonly Control graph;
        internal GraphItems(Control graph) { this.graph = graph; }
        protected override void InsertItem(int index, T item) { item.Graph = graph; base.InsertItem(index, item); }
    }

    public class Divisions
    {
        public FormatString LabelFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G6");
    }

    public class Axis : GraphItem
    {
        AxisMode mode;
        Range range = new Range(0, 10);
        public AxisMode Mode { get => mode; set { mode = value; Changed(); } }
        public Range Range { get => range; set { range = value; Changed(); } }
        public Divisions MajorDivisions { get; } = new Divisions();

        // AutoScaleLoose: the data's extent, widened to whole steps of its own size.
        internal bool Fit(double[] data)
        {
            data = data.Where(v => !double.IsNaN(v)).ToArray();
            if (mode != AxisMode.AutoScaleLoose || data.Length == 0) return false;
            double min = data.Min(), max = data.Max();
            if (max - min < 1e-12) { min -= 0.5 + Math.Abs(min) / 2; max += 0.5 + Math.Abs(max) / 2; }
            double step = Math.Pow(10, Math.Floor(Math.Log10(max - min)));
            var fitted = new Range(Math.Floor(min / step) * step, Math.Ceiling(max / step) * step);
            bool moved = fitted.Minimum != range.Minimum || fitted.Maximum != range.Maximum;
            range = fitted;
            return moved;
        }
    }

    public class XAxis : Axis { }
    public class YAxis : Axis { }

    public class XYPlot : GraphItem
    {
        public XAxis XAxis { get; set; }
        public YAxis YAxis { get; set; }
        public Color LineColor { get; set; } = Color.Lime;
        public double[] XData { get; private set; } = new double[0];
        public double[] YData { get; private set; } = new double[0];
        public void PlotXY(double[] xData, double[] yData) { XData = xData; YData = yData; Changed(); }
        public void ClearData() => PlotXY(new double[0], new double[0]);
    }

    public class WaveformPlot : XYPlot
    {
        public void PlotY(double[] yData, double start, double increment) => PlotXY(yData.Select((y, i) => start + i * increment).ToArray(), yData);
    }

    public class ScatterPlot : XYPlot { }

    public class XYCursor : GraphItem
    {
        public Color Color { get; set; } = Color.Red;
        public PointStyle PointStyle { get; set; }
        public XYPlot Plot { get; set; }
        public double XPosition { get; private set; }
        public double YPosition { get; private set; }

        // The cursor snaps to the plot's point nearest to x.
        public void MoveCursor(double x)
        {
            if (Plot.XData.Length == 0) return;
            int i = Array.IndexOf(Plot.XData, Plot.XData.OrderBy(p => Math.Abs(p - x)).First());
            XPosition = Plot.XData[i];
            YPosition = Plot.YData[i];
            Changed();
        }
    }

    public class XAxisEventArgs : EventArgs
    {
        public XAxis XAxis { get; internal set; }
    }
    public delegate void XAxisEventHandler(object sender, XAxisEventArgs e);

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public XYCursor Cursor { get; internal set; }
    }
    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);

    public class ActionEventArgs : EventArgs { }
    public delegate void ActionEventHandler(object sender, ActionEventArgs e);
}

namespace NationalInstruments.UI.WindowsForms
{
    public class XYGraph : Control
    {
        XYCursor dragged;
        Range dragRange, undoRange;
        AxisMode undoMode;
        int dragX;

        public XYGraph()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            XAxes = new GraphItems<XAxis>(this);
            YAxes = new GraphItems<YAxis>(this);
            Plots = new GraphItems<XYPlot>(this);
            Cursors = new GraphItems<XYCursor>(this);
        }

        public GraphItems<XAxis> XAxes { get; }
        public GraphItems<YAxis> YAxes { get; }
        public GraphItems<XYPlot> Plots { get; }
        public GraphItems<XYCursor> Cursors { get; }
        public GraphInteractionModes InteractionMode { get; set; }

        public event XAxisEventHandler XAxisRangeChanged;
        public event AfterMoveXYCursorEventHandler AfterMoveCursor;
        public event ActionEventHandler Zoom;
        public event ActionEventHandler Pan;

        Rectangle PlotArea => new Rectangle(60, 10, Math.Max(1, Width - 120), Math.Max(1, Height - 35));
        XAxis X => XAxes[0];

        internal void Rescale()
        {
            foreach (var axis in YAxes) axis.Fit(Plots.Where(p => p.YAxis == axis).SelectMany(p => p.YData).ToArray());
            if (X.Fit(Plots.SelectMany(p => p.XData).ToArray())) XAxisRangeChanged?.Invoke(this, new XAxisEventArgs { XAxis = X });
        }

        // Back to the x range from before the first zoom or pan.
        public void UndoZoomPan()
        {
            if (undoRange == null) return;
            X.Range = undoRange;
            X.Mode = undoMode;
            undoRange = null;
            XAxisRangeChanged?.Invoke(this, new XAxisEventArgs { XAxis = X });
        }

        static float Map(double value, Range range, int start, int length) => (float)(start + (value - range.Minimum) / (range.Maximum - range.Minimum) * length);
        double ToX(int pixel) => X.Range.Minimum + (pixel - PlotArea.Left) * (X.Range.Maximum - X.Range.Minimum) / PlotArea.Width;

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var r = PlotArea;
            g.DrawRectangle(Pens.White, r);
            for (int k = 0; k <= 4; k++)
            {
                double x = X.Range.Minimum + k * (X.Range.Maximum - X.Range.Minimum) / 4;
                g.DrawString(X.MajorDivisions.LabelFormat.FormatDouble(x), Font, Brushes.White, r.Left + k * r.Width / 4 - 10, r.Bottom + 3);
                for (int a = 0; a < YAxes.Count && a < 2; a++)
                {
                    double y = YAxes[a].Range.Minimum + k * (YAxes[a].Range.Maximum - YAxes[a].Range.Minimum) / 4;
                    // In this stub, Y labels always use "G6" and only the first two Y axes are
                    // labelled. In Measurement Studio, each axis's MajorDivisions.LabelFormat sets
                    // its label text.
                    g.DrawString(y.ToString("G6"), Font, Brushes.White, a == 0 ? 2 : r.Right + 3, r.Bottom - k * r.Height / 4 - 7);
                }
            }
            g.SetClip(r);
            foreach (var plot in Plots)
            {
                var points = plot.XData.Select((x, i) => new { x, y = plot.YData[i] }).Where(p => !double.IsNaN(p.y))
                    .Select(p => new PointF(Map(p.x, X.Range, r.Left, r.Width), Map(p.y, plot.YAxis.Range, r.Bottom, -r.Height))).ToArray();
                using (var pen = new Pen(plot.LineColor))
                    if (points.Length > 1) g.DrawLines(pen, points);
            }
            foreach (var cursor in Cursors)
            {
                float x = Map(cursor.XPosition, X.Range, r.Left, r.Width), y = Map(cursor.YPosition, cursor.Plot.YAxis.Range, r.Bottom, -r.Height);
                using (var pen = new Pen(cursor.Color))
                {
                    g.DrawLine(pen, x, r.Top, x, r.Bottom);
                    if (cursor.PointStyle == PointStyle.Cross) { g.DrawLine(pen, x - 5, y, x + 5, y); g.DrawLine(pen, x, y - 5, x, y + 5); }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragX = e.X;
            dragRange = X.Range;
            dragged = InteractionMode == GraphInteractionModes.DragCursor ? Cursors.OrderBy(c => Math.Abs(Map(c.XPosition, X.Range, PlotArea.Left, PlotArea.Width) - e.X)).FirstOrDefault() : null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || dragRange == null) return;
            if (dragged != null)
            {
                dragged.MoveCursor(ToX(e.X));
                AfterMoveCursor?.Invoke(this, new AfterMoveXYCursorEventArgs { Cursor = dragged });
            }
            else if (InteractionMode == GraphInteractionModes.PanX)
            {
                double shift = (dragX - e.X) * (dragRange.Maximum - dragRange.Minimum) / PlotArea.Width;
                SetX(new Range(dragRange.Minimum + shift, dragRange.Maximum + shift));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragRange == null) return;
            if (InteractionMode == GraphInteractionModes.PanX && e.X != dragX) Pan?.Invoke(this, new ActionEventArgs());
            if (InteractionMode == GraphInteractionModes.ZoomX && Math.Abs(e.X - dragX) > 2)
            {
                double a = ToX(dragX), b = ToX(e.X);
                SetX(new Range(Math.Min(a, b), Math.Max(a, b)));
                Zoom?.Invoke(this, new ActionEventArgs());
            }
            dragRange = null;
        }

        void SetX(Range range)
        {
            if (undoRange == null) { undoRange = X.Range; undoMode = X.Mode; }
            X.Mode = AxisMode.Fixed;
            X.Range = range;
            XAxisRangeChanged?.Invoke(this, new XAxisEventArgs { XAxis = X });
        }
    }

    public class WaveformGraph : XYGraph { }
    public class ScatterGraph : XYGraph { }
}
