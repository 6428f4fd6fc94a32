#pragma warning disable 1591

namespace RF
{
    partial class SlaveForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体生成器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(121, 347);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(200, 203);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 29);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SlaveForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 371);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SlaveForm";
            this.Text = "SlaveForm";
            this.Load += new System.EventHandler(this.SlaveForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TreeNode tn;
        private System.Windows.Forms.TreeNode nt1;
        private System.Windows.Forms.TreeNode nt2;
        private System.Windows.Forms.TreeNode nt3;
        private System.Windows.Forms.TreeNode nt4;
        private System.Windows.Forms.TreeNode nt5;
        private System.Windows.Forms.TreeNode nt6;
        private System.Windows.Forms.TreeNode nt7;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button button1;
        private int iActulaWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;//获取主屏幕的宽度
        private int iActulaHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;//获取主屏幕的高度
    }
}
#pragma warning restore 1591
