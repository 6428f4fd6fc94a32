/*
 * Turns text replies from a host device into application state: parseData takes one reply line
 * from the serial port or a network socket, picks the first branch whose marker text the line
 * contains, and updates Model.HostModel dictionaries, user settings, labels and progress bars,
 * sometimes sending a follow-up order. Several replies form sequences that share fields:
 * "HostOrder" creates the Host that "DevName" and "DevChanelNO" then fill in; "S-", "UUID", alert
 * and calibration lines build up slaveInfo until "Correct time:" stores it; and "end" closes a
 * slave listing. ReceiveCallBack keeps an asynchronous receive loop going for each socket, splits
 * text buffers into lines for parseData, and hands buffers whose first byte is 128 to DealNetData
 * on a new thread. getProgressPanel and label17_Click build and lay out one panel for each
 * connected IP.
 */
using CCWin;
using CCWin.SkinControl;
using HslControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RF
{
    public partial class MainFrom : CCSkinMain
    {
        //接收数据
        private void parseData(String str)
        {
            // Invoke runs the whole body on the UI thread and blocks the calling thread until it
            // finishes, so ReceiveCallBack handles its lines one at a time. The Thread.Sleep calls
            // below therefore pause the UI thread.
            this.Invoke(new EventHandler(delegate
            {
                // Every received line clears Listening, including "Error" and "OK" lines that the
                // branches below skip.
                Listening = false;
                label2.Text = str;
                string value = "";
                // value is the text after the first colon with '>' removed, or empty when the line
                // has no colon.
                if (str.IndexOf(":") != -1)
                {
                    // For example, "DevChanelNO:5>" gives "5>" after the first colon, and removing
                    // '>' leaves "5".
                    value = str.Substring(str.IndexOf(":") + 1);
                    value = value.Replace(">", "");
                }

                //有的指令要分割整
                if (!str.Contains("Error") && !str.Contains("OK"))
                {
                    // The branches form one else-if chain, so only the first match runs and their
                    // order matters. For example, "slave UUID existed" is tested before "UUID", so
                    // it shows a message and is not parsed as a slave id. A line made only of
                    // digits goes to calibration counting when IsCalib is set and is dropped
                    // otherwise.
                    if (isNum(str))
                    {
                        if (Model.HostModel.IsCalib)
                        {
                            calib.addCount(str);
                        }

                    }
                    else if (str.Contains("DevHost"))
                    {
                        // The state value 5 and the target are read elsewhere. This branch changes
                        // only these two fields.
                        Properties.Settings.Default.target = "Host";
                        state = 5;
                    }
                    else if (str.Contains("No salve"))
                    {
                        // Only in network mode (connType 2) with the cf form open does this reply
                        // finish a load. isOver is set first, then the form either goes on to
                        // device selection during a network search or ends loading and reports
                        // success. In every mode, label9 then shows the number of stored slave
                        // records.
                        if (Model.HostModel.connType == 2)
                        {
                            if (cf != null)
                            {
                                if (Model.HostModel.isOpenNetSearch)
                                {
                                    Model.HostModel.isOver = true;
                                    cf.selectDevice();

                                }
                                else
                                {
                                    Model.HostModel.isOver = true;
                                    cf.endLoad();
                                    MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Success" : "添加成功");
                                }
                            }
                        }
                        label9.Text = Model.HostModel.dSlave.Count + "";
                    }
                    else if (str.Contains("Host RTC"))
                    {
                        try
                        {
                            //刚开机最好同步时间
                            string sTime = str.Substring(str.IndexOf(":") + 1).Replace("s", "").Trim();
                            // If int.Parse fails, the empty catch below swallows the error before
                            // any field has changed.
                            idxtime = int.Parse(sTime);
                            if (idxtime >= 45)
                            {
                                idxtime = 1;
                            }
                            Model.HostModel.leastTime = 40 - int.Parse(sTime);
                            Model.HostModel.totalTime = Model.HostModel.leastTime > 0 ? 40 : 42;
                            // startIdx and startTime record where the cycle stands and when this
                            // was last synced; timer4 can measure elapsed ticks from these.
                            startIdx = idxtime;
                            startTime = Environment.TickCount;
                            if (idxtime < 40)
                            {
                                progressBar1.Value = idxtime;
                                progressBar2.Value = 0;
                            }
                            else
                            {
                                progressBar1.Value = 40;
                                progressBar2.Value = idxtime - 40;
                            }
                            // isRepeat makes timer4 start only on the first RTC reply. Later
                            // replies only re-sync idxtime, the bars and the start values.
                            if (!isRepeat)
                            {
                                timer4.Start();
                                isRepeat = true;
                            }
                        }
                        catch
                        {

                        }
                    }
                    else if (str.Contains("DevName"))
                    {
                        // name is the text after the first colon with CRLF removed. Unlike value,
                        // it keeps any '>'.
                        open = true;
                        String name = str.Substring(str.IndexOf(":") + 1);
                        name = name.Replace("\r\n", "");
                        // The first name is stored as it is. After that, a name that already
                        // exists gets the current p, and a new name is added in trimmed form.
                        if (Model.HostModel.dHost.Count == 0)
                        {
                            Model.HostModel.dHost.Add(name, p);
                        }
                        else
                        {
                            if (Model.HostModel.dHost.ContainsKey(name))
                            {
                                Model.HostModel.dHost[name] = p;
                            }
                            else
                            {
                                Model.HostModel.dHost.Add(name.Trim(), p);
                            }
                        }
                        // hostName is only set in memory here. The Save call in the "Correct
                        // time:" branch persists it together with the other settings changed by
                        // earlier replies.
                        Properties.Settings.Default.hostName = name;
                        label1.Text = Properties.Settings.Default.hostName;
                        if (Model.HostModel.connType == 1)
                        {
                            // In serial mode (connType 1), only the first DevName reply sends
                            // ReadDevHistory, because first is cleared here. In network mode,
                            // every DevName sends it.
                            if (first)
                            {
                                first = false;
                                Thread.Sleep(100);
                                sendOrder("ReadDevHistory>");
                            }

                        }
                        else if (Model.HostModel.connType == 2)
                        {
                            // host is the object created by the most recent HostOrder reply, so
                            // HostOrder has to arrive before DevName for the name to land on the
                            // right device. The entry for currentIp is added, or replaced if it
                            // exists.
                            if (host != null)
                            {
                                host.Name = name;
                                //保存设备信息
                                if (!Model.HostModel.hostDic.ContainsKey(Model.HostModel.currentIp))
                                {
                                    Model.HostModel.hostDic.Add(Model.HostModel.currentIp, host);
                                }
                                else
                                {
                                    Model.HostModel.hostDic[Model.HostModel.currentIp] = host;
                                }
                            }

                            sendOrder("ReadDevHistory>");
                        }

                    }
                    else if (str.Contains("HostOrder") && !str.Contains("Relay") && !str.Contains("HostSystem"))
                    {
                        // Lines that also contain "Relay" or "HostSystem" are excluded. In serial
                        // mode the host order goes to settings. In network mode it starts a new
                        // Host, which DevName and DevChanelNO fill in later.
                        if (Model.HostModel.connType == 1)
                        {
                            Properties.Settings.Default.hostOrder = value;
                        }
                        else if (Model.HostModel.connType == 2)
                        {
                            host = new Host();
                            host.Num = value;
                        }

                    }
                    else if (str.Contains("Exit add slave to the device"))
                    {
                        //切回原来运行状态
                        try
                        {
                            // In serial mode, leaving add-slave mode requests the RTC again. In
                            // network mode, it sets addFlag and requests device info. addFlag then
                            // stops CurSlave from adding counts, and the "end" reply clears it and
                            // requests the RTC.
                            Thread.Sleep(100);
                            if (Model.HostModel.connType == 1)
                            {
                                sendOrder("ReadDevRTC>");
                            }
                            else if (Model.HostModel.connType == 2)
                            {
                                Model.HostModel.addFlag = true;
                                sendOrder("ReadDevInfo>");
                            }
                        }
                        catch
                        {

                        }
                    }
                    else if (str.Contains("Add a slave"))
                    {
                        // The slave id is the text after the first '-'. A repeated id is ignored,
                        // so neither the prompt form nor label9 counts it twice.
                        string id = str.Substring(str.IndexOf("-") + 1).Trim();
                        if (!Model.HostModel.adds.ContainsKey(id))
                        {
                            Model.HostModel.adds.Add(id, "");
                            if (tishi != null)
                            {
                                tishi.add();
                            }
                            //增加数量
                            int ct = 0;
                            try
                            {
                                // If label9 is not numeric, the count starts from 0, so the label
                                // shows 1 after this step.
                                ct = int.Parse(label9.Text);
                            }
                            catch
                            {

                            }
                            ct++;
                            label9.Text = ct + "";
                        }

                    }
                    else if (str.Contains("Add success"))
                    {
                        // Unlike "Add a slave", this branch has no duplicate check. Every success
                        // line adds one to label9.
                        int ct = 0;
                        try
                        {
                            ct = int.Parse(label9.Text);
                        }
                        catch
                        {

                        }
                        ct++;
                        label9.Text = ct + "";
                        MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Success" : "添加成功");
                    }
                    else if (str.Contains("doesn't access into the device, check your device please"))
                    {
                        MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "The serial number does not exist" : "不存在该序列号的从机");
                    }
                    else if (str.Contains("delete from the device"))
                    {
                        MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Success" : "删除成功");
                    }
                    else if (str.Contains("DevChanelNO"))
                    {
                        // In serial mode the channel is kept in settings and in cno. In network
                        // mode it goes only onto the Host currently being built, if there is one.
                        if (Model.HostModel.connType == 1)
                        {
                            Properties.Settings.Default.chanel = value;
                            cno = value;
                        }
                        else if (Model.HostModel.connType == 2)
                        {
                            if (host != null)
                            {
                                host.Channel = value;
                            }
                        }

                    }
                    else if (str.Contains("slave NO existed") || str.Contains("slave UUID existed"))
                    {
                        MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Existing equipment" : "设备已存在");
                    }
                    else if (str.Contains("CurSlave"))
                    {
                        // slaveCount keeps the raw count from this reply. The TEMP and OffLine
                        // branches compare tidx against it to find the end of one reporting round.
                        slaveCount = value;
                        //计算数量
                        if (Model.HostModel.connType == 2 && !Model.HostModel.addFlag)
                        {
                            // When listing several network hosts (not during an add), the counts
                            // add up. For example, label9 "3" and a reply of 2 show "5", while
                            // slaveCount stays "2".
                            if (Model.PubMethod.isInteger(label9.Text))
                            {
                                int before = int.Parse(label9.Text);
                                int next = int.Parse(value);
                                value = (before + next) + "";
                            }
                        }
                        label9.Text = value;
                        try
                        {
                            // isTitle is set and button1 enabled once the slave count is known.
                            isTitle = true;
                            button1.Enabled = true;
                        }
                        catch
                        {

                        }


                    }
                    else if (str.Contains("Interval"))
                    {
                        // The unit letter is looked for in the whole line, in the order S, then M,
                        // then H. For example, "Interval:5M>" stores interval "5" and relayInteval
                        // 5*60*1000 = 300000 ms.
                        if (str.Contains("S"))
                        {
                            Properties.Settings.Default.interval = value.Replace("S", "");
                            Properties.Settings.Default.relayInteval = int.Parse(value.Replace("S", "")) * 1000;
                        }
                        else if (str.Contains("M"))
                        {
                            Properties.Settings.Default.interval = value.Replace("M", "");
                            Properties.Settings.Default.relayInteval = int.Parse(value.Replace("M", "")) * 60 * 1000;
                        }
                        else if (str.Contains("H"))
                        {
                            Properties.Settings.Default.interval = value.Replace("H", "");
                            Properties.Settings.Default.relayInteval = int.Parse(value.Replace("H", "")) * 60 * 60 * 1000;
                        }
                    }
                    else if (str.Contains("S-"))
                    {
                        // The slave number starts the comma-separated record in slaveInfo. Only
                        // the first two numbers ever seen are kept in ordersNo.
                        string slaveNo = str.Substring(str.IndexOf("-") + 1).Trim();
                        slaveInfo.Append(slaveNo + ",");
                        //添加
                        if (Model.HostModel.ordersNo.Count < 2)
                        {
                            Model.HostModel.ordersNo.Add(slaveNo.Trim());
                        }

                    }
                    else if (str.Contains("UUID"))
                    {
                        // id is a class field, and the later "Correct time:" line stores the
                        // finished record under it. idList takes every UUID, repeats included,
                        // while slaveList in network mode holds each UUID only once.
                        id = str.Substring(str.IndexOf("-") + 1).Trim();
                        slaveInfo.Append(id + ",");
                        idList.Add(id);
                        if (Model.HostModel.connType == 2)
                        {
                            if (!Model.HostModel.slaveList.Contains(id))
                            {
                                Model.HostModel.slaveList.Add(id);
                            }

                        }

                    }
                    else if (str.Contains("UpperAlert"))
                    {
                        // The alert limits and the two calibration values are appended in the
                        // order they arrive, so each field's position in the stored record depends
                        // on the device's reply order.
                        string upper = str.Substring(str.IndexOf(":") + 1).Trim();
                        slaveInfo.Append(upper + ",");
                    }
                    else if (str.Contains("LowerAlert"))
                    {
                        string lower = str.Substring(str.IndexOf(":") + 1).Trim();
                        slaveInfo.Append(lower + ",");
                    }
                    else if (str.Contains("Probe-0-calib"))
                    {
                        string zero = str.Substring(str.IndexOf(":") + 1).Trim();
                        slaveInfo.Append(zero + ",");
                    }
                    else if (str.Contains("Probe-1-calib"))
                    {
                        string one = str.Substring(str.IndexOf(":") + 1).Trim();
                        slaveInfo.Append(one + ",");
                    }
                    else if (str.Contains("Correct time:"))
                    {
                        // The correction value closes the record. The stored value looks like
                        // "3,AB12,30,10,0.1,0.2,5," with a trailing comma.
                        String offset = str.Substring(str.IndexOf(":") + 1).Trim();
                        slaveInfo.Append(offset + ",");
                        //如果存在就不需要添加
                        if (Model.HostModel.idName.ContainsKey(id.Trim()))
                        {
                        }
                        else
                        {
                            // The id is mapped to itself only when no name exists yet, so a
                            // display name set elsewhere is kept.
                            Model.HostModel.idName.Add(id.Trim(), id.Trim());
                        }
                        // A record for an id already in dSlave is not replaced; this record is
                        // dropped.
                        if (!Model.HostModel.dSlave.ContainsKey(id))
                        {
                            Model.HostModel.dSlave.Add(id, slaveInfo.ToString());

                        }
                        Properties.Settings.Default.Save();
                        // slaveInfo is emptied in every case, so the next slave starts a new
                        // record.
                        slaveInfo.Remove(0, slaveInfo.Length);
                    }
                    else if (str.Contains("end"))
                    {
                        //这个位置，如果进来的是新的host，就会覆盖
                        Model.HostModel.orderList.Clear();//只有在这但这个位置发送命令
                        // The pending order list is cleared before loadSlave rebuilds the slave
                        // view from the data collected for this listing.
                        Thread.Sleep(100);
                        loadSlave();
                        isRead = true;
                        if (Model.HostModel.connType == 2)
                        {
                            if (Model.HostModel.netSlaves.ContainsKey(Model.HostModel.currentIp))
                            {
                                // netSlaves keeps a reference to the same slaveList object, not a
                                // copy, so later changes to slaveList also show up under this IP.
                                Model.HostModel.netSlaves[Model.HostModel.currentIp] = Model.HostModel.slaveList;
                            }
                            else
                            {
                                Model.HostModel.netSlaves.Add(Model.HostModel.currentIp, Model.HostModel.slaveList);
                            }
                            // This is the same finish step as the "No salve" reply, reached here
                            // after a host that does have slaves.
                            if (cf != null)
                            {
                                if (Model.HostModel.isOpenNetSearch)
                                {
                                    Model.HostModel.isOver = true;
                                    cf.selectDevice();
                                }
                                else
                                {
                                    Model.HostModel.isOver = true;
                                    cf.endLoad();
                                    MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Success" : "添加成功");
                                }
                            }
                            if (Model.HostModel.addFlag)
                            {
                                Model.HostModel.addFlag = false;
                                sendOrder("ReadDevRTC>");
                            }
                        }
                    }
                    else if (str.Contains("TEMP"))
                    {
                        // Each TEMP line clears isDes. The last reading of a round sets it again
                        // below.
                        if (isDes)
                        {
                            isDes = false;
                        }
                        try
                        {
                            // id is the text between the first '-' and the first ':'. For example,
                            // "TEMP-1001:..." gives "1001". Readings from id 21845 are skipped
                            // entirely, and they do not count toward the round.
                            string id = str.Substring(str.IndexOf("-") + 1, str.IndexOf(":") - str.IndexOf("-") - 1);
                            //获取每一台从机数量                         
                            if (!"21845".Equals(id))
                            {
                                // changeIdx goes back to 0 whenever any slave sends a real
                                // reading. The OffLine branch counts alarm reports on top of it.
                                changeIdx = 0;
                                string strTemp = str.Substring(str.IndexOf(":") + 1, str.IndexOf(">") - str.IndexOf(":")).Replace("[", "").Replace("]", "");
                                if (Model.HostModel.totalCount.ContainsKey(id))
                                {
                                    Model.HostModel.totalCount[id] = Model.HostModel.totalCount[id] + 1;
                                }
                                else
                                {
                                    Model.HostModel.totalCount.Add(id, 1);
                                }
                                string c0 = "";
                                string c1 = "";
                                // Two-probe readings are split at the first comma into c0 and c1.
                                // A single reading leaves c1 empty.
                                if (strTemp.Contains(","))
                                {
                                    c0 = strTemp.Substring(0, strTemp.IndexOf(",")).Replace("[", "").Replace("]", "");
                                    c1 = strTemp.Substring(strTemp.IndexOf(",") + 1).Replace("[", "").Replace("]", "");
                                }
                                else
                                {
                                    c0 = strTemp;
                                }
                                // The overflow path applies when both probes overflow, or when the
                                // only probe does. A single probe that overflows while the other
                                // one reads normally takes the normal path.
                                if ((c0.Contains("OverFlow") && c1.Contains("OverFlow")) || (c0.Contains("OverFlow") && "".Equals(c1)))
                                {
                                    //避免同步时间时数据少处理思路，目前前两次数据无效                      
                                    if (Model.HostModel.firstExcp.ContainsKey(id))
                                    {
                                        // Overflows in a row are counted per id. The first adds 1
                                        // and shows the last logged line instead, the second and
                                        // third raise the count to 2 and 3, and from the fourth on
                                        // the overflow text itself is stored in d.
                                        if (Model.HostModel.firstExcp[id] > 2)
                                        {
                                            if (Model.HostModel.d.ContainsKey(id))
                                            {
                                                Model.HostModel.d[id] = strTemp;
                                            }
                                            else
                                            {
                                                Model.HostModel.d.Add(id, strTemp);
                                            }

                                        }
                                        else
                                        {
                                            Model.HostModel.firstExcp[id] = Model.HostModel.firstExcp[id] + 1;
                                        }

                                    }
                                    else
                                    {
                                        Model.HostModel.firstExcp.Add(id, 1);
                                        //取最后一条数据杀死代表
                                        if (Model.HostModel.d.ContainsKey(id))
                                        {

                                        }
                                        else
                                        {
                                            // On the first overflow, d is seeded from the last
                                            // line readLastLine returns for this id, but only if
                                            // the id has no value yet.
                                            Model.HostModel.d.Add(id, readLastLine("Data", id));
                                        }

                                    }
                                }
                                else
                                {
                                    if (Model.HostModel.firstExcp.ContainsKey(id))
                                    {
                                        // A normal reading removes the overflow count, so a later
                                        // overflow run starts from the beginning again.
                                        Model.HostModel.firstExcp.Remove(id);
                                    }
                                    if (Model.HostModel.d.ContainsKey(id))
                                    {
                                        Model.HostModel.d[id] = strTemp;

                                    }
                                    else
                                    {
                                        Model.HostModel.d.Add(id, strTemp);
                                    }

                                }
                                if (Model.HostModel.dataPass.ContainsKey(id))
                                {
                                    // A real reading resets the offline counter that the OffLine
                                    // branch uses to decide when to raise an alarm.
                                    Model.HostModel.dataPass[id] = 0;
                                }
                                currentTime = Environment.TickCount;
                                updateTable(id);
                                tidx++;
                                // tidx counts the readings and offline reports in the current
                                // round. When it equals slaveCount, the round is over: isTime is
                                // cleared, isDes is set and tidx starts again from 0. A
                                // non-numeric slaveCount throws, and the catch below logs it.
                                if (tidx == int.Parse(slaveCount))
                                {
                                    isTime = false;
                                    isDes = true;
                                    tidx = 0;
                                }
                            }

                        }
                        catch
                        {
                            Model.PubMethod.saveError("温度数据接收异常", "MainForm.port_DataReceived" + str);
                        }
                    }
                    else if (str.Contains("BV-"))
                    {
                        // For example, "BV-1001:3.6V" gives id "1001" and v "3.6", which is the
                        // text between the colon and the last 'V'. An exception here is not caught
                        // inside this branch.
                        string id = str.Substring(str.IndexOf("-") + 1, str.IndexOf(":") - str.IndexOf("-") - 1);
                        string v = str.Substring(str.IndexOf(":") + 1, str.LastIndexOf("V") - str.IndexOf(":") - 1).Trim();
                        if (Model.HostModel.bvs.ContainsKey(id))
                        {
                            Model.HostModel.bvs[id] = v;
                        }
                        else
                        {
                            Model.HostModel.bvs.Add(id, v);
                        }

                    }
                    else if (str.Contains("Time-"))
                    {
                        // For example, "Time-1001:12:30>" gives id "1001" and time "12:30". Only
                        // the first colon ends the id, so later colons stay in the time.
                        string id = str.Substring(str.IndexOf("-") + 1, str.IndexOf(":") - str.IndexOf("-") - 1);
                        string time = str.Substring(str.IndexOf(":") + 1).Trim().Replace(">", "");
                        if (Model.HostModel.times.ContainsKey(id))
                        {
                            Model.HostModel.times[id] = time;
                        }
                        else
                        {
                            Model.HostModel.times.Add(id, time);
                        }

                    }
                    else if (str.Contains("OffLine")&&!str.Contains("Slave"))
                    {
                        // Lines that also contain "Slave" are excluded. id is the text before the
                        // first space and reading is the rest, so "1001 OffLine" gives "1001" and
                        // "OffLine".
                        try
                        {
                            String id = str.Substring(0, str.IndexOf(" ")).Trim();
                            if (!"21845".Equals(id))
                            {
                                String reading = str.Substring(str.IndexOf(" ") + 1).Trim();
                                string name = "";
                                if (Model.HostModel.idName.ContainsKey(id))
                                {
                                    name = Model.HostModel.idName[id];
                                }
                                else
                                {
                                    name = id;
                                }
                                // Offline reports are counted per id since the last real reading.
                                // The first adds 1, the second and third raise it to 2 and 3, and
                                // from the fourth on every report raises the alarm. The counter
                                // stays at 3 until a TEMP reading resets it to 0.
                                if (Model.HostModel.dataPass.ContainsKey(id))
                                {
                                    if (Model.HostModel.dataPass[id] > 2)
                                    {
                                        // changeIdx counts the alarm reports since the last real
                                        // reading from any slave.
                                        changeIdx++;
                                        try
                                        {
                                            String spokenName = "";
                                            // Every admin panel that has a group list is searched
                                            // for the slot whose UUID matches. An id that appears
                                            // in several panels can add several group texts to
                                            // spokenName.
                                            foreach (string key in Model.HostModel.adminPanel.Keys)
                                            {
                                                if (Model.HostModel.groupDic.ContainsKey(key))
                                                {
                                                    //每个组包括的uuid
                                                    List<Dictionary<string, string>> slots = Model.HostModel.groupDic[key];
                                                    foreach (Dictionary<string, string> slot in slots)
                                                    {
                                                        string uuid = slot["UUID"];
                                                        if (uuid.Equals(id))
                                                        {
                                                            // isAlarm makes each panel turn red and add its
                                                            // group text only once. Later reports for the same
                                                            // group leave spokenName empty, so the sensor name is spoken
                                                            // instead. A key missing from isAlarm throws into
                                                            // the empty catch, which skips the voice but still
                                                            // updates d and valueCount below.
                                                            if (!Model.HostModel.isAlarm[key])
                                                            {
                                                                // For example, key "A", TAG "B2" and NUM "5" give
                                                                // "AB group 25": the TAG without its last character,
                                                                // the word "group", then the last character of TAG
                                                                // and the number.
                                                                spokenName += key + slot["TAG"].Substring(0, slot["TAG"].Length - 1) + (Properties.Settings.Default.language.Equals("en") ? " group " : "组") + slot["TAG"].Substring(slot["TAG"].Length - 1, 1) + slot["NUM"];
                                                                Model.HostModel.adminPanel[key].BackColor = Color.FromArgb(255, 51, 102);
                                                                Model.HostModel.isAlarm[key] = true;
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

                                            if (string.IsNullOrEmpty(spokenName))
                                            {
                                                spokenName = name;
                                            }
                                            // A per-id flag in isCloseVol silences both the spoken
                                            // alarm and the text added to contentStr. Ids without
                                            // an entry are not silenced.
                                            bool isClose = false;
                                            if (Model.HostModel.isCloseVol.ContainsKey(id))
                                            {
                                                isClose = Model.HostModel.isCloseVol[id];
                                            }
                                            if (!isClose)
                                            {
                                                // speak is resumed before every alarm, so a paused
                                                // synthesizer speaks again when a slave goes
                                                // offline.
                                                speak.Resume();
                                                //显示具体的掉线从机
                                                if (Properties.Settings.Default.language.Equals("en"))
                                                {
                                                    speak.SpeakAsync(spokenName + "is offline");
                                                    contentStr.Append(spokenName + "is offline");
                                                }
                                                else
                                                {
                                                    speak.SpeakAsync(spokenName + "从机掉线");
                                                    contentStr.Append(spokenName + "从机掉线");
                                                }
                                            }
                                        }
                                        catch
                                        {

                                        }


                                        // During an alarm, d shows the offline text. valueCount
                                        // goes down by one for each alarm report, starting at -1.
                                        if (Model.HostModel.d.ContainsKey(id))
                                        {
                                            Model.HostModel.d[id] = reading;

                                        }
                                        else
                                        {
                                            Model.HostModel.d.Add(id, reading);
                                        }
                                        if (Model.HostModel.valueCount.ContainsKey(id))
                                        {
                                            Model.HostModel.valueCount[id] = Model.HostModel.valueCount[id] - 1;
                                        }
                                        else
                                        {
                                            Model.HostModel.valueCount.Add(id, -1);
                                        }

                                    }
                                    else
                                    {
                                        Model.HostModel.dataPass[id]++;
                                    }

                                }
                                else
                                {
                                    // On the first offline report, d is seeded from the last
                                    // logged line, with label1 (the host name) as the first
                                    // argument. The TEMP path uses "Data" there instead.
                                    Model.HostModel.dataPass.Add(id, 1);
                                    //取最后一条数据杀死代表
                                    if (Model.HostModel.d.ContainsKey(id))
                                    {

                                    }
                                    else
                                    {
                                        Model.HostModel.d.Add(id, readLastLine(label1.Text, id));
                                    }
                                }
                                // Offline reports count toward totalCount and the round (tidx) in
                                // the same way as real readings.
                                if (Model.HostModel.totalCount.ContainsKey(id))
                                {

                                    Model.HostModel.totalCount[id] = Model.HostModel.totalCount[id] + 1;
                                }
                                else
                                {
                                    Model.HostModel.totalCount.Add(id, 1);
                                }
                                tidx++;
                                if (tidx == int.Parse(slaveCount))
                                {
                                    isTime = false;
                                    isDes = true;
                                    tidx = 0;
                                }
                                updateTable(id);
                            }

                        }
                        catch (Exception)
                        {
                            Model.PubMethod.saveError("从机掉线异常", "MainForm.port_DataReceived" + str);
                        }
                    }
                }

            }));

        }
        /// <summary>
        /// Clicks alternate. One click builds a new panel for each socket IP and stacks them 49 px
        /// apart, for example the third IP at (4, 98). The next click only sets comFlag again.
        /// </summary>
        private void label17_Click(object sender, EventArgs e)
        {
            //过多设备排序
            if (comFlag)
            {
                List<string> ips = new List<string>();
                ips.AddRange(Model.HostModel.socketDic.Keys);
                for (int i = 0; i < ips.Count; i++)
                {
                    Panel panel = getProgressPanel(ips[i]);
                    panel.Location = new Point(4, 49 * i);
                }
                comFlag = false;
            }
            else
            {
                comFlag = true;
            }
        }
        /// <summary>
        /// label9 must hold an integer. For example, "5" with sub 2 sets both slaveCount and label9
        /// to "3".
        /// </summary>
        public void subSlaveCount(int sub)
        {
            slaveCount = (int.Parse(label9.Text) - sub) + "";
            label9.Text = slaveCount;
        }
        /// <summary>
        /// The first bar covers 0 to 420 and the second the remaining 179, so the stored RTC value
        /// has to lie between 0 and 599. For example, 500 shows 420 and 80, and 300 shows 300 and
        /// 0. IPs missing from rtcDic leave both bars at 0.
        /// </summary>
        private Panel getProgressPanel(string ip)
        {
            Panel panel = new Panel();
            panel.Size = new Size(279, 49);
            panel.BackColor = Color.FromArgb(128, 208, 255);
            panel.Cursor = Cursors.Hand;

            Label labip = new Label();
            labip.Location = new Point(6, 4);
            labip.Text = ip;
            labip.Height = 17;

            ProgressBar one = new ProgressBar();
            one.Location = new Point(6, 25);
            one.Size = new Size(179, 20);
            one.Maximum = 420;

            ProgressBar two = new ProgressBar();
            two.Location = new Point(185, 25);
            two.Size = new Size(88, 20);
            two.Maximum = 179;
            if (Model.HostModel.rtcDic.ContainsKey(ip))
            {
                int time = Model.HostModel.rtcDic[ip];
                if (time > 420)
                {


                    one.Value = 420;
                    two.Value = time - 420;
                }
                else
                {
                    one.Value = time;
                    two.Value = 0;
                }
            }


            panel.Controls.Add(labip);
            panel.Controls.Add(one);
            panel.Controls.Add(two);

            // Hovering darkens the panel and leaving restores its blue, which is the same colour
            // it is created with.
            panel.MouseMove += new MouseEventHandler(companel_MouseMove);
            panel.MouseLeave += new EventHandler(companel_MouseLeave);
            return panel;
        }
        private void companel_MouseLeave(object sender, EventArgs e)
        {
            // These handlers cast sender to Panel, so they are only attached to panels built by
            // getProgressPanel.
            Panel p = (Panel)sender;
            p.BackColor = Color.FromArgb(128, 208, 255);
        }
        private void companel_MouseMove(object sender, MouseEventArgs e)
        {
            Panel p = (Panel)sender;
            p.BackColor = Color.FromArgb(108, 128, 125);
        }
        /// <summary>
        /// Starts receiving into the buffer kept for this IP and passes the socket as state.
        /// ReceiveCallBack re-arms the receive itself, so one call here keeps the loop running.
        /// </summary>
        public void setReceice(Socket scoket, string ip)
        {
            scoket.BeginReceive(Model.HostModel.byteDic[ip], 0, Model.HostModel.byteDic[ip].Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), scoket);
        }
        public void ReceiveCallBack(IAsyncResult result)
        {
            // The IP is found by comparing socket references in socketDic. If the socket is no
            // longer listed, nothing is read and the loop stops without re-arming.
            Socket socket = (Socket)result.AsyncState;
            string ip = "";
            List<string> ips = new List<string>();
            ips.AddRange(Model.HostModel.socketDic.Keys);
            for (int i = 0; i < ips.Count; i++)
            {
                if (Model.HostModel.socketDic[ips[i]] == socket)
                {
                    ip = ips[i];
                    break;
                }
            }
            if (!string.IsNullOrEmpty(ip))
            {
                try
                {
                    // A length of 0 means the peer closed the connection. The receive is then not
                    // re-armed, which ends the loop for this socket.
                    int length = socket.EndReceive(result);
                    result.AsyncWaitHandle.Close();
                    if (length > 0)
                    {
                        // A first byte of 128 marks a binary frame. The whole buffer, not just the
                        // received length, is copied to a new list, so replacing the buffer later
                        // does not affect the DealNetData thread. That thread is started from the
                        // UI thread through Invoke.
                        if (Model.HostModel.byteDic[ip][0] == 128)
                        {
                            List<byte> dataList = new List<byte>();
                            for (int i = 0; i < Model.HostModel.byteDic[ip].Length; i++)
                            {
                                dataList.Add(Model.HostModel.byteDic[ip][i]);
                            }
                            System.Threading.Thread thread = new System.Threading.Thread(new ParameterizedThreadStart(DealNetData));
                            this.Invoke(new EventHandler(delegate
                            {
                                thread.Start(dataList);
                            }));
                        }
                        else
                        {
                            // The whole buffer is decoded, including zero bytes past the received
                            // length, and split into lines at '\n'. A line cut across two receives
                            // reaches parseData as two partial lines.
                            String str = Encoding.ASCII.GetString(Model.HostModel.byteDic[ip]);
                            string[] strs = str.Split(new char[] { '\n' });
                            for (int i = 0; i < strs.Length; i++)
                            {
                                // Each line waits 50 ms and then blocks until the UI thread has
                                // parsed it. A line that fails is logged, and the next lines and
                                // the next receive go on.
                                Thread.Sleep(50);
                                if (!string.IsNullOrEmpty(strs[i].Trim()))
                                {
                                    try
                                    {
                                        parseData(strs[i]);
                                    }
                                    catch (Exception err)
                                    {
                                        Model.PubMethod.saveError("网络数据解析异常", err.ToString());
                                    }
                                }
                            }
                        }
                        //清空   
                        Model.HostModel.byteDic[ip] = new byte[Model.HostModel.byteDic[ip].Length];
                        // Before re-arming, the buffer is replaced with a new zeroed array of the
                        // same size, so bytes from this read cannot mix into the next decode.
                        socket.BeginReceive(Model.HostModel.byteDic[ip], 0, Model.HostModel.byteDic[ip].Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), socket);
                    }
                }
                catch (Exception err)
                {
                    // Errors from EndReceive or from re-arming are logged, and the receive is not
                    // re-armed, so this socket stops being read.
                    Model.PubMethod.saveError("网络数据解析异常", err.ToString());
                }
            }

        }
    }
}
