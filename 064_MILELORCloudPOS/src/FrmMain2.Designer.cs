using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// FrmMain2's layout is the weighing edition's (055 FrmMain2.cs.Designer.cs, linked: one copy
    /// lays out both editions' FrmMain2). Here are the names that layout gives two of this
    /// edition's controls, and the controls only this edition's code uses.
    /// </summary>
    partial class FrmMain2
    {
        /// <summary>
        /// The layout's btnReSale is this edition's btnToken (the toolbar button with the token
        /// image, InitButtonImage), and its lblsl this edition's lblSL (the quantity caption).
        /// </summary>
        private BtnImage btnReSale { get { return btnToken; } set { btnToken = value; } }
        private Label lblsl { get { return lblSL; } set { lblSL = value; } }

        private void btnReSale_Click(object sender, EventArgs e)
        {
            btnToken_Click(sender, e);
        }

        /// <summary>
        /// The controls of this edition that the shared layout does not create: the operator
        /// caption and name beside the company id, the invoice-QR mark, the about button, the
        /// tray icon and the mini-program order timer.
        /// </summary>
        private void InitializeRetailComponent()
        {
            this.SuspendLayout();
            this.label9 = new Label();
            this.lblOper = new Label();
            this.labPrintInvoiceQrCode = new Label();
            this.btnAbout = new PictureBox();
            this.ntfMenu = new NotifyIcon(this.components);
            this.tmrGetXCXOrder = new System.Windows.Forms.Timer(this.components);
            // 
            // label9
            // 
            this.label9.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(401, 30);
            this.label9.Name = "label9";
            this.label9.Text = "收银员：";
            // 
            // lblOper
            // 
            this.lblOper.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOper.AutoSize = true;
            this.lblOper.BackColor = System.Drawing.Color.Transparent;
            this.lblOper.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblOper.ForeColor = System.Drawing.Color.White;
            this.lblOper.Location = new System.Drawing.Point(453, 30);
            this.lblOper.Name = "lblOper";
            // 
            // labPrintInvoiceQrCode
            // 
            this.labPrintInvoiceQrCode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labPrintInvoiceQrCode.AutoSize = true;
            this.labPrintInvoiceQrCode.BackColor = System.Drawing.Color.Transparent;
            this.labPrintInvoiceQrCode.ForeColor = System.Drawing.Color.Yellow;
            this.labPrintInvoiceQrCode.Location = new System.Drawing.Point(800, 32);
            this.labPrintInvoiceQrCode.Name = "labPrintInvoiceQrCode";
            this.labPrintInvoiceQrCode.Text = "打印发票二维码";
            this.labPrintInvoiceQrCode.Visible = false;
            // 
            // btnAbout
            // 
            this.btnAbout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAbout.BackColor = System.Drawing.Color.Transparent;
            this.btnAbout.Cursor = Cursors.Hand;
            this.btnAbout.Location = new System.Drawing.Point(856, 11);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(28, 28);
            this.btnAbout.SizeMode = PictureBoxSizeMode.Zoom;
            this.btnAbout.Click += new EventHandler(this.btnAbout_Click);
            // 
            // ntfMenu
            // 
            this.ntfMenu.Click += new EventHandler(this.ntfMenu_Click);
            // 
            // tmrGetXCXOrder (polls as often as the layout's shop-order timer)
            // 
            this.tmrGetXCXOrder.Interval = 5000;
            this.tmrGetXCXOrder.Tick += new EventHandler(this.tmrGetXCXOrder_Tick);

            this.pnlTitle2.Controls.Add(this.label9);
            this.pnlTitle2.Controls.Add(this.lblOper);
            this.pnlTitle2.Controls.Add(this.labPrintInvoiceQrCode);
            this.pnlTitle2.Controls.Add(this.btnAbout);
            this.ResumeLayout(false);
        }
    }
}
