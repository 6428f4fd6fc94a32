/*
 * Adds an administrator after checking that all four fields are filled, that both passwords match
 * and that the ID is not already a key in HostModel.dicUser. It then saves the user to XML, calls
 * loadUser, refreshes the owning UserAdminForm and closes with OK.
 */
using System;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 添加管理员
    /// </summary>
    public partial class RegistForm : CCSkinMain
    {
        /// <summary>
        /// The caller must set this before the add button is clicked, since a successful save calls
        /// its showUser.
        /// </summary>
        public UserAdminForm ua;

        public RegistForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Name and ID are trimmed, but the passwords are compared and saved as typed, so
            // spaces count.
            string name = textBox1.Text.Trim();
            string uid = textBox2.Text.Trim();
            string pwd = textBox3.Text;
            bool en = Properties.Settings.Default.language.Equals("en");
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(pwd) || string.IsNullOrEmpty(textBox4.Text))
            {
                MessageBox.Show(en ? "Please fill in all fields" : "请填写完整信息");
                return;
            }
            if (!pwd.Equals(textBox4.Text))
            {
                MessageBox.Show(en ? "The passwords do not match" : "两次输入的密码不一致");
                return;
            }
            if (HostModel.dicUser.ContainsKey(uid))
            {
                MessageBox.Show(en ? "The ID already exists" : "该账号已存在");
                return;
            }
            User user = new User();
            user.UserName = name;
            user.UserID = uid;
            user.PassWord = pwd;
            XmlOperating.saveUserInXML(user);
            XmlOperating.loadUser();
            ua.showUser();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
