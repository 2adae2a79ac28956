using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// TextBox that shows HintText in grey while it is empty and unfocused, takes its height from
    /// TextHeight, and with EnterToTab moves the focus on to the next control when Enter is pressed.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private string hintText = string.Empty;

        public TextBoxEx()
        {
        }

        public TextBoxEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        public bool EnterToTab { get; set; }

        /// <summary>
        /// What the box is for, in words (a placeholder for the field's name).
        /// </summary>
        public string StrDescription { get; set; }

        /// <summary>
        /// 0 全部（默认） 1 整数 2 小数 ... as UserInput.TextType.
        /// </summary>
        public int TextType { get; set; }

        public string HintText
        {
            get { return hintText; }
            set { hintText = value ?? string.Empty; this.Invalidate(); }
        }

        public int TextHeight
        {
            get { return this.Height; }
            set
            {
                this.AutoSize = false;
                this.Height = value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterToTab && e.KeyCode == Keys.Enter && !e.Handled)
            {
                this.Parent?.SelectNextControl(this, true, true, true, true);
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT
            if (m.Msg == 0x000F && this.Text.Length == 0 && !this.Focused && hintText.Length > 0)
            {
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    TextRenderer.DrawText(g, hintText, this.Font, this.ClientRectangle, Color.Gray, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
