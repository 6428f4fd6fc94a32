/*
 * Checks the typed ID and password against HostModel's user dictionary; on a match, it stores that
 * user as current and closes with DialogResult.OK, while the designer's cancel button closes with
 * Cancel.
 */
using System;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 管理员登录
    /// </summary>
    public partial class LoginForm : CCSkinMain
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string uid = textBox1.Text.Trim();
            string pwd = textBox2.Text;
            bool en = Properties.Settings.Default.language.Equals("en");
            if (string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(pwd))
            {
                MessageBox.Show(en ? "Please enter the ID and password" : "请输入账号和密码");
                return;
            }
            // An unknown ID and a wrong password get the same message. The password is compared
            // untrimmed and case-sensitively.
            if (!HostModel.dicUser.ContainsKey(uid) || !HostModel.dicUser[uid].PassWord.Equals(pwd))
            {
                MessageBox.Show(en ? "Wrong ID or password" : "账号或密码错误");
                textBox2.Clear();
                return;
            }
            HostModel.cuurentUser = HostModel.dicUser[uid];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
