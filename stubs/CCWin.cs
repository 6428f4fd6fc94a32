// Stand-in for the CCWin skin library (not served by any package registry): CCSkinMain is a plain
// Form and SkinButton a plain Button, with only the members that the program uses.
using System.Windows.Forms;

namespace CCWin
{
    public class CCSkinMain : Form
    {
        /// <summary>Whether the skin draws the window icon; the plain form has nothing to draw.</summary>
        public bool ShowDrawIcon { get; set; }
    }
}

namespace CCWin.SkinControl
{
    public class SkinButton : Button
    {
    }
}
