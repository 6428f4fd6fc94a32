/*
 * One dialog serving four operations chosen by op: 1 adds a room, 2 renames one, 3 adds empty
 * cabinet slots to a room, 4 binds a sensor to the slot named "TAG#NUM". The constructor sets the
 * title and label and, for op 4, swaps the text box for a sensor list. button1_Click validates the
 * input, writes the change through XmlOperating, mirrors it in the HostModel dictionaries and
 * redraws through main, so main must be set before the click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 机房与机柜位：新增机房、修改机房名、设置机柜位数量、绑定传感器
    /// </summary>
    public partial class GroupForm : CCSkinMain
    {
        public MainFrom main;
        private int op;
        private string name;
        private string room;
        /// <summary>
        /// For op 4, the keys of HostModel.histotyList in the same order as the combo box items, so
        /// SelectedIndex maps back to the sensor key.
        /// </summary>
        private List<string> uuids = new List<string>();

        /// <summary>
        /// Used where no room is given; room stays empty, and for op 3 an empty room falls back to
        /// the selected panel's Tag.
        /// </summary>
        public GroupForm(int op, string name)
            : this(op, name, "")
        {
        }

        public GroupForm(int op, string name, string room)
        {
            InitializeComponent();
            this.op = op;
            this.name = name;
            this.room = room;
            bool en = Properties.Settings.Default.language.Equals("en");
            if (op == 1)
            {
                this.Text = en ? "Add room" : "新增机房";
                label1.Text = en ? "Room name:" : "机房名称：";
            }
            else if (op == 2)
            {
                this.Text = en ? "Rename room" : "修改机房";
                label1.Text = en ? "Room name:" : "机房名称：";
                textBox1.Text = name;
            }
            else if (op == 3)
            {
                this.Text = en ? "Cabinet slots" : "机柜位";
                label1.Text = en ? "Slots:" : "机柜位数量：";
            }
            else if (op == 4)
            {
                this.Text = en ? "Bind sensor" : "绑定传感器";
                label1.Text = en ? "Sensor:" : "传感器：";
                textBox1.Visible = false;
                comboBox1.Visible = true;
                foreach (KeyValuePair<string, Slave> slave in HostModel.histotyList)
                {
                    uuids.Add(slave.Key);
                    comboBox1.Items.Add(string.IsNullOrEmpty(slave.Value.NickName) ? slave.Key : slave.Key + "(" + slave.Value.NickName + ")");
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            bool en = Properties.Settings.Default.language.Equals("en");
            string text = textBox1.Text.Trim();
            if (op == 1 || op == 2)
            {
                if (string.IsNullOrEmpty(text))
                {
                    MessageBox.Show(en ? "Please enter the room name" : "请输入机房名称");
                    return;
                }
                // For op 2 this also rejects an unchanged name, since the old name is still a key.
                if (HostModel.groupDic.ContainsKey(text))
                {
                    MessageBox.Show(en ? "The room already exists" : "该机房已存在");
                    return;
                }
                if (op == 1)
                {
                    XmlOperating.saveGroupInXML(text);
                    HostModel.groupDic.Add(text, new List<Dictionary<string, string>>());
                    // A panel and alarm flag are created only when admin panels already exist;
                    // otherwise the new room gets just its XML entry and an empty slot list.
                    if (HostModel.adminPanel.Count > 0)
                    {
                        HostModel.adminPanel.Add(text, main.addAdminPanel(text));
                        HostModel.isAlarm.Add(text, false);
                    }
                }
                else
                {
                    XmlOperating.updateGroup(name, text);
                    // The existing slot list is moved under the new key, while the panel is
                    // rebuilt for the new name and its alarm flag reset to false.
                    List<Dictionary<string, string>> list = HostModel.groupDic[name];
                    HostModel.groupDic.Remove(name);
                    HostModel.groupDic.Add(text, list);
                    HostModel.adminPanel.Remove(name);
                    HostModel.adminPanel.Add(text, main.addAdminPanel(text));
                    HostModel.isAlarm.Remove(name);
                    HostModel.isAlarm.Add(text, false);
                }
                main.showManager();
            }
            else if (op == 3)
            {
                // Only text that PubMethod.isInteger accepts and that parses to 1 or more passes;
                // 0 is refused.
                if (!PubMethod.isInteger(text) || int.Parse(text) < 1)
                {
                    MessageBox.Show(en ? "Please enter a whole number above 0" : "请输入大于0的整数");
                    return;
                }
                if (string.IsNullOrEmpty(room))
                {
                    room = main.selPanel.Tag.ToString();
                }
                XmlOperating.addNullItem(room, int.Parse(text));
                showRoom();
            }
            else if (op == 4)
            {
                if (comboBox1.SelectedIndex < 0)
                {
                    MessageBox.Show(en ? "Please select a sensor" : "请选择传感器");
                    return;
                }
                string uuid = uuids[comboBox1.SelectedIndex];
                // name is split on '#', so "A#3" gives tag "A" and number "3"; the XML item and
                // the first in-memory slot with that TAG and NUM both get the uuid.
                string[] slot = name.Split('#');
                XmlOperating.updateItem(room, slot[0], slot[1], uuid);
                foreach (Dictionary<string, string> item in HostModel.groupDic[room])
                {
                    if (item["TAG"].Equals(slot[0]) && item["NUM"].Equals(slot[1]))
                    {
                        item["UUID"] = uuid;
                        break;
                    }
                }
                showRoom();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Redraws the room after a slot change: clears HostModel.dicA and dicB, makes the room's
        /// panel main.selPanel and passes it to showSlave; adminPanel must already hold room, or
        /// the lookup throws KeyNotFoundException.
        /// </summary>
        private void showRoom()
        {
            HostModel.dicA.Clear();
            HostModel.dicB.Clear();
            main.selPanel = HostModel.adminPanel[room];
            main.showSlave(main.selPanel);
        }
    }
}
