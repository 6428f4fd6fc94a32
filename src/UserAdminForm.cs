/*
 * Lists administrators from HostModel.dicUser in a read-only grid with update and delete link
 * columns. The link label opens a registration dialog, and each row's update link opens an edit
 * dialog. After a confirmed delete, the form removes the user from User.xml, reloads dicUser and
 * redraws the grid.
 */
using System;
using System.Windows.Forms;
using CCWin;
using RF.Model;

namespace RF
{
    public partial class UserAdminForm : CCSkinMain
    {

        public UserAdminForm()
        {
            InitializeComponent();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RegistForm rf = new RegistForm();
            // The dialog gets a reference back to this form through its ua field.
            rf.ua = this;
            rf.ShowDialog();
        }

        private void UserAdminForm_Load(object sender, EventArgs e)
        {
            dataGridView1.ClearSelection();
            showUser();
        }

        public void showUser()
        {
            // Rows are rebuilt from scratch on each call, numbered from 1 in dicUser's enumeration
            // order, so calling it after any change to dicUser shows the current set.
            dataGridView1.Rows.Clear();
            int index = 1;
            foreach (User user in HostModel.dicUser.Values)
            {
                string[] r = new string[] { index + "", user.UserName, user.UserID, Properties.Settings.Default.language.Equals("en") ? "Update" : "修改", Properties.Settings.Default.language.Equals("en") ? "Delete" : "删除" };
                dataGridView1.Rows.Add(r);         //添加下一行
                index++;
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int uColumnIndex = e.ColumnIndex;
            // Column 3 holds the update link and column 4 the delete link. RowIndex is -1 for
            // header clicks, which the >= 0 tests exclude, and the user ID is read from column 2.
            if (uColumnIndex == 3 && e.RowIndex >= 0)
            {
               int rowIndex = e.RowIndex;
               string uid = (string)dataGridView1.Rows[rowIndex].Cells[2].Value;
               EditForm ef = new EditForm(uid);
               ef.ShowDialog();
            }
            else if (uColumnIndex == 4 && e.RowIndex >= 0)
            {
                DialogResult dialogResult;
                if (Properties.Settings.Default.language.Equals("en"))
                {
                    dialogResult = MessageBox.Show("Are you exit?", "Exit", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                else
                {
                    dialogResult = MessageBox.Show("您确定要删除该管理员吗？", "退出", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }

                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    int rowIndex = e.RowIndex;
                    string uid = (string)dataGridView1.Rows[rowIndex].Cells[2].Value;
                    XmlOperating.deleteUser(uid);
                    XmlOperating.loadUser();
                    this.showUser();


                }


            }
            else
            {
                dataGridView1.ClearSelection();
            }
        }

    }
}
