/*
 * Event handlers for the main form. A timer tick counts run time and, at three configured clock
 * times, unmutes every sensor and rebuilds the selected group's view. Menu and button handlers
 * open dialogs, delete a group, unbind a sensor from a slot, and reorder panels, either from the
 * saved slaveOrder setting or by sorting numerically and saving the result. A background load
 * reads a sensor's data files and hands each line to the UI thread for the curve. parseData runs
 * on the UI thread and turns incoming text messages into updates of the shared HostModel
 * dictionaries, table refreshes and spoken offline alarms.
 */
namespace RF
{
    using CCWin;
    using HslControls;
    using RF.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Speech.Synthesis;
    using System.Windows.Forms;

    /// <summary>
    /// 主Form窗体类
    /// </summary>
    public partial class MainFrom : CCSkinMain
    {
        /// <summary>
        /// 定时器事件，用于计时作业时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer6_Tick(object sender, EventArgs e)
        {
            // Each tick adds one to runTime, and the label below treats that count as seconds.
            this.runTime++;
            // Shows whole seconds below 60, whole minutes below 3600, and whole hours
            // after that; integer division truncates. For example, 125 shows "2m" and 3725 shows
            // "1h".
            if (this.runTime < 60)
            {
                // Only the exact value "en" selects English suffixes; any other language setting
                // gets the Chinese ones.
                this.label7.Text = this.runTime + (Properties.Settings.Default.language.Equals("en") ? "s" : "秒");
            }
            else if (this.runTime < 3600)
            {
                this.label7.Text = (this.runTime / 60) + (Properties.Settings.Default.language.Equals("en") ? "m" : "分");
            }
            else
            {
                this.label7.Text = (this.runTime / 3600) + (Properties.Settings.Default.language.Equals("en") ? "h" : "小时");
            }

            // Each of time2, time4 and time6 is compared with the current time formatted as
            // 24-hour "HH:mm:ss", so the reset below runs on a tick whose second PubMethod.isEqual
            // matches.
            if (PubMethod.isEqual(Properties.Settings.Default.time2, DateTime.Now.ToString("HH:mm:ss"))
                || PubMethod.isEqual(Properties.Settings.Default.time4, DateTime.Now.ToString("HH:mm:ss"))
                || PubMethod.isEqual(Properties.Settings.Default.time6, DateTime.Now.ToString("HH:mm:ss")))
            {
                // The keys are copied into a list first so the loop can write values without
                // enumerating the dictionary it is changing.
                var uuids = new List<string>();
                uuids.AddRange(HostModel.isCloseVol.Keys);
                for (int i = 0; i < uuids.Count;i++)
                {
                    // Every sensor known to isCloseVol is unmuted, whatever its earlier state.
                    HostModel.isCloseVol[uuids[i]] = false;
                }
               
                // dicA and dicB are emptied before showSlave rebuilds the selected group, the same
                // order comboBox2_SelectedIndexChanged_1 uses when switching groups.
                HostModel.dicA.Clear();
                HostModel.dicB.Clear();

                // selPanel is passed as is; if no group has been selected, showSlave gets whatever
                // selPanel currently holds.
                this.showSlave(this.selPanel);

            }
        }

        /// <summary>
        /// 帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpButton_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so the main form waits until help is closed.
            var helpForm = new HelpForm();
            helpForm.ShowDialog();
        }

        /// <summary>
        /// 图形界面下的调整位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // pictureBox2 toggles adjust mode on startFlag: when on, it asks to end; when off, it
            // asks to start.
            if (this.startFlag)
            {
                DialogResult dr;
                if (Properties.Settings.Default.language.Equals("en"))
                {
                    dr = MessageBox.Show("Adjust the position end?", "Sure", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                else
                {
                    dr = MessageBox.Show("结束调整位置？", "确定", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                if (dr == DialogResult.OK)
                {
                    // Ending resets firstLoc to -1 and secondLoc to 0, the same values used on
                    // start, so a later session begins with no stored positions.
                    this.startAdjust = false;
                    this.firstLoc = -1;
                    this.secondLoc = 0;
                    this.startFlag = false;
                }
            }
            else
            {
                DialogResult dr;

                if (Properties.Settings.Default.language.Equals("en"))
                {
                     dr = MessageBox.Show("To adjust the position?", "Sure", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                else
                {
                     dr = MessageBox.Show("开始调整位置？", "确定", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }

                if (dr == DialogResult.OK)
                {
                    this.startAdjust = true;
                    this.firstLoc = -1;
                    this.secondLoc = 0;
                    this.startFlag = true;
                    // Only starting adjust mode reorders the panels from the saved order; ending
                    // leaves the current order in place.
                    this.adjustLocate();
                }
            }
        }

        /// <summary>
        /// 图形界面下的调整位置
        /// </summary>
        private void adjustLocate()
        {
            // slaveOrder is a comma-separated key list such as "3,1,2,"; the trailing comma yields
            // an empty last element, which the loop below skips.
            string[] savedOrder = Properties.Settings.Default.slaveOrder.Split(new char[] { ',' });
            // A copy of dPanel is taken so its entries can be re-added in a new order after dPanel
            // is cleared.
            Dictionary<string, Panel> oldPanels = new Dictionary<string, Panel>();
            foreach (string key in HostModel.dPanel.Keys)
            {
                oldPanels.Add(key, HostModel.dPanel[key]);
            }
            HostModel.dPanel.Clear();
            // The reorder works by re-inserting entries after Clear, so it depends on dPanel
            // enumerating its keys in insertion order.
            foreach (string key in savedOrder)
            {
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                // Saved keys that have no panel now are dropped.
                if (oldPanels.ContainsKey(key))
                {
                    HostModel.dPanel.Add(key, oldPanels[key]);
                }
            }
            // Panels not named in the saved order are appended after the saved ones in their
            // previous relative order; for example, saved "3,1," with panels 1, 2 and 3 gives 3,
            // 1, 2.
            foreach (string key in oldPanels.Keys)
            {
                if (!HostModel.dPanel.ContainsKey(key))
                {
                    HostModel.dPanel.Add(key, oldPanels[key]);
                }
            }
            // updatePanel redraws the panels from the new dPanel order.
            this.updatePanel();
        }

        /// <summary>
        /// 排序功能
        /// </summary>
        private void inOrder()
        {
            // Every dPanel key must parse as an int; int.Parse runs before dPanel.Clear, so a
            // non-numeric key throws while dPanel is still intact.
            Dictionary<string, Panel> oldPanels = new Dictionary<string, Panel>();

            int[] numbers = new int[HostModel.dPanel.Count];
            int pos = 0;
            foreach (string key in HostModel.dPanel.Keys)
            {
                oldPanels.Add(key, HostModel.dPanel[key]);
                numbers[pos] = int.Parse(key);
                pos++;
            }
            HostModel.dPanel.Clear();
            // An exchange sort puts the numbers in ascending order; for example, [12, 3, 7]
            // becomes [3, 7, 12].
            for (int i = 0; i < numbers.Length; i++)
            {
                for (int j = i + 1; j < numbers.Length; j++)
                {
                    if (numbers[j] < numbers[i])
                    {
                        var temp = numbers[i];
                        numbers[i] = numbers[j];
                        numbers[j] = temp;
                    }
                }
            }

            var newOrder = "";
            foreach (var i in numbers) {
                // Keys are rebuilt from the parsed numbers, so each original key must already be
                // in the form int.ToString gives (for example "7", not "07") for the oldPanels
                // lookup to find it; the ContainsKey check skips numbers already added.
                if (!HostModel.dPanel.ContainsKey(i + ""))
                {
                    HostModel.dPanel.Add(i + "", oldPanels[i + ""]);
                    // newOrder ends with a comma, such as "3,7,12,", which adjustLocate's
                    // empty-key check tolerates when it reads the setting back.
                    newOrder += i + ",";
                }
            }
            // Saving the sorted order makes it the order adjustLocate restores on the next adjust
            // session.
            Properties.Settings.Default.slaveOrder = newOrder;
            Properties.Settings.Default.Save();

            this.updatePanel();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///  排序按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Sorting changes both the on-screen order and the saved slaveOrder setting.
            this.inOrder();           
        }

        /// <summary>
        ///  打开校准界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click_2(object sender, EventArgs e)
        {
            // IsCalib is set before the calibration form opens; Show is non-modal, so the main
            // form keeps running and the form is kept in calib.
            HostModel.IsCalib = true;
            this.calib = new CalibForm();
            this.calib.Show();
        }

        /// <summary>
        /// 添加按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton2_Click(object sender, EventArgs e)
        {
            // With connType 2, the ConnDevice dialog is shown modally first, and AddForm then
            // opens whatever that dialog returned.
            if (HostModel.connType == 2)
            {
                var cd = new ConnDevice();
                cd.ShowDialog();
            }
            var addf = new AddForm();
            // main gives AddForm a reference back to this form, through which it can call public
            // members such as send.
            addf.main = this;
            addf.ShowDialog();
        }

        /// <summary>
        /// 组件发送指令到从机
        /// </summary>
        /// <param name="str"></param>
        public void send(string str)
        {
           // Public wrapper so forms holding a main reference can send a command string through
           // sendOrder.
           this.sendOrder(str);
        }

        /// <summary>
        /// 用于组件经行数据展示的判断
        /// </summary>
        public void chageFirst()
        {
            // Only sets first to true; other code reads and clears it.
            this.first = true;
        }

        /// <summary>
        /// 点击图标显示管理界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking the icon rebuilds the group management view.
            this.showManager();
        }

        /// <summary>
        /// 删除分组或从机菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every exception in this handler is swallowed, so a null selPanel or childPanel, or a
            // missing slot key, ends the delete silently.
            try
            {
                // selPanel.Tag is read even when childOp is 2, so a selected group is needed in
                // both cases.
                string tag = this.selPanel.Tag.ToString();
                // With childOp 1, selPanel.Tag is a group name and the whole group is deleted;
                // with childOp 2, one slot in the current group is unbound.
                if (this.childOp == 1)
                {
                    tag = this.selPanel.Tag.ToString();
                    // The group is removed from adminPanel and isAlarm when present there, then
                    // from groupDic and the XML store, and the management view is rebuilt.
                    if (HostModel.groupDic.ContainsKey(tag))
                    {
                        if (HostModel.adminPanel.ContainsKey(tag))
                        {
                            HostModel.adminPanel.Remove(tag);
                        }
                        if (HostModel.isAlarm.ContainsKey(tag))
                        {
                            HostModel.isAlarm.Remove(tag);
                        }
                        HostModel.groupDic.Remove(tag);
                        XmlOperating.deleteGroup(tag);
                        this.showManager();
                    }
                }
                else if (this.childOp == 2)
                {
                    tag = this.childPanel.Tag.ToString();
                    // A slot panel tag has three '#'-separated parts: TAG, NUM and the bound UUID;
                    // for example "A#3#1234" gives ["A", "3", "1234"].
                    string[] tagParts = tag.Split(new char[] { '#' });

                    // Any tag that does not split into exactly three parts ends the delete.
                    if (tagParts.Length != 3)
                    {
                        return;
                    }
                    // adminName.Text holds the name of the group currently shown and is the key
                    // into groupDic.
                    if (HostModel.groupDic.ContainsKey(this.adminName.Text))
                    {
                        List<Dictionary<string, string>> slots = HostModel.groupDic[this.adminName.Text];
                        // n tracks the index of the current slot so the match can be written back
                        // by position.
                        int n = 0;
                        foreach (Dictionary<string, string> slot in slots)
                        {
                            string slotTag = slot["TAG"];
                            string slotNum = slot["NUM"];
                            string slotUuid = slot["UUID"];
                            // Only a slot whose TAG and NUM match the panel tag and that still has
                            // a UUID is unbound.
                            if (tagParts[0].Equals(slotTag) && tagParts[1].Equals(slotNum) && slotUuid != "")
                            {
                                // The UUID is cleared both in memory and in the XML store.
                                HostModel.groupDic[this.adminName.Text][n]["UUID"] = "";
                                XmlOperating.updateItem(this.adminName.Text, slotTag, slotNum, "");
                                // Panels in dicA and dicB are re-keyed to the tag without the
                                // UUID, for example "A#3#1234" becomes "A#3#"; Replace removes
                                // every occurrence of the UUID text in the tag.
                                if (HostModel.dicA.ContainsKey(tag))
                                {
                                    HostModel.dicA[tag].Tag = tag.Replace(slotUuid, "");
                                    Panel panel = HostModel.dicA[tag];
                                    HostModel.dicA.Remove(tag);
                                    HostModel.dicA.Add(tag.Replace(slotUuid, ""), panel);
                                }
                                if (HostModel.dicB.ContainsKey(tag))
                                {
                                    HostModel.dicB[tag].Tag = tag.Replace(slotUuid, "");
                                    Panel panel2 = HostModel.dicB[tag];
                                    HostModel.dicB.Remove(tag);
                                    HostModel.dicB.Add(tag.Replace(slotUuid, ""), panel2);
                                }
                                // With an empty third part, a later click on the slot's sound icon
                                // reports that no machine has been added.
                                this.childPanel.Tag = tag.Replace(slotUuid, "");
                                // Text boxes tagged T0 and T1 get the "No device" text and a light
                                // blue background; those tagged h1 and h2 get only the text.
                                foreach (Control control in this.childPanel.Controls)
                                {
                                    if (control is TextBox)
                                    {
                                        TextBox box = (TextBox)control;
                                        if ("T0".Equals(box.Tag))
                                        {
                                            box.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                                            box.BackColor = Color.FromArgb(0x80, 0xd0, 0xff);
                                        }
                                        else if ("h1".Equals(box.Tag))
                                        {
                                            box.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                                        }
                                        else if ("T1".Equals(box.Tag))
                                        {
                                            box.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                                            box.BackColor = Color.FromArgb(0x80, 0xd0, 0xff);
                                        }
                                        else if ("h2".Equals(box.Tag))
                                        {
                                            box.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                                        }
                                    }
                                }
                                // The group tile turns green only when checkAdmin finds no
                                // remaining out-of-range or unreadable sensor in the group.
                                if (!this.checkAdmin())
                                {
                                    this.selPanel.BackColor = Color.FromArgb(0x80, 0xff, 0x80);
                                }
                                // Only the first matching slot is unbound.
                                break;
                            }
                            n++;
                        }
                        // showSlave redraws the group even when no slot matched.
                        this.showSlave(this.selPanel);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检查当前从机状态
        /// </summary>
        /// <returns></returns>
        private bool checkAdmin()
        {
            // Returns true as soon as one bound sensor with a history entry has a T1 or T2 that is
            // not numeric, or that lies outside Lower to Upper (inclusive); for example, with
            // Upper 80 and Lower 10, T1 "85" gives true. An unknown group or sensors without
            // history give false.
            bool abnormal = false;
            if (HostModel.groupDic.ContainsKey(this.adminName.Text))
            {
                List<Dictionary<string, string>> slots = HostModel.groupDic[this.adminName.Text];
                foreach (Dictionary<string, string> slot in slots)
                {
                    string uuid = slot["UUID"];
                    if (!string.IsNullOrEmpty(uuid))
                    {
                        if (HostModel.histotyList.ContainsKey(uuid))
                        {
                            double up = HostModel.histotyList[uuid].Upper;
                            double low = HostModel.histotyList[uuid].Lower;
                            string t1 = HostModel.histotyList[uuid].T1;
                            string t2 = HostModel.histotyList[uuid].T2;
                            if (!(PubMethod.isDouble(t1) && PubMethod.isDouble(t2)))
                            {
                                abnormal = true;
                                break;
                            }
                            double mT = double.Parse(t1);
                            double mB = double.Parse(t2);
                            if ((((mT > up) || (mB > up)) || (mT < low)) || (mB < low))
                            {
                                abnormal = true;
                                break;
                            }
                        }
                    }
                }
            }
            return abnormal;
        }

        /// <summary>
        /// 增加分组或着从机菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only childOp 1 (new group, GroupForm mode 1) or childOp 2 (new slot, mode 3) creates
            // a form, and the code expects one of them.
            GroupForm form = null;
            if (this.childOp == 1)
            {      
                form = new GroupForm(1, "");
            }
            else if (this.childOp == 2)
            {           
                form = new GroupForm(3, "", "");
            }
            form.main = this;
            form.ShowDialog();
        }

        /// <summary>
        /// 修改菜单对象的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mode 2 edits the selected group; mode 4 edits the selected slot within the group
            // named in adminName. Any failure, including an unset form, is swallowed.
            try
            {
                string tag = this.selPanel.Tag.ToString();
                GroupForm form = null;
                if (this.childOp == 1)
                {
                    tag = this.selPanel.Tag.ToString();
                    form = new GroupForm(2, tag);
                }
                else if (this.childOp == 2)
                {
                    tag = this.childPanel.Tag.ToString();
                    form = new GroupForm(4, tag, this.adminName.Text);
                }
                form.main = this;
                form.ShowDialog();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 曲线展示菜单对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switching to curve view also resets isTable so that the next linkLabel4 click shows
            // the table.
            if (this.selPanel != null)
            {
                this.panel1.Visible = false;
                this.curvepanel.Visible = true;
                this.tablepanel.Visible = false;
                this.linkLabel4.Text = Properties.Settings.Default.language.Equals("en") ? "Table" : "表格";
                this.isTable = false;
                this.showSlave(this.selPanel);
            }
        }

        /// <summary>
        /// 读取文件为进度的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startLoad(object sender, DoWorkEventArgs e)
        {
            // Runs as the background worker's DoWork handler and loads every file in the folder
            // named after the selected slot's UUID; any exception, such as a missing folder, ends
            // the load silently.
            try
            {
                string tag = this.childPanel.Tag.ToString();
                string[] tagParts = tag.Split(new char[] { '#' });

                if (tagParts.Length != 3)
                {
                    return;
                }
                // FilePath is concatenated directly, so it must end with a separator; for example,
                // FilePath "C:/rf/" and tag "A#3#1234" give "C:/rf/Data/1234/".
                string folderPath = Properties.Settings.Default.FilePath + "Data/" + tagParts[2] + "/";

                DirectoryInfo folder = new DirectoryInfo(folderPath);
                // GetFiles makes no promise about order, so the files are read in whatever order
                // the file system returns.
                FileInfo[] files = folder.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    this.readTxt(folderPath + files[i].Name);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 读取文件内的数据
        /// </summary>
        /// <param name="path"></param>
        private void readTxt(string path)
        {
            // The curve tag is the slot tag plus "-curve", and t1 is taken once, so every line of
            // one file shares the same timestamp.
            string tag = childPanel.Tag.ToString() + "-curve";
            string t1 = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            StreamReader sr = new StreamReader(path);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                try
                {
                    // Invoke waits for the handler to finish on the UI thread. Exceptions thrown
                    // inside come back through Invoke, so a bad line is logged and skipped.
                    ReadingHandler handler = new ReadingHandler();
                    handler.form = this;
                    handler.line = line;
                    handler.t1 = t1;
                    handler.tag = tag;
                    // The worker blocks on each Invoke, so lines are shown one at a time and in
                    // file order.
                    base.Invoke(new EventHandler(handler.ShowReading));
                }
                catch
                {
                    PubMethod.saveError("文件读取异常", "CurveForm.readTxt");
                }
                finally
                {
                    // A full collection is forced after every line, whether or not it was read
                    // successfully.
                    GC.Collect();
                }

            }
            // The reader is closed only after the loop finishes normally.
            sr.Close();
        }

        /// <summary>
        /// 曲线展示加载时的结尾作业
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void end(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                // Runs when the worker completes; any exception from CancelAsync, such as when the
                // worker does not support cancellation, is ignored.
                this.back.CancelAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 展示表格功能菜单事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // isTable decides which of the curve and table panels is visible, and the link text
            // always names the view it will switch to.
            if (!this.isTable)
            {
                this.curvepanel.Visible = false;
                this.tablepanel.Visible = true;
                this.linkLabel4.Text = Properties.Settings.Default.language.Equals("en") ? "Curve" : "曲线";
                this.isTable = true;
            }
            else
            {
                this.curvepanel.Visible = true;
                this.tablepanel.Visible = false;
                this.linkLabel4.Text = Properties.Settings.Default.language.Equals("en") ? "Table" : "表格";
                this.isTable = false;
            }
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// 选中传感器面板查看其温度回弹数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox2_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem makes ToString throw, which the catch below ignores.
                string adminName = this.comboBox2.SelectedItem.ToString();
                if (string.IsNullOrEmpty(adminName))
                {
                    return;
                }
                if (HostModel.adminPanel.ContainsKey(adminName))
                {
                   // Both panel dictionaries are cleared before selPanel changes, so showSlave
                   // builds the new group's panels from scratch.
                   HostModel.dicA.Clear();
                    HostModel.dicB.Clear();
                    this.selPanel = HostModel.adminPanel[adminName];
                   this.showSlave(this.selPanel);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 系统管理按钮(密码验证和用户管理界面)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton5_Click(object sender, EventArgs e)
        {
            // PassForm mode 1 checks a password; user management opens only when that dialog
            // returns OK.
            var pf = new PassForm(1);
            pf.ShowDialog();
            if (pf.DialogResult == DialogResult.OK)
            {
                UserAdminForm uf = new UserAdminForm();
                uf.ShowDialog();
            }
        }

        /// <summary>
        /// 日志审计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton6_Click(object sender, EventArgs e)
        {
            // The operation log form opens modally.
            OperateLogForm uf = new OperateLogForm();
            uf.ShowDialog();
        }

        /// <summary>
        /// 团队机构管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton7_Click(object sender, EventArgs e)
        {
            // Team management opens modally.
            var tf = new TeamForm();
            tf.ShowDialog();
        }

        /// <summary>
        /// 备份取消报警
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            // The icon's Tag uses the same TAG#NUM#UUID form as the slot panels; a tag with fewer
            // than three parts returns silently.
            PictureBox pic = (PictureBox)sender;
            string tag = pic.Tag + "";

            string[] tagParts = tag.Split(new char[] { '#' });
            string uuid = "";
            if (tagParts.Length > 2)
            {
                // An empty third part means the slot has no bound sensor, so the user is asked to
                // add one first.
                if (string.IsNullOrEmpty(tagParts[2]))
                {
                    MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Please add the machine first" : "请先添加从机");
                    return;
                }
                uuid = tagParts[2];
            }
            else
            {
                return;
            }
            // A login is required for every mute or unmute, and the logged-in user is named in the
            // operation log.
            LoginForm lf = new LoginForm();
            lf.ShowDialog();
            if (lf.DialogResult == DialogResult.OK)
            {

                // A UUID not in isCloseVol counts as unmuted, so the first click on it mutes it.
                var isMuted = false;
                if(HostModel.isCloseVol.ContainsKey(uuid))
                {
                    isMuted = HostModel.isCloseVol[uuid];
                }
                if (isMuted)
                {
                    // The log line joins "user name(user ID)", the group name, the group word, and
                    // TAG and NUM with no separator.
                    PubMethod.saveOperateLog(HostModel.cuurentUser.UserName + "(" + HostModel.cuurentUser.UserID + ") "
                        + this.adminName.Text + (Properties.Settings.Default.language.Equals("en") ? " group " : "组")
                        + tagParts[0] + tagParts[1] + (Properties.Settings.Default.language.Equals("en") ? " open sound alarm " : "开启声音报警"));
                    // Image.FromFile with a relative name resolves against the process's current
                    // working directory.
                    pic.Image = Image.FromFile("vol.png");                   
                    HostModel.isCloseVol[uuid] = false;
                }
                else
                {
                    PubMethod.saveOperateLog(HostModel.cuurentUser.UserName + "(" + HostModel.cuurentUser.UserID + ") "
                        + this.adminName.Text + (Properties.Settings.Default.language.Equals("en") ? " group " : "组")
                        + tagParts[0] + tagParts[1] + (Properties.Settings.Default.language.Equals("en") ? " close sound alarm " : "关闭声音报警"));
                    pic.Image = Image.FromFile("novol.png");
                    // The indexer adds the UUID when it is missing, so muting also registers the
                    // sensor in isCloseVol.
                    HostModel.isCloseVol[uuid] = true;
                    try
                    {
                        // Cancelling and pausing stops all queued speech, not just this sensor's;
                        // parseData calls Resume before it speaks the next unmuted alarm.
                        this.speak.SpeakAsyncCancelAll();
                        this.speak.Pause();
                        this.isXunHuan = false;
                    } catch
                    {

                    }

                }
               

            }
        }

        /// <summary>
        /// 断开连接事件，断开与从机的通讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton8_Click(object sender, EventArgs e)
        {
            // Same sequence as adding: with connType 2, ConnDevice is shown first, then DelForm
            // with a back reference.
            if (HostModel.connType == 2)
            {
                var cd = new ConnDevice();
                cd.ShowDialog();
            }
            var delf = new DelForm();
            delf.main = this;
            delf.ShowDialog();
        }

        /// <summary>
        /// 连接按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton9_Click(object sender, EventArgs e)
        {
            // The connection form is kept in cf and given a back reference before it opens
            // modally.
            cf = new ConnForm();
            cf.main = this;
            cf.ShowDialog();
        }

        /// <summary>
        /// 数据中心按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinButton10_Click(object sender, EventArgs e)
        {
            // Only shows panel11; no handler here hides it again.
            this.panel11.Visible = true;
        }

        private void userCurve1_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 根据传感器名称显示传感器的曲线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection makes ToString throw here, and this handler has no catch.
            string name = this.comboBox3.SelectedItem.ToString();
            Console.WriteLine(name);
            // "ALL" shows every curve; any other name leaves only that curve visible. For example,
            // with curves s1 and s2, choosing s2 hides s1 and shows s2, and a name not in the list
            // hides them all.
            foreach (string curveName in HostModel.curveNameList)
            {
                if (name.Equals("ALL"))
                {
                    this.hslCurve1.SetCurveVisible(curveName, true);
                }
                else
                {
                    if (!curveName.Equals(name))
                    {
                        this.hslCurve1.SetCurveVisible(curveName, false);
                    }
                    else
                    {
                        this.hslCurve1.SetCurveVisible(name, true);
                    }
                }
            }
        }

        /// <summary>
        /// 数据接收事件
        /// </summary>
        /// <param name="ob"></param>
        private void parseData(object ob)
        {
            // The whole body runs on the UI thread through Invoke, so its HostModel updates do not
            // run at the same time as other UI handlers, and the caller waits until it finishes.
            this.Invoke(new EventHandler(delegate
            {
                this.Listening = false;
                str = ob.ToString();
                label2.Text = str;


                // The raw text is shown in label2 first; messages that contain "Error" or "OK"
                // anywhere are then ignored.
                if (!str.Contains("Error") && !str.Contains("OK"))
                {
                    if (str.Contains("TEMP"))
                    {
                        // isDes is cleared on the first TEMP message of a round and set again
                        // below once every slave has answered.
                        if (this.isDes)
                        {
                            this.isDes = false;

                        }
                        try
                        {
                            // Worked parse of "TEMP-101:[23.5,24.1]>ab": the tag is the text
                            // between the first '-' and the first ':', "101"; temps runs from
                            // after ':' through '>' with brackets removed, "23.5,24.1>"; ipStr is
                            // everything after '>', "ab".
                            string tag = str.Substring(str.IndexOf("-") + 1, str.IndexOf(":") - str.IndexOf("-") - 1); ;
                            // Messages whose tag is 21845 are skipped here and in the OffLine
                            // branch.
                            if (!("21845".Equals(tag)))
                            {
                                this.changeIdx = 0;
                                string temps = str.Substring(str.IndexOf(":") + 1, str.IndexOf(">") - str.IndexOf(":")).Replace("[", "").Replace("]", "");
                                string ipStr = str.Substring(str.IndexOf(">") + 1, str.Length - str.IndexOf(">") - 1);

                                // totalCount counts every processed message per tag, whether it is
                                // a TEMP or an OffLine report.
                                if (HostModel.totalCount.ContainsKey(tag))
                                {
                                    HostModel.totalCount[tag] = HostModel.totalCount[tag] + 1;
                                }
                                else
                                {
                                    HostModel.totalCount.Add(tag, 1);
                                }

                                string temp1 = "";
                                string temp2 = "";
                                // temps is split at its first comma; a single value leaves temp2
                                // empty.
                                if (temps.Contains(","))
                                {
                                    temp1 = temps.Substring(0, temps.IndexOf(",")).Replace("[", "").Replace("]", "");
                                    temp2 = temps.Substring(temps.IndexOf(",") + 1).Replace("[", "").Replace("]", "");
                                }
                                else
                                {
                                    temp1 = temps;
                                }
                                // An overflow means both values contain "OverFlow", or there is
                                // one value and it contains "OverFlow"; && binds tighter than ||.
                                if (temp1.Contains("OverFlow") && temp2.Contains("OverFlow")
                                    || (temp1.Contains("OverFlow") && string.IsNullOrEmpty(temp2)))
                                {
                                    // Consecutive overflows are counted in firstExcp: the first
                                    // stores 1 and keeps the earlier shown value (seeded from
                                    // readLastLine when absent), the second and third raise it to
                                    // 2 and 3, and only the fourth and later overwrite d with the
                                    // overflow text.
                                    if (HostModel.firstExcp.ContainsKey(tag))
                                    {
                                        if (HostModel.firstExcp[tag] > 2)
                                        {
                                            if (HostModel.d.ContainsKey(tag))
                                            {
                                                HostModel.d[tag] = temps;
                                            }
                                            else
                                            {
                                                HostModel.d.Add(tag, temps);
                                            }
                                        }
                                        else
                                        {
                                            HostModel.firstExcp[tag] = HostModel.firstExcp[tag] + 1;
                                        }
                                    }
                                    else
                                    {
                                        HostModel.firstExcp.Add(tag, 1);
                                        if (!HostModel.d.ContainsKey(tag))
                                        {
                                            HostModel.d.Add(tag, this.readLastLine("Data", tag));
                                        }
                                    }
                                }
                                else
                                {
                                    // Any good reading clears the overflow count and stores the
                                    // new values at once.
                                    if (HostModel.firstExcp.ContainsKey(tag))
                                    {
                                        HostModel.firstExcp.Remove(tag);
                                    }
                                    if (HostModel.d.ContainsKey(tag))
                                    {
                                        HostModel.d[tag] = temps;
                                    }
                                    else
                                    {
                                        HostModel.d.Add(tag, temps);
                                    }
                                }

                                // A TEMP message resets the consecutive-offline count for a tag
                                // that already has one.
                                if (HostModel.dataPass.ContainsKey(tag))
                                {
                                    HostModel.dataPass[tag] = 0;
                                }

                                // TickCount records when the last reading arrived, in
                                // milliseconds.
                                this.currentTime = Environment.TickCount;
                                this.updateTable(tag, ipStr);
                                Console.WriteLine(tag);
                                Console.WriteLine(ipStr);
                                // tidx counts answers in the current round; once it equals
                                // slaveCount, the round ends with isTime false, isDes true and the
                                // count back at 0. A non-numeric slaveCount makes int.Parse throw
                                // into the catch below.
                                this.tidx++;
                                if (this.tidx == int.Parse(this.slaveCount))
                                {
                                    this.isTime = false;
                                    this.isDes = true;
                                    this.tidx = 0;
                                }
                            }
                        }
                        catch
                        {
                            PubMethod.saveError("温度数据接收异常", "MainForm.port_DataReceived" + str);
                        }
                    }
                    else if (str.Contains("BV-"))
                    {
                        // Worked parse of "BV-101: 3.6V": the tag is "101" and bv is the trimmed
                        // text between ':' and the last 'V', "3.6". This branch has no try, so an
                        // exception from a malformed message leaves through Invoke to parseData's
                        // caller.
                        var tag = str.Substring(str.IndexOf("-") + 1, str.IndexOf(":") - str.IndexOf("-") - 1);
                        var bv = str.Substring(str.IndexOf(":") + 1, str.LastIndexOf("V") - str.IndexOf(":") - 1).Trim();
                        if (HostModel.bvs.ContainsKey(tag))
                        {
                            HostModel.bvs[tag] = bv;
                        }
                        else
                        {
                            HostModel.bvs.Add(tag, bv);
                        }
                    }
                    else if (str.Contains("OffLine") && !str.Contains("Slave"))
                    {
                        try
                        {
                            
                            // The tag is the text before the first space; for "101 OffLine" it is
                            // "101", and the rest, "OffLine", becomes reading. Without a space,
                            // Substring throws into the catch below.
                            string tag = str.Substring(0, str.IndexOf(" ")).Trim();

                            if (!"21845".Equals(tag))
                            {
                                string reading = str.Substring(str.IndexOf(" ") + 1).Trim();

                                // idName supplies a display name for the tag; an unknown tag is
                                // spoken as itself.
                                string name = "";
                                if (HostModel.idName.ContainsKey(tag))
                                {
                                    name = HostModel.idName[tag];
                                }
                                else
                                {
                                    name = tag;
                                }
                                // dataPass counts consecutive offline reports: the first stores 1,
                                // the second and third raise it to 2 and 3, and from the fourth on
                                // the alarm fires on every report, because the alarm path does not
                                // increase it and only a TEMP message resets it.
                                if (HostModel.dataPass.ContainsKey(tag))
                                {
                                    if (HostModel.dataPass[tag] > 2)
                                    {
                                        this.changeIdx++;
                                        try
                                        {
                                            string spokenName = "";
                                            // Each group in adminPanel that has this sensor's UUID
                                            // is marked as alarming only once. After that,
                                            // spokenName stays empty for that group, so the
                                            // fallback name below is used and the alarm is spoken
                                            // again on every further offline report unless the
                                            // sensor is muted.
                                            foreach (string groupName in HostModel.adminPanel.Keys)
                                            {
                                                if (HostModel.groupDic.ContainsKey(groupName))
                                                {
                                                    List<Dictionary<string, string>> slots = HostModel.groupDic[groupName];
                                                    foreach (Dictionary<string, string> slot in slots)
                                                    {
                                                        string uuid = slot["UUID"];
                                                        if (uuid.Equals(tag))
                                                        {
                                                            // A group missing from isAlarm makes the indexer
                                                            // throw, and the catch below then skips the speech
                                                            // for this report.
                                                            if (!HostModel.isAlarm[groupName])
                                                            {
                                                                // A slot TAG is split before its last character; for
                                                                // example, group "G1", TAG "AB" and NUM "2" in
                                                                // English give "G1A group B2".
                                                                spokenName = (spokenName + groupName + slot["TAG"].Substring(0, slot["TAG"].Length - 1)
                                                                    + (Properties.Settings.Default.language.Equals("en") ? " group " : "组")
                                                                    + slot["TAG"].Substring(slot["TAG"].Length - 1, 1) + slot["NUM"]);
                                                                // The group tile turns red and stays marked in
                                                                // isAlarm until the group is rebuilt or deleted.
                                                                HostModel.adminPanel[groupName].BackColor = Color.FromArgb(255, 0x33, 0x66);
                                                                HostModel.isAlarm[groupName] = true;
                                                                break;
                                                            }
                                                            // Only the first slot in each group that holds this
                                                            // UUID is considered.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (string.IsNullOrEmpty(spokenName))
                                            {
                                                spokenName = name;
                                            }

                                            // A tag not in isCloseVol counts as unmuted.
                                            bool isMuted = false;
                                            if (HostModel.isCloseVol.ContainsKey(tag))
                                            {
                                                isMuted = HostModel.isCloseVol[tag];
                                            }
                                            if (!isMuted)
                                            {
                                                // Resume undoes the Pause done when a sensor is
                                                // muted; the same text is appended to contentStr
                                                // with no separator between alarms.
                                                this.speak.Resume();
                                                if (Properties.Settings.Default.language.Equals("en"))
                                                {
                                                    this.speak.SpeakAsync(spokenName + "is offline");
                                                    this.contentStr.Append(spokenName + "is offline");
                                                }
                                                else
                                                {
                                                    this.speak.SpeakAsync(spokenName + "从机掉线");
                                                    this.contentStr.Append(spokenName + "从机掉线");
                                                }
                                            }
                                        }
                                        catch { }
                                        // Once the alarm fires, the shown value becomes the text
                                        // after the tag in the offline message.
                                        if (HostModel.d.ContainsKey(tag))
                                        {
                                            HostModel.d[tag] = reading;
                                        }else
                                        {
                                            HostModel.d.Add(tag, reading);
                                        }
                                        // valueCount goes down by one for each alarmed offline
                                        // report and starts at -1 for a new tag.
                                        if (HostModel.valueCount.ContainsKey(tag))
                                        {
                                            HostModel.valueCount[tag]--;
                                        }
                                        else
                                        {
                                            HostModel.valueCount.Add(tag, -1);
                                        }
                                    }
                                    else
                                    {
                                        HostModel.dataPass[tag]++;
                                    }
                                }
                                else
                                {
                                    HostModel.dataPass.Add(tag, 1);
                                    if (HostModel.d.ContainsKey(tag))
                                    {
                                       
                                    }
                                    else
                                    {
                                        // The first offline report seeds the shown value with
                                        // readLastLine, passing label1's text as the first
                                        // argument where the TEMP branch passes "Data"; an
                                        // existing value is kept.
                                        HostModel.d.Add(tag, this.readLastLine(label1.Text, tag));
                                    }
                                }

                                if (HostModel.totalCount.ContainsKey(tag))
                                {
                                    HostModel.totalCount[tag] = HostModel.totalCount[tag] + 1;
                                }
                                else
                                {
                                    HostModel.totalCount.Add(tag, 1);
                                }

                                // An offline report counts as an answer for ending the round, the
                                // same as a temperature.
                                this.tidx++;
                                if (this.tidx == int.Parse(this.slaveCount))
                                {
                                    this.isTime = false;
                                    this.isDes = true;
                                    this.tidx = 0;
                                }
                                // This updateTable call passes only the tag, with no address text
                                // as in the TEMP branch.
                                this.updateTable(tag);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures in the offline branch are logged with the raw message
                            // appended to the source name.
                            PubMethod.saveError("从机掉线异常", "MainForm.port_DataReceived" + str);
                        }

                    }
                }
            }));
        }
    }
}
