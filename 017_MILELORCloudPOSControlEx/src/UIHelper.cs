using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Changes controls from any thread (called as UIHelper.X(ctrl, ...) or ctrl.X(...)): each
    /// call runs on the control's own thread, through Invoke (waiting) when isInvoke is true and
    /// BeginInvoke (not waiting) when false.
    /// </summary>
    public static class UIHelper
    {
        private static void Run(Control ctrl, Action action, bool isInvoke = true)
        {
            if (ctrl == null) return;
            if (ctrl.InvokeRequired)
            {
                if (isInvoke) ctrl.Invoke(action);
                else ctrl.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public static void SetText(this Control ctrl, string text)
        {
            Run(ctrl, () => ctrl.Text = text);
        }

        public static void SetText(this Control ctrl, Control owner, string text)
        {
            Run(owner, () => ctrl.Text = text);
        }

        public static void SetText(this ToolStripItem item, Control owner, string text)
        {
            Run(owner, () => item.Text = text);
        }

        public static void SetHintText(this TextBoxEx txt, string text)
        {
            Run(txt, () => txt.HintText = text);
        }

        public static void SetButtonText(this Control ctrl, string text)
        {
            Run(ctrl, () =>
            {
                if (ctrl is ButtonForImageEx) ((ButtonForImageEx)ctrl).ButtonText = text;
                else if (ctrl is ButtonForImage) ((ButtonForImage)ctrl).ButtonText = text;
                else ctrl.Text = text;
            });
        }

        public static void SetControlVisible(this Control ctrl, bool visible = true, bool isInvoke = true)
        {
            Run(ctrl, () => ctrl.Visible = visible, isInvoke);
        }

        public static void SetControlVisible(this ToolStripItem item, Control owner, bool visible, bool isInvoke = true)
        {
            Run(owner, () => item.Visible = visible, isInvoke);
        }

        public static void SetControlEnable(this Control ctrl, bool enabled, bool isInvoke = true)
        {
            Run(ctrl, () => ctrl.Enabled = enabled, isInvoke);
        }

        public static void SetEnabled(this Control ctrl, bool enabled)
        {
            Run(ctrl, () => ctrl.Enabled = enabled);
        }

        public static void SetEnabled(this Timer timer, Control owner, bool enabled)
        {
            Run(owner, () => timer.Enabled = enabled);
        }

        public static void SetInterval(this Timer timer, Control owner, int interval)
        {
            Run(owner, () => timer.Interval = interval);
        }

        public static void SetChecked(this CheckBox chk, bool isChecked)
        {
            Run(chk, () => chk.Checked = isChecked);
        }

        public static void SetChecked(this UserItem item, bool isChecked)
        {
            Run(item, () => item.Checked = isChecked);
        }

        public static void SetText(this NotifyIcon ntf, Control owner, string text)
        {
            Run(owner, () => ntf.Text = text);
        }

        public static void SetControlVisible(this NotifyIcon ntf, Control owner, bool visible, bool isInvoke = true)
        {
            Run(owner, () => ntf.Visible = visible, isInvoke);
        }

        public static void SetFont(this Control ctrl, Font font)
        {
            Run(ctrl, () => ctrl.Font = font);
        }

        public static void SetForeColor(this Control ctrl, Color color)
        {
            Run(ctrl, () => ctrl.ForeColor = color);
        }

        public static void SetBackColor(this Control ctrl, Color color)
        {
            Run(ctrl, () => ctrl.BackColor = color);
        }

        public static void SetBackgroundImage(this Control ctrl, Image image)
        {
            Run(ctrl, () => ctrl.BackgroundImage = image);
        }

        public static void SetHeight(this Control ctrl, int height)
        {
            Run(ctrl, () => ctrl.Height = height);
        }

        public static void SetWidth(this Control ctrl, int width)
        {
            Run(ctrl, () => ctrl.Width = width);
        }

        public static void SetLocation(this Control ctrl, int x, int y)
        {
            Run(ctrl, () => ctrl.Location = new Point(x, y));
        }

        public static void SetMaxLength(this TextBox txt, int maxLength)
        {
            Run(txt, () => txt.MaxLength = maxLength);
        }

        public static void SetSale_amt(this UserAmt amt, string saleAmt)
        {
            Run(amt, () => amt.sale_amt = saleAmt);
        }

        public static void SetUpdate(this Control ctrl)
        {
            Run(ctrl, () => ctrl.Update());
        }

        public static void AddPanel(this Control parent, Control child)
        {
            Run(parent, () => parent.Controls.Add(child));
        }

        public static void RemovePanel(this Control parent, Control child)
        {
            Run(parent, () => parent.Controls.Remove(child));
        }

        public static void ClearPanel(this Control parent)
        {
            Run(parent, () => parent.Controls.Clear());
        }

        public static void DGVClear(this DataGridView dgv)
        {
            Run(dgv, () => dgv.Rows.Clear());
        }

        public static DialogResult FormShowDialog(this Form frm)
        {
            DialogResult result = DialogResult.None;
            Run(frm, () => result = frm.ShowDialog());
            return result;
        }

        /// <summary>
        /// Closes a form on its own thread, and disposes it as well when isDispose is true; a form not yet shown (no
        /// handle yet) is closed once shown, from its message loop: Mono raises Shown inside ShowDialog before the
        /// modal loop runs, and a form closed and disposed there makes ShowDialog fail (.NET raises it from the loop).
        /// </summary>
        public static void FormClose(this Form frm, bool isDispose = false)
        {
            bool closed = false;
            Action close = () => Run(frm, () =>
            {
                if (closed) return;
                closed = true;
                frm.Close();
                if (isDispose) frm.Dispose();
            });
            if (frm != null && !frm.IsHandleCreated)
            {
                frm.Shown += (s, e) => frm.BeginInvoke(close);
                if (!frm.IsHandleCreated) return;
            }
            close();
        }
    }
}
