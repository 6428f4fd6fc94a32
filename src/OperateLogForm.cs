/*
 * Lists the operation log lines from PubMethod.saveOperateLog, read once when the form loads.
 */
using System;
using System.IO;
using CCWin;

namespace RF
{
    /// <summary>
    /// 操作日志，最新的在前
    /// </summary>
    public partial class OperateLogForm : CCSkinMain
    {
        public OperateLogForm()
        {
            InitializeComponent();
        }

        private void OperateLogForm_Load(object sender, EventArgs e)
        {
            string file = Properties.Settings.Default.FilePath + "OperateLog.txt";
            if (!File.Exists(file))
            {
                return;
            }
            string[] lines = File.ReadAllLines(file);
            // The lines are reversed so the newest, appended last, appear first; a missing file
            // leaves the list empty.
            Array.Reverse(lines);
            listBox1.Items.AddRange(lines);
        }
    }
}
