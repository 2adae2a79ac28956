using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Static = MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 按单退货 (new, setupOpSet.IsNewRetGoods): the first page of the return. The cashier finds an
    /// unreturned sale of this branch by its number (the newest is filled in); 下一步 opens the sale
    /// (its lines, payments and mobile-pay record) in FrmNewNextReturnGoods, where the lines and the
    /// refund are chosen and the return is posted, with the return setting (retMoenyToSheet) the
    /// sale screen hands in. Written from its callers (064 FrmMain family); no part held it.
    /// </summary>
    public class FrmNewReturnGoods : FrmBaseNew
    {
        private string retsys_val;
        private posInfo saleInfo = null;
        private BizSale bizSale = new BizSale();
        private TextBox txtSheetNo;
        private DataGridView dgvDetail;
        private Button btnQuery;
        private Button btnNext;
        private Button btnClose;

        public FrmNewReturnGoods(string retsys_val)
        {
            this.retsys_val = retsys_val;
            InitializeComponent();
        }

        private void FrmNewReturnGoods_Shown(object sender, EventArgs e)
        {
            Title = "按单退货";
            pos_master last = QueryMaster(string.Empty);
            if (last != null) txtSheetNo.Text = last.sheet_no;
            txtSheetNo.Focus();
            txtSheetNo.SelectAll();
        }

        private pos_master QueryMaster(string sheet_no)
        {
            pos_masterParam param = new pos_masterParam();
            param.softid = SysPara.softid;
            param.sheet_type = ((int)Static.SheetType.Sales).ToString();
            param.ret_flag = "0";
            param.branch_no = SysPara.BranchNo;
            if (!string.IsNullOrEmpty(sheet_no)) param.sheet_no = sheet_no;
            param.orderby = "oper_date desc";
            param.pageIndex = 1;
            param.pageSize = 1;
            return bizSale.MasterQuery(param).FirstOrDefault();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            saleInfo = null;
            dgvDetail.Rows.Clear();
            string sheet_no = txtSheetNo.Text.Trim();
            if (string.IsNullOrEmpty(sheet_no))
            {
                MessageBoxEx.Show(this, "您没有输入单号!");
                return;
            }
            pos_master master = QueryMaster(sheet_no);
            if (master == null)
            {
                MessageBoxEx.Show(this, "没有查询到销售单");
                txtSheetNo.SelectAll();
                return;
            }
            saleInfo = new posInfo { master = master };
            saleInfo.details = bizSale.DetailQuery(new pos_detailParam { softid = SysPara.softid, sheet_no = sheet_no }) ?? new List<pos_detail>();
            saleInfo.pays = BizPay.Select(sheet_no) ?? new List<pos_pay>();
            pos_t_vpay_sheet vpay = new BizSaleOrder().GetVPayInfo(SysPara.softid, sheet_no);
            if (!string.IsNullOrEmpty(vpay.flow_no)) saleInfo.vpaysheets.Add(vpay);
            foreach (pos_detail d in saleInfo.details)
            {
                dgvDetail.Rows.Add(d.item_subno, d.item_name, BizCommon.FormatQty(Utils.ToDecimal(d.sub_qty)), BizCommon.FormatPrice(Utils.ToDecimal(d.real_prc)), Utils.ToDecimal(d.real_amt).ToString("0.00"));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (saleInfo == null || saleInfo.master.sheet_no != txtSheetNo.Text.Trim()) btnQuery_Click(sender, e);
            if (saleInfo == null) return;
            using (FrmNewNextReturnGoods frm = new FrmNewNextReturnGoods(saleInfo, retsys_val))
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void txtSheetNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            Label lblSheetNo = new Label() { Text = "销售单号：", Location = new Point(10, 58), Size = new Size(85, 24), TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.Black };
            txtSheetNo = new TextBox() { Name = "txtSheetNo", Location = new Point(100, 56), Size = new Size(300, 26), Font = new Font("微软雅黑", 11F) };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Location = new Point(410, 52), Size = new Size(90, 34), ForeColor = Color.Black };
            dgvDetail = new DataGridView()
            {
                Location = new Point(10, 95),
                Size = new Size(680, 330),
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
            dgvDetail.Columns.Add("real_prc", "单价");
            dgvDetail.Columns.Add("real_amt", "金额");
            btnNext = new Button() { Name = "btnNext", Text = "下一步", Location = new Point(480, 435), Size = new Size(100, 36), ForeColor = Color.Black };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(590, 435), Size = new Size(100, 36), ForeColor = Color.Black };
            txtSheetNo.KeyDown += new KeyEventHandler(txtSheetNo_KeyDown);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnNext.Click += new EventHandler(btnNext_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { lblSheetNo, txtSheetNo, btnQuery, dgvDetail, btnNext, btnClose });
            this.ClientSize = new Size(700, 480);
            this.Name = "FrmNewReturnGoods";
            this.Shown += new EventHandler(FrmNewReturnGoods_Shown);
        }
    }
}
