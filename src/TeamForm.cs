/*
 * Fills a read-only two-column grid with the name and ID of each user in HostModel.dicUser, then
 * clears the grid's default selection.
 */
using System;
using CCWin;
using RF.Model;

namespace RF
{
    /// <summary>
    /// 团队机构管理：负责监控的管理员
    /// </summary>
    public partial class TeamForm : CCSkinMain
    {
        public TeamForm()
        {
            InitializeComponent();
        }

        private void TeamForm_Load(object sender, EventArgs e)
        {
            foreach (User user in HostModel.dicUser.Values)
            {
                dataGridView1.Rows.Add(user.UserName, user.UserID);
            }
            dataGridView1.ClearSelection();
        }
    }
}
