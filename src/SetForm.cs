/*
 * Loads the saved settings into the dialog's controls when it opens. The save button first checks
 * that the change range and start temperature are integers, and that each of the three times is
 * empty or HH:mm:ss. It then writes every value back, saves the settings, has mf reapply its
 * language and closes with OK. The opener must set mf before the save button is clicked.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public partial class SetForm : CCSkinMain
    {
        public MainFrom mf;

        public SetForm()
        {
            InitializeComponent();
        }

        private void SetForm_Load(object sender, EventArgs e)
        {
            Properties.Settings set = Properties.Settings.Default;
            // Only "F" selects index 1 and only "en" selects index 1 below; any other stored value
            // falls back to index 0.
            comboBox1.SelectedIndex = "F".Equals(set.unit) ? 1 : 0;
            comboBox2.SelectedIndex = "en".Equals(set.language) ? 1 : 0;
            // showCH is used directly as an index, so it must lie within comboBox3's item count.
            comboBox3.SelectedIndex = set.showCH;
            textBox1.Text = set.tempRange + "";
            textBox2.Text = set.initTemp + "";
            textBox3.Text = set.time2;
            textBox4.Text = set.time4;
            textBox5.Text = set.time6;
            // NumericUpDown throws if formNum lies outside its Minimum..Maximum.
            numericUpDown1.Value = set.formNum;
            textBox6.Text = set.FilePath;
            checkBox1.Checked = set.isAutoStart;
        }

        private static bool isTime(string time)
        {
            DateTime t;
            // An empty string counts as valid; otherwise the whole text must parse exactly as a
            // 24-hour time, so "23:59:59" passes and "25:00:00" fails.
            return time.Length == 0 || DateTime.TryParseExact(time, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Properties.Settings set = Properties.Settings.Default;
            // Messages follow the language saved before this click, not the one chosen in
            // comboBox2.
            bool en = set.language.Equals("en");
            string range = textBox1.Text.Trim();
            string init = textBox2.Text.Trim();
            if (!PubMethod.isInteger(range) || !PubMethod.isInteger(init))
            {
                MessageBox.Show(en ? "The change range and the start temperature must be whole numbers" : "变化幅度和起始温度必须是整数");
                return;
            }
            string time2 = textBox3.Text.Trim();
            string time4 = textBox4.Text.Trim();
            string time6 = textBox5.Text.Trim();
            if (!isTime(time2) || !isTime(time4) || !isTime(time6))
            {
                MessageBox.Show(en ? "A time must be empty or HH:mm:ss" : "时间必须为空或 HH:mm:ss 格式");
                return;
            }
            string path = textBox6.Text.Trim();
            // The folder always ends with a separator, so "D:\data" is stored as "D:\data/" and an
            // empty box becomes "/".
            if (!path.EndsWith("/") && !path.EndsWith("\\"))
            {
                path += "/";
            }
            string language = comboBox2.SelectedIndex == 1 ? "en" : "zh";
            set.unit = comboBox1.SelectedIndex == 1 ? "F" : "C";
            set.language = language;
            set.showCH = comboBox3.SelectedIndex;
            set.tempRange = int.Parse(range);
            set.initTemp = int.Parse(init);
            set.time2 = time2;
            set.time4 = time4;
            set.time6 = time6;
            set.isAutoStart = checkBox1.Checked;
            set.formNum = (int)numericUpDown1.Value;
            set.FilePath = path;
            set.Save();
            // This runs only after every setting is stored and saved.
            mf.setMainLanguage();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
