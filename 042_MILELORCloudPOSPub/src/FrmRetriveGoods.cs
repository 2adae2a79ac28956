using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 商品取货 / 取券: the pick-up trades' retrieval of an order by its voucher (064 FrmMain family
    /// and FormMain's FrmMoreControll, in place of the shop orders). The cashier scans the order's
    /// pick-up code (th_barcode) or types its number; the order (one of this branch's orders not yet
    /// picked up, BizSaleOrder.Select) and its lines are shown, its pick-up password (th_pass) is
    /// asked where it has one, and 确认取货 marks it picked up (BizSaleOrder.Update, order_flag "1").
    /// Written from its callers, its name and the order model; no part held it.
    /// </summary>
    public class FrmRetriveGoods : FrmBase
    {
        private pos_masterorderResult order = null;
        private TextBox txtCode;
        private TextBox txtPass;
        private Label lblOrder;
        private DataGridView dgvDetail;
        private Button btnQuery;
        private Button btnOk;
        private Button btnClose;

        public FrmRetriveGoods()
        {
            InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim();
            order = null;
            lblOrder.Text = string.Empty;
            dgvDetail.Rows.Clear();
            if (string.IsNullOrEmpty(code))
            {
                MessageBoxEx.Show(this, "请输入取货码", "", false);
                return;
            }
            Result result = new BizSaleOrder().Select(new PosOrderParam { branchNo = SysPara.BranchNo, orderflag = "0", PageIndex = 1, PageSize = 1000 });
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, result.errMsg, "", false);
                return;
            }
            selectPosMasterOrderResult ret = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(result.oResult));
            order = ret == null || ret.pos_orderDetailList == null ? null : ret.pos_orderDetailList.Find(p => p.sheet_no == code || p.th_barcode == code);
            if (order == null)
            {
                MessageBoxEx.Show(this, "没有查询到未取货的订单", "", false);
                txtCode.SelectAll();
                return;
            }
            lblOrder.Text = string.Format("订单号：{0}  收货人：{1} {2}  金额：{3}", order.sheet_no, order.consignee, order.cust_tel, order.order_amt.ToString("0.00"));
            foreach (pos_detailorderResult d in order.pos_orderDetailList ?? new List<pos_detailorderResult>())
            {
                dgvDetail.Rows.Add(d.item_subno, d.item_name, (d.sub_qty ?? 0).ToString("0.###"), (d.real_amt ?? 0).ToString("0.00"));
            }
            txtPass.Enabled = !string.IsNullOrEmpty(order.th_pass);
            if (txtPass.Enabled) txtPass.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (order == null)
            {
                MessageBoxEx.Show(this, "请先查询订单", "", false);
                return;
            }
            if (!string.IsNullOrEmpty(order.th_pass) && txtPass.Text.Trim() != order.th_pass)
            {
                MessageBoxEx.Show(this, "取货密码错误", "", false);
                txtPass.SelectAll();
                txtPass.Focus();
                return;
            }
            Result result = new BizSaleOrder().Update(new pos_masterorderParam
            {
                softid = SysPara.softid,
                sheet_no = order.sheet_no,
                order_flag = "1",
                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                pos_frm = "PC"
            });
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "取货失败：" + result.errMsg, "", false);
                return;
            }
            MessageBoxEx.Show(this, "取货成功", "", false);
            order = null;
            txtCode.Text = txtPass.Text = lblOrder.Text = string.Empty;
            dgvDetail.Rows.Clear();
            txtCode.Focus();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            if (sender == txtCode) btnQuery_Click(sender, e);
            else btnOk_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            Label lblCode = new Label() { Text = "取货码：", Location = new Point(10, 14), Size = new Size(80, 24), TextAlign = ContentAlignment.MiddleRight };
            txtCode = new TextBox() { Name = "txtCode", Location = new Point(95, 12), Size = new Size(280, 26), Font = new Font("微软雅黑", 11F) };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Location = new Point(385, 8), Size = new Size(90, 34) };
            lblOrder = new Label() { Location = new Point(10, 48), Size = new Size(580, 24) };
            dgvDetail = new DataGridView()
            {
                Location = new Point(10, 76),
                Size = new Size(580, 220),
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvDetail.Columns.Add("item_subno", "货号");
            dgvDetail.Columns.Add("item_name", "商品名称");
            dgvDetail.Columns.Add("sub_qty", "数量");
            dgvDetail.Columns.Add("real_amt", "金额");
            Label lblPass = new Label() { Text = "取货密码：", Location = new Point(10, 310), Size = new Size(80, 24), TextAlign = ContentAlignment.MiddleRight };
            txtPass = new TextBox() { Name = "txtPass", Location = new Point(95, 308), Size = new Size(180, 26), PasswordChar = '*', Enabled = false };
            btnOk = new Button() { Name = "btnOk", Text = "确认取货", Location = new Point(380, 304), Size = new Size(100, 36) };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(490, 304), Size = new Size(100, 36) };
            txtCode.KeyDown += new KeyEventHandler(txt_KeyDown);
            txtPass.KeyDown += new KeyEventHandler(txt_KeyDown);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { lblCode, txtCode, btnQuery, lblOrder, dgvDetail, lblPass, txtPass, btnOk, btnClose });
            this.ClientSize = new Size(600, 350);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmRetriveGoods";
            this.Text = "商品取货";
        }
    }
}
