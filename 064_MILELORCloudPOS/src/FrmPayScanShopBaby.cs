// FrmPayScanShopBaby (Cloud POS): pays with a ShopBaby (店宝贝) coupon; opened by the pay screen
// (064 FrmPayNew, FrmPay) with the sale lines, the sheet number and the payments so far. Written
// from its callers: the cashier scans or types the coupon code, the ShopBaby client looks it up
// for this sheet (ShopBabyBLL), and on success the screen closes with OK giving the code (card_no)
// and the amount the coupon takes off (discountAmt); the pay screen redeems it when the sale saves.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    public class FrmPayScanShopBaby : FrmBase
    {
        public List<pos_detail> detailList;
        public string sheetNo;
        public List<PayInfo> payDetail;
        public string card_no;
        public decimal discountAmt;

        private ShopBabyBLL shopBabyBLL = new ShopBabyBLL();

        private Label lblTitle;
        private TextBox txtCardNo;
        private Label lblMsg;
        private Button btnOk;
        private Button btnCancel;

        public FrmPayScanShopBaby()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string code = txtCardNo.Text.Trim();
            if (code == string.Empty)
            {
                lblMsg.Text = "请扫描或输入店宝贝卡券码";
                txtCardNo.Select();
                return;
            }
            var result = shopBabyBLL.ShopBabyCouponQuery(code, sheetNo);
            if (result == null || result.return_code.ToUpper() != "SUCCESS")
            {
                lblMsg.Text = "店宝贝卡券查询失败！" + result?.return_msg;
                txtCardNo.SelectAll();
                return;
            }
            card_no = code;
            discountAmt = result.discount_amt;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtCardNo = new TextBox();
            this.lblMsg = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(300, 25);
            this.lblTitle.Text = "请扫描店宝贝卡券码：";
            this.txtCardNo.Location = new Point(20, 50);
            this.txtCardNo.Size = new Size(300, 25);
            this.lblMsg.Location = new Point(20, 80);
            this.lblMsg.Size = new Size(300, 25);
            this.lblMsg.ForeColor = Color.Red;
            this.btnOk.Location = new Point(60, 110);
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(180, 110);
            this.btnCancel.Size = new Size(100, 35);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(340, 165);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtCardNo);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmPayScanShopBaby";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "店宝贝卡券";
            this.ResumeLayout(false);
        }
    }
}
