/*
 * Covers the settings form, language switching, calibration, the curve window, the operation log,
 * closing without a login, the live detail labels, the tray icon and SlaveForm's tree checks. Each
 * test starts from a reset folder and a shown main form that has read one sensor, 4660, with no
 * host connected. Readings are fed straight into the private parseData as host text lines.
 * Controls and private fields are reached by name through TestEnv's reflection helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HslControls;
using RF.Model;
using RF.Properties;
using Xunit;

namespace RF.Tests
{
    public class SettingsTests : IDisposable
    {
        readonly MainFrom main;

        public SettingsTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
            TestEnv.ReadDevInfo(main, "1 4660 25.5 26.0 3.30\n");
        }

        public void Dispose()
        {
            main.Dispose();
        }

        [Fact]
        public void ASavedUnitOfFahrenheitShowsTheNextReadingInFahrenheit()
        {
            SetForm set = new SetForm();
            set.mf = main;
            set.Show();
            TestEnv.Find<ComboBox>(set, "comboBox1").SelectedIndex = 1;
            TestEnv.Find<TextBox>(set, "textBox1").Text = "8";
            TestEnv.Click(set, "button1_Click");
            // Reloading from the persisted store proves the click saved the values rather than
            // only setting them in memory.
            Settings.Default.Reload();
            Assert.Equal("F", Settings.Default.unit);
            Assert.Equal(8, Settings.Default.tempRange);
            // CH0 is 25 °C, shown as 25 × 9 / 5 + 32 = 77, while column 2 of the CSV still keeps
            // the Celsius "25.00".
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.0,26.0]>t");
            Assert.Equal("77.00", HostModel.histotyList["4660"].T1);
            Assert.Equal("25.00", File.ReadAllLines(TestEnv.Folder + "Data/4660/4660-1.csv")[0].Split(',')[2]);
        }

        [Fact]
        public void TheLanguageSwitchesTheMainWindowToEnglishAndBack()
        {
            Button connect = TestEnv.Find<Button>(main, "skinButton9");
            Assert.Equal("连接主机", connect.Text);
            TestEnv.Click(main, "button4_Click_1");
            Assert.Equal("Connect", connect.Text);
            Assert.Equal("Update", TestEnv.Get<ToolStripMenuItem>(main, "修改ToolStripMenuItem").Text);
            Assert.Equal("Time", TestEnv.Get<DataGridViewColumn>(main, "Column1").HeaderText);
            Assert.Equal("Login", new LoginForm().Text);
            SetForm set = new SetForm();
            set.mf = main;
            set.Show();
            TestEnv.Click(set, "button1_Click");
            Assert.Equal("连接主机", connect.Text);
            Assert.Equal("管理员登录", new LoginForm().Text);
        }

        [Fact]
        public void CalibratedLimitsReachSlaveXmlAndTheHostRecordAndTheCountsAreShown()
        {
            // The calibration window is kept in main's calib field; textBox2 through textBox4 set
            // the limits 30, 5 and 1.
            TestEnv.Click(main, "button1_Click_2");
            CalibForm calib = TestEnv.Get<CalibForm>(main, "calib");
            TestEnv.Find<ComboBox>(calib, "comboBox1").SelectedIndex = 0;
            TestEnv.Find<TextBox>(calib, "textBox2").Text = "30";
            TestEnv.Find<TextBox>(calib, "textBox3").Text = "5";
            TestEnv.Find<TextBox>(calib, "textBox4").Text = "1";
            using (TestEnv.Answer())
            {
                TestEnv.Click(calib, "button1_Click");
            }
            Assert.Equal(30, XmlOperating.isExistDevice("4660").Upper);
            TestEnv.Call(main, "loadSlave");
            Assert.Equal("1,4660,30,5,1,0,", HostModel.dSlave["4660"]);
            // While calibration is open, raw host text passed to parseData is echoed into
            // textBox6.
            TestEnv.Call(main, "parseData", "1234");
            Assert.Contains("1234", TestEnv.Find<TextBox>(calib, "textBox6").Text);
            calib.Close();
            // Closing the calibration window clears IsCalib.
            Assert.False(HostModel.IsCalib);
        }

        [Fact]
        public void TheCurveWindowTheOperationLogAndClosingWithoutALogin()
        {
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.0,26.0]>t");
            TestEnv.Call(main, "parseData", "TEMP-4660:[27.0,26.0]>t");
            TestEnv.Click(main, "button1_Click");
            CurveForm curve = TestEnv.Get<CurveForm>(main, "curve");
            HslCurve lines = TestEnv.Find<HslCurve>(curve, "hslCurve1");
            // Each channel's curve holds its readings in arrival order: CH0 25 then 27, CH1 26
            // twice.
            Assert.Equal(new[] { 25f, 27f }, lines.Curves["4660-CH0"]);
            Assert.Equal(new[] { 26f, 26f }, lines.Curves["4660-CH1"]);
            curve.Close();

            PubMethod.saveOperateLog("first");
            PubMethod.saveOperateLog("second");
            OperateLogForm log = new OperateLogForm();
            log.Show();
            // The log lists the newest entry first.
            Assert.EndsWith("second", (string)TestEnv.Find<ListBox>(log, "listBox1").Items[0]);
            log.Dispose();

            XmlOperating.saveUserInXML(new User { UserName = "Li", UserID = "li", PassWord = "pw" });
            XmlOperating.loadUser();
            // With an admin saved, closing asks for a login; the answer closes that form
            // unanswered, so closing is cancelled. The handler is called directly because NewMain
            // detached it.
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            using (TestEnv.Answer(form => form.Close()))
            {
                TestEnv.Call(main, "MainFrom_FormClosing", main, closing);
            }
            Assert.True(closing.Cancel);
        }

        [Fact]
        public void TheLiveDetailShowsTheRunningMaximumAndMinimum()
        {
            // Binds 4660 to slot A#1# of a two-slot room; pointing childPanel at it shows that
            // slot's live detail labels.
            TestEnv.Cabinet(main, "Room1", 2, "4660");
            TestEnv.Set(main, "childPanel", HostModel.dicA["A#1#4660"]);
            foreach (string t in new[] { "24.0", "28.0", "26.0" })
            {
                TestEnv.Call(main, "parseData", "TEMP-4660:[" + t + ",20.0]>t");
            }
            Assert.Equal("26.00", TestEnv.Find<Label>(main, "tempt1").Text);
            Assert.Equal("28.00", TestEnv.Find<Label>(main, "maxt1").Text);
            Assert.Equal("24.00", TestEnv.Find<Label>(main, "mint1").Text);
            // For 24, 28 and 26, 26 is both the last value and the mean (78 / 3), so this does not
            // tell which one dAvg keeps; CH1 sits under "4660" + "1".
            Assert.Equal(26, PubMethod.dAvg["4660"]);
            Assert.Equal(20, PubMethod.dAvg["46601"]);
        }

        [Fact]
        public void ADoubleClickOnTheTrayIconHidesTheMinimizedWindowAndTheNextBringsItBack()
        {
            NotifyIcon tray = TestEnv.Get<NotifyIcon>(main, "notifyIcon1");
            // Xvfb has no window manager: mark the window minimized as one does.
            System.Diagnostics.Process.Start("xprop", "-name " + main.Text + " -f _NET_WM_STATE 32a -set _NET_WM_STATE _NET_WM_STATE_HIDDEN").WaitForExit();
            Assert.True(TestEnv.WaitFor(() => main.WindowState == FormWindowState.Minimized));
            // Pass 0 hides the minimized window and pass 1 shows it again. Both double-click
            // events are raised, as a real double click raises both.
            for (int i = 0; i < 2; i++)
            {
                TestEnv.Call(tray, "OnDoubleClick", EventArgs.Empty);
                TestEnv.Call(tray, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal(i == 1, main.Visible);
            }
        }

        [Fact]
        public void CheckingTheParentOfSlaveFormChecksAllItsChildrenAndUncheckingClearsThemButAChildIsCheckedAlone()
        {
            // Node 0 is a parent with at least two children; checking it checks all of them, while
            // checking or unchecking one child leaves its sibling unchanged.
            SlaveForm form = new SlaveForm();
            form.Show();
            TreeNode parent = TestEnv.Find<TreeView>(form, "treeView1").Nodes[0];
            parent.Checked = true;
            Assert.All(parent.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));
            parent.Checked = false;
            Assert.All(parent.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));
            parent.Nodes[0].Checked = true;
            Assert.Equal(new[] { true, false }, new[] { parent.Nodes[0].Checked, parent.Nodes[1].Checked });
            parent.Checked = true;
            parent.Nodes[0].Checked = false;
            Assert.Equal(new[] { false, true }, new[] { parent.Nodes[0].Checked, parent.Nodes[1].Checked });
            form.Dispose();
        }
    }
}
