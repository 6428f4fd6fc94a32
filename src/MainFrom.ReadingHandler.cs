/*
 * ReadingHandler turns one comma-separated reading into a grid row and chart points on the owning
 * MainFrom. ShowReading splits the line and does nothing unless PubMethod.jisuan accepts t1 and
 * the reading's time field. A five-field line carries two channels (fields 2 and 3) plus voltage
 * in field 4; any other length is treated as one channel in field 2 with voltage in field 3. Every
 * shown reading writes into the form's shared row array, form.count, form.max and form.min,
 * rescales the left axis from max and min, and then appends the row.
 */
using CCWin;
using RF.Model;
using RF.Properties;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RF
{
    public partial class MainFrom : CCSkinMain
    {
		private static int sum;

        /// <summary>
        /// Turns one comma-separated reading into a table row and chart points. Set form, line, t1 and tag
        /// before ShowReading runs.
        /// </summary>
        private sealed class ReadingHandler
        {
            /// <summary>
            /// Raw reading; fields[1] is the time, and at least four fields are needed or indexing
            /// throws.
            /// </summary>
            public string line;

            /// <summary>
            /// Compared against the reading's time by PubMethod.jisuan to decide whether the
            /// reading is shown.
            /// </summary>
            public string t1;

            public MainFrom form;

            /// <summary>
            /// time, temp1, temp2 and temp are overwritten on each ShowReading call.
            /// </summary>
            public string time;

            public string temp1;

            public string temp2;

            public string tag;

            /// <summary>
            /// Channel value for lines that do not have five fields.
            /// </summary>
            public string temp;

            internal void ShowReading(object sender, EventArgs e)
            {
                string[] fields = this.line.Split(',');
                string readTime = fields[1];
                if (PubMethod.jisuan(this.t1, readTime))
                {
                    // Blocks the calling thread for 12 ms before each reading that passes the
                    // check.
                    Thread.Sleep(12);
                    this.form.dgv.ColumnCount = 4;
                    this.form.dgv.Width = 500;
                    // Centres the 500-wide grid in the panel, e.g. a panel width of 800 puts it at
                    // x = 150, y = 15.
                    this.form.dgv.Location = new Point((this.form.tablepanel.Width - this.form.dgv.Width) / 2, 15);
                    // Headers are English when the language setting is "en" and Chinese for any
                    // other value.
                    if (Settings.Default.language.Equals("en"))
                    {
                        this.form.dgv.Columns[2].Name = "Temp2";
                    }
                    else
                    {
                        this.form.dgv.Columns[2].Name = "温度2";
                    }
                    if (Settings.Default.language.Equals("en"))
                    {
                        this.form.dgv.Columns[3].Name = "Voltage";
                    }
                    else
                    {
                        this.form.dgv.Columns[3].Name = "电压";
                    }
                    this.form.row[0] = fields[1];
                    this.time = fields[1];
                    // Five fields means time, CH0, CH1 and voltage.
                    if (fields.Length == 5)
                    {
                        this.form.row[3] = fields[4];
                        this.temp1 = fields[2];
                        this.temp2 = fields[3];
                        // For "error" or an empty value, the raw text goes into the cell, CH0
                        // leaves the legend, and no point is added, so max and min keep their last
                        // values.
                        if ("error".Equals(this.temp1) || this.temp1 == "")
                        {
                            this.form.row[1] = this.temp1;
                            this.form.chart.Series(0).ShowInLegend = false;
                        }
                        else
                        {
                            // Keeps series 0 near 5000 points: at 5001 one point is deleted before
                            // the new one is added, giving 5001 again.
                            if (this.form.chart.Series(0).Count > 5000)
                            {
                                this.form.chart.Series(0).Delete(0);
                            }
                            if ("OffLine".Equals(this.temp1))
                            {
                                this.form.row[1] = "OffLine";
                                // The marker is plotted at the max from earlier readings before
                                // max and min are recomputed with 0.0 for this tag.
                                this.form.chart.Series(0).AddXY(this.form.count, this.form.max, "error", 1u);
                                this.form.max = PubMethod.getMax(this.tag, 0.0);
                                this.form.min = PubMethod.getMin(this.tag, 0.0);
                            }
                            else
                            {
                                if ("Exception".Equals(this.temp1))
                                {
                                    this.form.row[1] = "Exception";
                                    this.form.chart.Series(0).AddXY(this.form.count, this.form.max, "error", 1u);
                                    this.form.max = PubMethod.getMax(this.tag, 0.0);
                                    this.form.min = PubMethod.getMin(this.tag, 0.0);
                                }
                                else
                                {
                                    // Any text other than the handled markers goes to
                                    // double.Parse, which uses the current culture and throws on
                                    // non-numeric input.
                                    double value1 = double.Parse(this.temp1);
                                    if (!Settings.Default.unit.Equals("C"))
                                    {
                                        // Celsius to Fahrenheit for any unit setting other than
                                        // "C", e.g. 25 becomes 77.
                                        value1 = value1 * 1.8 + 32.0;
                                    }
                                    this.form.row[1] = value1.ToString();
                                    this.form.max = PubMethod.getMax(this.tag, value1);
                                    this.form.min = PubMethod.getMin(this.tag, value1);
                                    this.form.chart.Series(0).AddXY(this.form.count, value1, this.time, 1u);
                                    // Count - 1 indexes the point just added, so this assigns
                                    // value1 to it again.
                                    this.form.chart.Series(0)[this.form.chart.Series(0).Count - 1] = value1;
                                }
                            }
                            this.form.chart.Series(0).Title = this.tag + "-CH0";
                            this.form.chart.Series(0).ShowInLegend = true;
                        }
                        // CH1 follows the same steps as CH0 on series 1 and passes the same tag to
                        // getMax and getMin.
                        if ("error".Equals(this.temp2) || this.temp2 == "")
                        {
                            this.form.row[2] = this.temp2;
                            this.form.chart.Series(1).ShowInLegend = false;
                        }
                        else
                        {
                            if (this.form.chart.Series(1).Count > 5000)
                            {
                                this.form.chart.Series(1).Delete(0);
                            }
                            if ("OffLine".Equals(this.temp2))
                            {
                                this.form.row[2] = "OffLine";
                                this.form.chart.Series(1).AddXY(this.form.count, this.form.max, "error", 1u);
                                this.form.max = PubMethod.getMax(this.tag, 0.0);
                                this.form.min = PubMethod.getMin(this.tag, 0.0);
                            }
                            else
                            {
                                if ("Exception".Equals(this.temp2))
                                {
                                    this.form.row[2] = "Exception";
                                    this.form.chart.Series(1).AddXY(this.form.count, this.form.max, "error", 1u);
                                    this.form.max = PubMethod.getMax(this.tag, 0.0);
                                    this.form.min = PubMethod.getMin(this.tag, 0.0);
                                }
                                else
                                {
                                    double value2 = double.Parse(this.temp2);
                                    if (!Settings.Default.unit.Equals("C"))
                                    {
                                        value2 = value2 * 1.8 + 32.0;
                                    }
                                    this.form.row[2] = value2.ToString();
                                    this.form.max = PubMethod.getMax(this.tag, value2);
                                    this.form.min = PubMethod.getMin(this.tag, value2);
                                    this.form.chart.Series(1).AddXY(this.form.count, value2, this.time, 1u);
                                }
                            }
                            this.form.chart.Series(1).Title = this.tag + "-CH1";
                            this.form.chart.Series(1).ShowInLegend = true;
                        }
                    }
                    else
                    {
                        // Single-channel layout: CH0 in field 2, voltage in field 3.
                        this.form.row[3] = fields[3];
                        // The row array is shared, so the CH1 cell of the previous line is cleared.
                        this.form.row[2] = "";
                        this.temp = fields[2];
                        // OffLine is checked before the 5000-point trim, so OffLine markers are
                        // added without trimming. This path has no "error" or empty check, so an
                        // empty field reaches double.Parse.
                        if ("OffLine".Equals(this.temp))
                        {
                            this.form.chart.Series(0).AddXY(this.form.count, this.form.max, "error", 1u);
                            this.form.row[1] = this.temp;
                            this.form.max = PubMethod.getMax(this.tag, 0.0);
                            this.form.min = PubMethod.getMin(this.tag, 0.0);
                        }
                        else
                        {
                            if (this.form.chart.Series(0).Count > 5000)
                            {
                                this.form.chart.Series(0).Delete(0);
                            }
                            if ("Exception".Equals(this.temp))
                            {
                                this.form.chart.Series(0).AddXY(this.form.count, this.form.max, "error", 1u);
                                this.form.row[1] = this.temp;
                                this.form.max = PubMethod.getMax(this.tag, 0.0);
                                this.form.min = PubMethod.getMin(this.tag, 0.0);
                            }
                            else
                            {
                                double value = double.Parse(this.temp);
                                if (!Settings.Default.unit.Equals("C"))
                                {
                                    value = value * 1.8 + 32.0;
                                }
                                this.form.chart.Series(0).AddXY(this.form.count, value, this.time, 1u);
                                this.form.row[1] = value.ToString();
                                this.form.max = PubMethod.getMax(this.tag, value);
                                this.form.min = PubMethod.getMin(this.tag, value);
                            }
                        }
                        // CH0's legend visibility is not set here and stays as the last reading
                        // left it.
                        this.form.chart.Series(1).ShowInLegend = false;
                        this.form.chart.Series(0).Title = this.tag + "-CH0";
                    }
                    // Pads the axis by the current spread, e.g. max 30 and min 20 give an axis
                    // from 40 down to 10. Equal values fall back to 1, so 25 and 25 give 26 to 24.
                    double range = this.form.max - this.form.min;
                    if (range == 0.0)
                    {
                        range = 1.0;
                    }
                    this.form.chart.Axis.Left.SetMinMax(this.form.max + range, this.form.min - range);
                    // Incremented after both channels are plotted, so CH0 and CH1 share one X
                    // value per reading.
                    this.form.count++;
                    this.form.dgv.Rows.Add(this.form.row);
                }
            }
        }
    }
}
