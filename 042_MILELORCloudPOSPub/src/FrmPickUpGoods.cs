using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 提货: the orders of this branch not yet picked up (BizSaleOrder.Select, online). The cashier
    /// finds one by its number (or takes it from the list): 提货 hands its lines, member and order to
    /// the sale screen (AddOrderItem) to settle the pick-up against the order (orgSheetNo, with the
    /// order's 预付 ("06") payments in payList); 修改订单 does the same with isEdit set, and the sale screen
    /// reopens the order. Written from its callers (064 FrmMain family and FormMain's
    /// FrmMoreControll, 055, 003); no part held it.
    /// </summary>
    public class FrmPickUpGoods : FrmBase
    {
        /// <summary>
        /// 订单的明细、会员和订单
        /// </summary>
        public event Action<List<pos_detail>, vip_infoResult, pos_masterorderResult> AddOrderItem;

        /// <summary>
        /// 修改订单 (false: 提货)
        /// </summary>
        public bool isEdit = false;

        /// <summary>
        /// 订单号
        /// </summary>
        public string orgSheetNo = string.Empty;

        /// <summary>
        /// 订单已付的款
        /// </summary>
        public List<pos_pay> payList = new List<pos_pay>();

        private string sheetNo;
        private List<pos_masterorderResult> orders = new List<pos_masterorderResult>();
        private TextBox txtQuery;
        private Button btnQuery;
        private DataGridView dgvOrder;
        private DataGridView dgvDetail;
        private Button btnPickUp;
        private Button btnEdit;
        private Button btnClose;

        /// <param name="sheetNo">the sale screen's sheet, which the picked lines join</param>
        public FrmPickUpGoods(string sheetNo)
        {
            this.sheetNo = sheetNo;
            InitializeComponent();
        }

        private void FrmPickUpGoods_Shown(object sender, EventArgs e)
        {
            QueryOrder(string.Empty);
            txtQuery.Focus();
        }

        private void QueryOrder(string key)
        {
            orders = new List<pos_masterorderResult>();
            dgvOrder.Rows.Clear();
            dgvDetail.Rows.Clear();
            Result result = new BizSaleOrder().Select(new PosOrderParam { branchNo = SysPara.BranchNo, sheetNo = key, orderflag = "0", PageIndex = 1, PageSize = 100 });
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, result.errMsg, "", false);
                return;
            }
            selectPosMasterOrderResult ret = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(result.oResult));
            if (ret != null && ret.pos_orderDetailList != null) orders = ret.pos_orderDetailList;
            foreach (pos_masterorderResult order in orders)
            {
                dgvOrder.Rows.Add(order.sheet_no, order.consignee, order.cust_tel, order.order_amt.ToString("0.00"), order.order_date);
            }
            if (orders.Count == 0 && !string.IsNullOrEmpty(key)) MessageBoxEx.Show(this, "没有查询到未提货的订单", "", false);
        }

        private pos_masterorderResult CurrentOrder()
        {
            if (dgvOrder.CurrentRow == null || dgvOrder.CurrentRow.Index >= orders.Count) return null;
            return orders[dgvOrder.CurrentRow.Index];
        }

        private void dgvOrder_SelectionChanged(object sender, EventArgs e)
        {
            dgvDetail.Rows.Clear();
            pos_masterorderResult order = CurrentOrder();
            if (order == null || order.pos_orderDetailList == null) return;
            foreach (pos_detailorderResult d in order.pos_orderDetailList)
            {
                dgvDetail.Rows.Add(d.item_subno, d.item_name, (d.sub_qty ?? 0).ToString("0.###"), (d.real_prc ?? 0).ToString("0.00"), (d.real_amt ?? 0).ToString("0.00"));
            }
        }

        private void TakeOrder(bool edit)
        {
            pos_masterorderResult order = CurrentOrder();
            if (order == null)
            {
                MessageBoxEx.Show(this, "请选择订单", "", false);
                return;
            }
            List<pos_detail> details = new List<pos_detail>();
            foreach (pos_detailorderResult d in order.pos_orderDetailList ?? new List<pos_detailorderResult>())
            {
                pos_detail detail = d.CopyValue<pos_detailorderResult, pos_detail>();
                detail.sheet_no = sheetNo;
                details.Add(detail);
            }
            payList = (order.pos_orderPayList ?? new List<pos_payorderResult>())
                .Select(p => new pos_pay { pay_way = p.pay_way, pay_type = "06", pay_amt = p.pay_amt, sheet_no = order.sheet_no }).ToList();
            vip_infoResult vip = null;
            if (!string.IsNullOrWhiteSpace(order.vip_no))
            {
                vip = new BizVipInfo().GetVipInfos(order.vip_no).FirstOrDefault();
            }
            isEdit = edit;
            orgSheetNo = order.sheet_no;
            if (AddOrderItem != null) AddOrderItem(details, vip, order);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryOrder(txtQuery.Text.Trim());
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnPickUp_Click(object sender, EventArgs e)
        {
            TakeOrder(false);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            TakeOrder(true);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private static DataGridView NewGrid(Point location, Size size, params string[] columns)
        {
            DataGridView dgv = new DataGridView()
            {
                Location = location,
                Size = size,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (string column in columns) dgv.Columns.Add(column, column);
            return dgv;
        }

        private void InitializeComponent()
        {
            Label lblQuery = new Label() { Text = "订单号：", Location = new Point(10, 14), Size = new Size(70, 24), TextAlign = ContentAlignment.MiddleRight };
            txtQuery = new TextBox() { Name = "txtQuery", Location = new Point(85, 12), Size = new Size(300, 26), Font = new Font("微软雅黑", 11F) };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Location = new Point(395, 8), Size = new Size(90, 34) };
            dgvOrder = NewGrid(new Point(10, 50), new Size(680, 200), "订单号", "收货人", "电话", "金额", "下单时间");
            dgvDetail = NewGrid(new Point(10, 260), new Size(680, 200), "货号", "商品名称", "数量", "单价", "金额");
            btnPickUp = new Button() { Name = "btnPickUp", Text = "提货", Location = new Point(370, 470), Size = new Size(100, 36) };
            btnEdit = new Button() { Name = "btnEdit", Text = "修改订单", Location = new Point(480, 470), Size = new Size(100, 36) };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(590, 470), Size = new Size(100, 36) };
            txtQuery.KeyDown += new KeyEventHandler(txtQuery_KeyDown);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            dgvOrder.SelectionChanged += new EventHandler(dgvOrder_SelectionChanged);
            btnPickUp.Click += new EventHandler(btnPickUp_Click);
            btnEdit.Click += new EventHandler(btnEdit_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { lblQuery, txtQuery, btnQuery, dgvOrder, dgvDetail, btnPickUp, btnEdit, btnClose });
            this.ClientSize = new Size(700, 516);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmPickUpGoods";
            this.Text = "提货";
            this.Shown += new EventHandler(FrmPickUpGoods_Shown);
        }
    }
}
