using System.Windows.Forms;

namespace MILELOR.Food.Printer
{
    /// <summary>
    /// Base of the kitchen-printing forms, written from its callers: they use only what Form gives.
    /// </summary>
    public class FrmBase : Form
    {
    }
}
