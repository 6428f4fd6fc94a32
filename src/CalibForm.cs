/*
 * Edits the name, limits and calibration values of sensors held in HostModel.histotyList, and
 * saves one sensor at a time through XmlOperating.updateDevice. The combo box and the keys list
 * are filled together on Load, so a combo index maps straight to a dictionary key. addCount
 * appends lines to the read-only log box, and closing the form clears HostModel.IsCalib.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 传感器校准
    /// </summary>
    public partial class CalibForm : CCSkinMain
    {
        /// <summary>
        /// Runs parallel to comboBox1.Items: entry i is the histotyList key of combo item i.
        /// </summary>
        private List<string> keys = new List<string>();

        public CalibForm()
        {
            InitializeComponent();
        }

        private void CalibForm_Load(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, Slave> item in HostModel.histotyList)
            {
                keys.Add(item.Key);
                comboBox1.Items.Add(item.Value.Id + " " + item.Value.NickName);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Slave slave = HostModel.histotyList[keys[comboBox1.SelectedIndex]];
            textBox1.Text = slave.NickName;
            textBox2.Text = slave.Upper + "";
            textBox3.Text = slave.Lower + "";
            textBox4.Text = slave.Calib1 + "";
            textBox5.Text = slave.Calib2 + "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            bool en = Properties.Settings.Default.language.Equals("en");
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show(en ? "Please select a sensor" : "请选择传感器");
                return;
            }
            double upper, lower;
            int calib1, calib2;
            // The limits accept decimals such as "12.5", while the offsets must parse as int, so
            // "3.0" is rejected. Parsing follows the current culture.
            if (!double.TryParse(textBox2.Text.Trim(), out upper) || !double.TryParse(textBox3.Text.Trim(), out lower)
                || !int.TryParse(textBox4.Text.Trim(), out calib1) || !int.TryParse(textBox5.Text.Trim(), out calib2))
            {
                MessageBox.Show(en ? "The limits must be numbers and the offsets whole numbers" : "上下限必须是数字，校准值必须是整数");
                return;
            }
            // The Slave is changed in memory before saving, so it keeps the new values even when
            // updateDevice returns false.
            Slave slave = HostModel.histotyList[keys[comboBox1.SelectedIndex]];
            slave.NickName = textBox1.Text.Trim();
            slave.Upper = upper;
            slave.Lower = lower;
            slave.Calib1 = calib1;
            slave.Calib2 = calib2;
            if (XmlOperating.updateDevice(slave))
            {
                MessageBox.Show(en ? "Saved" : "保存成功");
            }
            else
            {
                MessageBox.Show(en ? "Save failed" : "保存失败");
            }
        }

        public void addCount(string line)
        {
            textBox6.AppendText(line + Environment.NewLine);
        }

        private void CalibForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            HostModel.IsCalib = false;
        }
    }
}
