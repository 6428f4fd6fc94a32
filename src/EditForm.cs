/*
 * Lets the administrator named by uid set a new password: both entries must be non-empty and
 * identical, then the user record is updated and the user list reloaded.
 */
using System;
using System.Windows.Forms;
using CCWin;

namespace RF
{
    /// <summary>
    /// 修改管理员密码
    /// </summary>
    public partial class EditForm : CCSkinMain
    {
        private string uid;

        public EditForm(string uid)
        {
            InitializeComponent();
            this.uid = uid;
            label2.Text = uid;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string pwd = textBox1.Text;
            bool en = Properties.Settings.Default.language.Equals("en");
            if (string.IsNullOrEmpty(pwd) || string.IsNullOrEmpty(textBox2.Text))
            {
                MessageBox.Show(en ? "Please enter the new password twice" : "请输入两次新密码");
                return;
            }
            // The entries are compared exactly, without trimming, so spaces count as part of the
            // password.
            if (!pwd.Equals(textBox2.Text))
            {
                MessageBox.Show(en ? "The passwords do not match" : "两次输入的密码不一致");
                return;
            }
            User user = new User();
            user.UserID = uid;
            user.PassWord = pwd;
            XmlOperating.updateUser(user);
            // Reloads the user list right after updateUser, so later reads use the changed record.
            XmlOperating.loadUser();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
