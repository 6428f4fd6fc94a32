using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with its own reset state,
    /// main form, host and connection.
    /// </summary>
    public class PairingTests : IDisposable
    {
        readonly MainFrom main;
        readonly RfHost.Host host;
        readonly TcpListener listener;
        readonly Label count;

        public PairingTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
            // Sensor lines read "number UUID CH0 CH1 volts"; the line numbered 0 (4663) is not
            // counted, which is why the first assertion below expects 2.
            host = TestEnv.Host("1 4660 25.5 26.0 3.30\n2 4661 24.0 24.5 3.20\n0 4663 22.0 22.5 3.30\n");
            listener = TestEnv.ConnectHost(main, host);
            // label9 is the sensor count that every test checks after its action.
            count = TestEnv.Find<Label>(main, "label9");
        }

        public void Dispose()
        {
            // Stopping the listener frees IpDAL.port so the next test's ConnectHost can bind it
            // again.
            TestEnv.Disconnect(listener);
            main.Dispose();
        }

        [Fact]
        public void PairingCountsEachAnnouncedSensorOnceAndLeavingItReadsTheNewList()
        {
            Assert.Equal("2", count.Text);
            TishiForm tishi = null;
            // The answer runs on every timer tick for every visible modal form, so one form can be
            // seen several times. The first TishiForm is only captured; a later tick whose label2
            // shows the one-sensor text then feeds the host's announcement and closes it.
            using (TestEnv.Answer(form =>
            {
                if (form is ConnDevice)
                {
                    TestEnv.Find<ListBox>(form, "listBox1").SelectedIndex = 0;
                    TestEnv.Click(form, "button1_Click");
                }
                else if (form is TishiForm && tishi == null)
                {
                    tishi = (TishiForm)form;
                }
                else if (form is TishiForm && TestEnv.Find<Label>(form, "label2").Text == "已发现 1 个传感器")
                {
                    // Simulates the host announcing the sensor 4663, which was the unnumbered one
                    // in the seeded list.
                    TestEnv.Call(main, "parseData", "Add a slave-4663");
                    form.Close();
                }
            }))
            {
                // The forms this click opens are modal, so it returns only after the answer above
                // has closed them.
                TestEnv.Click(main, "addButton_Click");
            }
            Assert.Equal("已发现 1 个传感器", TestEnv.Find<Label>(tishi, "label2").Text);
            Assert.True(TestEnv.WaitFor(() => HostModel.dSlave.ContainsKey("4663")), "the host's list is read again after ExitAddSlave>");
            // The leading 3 is the next number after 1 and 2, matching the number the host stores
            // below.
            Assert.Equal("3,4663,40,0,0,0,0,", HostModel.dSlave["4663"]);
            Assert.Equal(3, host.Read().Single(s => s.Uuid == "4663").No);
            Assert.Equal("3", count.Text);
        }

        /// <summary>
        /// Fills and submits an AddForm without showing it.
        /// </summary>
        void Add(string number, string uuid)
        {
            AddForm add = new AddForm();
            add.main = main;
            TestEnv.Find<TextBox>(add, "textBox1").Text = number;
            TestEnv.Find<TextBox>(add, "textBox2").Text = uuid;
            TestEnv.Click(add, "button1_Click");
        }

        [Fact]
        public void AddingByNumberIsRefusedWithoutANumberAndByTheHostForAnExistingOne()
        {
            // An empty number is refused locally at once, so no wait is needed. Number 2 already
            // belongs to 4661 and number 5 is free, and both answers need a host round trip, hence
            // the waits on the message count.
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                Add("", "4670");
                Assert.Equal(new[] { "请输入传感器编号和UUID" }, dialogs.Messages);
                Add("2", "4670");
                Assert.True(TestEnv.WaitFor(() => dialogs.Messages.Count == 2));
                Assert.Equal("设备已存在", dialogs.Messages[1]);
                Add("5", "4670");
                Assert.True(TestEnv.WaitFor(() => dialogs.Messages.Count == 3));
                Assert.Equal("添加成功", dialogs.Messages[2]);
            }
            Assert.Equal(5, host.Read().Single(s => s.Uuid == "4670").No);
            Assert.Equal("3", count.Text);
        }

        [Fact]
        public void DeletingASensorLowersTheCountAndTheHostConfirmsIt()
        {
            DelForm del = new DelForm();
            del.main = main;
            // Index 1 selects 4661, the sensor whose host number is checked to be 0 afterwards.
            TestEnv.Find<ComboBox>(del, "comboBox1").SelectedIndex = 1;
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                TestEnv.Click(del, "button1_Click");
                // The count drops at once, before the host's confirmation message arrives.
                Assert.Equal("1", count.Text);
                Assert.True(TestEnv.WaitFor(() => dialogs.Messages.Count == 1));
                Assert.Equal("删除成功", dialogs.Messages[0]);
            }
            Assert.Equal(0, host.Read().Single(s => s.Uuid == "4661").No);
        }
    }
}
