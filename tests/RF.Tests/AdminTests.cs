/*
 * Exercises administrator accounts through the real forms. The constructor resets the test folder
 * and saves and reloads one administrator, so each test starts from User.xml holding that account
 * and HostModel.dicUser loaded from it. Forms are driven by setting text boxes by name and
 * invoking their click handlers through TestEnv. TestEnv.Answer records the message boxes a step
 * raises, in order, so a test can check both their text and their count.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class AdminTests
    {
        public AdminTests()
        {
            TestEnv.Reset();
            // Saving and then loading matters: the tests read dicUser, which loadUser fills from
            // the file just written, so the stored form must read back to the same name, ID and
            // password.
            XmlOperating.saveUserInXML(new User { UserName = "张三", UserID = "zhang", PassWord = "secret1" });
            XmlOperating.loadUser();
        }

        /// <summary>
        /// Returns the form so the caller can read its DialogResult; textBox1 takes the ID and
        /// textBox2 the password.
        /// </summary>
        static LoginForm Login(string id, string password)
        {
            LoginForm login = new LoginForm();
            TestEnv.Find<TextBox>(login, "textBox1").Text = id;
            TestEnv.Find<TextBox>(login, "textBox2").Text = password;
            TestEnv.Click(login, "button1_Click");
            return login;
        }

        [Fact]
        public void AdminsAreStoredEncryptedAndComeBackWhole()
        {
            // The raw file may contain none of the three plain values, yet dicUser, keyed by user
            // ID, must still give back the original name and password.
            string xml = File.ReadAllText(TestEnv.Folder + "User.xml");
            Assert.DoesNotContain("zhang", xml);
            Assert.DoesNotContain("secret1", xml);
            Assert.DoesNotContain("张三", xml);
            User user = HostModel.dicUser["zhang"];
            Assert.Equal("张三", user.UserName);
            Assert.Equal("secret1", user.PassWord);
        }

        [Fact]
        public void LoginAcceptsAStoredAdminAndRefusesAWrongOrEmptyEntry()
        {
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                // A refused login leaves DialogResult at None so the form stays open; the wrong
                // password and the empty entry each raise their own message, in that order, and no
                // current user is set.
                Assert.Equal(DialogResult.None, Login("zhang", "wrong").DialogResult);
                Assert.Equal(DialogResult.None, Login("", "").DialogResult);
                Assert.Null(HostModel.cuurentUser);
                Assert.Equal(new[] { "账号或密码错误", "请输入账号和密码" }, dialogs.Messages);
            }
            Assert.Equal(DialogResult.OK, Login("zhang", "secret1").DialogResult);
            Assert.Equal("张三", HostModel.cuurentUser.UserName);
        }

        [Fact]
        public void TheSystemPasswordIsCheckedAgainstTheSetting()
        {
            // The test expects 000000 to be refused with one message and no DialogResult, and
            // 123456 to match the system-password setting in effect.
            PassForm wrong = new PassForm(1);
            TestEnv.Find<TextBox>(wrong, "textBox1").Text = "000000";
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                TestEnv.Click(wrong, "button1_Click");
                Assert.Equal(new[] { "系统密码错误" }, dialogs.Messages);
            }
            Assert.Equal(DialogResult.None, wrong.DialogResult);
            PassForm right = new PassForm(1);
            TestEnv.Find<TextBox>(right, "textBox1").Text = "123456";
            TestEnv.Click(right, "button1_Click");
            Assert.Equal(DialogResult.OK, right.DialogResult);
        }

        [Fact]
        public void AdminsAreListedAddedChangedAndDeletedAfterConfirmation()
        {
            UserAdminForm admins = new UserAdminForm();
            admins.Show();
            DataGridView grid = TestEnv.Find<DataGridView>(admins, "dataGridView1");
            // Column 2 of the grid holds the user ID.
            Assert.Equal("zhang", grid.Rows[0].Cells[2].Value);

            RegistForm regist = new RegistForm();
            // Linking the registration form to the open list lets the new administrator appear in
            // its grid.
            regist.ua = admins;
            string[] fields = { "李四", "zhang", "pw2", "pw2" };
            for (int i = 0; i < 4; i++)
            {
                TestEnv.Find<TextBox>(regist, "textBox" + (i + 1)).Text = fields[i];
            }
            // This first attempt reuses the existing ID zhang and is refused with exactly one
            // message; changing only textBox2 to li then registers the account with password pw2.
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                TestEnv.Click(regist, "button1_Click");
                Assert.Single(dialogs.Messages);
            }
            TestEnv.Find<TextBox>(regist, "textBox2").Text = "li";
            TestEnv.Click(regist, "button1_Click");
            Assert.Equal("pw2", HostModel.dicUser["li"].PassWord);
            Assert.Contains("li", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));

            // EditForm is opened on the user ID, and both boxes carry the same new password.
            EditForm edit = new EditForm("li");
            TestEnv.Find<TextBox>(edit, "textBox1").Text = "pw3";
            TestEnv.Find<TextBox>(edit, "textBox2").Text = "pw3";
            TestEnv.Click(edit, "button1_Click");
            Assert.Equal("pw3", HostModel.dicUser["li"].PassWord);

            int row = grid.Rows.Cast<DataGridViewRow>().First(r => "li".Equals(r.Cells[2].Value)).Index;
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                // Clicks on the header row (index -1) in columns 3 and 4 raise nothing; a click in
                // column 4 on the data row asks for confirmation, and while Accept is false the
                // account stays.
                TestEnv.Call(admins, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(3, -1));
                TestEnv.Call(admins, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(4, -1));
                Assert.Empty(dialogs.Messages);
                TestEnv.Call(admins, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(4, row));
                Assert.Equal(new[] { "您确定要删除该管理员吗？" }, dialogs.Messages);
                Assert.True(HostModel.dicUser.ContainsKey("li"));
                dialogs.Accept = true;
                // With Accept set, the same click removes the account from dicUser and its row
                // from the grid.
                TestEnv.Call(admins, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(4, row));
            }
            Assert.False(HostModel.dicUser.ContainsKey("li"));
            Assert.DoesNotContain("li", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            admins.Dispose();
        }
    }
}
