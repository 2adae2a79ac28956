/*
 * Focuses a wrapped text box on a form and creates, once per instance, an anchor form holding an
 * on-screen keyboard whose RetractClike event hides it.
 */
using MILELOR.Cloud.POS.ControlEx.Helper;
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    public class KeyBoardAnchor
    {
        private TextBoxEx textBoxEx;

        private TextBox textBox;

        private FrmAnchor m_frmAnchor;

        public KeyBoardAnchor(TextBoxEx _textBoxEx)
        {
            this.textBoxEx = _textBoxEx;
        }

        public KeyBoardAnchor(TextBox _textBox)
        {
            this.textBox = _textBox;
        }

        public void KeyBoardAnchor_MouseDown(Form form)
        {
            // Each constructor sets only one box; if both were set, textBoxEx would win.
            if (this.textBoxEx != null)
            {
                form.ActiveControl = this.textBoxEx;
                this.textBoxEx.Focus();  
            }
            else
            {
                if (this.textBox != null)
                {
                    form.ActiveControl = this.textBox;
                    this.textBox.Focus();
                }
            }
            // Later calls only refocus the box and reuse the existing anchor.
            if (this.m_frmAnchor == null)
            {
                KeyBorad g = new KeyBorad();
                g.RetractClike += delegate(object a, EventArgs b)
                {
                    // The field is read when the event fires, so this hides the anchor assigned
                    // below.
                    this.m_frmAnchor.Hide();
                };
                this.m_frmAnchor = new FrmAnchor(form, g, null, true);
            }
        }
    }
}
