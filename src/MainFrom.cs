/*
 * Builds the main monitoring window: at load it runs init, asks for a login or a password, picks
 * the UI language, lists the serial ports, wires the background worker and shows the room
 * overview. showManager lays out one tile per group from HostModel.groupDic in itempanel and keeps
 * those tiles in HostModel.adminPanel for reuse. showSlave switches to the cabinet view of one
 * group, building sensor tiles with addPanel into HostModel.dicA and HostModel.dicB once and then
 * placing them in panelA and panelB. addPanel colours each sensor tile from the readings and
 * limits in HostModel.histotyList. The shared mouse handlers use childOp to decide whether a
 * hovered tile is a room tile (selPanel) or a sensor tile (childPanel).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RF.Model;
using RF.Properties;
namespace RF
{
    public partial class MainFrom : CCWin.CCSkinMain
    {
        SerialPort com = null;
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// 标识读取的状态
        /// </summary>
        public int state = -1;
        private int portCount;
        private int time = 2000;
        private Label t0;
        private Label t1;
        private Label t2;
        /// <summary>
        /// Room tile under the mouse, recorded by p_MouseMove while the overview is shown;
        /// showSlave reads its Tag for the adminName caption, so a room tile must have been hovered
        /// before showSlave runs.
        /// </summary>
        public Panel selPanel;
        /// <summary>
        /// Sensor tile under the mouse in the cabinet view; p_MouseLeave uses it to hide that
        /// tile's h1/h2 overlays again.
        /// </summary>
        public Panel childPanel;
        private string basepath = Settings.Default.FilePath;
        /// <summary>
        /// View mode read by the mouse handlers: showManager sets it to 1 (room overview),
        /// showSlave sets it to 2 (cabinet view).
        /// </summary>
        public int childOp = 0;
        public int histroyType = 0;
        private Point oldPoint;
        /// <summary>
        /// Set to this form in Form1_Load, after the login or password dialog has succeeded.
        /// </summary>
        private static Form f;//主窗体
        private int disIndex = 0;//散点控件的索引(1,2)
        private Panel p1 = null;
        private Panel p2 = null;
        private CurveForm curve = null;
        List<double> lists = new List<double>();
        StringBuilder ssb = new StringBuilder();//出力控温用
        private bool exist;
        private string id = "";
        private string p;
        //从机回话标识
        private bool isDeal = true;
        /// <summary>
        /// Configured in Form1_Load to use the default audio device at rate -5; a failure there is
        /// ignored, so the form loads without sound.
        /// </summary>
        SpeechSynthesizer speak = new SpeechSynthesizer();//语音
        private int setIndex = 0;//工程师设置报警温度的编号
        Thread receive;
        private bool flush = true;//上报串口数据的标识
        private int no = 0;//串口线程的ID
        List<Thread> receiveList = new List<Thread>();//临时存放正在执行的上报线程
        private bool receiver = true;//临时上报线程的标识
        Label lll;
        string str;
        string cno;
        string slaveCount;
        private List<DataGridView> dgvList = new List<DataGridView>();
        int index = 0;
        private int currentTime = 0;
        string[] jzsz = null;
        double max = 0;
        double min = 0;
        TishiForm tishi;
        StringBuilder contentStr = new StringBuilder();//写入历史数据
        string cip;
        Label colockLabel;
        //添加温控器
        CalibForm calib;
        ConnForm cf;
        Color c1 = Color.FromArgb(255, 192, 192);
        Color c2 = Color.FromArgb(255, 192, 128);
        private bool isod = false;//温度异常临时标识
        private bool isod2 = false;//海拔报警临时标识
        private bool isod3 = false;//最低传感器温度沙色
        private bool isod4 = false;//最高传感器温度沙色
        private bool isod5 = false;//电源电压沙色
        private string[] orders = null;//机柜的排序 
         /// <summary>
         /// 机柜的热点排序，防止在切换页面后快速刷新页面
         /// </summary>
        public int orderIndex = 0;
        private int ifirst = 0;
        public bool first = true;
        StringBuilder slaveInfo = new StringBuilder();
        private bool Listening = false;//开始/停止侦听
        List<string> idList = new List<string>();
        private bool isDes = true;//机柜是否传感器发生变化
        private int tidx = 0;//系统时间秒数记录，一分钟记录两次温度。
        List<System.Windows.Forms.DataVisualization.Charting.Series> seriesList = new List<System.Windows.Forms.DataVisualization.Charting.Series>();
        public bool open = true;
        private bool add = true;//新增机柜return
        private bool flags = false;//新增机柜
        #region 悬浮柜体的信息提示
        /// <summary>
        /// True while the hovered sensor tile's h1/h2 overlays are still hidden; p_MouseMove clears
        /// it after revealing them so later move events skip the loop, and p_MouseLeave sets it
        /// back.
        /// </summary>
        private bool diyi = true;
        #endregion
        private int oldCurr = 0;
        private bool isTip = true;//底端的提示信息有没有消失
        private bool isMove = true;//更改底端提示信息的位置
        private int outCount = 0;//四台柜子中断的数量
        private bool isTime = true;//标记第一行的时间信息
        #region 界面显示信息
        private string cTime = "";
        private int idxtime = 1;//1显示日期，2显示动态码,每10秒切换一次。
        #endregion
        public bool isRepeat = false;
        private System.ComponentModel.IContainer components = null;
        private bool isRead = false;//是否读取前端数据
        private int turnCount = 0;//轮数
        private int startTime = 0;//开始时间
        private int startIdx = 0;//开启分钟记录的开关
        private int runTime = 0;//程序运行时间,也代表分钟时间段0~5=1,6~11=2,12~17=3,18~23=4,24~29=5,30~35=6,36~41=7,42~47=8,48~53=9,54~59=10
        private int changeIdx = 0;//温度直显的索引(1,2.....)
        private bool isTitle = false;//温度曲线图的点击事件
        private bool isXunHuan = true;//下一轮开启标志
        private bool isFlushMove=true;//刷新泳道图状态
        private bool startAdjust = false;//校准
        private int firstLoc = -1;//第一个传感器的号码
        private int secondLoc = 0;//第二个传感器的号码
        private bool startFlag = false;//开启海拔报警
        private int count = 0;//格式化string数组
        private string[] row = new string[4];
        private bool isTable = false;//panel
        //以太网网关
        Host host = null;
        bool comFlag = true;//检测是否是重新加载串口

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.IO.Ports.SerialPort port;
        private System.Windows.Forms.Label label1;
        private CCWin.SkinControl.SkinButton btnOpenFile;
        private CCWin.SkinControl.SkinButton skinButton1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private CCWin.SkinControl.SkinButton addButton;
        private CCWin.SkinControl.SkinButton skinButton3;
        private CCWin.SkinControl.SkinButton skinButton4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Timer timer5;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Timer timer6;
        private CCWin.SkinControl.SkinButton helpButton;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private CCWin.SkinControl.SkinButton button1;
        private CCWin.SkinControl.SkinButton skinButton2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel itempanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker back;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelA;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panelB;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.LinkLabel linkLabel6;
        private System.Windows.Forms.Label adminName;
        private CCWin.SkinControl.SkinButton skinButton5;
        private CCWin.SkinControl.SkinButton skinButton6;
        private CCWin.SkinControl.SkinButton skinButton7;
        private CCWin.SkinControl.SkinButton skinButton8;
        private CCWin.SkinControl.SkinButton skinButton9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Label voltLabel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label maxt2;
        private System.Windows.Forms.Label mint2;
        private System.Windows.Forms.Label uuidlabel;
        private System.Windows.Forms.Label mint1;
        private System.Windows.Forms.Label maxt1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label tempt2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label tempt1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel tablepanel;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Panel curvepanel;
        private System.Windows.Forms.Panel panel1;
        private CCWin.SkinControl.SkinButton skinButton10;
        private HslCommunication.Controls.UserCurve userCurve1;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboBox3;
        private HslControls.HslCurve hslCurve1;

        /// <summary>
        /// Only builds the designer controls; language, ports, login and the first view are all set
        /// up in Form1_Load.
        /// </summary>
        public MainFrom()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Setup order matters: init runs first, then the login or password check, and only after
        /// that the language, ports, worker and overview; any exception in these steps is logged
        /// with a fixed message and the remaining steps are skipped.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                init();
                // With at least one user in HostModel.dicUser a login is required; with none,
                // PassForm(1) is shown instead. Closing either dialog with anything other than OK
                // ends the process through Environment.Exit(0).
                if (Model.HostModel.dicUser.Count > 0)
                {
                    //设置用户登录
                    LoginForm login = new LoginForm();
                    login.ShowDialog();
                    if (login.DialogResult != DialogResult.OK)
                    {
                        Environment.Exit(0);
                    }
                    else
                    {
                        // The log entry is built as user name, then the user ID in brackets, then
                        // the action text in the current language, e.g. "name(id) Open program"
                        // when the language is "en".
                        Model.PubMethod.saveOperateLog(HostModel.cuurentUser.UserName + "(" + HostModel.cuurentUser.UserID + (Settings.Default.language.Equals("en")?") Open program":") 开启程序"));
                    }
                }
                else
                {
                    PassForm pf = new PassForm(1);
                    pf.ShowDialog();
                    if (pf.DialogResult != DialogResult.OK)
                    {
                        Environment.Exit(0);
                    }
                }
                // Errors from the speech engine, such as no audio output device, are swallowed
                // here so the rest of the load still runs.
                try
                {
                    speak.SetOutputToDefaultAudioDevice();
                    speak.Rate = -5;
                }
                catch
                {

                }
                timer6.Start();
                f = this;
                // An empty language setting is filled once from the installed UI culture: a
                // culture name containing "en" (for example "en-US") gives "en", anything else
                // gives "zh". Saving it means later starts skip this branch.
                if ("".Equals(Settings.Default.language))
                {
                    String l = System.Globalization.CultureInfo.InstalledUICulture.Name;
                    if (l.Contains("en"))
                    {
                        Settings.Default.language = "en";
                    }
                    else
                    {
                        Settings.Default.language = "zh";
                    }
                    Settings.Default.Save();
                }
                // Only "en" triggers SetLang with "en-US"; any other language value leaves the
                // form texts as InitializeComponent built them.
                if (Settings.Default.language.Equals("en"))
                {
                    SetLanguage.SetLang("en-US", this, typeof(MainFrom));
                }
                //由于处理数据时需要将16进制转成汉字，所以我们这里要先将编码设置成系统默认
                port.Encoding = Encoding.Default;
                //将串口名称加载到combobox里面
                String[] s = SerialPort.GetPortNames();
                // portCount keeps the number of ports found at load time; the combo box gets them
                // in the order GetPortNames returns.
                portCount = s.Length;
                for (int i = 0; i < s.Length; i++)
                {
                    this.comboBox1.Items.Add(s[i]);
                }
                createIdName();
                readAllSlave();
                // Auto start picks the first serial port only when the command line has more than
                // two characters after its last quote. Example: "C:\RF\RF.exe" auto leaves "
                // auto", 6 characters counting the quote, so it selects; a bare quoted path with
                // one trailing space leaves 2 and does not. A line with no quote gives LastIndexOf
                // -1, which always passes. With no serial port there is nothing to select.
                if (Settings.Default.isAutoStart)
                {
                    string commandLine = Environment.CommandLine;
                    if (commandLine.Length - commandLine.LastIndexOf('"') > 2 && comboBox1.Items.Count > 0)
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }

                // The handlers are attached once here; attaching them again would make startLoad
                // and end run twice for each run of the worker.
                back.WorkerSupportsCancellation = true;//设置可取消后台操作 
                back.DoWork += new System.ComponentModel.DoWorkEventHandler(startLoad);//在新线程上刷新 
                back.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(end);//后台操作已完成、被取消或引发异常时发生

                #region 机房概貌画面
                // The overview is drawn last, after createIdName and readAllSlave have run.
                showManager();
                #endregion
            }
            catch (Exception)
            {
                // Only a fixed message and location are logged; the exception object itself is
                // discarded.
                Model.PubMethod.saveError("页面加载异常", "MainForm.Form1_Load");
            }
        }
        #region 系统管理画面
        /// <summary>
        ///管理画面 
        /// </summary>
        public void showManager()
        {
            // Room tiles are built only the first time and then reused: each later call detaches
            // them from itempanel, refills comboBox2 with the group names and re-places the cached
            // tiles for the current panel width. Any exception leaves the view as far as it got.
            try
            {
                // Mode 1 makes p_MouseMove store a hovered tile in selPanel, which showSlave later
                // needs.
                this.childOp = 1;
                // Clear only detaches the tiles without disposing them; they stay in
                // HostModel.adminPanel and are added back below.
                this.itempanel.Controls.Clear();
                comboBox2.Items.Clear();
                foreach (string item in HostModel.groupDic.Keys)
                {
                    comboBox2.Items.Add(item);
                }
                panel7.Visible = false;
                // panel3 holds the overview and panel7 the cabinet view; showSlave flips these two
                // the other way.
                panel3.Visible = true;
                // Tiles and alarm flags are created only while adminPanel is empty, one per group
                // key, so a group added to groupDic later gets no tile here while adminPanel still
                // holds entries.
                if (HostModel.adminPanel.Count < 1)
                {
                    foreach (string key in HostModel.groupDic.Keys)
                    {
                        Panel p = addAdminPanel(key);
                        HostModel.adminPanel.Add(key, p);
                        HostModel.isAlarm.Add(key, false);
                    }
                }
                //0、默认列数，宽度132
                int col = this.itempanel.Width / 132;
                // Columns are the panel width over the 132 px tile width, one fewer when it
                // divides exactly, and the remainder is spread as spacing. Example: width 400
                // gives 3 columns, remainder 4 and spacing 4/3 = 1, so tiles start at X 0, 133 and
                // 266; width 396 gives 3, then 2 columns with spacing 0.
                if (this.itempanel.Width % 132 == 0)
                {
                    col -= 1;
                }
                // A panel too narrow for one column still lays the tiles out in one.
                if (col < 1)
                {
                    col = 1;
                }
                //1、设置列间距
                int jianJu = (this.itempanel.Width % 132) / col;
                int X = 0;
                int Y = 0;//初始化Y
                List<string> keys = new List<string>();
                keys.AddRange(HostModel.adminPanel.Keys);
                // Tiles fill each row left to right in the enumeration order of adminPanel's keys;
                // after every col tiles X resets and Y moves down by the 69 px tile height plus
                // the spacing.
                for (int j = 0; j < keys.Count; j++)
                {
                    HostModel.adminPanel[keys[j]].Location = new Point(X, Y);
                    this.itempanel.Controls.Add(HostModel.adminPanel[keys[j]]);
                    if ((j + 1) % col == 0)
                    {
                        Y += 69 + jianJu; X = 0;
                    }
                    else
                    {
                        X += 132 + jianJu;
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds a 132x69 green room tile whose Tag is the group key; showSlave later reads that
        /// Tag as the group to open. The inner text box shows the key, is disabled so it cannot be
        /// edited, and shares the tile's context menu.
        /// </summary>
        public Panel addAdminPanel(string key)
        {
            Panel p = new Panel();
            p.BackColor = Color.FromArgb(128, 255, 128);
            p.Size = new Size(132, 69);
            p.Cursor = System.Windows.Forms.Cursors.Hand;
            // The same move, leave and click handlers serve room and sensor tiles; childOp tells
            // them which kind is being handled.
            p.MouseMove += p_MouseMove;
            p.MouseLeave += p_MouseLeave;
            p.MouseClick += p_MouseClick;
            p.ContextMenuStrip = this.contextMenuStrip1;
            p.Tag = key;
            TextBox t0 = new TextBox();
            t0.BorderStyle = BorderStyle.None;
            t0.Location = new Point(1, 25);
            t0.Size = new Size(130, 19);
            t0.BackColor = Color.FromArgb(128, 255, 128);
            t0.TextAlign = HorizontalAlignment.Center;
            t0.Font = new Font("微软雅黑", 11F, t0.Font.Style);
            t0.Text = key;
            t0.Cursor = Cursors.Hand;
            t0.Enabled = false;
            t0.MouseMove += tb_MouseMove;
            t0.MouseLeave += tb_MouseLeave;
            t0.ContextMenuStrip = this.contextMenuStrip1;
            p.Controls.Add(t0);
            return p;
        }

        /// <summary>
        /// 递归清除控件的子控件
        /// </summary>
        /// <param name="c"></param>
        private void disposeContol(Control c)
        {
            // Disposing a child removes it from its parent's Controls, so the loop always takes
            // index 0 and uses the count read before it; each child's own children are disposed
            // first, then the control itself.
            int controlCount = c.Controls.Count;
            if (controlCount > 0)
            {
                for (int i = 0; i < controlCount; i++)
                {
                    disposeContol(c.Controls[0]);
                }
            }
            c.Dispose();
        }

        #endregion

        #region 系统机柜画面
        /// <summary>
        /// 在panell1中显示温控柜中的温度传感器
        /// </summary>
        public void showSlave(Panel roomPanel)
        {
            // Switches to the cabinet view of the group named by roomPanel.Tag. Sensor tiles are
            // built only while HostModel.dicA and dicB are both empty; otherwise the cached tiles
            // are placed again unchanged, whichever group is passed. Any exception stops the
            // method silently.
            try
            {
                this.childOp = 2;
                try
                {
                    // Old tiles are disposed only when no tiles are cached; cached tiles are
                    // merely detached by the Clear calls below so they can be reused.
                    if (HostModel.dicA.Count < 1 && HostModel.dicB.Count < 1)
                    {
                        int countA = panelA.Controls.Count;
                        if (countA > 0)
                        {
                            for (int i = 0; i < countA; i++)
                            {
                                disposeContol(panelA.Controls[0]);
                            }
                        }
                        int countB = panelB.Controls.Count;
                        if (countB > 0)
                        {
                            for (int i = 0; i < countB; i++)
                            {
                                disposeContol(panelB.Controls[0]);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                panelA.Controls.Clear();
                panelB.Controls.Clear();
                panel3.Visible = false;
                panel7.Visible = true;
                // selPanel must already hold a room tile; if it is null the Tag access throws and
                // the outer catch leaves the view half switched.
                adminName.Text = selPanel.Tag.ToString();
                string groupKey = roomPanel.Tag.ToString();
                List<Dictionary<string, string>> list = null;
                if (HostModel.groupDic.ContainsKey(groupKey))
                {
                    list = HostModel.groupDic[groupKey];
                }
                if (list != null && list.Count > 0)
                {
                    if (HostModel.dicA.Count < 1 && HostModel.dicB.Count < 1)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // The tile key has the form TAG#NUM#UUID, e.g. "A#3#" for a slot with
                            // no device. Tag "A" tiles go to dicA and tag "B" tiles to dicB; a
                            // tile with any other tag is built but kept in neither and never
                            // shown.
                            string idName = list[i]["TAG"] + "#" + list[i]["NUM"] + "#" + list[i]["UUID"];
                            Panel p = addPanel(idName);
                            if ("A".Equals(list[i]["TAG"]))
                            {
                                HostModel.dicA.Add(idName, p);
                            }
                            else if ("B".Equals(list[i]["TAG"]))
                            {
                                HostModel.dicB.Add(idName, p);
                            }
                        }
                    }
                    int maxItemCount = panelA.Width / 89 - 2;
                    int x = (panelA.Width - 89 * maxItemCount) / 2;
                    int X = x;
                    List<string> keys = new List<string>();
                    int height = (panelA.Height - 108) / 2;
                    int Y = height;
                    keys.AddRange(HostModel.dicA.Keys);
                    // Each row starts at X 2 with a 65 px pitch (63 px tile plus 2 px gap): i = 0
                    // gives 2, i = 1 gives 67, i = 2 gives 132. Y centres the 108 px tile
                    // vertically, e.g. a 300 px high panel gives Y 96.
                    for (int i = 0; i < keys.Count; i++)
                    {
                        X = 2 * (i + 1) + i * 63;
                        HostModel.dicA[keys[i]].Location = new Point(X, Y);
                        this.panelA.Controls.Add(HostModel.dicA[keys[i]]);
                    }
                    // Row B uses the same X and Y rules in panelB, with the order taken from
                    // dicB's keys.
                    Y = height; X = x; keys.Clear(); keys.AddRange(HostModel.dicB.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        X = 2 * (i + 1) + i * 63;
                        HostModel.dicB[keys[i]].Location = new Point(X, Y);
                        this.panelB.Controls.Add(HostModel.dicB[keys[i]]);
                    }
                }
            }
            catch
            {

            }
        }

        public Panel addPanel(string str)
        {
            // str must split into at least three parts on '#', because the volume icon code reads
            // sss[2] whatever the length; the readings are looked up only when there are exactly
            // three.
            string[] sss = str.Split('#');
            Panel p = new Panel();
            p.BackColor = Color.FromArgb(153, 255, 0);
            // Layout of the 63x108 tile: t0 and t1 are the two channel readings on the top row, t2
            // shows TAG plus NUM (e.g. "A3") at Y 16, t3 the status text at Y 58 and the volume
            // icon at Y 78. t4 and t5 are hidden larger copies of the readings, tagged h1 and h2,
            // that the hover handler shows.
            p.Size = new Size(63, 108);
            p.Cursor = System.Windows.Forms.Cursors.Hand;
            p.MouseMove += p_MouseMove;
            p.MouseLeave += p_MouseLeave;
            p.MouseClick += p_MouseClick;
            p.ContextMenuStrip = this.contextMenuStrip1;
            p.Tag = str;
            TextBox t0 = new TextBox();
            t0.BorderStyle = BorderStyle.None;
            t0.Location = new Point(0, 0);
            t0.Size = new Size(30, 16);
            t0.BackColor = Color.FromArgb(128, 208, 255);
            t0.TextAlign = HorizontalAlignment.Center;
            t0.Font = new Font("微软雅黑", 8F, t0.Font.Style);
            t0.Tag = "T0";
            TextBox t1 = new TextBox();
            t1.BorderStyle = BorderStyle.None;
            t1.Location = new Point(33, 0);
            t1.Size = new Size(30, 16);
            t1.BackColor = Color.FromArgb(128, 208, 255);
            t1.TextAlign = HorizontalAlignment.Center;
            t1.Font = new Font("微软雅黑", 8F, t1.Font.Style);
            t1.Tag = "T1";
            TextBox tminus = new TextBox();
            tminus.BorderStyle = BorderStyle.None;
            tminus.Location = new Point(30, 0);
            tminus.Size = new Size(3, 16);
            tminus.BackColor = Color.White;
            tminus.TextAlign = HorizontalAlignment.Center;
            tminus.Font = new Font("微软雅黑", 8F, tminus.Font.Style);
            TextBox t2 = new TextBox();
            t2.BorderStyle = BorderStyle.None;
            t2.Location = new Point(0, 16);
            t2.Size = new Size(63, 28);
            t2.TextAlign = HorizontalAlignment.Center;
            t2.Font = new Font("微软雅黑", 20F, t2.Font.Style);
            t2.Text = sss[0] + sss[1];
            t2.Tag = "T2";
            TextBox t3 = new TextBox();
            t3.BorderStyle = BorderStyle.None;
            t3.Location = new Point(0, 58);
            t3.Size = new Size(63, 20);
            t3.TextAlign = HorizontalAlignment.Center;
            t3.Font = new Font("微软雅黑", 8F, t3.Font.Style);
            t3.Tag = "T3";
            t3.Text = "正常";//正常显示
            TextBox t4 = new TextBox();
            t4.BorderStyle = BorderStyle.None;
            t4.Location = new Point(0, 0);
            // showCH chooses the channels: 0 shows both, 1 only channel 1 (t0/t4), 2 only channel
            // 2 (t1/t5). With a single channel its overlay is multiline and 55 px high, covering
            // the whole reading area.
            if (Settings.Default.showCH == 1)
            {
                t4.Multiline = true;
                t4.Size = new Size(63, 55);
            }
            else
            {
                t4.Size = new Size(63, 27);
            }
            t4.BackColor = Color.White; ;
            t4.TextAlign = HorizontalAlignment.Center;
            t4.Font = new Font("微软雅黑", 15F, t0.Font.Style);
            t4.Visible = false;
            t4.Tag = "h1";
            TextBox t5 = new TextBox();
            t5.Font = new Font("微软雅黑", 15F, t5.Font.Style);
            if (Settings.Default.showCH == 2)
            {
                t5.Multiline = true;
                t5.Location = new Point(0, 0);
                t5.Size = new Size(63, 55);
            }
            else
            {
                t5.Location = new Point(0, 27);
                t5.Size = new Size(63, 28);
            }
            t5.Visible = false;
            t5.BackColor = Color.White;
            t5.TextAlign = HorizontalAlignment.Center;
            t5.BorderStyle = BorderStyle.None;
            t5.Tag = "h2";
            // An empty UUID, a UUID missing from histotyList, or a key not in three parts all show
            // the localized "no device" text with an empty status.
            if (sss.Length == 3)
            {
                if (string.IsNullOrEmpty(sss[2]))
                {
                    t0.Text = Properties.Settings.Default.language.Equals("en")?"No device":"无设备";
                    t1.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                    t4.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                    t5.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                    t3.Text = "";
                }
                else
                {
                    if (HostModel.histotyList.ContainsKey(sss[2]))
                    {
                        //标记温度报警线
                        double uper = HostModel.histotyList[sss[2]].Upper;
                        double lower = HostModel.histotyList[sss[2]].Lower;
                        #region 隐藏数据
                        // Channel 1 is evaluated unless only channel 2 is shown: an empty T1 shows
                        // "wait", "OffLine" shows offline, "error" or "Exception" shows a data
                        // error, and each of these except "wait" turns the cell and tile red.
                        if (!(Settings.Default.showCH == 2))
                        {
                            if (string.IsNullOrEmpty(HostModel.histotyList[sss[2]].T1))
                            {
                                t0.Text = "wait";
                                t4.Text = "wait";
                                t3.Text = "";
                            }
                            else
                            {
                                string temp = HostModel.histotyList[sss[2]].T1;
                                t0.Text = temp; t4.Text = temp;
                                if ("OffLine".Equals(temp))
                                {
                                    t0.BackColor = Color.FromArgb(255, 51, 102);
                                    t3.Text = Settings.Default.language.Equals("en") ? "Offline" : "掉线";
                                    p.BackColor = Color.FromArgb(255, 51, 102);
                                }
                                else if ("error".Equals(temp) || "Exception".Equals(temp))
                                {
                                    t0.BackColor = Color.FromArgb(255, 51, 102);
                                    t3.Text = Settings.Default.language.Equals("en") ? "Excepyion" : "数据异常";
                                    p.BackColor = Color.FromArgb(255, 51, 102);
                                }
                                else if (double.TryParse(temp, out double temp1))
                                {
                                    // Any other T1 is a number in the current culture; text that
                                    // does not parse is shown as it is, without a colour.
                                    temp1 = Settings.Default.unit.Equals("C") ? temp1 : (temp1 - 32) / 1.8;
                                    // Above Upper makes the cell red and below Lower makes it
                                    // blue; in both cases the whole tile turns red. A reading
                                    // exactly at a limit, or between them, changes no colour and
                                    // leaves the status as it was.
                                    if (temp1 > uper)
                                    {
                                        t0.BackColor = Color.FromArgb(255, 51, 102);
                                        t3.Text = Settings.Default.language.Equals("en") ? "High alarm" : "高温报警";
                                        p.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                    else if (temp1 < lower)
                                    {
                                        t0.BackColor = Color.FromArgb(51, 153, 255);
                                        t3.Text = Settings.Default.language.Equals("en") ? "Low alarm" : "低温报警";
                                        p.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                            }
                        }
                        #endregion
                        #region 显示数据
                        // Channel 2 follows the same rules and runs after channel 1, so its status
                        // text replaces channel 1's; for instance an empty T2 writes "wait" and
                        // clears a high alarm text set by channel 1.
                        if (!(Settings.Default.showCH == 1))
                        {
                            if (string.IsNullOrEmpty(HostModel.histotyList[sss[2]].T2))
                            {
                                t1.Text = "wait";
                                t5.Text = "wait";
                                t3.Text = "";
                            }
                            else
                            {
                                string temp = HostModel.histotyList[sss[2]].T2;
                                t1.Text = temp; t5.Text = temp;
                                if ("OffLine".Equals(temp))
                                {
                                    t1.BackColor = Color.FromArgb(255, 51, 102);
                                    t3.Text = Settings.Default.language.Equals("en") ? "Offline" : "掉线";
                                    p.BackColor = Color.FromArgb(255, 51, 102);
                                }
                                else if ("error".Equals(temp) || "Exception".Equals(temp))
                                {
                                    t1.BackColor = Color.FromArgb(255, 51, 102);
                                    t3.Text = Settings.Default.language.Equals("en") ? "Excepyion" : "数据异常";
                                    p.BackColor = Color.FromArgb(255, 51, 102);
                                }
                                else if (double.TryParse(temp, out double temp1))
                                {
                                    // A sensor whose entry in HostModel.d contains "%RH" is not
                                    // converted even in Fahrenheit mode, so its value is compared
                                    // with Upper and Lower unchanged.
                                    temp1 = Settings.Default.unit.Equals("C") || (HostModel.d.ContainsKey(sss[2]) && HostModel.d[sss[2]].Contains("%RH")) ? temp1 : (temp1 - 32) / 1.8;
                                    if (temp1 > uper)
                                    {
                                        t1.BackColor = Color.FromArgb(255, 51, 102);
                                        t3.Text = Settings.Default.language.Equals("en") ? "High alarm" : "高温报警";
                                        p.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                    else if (temp1 < lower)
                                    {
                                        t1.BackColor = Color.FromArgb(51, 153, 255);
                                        t3.Text = Settings.Default.language.Equals("en") ? "Low alarm" : "低温报警";
                                        p.BackColor = Color.FromArgb(255, 51, 102);
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        t0.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                        t1.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                        t4.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                        t5.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                        t3.Text = "";
                    }
                }
            }
            else
            {
                t0.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                t1.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                t4.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                t5.Text = Properties.Settings.Default.language.Equals("en") ? "No device" : "无设备";
                t3.Text = "";
            }
            PictureBox vol = new PictureBox();
            // Icons are loaded by relative file name, so vol.png and novol.png must be in the
            // process's current directory.
            vol.Image = Image.FromFile("vol.png");
            vol.Location = new Point(0, 78);
            vol.Size = new Size(63, 30);
            vol.SizeMode = PictureBoxSizeMode.Zoom;
            vol.Click += pictureBox4_Click;
            vol.Tag = str;
            // A UUID seen for the first time is registered as not muted and keeps vol.png; for one
            // already registered the icon is reloaded from its flag, true giving novol.png and
            // false vol.png.
            if (!string.IsNullOrEmpty(sss[2]) && !HostModel.isCloseVol.ContainsKey(sss[2]))
            {
                HostModel.isCloseVol.Add(sss[2], false);
            }
            else
            {
                if (HostModel.isCloseVol.ContainsKey(sss[2]))
                {
                    vol.Image.Dispose();
                    if (HostModel.isCloseVol[sss[2]])
                    {
                        vol.Image = Image.FromFile("novol.png");
                    }
                    else
                    {
                        vol.Image = Image.FromFile("vol.png");
                    }
                }
            }
            p.Controls.Add(vol);
            // Disabled text boxes show text but take no input; t2 stays read-only and keeps the
            // tile's context menu.
            t0.Enabled = false; t1.Enabled = false; tminus.Enabled = false;
            t2.Enabled = false; t3.Enabled = false;
            t2.Cursor = System.Windows.Forms.Cursors.Hand;
            t2.ReadOnly = true;
            t2.ContextMenuStrip = this.contextMenuStrip1;
            // Controls added earlier sit higher in the z-order, so the icon is on top and each
            // overlay (t4, t5) is added before its reading box and covers it once made visible.
            if (Settings.Default.showCH == 0 || Settings.Default.showCH == 1)
            {
                t4.Enabled = false;
                p.Controls.Add(t4);
                p.Controls.Add(t0);
            }
            if (Settings.Default.showCH == 0 || Settings.Default.showCH == 2)
            {
                t5.Enabled = false;
                p.Controls.Add(t5);
                p.Controls.Add(t1);
            }
            p.Controls.Add(t2);
            p.Controls.Add(t3);
            return p;
        }

        /// <summary>
        /// On a room tile (childOp 1) the tile is only recorded in selPanel. On a sensor tile the
        /// tile is recorded in childPanel and its h1/h2 overlays are made visible once per entry,
        /// guarded by diyi.
        /// </summary>
        private void p_MouseMove(object sender, MouseEventArgs e)
        {
            Panel panel = (Panel)sender;
            if (childOp == 1)
            {
                selPanel = panel;
            }
            else
            {
                childPanel = panel;
                if (diyi)
                {
                    foreach (Control c in childPanel.Controls)
                    {
                        if (c is TextBox && ("h1".Equals(c.Tag) || "h2".Equals(c.Tag)))
                        {
                            c.Visible = true;
                        }
                    }
                    diyi = false;
                }
            }
        }

        /// <summary>
        /// Only matters in the cabinet view: hides the h1/h2 overlays of the last hovered sensor
        /// tile and sets diyi again so the next hover shows them. Nothing happens if no sensor tile
        /// has been hovered yet.
        /// </summary>
        private void p_MouseLeave(object sender, EventArgs e)
        {
            if (childOp != 1)
            {
                if (childPanel != null)
                {
                    foreach (Control c in childPanel.Controls)
                    {
                        if (c is TextBox && ("h1".Equals(c.Tag) || "h2".Equals(c.Tag)))
                        {
                            c.Visible = false;
                        }
                    }
                    diyi = true;
                }
            }
        }
        #endregion
    }
}
