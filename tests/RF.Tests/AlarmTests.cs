/*
 * Checks how sensor readings turn into alarms: colours on a slot, its channel tiles and the room
 * panel, a status text, a row in AlarmLog.csv and a spoken line. Each test builds a main form,
 * loads sensors 4660 and 4661 and places 4660 in Room1, then feeds host lines to the private
 * parseData. Settings such as unit, language, shown channel and start temperature are changed
 * before the reading they should affect. Speech is read back from TestEnv.Spoken.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class AlarmTests : IDisposable
    {
        /// <summary>
        /// The alarm colour expected on the slot, its tile and the room panel.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 51, 102);
        readonly MainFrom main;

        public AlarmTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
            TestEnv.ReadDevInfo(main, "1 4660 25.5 26.0 3.30\n2 4661 25.0 25.0 3.30\n");
            TestEnv.Cabinet(main, "Room1", 2, "4660");
        }

        public void Dispose()
        {
            main.Dispose();
        }

        string AlarmLog()
        {
            // Gives an empty string while nothing has been logged, so the DoesNotContain checks
            // also work before the file exists.
            return File.Exists(TestEnv.Folder + "AlarmLog.csv") ? File.ReadAllText(TestEnv.Folder + "AlarmLog.csv") : "";
        }

        [Fact]
        public void AReadingOverTheUpperLimitTurnsTheSlotAndRoomRedLogsAndSpeaks()
        {
            // The two bracketed values are channel 0 and channel 1; 45.0 on channel 0 marks only
            // T0, while T1 with 26.0 keeps its colour.
            TestEnv.Call(main, "parseData", "TEMP-4660:[45.0,26.0]>t");
            Assert.Equal(Red, HostModel.dicA["A#1#4660"].BackColor);
            Assert.Equal(Red, TestEnv.Slot("4660")["T0"].BackColor);
            Assert.NotEqual(Red, TestEnv.Slot("4660")["T1"].BackColor);
            Assert.Equal("高温报警", TestEnv.Slot("4660")["T3"].Text);
            Assert.Equal(Red, HostModel.adminPanel["Room1"].BackColor);
            Assert.Contains(",4660,高温报警,", AlarmLog());
            Assert.Contains("Speak: Room1组A1超过上限报警温度", TestEnv.Spoken.ToString());
            // After timer5_Tick and clearing the captured speech, a second over-limit reading has
            // to be spoken again.
            TestEnv.Call(main, "timer5_Tick", main, EventArgs.Empty);
            TestEnv.Spoken.GetStringBuilder().Clear();
            TestEnv.Call(main, "parseData", "TEMP-4660:[46.0,26.0]>t");
            Assert.Contains("Speak: Room1组A1超过上限报警温度", TestEnv.Spoken.ToString());
        }

        [Fact]
        public void InFahrenheitTheOpenedRoomComparesCelsiusWithTheLimits()
        {
            // With unit F the tile shows Fahrenheit but the limits are still compared in Celsius:
            // 25.5 shows as 77.90 (25.5 × 1.8 + 32) and stays normal, while 45.0 raises the high
            // alarm.
            Properties.Settings.Default.unit = "F";
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.5,26.0]>t");
            ReopenRoom1();
            Assert.Equal("77.90", TestEnv.Slot("4660")["T0"].Text);
            Assert.NotEqual(Red, HostModel.dicA["A#1#4660"].BackColor);
            Assert.Equal("正常", TestEnv.Slot("4660")["T3"].Text);
            TestEnv.Call(main, "parseData", "TEMP-4660:[45.0,26.0]>t");
            ReopenRoom1();
            Assert.Equal(Red, HostModel.dicA["A#1#4660"].BackColor);
            Assert.Equal("高温报警", TestEnv.Slot("4660")["T3"].Text);

            // A humidity CH1 stays in %RH: not shown, compared or alarmed as °F.
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.5C,30.0%RH]>t");
            Assert.Equal("30.00", TestEnv.Slot("4660")["T1"].Text);
            ReopenRoom1();
            Assert.Equal("正常", TestEnv.Slot("4660")["T3"].Text);
            Assert.DoesNotContain("低温报警", AlarmLog());
        }

        void ReopenRoom1()
        {
            // Returns to the overview and clicks Room1's panel at (5, 50), so the status text is
            // read from a freshly opened room.
            TestEnv.Call(main, "linkLabel1_LinkClicked", main, new LinkLabelLinkClickedEventArgs(null));
            TestEnv.Call(main, "p_MouseClick", HostModel.adminPanel["Room1"], new MouseEventArgs(MouseButtons.Left, 1, 5, 50, 0));
        }

        [Fact]
        public void AnOverflowOnOneChannelMarksThatChannelAndTheStatus()
        {
            // OverFlow on channel 0 only colours T0 and sets the status text, leaving T1 as it
            // was.
            TestEnv.Call(main, "parseData", "TEMP-4660:[OverFlow,26.0]>t");
            Assert.Equal(Red, TestEnv.Slot("4660")["T0"].BackColor);
            Assert.NotEqual(Red, TestEnv.Slot("4660")["T1"].BackColor);
            Assert.Equal("数据异常", TestEnv.Slot("4660")["T3"].Text);
        }

        [Fact]
        public void InFahrenheitTheHiddenChannelRaisesNoAlarm()
        {
            // With unit F and showCH set to 1, this reading may leave neither a log row nor any
            // speech.
            Properties.Settings.Default.unit = "F";
            Properties.Settings.Default.showCH = 1;
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.5,26.0]>t");
            Assert.Equal("", AlarmLog());
            Assert.DoesNotContain("Speak:", TestEnv.Spoken.ToString());
        }

        [Fact]
        public void AReadingUnderTheLowerLimitGivesTheLowAlarmInEnglish()
        {
            // With language en, the status, log and speech texts are the English ones, and a
            // reading under the lower limit gets a colour other than Red.
            Properties.Settings.Default.language = "en";
            TestEnv.Call(main, "parseData", "TEMP-4660:[-5.0,26.0]>t");
            Assert.Equal(Color.FromArgb(51, 153, 255), TestEnv.Slot("4660")["T0"].BackColor);
            Assert.Equal("Warning", TestEnv.Slot("4660")["T3"].Text);
            Assert.Contains(",4660,Lowwer Alarm,", AlarmLog());
            Assert.Contains("Speak: Room1groupA1temperature below the lower limit alarm temperature from the machine", TestEnv.Spoken.ToString());
        }

        [Fact]
        public void ARiseBeyondTheRangeGivesTheRiseAlarmOnlyAboveTheStartTemperature()
        {
            // With initTemp 30, a step from 25 to 29 stays below the start temperature and raises
            // nothing. With initTemp 0, a rise from 25 to 30 still raises nothing while 31 does.
            // The log row then carries the rise, the comparison temperature and the current one,
            // and a later drop to 19 gives the fall alarm.
            Properties.Settings.Default.initTemp = 30;
            TestEnv.Call(main, "parseData", "TEMP-4661:[25.0,25.0]>t");
            TestEnv.Call(main, "parseData", "TEMP-4661:[29.0,25.0]>t");
            Assert.DoesNotContain("温度上升异常", AlarmLog());
            Properties.Settings.Default.initTemp = 0;
            TestEnv.Call(main, "parseData", "TEMP-4661:[25.0,25.0]>t");
            TestEnv.Call(main, "parseData", "TEMP-4661:[30.0,25.0]>t");
            Assert.DoesNotContain("温度上升异常", AlarmLog());
            TestEnv.Call(main, "parseData", "TEMP-4661:[31.0,25.0]>t");
            Assert.Contains(",4661,温度上升异常,温度上升：5，对比温度：25,本次温度：31", AlarmLog());
            Assert.Contains("温度上升异常", TestEnv.Spoken.ToString());
            TestEnv.Call(main, "parseData", "TEMP-4661:[19.0,25.0]>t");
            Assert.Contains(",4661,温度下降异常,", AlarmLog());
        }

        [Fact]
        public void TheFourthOfflineReportRaisesTheOfflineAlarmAndSpeaksItTheThirdDoesNot()
        {
            // A normal reading comes first; the next three offline reports leave no trace. Only
            // the fourth speaks, logs, sets the status and stores OffLine as T1 in histotyList.
            TestEnv.Call(main, "parseData", "TEMP-4660:[25.0,26.0]>t");
            for (int i = 0; i < 3; i++)
            {
                TestEnv.Call(main, "parseData", "4660 OffLine!>");
            }
            Assert.DoesNotContain("掉线", TestEnv.Spoken.ToString());
            Assert.DoesNotContain("掉线", AlarmLog());
            TestEnv.Call(main, "parseData", "4660 OffLine!>");
            Assert.Contains("Speak: Room1组A1从机掉线", TestEnv.Spoken.ToString());
            Assert.Contains(",4660,掉线,", AlarmLog());
            Assert.Equal("掉线", TestEnv.Slot("4660")["T3"].Text);
            Assert.Equal("OffLine", HostModel.histotyList["4660"].T1);
        }

        [Fact]
        public void AMutedSensorsAlarmIsLoggedButNotSpokenUntilAMuteTimeLiftsIt()
        {
            // A second administrator is saved so the login that the speaker icon asks for can be
            // answered with this ID and password.
            User admin = new User { UserName = "Li", UserID = "li", PassWord = "pw" };
            XmlOperating.saveUserInXML(admin);
            XmlOperating.loadUser();
            PictureBox speaker = null;
            foreach (Control c in HostModel.dicA["A#1#4660"].Controls)
            {
                if (c is PictureBox)
                {
                    speaker = (PictureBox)c;
                }
            }
            // The callback fills in and confirms the login form the click opens; afterwards the
            // sensor is muted and the operation log names the administrator.
            using (TestEnv.Answer(form =>
            {
                TestEnv.Find<TextBox>(form, "textBox1").Text = "li";
                TestEnv.Find<TextBox>(form, "textBox2").Text = "pw";
                TestEnv.Click(form, "button1_Click");
            }))
            {
                TestEnv.Call(main, "pictureBox4_Click", speaker, System.EventArgs.Empty);
            }
            Assert.True(HostModel.isCloseVol["4660"]);
            Assert.Contains("li) Room1组A1关闭声音报警", File.ReadAllText(TestEnv.Folder + "OperateLog.txt"));
            // While muted, an alarm is still logged but nothing is spoken.
            TestEnv.Call(main, "parseData", "TEMP-4660:[45.0,26.0]>t");
            Assert.Contains(",4660,高温报警,", AlarmLog());
            Assert.DoesNotContain("Speak:", TestEnv.Spoken.ToString());

            // Setting time2 to the current time lets timer6_Tick find it reached and lift the
            // mute.
            Properties.Settings.Default.time2 = System.DateTime.Now.ToString("HH:mm:ss");
            TestEnv.Call(main, "timer6_Tick", main, System.EventArgs.Empty);
            Assert.False(HostModel.isCloseVol["4660"]);
        }
    }
}
