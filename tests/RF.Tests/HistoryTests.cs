/*
 * Covers two views of stored readings. The first test writes CSV rows through saveLog and live
 * readings through parseData, then opens a slot's detail panel and waits for the background worker
 * to fill a table and a chart with the recent rows. The second passes the frames from the host
 * that TestEnv.Host builds to DealNetData. It then checks the data centre's curve control: one
 * curve per sensor and channel, its axis range, and a selector that shows one curve or all of
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxTeeChart;
using HslControls;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class HistoryTests : IDisposable
    {
        readonly MainFrom main;

        public HistoryTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        [Fact]
        public void ASlotsDetailShowsItsValuesAndItsStoredRowsOfTheLast24HoursAsTableAndCurve()
        {
            TestEnv.ReadDevInfo(main, "1 4660 25.5 26.0 3.30\n2 4661 25.0 25.0 3.30\n");
            TestEnv.Cabinet(main, "Room1", 4, "4660", "4661");
            string now = PubMethod.addTime("");
            // now is the timestamp the table is checked against; old lies two days back and must
            // not appear.
            string old = PubMethod.addTime(DateTime.Now.AddDays(-2).ToString());
            TestEnv.Call(main, "saveLog", "4660," + old + ",21.00,22.00,3.3", "Data");
            // cTime is set to now so the row stored from the next TEMP line carries that same
            // timestamp.
            TestEnv.Set(main, "cTime", now);
            TestEnv.Call(main, "parseData", "BV-4660:3.3V");
            TestEnv.Call(main, "parseData", "TEMP-4660:[23.0,24.0]>t");
            // This row has one reading before its voltage, so 4661's table row has an empty third
            // column and the second chart series stays empty.
            TestEnv.Call(main, "saveLog", "4661," + now + ",20.50,3.1", "Data");

            // childPanel is set to the slot being clicked before p_MouseClick opens its detail.
            TestEnv.Set(main, "childPanel", HostModel.dicA["A#1#4660"]);
            TestEnv.Call(main, "p_MouseClick", HostModel.dicA["A#1#4660"], new MouseEventArgs(MouseButtons.Left, 1, 5, 50, 0));
            Assert.True(TestEnv.Get<Panel>(main, "panel1").Visible);
            Assert.Equal("4660", TestEnv.Find<Label>(main, "uuidlabel").Text);
            // With a single 23.0 reading, maximum and minimum both show 23.00, and the voltage
            // label shows the value from the BV line.
            Assert.Equal("23.00", TestEnv.Find<Label>(main, "maxt1").Text);
            Assert.Equal("23.00", TestEnv.Find<Label>(main, "mint1").Text);
            Assert.Equal("3.3", TestEnv.Find<Label>(main, "voltLabel").Text);
            DataGridView table = TestEnv.Find<DataGridView>(main, "dgv");
            AxTChart chart = TestEnv.Get<AxTChart>(main, "chart");
            // The rows load on the form's BackgroundWorker, so the test waits until the table has
            // its row and the worker is idle; only the row stamped now is listed, with 23 and 24
            // for channels 0 and 1.
            Assert.True(TestEnv.WaitFor(() => table.Rows.Count == 1 && !TestEnv.Get<System.ComponentModel.BackgroundWorker>(main, "back").IsBusy));
            Assert.Equal(new object[] { now, "23", "24", "3.3" }, table.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Equal(23, chart.Series(0).Points.Single().Y);
            Assert.Equal(24, chart.Series(1).Points.Single().Y);

            TestEnv.Set(main, "childPanel", HostModel.dicA["A#2#4661"]);
            TestEnv.Call(main, "p_MouseClick", HostModel.dicA["A#2#4661"], new MouseEventArgs(MouseButtons.Left, 1, 5, 50, 0));
            Assert.True(TestEnv.WaitFor(() => table.Rows.Count == 1 && !TestEnv.Get<System.ComponentModel.BackgroundWorker>(main, "back").IsBusy));
            Assert.Equal(new object[] { now, "20.5", "", "3.1" }, table.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            Assert.Single(chart.Series(0).Points);
            Assert.Empty(chart.Series(1).Points);

            LinkLabelLinkClickedEventArgs link = new LinkLabelLinkClickedEventArgs(null);
            // Each click on linkLabel4 swaps the table and curve views; linkLabel3 closes the
            // detail and shows panel7 again.
            TestEnv.Call(main, "linkLabel4_LinkClicked", main, link);
            Assert.True(TestEnv.Get<Panel>(main, "tablepanel").Visible);
            Assert.False(TestEnv.Get<Panel>(main, "curvepanel").Visible);
            TestEnv.Call(main, "linkLabel4_LinkClicked", main, link);
            Assert.True(TestEnv.Get<Panel>(main, "curvepanel").Visible);
            TestEnv.Call(main, "linkLabel3_LinkClicked", main, link);
            Assert.False(TestEnv.Get<Panel>(main, "panel1").Visible);
            Assert.True(TestEnv.Get<Panel>(main, "panel7").Visible);
        }

        [Fact]
        public void TheDataCentreDrawsACurveForEachChannelOfTheFramesAndShowsOneOrAll()
        {
            RfHost.Host host = TestEnv.Host("1 4660 25.5 26.0 3.30\n2 4661 24.0 24.5 3.20\n");
            TestEnv.Set(main, "cTime", PubMethod.addTime(""));
            // The bytes the host answers to ReadRF_TEMP are passed as one list, and each channel
            // of each sensor gets a curve named ID-channel.
            TestEnv.Call(main, "DealNetData", (object)host.Answer("ReadRF_TEMP").ToList());
            HslCurve curve = TestEnv.Get<HslCurve>(main, "hslCurve1");
            Assert.Equal(new[] { "4660-0", "4660-1", "4661-0", "4661-1" }, curve.Curves.Keys);
            // Curve 4660-0 holds nine points of 25.5, matching nine time labels, and the left axis
            // spans 23 to 27 around readings from 24.0 to 26.0.
            Assert.Equal(Enumerable.Repeat(25.5f, 9), curve.Curves["4660-0"]);
            Assert.Equal(9, curve.CurveText.Length);
            Assert.Equal(27, curve.ValueMaxLeft);
            Assert.Equal(23, curve.ValueMinLeft);
            ComboBox names = TestEnv.Find<ComboBox>(main, "comboBox3");
            Assert.Equal(new[] { "ALL", "4660-0", "4660-1", "4661-0", "4661-1" }, names.Items.Cast<string>());

            // A batch that repeats each channel's frame and an offline notice keeps one of each.
            byte[] frames = host.Answer("ReadRF_TEMP");
            byte[] offline = { 128, 1, 0x35, 0x12, 0, 0 };
            // 4661-1 grows from 9 to 18, that is by one batch, so the doubled frames and the two
            // offline notices are each taken once.
            TestEnv.Call(main, "DealNetData", (object)frames.Concat(frames).Concat(offline).Concat(offline).ToList());
            Assert.Equal(18, curve.Curves["4661-1"].Count);
            // Choosing one name hides all other curves; ALL clears the hidden set.
            names.SelectedItem = "4661-1";
            Assert.Equal(new[] { "4660-0", "4660-1", "4661-0" }, curve.Hidden.OrderBy(n => n));
            names.SelectedItem = "ALL";
            Assert.Empty(curve.Hidden);
            // Waits until readings for both sensors are stored in HostModel.d.
            Assert.True(TestEnv.WaitFor(() => HostModel.d.Count == 2));
        }
    }
}
