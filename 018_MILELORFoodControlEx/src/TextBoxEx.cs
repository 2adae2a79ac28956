using System.ComponentModel;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// TextBox that, with EnterToTab, moves the focus on to the next control when Enter is pressed.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool EnterToTab { get; set; }

        /// <summary>
        /// What the box is for, in words (a placeholder for the field's name).
        /// </summary>
        public string StrDescription { get; set; }

        public int TextType { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterToTab && e.KeyCode == Keys.Enter && !e.Handled)
            {
                this.Parent?.SelectNextControl(this, true, true, true, true);
            }
        }
    }
}
