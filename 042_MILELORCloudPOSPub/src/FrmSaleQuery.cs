// FrmSaleQuery (Cloud POS, the food editions'): 销售查询, a past sale looked up by its receipt
// number, which the food sale screens open from their menu and use to return goods by receipt (019
// FrmMainFood/FrmMainMilkTea, 043). Written from its callers: the lines and payments of the sheet
// are shown; 退货, for a sale screen that takes the lines (019 FrmMainFood, AddRetItem), hands it
// the lines (with their item's bar code where the sheet kept none, as 取单's lines have it),
// flavours and member (looked up as 042 FrmReturnGoodsSelf looks it up) and leaves the
// original receipt number in orgSheetNo with isNoPayRet set (a return by receipt, to which no other
// dish may be added); for the others (019 FrmMainMilkTea, 043) it saves the return of the sheet as
// 055's and 064's FrmNewSaleQuery do (036 BizRetGoods.ReturnGoods) and answers isreturn "1" (the
// sale screen is cleared). Either way a return sheet or a sale already returned is refused.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmSaleQuery : FrmBase
    {
        /// <summary>退货：原单商品，口味，会员</summary>
        public event Action<List<pos_detail>, List<bi_taste>, vip_infoResult> AddRetItem;
        /// <summary>按单退货</summary>
        public bool isNoPayRet = false;
        /// <summary>原小票号</summary>
        public string orgSheetNo = string.Empty;
        /// <summary>"1": 销售界面清空</summary>
        public string isreturn = "0";

        private BizSale bizSale = new BizSale();
        private pos_master master = null;
        private List<pos_detail> details = new List<pos_detail>();
        private TextBox txtQuery;
        private Label lblSheet;
        private DataGridView dgvDetail;
        private Bntex btnQuery;
        private Bntex btnReturn;
        private Bntex btnClose;

        public FrmSaleQuery()
        {
            txtQuery = new TextBox() { Location = new Point(10, 12), Size = new Size(360, 24) };
            txtQuery.KeyDown += new KeyEventHandler(txtQuery_KeyDown);
            btnQuery = new Bntex() { Name = "btnQuery", ButtonText = "查询", Location = new Point(390, 6), Size = new Size(100, 36) };
            lblSheet = new Label() { Location = new Point(10, 46), Size = new Size(480, 24) };
            dgvDetail = new DataGridView() { Location = new Point(10, 74), Size = new Size(480, 206), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dgvDetail.Columns.Add("item_name", "商品名称");
            dgvDetail.Columns.Add("sub_qty", "数量");
            dgvDetail.Columns.Add("real_prc", "单价");
            dgvDetail.Columns.Add("real_amt", "金额");
            btnReturn = new Bntex() { Name = "btnReturn", ButtonText = "退货", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnClose = new Bntex() { Name = "btnClose", ButtonText = "关闭", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnReturn.Click += new EventHandler(btnReturn_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { txtQuery, btnQuery, lblSheet, dgvDetail, btnReturn, btnClose });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmSaleQuery";
            this.Text = "销售查询";
        }

        /// <summary>
        /// 043's food sale screen opens it with whether a sale is open and its sale mode: as its own
        /// 退货 asks, a return needs an empty sale screen.
        /// </summary>
        public FrmSaleQuery(bool isSale, SellWay sellWay) : this()
        {
            btnReturn.Enabled = !isSale;
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            dgvDetail.Rows.Clear();
            details = new List<pos_detail>();
            List<pos_master> masters = bizSale.MasterQuery(new pos_masterParam() { sheet_no = txtQuery.Text.Trim(), orderby = "oper_date desc" }, "sheet_type<>'21'");
            master = masters.Count > 0 ? masters[0] : null;
            if (master == null)
            {
                lblSheet.Text = string.Empty;
                MessageBoxEx.Show("没有查询到销售单");
                return;
            }
            lblSheet.Text = master.sheet_no + "  " + master.oper_date + "  " + Utils.ToDecimal(master.real_amt).ToString("0.00");
            details = bizSale.DetailQuery(new pos_detailParam() { sheet_no = master.sheet_no });
            foreach (pos_detail d in details)
            {
                dgvDetail.Rows.Add(d.item_name, Utils.ToDecimal(d.sub_qty).ToString("0.00"), Utils.ToDecimal(d.real_prc).ToString("0.00"), Utils.ToDecimal(d.real_amt).ToString("0.00"));
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (master == null || details.Count == 0)
            {
                MessageBoxEx.Show("请先查询要退货的销售单");
                return;
            }
            if (AddRetItem == null)
            {
                Result res = BizRetGoods.ReturnGoods(master.sheet_no);
                if (!res.bResult)
                {
                    MessageBoxEx.Show("退货失败，原因：" + res.errMsg);
                    return;
                }
                isreturn = "1";
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // A return sheet, or a sale already returned (ret_flag of the till's copy, which saving its return sets, online too),
            // is refused as BizRetGoods.ReturnGoods refuses it on the path above.
            if (master.sheet_type == "31" || master.ret_flag == "1")
            {
                MessageBoxEx.Show($"单号【{master.sheet_no}】{(master.sheet_type == "31" ? "为退货单" : "已退货")}，不允许重复操作");
                return;
            }
            List<bi_taste> tastes = new List<bi_taste>();
            foreach (pos_detailtaste t in bizSale.TastesQuery(new pos_detailtasteParam() { softid = SysPara.softid, sheet_no = master.sheet_no }))
            {
                tastes.Add(new bi_taste() { softid = t.softid, taste_no = t.taste_no, taste_name = t.taste_name, taste_type = t.taste_type, qty_dou = t.qty_dou, add_range = Utils.ToDecimal(t.add_range), taste_sort = t.sheet_sort, item_id = t.item_id });
            }
            BizItemInfo bizItemInfo = new BizItemInfo();
            foreach (pos_detail d in details)
            {
                if (!string.IsNullOrEmpty(d.item_barcode)) continue;
                bi_item info = bizItemInfo.GetItemInfo(Utils.ToStringEx(d.item_id));
                if (info != null) d.item_barcode = info.item_barcode;
            }
            vip_infoResult vip = null;
            if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
            {
                List<vip_infoResult> list = new BizVipInfo().GetVipInfos(master.vip_no);
                if (list != null && list.Count > 0) vip = list[0];
            }
            orgSheetNo = master.sheet_no;
            isNoPayRet = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
            if (AddRetItem != null) AddRetItem(details, tastes, vip);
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
    }
}
