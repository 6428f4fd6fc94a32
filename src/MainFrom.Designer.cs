#pragma warning disable 1591

namespace RF
{
    partial class MainFrom
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrom));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.port = new System.IO.Ports.SerialPort(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.back = new System.ComponentModel.BackgroundWorker();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.skinButton9 = new CCWin.SkinControl.SkinButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.addButton = new CCWin.SkinControl.SkinButton();
            this.skinButton2 = new CCWin.SkinControl.SkinButton();
            this.skinButton8 = new CCWin.SkinControl.SkinButton();
            this.button1 = new CCWin.SkinControl.SkinButton();
            this.button5 = new CCWin.SkinControl.SkinButton();
            this.skinButton10 = new CCWin.SkinControl.SkinButton();
            this.skinButton1 = new CCWin.SkinControl.SkinButton();
            this.skinButton3 = new CCWin.SkinControl.SkinButton();
            this.skinButton4 = new CCWin.SkinControl.SkinButton();
            this.btnOpenFile = new CCWin.SkinControl.SkinButton();
            this.skinButton5 = new CCWin.SkinControl.SkinButton();
            this.skinButton6 = new CCWin.SkinControl.SkinButton();
            this.skinButton7 = new CCWin.SkinControl.SkinButton();
            this.button3 = new CCWin.SkinControl.SkinButton();
            this.button4 = new CCWin.SkinControl.SkinButton();
            this.helpButton = new CCWin.SkinControl.SkinButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.itempanel = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.adminName = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel6 = new System.Windows.Forms.LinkLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.panelA = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.panelB = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel8 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.uuidlabel = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tempt1 = new System.Windows.Forms.Label();
            this.tempt2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.maxt1 = new System.Windows.Forms.Label();
            this.maxt2 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.mint1 = new System.Windows.Forms.Label();
            this.mint2 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.voltLabel = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.curvepanel = new System.Windows.Forms.Panel();
            this.chart = new AxTeeChart.AxTChart();
            this.tablepanel = new System.Windows.Forms.Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.hslCurve1 = new HslControls.HslCurve();
            this.userCurve1 = new HslCommunication.Controls.UserCurve();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.curvepanel.SuspendLayout();
            this.tablepanel.SuspendLayout();
            this.panel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer4
            // 
            this.timer4.Interval = 1000;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // timer5
            // 
            this.timer5.Interval = 2000;
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            // 
            // timer6
            // 
            this.timer6.Interval = 1000;
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // port
            // 
            this.port.BaudRate = 115200;
            this.port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.port_DataReceived);
            // 
            // toolTip1
            // 
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // back
            // 
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 48);
            // 
            // 修改ToolStripMenuItem
            // 
            resources.ApplyResources(this.修改ToolStripMenuItem, "修改ToolStripMenuItem");
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            resources.ApplyResources(this.删除ToolStripMenuItem, "删除ToolStripMenuItem");
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.AutoSize = false;
            this.label8.Location = new System.Drawing.Point(10, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 20);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(50, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(95, 25);
            this.comboBox1.TabIndex = 14;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // skinButton9
            // 
            resources.ApplyResources(this.skinButton9, "skinButton9");
            this.skinButton9.Location = new System.Drawing.Point(150, 4);
            this.skinButton9.Name = "skinButton9";
            this.skinButton9.Size = new System.Drawing.Size(85, 28);
            this.skinButton9.UseVisualStyleBackColor = true;
            this.skinButton9.TabIndex = 15;
            this.skinButton9.Click += new System.EventHandler(this.skinButton9_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            this.pictureBox1.Location = new System.Drawing.Point(240, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.AutoSize = false;
            this.label3.Location = new System.Drawing.Point(275, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 20);
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(320, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.AutoSize = false;
            this.label4.Location = new System.Drawing.Point(430, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            // 
            // label9
            // 
            this.label9.AutoSize = false;
            this.label9.Location = new System.Drawing.Point(495, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 20);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.AutoSize = false;
            this.label5.Location = new System.Drawing.Point(535, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 20);
            // 
            // label7
            // 
            this.label7.AutoSize = false;
            this.label7.Location = new System.Drawing.Point(580, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 20);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.progressBar2);
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Location = new System.Drawing.Point(645, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 40);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 17);
            this.progressBar1.Maximum = 40;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(160, 16);
            this.progressBar1.TabIndex = 24;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(170, 17);
            this.progressBar2.Maximum = 5;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(68, 16);
            this.progressBar2.TabIndex = 25;
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Location = new System.Drawing.Point(10, 40);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(85, 28);
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.TabIndex = 26;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // skinButton2
            // 
            resources.ApplyResources(this.skinButton2, "skinButton2");
            this.skinButton2.Location = new System.Drawing.Point(100, 40);
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.Size = new System.Drawing.Size(85, 28);
            this.skinButton2.UseVisualStyleBackColor = true;
            this.skinButton2.TabIndex = 27;
            this.skinButton2.Click += new System.EventHandler(this.skinButton2_Click);
            this.skinButton2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.skinButton2_MouseMove);
            // 
            // skinButton8
            // 
            resources.ApplyResources(this.skinButton8, "skinButton8");
            this.skinButton8.Location = new System.Drawing.Point(190, 40);
            this.skinButton8.Name = "skinButton8";
            this.skinButton8.Size = new System.Drawing.Size(85, 28);
            this.skinButton8.UseVisualStyleBackColor = true;
            this.skinButton8.TabIndex = 28;
            this.skinButton8.Click += new System.EventHandler(this.skinButton8_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(280, 40);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 28);
            this.button1.UseVisualStyleBackColor = true;
            this.button1.TabIndex = 29;
            this.button1.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Location = new System.Drawing.Point(370, 40);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(85, 28);
            this.button5.UseVisualStyleBackColor = true;
            this.button5.TabIndex = 30;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // skinButton10
            // 
            resources.ApplyResources(this.skinButton10, "skinButton10");
            this.skinButton10.Location = new System.Drawing.Point(460, 40);
            this.skinButton10.Name = "skinButton10";
            this.skinButton10.Size = new System.Drawing.Size(85, 28);
            this.skinButton10.UseVisualStyleBackColor = true;
            this.skinButton10.TabIndex = 31;
            this.skinButton10.Click += new System.EventHandler(this.skinButton10_Click);
            // 
            // skinButton1
            // 
            resources.ApplyResources(this.skinButton1, "skinButton1");
            this.skinButton1.Location = new System.Drawing.Point(550, 40);
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.Size = new System.Drawing.Size(85, 28);
            this.skinButton1.UseVisualStyleBackColor = true;
            this.skinButton1.TabIndex = 32;
            this.skinButton1.Click += new System.EventHandler(this.button1_Click);
            // 
            // skinButton3
            // 
            resources.ApplyResources(this.skinButton3, "skinButton3");
            this.skinButton3.Location = new System.Drawing.Point(640, 40);
            this.skinButton3.Name = "skinButton3";
            this.skinButton3.Size = new System.Drawing.Size(85, 28);
            this.skinButton3.UseVisualStyleBackColor = true;
            this.skinButton3.TabIndex = 33;
            this.skinButton3.Click += new System.EventHandler(this.skinButton3_Click);
            // 
            // skinButton4
            // 
            resources.ApplyResources(this.skinButton4, "skinButton4");
            this.skinButton4.Location = new System.Drawing.Point(730, 40);
            this.skinButton4.Name = "skinButton4";
            this.skinButton4.Size = new System.Drawing.Size(85, 28);
            this.skinButton4.UseVisualStyleBackColor = true;
            this.skinButton4.TabIndex = 34;
            this.skinButton4.Click += new System.EventHandler(this.skinButton4_Click);
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.Location = new System.Drawing.Point(820, 40);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(85, 28);
            this.btnOpenFile.UseVisualStyleBackColor = true;
            this.btnOpenFile.Visible = false;
            this.btnOpenFile.TabIndex = 35;
            // 
            // skinButton5
            // 
            resources.ApplyResources(this.skinButton5, "skinButton5");
            this.skinButton5.Location = new System.Drawing.Point(10, 74);
            this.skinButton5.Name = "skinButton5";
            this.skinButton5.Size = new System.Drawing.Size(85, 28);
            this.skinButton5.UseVisualStyleBackColor = true;
            this.skinButton5.TabIndex = 36;
            this.skinButton5.Click += new System.EventHandler(this.skinButton5_Click);
            // 
            // skinButton6
            // 
            resources.ApplyResources(this.skinButton6, "skinButton6");
            this.skinButton6.Location = new System.Drawing.Point(100, 74);
            this.skinButton6.Name = "skinButton6";
            this.skinButton6.Size = new System.Drawing.Size(85, 28);
            this.skinButton6.UseVisualStyleBackColor = true;
            this.skinButton6.TabIndex = 37;
            this.skinButton6.Click += new System.EventHandler(this.skinButton6_Click);
            // 
            // skinButton7
            // 
            resources.ApplyResources(this.skinButton7, "skinButton7");
            this.skinButton7.Location = new System.Drawing.Point(190, 74);
            this.skinButton7.Name = "skinButton7";
            this.skinButton7.Size = new System.Drawing.Size(85, 28);
            this.skinButton7.UseVisualStyleBackColor = true;
            this.skinButton7.TabIndex = 38;
            this.skinButton7.Click += new System.EventHandler(this.skinButton7_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Location = new System.Drawing.Point(280, 74);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 28);
            this.button3.UseVisualStyleBackColor = true;
            this.button3.TabIndex = 39;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Location = new System.Drawing.Point(370, 74);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 28);
            this.button4.UseVisualStyleBackColor = true;
            this.button4.TabIndex = 40;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Location = new System.Drawing.Point(460, 74);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(85, 28);
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.TabIndex = 41;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = System.Drawing.SystemIcons.Information.ToBitmap();
            this.pictureBox2.Location = new System.Drawing.Point(552, 75);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(26, 26);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            this.pictureBox3.Location = new System.Drawing.Point(584, 75);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(26, 26);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.AutoSize = false;
            this.label17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label17.Location = new System.Drawing.Point(620, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(45, 20);
            this.label17.Click += new System.EventHandler(this.label17_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.AutoSize = false;
            this.label6.Location = new System.Drawing.Point(665, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 20);
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Location = new System.Drawing.Point(710, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 20);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.panel2.Location = new System.Drawing.Point(900, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(380, 110);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.linkLabel2);
            this.panel4.Controls.Add(this.comboBox2);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel4.Location = new System.Drawing.Point(0, 110);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1280, 34);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.AutoSize = false;
            this.label11.Location = new System.Drawing.Point(10, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 20);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Location = new System.Drawing.Point(60, 5);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(160, 25);
            this.comboBox2.TabIndex = 50;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged_1);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(235, 9);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabIndex = 51;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.linkLabel4);
            this.panel1.Controls.Add(this.linkLabel3);
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1280, 650);
            this.panel1.Visible = false;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.userCurve1);
            this.panel11.Controls.Add(this.hslCurve1);
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel11.BackColor = System.Drawing.Color.White;
            this.panel11.Location = new System.Drawing.Point(0, 110);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1280, 650);
            this.panel11.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.itempanel);
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel3.Location = new System.Drawing.Point(0, 144);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1280, 616);
            // 
            // itempanel
            // 
            this.itempanel.AutoScroll = true;
            this.itempanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itempanel.Name = "itempanel";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.splitter1);
            this.panel7.Controls.Add(this.splitContainer1);
            this.panel7.Controls.Add(this.linkLabel6);
            this.panel7.Controls.Add(this.linkLabel1);
            this.panel7.Controls.Add(this.adminName);
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel7.Location = new System.Drawing.Point(0, 144);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1280, 616);
            this.panel7.Visible = false;
            // 
            // adminName
            // 
            this.adminName.AutoSize = false;
            this.adminName.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.adminName.Location = new System.Drawing.Point(10, 4);
            this.adminName.Name = "adminName";
            this.adminName.Size = new System.Drawing.Size(300, 30);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(320, 12);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabIndex = 58;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkLabel6
            // 
            resources.ApplyResources(this.linkLabel6, "linkLabel6");
            this.linkLabel6.AutoSize = true;
            this.linkLabel6.Location = new System.Drawing.Point(450, 12);
            this.linkLabel6.Name = "linkLabel6";
            this.linkLabel6.Visible = false;
            this.linkLabel6.TabIndex = 59;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelA);
            this.splitContainer1.Panel1.Controls.Add(this.panel10);
            this.splitContainer1.Panel2.Controls.Add(this.panelB);
            this.splitContainer1.Panel2.Controls.Add(this.panel9);
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.splitContainer1.Location = new System.Drawing.Point(0, 40);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(1280, 536);
            this.splitContainer1.SplitterDistance = 266;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label10);
            this.panel10.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(1280, 26);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.AutoSize = false;
            this.label10.Location = new System.Drawing.Point(10, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            // 
            // panelA
            // 
            this.panelA.AutoScroll = true;
            this.panelA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelA.Name = "panelA";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label28);
            this.panel9.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1280, 26);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.AutoSize = false;
            this.label28.Location = new System.Drawing.Point(10, 4);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(100, 20);
            // 
            // panelB
            // 
            this.panelB.AutoScroll = true;
            this.panelB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelB.Name = "panelB";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1280, 3);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.textBox5);
            this.panel8.Controls.Add(this.textBox4);
            this.panel8.Controls.Add(this.textBox3);
            this.panel8.Controls.Add(this.textBox2);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1280, 34);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(153, 255, 0);
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(10, 8);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(80, 20);
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox2.TabIndex = 69;
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(255, 51, 102);
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Location = new System.Drawing.Point(100, 8);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(80, 20);
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox3.TabIndex = 70;
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.BackColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox4.Location = new System.Drawing.Point(190, 8);
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(80, 20);
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox4.TabIndex = 71;
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.BackColor = System.Drawing.Color.FromArgb(128, 208, 255);
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox5.Location = new System.Drawing.Point(280, 8);
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(80, 20);
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox5.TabIndex = 72;
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(10, 8);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabIndex = 73;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(70, 8);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabIndex = 74;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label18);
            this.panel5.Controls.Add(this.voltLabel);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.mint2);
            this.panel5.Controls.Add(this.mint1);
            this.panel5.Controls.Add(this.label16);
            this.panel5.Controls.Add(this.maxt2);
            this.panel5.Controls.Add(this.maxt1);
            this.panel5.Controls.Add(this.label15);
            this.panel5.Controls.Add(this.tempt2);
            this.panel5.Controls.Add(this.tempt1);
            this.panel5.Controls.Add(this.label14);
            this.panel5.Controls.Add(this.textBox1);
            this.panel5.Controls.Add(this.uuidlabel);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel5.Location = new System.Drawing.Point(0, 30);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1280, 115);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.AutoSize = false;
            this.label12.Location = new System.Drawing.Point(10, 8);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 20);
            // 
            // uuidlabel
            // 
            this.uuidlabel.AutoSize = false;
            this.uuidlabel.Location = new System.Drawing.Point(80, 8);
            this.uuidlabel.Name = "uuidlabel";
            this.uuidlabel.Size = new System.Drawing.Size(150, 20);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(240, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(300, 23);
            this.textBox1.TabIndex = 78;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.AutoSize = false;
            this.label14.Location = new System.Drawing.Point(10, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(150, 20);
            // 
            // tempt1
            // 
            this.tempt1.AutoSize = false;
            this.tempt1.Location = new System.Drawing.Point(165, 38);
            this.tempt1.Name = "tempt1";
            this.tempt1.Size = new System.Drawing.Size(70, 20);
            // 
            // tempt2
            // 
            this.tempt2.AutoSize = false;
            this.tempt2.Location = new System.Drawing.Point(240, 38);
            this.tempt2.Name = "tempt2";
            this.tempt2.Size = new System.Drawing.Size(70, 20);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.AutoSize = false;
            this.label15.Location = new System.Drawing.Point(10, 63);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 20);
            // 
            // maxt1
            // 
            this.maxt1.AutoSize = false;
            this.maxt1.Location = new System.Drawing.Point(165, 63);
            this.maxt1.Name = "maxt1";
            this.maxt1.Size = new System.Drawing.Size(70, 20);
            // 
            // maxt2
            // 
            this.maxt2.AutoSize = false;
            this.maxt2.Location = new System.Drawing.Point(240, 63);
            this.maxt2.Name = "maxt2";
            this.maxt2.Size = new System.Drawing.Size(70, 20);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.AutoSize = false;
            this.label16.Location = new System.Drawing.Point(10, 88);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(150, 20);
            // 
            // mint1
            // 
            this.mint1.AutoSize = false;
            this.mint1.Location = new System.Drawing.Point(165, 88);
            this.mint1.Name = "mint1";
            this.mint1.Size = new System.Drawing.Size(70, 20);
            // 
            // mint2
            // 
            this.mint2.AutoSize = false;
            this.mint2.Location = new System.Drawing.Point(240, 88);
            this.mint2.Name = "mint2";
            this.mint2.Size = new System.Drawing.Size(70, 20);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.AutoSize = false;
            this.label13.Location = new System.Drawing.Point(330, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 20);
            // 
            // voltLabel
            // 
            this.voltLabel.AutoSize = false;
            this.voltLabel.Location = new System.Drawing.Point(410, 38);
            this.voltLabel.Name = "voltLabel";
            this.voltLabel.Size = new System.Drawing.Size(80, 20);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.AutoSize = false;
            this.label18.Location = new System.Drawing.Point(330, 88);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(200, 20);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.tablepanel);
            this.panel6.Controls.Add(this.curvepanel);
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.panel6.Location = new System.Drawing.Point(0, 150);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1280, 500);
            // 
            // curvepanel
            // 
            this.curvepanel.Controls.Add(this.chart);
            this.curvepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curvepanel.Name = "curvepanel";
            // 
            // chart
            // 
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Name = "chart";
            this.chart.TabIndex = 93;
            this.chart.OnMouseMove += new AxTeeChart.ITChartEvents_OnMouseMoveEventHandler(this.chart1_OnMouseMove);
            // 
            // tablepanel
            // 
            this.tablepanel.Controls.Add(this.dgv);
            this.tablepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablepanel.Name = "tablepanel";
            this.tablepanel.Visible = false;
            // 
            // dgv
            // 
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom));
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(390, 15);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.Size = new System.Drawing.Size(500, 470);
            this.dgv.TabIndex = 95;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.comboBox3);
            this.panel12.Controls.Add(this.label20);
            this.panel12.Controls.Add(this.label19);
            this.panel12.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(1280, 36);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.AutoSize = false;
            this.label19.Location = new System.Drawing.Point(10, 9);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 20);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.AutoSize = false;
            this.label20.Location = new System.Drawing.Point(200, 9);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 20);
            // 
            // comboBox3
            // 
            this.comboBox3.Items.AddRange(new object[] {
            "ALL"});
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.Location = new System.Drawing.Point(260, 5);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(200, 25);
            this.comboBox3.TabIndex = 101;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // hslCurve1
            // 
            this.hslCurve1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hslCurve1.Name = "hslCurve1";
            this.hslCurve1.TabIndex = 102;
            // 
            // userCurve1
            // 
            this.userCurve1.Name = "userCurve1";
            this.userCurve1.Size = new System.Drawing.Size(10, 10);
            this.userCurve1.Visible = false;
            this.userCurve1.TabIndex = 103;
            // 
            // MainFrom
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.skinButton9);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.skinButton2);
            this.Controls.Add(this.skinButton8);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.skinButton10);
            this.Controls.Add(this.skinButton1);
            this.Controls.Add(this.skinButton3);
            this.Controls.Add(this.skinButton4);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.skinButton5);
            this.Controls.Add(this.skinButton6);
            this.Controls.Add(this.skinButton7);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel7);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "MainFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFrom_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.MainFrom_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.curvepanel.ResumeLayout(false);
            this.tablepanel.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private CCWin.SkinControl.SkinButton button5;
        private CCWin.SkinControl.SkinButton button3;
        private CCWin.SkinControl.SkinButton button4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private AxTeeChart.AxTChart chart;
    }
}
#pragma warning restore 1591
