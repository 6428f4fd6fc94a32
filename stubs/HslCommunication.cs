// Stand-in for HslCommunication's UserCurve control (not served by any package registry): the program
// only declares a field of this type.
using System.Windows.Forms;

namespace HslCommunication.Controls
{
    public class UserCurve : UserControl
    {
    }
}
