/*
 * First-run start: with User.xml and Group.xml deleted, showing a new main form asks for the
 * system password, which is given from Settings. The test then checks that the data files exist
 * and that the room overview (panel3) is shown instead of panel7.
 */
using System.IO;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestEnv.Reset();
        }

        [Fact]
        public void FirstStartAsksTheSystemPasswordCreatesTheFilesAndShowsTheRooms()
        {
            File.Delete(TestEnv.Folder + "User.xml");
            File.Delete(TestEnv.Folder + "Group.xml");
            // Built directly rather than through NewMain, so its Load runs with no users present.
            MainFrom main = new MainFrom();
            using (TestEnv.Answer(form =>
            {
                TestEnv.Find<TextBox>(form, "textBox1").Text = Properties.Settings.Default.password;
                TestEnv.Click(form, "button1_Click");
            }))
            {
                main.Show();
                Assert.True(TestEnv.WaitFor(() => main.Visible), "visible");
            }
            Assert.True(File.Exists(TestEnv.Folder + "User.xml"), "user");
            Assert.True(File.Exists(TestEnv.Folder + "Slave.xml"));
            Assert.True(File.Exists(TestEnv.Folder + "Group.xml"));
            Assert.True(TestEnv.Get<Panel>(main, "panel3").Visible, "panel3");
            Assert.False(TestEnv.Get<Panel>(main, "panel7").Visible);
            main.Dispose();
        }
    }
}
