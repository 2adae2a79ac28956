using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    /// <summary>
    /// Base of the tool screens, written from its callers: besides what Form gives, the borderless
    /// screens drag the window from their toolbar's MouseDown through MoveForm. KeyPreview is set so
    /// the screens' KeyDown handlers (Esc, the picker's Enter and F2 to F7) get the keys of any child.
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
            this.KeyPreview = true;
        }

        /// <summary>
        /// Under Mono a click on a tool bar's text box (the drop-down entries 打印, 预览, 设计模板, the sheets)
        /// raises the hosted TextBox's Click but not the item's, which .NET raises from it: raised here once.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null)
                foreach (ToolStripTextBox item in Items(Controls).OfType<ToolStripTextBox>())
                    item.Control.Click += delegate { item.PerformClick(); };
            base.OnLoad(e);
        }

        private static IEnumerable<ToolStripItem> Items(Control.ControlCollection controls)
        {
            return controls.Cast<Control>().SelectMany(c => c is ToolStrip ? Items(((ToolStrip)c).Items) : Items(c.Controls));
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => i is ToolStripDropDownItem ? Items(((ToolStripDropDownItem)i).DropDownItems) : new[] { i });
        }

        /// <summary>
        /// Moves the whole window while the left mouse button is held.
        /// </summary>
        protected void MoveForm(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this, e);
        }
    }
}
