/*
 * Drives the main form's device-tile screen. It builds tiles and lets the user reorder them or
 * open a detail view for one. It turns each incoming reading into displayed values, statistics,
 * alarms and CSV lines, and sets up the files, settings, command timer and serial port this needs.
 * tb_MouseMove records the hovered tile in childPanel or selPanel, and p_MouseClick then opens
 * that tile and shows the channel values that updateTable caches in HostModel.histotyList.
 * p_MouseDown rebuilds HostModel.dPanel in screen order after every move, and saveOrder stores
 * that order when closing goes ahead.
 */
namespace RF
{
    using RF.Model;
    using CCWin;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Speech;
    using System.Speech.Synthesis;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
public partial class MainFrom : CCSkinMain
    {
        /// <summary>
        /// Builds one device tile: a 120 by 220 light-blue panel placed at point and tagged with
        /// the slave key, so later handlers can tell which device it shows. MouseDown is wired to
        /// p_MouseDown so the tile can be picked and moved while reordering is on.
        /// </summary>
        private Panel showTemp(Point point, string[] row, string slave)
        {
            Panel panel = new Panel();
            panel.BackColor = Color.FromArgb(0xff, 0x80, 0xcd, 0xff);
            panel.Size = new Size(120, 220);
            panel.Location = point;
            panel.MouseDown += new MouseEventHandler(p_MouseDown);
            panel.Tag =slave;
            return panel;
        }

        /// <summary>
        /// Left-click handler for tiles; other buttons do nothing. In group mode (childOp 1) the
        /// clicked panel's own Tag is used. Otherwise the tile is taken from childPanel, which
        /// tb_MouseMove sets to the last hovered tile's panel, not from sender.
        /// </summary>
        private void p_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Panel p = (Panel)sender;
                if (e.Button == MouseButtons.Left)
                {
                    // In group mode, a slave key with at least one group entry opens its members
                    // through showSlave, after clearing dicA and dicB so that only the newly shown
                    // panels receive live values in updateTable. A key with no entries opens
                    // GroupForm in mode 3 for that key instead.
                    if (this.childOp == 1)
                    {
                        string slaveF = p.Tag.ToString();
                        if (HostModel.groupDic.ContainsKey(slaveF) && HostModel.groupDic[slaveF].Count > 0)
                        {
                            HostModel.dicA.Clear();
                            HostModel.dicB.Clear();
                            this.showSlave(p);
                        }
                        else
                        {
                            // GroupForm gets a reference back to this form through main before it
                            // opens modally.
                            GroupForm groupForm = new GroupForm(3, "", slaveF);
                            groupForm.main = this;
                            groupForm.ShowDialog();
                        }
                        return;
                    }
                    // childPanel's Tag is expected to hold three '#'-separated pieces with the
                    // device key last, the same form updateTable matches with EndsWith("#" + key).
                    // Example: "A#1#xyz" gives data[0] "A", data[1] "1" and data[2] "xyz". Any
                    // other piece count returns without a message.
                    string slotTag = this.childPanel.Tag.ToString();
                    string[] data = slotTag.Split(new char[] { '#' });
                    if (data.Length != 3)
                    {
                        return;
                    }
                    else
                    {
                        // An empty third piece means the tile holds no device yet, so the user is
                        // told to add one in the configured language.
                        if (string.IsNullOrEmpty(data[2]))
                        {
                            MessageBox.Show(RF.Properties.Settings.Default.language.Equals("en") ? "Please add device" : "请添加设备");
                            return;
                        }
                        else
                        {
                            // childOp 3 marks the detail view as open. The labels below are filled
                            // from what updateTable has cached so far, and each value not yet
                            // known shows "wait" until a reading for this device arrives.
                            this.childOp = 3;
                            this.panel1.Visible = true;
                            this.curvepanel.Visible = true;
                            uuidlabel.Text = data[2];
                            textBox1.Text = adminName.Text + " " + data[0] + data[1];
                            // histotyList T1 and T2 hold the last display strings for channel 0
                            // and channel 1, written by updateTable on each reading.
                            if(HostModel.histotyList.ContainsKey(data[2]))
                            {
                                string t1=HostModel.histotyList[data[2]].T1;
                                if(string.IsNullOrEmpty(t1))
                                {
                                    tempt1.Text="wait";
                                }
                                else
                                {
                                    tempt1.Text=t1;
                                }
                                string t2=HostModel.histotyList[data[2]].T2;
                                if(string.IsNullOrEmpty(t2))
                                {
                                    tempt2.Text="wait";
                                }
                                else
                                {
                                    tempt2.Text=t2;
                                }
                            }
                            else
                            {
                                tempt1.Text="wait";
                                tempt2.Text="wait";
                            }
                            // Statistics keys follow the getMax and getMin calls in updateTable:
                            // the plain device key for channel 0 and the key with "1" appended for
                            // channel 1, e.g. "xyz" and "xyz1". Values are shown with two
                            // decimals.
                            if(PubMethod.dMax.ContainsKey(data[2]))
                            {
                                maxt1.Text=PubMethod.dMax[data[2]].ToString("F2");
                            }
                            else
                            {
                                maxt1.Text="wait";
                            }
                            if(PubMethod.dMax.ContainsKey(data[2]+"1"))
                            {
                                maxt2.Text=PubMethod.dMax[data[2]+"1"].ToString("F2");
                            }
                            else
                            {
                                maxt2.Text="wait";
                            }
                            if(PubMethod.dMin.ContainsKey(data[2]))
                            {
                                mint1.Text=PubMethod.dMin[data[2]].ToString("F2");
                            }
                            else
                            {
                                mint1.Text="wait";
                            }
                            if(PubMethod.dMin.ContainsKey(data[2]+"1"))
                            {
                                mint2.Text=PubMethod.dMin[data[2]+"1"].ToString("F2");
                            }
                            else
                            {
                                mint2.Text="wait";
                            }
                            // bvs holds the voltage text per device key, the same text updateTable
                            // appends to each CSV line.
                            if(HostModel.bvs.ContainsKey(data[2]))
                            {
                                voltLabel.Text=HostModel.bvs[data[2]];
                            }
                            else
                            {
                                voltLabel.Text="wait";
                            }
                            // The grid, every chart series and count are reset before the back
                            // worker starts, so rows and points from a device opened earlier do
                            // not mix with the new one.
                            this.dgv.Rows.Clear();
                            for (int i = 0; i < chart.SeriesCount; i++)
                            {
                                chart.Series(i).Clear();
                            }
                            count = 0;
                            this.back.RunWorkerAsync();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Hover highlight for a tile's text box: both the box and its parent panel turn RGB
        /// (255,192,128). The parent is also remembered, as selPanel in group mode and as
        /// childPanel otherwise, and that is how p_MouseClick learns which tile was clicked.
        /// </summary>
        private void tb_MouseMove(object sender, MouseEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            tb.Parent.BackColor = Color.FromArgb(0xff, 0xc0, 0x80);
            if (this.childOp == 1)
            {
                this.selPanel = (Panel)tb.Parent;
            }
            else
            {
                this.childPanel = (Panel)tb.Parent;
            }
        }
        /// <summary>
        /// Sets both colours to RGB (255,128,128). selPanel and childPanel are left as they are, so
        /// they keep pointing at the last hovered tile after the mouse leaves.
        /// </summary>
        private void tb_MouseLeave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            tb.BackColor = Color.FromArgb(0xff, 0x80, 0x80);
            tb.Parent.BackColor = Color.FromArgb(0xff, 0x80, 0x80);
        }
        /// <summary>
        /// Makes sure the data folder and the user file exist before users are loaded. An empty
        /// FilePath setting is replaced with ObtaFen/RF under the user's Personal folder and saved,
        /// so later runs and the other file helpers reuse it. That default ends with a slash, and
        /// createFolder and saveLog append names to it directly.
        /// </summary>
        private void init()
        {
            string filepath = RF.Properties.Settings.Default.FilePath;
            if (string.IsNullOrEmpty(filepath))
            {
                filepath =  Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/ObtaFen/RF/";
                RF.Properties.Settings.Default.FilePath = filepath;
                RF.Properties.Settings.Default.Save();
            }
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
            // User.xml is checked under basepath, not under FilePath, and is created when absent
            // so the file is there before loadUser runs.
            if (!File.Exists(this.basepath + "User.xml"))
            {
                XmlOperating.CreateUserXML();
            }
            XmlOperating.loadUser();
        }

        /// <summary>
        /// Reorders tiles inside panel2 while startAdjust is on; otherwise the click is ignored
        /// here. Locations and child indexes are changed together so that the on-screen order and
        /// the Controls order stay in step. dPanel is then rebuilt from that order.
        /// </summary>
        private void p_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.startAdjust)
            {
                // firstLoc -1 means no tile is picked yet: the first click marks a tile red, and
                // the second click moves it to the second tile's slot.
                if (this.firstLoc == -1)
                {
                    this.p1 = (Panel)sender;
                    // firstLoc stores the picked tile's child index and oldPoint its location.
                    // While tiles shift, oldPoint carries each freed location on to the next tile.
                    this.firstLoc = this.panel2.Controls.IndexOf(this.p1);
                    this.p1.BackColor = Color.Red;
                    this.oldPoint = this.p1.Location;
                }
                else
                {
                    // On the second click, p2 marks the target slot. Tiles between the two slots
                    // shift one place toward the picked tile's old slot, each taking its
                    // neighbour's location through the oldPoint chain, and p1 ends in the target
                    // slot.
                    this.p2 = (Panel)sender;
                    this.secondLoc = this.panel2.Controls.IndexOf(this.p2);
                    // Moving toward the front. Example: with firstLoc 3 and secondLoc 1, the tiles
                    // at 1 and 2 are collected and reversed. Tile 2 takes slot 3's location and
                    // tile 1 takes slot 2's, then p1 takes slot 1's location and child index 1.
                    if (this.firstLoc > this.secondLoc)
                    {
                        List<Control> list = new List<Control>();
                        foreach (Control control in this.panel2.Controls)
                        {
                            int childIndex = this.panel2.Controls.IndexOf(control);
                            if (childIndex >= this.secondLoc && childIndex < this.firstLoc)
                            {
                                list.Add(control);
                            }
                        }
                        // Reversing makes the tile next to p1 move first, so each tile takes the
                        // location just freed by the one after it.
                        list.Reverse();
                        foreach (Control control in list)
                        {
                            Point point = control.Location;
                            control.Location = this.oldPoint;
                            // Raising each moved tile's child index by one keeps the Controls
                            // order matching the new locations.
                            this.panel2.Controls.SetChildIndex(control, this.panel2.Controls.IndexOf(control) + 1);
                            this.oldPoint = point;
                        }
                        this.p1.Location = this.oldPoint;
                        // p1 gets the target index last, after the tiles in between have each
                        // moved up by one.
                        this.panel2.Controls.SetChildIndex(this.p1, this.secondLoc);
                    }
                    else
                    {
                        // Moving toward the back, or clicking the same tile twice. Example: with
                        // firstLoc 1 and secondLoc 3, the tiles at 2 and 3 take the locations of
                        // slots 1 and 2 and drop one child index each, and p1 gets slot 3's
                        // location. With equal indexes nothing shifts and p1 returns to its own
                        // location.
                        foreach (Control control in this.panel2.Controls)
                        {
                            int childIndex = this.panel2.Controls.IndexOf(control);
                            if (childIndex <= this.secondLoc && childIndex > this.firstLoc)
                            {
                                Point point = control.Location;
                                control.Location = this.oldPoint;
                                this.oldPoint = point;
                                this.panel2.Controls.SetChildIndex(control, childIndex - 1);
                            }
                        }
                        this.p1.Location = this.oldPoint;
                        this.panel2.Controls.SetChildIndex(this.p1, this.secondLoc);
                    }
                    // The picked tile loses its red mark and gets c1 when turnCount is even, c2
                    // when it is odd.
                    if (this.turnCount % 2 == 0)
                    {
                        this.p1.BackColor = this.c1;
                    }
                    else
                    {
                        this.p1.BackColor = this.c2;
                    }
                    // Resetting firstLoc to -1 makes the next click start a new pick.
                    this.firstLoc = -1;
                    // dPanel is rebuilt from panel2's current child order, keyed by each panel's
                    // Tag. Non-panel controls, and any later panel with a Tag already present, are
                    // skipped. saveOrder stores these keys when the form closes.
                    HostModel.dPanel.Clear();
                    foreach (Control control in this.panel2.Controls)
                    {
                        if (control is Panel)
                        {
                            if (!HostModel.dPanel.ContainsKey(control.Tag.ToString()))
                            {
                                HostModel.dPanel.Add(control.Tag.ToString(), (Panel)control);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the FilePath folder exists and asks XmlOperating to create Slave.xml when
        /// that file is not in it. Any exception is logged through PubMethod.saveError and does not
        /// reach the caller.
        /// </summary>
        private void createIdName()
        {
            try
            {
                string filepath = RF.Properties.Settings.Default.FilePath;
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                string path = filepath + "/Slave.xml";
                if (!File.Exists(path))
                {
                    XmlOperating.CreateXML();
                }
            }
            catch
            {
                PubMethod.saveError("别名文件创建异常", "MainForm.createIdName");
            }
        }

        /// <summary>
        /// Loads devices and then groups. Group.xml under basepath is created first when absent, so
        /// loadGroup runs against an existing file.
        /// </summary>
        private void readAllSlave()
        {
            XmlOperating.loadDevice();
            if (!File.Exists(this.basepath + "Group.xml"))
            {
                XmlOperating.CreateGroupXML();
            }
            XmlOperating.loadGroup();
        }

        /// <summary>
        /// Rewrites IdName.txt with one "key-value" line per idName entry; for example, key 12 with
        /// name Room gives "12-Room". Nothing is written when the file does not already exist, and
        /// the writer opened with append false replaces any earlier content.
        /// </summary>
        private void saveAllSlave()
        {
            string filepath = RF.Properties.Settings.Default.FilePath;
            string filename = filepath + "IdName.txt";
            if (File.Exists(filename))
            {
                File.WriteAllText(filename, "");
                StreamWriter writer = new StreamWriter(filename, false);
                foreach (string str in HostModel.idName.Keys)
                {
                    writer.WriteLine(str + "-" + HostModel.idName[str]);
                }
                writer.Close();
            }
        }

        /// <summary>
        /// The settings dialog opens only after a successful login. The main window is restored
        /// first and handed to SetForm as both Owner and mf.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            LoginForm form = new LoginForm();
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                this.WindowState = FormWindowState.Normal;
                SetForm setForm = new SetForm();
                setForm.Owner = this;
                setForm.mf = this;
                setForm.ShowDialog();
            }
        }

        /// <summary>
        /// Write-only property: assigning a string shows it in label1.
        /// </summary>
        public string value
        {
            set
            {
                this.label1.Text = value;
            }
        }
        /// <summary>
        /// Static, so it can be called without a form instance; it only resets sum to 1.
        /// </summary>
        public static void initTab()
        {
            sum = 1;
        }

        /// <summary>
        /// Switches the form's texts to en-US through SetLanguage.SetLang, then sets the window
        /// title.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            RF.Model.SetLanguage.SetLang("en-US", this, typeof(MainFrom));
            this.Text = "ObtaFen";
        }
        /// <summary>
        /// Sends the queued commands one per tick, using setIndex as the cursor. The tick after the
        /// last command clears orderList, stops the timer, sets isTime and calls loadSlave.
        /// setIndex rises on every tick, including that last one, and is not reset here. With three
        /// commands it is 0, 1 and 2 for the sends and 4 after the finishing tick. A new run that
        /// starts with setIndex at or above the new list's count goes straight to the finishing
        /// branch.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.setIndex < HostModel.orderList.Count)
            {
                this.sendOrder(HostModel.orderList[this.setIndex]);
            }
            else
            {
                HostModel.orderList.Clear();
                this.timer1.Stop();
                this.isTime = true;
                this.loadSlave();
            }
            this.setIndex++;
        }

        /// <summary>
        /// Each click opens a new modeless CurveForm, and the curve field keeps only the latest
        /// one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.curve = new CurveForm();
            this.curve.Show();
        }
        
        private void MainFrom_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                /*窗体关闭*/
                // With users configured, closing needs a login; otherwise it needs the password
                // form. Cancelling either keeps the window open.
                if (HostModel.dicUser.Count > 0)
                {
                    LoginForm form = new LoginForm();
                    form.ShowDialog();
                    if (form.DialogResult == DialogResult.OK)
                    {
                        // The close is logged with the current user's name and id before the tile
                        // order is saved.
                        RF.Model.PubMethod.saveOperateLog(RF.Model.HostModel.cuurentUser.UserName + "(" + RF.Model.HostModel.cuurentUser.UserID + (RF.Properties.Settings.Default.language.Equals("en") ? ") Closing procedure" : ") 关闭程序"));
                        saveOrder();
                        timer4.Stop();
                        try
                        {
                            // Pending speech is cancelled before exit, and errors from the
                            // synthesizer are ignored.
                            speak.SpeakAsyncCancelAll();
                        }
                        catch
                        {
                        }
                        // Environment.Exit ends the whole process at once, so the log entry and
                        // the tile order are written before it.
                        Environment.Exit(0);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // PassForm is created with mode 1 here. Unlike the login branch, this branch
                    // writes no operation log entry.
                    PassForm p = new PassForm(1);
                    p.ShowDialog();
                    if (p.DialogResult == DialogResult.OK)
                    {
                        saveOrder();
                        timer4.Stop();
                        try
                        {
                            speak.SpeakAsyncCancelAll();
                        }
                        catch
                        {
                        }
                        Environment.Exit(0);
                    }
                    else
                    {
                        e.Cancel = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialogs or from saving is shown as a message.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Joins the dPanel keys into one string, each key followed by a comma, and stores it in
        /// the slaveOrder setting. Keys "a" and "b" give "a,b,", and an empty dPanel stores an
        /// empty string.
        /// </summary>
        private void saveOrder()
        {
            string str = "";
            foreach (string key in HostModel.dPanel.Keys)
            {
                str = str + key + ",";
            }
            Properties.Settings.Default.slaveOrder = str;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Builds FilePath + host + "/" + id + "/" and creates that folder when it is absent;
        /// ".../RF/" with host "Data" and id "12" gives ".../RF/Data/12/". FilePath is used as it
        /// stands, so without a trailing separator the host name is joined to its last folder name.
        /// If creation fails, the path is shown in a message box and still returned, and saveLog
        /// checks for the folder itself.
        /// </summary>
        private string createFolder(string host, string id)
        {
            string filepath = RF.Properties.Settings.Default.FilePath;
            string path = filepath + host + "/" + id + "/";
            DirectoryInfo folder = new DirectoryInfo(path);
            if (!folder.Exists)
            {
                try
                {
                    folder.Create();
                }
                catch
                {
                    MessageBox.Show(path);
                }
            }
            return path;
        }

        /// <summary>
        /// Appends one CSV line for the device whose id starts the line, and records in settings
        /// the host, the day and the last matched device. str must contain a comma; without one,
        /// Substring receives a length of -1 and throws.
        /// </summary>
        private void saveLog(string str, string host)
        {
            string id = "";
            // The id is the text before the first comma. Each idName key that contains it sets id
            // and defaultSlave, and the last such key wins; a key "A12" also matches id "12". If
            // no key matches, id stays empty and the file is written as "-N.csv" directly in the
            // host's folder.
            foreach (string k in HostModel.idName.Keys)
            {
                    if (k.Contains(str.Substring(0, str.IndexOf(",")).Trim()))
                    {
                        id = str.Substring(0, str.IndexOf(",")).Trim();
                        Properties.Settings.Default.defaultSlave = k;
                    }
            }
            string path = createFolder(host, id);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // This check covers a createFolder call whose folder creation failed.
            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                FileInfo[] fileinfos = dir.GetFiles();
                StreamWriter writer = null;
                // An empty folder starts with id-1.csv. Otherwise the file named after the number
                // of files in the folder is taken as current. GetFiles counts every file there, so
                // any other file in the folder changes that number, and if id-N.csv does not exist
                // the FileInfo size lookup throws.
                if (fileinfos.Length == 0)
                {
                    writer = new StreamWriter(path + id + "-1.csv", true);
                }
                else
                {
                    long size = new FileInfo(path + id + "-" + fileinfos.Length + ".csv").Length;
                    // Line count is estimated from the current file's size (id-N.csv, N the file
                    // count; the listing is not in number order) at about 35 bytes per row.
                    // Past 60000 rows (over 2,100,000 bytes) a new file numbered one higher is
                    // started. Example: 2,100,035 bytes gives 60001 rows, so with two files the
                    // next write goes to id-3.csv.
                    int l = (int)size / 35;
                    if (l > 60000)
                    {
                        writer = new StreamWriter(path + id + "-" + (fileinfos.Length + 1) + ".csv", true);
                    }
                    else
                    {
                        writer = new StreamWriter(path + id + "-" + fileinfos.Length + ".csv", true);
                    }
                }
                // The writer appends and is closed after each line, so every call reopens the
                // file.
                writer.WriteLine(str);
                writer.Close();
                writer.Dispose();
            }
            // Settings are saved on every call, with the date in the current culture's short date
            // format.
            Properties.Settings.Default.defaultHost = host;
            Properties.Settings.Default.defaultTime = DateTime.Now.ToShortDateString();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Appends one line to TieCalibLog.csv under FilePath, written with the system default
        /// encoding. When o is 0 the line is the jzsz entries joined by commas, and nothing is
        /// written when jzsz is null. Any other o writes the numbers 1 to o, e.g. o 4 gives
        /// "1,2,3,4", and a negative o writes an empty line.
        /// </summary>
        private void saveTimeLog(int o)
        {
            if (o == 0)
            {
                if (jzsz != null)
                {
                    string filepath = RF.Properties.Settings.Default.FilePath;
                    string path = filepath + "TieCalibLog.csv";
                    StreamWriter writer = new StreamWriter(path, true, Encoding.Default);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < jzsz.Length; i++)
                    {
                        if (i == jzsz.Length - 1)
                        {
                            sb.Append(jzsz[i]);
                        }
                        else
                        {
                            sb.Append(jzsz[i] + ",");
                        }
                    }
                    writer.WriteLine(sb.ToString());
                    writer.Close();
                    writer.Dispose();
                }
            }
            else
            {
                string filepath = RF.Properties.Settings.Default.FilePath;
                string path = filepath + "TieCalibLog.csv";
                StreamWriter writer = new StreamWriter(path, true, Encoding.Default);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < o; i++)
                {
                    if (i == o - 1)
                    {
                        sb.Append(i + 1);
                    }
                    else
                    {
                        sb.Append((i + 1) + ",");
                    }
                }
                writer.WriteLine(sb.ToString());
                writer.Close();
                writer.Dispose();
            }
        }

        /// <summary>
        /// All temperatures are read only while port is open; otherwise a notice in the configured
        /// language is shown.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (port.IsOpen)
            {
                readAllTemp();
            }
            else
            {
                if (Properties.Settings.Default.language.Equals("en"))
                {
                    MessageBox.Show("Please add device");
                }
                else
                {
                    MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Please add device" : "请添加设备");
                }
            }
        }
        /// <summary>
        /// Polls HostModel.refresh on each tick. Once it is set, the form and skinButton1 are
        /// enabled again, the flag and the exceptions list are cleared, isTime is set and the timer
        /// stops. Until then each tick does nothing.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (HostModel.refresh)
            {
                this.Enabled = true;
                this.skinButton1.Enabled = true;
                HostModel.refresh = false;
                HostModel.exceptions.Clear();
                this.isTime = true;
                this.timer2.Stop();
            }
        }

        /// <summary>
        /// Opens portNmae at 115200 baud with 8 data bits, leaving the other SerialPort settings at
        /// their defaults. It then writes "ReadHostName&gt;" encoded with the system default
        /// encoding. Open throws when the port cannot be opened, which skips everything after it,
        /// including storing the name in p and starting the receive thread.
        /// </summary>
        private void openPort(string portNmae)
        {
            this.com = new SerialPort();
            this.com.PortName = portNmae;
            this.com.BaudRate = 115200;
            this.com.DataBits = 8;
            this.com.Open();
            this.p = portNmae;
            if (this.com.IsOpen)
            {
                byte[] sendData = Encoding.Default.GetBytes("ReadHostName>");
                this.com.Write(sendData, 0, sendData.Length);
            }
            // A new thread running receiveData is started on each call, after the text has been
            // written.
            this.receive = new Thread(new ThreadStart(this.receiveData));
            this.receive.Start();
        }

        private void receiveData()
        {
            while (this.receiver)
            {
            }
        }
        /// <summary>
        /// Returns a count derived from idxtime: 40 minus idxtime while idxtime is below 40, and 45
        /// minus idxtime from 40 on. idxtime 10 gives "30", 42 gives "3" and 50 gives "-5".
        /// </summary>
        public string getLeastTime()
        {
            if (this.idxtime < 40)
            {
                return (40 - this.idxtime).ToString();
            }
            return (45 - this.idxtime).ToString();
        }

        /// <summary>
        /// Handles one reading for slaveName. It parses the raw text from HostModel.d, applies
        /// calibration, range and spike checks, and updates statistics, alarms and the curve store.
        /// It refreshes the device's tile and any open detail or group panels, then appends a CSV
        /// line through saveLog. Every key is copied and scanned, but only the key equal to
        /// slaveName is processed. An empty d skips everything, including the index and timer steps
        /// at the end.
        /// </summary>
        private void updateTable(string slaveName)
        {
            try
            {
                this.open = true;
                this.flush = true;
                string[] keys = new string[HostModel.d.Count];

                if (HostModel.d.Count != 0)
                {
                    // index wraps to 0 once it is past the last key position; it advances by one
                    // at the end of each processed call.
                    if (this.index > (HostModel.d.Count - 1))
                    {
                        this.index = 0;
                    }
                    int i = 0;
                    foreach (string key in HostModel.d.Keys)
                    {
                        keys[i] = key;
                        i++;
                    }
                    // valueCount counts calls per slave name, starting at 1 on the first call.
                    if (HostModel.valueCount.ContainsKey(slaveName))
                    {
                        HostModel.valueCount[slaveName]++;
                    }
                    else
                    {
                        HostModel.valueCount.Add(slaveName, 1);
                    }
                    for (int j = 0; j < keys.Length; j++)
                    {
                        if (keys[j] != null)
                        {
                            bool isBoth = true;
                            if (keys[j].Equals(slaveName))
                            {
                                string t0num = "0";
                                string t1num = "0";
                                string avgt1num = "0";
                                string mint0num = "0";
                                string maxt1num = "0";
                                string maxt0num = "0";
                                string mint1num = "0";
                                string avgt0num = "0";
                                string cout_log1 = "";
                                string cout_log2 = "";
                                string chart_log1 = "";
                                string chart_log2 = "";

                                // Exceptions while parsing, such as a raw text without '>' or a
                                // slave absent from histotyList when a value needs calibration,
                                // are logged and processing carries on. It uses whatever was set
                                // before the failure, starting from "0" for the readings and empty
                                // text for the CSV fields, and those values then reach the panels
                                // and the log.
                                try
                                {
                                    Slave slave = null;
                                    if (HostModel.histotyList.ContainsKey(keys[j]))
                                    {
                                        slave = HostModel.histotyList[keys[j]];
                                    }
                                    // Any text containing "OffLine" counts as offline; otherwise a
                                    // comma means the device reports two channels.
                                    if (!HostModel.d[keys[j]].Contains("OffLine"))
                                    {
                                        if (HostModel.d[keys[j]].IndexOf(",") != -1)
                                        {
                                            //HostModel.d[keys[j]]="Ch0:+169.6C,Ch1:+169.6C"
                                            chart_log1 = HostModel.d[keys[j]].Substring(HostModel.d[keys[j]].IndexOf(":") + 1, HostModel.d[keys[j]].IndexOf(",") - HostModel.d[keys[j]].IndexOf(":") - 1);
                                            // chart_log2 is taken from just after the first ',' up
                                            // to the first '>'. Without a '>', the computed length
                                            // is negative and Substring throws.
                                            chart_log2 = HostModel.d[keys[j]].Substring(HostModel.d[keys[j]].IndexOf(",") + 1, HostModel.d[keys[j]].IndexOf(">") - HostModel.d[keys[j]].IndexOf(",") - 1);
                                            // chart_log1="+169.6C",chart_log2="+169.6C"
                                            if ("OverFlow".Equals(chart_log1))
                                            {
                                                // An OverFlow channel becomes "Exception", its count
                                                // under key+"-0" goes up by one, and an alarm is
                                                // saved with that count over the device's
                                                // totalCount, e.g. "3/120". A key absent from
                                                // totalCount throws and is caught below.
                                                chart_log1 = "Exception";
                                                if(HostModel.excepCount.ContainsKey(keys[j]+"-0"))
                                                {
                                                    HostModel.excepCount[keys[j]+"-0"]++;
                                                }
                                                else
                                                {
                                                    HostModel.excepCount.Add(keys[j]+"-0",1);
                                                }
                                                PubMethod.saveAlarm(keys[j]+"-CH0",RF.Properties.Settings.Default.language.Equals("en") ? "Exception" : "数据异常",HostModel.excepCount[keys[j]+"-0"]+"/"+HostModel.totalCount[keys[j]]);
                                            }
                                            else
                                            {
                                                // Every "C" and "%RH" is removed from the text
                                                // before parsing, then Calib1 from the device's
                                                // history entry is added and "C" appended again. For
                                                // example, "+169.6C" with Calib1 0.5 gives "170.1C".
                                                chart_log1 = (double.Parse((chart_log1.Replace("C", "").Replace("%RH", ""))) + slave.Calib1) + "C";
                                            }
                                            if ("OverFlow".Equals(chart_log2))
                                            {
                                                // The second channel is counted and alarmed the same
                                                // way, under key+"-1" and "-CH1".
                                                chart_log2 = "Exception";
                                                if(HostModel.excepCount.ContainsKey(keys[j]+"-1"))
                                                {
                                                    HostModel.excepCount[keys[j]+"-1"]++;
                                                }
                                                else
                                                {
                                                    HostModel.excepCount.Add(keys[j]+"-1",1);
                                                }
                                                PubMethod.saveAlarm(keys[j]+"-CH1",RF.Properties.Settings.Default.language.Equals("en") ? "Exception" : "数据异常",HostModel.excepCount[keys[j]+"-1"]+"/"+HostModel.totalCount[keys[j]]);
                                            }
                                            else
                                            {
                                                // The second channel keeps its unit: a "%RH" value
                                                // stays humidity after Calib2 is added, and anything
                                                // else is treated as Celsius.
                                                if (chart_log2.Contains("%RH"))
                                                    chart_log2 = (double.Parse((chart_log2.Replace("C", "").Replace("%RH", ""))) + slave.Calib2) + "%RH";
                                                else
                                                    chart_log2 = (double.Parse((chart_log2.Replace("C", "").Replace("%RH", ""))) + slave.Calib2) + "C";
                                            }
                                        }
                                        else
                                        {
                                            //HostModel.d[keys[j]]="Ch0:169.6C>"
                                            chart_log1 = HostModel.d[keys[j]].Substring(HostModel.d[keys[j]].IndexOf(":") + 1, HostModel.d[keys[j]].IndexOf(">") - HostModel.d[keys[j]].IndexOf(":") - 1).Trim();
                                            // Single-channel text is read from ':' to '>' and
                                            // trimmed. An OverFlow here becomes "Exception"
                                            // without counting or an alarm, and isBoth false marks
                                            // the device as having one channel.
                                            if ("OverFlow".Equals(chart_log1))
                                            {
                                                chart_log1 = "Exception";
                                            }
                                            else
                                            {
                                                chart_log1 = (double.Parse((chart_log1.Replace("C", "").Replace("%RH", ""))) + slave.Calib1) + "C";
                                            }
                                            isBoth = false;
                                        }
                                    }
                                    else
                                    {
                                        //HostModel.d[keys[j]]="OffLine" or HostModel.d[keys[j]]="OffLine,OffLine"
                                        chart_log1 = "OffLine";
                                        // Offline text with a comma marks both channels offline
                                        // and keeps the device counted as two-channel.
                                        if (HostModel.d[keys[j]].IndexOf(",") != -1)
                                        {
                                            chart_log2 = "OffLine";
                                            isBoth = true;
                                        }
                                        else
                                        {
                                            isBoth = false;
                                        }
                                    }
                                    //chart_log1 三种情况 "OffLine","Exception","数据"
                                    if (chart_log1.Equals("OffLine"))
                                    {
                                        //"OffLine"
                                        t0num = chart_log1;
                                        maxt0num = chart_log1;
                                        mint0num = chart_log1;
                                        avgt0num = chart_log1;
                                        cout_log1 = "OffLine";
                                    }
                                    else if (chart_log1.Equals("Exception"))
                                    {
                                        t0num = chart_log1;
                                        maxt0num = chart_log1;
                                        mint0num = chart_log1;
                                        avgt0num = chart_log1;
                                        cout_log1 = "Exception";
                                    }
                                    else
                                    {
                                        // A reading is accepted only if, after calibration, it
                                        // lies strictly between -40 and 1023. Anything else,
                                        // including -40 itself, shows "error" in every field of
                                        // this channel.
                                        double series1 = double.Parse((chart_log1.Replace("C", "").Replace("%RH", "")));
                                        if (series1 > -40 && series1 < 1023)
                                        {
                                            
                                            // Spike filter per channel: a jump of more than 50
                                            // from the stored last value is replaced by that last
                                            // value, and the stored value is dropped so the next
                                            // reading becomes the new baseline. Example: with last
                                            // 100.0, a reading of 160.0 shows 100.0; a following
                                            // 158.0 finds no stored value, so it is kept and
                                            // stored.
                                            if(HostModel.lastData.ContainsKey(keys[j]+"-0"))
                                            {
                                                double last=HostModel.lastData[keys[j]+"-0"];
                                                if(series1-last>50||series1-last<-50)
                                                {
                                                    series1=last;
                                                    HostModel.lastData.Remove(keys[j]+"-0");
                                                }
                                                else
                                                {
                                                    HostModel.lastData[keys[j]+"-0"]=series1;
                                                }
                                            }
                                            else
                                            {
                                                HostModel.lastData.Add(keys[j]+"-0",series1);
                                            }
                                            
                                            // cout_log1 keeps the Celsius value for the CSV file;
                                            // only the display and statistics values are
                                            // converted. With unit not "C", 25.00 becomes 77.00.
                                            cout_log1 = series1.ToString("F2");
                                            if (!RF.Properties.Settings.Default.unit.Equals("C"))
                                            {
                                                series1 = (series1 * 1.80) + 32.0;
                                            }
                                            t0num = series1.ToString("F2");
                                            // Channel 0 statistics are kept under the plain key,
                                            // which is the key p_MouseClick reads from dMax and
                                            // dMin. The alarm check gets the displayed value, so
                                            // that value is in Fahrenheit when that unit is set.
                                            maxt0num = PubMethod.getMax(keys[j], series1).ToString("F2");
                                            mint0num = PubMethod.getMin(keys[j], series1).ToString("F2");
                                            avgt0num = PubMethod.getAvg(keys[j], series1).ToString("F2");
                                            this.alarmTemp(keys[j], series1);
                                        }
                                        else
                                        {
                                            cout_log1 = "error";
                                            t0num = "error";
                                            maxt0num = "error";
                                            mint0num = "error";
                                            avgt0num = "error";
                                        }
                                    }
                                    if (isBoth)
                                    {
                                        // The offline case is decided by chart_log1, because an
                                        // offline device marks both channels at once; channel 1
                                        // then copies its "OffLine" text into every field.
                                        if (chart_log1.Equals("OffLine"))
                                        {
                                            avgt1num = chart_log2;
                                            t1num = chart_log2;
                                            maxt1num = chart_log2;
                                            mint1num = chart_log2;
                                            cout_log2 = "OffLine";
                                        }
                                        else if (chart_log2.Equals("Exception"))
                                        {
                                            avgt1num = chart_log2;
                                            t1num = chart_log2;
                                            maxt1num = chart_log2;
                                            mint1num = chart_log2;
                                            cout_log2 = "Exception";
                                        }
                                        else
                                        {
                                            double series2 = double.Parse((chart_log2.Replace("C", "").Replace("%RH", "")));
                                            if (series2 > -40 && series2 < 1023)
                                            {
                                                if(HostModel.lastData.ContainsKey(keys[j]+"-1"))
                                                {
                                                    double last=HostModel.lastData[keys[j]+"-1"];
                                                    if(series2-last>50||series2-last<-50)
                                                    {
                                                        series2=last;
                                                        HostModel.lastData.Remove(keys[j]+"-1");
                                                    }
                                                    else
                                                    {
                                                        HostModel.lastData[keys[j]+"-1"]=series2;
                                                    }
                                                }
                                                else
                                                {
                                                    HostModel.lastData.Add(keys[j]+"-1",series2);
                                                }
                                                cout_log2 = series2.ToString("F2");
                                                // Humidity is never converted to Fahrenheit; only
                                                // values without "%RH" are.
                                                if (!RF.Properties.Settings.Default.unit.Equals("C") && !chart_log2.Contains("%RH"))
                                                {
                                                    series2 = (series2 * 1.80) + 32.0;
                                                }
                                                t1num = series2.ToString("F2");
                                                // Channel 1 statistics use the key with "1"
                                                // appended, and its alarm key has "-1" appended; key
                                                // "12" gives "121" and "12-1".
                                                maxt1num = PubMethod.getMax(keys[j]+"1", series2).ToString("F2");
                                                mint1num = PubMethod.getMin(keys[j]+"1", series2).ToString("F2");
                                                avgt1num = PubMethod.getAvg(keys[j]+"1", series2).ToString("F2");
                                                this.alarmTemp(keys[j]+"-1", series2);
                                            }
                                            else
                                            {
                                                cout_log2 = "error";
                                                t1num = "error";
                                                maxt1num = "error";
                                                mint1num = "error";
                                                avgt1num = "error";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A one-channel device shows "Exception" for channel 1,
                                        // and the CSV line leaves that channel out because isBoth
                                        // is false.
                                        cout_log2 = "Exception";
                                        t1num = "Exception";
                                    }
                                }
                                catch(System.Exception ex)
                                {
                                    PubMethod.saveError("数据处理错误","("+slaveName+HostModel.d[keys[j]]+")"+ex.Message);
                                }
                                // idName ends as the alias whose key equals the trimmed device
                                // key, or as the key itself when there is no match or no aliases.
                                string idName = "";
                                if (HostModel.idName.Count > 0)
                                {
                                    foreach (string key in HostModel.idName.Keys)
                                    {
                                        if (key.Equals(keys[j].Trim()))
                                        {
                                            idName = HostModel.idName[key];
                                            break;
                                        }
                                        idName = keys[j];
                                    }
                                }
                                else
                                {
                                    idName = keys[j];
                                }
                                try
                                {
                                    // Only readable values go to the curve store, as "time-value"
                                    // under key-CH0 and key-CH1, e.g. "10:15:02-25.30".
                                    // ToLongTimeString follows the current culture.
                                    string nowTime = DateTime.Now.ToLongTimeString();
                                    if (!(t0num == "Exception" || t0num == "OffLine" || t0num == "error"))
                                    {
                                        PubMethod.addTemp(keys[j] +"-CH0", nowTime + "-" + t0num);
                                    }
                                    if ((isBoth == true) && (!(t1num == "Exception" || t1num == "OffLine" || t1num == "error")))
                                    {
                                        PubMethod.addTemp(keys[j] +"-CH1", nowTime + "-" + t1num);
                                    }
                                    // isExist records the channel layout the first time a key is
                                    // seen and is not updated afterwards.
                                    if (!HostModel.isExist.ContainsKey(keys[j]))
                                    {
                                        HostModel.isExist.Add(keys[j], isBoth);
                                    }
                                }
                                catch(System.Exception ex)
                                {
                                    PubMethod.saveError("曲线更新错误","("+slaveName+")"+ex.Message);
                                }
                                string[] datas = new string[] { t0num, maxt0num, mint0num, avgt0num, t1num, maxt1num, mint1num, avgt1num };
                                // T1 and T2 are the cached display values that p_MouseClick shows
                                // when a detail view opens.
                                if (HostModel.histotyList.ContainsKey(keys[j]))
                                {
                                    HostModel.histotyList[keys[j]].T1 = t0num;
                                    HostModel.histotyList[keys[j]].T2 = t1num;
                                }
                                string voltStr = "";
                                if (HostModel.bvs.ContainsKey(keys[j]))
                                {
                                    voltStr = HostModel.bvs[keys[j]];
                                }
                                // The detail labels are refreshed only when the tile held in
                                // childPanel belongs to this device, matched on the "#key" end of
                                // its Tag.
                                if (childPanel != null)
                                {
                                    string s = childPanel.Tag.ToString();
                                    if (s.EndsWith("#" + keys[j]))
                                    {
                                        tempt1.Text = t0num;
                                        maxt1.Text = maxt0num;
                                        mint1.Text = mint0num;
                                        tempt2.Text = t1num;
                                        maxt2.Text = maxt1num;
                                        mint2.Text = mint1num;
                                        voltLabel.Text = voltStr;
                                    }
                                }

                                string con_color1 = t0num;
                                string con_color2 = t1num;
                                // showCH 1 or 2 leaves one channel out of the colouring by passing
                                // "0" in its place, so changePanelColor judges only the other
                                // channel.
                                if (RF.Properties.Settings.Default.showCH == 1)
                                {
                                    con_color2 = "0";
                                }
                                if (RF.Properties.Settings.Default.showCH == 2)
                                {
                                    con_color1 = "0";
                                }
                                changePanelColor(con_color1, con_color2, keys[j]);
                                // Group panels in dicA whose Tag ends in this key get the new
                                // values in their text boxes: those tagged T0 or h1 get channel 0,
                                // and those tagged T1 or h2 get channel 1. A Tag without exactly
                                // three '#' pieces returns from updateTable at once, skipping the
                                // CSV line, the index step and the timer restart below.
                                foreach (string s in HostModel.dicA.Keys)
                                {
                                    string[] strs = HostModel.dicA[s].Tag.ToString().Split(new char[] { '#' });
                                    if (strs.Length != 3)
                                    {
                                        return;
                                    }
                                    if (strs[2].Equals(keys[j]))
                                    {
                                        foreach (Control co in (HostModel.dicA[s]).Controls)
                                        {
                                            if (co is TextBox)
                                            {
                                                TextBox textBox = (TextBox)co;
                                                if ("T0".Equals(textBox.Tag) || "h1".Equals(textBox.Tag))
                                                {
                                                    textBox.Text = t0num;
                                                }
                                                else if ("T1".Equals(textBox.Tag) || "h2".Equals(textBox.Tag))
                                                {
                                                    textBox.Text = t1num;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The panels held in dicB get the same update under the same Tag
                                // rule.
                                foreach (string s in HostModel.dicB.Keys)
                                {
                                    string[] strs = HostModel.dicB[s].Tag.ToString().Split(new char[] { '#' });
                                    if (strs.Length != 3)
                                    {
                                        return;
                                    }
                                    if (strs[2].Equals(keys[j]))
                                    {
                                        foreach (Control co in (HostModel.dicB[s]).Controls)
                                        {
                                            if (co is TextBox)
                                            {
                                                TextBox textBox = (TextBox)co;
                                                if ("T0".Equals(textBox.Tag) || "h1".Equals(textBox.Tag))
                                                {
                                                    textBox.Text = t0num;
                                                }
                                                else if ("T1".Equals(textBox.Tag) || "h2".Equals(textBox.Tag))
                                                {
                                                    textBox.Text = t1num;
                                                }
                                            }
                                        }
                                    }
                                }
                                
                                // The CSV line is key, cTime, channel 0, the optional channel 1
                                // and the voltage text, e.g. "12,T,25.30,48.10,V" with T the cTime
                                // text and V the voltage. saveLog reads the key back from before
                                // the first comma to choose the folder and file.
                                string secondChannel = "";
                                if (isBoth)
                                {
                                    secondChannel = "," + cout_log2;
                                }
                                saveLog(keys[j] + "," + cTime + "," + cout_log1 + secondChannel + ","+voltStr, "Data");

                            }
                        }
                    }
                    // After a processed reading, index advances, timer5 is started with a 2000 ms
                    // interval and isXunHuan is set.
                    this.index++;
                    this.timer5.Start();
                    this.timer5.Interval = 2000;
                    this.isXunHuan = true;
                }
            }
            catch(System.Exception ex)
            {
                // Failures outside the inner try blocks are logged with the slave name, the
                // message and the source.
                PubMethod.saveError("更新错误","("+slaveName+")"+ex.Message+ex.Source);
            }
        }
    }
}
