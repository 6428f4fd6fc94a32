// Stand-in for HslControls.HslCurve (not served by any package registry): keeps the curves it is given
// and draws the visible ones as plain lines between ValueMinLeft and ValueMaxLeft.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace HslControls
{
    public class HslCurve : Control
    {
        private static readonly Color[] colors = { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Magenta };

        /// <summary>The curves by name, in the order they were set.</summary>
        public Dictionary<string, List<float>> Curves { get; } = new Dictionary<string, List<float>>();

        /// <summary>Names of the curves that are hidden.</summary>
        public HashSet<string> Hidden { get; } = new HashSet<string>();

        /// <summary>The labels under the x axis.</summary>
        public string[] CurveText { get; private set; } = new string[0];

        public int StrechDataCountMax { get; set; } = 300;

        public float ValueMaxLeft { get; set; } = 100;

        public float ValueMinLeft { get; set; }

        public HslCurve()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void SetCurveText(string[] texts)
        {
            CurveText = texts;
            Invalidate();
        }

        public void SetLeftCurve(string key, float[] data)
        {
            Curves[key] = new List<float>(data);
            Invalidate();
        }

        public void AddCurveData(string key, float[] values)
        {
            if (!Curves.ContainsKey(key))
            {
                Curves[key] = new List<float>();
            }
            Curves[key].AddRange(values);
            Invalidate();
        }

        public void SetCurveVisible(string key, bool visible)
        {
            if (visible)
            {
                Hidden.Remove(key);
            }
            else
            {
                Hidden.Add(key);
            }
            Invalidate();
        }

        /// <summary>
        /// Only the visible curves and their names are drawn here. There are no axes or grid, and
        /// CurveText is kept but never drawn, whereas the real HslCurve draws a value axis, grid
        /// lines and x-axis labels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float range = ValueMaxLeft - ValueMinLeft;
            int count = Math.Max(StrechDataCountMax, 2);
            if (range <= 0 || Width < 2 || Height < 2)
            {
                return;
            }
            int c = 0;
            foreach (var curve in Curves)
            {
                Color color = colors[c++ % colors.Length];
                if (Hidden.Contains(curve.Key) || curve.Value.Count < 2)
                {
                    continue;
                }
                PointF[] points = curve.Value.Skip(Math.Max(0, curve.Value.Count - count))
                    .Select((v, i) => new PointF(i * (Width - 1f) / (count - 1), (Height - 1) * (ValueMaxLeft - v) / range)).ToArray();
                using (Pen pen = new Pen(color))
                using (Brush brush = new SolidBrush(color))
                {
                    e.Graphics.DrawLines(pen, points);
                    e.Graphics.DrawString(curve.Key, Font, brush, 2, 2 + 14 * (c - 1));
                }
            }
        }
    }
}
