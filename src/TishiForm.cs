/*
 * Counts the sensors reported while pairing: the opener calls add() for each one, which redraws
 * label2 in the saved language. On closing, the form hands the final count to mf.closeAdd, so mf
 * must be set first.
 */
using System;
using System.Windows.Forms;
using CCWin;

namespace RF
{
    /// <summary>
    /// 配对添加传感器时的提示
    /// </summary>
    public partial class TishiForm : CCSkinMain
    {
        public MainFrom mf;

        private int count = 0;

        public TishiForm()
        {
            InitializeComponent();
            showCount();
        }

        public void add()
        {
            count++;
            showCount();
        }

        private void showCount()
        {
            label2.Text = Properties.Settings.Default.language.Equals("en") ? count + " sensors found" : "已发现 " + count + " 个传感器";
        }

        private void TishiForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            mf.closeAdd(count);
        }
    }
}
