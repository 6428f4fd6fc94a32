/*
 * Checks room management through GroupForm, whose first argument picks the action: in these tests
 * 1 adds a room, 2 renames one, 3 sets its slot count and 4 binds a sensor to a slot. Results are
 * checked in three places: the overview panel (control Tags), the shared HostModel dictionaries
 * and Group.xml on disk. No host is connected; a sensor list, where needed, comes from
 * TestEnv.ReadDevInfo. A simulated restart reloads Group.xml to show that bindings persist.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class RoomTests : IDisposable
    {
        readonly MainFrom main;

        public RoomTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        /// <summary>
        /// Builds a GroupForm without showing it, with the text typed into textBox1; the caller
        /// clicks it.
        /// </summary>
        static GroupForm Group(MainFrom main, int op, string name, string room, string text)
        {
            GroupForm form = new GroupForm(op, name, room);
            form.main = main;
            TestEnv.Find<TextBox>(form, "textBox1").Text = text;
            return form;
        }

        [Fact]
        public void RoomsAreAddedRenamedAndDeletedOnTheOverview()
        {
            TestEnv.Click(Group(main, 1, "", "", "Room1"), "button1_Click");
            TestEnv.Click(Group(main, 1, "", "", "Room2"), "button1_Click");
            Panel items = TestEnv.Get<Panel>(main, "itempanel");
            // Each overview control's Tag is its room name, in the order the rooms were added.
            Assert.Equal(new[] { "Room1", "Room2" }, items.Controls.Cast<Control>().Select(c => c.Tag));
            Assert.Equal(2, TestEnv.Get<ComboBox>(main, "comboBox2").Items.Count);

            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                // A repeated name only produces a message box.
                GroupForm again = Group(main, 1, "", "", "Room1");
                TestEnv.Click(again, "button1_Click");
                Assert.Equal(new[] { "该机房已存在" }, dialogs.Messages);
            }

            // Action 2 renames Room1 to Hall; the key stays in first position in groupDic.
            TestEnv.Click(Group(main, 2, "Room1", "", "Hall"), "button1_Click");
            Assert.Equal(new[] { "Hall", "Room2" }, HostModel.groupDic.Keys);
            Assert.Contains("Name=\"Hall\"", File.ReadAllText(TestEnv.Folder + "Group.xml"));
            Assert.Contains("Hall", items.Controls.Cast<Control>().Select(c => c.Tag));

            // Sets the selected room panel directly, as a right-click would, before using the
            // shared delete menu item.
            main.selPanel = HostModel.adminPanel["Room2"];
            TestEnv.Click(main, "删除ToolStripMenuItem_Click");
            Assert.DoesNotContain("Room2", File.ReadAllText(TestEnv.Folder + "Group.xml"));
            Assert.Equal(new[] { "Hall" }, items.Controls.Cast<Control>().Select(c => c.Tag));
        }

        [Fact]
        public void SlotsAreMadeInTwoRowsBoundToASensorUnboundAndKeptAfterARestart()
        {
            TestEnv.ReadDevInfo(main, "1 4660 25.5 26.0 3.30\n");
            TestEnv.Click(Group(main, 1, "", "", "Room1"), "button1_Click");
            // A count of 4 yields two slots in row A and two in row B, each key ending in an empty
            // UUID ("A#1#").
            TestEnv.Click(Group(main, 3, "", "Room1", "4"), "button1_Click");
            string xml = File.ReadAllText(TestEnv.Folder + "Group.xml");
            Assert.Equal(2, xml.Split(new[] { "TAG=\"A\"" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, xml.Split(new[] { "TAG=\"B\"" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(new[] { "A#1#", "A#2#" }, HostModel.dicA.Keys);
            Assert.Equal(new[] { "B#1#", "B#2#" }, HostModel.dicB.Keys);
            Assert.Equal(2, TestEnv.Get<Panel>(main, "panelB").Controls.Count);
            Assert.Equal("无设备", HostModel.dicA["A#1#"].Controls.OfType<TextBox>().First(t => "T0".Equals(t.Tag)).Text);

            // Index 0 of comboBox1 is 4660, the only sensor read; binding appends its UUID to the
            // slot key and shows "wait" until a reading arrives.
            GroupForm bind = Group(main, 4, "A#2#", "Room1", "");
            TestEnv.Find<ComboBox>(bind, "comboBox1").SelectedIndex = 0;
            TestEnv.Click(bind, "button1_Click");
            Assert.Equal(new[] { "A#1#", "A#2#4660" }, HostModel.dicA.Keys);
            Assert.Contains("UUID=\"4660\" TAG=\"A\" NUM=\"2\"", File.ReadAllText(TestEnv.Folder + "Group.xml"));
            Assert.Equal("wait", TestEnv.Slot("4660")["T0"].Text);

            // Clearing groupDic and reloading from Group.xml shows the binding survives; entry 1
            // of Room1 holds the bound UUID.
            MainFrom restarted = TestEnv.NewMain();
            HostModel.groupDic.Clear();
            XmlOperating.loadGroup();
            Assert.Equal("4660", HostModel.groupDic["Room1"][1]["UUID"]);
            restarted.Dispose();

            // Pointing childPanel at the bound slot makes the same delete item unbind it: the UUID
            // is emptied in XML and the key returns to A#2#.
            TestEnv.Set(main, "childPanel", HostModel.dicA["A#2#4660"]);
            TestEnv.Click(main, "删除ToolStripMenuItem_Click");
            Assert.Contains("UUID=\"\" TAG=\"A\" NUM=\"2\"", File.ReadAllText(TestEnv.Folder + "Group.xml"));
            Assert.Equal("无设备", HostModel.dicA["A#2#"].Controls.OfType<TextBox>().First(t => "T0".Equals(t.Tag)).Text);
        }

        [Fact]
        public void TheTeamShowsTheAdmins()
        {
            // Saving and loading fills dicUser, which TeamForm reads into its grid.
            XmlOperating.saveUserInXML(new User { UserName = "Li", UserID = "li", PassWord = "pw" });
            XmlOperating.loadUser();
            TeamForm team = new TeamForm();
            team.Show();
            DataGridView grid = TestEnv.Find<DataGridView>(team, "dataGridView1");
            Assert.Equal("Li", grid.Rows[0].Cells[0].Value);
            Assert.Equal("li", grid.Rows[0].Cells[1].Value);
            team.Dispose();
        }
    }
}
