/*
 * Dialog that asks for a one-letter shortcut for a payment method, checks it against the letters
 * already taken, and returns it in hotKey with DialogResult OK. Esc or the cancel button return
 * Cancel, and F10 runs the same checks as the confirm button. An on-screen keyboard opened for the
 * hot-key box is closed when the box loses focus, and hand input is ended when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetHotKey : FrmBase
    {
        /// <summary>
        /// Keyboard form returned by ShowKeyBorard, kept so it can be closed later; null until one
        /// is shown.
        /// </summary>
        private Form frmKeyBrod = null;
        /// <summary>
        /// Upper-case letter chosen by the user; set only when every check passes.
        /// </summary>
        public string hotKey = string.Empty;
        //已经设置的快捷键拼接的字符串
        private string oHotKey = "ABDGQVWY";
        /// <summary>
        /// oldHotKey replaces the field's initial string, so the letters taken are whatever the
        /// caller passes, one letter per character.
        /// </summary>
        public FrmSetHotKey(string payTypeName, string oldHotKey)
        {
            InitializeComponent();
            txtPayTypeName.Text = payTypeName;
            oHotKey = oldHotKey;
        }

        protected override void KeyEsc()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
            base.KeyEsc();
        }

        protected override void KeyF10()
        {
            btnEnter_Click(null, null);
            base.KeyF10();
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            Regex reg = new Regex("[a-zA-Z]");
            // The pattern needs only one letter anywhere, so "A1" passes here and is refused by
            // the length check, while "1" or an empty box fails here.
            if (!reg.Match(this.txtHotKey.Text.ToStringEx()).Success)
            {
                MessageBoxEx.Show("快捷键只能为字母,请确认!", "", false);
                return;
            }
            string hotKey=this.txtHotKey.Text.ToStringEx().ToUpper();
            if (hotKey.Length > 1)
            {
                MessageBoxEx.Show("快捷键长度不能大于1,请确认!", "", false);
                return;
            }
            // The check uses the upper-cased letter: with oHotKey "QW", typing "q" becomes "Q" and
            // is refused.
            if (oHotKey.Contains(hotKey))
            {
                MessageBoxEx.Show(hotKey+"字母已被其他支付方式占用!", "", false);
                return;
            }
            this.hotKey = hotKey;
            // Setting DialogResult closes a modal dialog; each failed check returns before this
            // line, leaving the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            if (!FrmKeyboard.IsShow)
            {
                frmKeyBrod = ShowKeyBorard.ShowKeyborad(this, this.txtHotKey, 0, 0);
            }
            else
            {
                if (frmKeyBrod != null)
                {
                    ShowKeyBorard.CloseKeyBorad(frmKeyBrod);
                }
            }
        }

        private void txtHotKey_Leave(object sender, EventArgs e)
        {
            if (frmKeyBrod != null)
            {
                ShowKeyBorard.CloseKeyBorad(frmKeyBrod);
            }
        }

        private void bntex2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmSetHotKey_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowKeyBorard.KillHandInput();
        }


    }
}
