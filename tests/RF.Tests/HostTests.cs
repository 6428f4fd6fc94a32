/*
 * Covers the host link: reading the sensor list, connecting by TCP or serial port, parsing reading
 * lines and writing them to per-sensor CSV files. A fresh main form is made for each test after
 * TestEnv.Reset. Lines are either fed straight to the private parseData or sent over a loopback
 * socket to the receive loop that setReceice starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RF.Model;
using Xunit;

namespace RF.Tests
{
    public class HostTests : IDisposable
    {
        /// <summary>
        /// Three sensors: the one numbered 0 is dropped from dSlave and histotyList, while the one
        /// reporting OffLine is kept.
        /// </summary>
        const string Sensors = "1 4660 25.5 26.0 3.30\n2 4661 OffLine OffLine 3.20\n0 4663 22.0 22.5 3.30\n";
        readonly MainFrom main;

        public HostTests()
        {
            TestEnv.Reset();
            main = TestEnv.NewMain();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        [Fact]
        public void TheHostsSensorListReachesDSlaveHistotyListAndSlaveXml()
        {
            TestEnv.ReadDevInfo(main, Sensors);
            Assert.Equal(new[] { "4660", "4661" }, HostModel.dSlave.Keys);
            // The dSlave entry begins with the sensor's number and ID; label9 counts the two kept
            // sensors.
            Assert.Equal("1,4660,40,0,0,0,0,", HostModel.dSlave["4660"]);
            Assert.Equal(2, HostModel.histotyList["4661"].Num);
            Assert.NotNull(XmlOperating.isExistDevice("4661"));
            Assert.Equal("2", TestEnv.Find<Label>(main, "label9").Text);
            Assert.Equal("RF-Host", TestEnv.Find<Label>(main, "label1").Text);
        }

        [Fact]
        public void ConnectingByTcpReadsTheListStartsTheCycleAndTheCycleReadsTheFrames()
        {
            List<string> messages = new List<string>();
            // ConnectHost connects the form to the host built from Sensors and collects the
            // messages shown, among which 添加成功 has to appear.
            TcpListener listener = TestEnv.ConnectHost(main, TestEnv.Host(Sensors), messages);
            try
            {
                Assert.Contains("添加成功", messages);
                Assert.Equal(2, HostModel.connType);
                Assert.True(XmlOperating.isExistNetDevice("127.0.0.1"));
                Assert.Equal(new[] { "4660", "4661" }, HostModel.histotyList.Keys);
                TestEnv.Cabinet(main, "Room1", 2, "4660");

                // With idxtime at 40, the next timer4_Tick starts a read cycle; the answers arrive
                // through the socket, so the test waits for d and bvs to fill.
                TestEnv.Set(main, "idxtime", 40);
                TestEnv.Call(main, "timer4_Tick", main, EventArgs.Empty);
                Assert.True(TestEnv.WaitFor(() => HostModel.d.ContainsKey("4660") && HostModel.d.ContainsKey("4661") && HostModel.bvs.ContainsKey("4660")));
                Assert.Equal("25.50", TestEnv.Slot("4660")["T0"].Text);
                Assert.Equal("26.00", TestEnv.Slot("4660")["T1"].Text);
                Assert.Equal("3.3", HostModel.bvs["4660"]);
                // The cycle yields nine rows in the first data file, the first one ending with
                // both channel values and an empty field.
                string[] rows = File.ReadAllLines(TestEnv.Folder + "Data/4660/4660-1.csv");
                Assert.Equal(9, rows.Length);
                Assert.EndsWith(",25.50,26.00,", rows[0]);
            }
            finally
            {
                TestEnv.Disconnect(listener);
            }
        }

        [Fact]
        public void AnEmptyIpIsRefusedBeforeAnythingIsSavedOrSent()
        {
            ConnForm conn = new ConnForm();
            conn.main = main;
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                // With an empty IP, the connect button stops at the message, saving no net device
                // and opening no socket.
                TestEnv.Click(conn, "button2_Click");
                Assert.Equal(new[] { "请输入IP" }, dialogs.Messages);
            }
            Assert.False(XmlOperating.isExistNetDevice(""));
            Assert.Empty(HostModel.socketDic);
            conn.Dispose();
        }

        [Fact]
        public void ATemperatureLineUpdatesTheReadingTheTileAndTheCsv()
        {
            TestEnv.ReadDevInfo(main, Sensors);
            TestEnv.Cabinet(main, "Room1", 2, "4660");
            TestEnv.Call(main, "parseData", "BV-4660:3.1V");
            // d keeps the raw bracket text with its closing '>', while the tile and histotyList
            // show two decimals, and h2 shows channel 1. The CSV row has an empty second field and
            // takes its voltage from the BV line before it.
            TestEnv.Call(main, "parseData", "TEMP-4660:[21.5,22.0]>2026/12/14 10:00:00");
            Assert.Equal("21.5,22.0>", HostModel.d["4660"]);
            Assert.Equal("21.50", TestEnv.Slot("4660")["T0"].Text);
            Assert.Equal("22.00", TestEnv.Slot("4660")["h2"].Text);
            Assert.Equal("21.50", HostModel.histotyList["4660"].T1);
            Assert.Single(File.ReadAllLines(TestEnv.Folder + "Data/4660/4660-1.csv"), "4660,,21.50,22.00,3.1");

            // Rows go to the file numbered by the file count (here 11) until it is full, whatever
            // order the folder lists its files in.
            for (int i = 1; i <= 11; i++)
            {
                // Files 1 to 10 are set to 2200000 bytes and file 11 to empty, so the next row has
                // to land in file 11 and no file 12 appears.
                using (FileStream file = File.Open(TestEnv.Folder + "Data/4660/4660-" + i + ".csv", FileMode.OpenOrCreate))
                {
                    file.SetLength(i < 11 ? 2200000 : 0);
                }
            }
            TestEnv.Call(main, "parseData", "TEMP-4660:[21.5,22.0]>t");
            Assert.Single(File.ReadAllLines(TestEnv.Folder + "Data/4660/4660-11.csv"));
            Assert.False(File.Exists(TestEnv.Folder + "Data/4660/4660-12.csv"));
        }

        [Fact]
        public void ALineThatFailsToParseLeavesTheTcpLinkReceiving()
        {
            TestEnv.ReadDevInfo(main, Sensors);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            Socket host = listener.AcceptSocket();
            try
            {
                HostModel.socketDic.Add("127.0.0.1", client);
                HostModel.byteDic.Add("127.0.0.1", new byte[1024]);
                main.setReceice(client, "127.0.0.1");
                // This line lacks the colon after the ID, and its failure is expected to create
                // ErrorLog.txt. The next valid line must still be stored, showing that the receive
                // loop keeps running.
                host.Send(Encoding.ASCII.GetBytes("BV-4660 3.1V\n"));
                Assert.True(TestEnv.WaitFor(() => File.Exists(TestEnv.Folder + "ErrorLog.txt")));
                host.Send(Encoding.ASCII.GetBytes("TEMP-4660:[21.5,22.0]>t\n"));
                Assert.True(TestEnv.WaitFor(() => HostModel.d.ContainsKey("4660")));
            }
            finally
            {
                host.Close();
                client.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void AReadingIsCorrectedByItsCalibrationAndJumpsOfMoreThanFiftyAreHeldBackOnce()
        {
            TestEnv.ReadDevInfo(main, Sensors);
            // Calib1 is added to channel 0, so 20.0 becomes 22.00. A jump to 92, 70 above the last
            // value, is held back once, and the same value on the next line is accepted.
            HostModel.histotyList["4660"].Calib1 = 2;
            TestEnv.Call(main, "parseData", "TEMP-4660:[20.0,20.0]>t");
            Assert.Equal("22.00", HostModel.histotyList["4660"].T1);
            TestEnv.Call(main, "parseData", "TEMP-4660:[90.0,20.0]>t");
            Assert.Equal("22.00", HostModel.histotyList["4660"].T1);
            TestEnv.Call(main, "parseData", "TEMP-4660:[90.0,20.0]>t");
            Assert.Equal("92.00", HostModel.histotyList["4660"].T1);
        }

        [Fact]
        public void OverflowIsShownOnlyFromTheFourthInARow()
        {
            TestEnv.ReadDevInfo(main, Sensors);
            // The first overflow shows the last stored reading, or Wait when the file is empty.
            Directory.CreateDirectory(TestEnv.Folder + "Data/4660");
            // The data file exists but is empty, so the first overflow leaves Wait in d.
            File.WriteAllText(TestEnv.Folder + "Data/4660/4660-1.csv", "");
            TestEnv.Call(main, "parseData", "TEMP-4660:[OverFlow,OverFlow]>t");
            Assert.Equal("Wait", HostModel.d["4660"]);
            TestEnv.Call(main, "parseData", "TEMP-4660:[20.0,20.0]>t");
            // After a valid 20.0, three overflows in a row keep 20.00 and only the fourth stores
            // Exception.
            for (int i = 0; i < 3; i++)
            {
                TestEnv.Call(main, "parseData", "TEMP-4660:[OverFlow,OverFlow]>t");
            }
            Assert.Equal("20.00", HostModel.histotyList["4660"].T1);
            TestEnv.Call(main, "parseData", "TEMP-4660:[OverFlow,OverFlow]>t");
            Assert.Equal("Exception", HostModel.histotyList["4660"].T1);
        }

        [Fact]
        public void ThePortSelectorConnectsAndTheCloseIconEndsTheLink()
        {
            ComboBox ports = TestEnv.Find<ComboBox>(main, "comboBox1");
            // A port name with no device behind it; choosing it triggers a connection attempt
            // whose message may come later, hence the wait.
            ports.Items.Add("/dev/rf-none");
            using (TestEnv.Dialogs dialogs = TestEnv.Answer())
            {
                ports.SelectedIndex = ports.Items.Count - 1;
                Assert.True(TestEnv.WaitFor(() => dialogs.Messages.Count > 0));
                Assert.Equal("该设备不存在或已被占用", dialogs.Messages[0]);
            }
            // One entry in dSlave lets the test see that the close icon empties it and disables
            // itself.
            HostModel.dSlave.Add("4660", "1,4660,");
            TestEnv.Click(main, "pictureBox1_Click");
            Assert.Empty(HostModel.dSlave);
            Assert.False(TestEnv.Find<PictureBox>(main, "pictureBox1").Enabled);
        }
    }
}
