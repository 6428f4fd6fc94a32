/*
 * Skinned window whose constructor builds its designer-defined controls.
 */
using CCWin;

namespace RF
{
    /// <summary>
    /// 帮助信息
    /// </summary>
    public partial class HelpForm : CCSkinMain
    {
        public HelpForm()
        {
            InitializeComponent();
        }
    }
}
