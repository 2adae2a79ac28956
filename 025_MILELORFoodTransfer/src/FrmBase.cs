using System.Windows.Forms;

namespace MILELOR.Food.Transfer
{
    /// <summary>
    /// Base of the store sync tool's forms, written from its callers: they use only what Form gives.
    /// </summary>
    public class FrmBase : Form
    {
    }
}
