/*
 * Collects a sensor number and UUID, checks both, and sends them to the host as one command
 * through the MainFrom held in main. The dialog closes with OK only after that send.
 */
using System;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 按编号和UUID添加传感器
    /// </summary>
    public partial class AddForm : CCSkinMain
    {
        /// <summary>
        /// Must be set before button1 is clicked, because the click handler calls main.send.
        /// </summary>
        public MainFrom main;

        public AddForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string number = textBox1.Text.Trim();
            string uuid = textBox2.Text.Trim();
            bool en = Properties.Settings.Default.language.Equals("en");
            if (string.IsNullOrEmpty(number) || string.IsNullOrEmpty(uuid))
            {
                MessageBox.Show(en ? "Please enter the sensor number and UUID" : "请输入传感器编号和UUID");
                return;
            }
            if (!PubMethod.isInteger(number))
            {
                MessageBox.Show(en ? "The sensor number must be a whole number" : "传感器编号必须是整数");
                return;
            }
            // For number "12" and UUID "A1", the command sent is "AddSlaveByNO:12,A1>".
            main.send("AddSlaveByNO:" + number + "," + uuid + ">");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
