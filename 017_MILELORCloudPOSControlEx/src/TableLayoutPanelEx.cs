using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// TableLayoutPanel drawn double buffered, so the keyboards' many cells repaint without flicker.
    /// </summary>
    public class TableLayoutPanelEx : TableLayoutPanel
    {
        public TableLayoutPanelEx()
        {
            this.DoubleBuffered = true;
        }

        public TableLayoutPanelEx(System.ComponentModel.IContainer container) : this()
        {
            container.Add(this);
        }
    }
}
