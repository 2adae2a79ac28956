using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// Base of the tool screens, written from its callers: besides what Form gives, the borderless
    /// screens drag the window from their toolbar's MouseDown through MoveForm.
    /// </summary>
    public class FrmBase : Form
    {
        /// <summary>
        /// Moves the whole window while the left mouse button is held.
        /// </summary>
        protected void MoveForm(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }
    }
}
