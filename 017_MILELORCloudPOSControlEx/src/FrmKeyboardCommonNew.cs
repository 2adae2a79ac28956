using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The newer number pad form of the sale screens. They only hold a field of this type
    /// (keyboardnew) and call none of its members, so it has none of its own.
    /// </summary>
    public class FrmKeyboardCommonNew : Form
    {
    }
}
