/*
 * Plots each series of the shared PubMethod.realData on one chart and refreshes it every two
 * seconds. Load draws once and starts the timer, each tick redraws, and closing the form stops the
 * timer. showCurve works on a locked copy, parses each "time-value" point, sets one left-axis
 * curve per key, labels the X axis from the longest series and fits the left axis to the rounded
 * extremes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 实时曲线
    /// </summary>
    public partial class CurveForm : CCSkinMain
    {
        public CurveForm()
        {
            InitializeComponent();
        }

        private void CurveForm_Load(object sender, EventArgs e)
        {
            showCurve();
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            showCurve();
        }

        private void CurveForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Stop();
        }

        private void showCurve()
        {
            Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();
            // Each list is copied while the lock is held, so parsing and drawing run on a snapshot
            // and other code locking realData waits only for the copy.
            lock (PubMethod.realData)
            {
                foreach (KeyValuePair<string, List<string>> item in PubMethod.realData)
                {
                    data.Add(item.Key, new List<string>(item.Value));
                }
            }
            List<string> longest = new List<string>();
            float max = float.MinValue;
            float min = float.MaxValue;
            foreach (KeyValuePair<string, List<string>> item in data)
            {
                float[] values = new float[item.Value.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    string point = item.Value[i];
                    // The value is whatever follows the first '-' in the point string; the time
                    // label is the part before it.
                    values[i] = PubMethod.parseF(point.Substring(point.IndexOf('-') + 1));
                    max = Math.Max(max, values[i]);
                    min = Math.Min(min, values[i]);
                }
                hslCurve1.SetLeftCurve(item.Key, values);
                if (item.Value.Count > longest.Count)
                {
                    longest = item.Value;
                }
            }
            if (longest.Count == 0)
            {
                // When every series is empty, the curves above are still set, but the labels and
                // axis range are left as they were.
                return;
            }
            string[] times = new string[longest.Count];
            for (int i = 0; i < times.Length; i++)
            {
                times[i] = longest[i].Substring(0, longest[i].IndexOf('-'));
            }
            hslCurve1.SetCurveText(times);
            hslCurve1.StrechDataCountMax = longest.Count;
            // Example: max 27.3 and min 24.8 give an axis from 24 to 28; if every value is 25.0
            // both round to 25, so top is raised to 26 and the range never collapses to zero.
            float top = (float)Math.Ceiling(max);
            float bottom = (float)Math.Floor(min);
            if (top - bottom < 1)
            {
                top = bottom + 1;
            }
            hslCurve1.ValueMaxLeft = top;
            hslCurve1.ValueMinLeft = bottom;
        }
    }
}
