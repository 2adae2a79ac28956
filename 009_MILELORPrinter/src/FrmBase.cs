using System.Windows.Forms;

namespace MILELOR.Printer
{
    /// <summary>
    /// Base of the kitchen-print service's forms, written from its callers: they use only what Form gives.
    /// </summary>
    public class FrmBase : Form
    {
    }
}
