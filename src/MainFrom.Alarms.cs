/*
 * Turns each sensor's latest pair of readings into on-screen alarm state and builds the small
 * status labels shown on sensor panels; it also handles serial-port selection and tray-icon
 * restore. changePanelColor sorts a reading pair into offline, unparsable, above-limit,
 * below-limit or normal. It then recolours the group panels in HostModel.adminPanel and the sensor
 * panels in HostModel.dicA and HostModel.dicB, logs through PubMethod, and may speak the alarm.
 * Non-normal outcomes feed addException, which keeps one message per sensor in
 * HostModel.exceptions, and getStatuValue later reads that map to label the panel. The isod flags
 * and the exceptions map are shared form state, so the order in which readings arrive decides when
 * a stored message can be cleared. connDeviceByCom sets the polling fields state, orderIndex and
 * first to fresh values whenever it opens or switches the port.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using RF.Model;
using RF.Properties;
using System.Net.Sockets;
using System.Speech;
using System.Speech.Synthesis;
using CCWin;
using System.Linq;


namespace RF
{
    public partial class MainFrom : CCWin.CCSkinMain
    {
        /// <summary>
        /// Classifies one sensor's two channel readings, passed as text, and updates every display
        /// that shows sensor no. "OffLine", "error" and "Exception" are markers, not numbers.
        /// Offline or error on either channel wins over "Exception", which wins over the limit
        /// checks. The limit checks run only when HostModel.dSlave has an entry for no, and high is
        /// tested before low. Nothing here ever turns HostModel.isAlarm from true back to false, so
        /// a group panel keeps the colour of its first alarm.
        /// </summary>
        private void changePanelColor(string innerTemp, string outerTemp, String no)
        {
            // The nickname is the fallback spoken name when the sensor belongs to no group.
            String nickname = HostModel.histotyList[no].NickName;
            // isClose mutes the spoken alert for this sensor only; a sensor absent from
            // HostModel.isCloseVol is treated as not muted.
            bool isClose = false;
            if (HostModel.isCloseVol.ContainsKey(no))
            {
                isClose = HostModel.isCloseVol[no];
            }
            // Either channel reading "OffLine" or "error" sends the whole pair to the offline
            // branch at the end, even when the other channel holds a valid number.
            if (!(innerTemp.Equals("OffLine") || innerTemp.Equals("error") || outerTemp.Equals("OffLine") || outerTemp.Equals("error")))
            {
                //正常 正常
                isod4 = true;
                // isod4 is set before this test, so an "Exception" reading still counts toward the
                // flags that addException checks; isod5 is set only when both channels are free of
                // markers.
                if (!(innerTemp.Equals("Exception") || outerTemp.Equals("Exception")))
                {
                    //设置上下参数 0红 1正常绿 2下蓝
                    isod5 = true;
                    try
                    {
                        // Without a limits entry for no, a numeric pair changes no colour and logs
                        // nothing.
                        if (HostModel.dSlave.ContainsKey(no))
                        {
                            // The limits record is comma separated: fields 2 and 3 hold the upper
                            // and lower limit, and field 0 is the index read by getJzsj. A record
                            // with fewer than four fields or non-numeric limits throws and lands
                            // in the catch at the end, which only logs the error.
                            String[] canshu = HostModel.dSlave[no].Split(',');
                            double upperLimit = double.Parse(canshu[2]);
                            double lowerLimit = double.Parse(canshu[3]);
                            //双温度传感器温度显示单独处理
                            var sz = Settings.Default.showCH == 2 ? (upperLimit + lowerLimit) / 2 : Double.Parse(innerTemp);
                            // Together with sz just above: when showCH hides a channel, that
                            // channel's value becomes the midpoint of the limits. It then cannot
                            // trip an alarm as long as the upper limit is not below the lower one.
                            // For example, limits 30 and 10 give 20 for the hidden channel.
                            var sz2 = Settings.Default.showCH == 1 ? (upperLimit + lowerLimit) / 2 : Double.Parse(outerTemp);

                            // Readings are converted to Celsius, but the limits from dSlave are
                            // used exactly as stored, so they must be in Celsius. For example, 86
                            // becomes (86 - 32) / 1.8 = 30. A humidity CH1 (%RH) was never converted.
                            if (!Settings.Default.unit.Equals("C"))
                            {
                                // A midpoint placed in sz for showCH 2 is already in the limits'
                                // units, so it is left unconverted; the same rule keeps the showCH
                                // 1 midpoint in sz2.
                                sz = Settings.Default.showCH == 2 ? sz : (sz - 32) / 1.8;
                                sz2 = Settings.Default.showCH == 1 || HostModel.d[no].Contains("%RH") ? sz2 : (sz2 - 32) / 1.8;
                            }

                            // High is checked first, so one channel above the upper limit raises
                            // the high alarm even if the other channel is below the lower limit.
                            if (sz > upperLimit || sz2 > upperLimit)
                            {
                                // comgroup collects a spoken name for each group containing this
                                // sensor, joined with no separator; it stays empty when the sensor
                                // is in no group.
                                string comgroup = "";
                                // Each key of adminPanel that also has a group list is scanned.
                                // Within a group only the first entry whose UUID matches is used,
                                // because both branches below break.
                                foreach (string key in HostModel.adminPanel.Keys)
                                {
                                    if (HostModel.groupDic.ContainsKey(key))
                                    {
                                        var groupList = HostModel.groupDic[key];
                                        foreach (var dic in groupList)
                                        {
                                            // Each group entry is a dictionary read here through
                                            // its UUID, TAG and NUM keys.
                                            string uuid = dic["UUID"];
                                            if (uuid.Equals(no))
                                            {
                                                // The name is the group key, the TAG without its
                                                // last character, the word "group" or "组", the TAG's
                                                // last character, then NUM. For example, key "K",
                                                // TAG "A2" and NUM "5" give "KAgroup25" in English.
                                                // TAG needs at least one character for the two
                                                // Substring calls.
                                                comgroup += key + dic["TAG"].Substring(0, dic["TAG"].Length - 1) + (Settings.Default.language.Equals("en") ? "group" : "组") + dic["TAG"].Substring(dic["TAG"].Length - 1, 1) + dic["NUM"];
                                                // Only the first alarm recolours the group panel.
                                                // Once isAlarm is true, later alarms of any kind
                                                // leave the colour alone, so HostModel.isAlarm must
                                                // hold every adminPanel key that has a group.
                                                if (!HostModel.isAlarm[key])
                                                {
                                                    // 255, 51, 102 is the red used for high, exception
                                                    // and offline marks throughout this method.
                                                    HostModel.adminPanel[key].BackColor = Color.FromArgb(255, 51, 102);
                                                    HostModel.isAlarm[key] = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Sensor panels carry a Tag of three '#'-separated parts, and the
                                // third part is the sensor id matched against no.
                                foreach (string key in HostModel.dicA.Keys)
                                {
                                    String[] tag = HostModel.dicA[key].Tag.ToString().Split('#');
                                    if (3 != tag.Length)
                                    {
                                        // break, not continue: the first panel whose Tag has
                                        // another shape ends this dictionary's scan, so panels
                                        // after it are not updated.
                                        break;
                                    }
                                    if (tag[2].Equals(no))
                                    {
                                        // The panel background goes red, but each text box changes
                                        // only for its own channel: T0 is tested against sz, T1
                                        // against sz2, and T3 receives the status word.
                                        HostModel.dicA[key].BackColor = Color.FromArgb(255, 51, 102);
                                        foreach (Control c in HostModel.dicA[key].Controls)
                                        {
                                            if (c is TextBox)
                                            {
                                                TextBox t = (TextBox)c;
                                                if ("T0".Equals(c.Tag))
                                                {
                                                    // A channel within range keeps its previous box
                                                    // colour here; only the in-range path resets both
                                                    // boxes.
                                                    if (sz > upperLimit)
                                                    {
                                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                                    }
                                                }
                                                if ("T1".Equals(c.Tag))
                                                {
                                                    if (sz2 > upperLimit)
                                                    {
                                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                                    }
                                                }

                                                if ("T3".Equals(c.Tag))
                                                {
                                                    t.Text = Settings.Default.language.Equals("en") ? "Warning" : "高温报警";
                                                }
                                            }
                                        }
                                        // Only the first panel in dicA for this sensor is updated;
                                        // any later panel in the same dictionary for the same id
                                        // stays as it was.
                                        break;
                                    }
                                }
                                // Same update as for HostModel.dicA, applied to the second set of
                                // sensor panels.
                                foreach (string key in HostModel.dicB.Keys)
                                {
                                    String[] tag = HostModel.dicB[key].Tag.ToString().Split('#');
                                    if (3 != tag.Length)
                                    {
                                        break;
                                    }
                                    if (tag[2].Equals(no))
                                    {
                                        HostModel.dicB[key].BackColor = Color.FromArgb(255, 51, 102);
                                        foreach (Control c in HostModel.dicB[key].Controls)
                                        {
                                            if (c is TextBox)
                                            {
                                                TextBox t = (TextBox)c;
                                                if ("T0".Equals(c.Tag))
                                                {
                                                    if (sz > upperLimit)
                                                    {
                                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                                    }
                                                }
                                                if ("T1".Equals(c.Tag))
                                                {
                                                    if (sz2 > upperLimit)
                                                    {
                                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                                    }
                                                }
                                                if ("T3".Equals(c.Tag))
                                                {
                                                    t.Text = Settings.Default.language.Equals("en") ? "Warning" : "高温报警";
                                                }
                                            }
                                        }
                                        break;
                                    }
                                }

                                // addException stores this text only if the sensor has no message
                                // yet, so an earlier message for the sensor stays visible.
                                addException(no, Settings.Default.language.Equals("en") ? "Warning" : "高温报警");
                                // The log entry holds both channel values after conversion and the
                                // upper limit. For example, 35, 20 and limit 30 give
                                // "temperature:35temperature:20,maximum:30" in English.
                                PubMethod.saveAlarm(no, Settings.Default.language.Equals("en") ? "Upper Alarm" : "高温报警", (Settings.Default.language.Equals("en") ? "temperature:" : "温度1：") + sz + (Settings.Default.language.Equals("en") ? "temperature:" : "温度2：") + sz2 + (Settings.Default.language.Equals("en") ? ",maximum:" : "，最大值：") + upperLimit);
                                // Voice output happens only while isDeal is set; the alarm is
                                // logged and the panels recoloured either way.
                                if (isDeal)
                                {
                                    try
                                    {
                                        // A sensor outside every group is announced by its
                                        // nickname.
                                        if (String.IsNullOrEmpty(comgroup))
                                        {
                                            comgroup = nickname;
                                        }
                                        if (!isClose)
                                        {
                                            // Resume runs before queuing, so the announcement is
                                            // not held back if the synthesizer was paused;
                                            // SpeakAsync queues it without blocking the UI thread.
                                            speak.Resume();
                                            if (Settings.Default.language.Equals("en"))
                                            {
                                                // Whatever is spoken is also appended verbatim to
                                                // contentStr, with nothing added between successive
                                                // messages.
                                                speak.SpeakAsync(comgroup + "from the machine more than upper limit alarm temperature");
                                                contentStr.Append(comgroup + "from the machine more than upper limit alarm temperature");
                                            }
                                            else
                                            {
                                                speak.SpeakAsync(comgroup + "超过上限报警温度");
                                                contentStr.Append(comgroup + "超过上限报警温度");
                                            }
                                        }
                                    }
                                    catch (Exception error)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // Low alarm: it mirrors the high branch with the lower limit, but
                                // the group panel and the low channel's box turn blue while the
                                // sensor panel background still turns red.
                                if (sz < lowerLimit || sz2 < lowerLimit)
                                {
                                    //低温警报
                                    string comgroup = "";
                                    // Group naming here is the same as in the high branch; only
                                    // the first-alarm colour differs.
                                    foreach (string key in HostModel.adminPanel.Keys)
                                    {
                                        if (HostModel.groupDic.ContainsKey(key))
                                        {
                                            var groupList = HostModel.groupDic[key];
                                            foreach (var dic in groupList)
                                            {
                                                string uuid = dic["UUID"];
                                                if (uuid.Equals(no))
                                                {
                                                    comgroup += key + dic["TAG"].Substring(0, dic["TAG"].Length - 1) + (Settings.Default.language.Equals("en") ? "group" : "组") + dic["TAG"].Substring(dic["TAG"].Length - 1, 1) + dic["NUM"];
                                                    if (!HostModel.isAlarm[key])
                                                    {
                                                        HostModel.adminPanel[key].BackColor = Color.FromArgb(51, 153, 255);
                                                        HostModel.isAlarm[key] = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    foreach (string key in HostModel.dicA.Keys)
                                    {
                                        String[] tag = HostModel.dicA[key].Tag.ToString().Split('#');
                                        if (3 != tag.Length)
                                        {
                                            break;
                                        }
                                        if (tag[2].Equals(no))
                                        {
                                            // The sensor panel uses the same red as a high alarm;
                                            // only the text box colours tell high and low apart.
                                            HostModel.dicA[key].BackColor = Color.FromArgb(255, 51, 102);
                                            foreach (Control c in HostModel.dicA[key].Controls)
                                            {
                                                if (c is TextBox)
                                                {
                                                    TextBox t = (TextBox)c;
                                                    if ("T0".Equals(c.Tag))
                                                    {
                                                        // Only a channel below the lower limit turns blue;
                                                        // the other box keeps its previous colour, which may
                                                        // still be red from an earlier high alarm.
                                                        if (sz < lowerLimit)
                                                        {
                                                            t.BackColor = Color.FromArgb(51, 153, 255);
                                                        }
                                                    }
                                                    if ("T1".Equals(c.Tag))
                                                    {
                                                        if (sz2 < lowerLimit)
                                                        {
                                                            t.BackColor = Color.FromArgb(51, 153, 255);
                                                        }
                                                    }
                                                    if ("T3".Equals(c.Tag))
                                                    {
                                                        t.Text = Settings.Default.language.Equals("en") ? "Warning" : "低温报警";
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    foreach (string key in HostModel.dicB.Keys)
                                    {
                                        String[] tag = HostModel.dicB[key].Tag.ToString().Split('#');
                                        if (3 != tag.Length)
                                        {
                                            break;
                                        }
                                        if (tag[2].Equals(no))
                                        {
                                            HostModel.dicB[key].BackColor = Color.FromArgb(255, 51, 102);
                                            foreach (Control c in HostModel.dicB[key].Controls)
                                            {
                                                if (c is TextBox)
                                                {
                                                    TextBox t = (TextBox)c;
                                                    if ("T0".Equals(c.Tag))
                                                    {
                                                        if (sz < lowerLimit)
                                                        {
                                                            t.BackColor = Color.FromArgb(51, 153, 255);
                                                        }
                                                    }
                                                    if ("T1".Equals(c.Tag))
                                                    {
                                                        if (sz2 < lowerLimit)
                                                        {
                                                            t.BackColor = Color.FromArgb(51, 153, 255);
                                                        }
                                                    }
                                                    if ("T3".Equals(c.Tag))
                                                    {
                                                        t.Text = Settings.Default.language.Equals("en") ? "Warning" : "低温报警";
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }

                                    // An existing message for this sensor is kept, so after a
                                    // swing from high to low the status still shows the high text
                                    // until the message is cleared.
                                    addException(no, Settings.Default.language.Equals("en") ? "Warning" : "低温报警");
                                    // Logged with both converted values and the lower limit, in
                                    // the same layout as the high alarm.
                                    PubMethod.saveAlarm(no, Settings.Default.language.Equals("en") ? "Lowwer Alarm" : "低温报警", (Settings.Default.language.Equals("en") ? "Temperature1:" : "温度1：") + sz + (Settings.Default.language.Equals("en") ? "Temperature2:" : "温度2：") + sz2 + (Settings.Default.language.Equals("en") ? ",minimum:" : "，最小值：") + lowerLimit);
                                    if (isDeal)
                                    {
                                        try
                                        {
                                            if (string.IsNullOrEmpty(comgroup))
                                            {
                                                comgroup = nickname;
                                            }
                                            if (!isClose)
                                            {
                                                speak.Resume();
                                                if (Settings.Default.language.Equals("en"))
                                                {
                                                    speak.SpeakAsync(comgroup + "temperature below the lower limit alarm temperature from the machine");
                                                    contentStr.Append(comgroup + "temperature below the lower limit alarm temperature from the machine");
                                                }
                                                else
                                                {
                                                    speak.SpeakAsync(comgroup + "温度低于下限报警温度");
                                                    contentStr.Append(comgroup + "温度低于下限报警温度");
                                                }
                                            }

                                        }
                                        catch (Exception error)
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    //温度正常
                                    isod = true;
                                    // In-range reading: isod, set just above, marks it for
                                    // addException. A group panel turns green only if it is not
                                    // already in alarm, so a panel already in alarm keeps its
                                    // alarm colour.
                                    foreach (string key in HostModel.adminPanel.Keys)
                                    {
                                        if (HostModel.groupDic.ContainsKey(key))
                                        {
                                            var groupList = HostModel.groupDic[key];
                                            foreach (var dic in groupList)
                                            {
                                                string uuid = dic["UUID"];
                                                if (uuid.Equals(no))
                                                {
                                                    if (!HostModel.isAlarm[key])
                                                    {
                                                        HostModel.adminPanel[key].BackColor = Color.FromArgb(128, 255, 128);
                                                        HostModel.isAlarm[key] = false;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only the T0 and T1 boxes return to normal here. The panel
                                    // background and the T3 status text keep whatever an earlier
                                    // alarm set, and addException is not called, so the stored
                                    // message for this sensor remains.
                                    foreach (string key in HostModel.dicA.Keys)
                                    {
                                        String[] tag = HostModel.dicA[key].Tag.ToString().Split('#');
                                        if (3 != tag.Length)
                                        {
                                            break;
                                        }
                                        if (tag[2].Equals(no))
                                        {
                                            foreach (Control c in HostModel.dicA[key].Controls)
                                            {
                                                if (c is TextBox)
                                                {
                                                    TextBox t = (TextBox)c;
                                                    if ("T0".Equals(c.Tag))
                                                    {
                                                        // 128, 208, 255 is the in-range box colour; the
                                                        // alarm colours are 255, 51, 102 for high, exception
                                                        // and offline, and 51, 153, 255 for low.
                                                        t.BackColor = Color.FromArgb(128, 208, 255);
                                                    }
                                                    if ("T1".Equals(c.Tag))
                                                    {
                                                        t.BackColor = Color.FromArgb(128, 208, 255);
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    foreach (string key in HostModel.dicB.Keys)
                                    {
                                        String[] tag = HostModel.dicB[key].Tag.ToString().Split('#');
                                        if (3 != tag.Length)
                                        {
                                            break;
                                        }
                                        if (tag[2].Equals(no))
                                        {
                                            foreach (Control c in HostModel.dicB[key].Controls)
                                            {
                                                if (c is TextBox)
                                                {
                                                    TextBox t = (TextBox)c;
                                                    if ("T0".Equals(c.Tag))
                                                    {
                                                        t.BackColor = Color.FromArgb(128, 208, 255);
                                                    }
                                                    if ("T1".Equals(c.Tag))
                                                    {
                                                        t.BackColor = Color.FromArgb(128, 208, 255);
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // Any parse or lookup failure in the limit path is logged, and the reading
                        // is otherwise ignored; isod4 and isod5 stay set.
                        PubMethod.saveError("上下限数据异常", "MainForm.changePanelColor");
                    }
                }//解析异常
                else
                {
                    //通知组更改颜色
                    string comgroup = "";
                    // Reached when either channel is "Exception": group naming and first-alarm
                    // colouring work as in the high alarm.
                    foreach (string key in HostModel.adminPanel.Keys)
                    {
                        if (HostModel.groupDic.ContainsKey(key))
                        {
                            var groupList = HostModel.groupDic[key];
                            foreach (var dic in groupList)
                            {
                                string uuid = dic["UUID"];
                                if (uuid.Equals(no))
                                {
                                    comgroup += key + dic["TAG"].Substring(0, dic["TAG"].Length - 1) + (Settings.Default.language.Equals("en") ? "group" : "组") + dic["TAG"].Substring(dic["TAG"].Length - 1, 1) + dic["NUM"];
                                    if (!HostModel.isAlarm[key])
                                    {
                                        HostModel.adminPanel[key].BackColor = Color.FromArgb(255, 51, 102);
                                        HostModel.isAlarm[key] = true;
                                        break;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // This holds whenever this branch is reached, since getting here needs one
                    // channel to be "Exception".
                    if (innerTemp.Equals("Exception") || outerTemp.Equals("Exception"))
                    {
                        foreach (string key in HostModel.dicA.Keys)
                        {
                            String[] tag = HostModel.dicA[key].Tag.ToString().Split('#');
                            if (3 != tag.Length)
                            {
                                break;
                            }
                            if (tag[2].Equals(no))
                            {
                                HostModel.dicA[key].BackColor = Color.FromArgb(255, 51, 102);
                                foreach (Control c in HostModel.dicA[key].Controls)
                                {
                                    if (c is TextBox)
                                    {
                                        TextBox t = (TextBox)c;
                                        if ("T0".Equals(c.Tag))
                                        {
                                            // Only the channel marked "Exception" gets a red box;
                                            // the other box keeps its colour.
                                            if (innerTemp.Equals("Exception"))
                                            {
                                                t.BackColor = Color.FromArgb(255, 51, 102);
                                            }
                                        }
                                        if ("T1".Equals(c.Tag))
                                        {
                                            if (outerTemp.Equals("Exception"))
                                            {
                                                t.BackColor = Color.FromArgb(255, 51, 102);
                                            }
                                        }
                                        if ("T3".Equals(c.Tag))
                                        {
                                            // The T3 status word is set whichever channel failed.
                                            t.Text = Settings.Default.language.Equals("en") ? "Exception" : "数据异常";
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        foreach (string key in HostModel.dicB.Keys)
                        {
                            String[] tag = HostModel.dicB[key].Tag.ToString().Split('#');
                            if (3 != tag.Length)
                            {
                                break;
                            }
                            if (tag[2].Equals(no))
                            {
                                HostModel.dicB[key].BackColor = Color.FromArgb(255, 51, 102);
                                foreach (Control c in HostModel.dicB[key].Controls)
                                {
                                    if (c is TextBox)
                                    {
                                        TextBox t = (TextBox)c;
                                        if ("T0".Equals(c.Tag))
                                        {
                                            if (innerTemp.Equals("Exception"))
                                            {
                                                t.BackColor = Color.FromArgb(255, 51, 102);
                                            }
                                        }
                                        if ("T1".Equals(c.Tag))
                                        {
                                            if (outerTemp.Equals("Exception"))
                                            {
                                                t.BackColor = Color.FromArgb(255, 51, 102);
                                            }
                                        }
                                        if ("T3".Equals(c.Tag))
                                        {
                                            t.Text = Settings.Default.language.Equals("en") ? "Exception" : "数据异常";
                                        }
                                    }
                                }
                                break;
                            }
                        }
                        // This announcement does not check isDeal, and no saveAlarm entry is
                        // written for an exception reading.
                        try
                        {
                            if (String.IsNullOrEmpty(comgroup))
                            {
                                comgroup = nickname;
                            }
                            if (!isClose)
                            {
                                speak.Resume();
                                if (Settings.Default.language.Equals("en"))
                                {
                                    speak.SpeakAsync(comgroup + "exception");
                                    contentStr.Append(comgroup + "exception");
                                }
                                else
                                {
                                    speak.SpeakAsync(comgroup + "数据异常");
                                    contentStr.Append(comgroup + "数据异常");
                                }
                            }
                        }
                        catch (Exception error)
                        {
                        }
                    }
                    // Stored after the speech attempt, whose failures are swallowed and do not
                    // prevent it.
                    addException(no, Settings.Default.language.Equals("en") ? "Exception" : "数据异常");
                }
            }
            else
            {
                //设置panel为断线颜色
                foreach (string key in HostModel.adminPanel.Keys)
                {
                    // Offline or error: the group panel turns red on its first alarm. No group
                    // name is built because nothing is spoken in this branch.
                    if (HostModel.groupDic.ContainsKey(key))
                    {
                        var groupList = HostModel.groupDic[key];
                        foreach (var dic in groupList)
                        {
                            string uuid = dic["UUID"];
                            if (uuid.Equals(no))
                            {
                                if (!HostModel.isAlarm[key])
                                {
                                    HostModel.adminPanel[key].BackColor = Color.FromArgb(255, 51, 102);
                                    HostModel.isAlarm[key] = true;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                foreach (string key in HostModel.dicA.Keys)
                {
                    String[] tag = HostModel.dicA[key].Tag.ToString().Split('#');
                    if (3 != tag.Length)
                    {
                        break;
                    }
                    if (tag[2].Equals(no))
                    {
                        // Offline marks the sensor panel red like the other alarms, and no voice
                        // announcement is made.
                        HostModel.dicA[key].BackColor = Color.FromArgb(255, 51, 102);
                        foreach (Control c in HostModel.dicA[key].Controls)
                        {
                            if (c is TextBox)
                            {
                                TextBox t = (TextBox)c;
                                if ("T0".Equals(c.Tag))
                                {
                                    // A channel's box turns red for either "OffLine" or "error";
                                    // T3 reads offline in both cases.
                                    if (innerTemp.Equals("OffLine") || innerTemp.Equals("error"))
                                    {
                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                                if ("T1".Equals(c.Tag))
                                {
                                    if (outerTemp.Equals("OffLine") || outerTemp.Equals("error"))
                                    {
                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                                if ("T3".Equals(c.Tag))
                                {
                                    t.Text = Settings.Default.language.Equals("en") ? "Offline" : "掉线";
                                }
                            }
                        }
                        break;
                    }
                }
                foreach (string key in HostModel.dicB.Keys)
                {
                    String[] tag = HostModel.dicB[key].Tag.ToString().Split('#');
                    if (3 != tag.Length)
                    {
                        break;
                    }
                    if (tag[2].Equals(no))
                    {
                        HostModel.dicB[key].BackColor = Color.FromArgb(255, 51, 102);
                        foreach (Control c in HostModel.dicB[key].Controls)
                        {
                            if (c is TextBox)
                            {
                                TextBox t = (TextBox)c;
                                if ("T0".Equals(c.Tag))
                                {
                                    if (innerTemp.Equals("OffLine") || innerTemp.Equals("error"))
                                    {
                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                                if ("T1".Equals(c.Tag))
                                {
                                    if (outerTemp.Equals("OffLine") || outerTemp.Equals("error"))
                                    {
                                        t.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                                if ("T3".Equals(c.Tag))
                                {
                                    t.Text = Settings.Default.language.Equals("en") ? "Offline" : "掉线";
                                }
                            }
                        }
                        break;
                    }
                }
                // The offline log entry records the sensor's valueCount and totalCount as
                // "value/total", e.g. "97/100", so both maps must hold no.
                PubMethod.saveAlarm(no, Settings.Default.language.Equals("en") ? "Offline" : "掉线", HostModel.valueCount[no] + "/" + HostModel.totalCount[no]);
                addException(no, Settings.Default.language.Equals("en") ? "Offline" : "掉线");
            }
        }

        /// <summary>
        /// Keeps at most one status message per sensor in HostModel.exceptions. An empty slot takes
        /// the new content, while a filled slot ignores further non-empty content, so the first
        /// problem reported stays. Within this method, passing "" is the only way to empty a slot,
        /// and it succeeds only when all five isod flags are true. Every "" call on a filled slot
        /// resets the flags either way, so all five must be set again before the next clear. Each
        /// call made in this class part passes a non-empty label.
        /// </summary>
        private void addException(String tantou, String content)
        {
            try
            {
                if (HostModel.exceptions.ContainsKey(tantou))
                {
                    // An empty string marks a known sensor with no current problem; it takes the
                    // new content directly.
                    if (HostModel.exceptions[tantou] == "")
                    {
                        HostModel.exceptions[tantou] = content;
                    }
                    else
                    {
                        //添加内容为空
                        if (content == "")
                        {
                            // All five must be true; for isod, isod4 and isod5 that means
                            // changePanelColor saw an in-range, marker-free reading since the last
                            // reset.
                            if (isod && isod2 && isod3 && isod4 && isod5)
                            {
                                HostModel.exceptions[tantou] = "";
                                isod = false;
                                isod2 = false;
                                isod3 = false;
                                isod4 = false;
                                isod5 = false;
                            }
                            else
                            {
                                isod = false;
                                isod2 = false;
                                isod3 = false;
                                isod4 = false;
                                isod5 = false;
                            }
                        }
                    }
                }
                else
                {
                    // A sensor seen for the first time is added only with a real message; an empty
                    // content leaves it absent, which getStatuValue also shows as normal.
                    if (content != "")
                    {
                        HostModel.exceptions.Add(tantou, content);
                    }
                }
            }
            catch (Exception error)
            {
                // Failures here are logged under the changePanelColor name.
                PubMethod.saveError("异常数据添加异常", "MainForm.changePanelColor");
            }
        }

        /// <summary>
        /// Builds the fixed "State:" caption that sits left of the status value at y 117; each call
        /// creates a new Label.
        /// </summary>
        private Label getStatu()
        {
            Label statu = new Label();
            statu.Width = 35;
            statu.Location = new System.Drawing.Point(15, 117);
            statu.Text = Settings.Default.language.Equals("en") ? "State:" : "状态:";
            return statu;
        }

        /// <summary>
        /// Builds the status label from HostModel.exceptions, defaulting to the normal text. The
        /// label is stored in the lll field as well as returned, so each call replaces the field's
        /// label with a new one. If anything throws, the label shows the generic exception word and
        /// the error is logged.
        /// </summary>
        private Label getStatuValue(String tantou)
        {
            try
            {
                lll = new Label();
                lll.Location = new System.Drawing.Point(50, 117);
                // The "NO:" prefix is removed before matching, from the id and from the keys, so
                // only the sensor's own keys match (its id, "NO:" id, and id-1 for CH1), not "112"
                // for id "12". The last matching key decides the text.
                tantou = tantou.Replace("NO:", "").Trim();
                lll.Text = Settings.Default.language.Equals("en") ? "Normal" : "正常";
                foreach (string key in HostModel.exceptions.Keys)
                {
                    string k = key.Replace("NO:", "").Trim();
                    if (k.Equals(tantou) || k.Equals(tantou + "-1"))
                    {
                        if (HostModel.exceptions[key] == "")
                        {
                            lll.Text = Settings.Default.language.Equals("en") ? "Normal" : "正常";
                        }
                        else
                        {
                            lll.Text = HostModel.exceptions[key];
                        }
                    }
                }
            }
            catch (Exception error)
            {
                lll.Text = Settings.Default.language.Equals("en") ? "Exception" : "异常";
                PubMethod.saveError("异常显示异常", "MainForm.changePanelColor");
            }
            return lll;
        }

        /// <summary>
        /// Builds the per-channel exception figure at (50,142) from excepCount entries keyed by the
        /// sensor id plus "-0" or "-1". Under 100 total readings the first channel shows a bare
        /// count and the second shows count/total; from 100 on, both show whole-number percentages.
        /// For example, counts 3 and 4 with total 50 give "3,4/50", and counts 10 and 30 with total
        /// 200 give "5%,15%".
        /// </summary>
        private Label getHealth(String tantou)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(50, 142);
            string str = "";
            try
            {
                if (HostModel.excepCount.ContainsKey(tantou + "-0"))
                {
                    // The 100-reading threshold uses the same totalCount as getHealthValue, so
                    // both labels switch from counts to percentages together.
                    if (HostModel.totalCount[tantou] < 100)
                    {
                        str = "" + HostModel.excepCount[tantou + "-0"];
                    }
                    else
                    {
                        // The cast to double comes first, because integer division would make
                        // every ratio below 1 zero; for example, 7 of 140 gives "5%".
                        str = ((((double)HostModel.excepCount[tantou + "-0"] / HostModel.totalCount[tantou]) * 100)).ToString("F0") + "%";
                    }
                }
                else
                {
                    str = "0";
                }
                if (HostModel.excepCount.ContainsKey(tantou + "-1"))
                {
                    if (HostModel.totalCount[tantou] < 100)
                    {
                        str = str + "," + HostModel.excepCount[tantou + "-1"] + "/" + HostModel.totalCount[tantou];
                    }
                    else
                    {
                        str = str + "," + ((((double)HostModel.excepCount[tantou + "-1"] / HostModel.totalCount[tantou]) * 100)).ToString("F0") + "%";
                    }
                }
                else
                {
                    // A missing second-channel count shows as 0/total even at 100 or more
                    // readings.
                    str = str + ",0/" + HostModel.totalCount[tantou];
                }
            }
            catch (Exception error) { }
            // If a lookup throws, the catch is silent and the label keeps the text built before
            // the failure.
            label.Text = str;
            return label;
        }
        /// <summary>
        /// Builds the "Total:" caption at (15,167), paired with getTotalTime's value at (50,167).
        /// </summary>
        private Label getTotalLabel()
        {
            Label totalLabel = new Label();
            totalLabel.Width = 35;
            totalLabel.Location = new System.Drawing.Point(15, 167);
            totalLabel.Text = Settings.Default.language.Equals("en") ? "Total:" : "累计:";
            return totalLabel;
        }

        /// <summary>
        /// Shows the sensor's valueCount against its totalCount: as value/total below 100 readings,
        /// e.g. "45/50", and as a rounded percentage from 100 on, e.g. 180 of 200 gives "90%". A
        /// sensor missing from totalCount gets an empty label, and valueCount must hold every id
        /// that totalCount holds.
        /// </summary>
        private Label getHealthValue(String tantou)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(10, 142);
            if (HostModel.totalCount.ContainsKey(tantou))
            {
                int totalNum = HostModel.totalCount[tantou];
                int valueNum = HostModel.valueCount[tantou];
                if (totalNum < 100)
                {
                    label.Text = valueNum + "/" + totalNum;
                }
                else
                {
                    // Double division keeps the fraction; int division would give 0 for any
                    // valueNum below totalNum.
                    double pre = (double)valueNum / totalNum;
                    label.Text = (pre * 100.0).ToString("F0") + "%";
                }
            }
            return label;
        }
        /// <summary>
        /// Formats the sensor's accumulated time from HostModel.times, a count of hours stored as
        /// text. Whole days come from integer division by 24 and whole years from days divided by
        /// 365. So "50" shows 2 days, "9000" gives 375 days and shows 1 year, and anything under 24
        /// hours is shown as the raw text with the hour unit. A sensor with no entry shows 0 hours.
        /// </summary>
        private Label getTotalTime(String tantou)
        {

            Label label = new Label();
            label.Location = new System.Drawing.Point(50, 167);
            if (HostModel.times.ContainsKey(tantou))
            {
                int day = 0;
                try
                {
                    // Text that is not an integer leaves day at 0, so the raw text is shown as
                    // hours below.
                    day = int.Parse(HostModel.times[tantou]) / 24;
                }
                catch { }
                if (day > 0)
                {
                    if (day < 365)
                    {
                        label.Text = day + (Settings.Default.language.Equals("en") ? "days" : "天");
                    }
                    else
                    {
                        // Years are whole: 729 days still shows 1 year.
                        label.Text = day / 365 + (Settings.Default.language.Equals("en") ? "year" : "年");
                    }
                }
                else
                {
                    label.Text = HostModel.times[tantou] + (Settings.Default.language.Equals("en") ? "h" : "小时");
                }
            }
            else
            {
                label.Text = Settings.Default.language.Equals("en") ? "0H" : "0小时";
            }
            return label;
        }

        /// <summary>
        /// Shows the entry of jzsz chosen by the sensor's dSlave record. The record's first field
        /// is a 1-based index, so a record starting "3," shows jzsz[2]. The label stays empty when
        /// the sensor has no record or jzsz is null; an index of 0 or a non-numeric first field
        /// throws to the caller.
        /// </summary>
        private Label getJzsj(String tantou)
        {
            Label label = new Label();
            label.Location = new System.Drawing.Point(10, 192);
            if (HostModel.dSlave.ContainsKey(tantou))
            {
                if (jzsz != null)
                {
                    String str = HostModel.dSlave[tantou];
                    String[] sh = str.Split(',');
                    if (sh.Length != 0)
                    {
                        int calibIndex = int.Parse(sh[0]);
                        label.Text = jzsz[calibIndex - 1];
                    }
                }
            }
            return label;
        }

        /// <summary>
        /// Each selection change calls connDeviceByCom with the selected port name.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            connDeviceByCom(comboBox1.SelectedItem.ToString());
        }

        /// <summary>
        /// Opens the serial port named portName, or switches to it if another port is open. Every
        /// call first clears idList, resets isRepeat and open, and shows colockLabel. A first open
        /// sets state 5, sends "ReadDevRTC&gt;" and locks comboBox1, while a switch sets state 0
        /// and sends nothing. Choosing the port that is already open only performs the resets.
        /// </summary>
        public void connDeviceByCom(String portName)
        {
            idList.Clear();
            pictureBox1.Enabled = true;
            isRepeat = false;
            open = false;
            if (colockLabel != null)
            {
                colockLabel.Visible = true;
            }
            if (port.IsOpen)
            {
                if (!portName.Equals(port.PortName))
                {
                    // Pumps the message loop until Listening goes false, so the port is not closed
                    // while that flag is set; the switch waits for as long as Listening stays
                    // true.
                    while (Listening)
                    {
                        Application.DoEvents();
                    }


                    //清空慢启动平均值 记录上下偏移值
                    try
                    {
                        // These PubMethod tables are emptied before the port closes, so the new
                        // port starts without values from the old one.
                        RF.Model.PubMethod.dAvg.Clear();
                        RF.Model.PubMethod.dCount.Clear();
                        RF.Model.PubMethod.dMax.Clear();
                        RF.Model.PubMethod.dMin.Clear();

                        // Close, rename, open must run in this order, because SerialPort does not
                        // allow PortName to change while the port is open.
                        port.Close();
                        port.PortName = portName;
                        port.Open();
                        // orderIndex and first restart as on the first-open path, but state is 0
                        // here instead of 5, and no command is sent.
                        state = 0;
                        orderIndex = 0;
                        first = true;
                    }
                    catch (Exception)
                    {
                        // If the switch fails, the list is rebuilt from the ports now present, so
                        // a vanished port drops out of comboBox1; the old port may already be
                        // closed at this point.
                        if (Settings.Default.language.Equals("en"))
                        {
                            MessageBox.Show("The host has does not exist");
                        }
                        else
                        {
                            MessageBox.Show("该主机已不存在，请重新选择");
                        }
                        comboBox1.Items.Clear();
                        String[] array = SerialPort.GetPortNames();
                        for (int i = 0; i < array.Length; i++)
                        {
                            comboBox1.Items.Add(array[i]);
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // On this path a failed open only shows a message; comboBox1 stays enabled and
                    // its list is unchanged.
                    port.PortName = portName;
                    port.Open();
                    state = 5;
                    //发送命令
                    sendOrder("ReadDevRTC>");
                    orderIndex = 0;
                    first = true;
                    // With comboBox1 disabled after a successful first open, further selections
                    // can no longer reach connDeviceByCom through the combo box.
                    comboBox1.Enabled = false;
                }
                catch (Exception)
                {
                    if (Settings.Default.language.Equals("en"))
                    {
                        MessageBox.Show("The device does not exist or has been occupied");
                    }
                    else
                    {
                        MessageBox.Show("该设备不存在或已被占用");
                    }
                }
            }
        }


        // 获取串口名称
        public string getPortName()
        {
            // An empty string means no port is open; the name is returned only while the port is
            // open.
            if (port.IsOpen)
            {
                return port.PortName;
            }
            return "";
        }



        /// <summary>
        /// Makes the form visible without changing its window state.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            this.Visible = true;
        }
        /// <summary>
        /// Finds the HostModel.idName key whose name text contains the sensor id. Text after the
        /// first colon is the id, so "NO: 12" searches for "12"; text without a colon is used
        /// whole. The match is a substring test and the last matching key wins, so "12" also
        /// matches a name containing "112". An empty string is returned when nothing matches.
        /// </summary>
        private String getKey(String tantou)
        {
            string matchedKey = "";
            string idText = "";
            if (!(tantou.IndexOf(":") == -1))
            {
                //组名方式获取器件标识号 no:xxx
                idText = tantou.Substring(tantou.IndexOf(":") + 1).Trim();
            }
            else
            {
                idText = tantou;
            }
            foreach (string key in HostModel.idName.Keys)
            {
                if (HostModel.idName[key].Contains(idText))
                {
                    matchedKey = key;
                }
            }
            return matchedKey;
        }
        /// <summary>
        /// Acts only when the form is minimized: a visible form is hidden, and a hidden one is
        /// shown and restored to normal size. A double-click while the window is normal or
        /// maximized does nothing.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                if (this.Visible)
                {
                    this.Hide();
                }
                else
                {
                    this.Show();
                    this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// True when the whole text parses as an int: "42" and "-7" pass, while "4.2", "", null and
        /// values beyond the int range fail. int.Parse throws for each of those, and the exception
        /// is swallowed.
        /// </summary>
        private bool isNum(String str)
        {
            try
            {
                int.Parse(str);
                return true;
            }
            catch
            {
            }
            return false;

        }
    }
}
