using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard : UserControl
    {
    }
}
