/*
 * Modal password check that closes with DialogResult.OK only when the typed text equals the stored
 * system password; the cancel button closes it with Cancel.
 */
using System;
using System.Windows.Forms;
using CCWin;

namespace RF
{
    /// <summary>
    /// 系统密码验证
    /// </summary>
    public partial class PassForm : CCSkinMain
    {
        private int op;

        public PassForm(int op)
        {
            InitializeComponent();
            this.op = op;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string pwd = textBox1.Text;
            // Any language setting other than exactly "en" shows Chinese messages.
            bool en = Properties.Settings.Default.language.Equals("en");
            if (string.IsNullOrEmpty(pwd))
            {
                MessageBox.Show(en ? "Please enter the system password" : "请输入系统密码");
                return;
            }
            if (!pwd.Equals(Properties.Settings.Default.password))
            {
                MessageBox.Show(en ? "Wrong system password" : "系统密码错误");
                // A wrong entry clears the box and keeps the dialog open for another try.
                textBox1.Clear();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
