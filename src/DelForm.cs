/*
 * Lists the sensors in HostModel.dSlave and, on confirm, sends a delete command for the chosen one
 * through main and lowers the sensor count by one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 从接收主机删除传感器
    /// </summary>
    public partial class DelForm : CCSkinMain
    {
        public MainFrom main;

        /// <summary>
        /// Sensor numbers in the same order as the combo box items, so SelectedIndex picks the
        /// matching number.
        /// </summary>
        private List<string> numbers = new List<string>();

        public DelForm()
        {
            InitializeComponent();
            foreach (string info in HostModel.dSlave.Values)
            {
                string[] parts = info.Split(',');
                numbers.Add(parts[0]);
                comboBox1.Items.Add(parts[0] + " - " + parts[1]);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Please select a sensor" : "请选择传感器");
                return;
            }
            // main must be set by the caller before this click.
            main.send("DelSlaveByNO:" + numbers[comboBox1.SelectedIndex] + ">");
            main.subSlaveCount(1);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
