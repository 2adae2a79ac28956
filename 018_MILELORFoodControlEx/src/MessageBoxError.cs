/*
 * Shows an exception in a modal borderless dialog. The message goes in the label, and the stack
 * trace, between separator lines, goes in a hidden read-only box docked below the panel. The form
 * starts at the panel's height, and the more button switches between that and panel plus box
 * height.
 */
using System;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    public partial class MessageBoxError : Form
    {
        /// <summary>
        /// True while the stack-trace box is shown; starts hidden.
        /// </summary>
        private bool isShoeMore = false;


        public MessageBoxError(Exception ex)
        {
            InitializeComponent();
            lblMsg.Text = ex.Message;
            rtErrorDetail.AppendText("====================\r\n");
            rtErrorDetail.AppendText(ex.StackTrace);
            rtErrorDetail.AppendText("\r\n====================");
            this.Height = pnlTitle.Height;
            lblMsg.Update();
        }

        public static DialogResult Show(Exception exe)
        {
            // ShowDialog leaves the form undisposed, so using disposes it once the modal loop
            // returns.
            using (var dlg = new MessageBoxError(exe))
            {
                return dlg.ShowDialog();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            isShoeMore = !isShoeMore;
            if (isShoeMore)
            {
                // With the designer sizes, 229 + 178 = 407, the designed client height.
                this.Height = pnlTitle.Height + rtErrorDetail.Height;
                rtErrorDetail.Visible = true;
                btnMore.Text = "∧";
            }
            else
            {
                this.Height = pnlTitle.Height;
                rtErrorDetail.Visible = false;
                btnMore.Text = "∨";
            }
        }
    }
}
