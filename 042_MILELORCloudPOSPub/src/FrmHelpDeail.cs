/*
 * Shows a read-only help dialog. The constructor stores a title and body text, which are copied
 * into the title label and the rich text box only when the form is first shown. The OK button
 * closes the form, and so does the Return key through the form's KeyDown handler.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmHelpDeail : FrmBaseNew
    {
        #region 成员变量
        public FrmHelpDeail(string title, string context)
        {
            InitializeComponent();
            HelpTitle = title;
            HelpContext = context;
        }
        string HelpTitle = string.Empty;
        string HelpContext = string.Empty;
        #endregion

        private void bntok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 事件
        private void FrmHelpDeail_Shown(object sender, EventArgs e)
        {
            this.Title = this.lblTitle.Text = HelpTitle;
            this.richTextBox1.Text = HelpContext;
        }
        #endregion

        private void FrmHelpDeail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Reuses the OK handler, which ignores its event arguments, so passing null is
                // harmless.
                bntok_Click(sender, null);
            }
        }
    }
}
