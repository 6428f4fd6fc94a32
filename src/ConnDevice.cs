/*
 * Lets the user choose which connected network host from HostModel.hostDic becomes the current
 * one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 选择要操作的网络接收主机
    /// </summary>
    public partial class ConnDevice : CCSkinMain
    {
        private List<string> ips = new List<string>();

        public ConnDevice()
        {
            InitializeComponent();
            foreach (KeyValuePair<string, Host> kv in HostModel.hostDic)
            {
                ips.Add(kv.Key);
                listBox1.Items.Add(kv.Value.Name + " (" + kv.Key + ")");
            }
            // If currentIp is not in the list, IndexOf gives -1 and nothing is preselected.
            listBox1.SelectedIndex = ips.IndexOf(HostModel.currentIp);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0)
            {
                string ip = ips[listBox1.SelectedIndex];
                HostModel.currentIp = ip;
                // Throws if socketDic has no entry for the chosen IP. With no selection, the
                // dialog still closes with OK and the current host stays as it was.
                HostModel.currentSocket = HostModel.socketDic[ip];
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
