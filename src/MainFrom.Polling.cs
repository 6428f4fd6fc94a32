/*
 * Polls wireless temperature devices over a serial port or network sockets and turns their replies
 * into text lines, curve data and a 45-step polling cycle on the main form. port_DataReceived
 * drains the port until it falls quiet. It then hands binary batches, which start with byte 128,
 * to DealData on a new thread, and splits text replies into lines for parseData. DealData decodes
 * frames into voltage, offline and temperature results, updates the curve control and HostModel
 * state on the UI thread, then passes each result line to parseData on its own thread. timer4_Tick
 * advances idxtime and, at ticks 40 to 45, resets the display, sends read orders and logs device
 * time. sendOrder routes each command by HostModel.connType.
 */
using AxTeeChart;
using CCWin;
using HslControls;
using RF.Model;
using RF.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RF
{
    /// <summary>
    /// 主页面
    /// </summary>
    public partial class MainFrom : CCSkinMain
    {
        #region Global Variable

        /// <summary>
        /// Runs on the serial port's event thread. It reads in 20 ms steps until one read finds no
        /// bytes, then sends the whole batch one way or the other. Every exception is swallowed,
        /// and Listening is set back to true in the finally block, including on the empty-batch
        /// return.
        /// </summary>
        private void port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                int n = 0;
                // Accumulation buffer of 5120 bytes. Bytes past that limit are still read from the
                // port, but copyCount drops them.
                byte[] bs = new byte[5120];
                int receiveCount = 0;
                byte[] btArrayData;

                // A message ends at the first 20 ms pause with nothing waiting. Two 28-byte frames
                // arriving 10 ms apart therefore become one 56-byte batch.
                while (true)
                {
                    n = port.BytesToRead;
                    byte[] buf = new byte[n];
                    if (n > 0)
                    {
                        port.Read(buf, 0, n);
                        // Clamps the copy to the space left. With receiveCount 5100 and n 50, only
                        // 20 bytes are kept and receiveCount becomes 5120.
                        int copyCount = Math.Min(n, bs.Length - receiveCount);
                        for (int j = 0; j < copyCount; j++)
                        {
                            bs[receiveCount + j] = buf[j];
                        }
                        receiveCount += copyCount;
                    }
                    else
                    {
                        break;
                    }
                    Thread.Sleep(20);
                }
                btArrayData = new byte[receiveCount];
                for (int i = 0; i < receiveCount; i++)
                {
                    btArrayData[i] = bs[i];
                    Console.Write(bs[i] + " ");
                }
                if (btArrayData.Length == 0)
                {
                    return;
                }
                // A first byte of 128 marks a binary frame batch. Anything else is decoded as
                // ASCII text lines.
                if (btArrayData[0] == 128)
                {
                    List<byte> dataList = new List<byte>();
                    for (int i = 0; i < btArrayData.Length; i++)
                    {
                        dataList.Add(btArrayData[i]);
                    }
                    // Decoding runs on a fresh thread so this handler can return. Invoke blocks
                    // here only until the UI thread has started that thread.
                    Thread t = new Thread(DealData);
                    this.Invoke(new EventHandler(delegate
                    {
                        t.Start(dataList);
                    })); 
                }
                else
                {
                    // Assigns the form-level str, not a local.
                    str = System.Text.Encoding.ASCII.GetString(btArrayData);
                    Console.WriteLine(str);
                    // Each CRLF becomes '|' and the trailing '|' is trimmed, so no empty final
                    // item is parsed. For example, "A>\r\nB>\r\n" becomes "A>|B>|", then "A>|B>",
                    // and splits into "A>" and "B>".
                    str = str.Replace("\r\n", "|");
                    string[] datas = str.Trim().TrimEnd('|').Split('|');
                    foreach (string s in datas)
                    {
                        Console.WriteLine(s);
                        // Each line is handled synchronously on the event thread, in arrival
                        // order.
                        parseData(s);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Listening = true;
            }
        }

        /// <summary>
        /// Consumes frames from the front of the list until it is empty. A frame type it does not
        /// recognise, or a short remainder, discards all bytes that are left.
        /// </summary>
        private void DealData(object mydata)
        {
            List<byte> data = mydata as List<byte>;

            // dic maps id to channel (upt) to a time-to-value map. dv maps id to a voltage string.
            // doffline maps id to an offline line. Later frames for the same id overwrite earlier
            // ones in all three.
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            Dictionary<string, string> dv = new Dictionary<string, string>();
            Dictionary<string, string> doffline = new Dictionary<string, string>();
            Dictionary<string, Dictionary<string, string>> dx;

            // Sample timestamps are counted back from cTime. cTime must match "yyyy/M/d HH:mm:ss",
            // or ParseExact throws.
            DateTime stime = DateTime.ParseExact(cTime, "yyyy/M/d HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);

            while (data.Count > 0)
            {
                // Type 0 is a 28-byte frame. Bytes 2-3 hold the id (low byte first), byte 4 the
                // channel, bytes 5-6 the voltage in hundredths, and bytes 7-24 nine 16-bit
                // readings. Bytes 25-27 are skipped.
                if (data.Count >= 28 && data[0] == 128 && data[1] == 0)
                {
                    string id;
                    string upt;

                    // Little-endian id. For example, data[2]=16 and data[3]=2 give 16+512=528,
                    // stored as "528".
                    id = (data[2] + data[3] * 256).ToString();
                    upt = data[4].ToString();
                    // Voltage in hundredths of a volt. For example, bytes 74 and 1 give 330, and
                    // 330/100.0 gives "3.3".
                    string ss = ((data[5] + (data[6] * 256)) / 100.0).ToString();
                    if (dv.ContainsKey(id))
                    {
                        dv.Remove(id);
                        dv.Add(id, ss);
                    }
                    else
                    {
                        dv.Add(id, ss);
                    }

                    Dictionary<string, string> temp = new Dictionary<string, string>();
                    int times = 45;
                    // Only odd i from 7 to 23 are used, so there are nine readings. Reading i
                    // takes bytes i and i+1, which means the last one reads byte 24.
                    for (int i = 0; i < 24; i++)
                    {
                        if (i > 6)
                        {
                            if (i % 2 == 1)
                            {
                                string cs = "";
                                // Each reading is raw*0.25. For example, bytes 64 and 1 give raw
                                // 320 and a value of 80. A value of exactly 6144, or any value
                                // above 1024 (raw above 4096), is stored as the text "Exception"
                                // instead of a number.
                                if ("6144".Equals(((data[i] + (data[i + 1] * 256)) * 0.25).ToString()) || (data[i] + (data[i + 1] * 256)) * 0.25 > 1024)
                                {
                                    cs = "Exception";
                                }
                                else
                                {
                                    cs = ((data[i] + (data[i + 1] * 256)) * 0.25).ToString();
                                }
                                // times runs 45, 40, …, 5. The nine samples are therefore stamped
                                // from cTime minus 45 s to cTime minus 5 s, 5 s apart, so their
                                // keys never collide.
                                DateTime timeTemp = stime.AddSeconds(-times);
                                temp.Add(timeTemp.ToString("yyyy/M/d HH:mm:ss"), cs);
                                times -= 5;
                            }
                        }
                    }
                    // Each id maps to one sample dictionary per upt channel, and curves are later
                    // named "id-upt". A channel repeated in the batch keeps its last frame.
                    dx = new Dictionary<string, Dictionary<string, string>>();
                    if (dic.ContainsKey(id))
                    {
                        dic[id][upt] = temp;
                    }
                    else
                    {
                        dx.Add(upt, temp);
                        dic.Add(id, dx);
                    }
                    // Exactly 28 bytes are consumed. The next frame, if any, starts at index 0.
                    data.RemoveRange(0, 28);
                }
                else if (data.Count >= 6 && data[0] == 128 && data[1] == 1)
                {
                    string id2;

                    // Type 1 is a 6-byte frame. Only the id in bytes 2-3 is used, and it becomes a
                    // '>'-terminated line such as "528 OffLine!>".
                    id2 = (data[2] + data[3] * 256).ToString();
                    doffline[id2] = id2 + " OffLine!>";
                    data.RemoveRange(0, 6);
                }
                else if (data.Count >= 4 && data[0] == 128 && data[1] == 2)
                {
                    // Type 2 is a 4-byte frame. It is dropped with no other effect.
                    data.RemoveRange(0, 4);
                }
                else
                {
                    // Clearing the list ends the loop. A partial trailing frame is lost, not kept
                    // for the next batch.
                    data.Clear();
                }
            }

            //电源电压值
            List<string> datalist = new List<string>();
            if (dv.Count > 0)
            {
                foreach (string item in dv.Keys)
                {
                    // One line per device, such as "BV-528:3.3V".
                    datalist.Add("BV-" + item + ":" + dv[item] + "V");
                }
            }
            //温度值列表
            List<string> vaslist = new List<string>();
            // valdic maps a curve name of the form "id-upt" to its nine values for this batch.
            Dictionary<string, float[]> valdic = new Dictionary<string, float[]>();
            Dictionary<string, string[]> timedic = new Dictionary<string, string[]>();
            // Xtime, the axis range, curveNameList, the curves and comboBox3 are used on the UI
            // thread only, so batches handled on two threads at once do not race.
            this.Invoke(new EventHandler(delegate
            {
                if (dic.Keys.Count != 0)
                {
                    foreach (string item in dic.Keys)
                    {
                        if (dic[item] != null)
                        {
                            // A device with one channel gives one curve and nine lines of the form
                            // "TEMP-id:value>timestamp".
                            if (dic[item].Keys.Count == 1)
                            {
                                foreach (string item2 in dic[item].Keys)
                                {
                                    string quyu = item + "-" + item2;
                                    Dictionary<string, string> rc6p = dic[item][item2];
                                    List<string> rc6pv = rc6p.Values.ToList();
                                    List<string> rc6pk = rc6p.Keys.ToList();
                                    float[] f6 = new float[rc6pv.Count];
                                    string[] t6 = new string[rc6pk.Count];
                                    for (int i = 0; i < rc6pv.Count; i++)
                                    {
                                        vaslist.Add("TEMP-" + item + ":" + rc6pv[i] + ">" + rc6pk[i]);
                                        f6[i] = PubMethod.parseF(rc6pv[i]);
                                        t6[i] = rc6pk[i];
                                    }
                                    // Xtime is keyed by the cycle time cTime. Only the first
                                    // device handled for a given cTime stores its nine timestamps,
                                    // so each cycle adds one set of axis labels.
                                    if (!HostModel.Xtime.ContainsKey(cTime))
                                    {
                                        HostModel.Xtime.Add(cTime, t6);
                                    }
                                    valdic.Add(quyu, f6);
                                }
                            }
                            else
                            {
                                // A device with two or more channels uses only the first two keys
                                // as the dictionary enumerates them. Values are paired by
                                // position, and both lists hold nine entries from the frame loop.
                                // The lines take the form "TEMP-id:v1,v2>timestamp" and use the
                                // first channel's timestamps.
                                List<string> dickeys = dic[item].Keys.ToList();
                                Dictionary<string, string> rc6p = dic[item][dickeys[0]];
                                Dictionary<string, string> rc6p2 = dic[item][dickeys[1]];

                                List<string> rc6pv = rc6p.Values.ToList();
                                List<string> rc6pv2 = rc6p2.Values.ToList();

                                List<string> rc6pk = rc6p.Keys.ToList();
                                string quyu = item + "-" + dickeys[0];
                                string quyu2 = item + "-" + dickeys[1];
                                float[] f6 = new float[rc6pv.Count];
                                float[] f62 = new float[rc6pv2.Count];
                                string[] t6 = new string[rc6pk.Count];
                                for (int i = 0; i < rc6pv.Count; i++)
                                {
                                    vaslist.Add("TEMP-" + item + ":" + rc6pv[i] + "," + rc6pv2[i]  + ">" + rc6pk[i]);
                                    Console.WriteLine(rc6pv[i]);
                                    f6[i] = PubMethod.parseF(rc6pv[i]);
                                    f62[i] = PubMethod.parseF(rc6pv2[i]);
                                    t6[i] = rc6pk[i];
                                }
                                if (!HostModel.Xtime.ContainsKey(cTime))
                                {
                                    HostModel.Xtime.Add(cTime, t6);
                                }
                                // Curve names are unique within a batch because each id appears
                                // once in dic, so these Adds do not collide.
                                valdic.Add(quyu, f6); 
                                valdic.Add(quyu2, f62);
                            }
                        }
                    }
                }
                // Axis labels are rebuilt from every stored cycle. Only index 0 of each nine-label
                // set is shown and the rest are blank. For example, three cycles give 27 labels
                // with 3 visible.
                if (valdic.Keys.Count != 0)
                {
                    List<string> rsda = new List<string>();
                    foreach (string item in HostModel.Xtime.Keys)
                    {
                        for (int i = 0; i < HostModel.Xtime[item].Length; i++)
                        {
                            string a = HostModel.Xtime[item][i];
                            if (i % 9 == 0)
                            {
                                rsda.Add(a);
                            }
                            else
                            {
                                rsda.Add("");
                            }
                        }
                    }
                    string[] tims = new string[rsda.Count];
                    for (int i = 0; i < rsda.Count; i++)
                    {
                        tims[i] = rsda[i];
                    }
                    // The maximum data count is set to the total label count, so the curve spans
                    // every cycle held in Xtime.
                    this.hslCurve1.StrechDataCountMax = rsda.Count;
                    this.hslCurve1.SetCurveText(tims);
                    foreach (string item in valdic.Keys)
                    {
                        float tmax;
                        float tmin;
                        // maxValue and minValue in HostModel are running extremes kept across
                        // curves and across calls. A zero that falls below the current minimum is
                        // replaced by the midpoint instead of lowering the minimum. For example,
                        // with min 20 and max 30, a 0 is drawn as 25.
                        for (int i = 0; i < valdic[item].Length; i++)
                        {
                            if (HostModel.maxValue<valdic[item][i])
                            {
                                HostModel.maxValue = valdic[item][i];
                            }
                            if (HostModel.minValue > valdic[item][i])
                            {
                                if (!(valdic[item][i] == 0.0))
                                {
                                    HostModel.minValue = valdic[item][i];
                                }
                                else
                                {
                                    valdic[item][i] = (HostModel.minValue + HostModel.maxValue) / 2;
                                }
                            }
                        }
                        // The axis is padded by 2% and rounded outward. For example, max 30 gives
                        // ceil(30.6)=31 and min 20 gives floor(19.6)=19.
                        tmax = (float)Math.Ceiling(HostModel.maxValue + (HostModel.maxValue*0.02f));
                        tmin = (float)Math.Floor(HostModel.minValue - (HostModel.minValue*0.02f));
                        this.hslCurve1.ValueMaxLeft = tmax;
                        this.hslCurve1.ValueMinLeft = tmin;
                        // A name already in curveNameList appends data to its curve. A new name
                        // creates the curve, records the name, and adds it to comboBox3 for
                        // selection.
                        if (HostModel.curveNameList.Contains(item))
                        {
                            this.hslCurve1.AddCurveData(item, valdic[item]);
                        }
                        else
                        {
                            this.hslCurve1.SetLeftCurve(item, valdic[item]);
                            HostModel.curveNameList.Add(item);
                            this.comboBox3.Items.Add(item);
                        } 
                    }

                }
            }));
            // After the UI update, each result line goes to parseData on its own thread: offline
            // lines first, then temperature lines, then voltage lines. The short sleeps space out
            // the thread starts, but they do not force the order in which the lines are handled.
            if (doffline.Count > 0)
            {
                foreach (string item in doffline.Values)
                {
                    Thread r1r1 = new Thread(parseData);
                    r1r1.Start(item);
                    Thread.Sleep(5);
                }
            }
            foreach (string item in vaslist)
            {
                Thread r1 = new Thread(parseData);
                r1.Start(item);
                Thread.Sleep(10);
            }
            foreach (string item in datalist)
            {
                Thread r1 = new Thread(parseData);
                r1.Start(item);
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Syncs HostModel.dSlave, whose entries are "num,id,…" strings, with the stored Slave
        /// objects in histotyList. Any exception, such as an entry with fewer than two fields or a
        /// non-numeric count, is swallowed and skips the remaining entries and the temperature
        /// read.
        /// </summary>
        private void loadSlave()
        {
            try
            {

                List<string> keyList = new List<string>();
                // The keys are copied first so that dSlave values can be reassigned inside the
                // loop without enumerating dSlave itself.
                keyList.AddRange(HostModel.dSlave.Keys);
                foreach (string item in keyList)
                {
                    //存储设备节点
                    if (!HostModel.histotyList.ContainsKey(item))
                    {

                        string c = HostModel.dSlave[item];
                        string[] cs = c.Split(',');
                        // A new device gets limits of 40 and 0 and zero calibrations. It is added
                        // to histotyList and saved to XML, so the next call takes the other
                        // branch.
                        Slave slave = new Slave();
                        slave.Id = cs[1];
                        slave.Num = int.Parse(cs[0]);
                        slave.NickName = HostModel.idName.ContainsKey(item) ? HostModel.idName[item] : "";  
                        slave.Upper = 40;
                        slave.Lower = 0;
                        slave.Calib1 = 0;
                        slave.Calib2 = 0;
                        HostModel.histotyList.Add(item, slave);
                        XmlOperating.saveDeviceInXML(slave);
                    }
                    else
                    {
                        string cc = HostModel.dSlave[item];
                        string[] ccs = cc.Split(',');
                        // The entry is rebuilt from the stored Slave and ends with a trailing
                        // comma. For example, "3,528" with the default limits becomes
                        // "3,528,40,0,0,0,".
                        string[] temp = new string[6];
                        Slave slave = HostModel.histotyList[item];
                        temp[0] = ccs[0];
                        temp[1] = ccs[1];
                        temp[2] = slave.Upper + "";
                        temp[3] = slave.Lower + "";
                        temp[4] = slave.Calib1 + "";
                        temp[5] = slave.Calib2 + "";
                        
                        if (HostModel.idName.ContainsKey(item))
                        {
                            // The stored nickname is copied into idName only for ids that idName
                            // already holds.
                            HostModel.idName[item] = slave.NickName;
                        }

                        StringBuilder str = new StringBuilder();
                        foreach (string item2 in temp)
                        {
                            str.Append(item2 + ",");
                        }
                        HostModel.dSlave[item] = str.ToString();
                    }
                }

                // Only the serial connection reads temperatures here.
                if (HostModel.connType == 1)
                {
                    readAllTemp();
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns fields 2 and 3 of the first line of the current file (id-N.csv, N the file count),
        /// as "a,b&gt;". Anything else gives "Wait", including an empty folder or file or a line
        /// with fewer than four fields.
        /// </summary>
        private string readLastLine(string host, string id)
        {
            string al = "";
            StreamReader sr = null;
            // The file name is appended directly to this path, so the path must end with a
            // directory separator.
            string path = createFolder(host, id);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (Directory.Exists(path))
            {
                DirectoryInfo di = new DirectoryInfo(path);
                FileInfo[] fiArr = di.GetFiles();
                if (fiArr.Length == 0)
                {
                    al = "Wait";
                }
                else
                {
                    // The file is chosen by counting the files in the folder. For example, three
                    // files give "528-3.csv", so the folder must hold only that series, numbered
                    // from 1 without gaps.
                    sr = new StreamReader(path + id + "-" + fiArr.Length + ".csv");
                    al = sr.ReadLine();
                    sr.Close();
                    if (al != null && al.IndexOf(",") != -1)
                    {
                        string[] snp = al.Split(',');
                        if (snp.Length > 3)
                        {
                            // For example, "a,b,25.5,26.0" gives "25.5,26.0>".
                            al = snp[2] + "," + snp[3] + ">";
                        }
                        else
                        {
                            al = "Wait";
                        }

                    }
                    else
                    {
                        al = "Wait";
                    }
                }
            }
            else
            {
                al = "Wait";
            }
            return al;
        }

        private void freshRealCurve(string tantou, string temp, int d, string ctime)
        {
            try
            {
            }
            catch
            {

            }
        }
        #endregion

        #region ComboBox Event
        //设备选择事件
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
                if (Settings.Default.language.Equals("en"))
                {
                    MessageBox.Show("Selected");
                }
                else
                {
                    MessageBox.Show("已选择");
                }
            }
        }
        #endregion

        #region Button Event
        //设备重置事件
        private void reset_Click(object sender, EventArgs e)
        {
        }

        //添加设备事件
        private void addButton_Click(object sender, EventArgs e)
        {
            // In network mode, ConnDevice is shown first. In serial mode, a closed port shows a
            // prompt and returns before any order is sent.
            if (RF.Model.HostModel.connType == 2)
            {
                ConnDevice cd = new ConnDevice();
                cd.ShowDialog();
            }
            else if (RF.Model.HostModel.connType == 1)
            {
                if (port.IsOpen)
                {
                }
                else
                {
                    if (Settings.Default.language.Equals("en"))
                    {
                        MessageBox.Show("Please add device");
                    }
                    else
                    {
                        MessageBox.Show("请添加设备");        
                    }
                    return;
                }
            }
            // Polling is stopped while devices are being added. TishiForm gets this form through
            // mf and is shown modally, which blocks until it closes.
            timer4.Stop();
            sendOrder("AddSlave>");
            state = 3;
            tishi = new TishiForm();
            tishi.mf = this;
            tishi.ShowDialog();

        }
        /// <summary>
        /// Sends ExitAddSlave&gt; and resets the timing flags. timer4, which was stopped when
        /// adding began, is not restarted here.
        /// </summary>
        public void closeAdd(int op)
        {
            isTime = true;
            first = true;
            isRepeat = false;
            sendOrder("ExitAddSlave>");

        }

        //管理页面

        private void skinButton3_Click(object sender, EventArgs e)
        {

            // Shows the management panel and hides panel11.
            panel1.Visible = true;
            panel11.Visible = false;
        }


        private void skinButton4_Click(object sender, EventArgs e)
        {

            panel1.Visible = false;
            panel11.Visible = false;
        }



        #endregion

        #region MainFrom Respond Form Event
        /// <summary>
        /// In every window state, the current child view is laid out again: childOp 1 is the
        /// manager, childOp 2 is the selected slave panel. Maximised and normal states also
        /// recentre the clock label in panel2. Settings are saved on every resize.
        /// </summary>
        private void MainFrom_Resize(object sender, EventArgs e)
        {
            isTime = true;
            if (this.WindowState == FormWindowState.Maximized)
            {
                if (childOp == 1)
                {
                    showManager();
                }
                else if (childOp == 2)
                {
                    showSlave(selPanel);
                }
                if (colockLabel != null)
                {
                    this.colockLabel.Location = new Point((panel2.Width - colockLabel.Width) / 2, (panel2.Height - colockLabel.Height) / 2);
                }
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                if (childOp == 1)
                {
                    showManager();
                }
                else if (childOp == 2)
                {
                    showSlave(selPanel);
                }
                if (colockLabel != null)
                {
                    this.colockLabel.Location = new Point((panel2.Width - colockLabel.Width) / 2, (panel2.Height - colockLabel.Height) / 2);
                }
            }
            else if (this.WindowState == FormWindowState.Minimized)
            {
                // Minimising clears flags.
                flags = false;
                if (childOp == 1)
                {
                    showManager();
                }
                else if (childOp == 2)
                {
                    showSlave(selPanel);
                }
            }
            Settings.Default.Save();
        }

        private void t_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            // diyi makes the tooltip get set once per hover, and t_MouseLeave re-arms it. The
            // label's Tag must not be null.
            if (diyi)
            {
                Label l = (Label)sender;
                toolTip1.SetToolTip(l, l.Tag.ToString());
                diyi = false;
            }
        }

        private void t_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            diyi = true;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        public void setMainLanguage()
        {
            if ("en".Equals(Settings.Default.language))
            {
                SetLanguage.SetLang("en-US", f, typeof(MainFrom));
            }
            else
            {
                SetLanguage.SetLang("zh-CHS", f, typeof(MainFrom));
            }
            // label9 is set after the language switch so it shows slaveCount.
            this.label9.Text = slaveCount;
        }
        #endregion

        #region Serial Port Operation

        /// <summary>
        /// Sends ReadRF_TEMP&gt;. In network mode this takes netSend's currentSocket branch, not
        /// the broadcast to every socket.
        /// </summary>
        public void readAllTemp()
        {
            try
            {
                sendOrder("ReadRF_TEMP>");

            }
            catch
            {
                if (RF.Properties.Settings.Default.language.Equals("en"))
                {
                    MessageBox.Show("Check whether the device is plugged or restart your device");
                }
                else
                {
                    MessageBox.Show("请检查设备是否插好或重启设备");
                }
            }
        }

        /// <summary>
        /// Serial mode writes the order bytes in Encoding.Default, and does nothing if the port is
        /// closed. Network mode sends the order on a new thread. Failures are only logged through
        /// saveError.
        /// </summary>
        public void sendOrder(string order)
        {
            try
            {
                if (RF.Model.HostModel.connType == 1)
                {
                    if (port.IsOpen)
                    {
                        // contentStr is the text timer5 speaks, so any order sent over serial
                        // drops pending speech.
                        contentStr.Clear();
                        byte[] idn = System.Text.Encoding.Default.GetBytes(order);
                        port.Write(idn, 0, idn.Length);

                    }
                }
                else if (RF.Model.HostModel.connType == 2)
                {
                    Thread t = new Thread(netSend);
                    t.Start(order);
                    
                }

            }
            catch
            {
                PubMethod.saveError("命令发送异常", "MainForm.sendOrder");
            }
        }

        /// <summary>
        /// Only the exact text "ReadAllTEMP&gt;" is broadcast, one background thread per socket in
        /// socketDic. Every other order goes to currentSocket, and only while it is connected.
        /// </summary>
        private void netSend(object order) {
            string pra = (string)order;
            if ("ReadAllTEMP>".Equals(pra))
            {
                if (HostModel.socketDic.Count > 0)
                {
                    List<string> keylist = new List<string>();
                    // The keys are copied before the threads start, so the loop does not enumerate
                    // socketDic itself.
                    keylist.AddRange(HostModel.socketDic.Keys);
                    for (int j = 0; j < keylist.Count; j++)
                    {
                        Thread trSendTemp = new Thread(readNetTemp);
                        trSendTemp.IsBackground = true;
                        trSendTemp.Start(HostModel.socketDic[keylist[j]]);
                    }
                }

            }
            else
            {
                if (HostModel.currentSocket!=null&&HostModel.currentSocket.Connected)
                {
                    IpDAL.sendOrder(pra.ToString(),HostModel.currentSocket);
                }
            }

        }
        private void readNetTemp(object socket)
        {
            IpDAL.sendOrder("ReadAllTEMP>", (Socket)socket);
        }

        #endregion

        #region PictureBox1 Event

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            // The tooltip names the open port once, then isTip is cleared.
            if (isTip && port.IsOpen)
            {
                if (Settings.Default.language.Equals("en"))
                {
                    toolTip1.SetToolTip(this.pictureBox1, "Close connection with channel " + port.PortName);
                }
                else
                {
                    toolTip1.SetToolTip(this.pictureBox1, "关闭与通道" + port.PortName + "的连接");
                }
                isTip = false;
            }
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            closePort();
        }
        #endregion

        #region Close Port

        /// <summary>
        /// Stops both timers and clears the shared device and statistics dictionaries and both
        /// chart series. It sets idxtime to 0 so the next cycle starts from the beginning. The
        /// port-choice controls are re-enabled only if the port really closed. pictureBox1 stays
        /// disabled until tick 40 of a later cycle enables it.
        /// </summary>
        public void closePort()
        {
            try
            {

                timer5.Stop();
                timer4.Stop();
                pictureBox1.Enabled = false;
                HostModel.d.Clear();
                HostModel.dHost.Clear();
                HostModel.dSlave.Clear();
                HostModel.coms.Clear();
                HostModel.realData.Clear();
                PubMethod.dAvg.Clear();
                PubMethod.dCount.Clear();
                PubMethod.dMax.Clear();
                PubMethod.dMin.Clear();
                this.chart.Series(0).Clear();
                this.chart.Series(1).Clear();
                idxtime = 0;
                if (port.IsOpen)
                {
                    port.Close();

                }
                if (!port.IsOpen)
                {
                    pictureBox1.Visible = false;
                    comboBox1.Enabled = true;
                }
                speak.SpeakAsyncCancelAll();

            }
            catch
            {
                PubMethod.saveError("串口关闭异常", "MainForm.pictureBox1_Click");
            }
        }

        #endregion


        /// <summary>
        /// Writes ReadBV:1&gt; through ReadBV:n&gt; straight to the port, 300 ms apart, so the
        /// caller is blocked for n*300 ms. These writes skip sendOrder, so contentStr is kept. If
        /// slaveCount does not parse, n stays 0 and nothing is sent, not even the temperature read.
        /// </summary>
        private void readBV()
        {
            int n = 0;
            try
            {
                n = int.Parse(slaveCount);
            }
            catch
            {
                PubMethod.saveError("电压数据异常", "MainForm.pictureBox1_Click");
            }
            if (n > 0)
            {

                for (int k = 0; k < n; k++)
                {
                    try
                    {
                        if (port.IsOpen)
                        {
                            byte[] idn = System.Text.Encoding.Default.GetBytes("ReadBV:" + (k + 1) + ">");
                            port.Write(idn, 0, idn.Length);
                            Thread.Sleep(300);
                        }

                    }
                    catch
                    {
                    }
                }
                readAllTemp();
            }
        }
        #region ToolTip Message

        private void chart1_OnMouseMove(object sender, ITChartEvents_OnMouseMoveEvent e)
        {
            // isMove limits this to setting the tooltip once.
            if (isMove)
            {
                if (RF.Properties.Settings.Default.language.Equals("en"))
                {
                    toolTip1.SetToolTip(chart, "Hold the left mouse button, from left to right for amplification, namely from right to left to recover");
                }
                else
                {
                    toolTip1.SetToolTip(chart, "按住鼠标左键，从左往右即为放大，从右往左即为复原");
                }
                isMove = false;
            }
        }

        #endregion

        #region 获取时间截

        /// <summary>
        /// Builds a 350x100 label centred in panel2. It is not added to any panel here; timer4_Tick
        /// adds it.
        /// </summary>
        private void getColockTime()
        {
            colockLabel = new Label();

            if (Properties.Settings.Default.language.Equals("en"))
            {
                colockLabel.Text = "Loading...10:00";
            }
            else
            {
                colockLabel.Text = "等待数据中...10:00";
            }
            colockLabel.Size = new Size(350, 100);
            colockLabel.Font = new Font("", 26);
            colockLabel.Location = new Point((panel2.Width - colockLabel.Width) / 2, (panel2.Height - colockLabel.Height) / 2);
        }

        #endregion

        #region TIMER EVENT

        /// <summary>
        /// Each tick advances idxtime. Ticks below 40 only show polling progress, ticks 40 to 45
        /// handle the receive phase, and tick 45 restarts the cycle. Exceptions are swallowed
        /// before the increment, so a failing tick repeats the same step on the next tick.
        /// </summary>
        private void timer4_Tick(object sender, System.EventArgs e)
        {
            try
            {
                if (colockLabel != null)
                {
                    // Network mode prefixes the current IP. The countdown text comes from
                    // PubMethod.colockTime(idxtime).
                    colockLabel.Text = (HostModel.connType == 2 ? HostModel.currentIp : "") + (Properties.Settings.Default.language.Equals("en") ? "Loading..." : "等待数据中...") + PubMethod.colockTime(idxtime);
                }
                else
                {
                    getColockTime();
                }
                if (!panel2.Controls.Contains(colockLabel))
                {
                    panel2.Controls.Add(colockLabel);
                }
                // Receive phase. progressBar2 runs from 0 to 5, and the percentage is
                // (idxtime-40)/5. For example, tick 43 shows 60%.
                if (idxtime >= 40 && idxtime <= 45)
                {
                    //更新进度条

                    progressBar1.Value = 40;
                    progressBar2.Value = idxtime - 40;
                    double tt = (idxtime - 40) / 5.0;
                    groupBox1.Text = (Properties.Settings.Default.language.Equals("en") ? "Loading..." : "PC接收数据中-") + (tt * 100).ToString("F0") + "%";
                    //一开始更新
                    if (idxtime == 40)
                    {
                        // Device panels are reset to green, T2 text boxes to grey, and T3 text
                        // boxes are emptied. A panel whose Tag does not split into exactly three
                        // '#' parts stops the loop for the rest of that dictionary.
                        foreach (string item in HostModel.dicA.Keys)
                        {
                            string[] tag = HostModel.dicA[item].Tag.ToString().Split('#');
                            if (tag.Length != 3)
                            {
                                break;
                            }
                            HostModel.dicA[item].BackColor = Color.FromArgb(153, 255, 0);
                            foreach (Control c in HostModel.dicA[item].Controls)
                            {
                                if (c is TextBox)
                                {
                                    TextBox e2 = (TextBox)c;
                                    if ("T2".Equals(c.Tag))
                                    {
                                        e2.BackColor = Color.FromArgb(240, 240, 240);
                                    }
                                    if ("T3".Equals(c.Tag))
                                    {
                                        e2.Text = "";
                                    }
                                }
                            }
                        }
                        foreach (string item in HostModel.dicB.Keys)
                        {
                            string[] tag = HostModel.dicB[item].Tag.ToString().Split('#');
                            if (tag.Length != 3)
                            {
                                break;
                            }
                            HostModel.dicB[item].BackColor = Color.FromArgb(153, 255, 0);
                            foreach (Control c in HostModel.dicB[item].Controls)
                            {
                                if (c is TextBox)
                                {
                                    TextBox e2 = (TextBox)c;
                                    if ("T2".Equals(c.Tag))
                                    {
                                        e2.BackColor = Color.FromArgb(240, 240, 240);
                                    }
                                    if ("T3".Equals(c.Tag))
                                    {
                                        e2.Text = "";
                                    }
                                }
                            }
                        }
                        colockLabel.Visible = false;
                        // In the first three minutes after midnight, realData and the chart are
                        // also cleared. Either way cTime is renewed; it is the time DealData
                        // counts sample times back from and the key for new axis labels.
                        if (DateTime.Now.Hour == 0 && DateTime.Now.Minute < 3)
                        {
                            PubMethod.realData.Clear();
                            this.chart.Series(0).Clear();
                            this.chart.Series(1).Clear();
                           cTime = PubMethod.addTime("");
                            GC.Collect();
                        }
                        else
                        {
                            cTime = PubMethod.addTime("");
                        }
                        isTime = true;

                        HostModel.exceptions.Clear();
                        pictureBox1.Enabled = true;
                        timer5.Stop();
                        // Pending speech text is dropped and speech is cancelled at the start of
                        // each receive phase.
                        contentStr.Clear();
                        try
                        {
                            speak.SpeakAsyncCancelAll();
                        }
                        catch { }
                        // Serial mode asks for device info only while first is set. Network mode
                        // asks every cycle for temperatures.
                        if (HostModel.connType==1) {
                            if (first)
                            {
                                sendOrder("ReadDevInfo>");
                            }
                        }
                        else if (HostModel.connType == 2) {
                            readAllTemp();
                        }

                        // Every alarm flag is set back to false once per cycle. The keys are
                        // copied so the values can be changed while looping.
                        if (HostModel.isAlarm.Count > 0)
                        {
                            List<string> nameks = new List<string>();
                            nameks.AddRange(HostModel.isAlarm.Keys);
                            foreach (string s in nameks)
                            {
                                HostModel.isAlarm[s] = false;
                            }
                        }

                        turnCount++;
                        isDes = true;
                    }
                    //第45次更新
                    if (idxtime == 45)
                    {
                        #region Getting Device time
                        // On the first pass, jzsz is sized to slaveCount and the count goes to
                        // saveTimeLog. If slaveCount does not parse, isTitle stays set and the
                        // first pass is retried next cycle. Later passes call saveTimeLog(0).
                        if (isTitle)
                        {
                            try
                            {
                                jzsz = new string[int.Parse(slaveCount)];
                                saveTimeLog(int.Parse(slaveCount));
                                isTitle = false;
                            }
                            catch { }
                        }
                        else
                        {
                            saveTimeLog(0);
                        }

                        //清空矫正时间
                        if (jzsz != null)
                        {
                            for (int i = 0; i < jzsz.Length; i++)
                            { 
                                jzsz[i] = "";
                            }
                        }
                        #endregion
                        sendOrder("ReadDevRTC>");

                    }
                    //发送命令
                    if (HostModel.orderList.Contains("ReadDevHistory>"))
                    {
                        if (HostModel.orderList.Count > idxtime - 40 && idxtime != 0)
                        {
                            sendOrder(HostModel.orderList[idxtime - 40]);
                        }
                    }
                    else
                    {
                        if (HostModel.orderList.Count > 0)
                        {
                            // Other orders are concatenated into orderStr once, at tick 40, and
                            // handed to timer1, which is started only if it is not already
                            // running.
                            if (!timer1.Enabled && idxtime == 40)
                            {
                                foreach (string item in HostModel.orderList)
                                {
                                    HostModel.orderStr.Append(item);
                                }
                                timer1.Start();
                            }
                        }
                        else
                        {
                            // With an empty list this is true only at tick 40, and loadSlave then
                            // runs when isRead is set.
                            if (idxtime - 40 == HostModel.orderList.Count && idxtime != 0 && isRead)
                            {
                                toolTip1.RemoveAll();
                                loadSlave();
                                HostModel.orderList.Clear();

                            }
                        }
                    }
                    if (idxtime == 45)
                    {
                        // The index is reset to 1 after tick 45's order is sent, and the
                        // increment below makes the next tick 2.
                        idxtime = 1;
                        // The new cycle's start time and start index are recorded and both bars
                        // are cleared.
                        startTime = Environment.TickCount;
                        startIdx = 0;
                        progressBar1.Value = 0;
                        progressBar2.Value = 0;
                    }

                }
                else
                {
                    // Polling progress is idxtime/40. For example, tick 20 shows 50%.
                    progressBar1.Value = idxtime;
                    //更新轮询进度条
                    double t = idxtime / 40.0;
                    groupBox1.Text =(Properties.Settings.Default.language.Equals("en") ? "Loading..." : "主机接收数据中-") + (t * 100).ToString("F0") + "%";
                }

                idxtime++;
                // After tick 45 resets idxtime to 1, this wrap is reached only if idxtime started
                // above 45.
                if (idxtime > 45)
                {
                    idxtime = 1;
                }
                
            }
            catch
            {
            }

        }

        /// <summary>
        /// Speaks contentStr while it has text and isXunHuan is set. The text is not cleared here,
        /// so it repeats on every tick until sendOrder or tick 40 clears it.
        /// </summary>
        private void timer5_Tick(object sender, EventArgs e)
        {
            if (contentStr.Length > 0 && isXunHuan)
            {
                try
                {
                    speak.Resume();
                    speak.SpeakAsync(contentStr.ToString());
                    // Ready right after SpeakAsync means the text was not queued on this
                    // synthesizer.
                    if (speak.State.ToString().Equals("Ready"))
                    {
                        // A synthesizer left Ready is replaced; the old one is disposed.
                        SpeechSynthesizer old = speak;
                        speak = new SpeechSynthesizer
                        {
                        };
                        // The new synthesizer speaks to the default audio device.
                        speak.SetOutputToDefaultAudioDevice();
                        if (old.State == SynthesizerState.Ready)
                        {
                            old.Dispose();
                        }
                    }
                }
                catch
                {

                }
            }
        }
        #endregion

        private void skinButton2_MouseMove(object sender, MouseEventArgs e)
        {
            if (isFlushMove)
            {
                isFlushMove = false;
            }
        }

        private void nn_Click(object sender, EventArgs e)
        {
            // The slave id is taken after ':' (for example, "Room:528" gives "528") or between
            // parentheses (for example, "Room(528)" gives "528"). Label text with neither makes
            // Substring throw.
            Label slaName = (Label)sender;
            string task = slaName.Text;
            string slaveId = "";
            if (task.IndexOf(":") != -1)
            {
                slaveId = task.Substring(task.IndexOf(":") + 1);
            }
            else
            {
                slaveId = task.Substring(task.IndexOf("(") + 1, task.IndexOf(")") - task.IndexOf("(") - 1);
            }
            panel1.Visible = true;
        }

        private void _Tick(object sender, EventArgs e)
        {
        }

    }
}
