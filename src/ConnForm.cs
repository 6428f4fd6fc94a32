/*
 * Connects to a receiving host, either over a serial port handed to MainFrom.connDeviceByCom or
 * over TCP. A TCP connect registers the socket in HostModel, hooks receiving through main, and
 * asks the host for its information. endLoad then requests the clock and closes the dialog. Search
 * mode walks the saved IP list one address per selectDevice call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 连接接收主机（串口或网络）
    /// </summary>
    public partial class ConnForm : CCSkinMain
    {
        public MainFrom main;

        /// <summary>
        /// Holds the IPs to try during a search; searchIdx is the index of the next one to try.
        /// </summary>
        private List<string> searchList = new List<string>();
        private int searchIdx = 0;

        public ConnForm()
        {
            InitializeComponent();
            comboBox1.Items.AddRange(SerialPort.GetPortNames());
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
            // Creates NetDevice.xml under the configured path when it does not exist yet, before
            // loadIpList reads the saved IPs.
            if (!File.Exists(Properties.Settings.Default.FilePath + "NetDevice.xml"))
            {
                XmlOperating.CreateNetXML();
            }
            loadIpList();
        }

        private void loadIpList()
        {
            listBox1.Items.Clear();
            foreach (string ip in XmlOperating.selectNetDevice())
            {
                listBox1.Items.Add(ip);
            }
        }

        private bool connect(string ip)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(ip, IpDAL.port);
            }
            catch
            {
                // Any connect failure closes the socket and returns false, so callers can try the
                // next IP or show an error.
                socket.Close();
                return false;
            }
            if (!XmlOperating.isExistNetDevice(ip))
            {
                XmlOperating.saveNetDeviceInXML(ip);
                loadIpList();
            }
            HostModel.socketDic[ip] = socket;
            HostModel.byteDic[ip] = new byte[8192];
            HostModel.currentIp = ip;
            HostModel.currentSocket = socket;
            // connType is 2 after a TCP connect and 1 after choosing a serial port in
            // button1_Click.
            HostModel.connType = 2;
            HostModel.slaveList = new List<string>();
            main.setReceice(socket, ip);
            label4.Text = Properties.Settings.Default.language.Equals("en") ? "Reading the host information of " + ip + "..." : "正在读取主机 " + ip + " 的信息...";
            // Returning true means only that the socket is open and the request was sent; the
            // dialog stays open until endLoad runs.
            IpDAL.sendOrder("ReadDevInfo>", socket);
            return true;
        }

        public void endLoad()
        {
            label4.Text = Properties.Settings.Default.language.Equals("en") ? "Connected" : "已连接";
            IpDAL.sendOrder("ReadDevRTC>", HostModel.currentSocket);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void selectDevice()
        {
            while (searchIdx < searchList.Count)
            {
                string ip = searchList[searchIdx];
                // searchIdx advances before connecting, so a later call resumes at the next IP.
                // For [A, B, C], if A fails and B connects, searchIdx is 2 and the next call tries
                // C.
                searchIdx++;
                if (connect(ip))
                {
                    return;
                }
            }
            // Reached when no IP is left to try; the search flag is cleared and the dialog closes
            // via endLoad.
            HostModel.isOpenNetSearch = false;
            endLoad();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            HostModel.connType = 1;
            main.connDeviceByCom(comboBox1.Text);
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string ip = textBox1.Text.Trim();
            // A typed IP takes precedence over the list selection.
            if (ip.Length == 0 && listBox1.SelectedItem != null)
            {
                ip = listBox1.SelectedItem.ToString();
            }
            if (ip.Length == 0)
            {
                MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Please enter the IP" : "请输入IP");
                return;
            }
            HostModel.isOpenNetSearch = false;
            if (!connect(ip))
            {
                MessageBox.Show(Properties.Settings.Default.language.Equals("en") ? "Connection failed" : "连接失败");
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            searchList = XmlOperating.selectNetDevice();
            searchIdx = 0;
            HostModel.isOpenNetSearch = true;
            selectDevice();
        }
    }
}
