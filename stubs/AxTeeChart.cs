// Stand-in for the TeeChart ActiveX control's interop wrapper AxTeeChart.AxTChart (not served by any
// package registry): keeps the points of its series and draws each series as plain lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AxTeeChart
{
    public class ITChartEvents_OnMouseMoveEvent
    {
        public int x;
        public int y;

        public ITChartEvents_OnMouseMoveEvent(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public delegate void ITChartEvents_OnMouseMoveEventHandler(object sender, ITChartEvents_OnMouseMoveEvent e);

    public class AxTChart : Control
    {
        private readonly List<TChartSeries> series = new List<TChartSeries>();

        public TChartAxis Axis { get; } = new TChartAxis();

        public new event ITChartEvents_OnMouseMoveEventHandler OnMouseMove;

        public AxTChart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            series.Add(new TChartSeries(this));
            series.Add(new TChartSeries(this));
            MouseMove += (s, e) => OnMouseMove?.Invoke(this, new ITChartEvents_OnMouseMoveEvent(e.X, e.Y));
        }

        public int SeriesCount
        {
            get { return series.Count; }
        }

        public TChartSeries Series(int index)
        {
            return series[index];
        }

        /// <summary>
        /// Only the series lines and their titles are drawn, with no axes, legend frame, point
        /// labels or point colours, whereas TeeChart draws axes and a legend by default.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double range = Axis.Left.Maximum - Axis.Left.Minimum;
            Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Orange };
            for (int i = 0; i < series.Count; i++)
            {
                List<TChartPoint> points = series[i].Points;
                if (points.Count < 2 || range <= 0)
                {
                    continue;
                }
                double minX = points.Min(p => p.X), maxX = Math.Max(points.Max(p => p.X), minX + 1);
                PointF[] line = points.Select(p => new PointF((float)((p.X - minX) * (Width - 1) / (maxX - minX)),
                    (float)((Axis.Left.Maximum - p.Y) * (Height - 1) / range))).ToArray();
                using (Pen pen = new Pen(colors[i % colors.Length]))
                using (Brush brush = new SolidBrush(colors[i % colors.Length]))
                {
                    e.Graphics.DrawLines(pen, line);
                    if (series[i].ShowInLegend)
                    {
                        e.Graphics.DrawString(series[i].Title, Font, brush, 2, 2 + 14 * i);
                    }
                }
            }
        }
    }

    public class TChartPoint
    {
        public double X;
        public double Y;
        public string Label;
        public uint Color;
    }

    public class TChartSeries
    {
        private readonly Control owner;

        internal TChartSeries(Control owner)
        {
            this.owner = owner;
        }

        public List<TChartPoint> Points { get; } = new List<TChartPoint>();

        public string Title { get; set; } = "";

        public bool ShowInLegend { get; set; } = true;

        public int Count
        {
            get { return Points.Count; }
        }

        /// <summary>Sets the y value of the point at this index; an index past the points is ignored.</summary>
        public double this[int index]
        {
            set
            {
                if (index >= 0 && index < Points.Count)
                {
                    Points[index].Y = value;
                    owner.Invalidate();
                }
            }
        }

        public void AddXY(double x, double y, string label, uint color)
        {
            Points.Add(new TChartPoint { X = x, Y = y, Label = label, Color = color });
            owner.Invalidate();
        }

        public void Delete(int index)
        {
            Points.RemoveAt(index);
            owner.Invalidate();
        }

        public void Clear()
        {
            Points.Clear();
            owner.Invalidate();
        }
    }

    public class TChartAxis
    {
        public TChartAxisRange Left { get; } = new TChartAxisRange();
    }

    public class TChartAxisRange
    {
        public double Maximum { get; private set; } = 100;

        public double Minimum { get; private set; }

        public void SetMinMax(double max, double min)
        {
            Maximum = max;
            Minimum = min;
        }
    }
}
