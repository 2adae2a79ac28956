using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 竖屏客显: the customer display of a portrait screen; the same parts as FrmDisplay, with the
    /// pictures, QR code and collection summary above the item list instead of beside it.
    /// </summary>
    public class FrmVerticalDisplay : FrmDisplay
    {
        public FrmVerticalDisplay()
            : this(null)
        {
        }

        public FrmVerticalDisplay(Point? mainFormLocation)
            : base(mainFormLocation)
        {
            this.Name = "FrmVerticalDisplay";
            this.pnlSide.Dock = DockStyle.Top;
            this.pnlSide.Height = this.Height / 2;
        }
    }
}
