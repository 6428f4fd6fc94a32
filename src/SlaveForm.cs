/*
 * Shows a checkable tree with one root labelled COM3 and seven child device nodes. Checking or
 * clearing the root checks or clears every child, and the confirm button reports each checked
 * child in its own message box. The Load handler fills the node fields that the other two handlers
 * read, so both handlers rely on Load having run first.
 */
using System;
using System.Windows.Forms;

namespace RF
{
    public partial class SlaveForm : Form
    {
        public SlaveForm()
        {
            InitializeComponent();
        }

        private void SlaveForm_Load(object sender, EventArgs e)
        {
            treeView1.CheckBoxes = true;

            tn = this.treeView1.Nodes.Add("COM3");
            nt1 = new TreeNode("设备1");
            nt2 = new TreeNode("设备2");
            nt3 = new TreeNode("设备3");
            nt4 = new TreeNode("设备4");
            nt5 = new TreeNode("设备5");
            nt6 = new TreeNode("设备6");
            nt7 = new TreeNode("设备7");
            tn.Nodes.Add(nt1);
            tn.Nodes.Add(nt2);
            tn.Nodes.Add(nt3);
            tn.Nodes.Add(nt4);
            tn.Nodes.Add(nt5);
            tn.Nodes.Add(nt6);
            tn.Nodes.Add(nt7);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        //父节点的选中与不选中会影响其所有子节点
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck again for that child. In those nested
            // calls e.Node is not tn, so they change nothing, and checking a single child never
            // updates the root.
            if (tn.Checked == true)
            {
                if (e.Node == tn)
                {
                    nt1.Checked = true;
                    nt2.Checked = true;
                    nt3.Checked = true;
                    nt4.Checked = true;
                    nt5.Checked = true;
                    nt6.Checked = true;
                    nt7.Checked = true;
                }
            }
            else
            {
                if (e.Node == tn)
                {
                    nt1.Checked = false;
                    nt2.Checked = false;
                    nt3.Checked = false;
                    nt4.Checked = false;
                    nt5.Checked = false;
                    nt6.Checked = false;
                    nt7.Checked = false;
                }
            }
        }

        //显示选中的子节点
        private void button1_Click(object sender, EventArgs e)
        {
            // Children are visited in the order Load added them, so checked devices 1 to 7 appear
            // in that order, one box per device; with none checked nothing is shown.
            for (int i = 0; i < tn.Nodes.Count; i++)
            {
                if (tn.Nodes[i].Checked == true)
                {
                    string s = tn.Nodes[i].Text;
                    MessageBox.Show(s);
                }
            }
        }

    }
}
