namespace MILELOR.Cloud.POS.Pub
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Utility;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///     新建商品: the sale screens (075 FrmMainSelfCash, 064, 055, 043, 003, 002) open it online for a
    ///     scanned code that finds no item. Written from its callers: the code is the new item's
    ///     barcode and sub-number, the cashier gives its name and sale price, BizItemInfo.NewItemInfo
    ///     sends it to the central service and saves it locally, and OK tells the caller to scan again.
    ///     Opened without a code (as FrmNewGoods, from the sale screens' menu) the cashier types it.
    /// </summary>
    public class FrmNewItemInfo : FrmBase
    {
        private Label lblTitle;
        private Label lblBarcode;
        private Label lblName;
        private Label lblPrice;
        private TextBox txtBarcode;
        private TextBox txtName;
        private TextBox txtPrice;
        private Button btnSave;
        private Button btnClose;

        public FrmNewItemInfo(string sechkey)
        {
            InitializeComponent();
            txtBarcode.Text = sechkey;
            // Opened without a code (as FrmNewGoods), the cashier types it.
            txtBarcode.ReadOnly = !string.IsNullOrEmpty(sechkey);
        }

        private void FrmNewItemInfo_Shown(object sender, EventArgs e)
        {
            if (txtBarcode.ReadOnly) txtName.Focus(); else txtBarcode.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtBarcode.Text))
                {
                    MessageBoxEx.Show(this, "请输入商品条码", "", false);
                    txtBarcode.Focus();
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtName.Text))
                {
                    MessageBoxEx.Show(this, "请输入商品名称", "", false);
                    txtName.Focus();
                    return;
                }
                decimal price = Utils.ToDecimal(txtPrice.Text.Trim());
                if (price <= 0)
                {
                    MessageBoxEx.Show(this, "请输入正确的售价", "", false);
                    txtPrice.SelectAll();
                    txtPrice.Focus();
                    return;
                }
                bi_item item = new bi_item();
                item.item_barcode = txtBarcode.Text.Trim();
                item.item_subno = txtBarcode.Text.Trim();
                item.item_name = txtName.Text.Trim();
                item.sale_prc = price;
                item.item_flag = "00";
                item.item_status = "0";
                item.sale_flag = "1";
                item.unit_factor = 1;
                Result result = new BizItemInfo().NewItemInfo(item);
                if (result != null && result.bResult)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this, result == null ? "新增商品失败" : result.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewItemInfo), ex);
                MessageBoxEx.Show(this, "新增商品失败：" + ex.Message, "", false);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        protected override void KeyF10()
        {
            btnSave_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblBarcode = new Label();
            this.lblName = new Label();
            this.lblPrice = new Label();
            this.txtBarcode = new TextBox();
            this.txtName = new TextBox();
            this.txtPrice = new TextBox();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(400, 40);
            this.lblTitle.Text = "新建商品";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labels
            // 
            this.lblBarcode.ForeColor = Color.White;
            this.lblBarcode.Location = new Point(30, 60);
            this.lblBarcode.Size = new Size(90, 26);
            this.lblBarcode.Text = "商品条码：";
            this.lblName.ForeColor = Color.White;
            this.lblName.Location = new Point(30, 100);
            this.lblName.Size = new Size(90, 26);
            this.lblName.Text = "商品名称：";
            this.lblPrice.ForeColor = Color.White;
            this.lblPrice.Location = new Point(30, 140);
            this.lblPrice.Size = new Size(90, 26);
            this.lblPrice.Text = "零售价：";
            // 
            // text boxes
            // 
            this.txtBarcode.Location = new Point(120, 58);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.ReadOnly = true;
            this.txtBarcode.Size = new Size(240, 26);
            this.txtName.Location = new Point(120, 98);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(240, 26);
            this.txtPrice.Location = new Point(120, 138);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(240, 26);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(150, 190);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(100, 40);
            this.btnSave.Text = "保存(F10)";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(260, 190);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 40);
            this.btnClose.Text = "取消(Esc)";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FrmNewItemInfo
            // 
            this.BackColor = Color.FromArgb(50, 50, 50);
            this.ClientSize = new Size(400, 250);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmNewItemInfo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "新建商品";
            this.Shown += new EventHandler(this.FrmNewItemInfo_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
