// FrmFetchSale (Cloud POS): 取单, the held sales (sheet type 21) of this cashier, which the sale
// screens open to take one back (019 FrmMainFood/FrmMainMilkTea, 043, 055, 064 FrmMain family).
// Written from its callers (the food editions'): the chosen sheet's lines go back through
// SetFetchSale as pos_bi_item (the line's quantity, price, original price, amount, memo, salesman and flavours),
// with the sheet number, the member the held sale keeps in vip_no ("number:type:points flag:
// balance:points"; online, the member of that number looked up as 042 FrmSaleQuery looks it up; a
// hold without a member gives one with no number, which the handlers read without
// a null check and the sale screens' pay takes as no member), the salesman, the receipt number kept in org_sheet and the desk; the caller
// deletes the held sheet once its lines are back. The list shows the amount the screens hold a
// sale with (pay_amt, as org_amt). The held sheets are the till's own, uploaded ones too (pos_v_master),
// or with 远程挂单 (064) those kept at the service for the branch; the 064 screens also take the
// sheet's remark, its [我店] member (looked up by the mobile kept with it) and whether it is local.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmFetchSale : FrmBase
    {
        /// <summary>取回的单据：商品，挂单号，会员，营业员，原小票号，桌号</summary>
        public event Action<List<bi_item>, string, vip_infoResult, string, string, string> SetFetchSale;

        /// <summary>取回的单据是本地挂单（否则为远程挂单），其备注与[我店]会员</summary>
        public bool isLocal = true;
        public string posMemo = string.Empty;
        public VipInfoDalneNia vipInfoDalneNia = null;

        private BizSale bizSale = new BizSale();
        private List<pos_master> masters = new List<pos_master>();
        private DataGridView dgvSheet;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmFetchSale()
        {
            Label lblTitle = new Label() { Text = "取单", Location = new Point(10, 10), Size = new Size(480, 24) };
            dgvSheet = new DataGridView() { Location = new Point(10, 40), Size = new Size(480, 240), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvSheet.Columns.Add("sheet_no", "挂单号");
            dgvSheet.Columns.Add("oper_date", "时间");
            dgvSheet.Columns.Add("pay_amt", "金额");
            dgvSheet.Columns.Add("desk_no", "桌号");
            dgvSheet.CellDoubleClick += new DataGridViewCellEventHandler(dgvSheet_CellDoubleClick);
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "取单", Location = new Point(280, 290), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(390, 290), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblTitle, dgvSheet, btnOk, btnCancel });
            this.ClientSize = new Size(500, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmFetchSale";
            this.Text = "取单";
            this.Load += new EventHandler(FrmFetchSale_Load);
        }

        private void FrmFetchSale_Load(object sender, EventArgs e)
        {
            isLocal = !SysPara.Instance.setupOpSet.IsRemoteSaveSale;
            masters = isLocal ? bizSale.MasterQuery(new pos_masterParam() { sheet_type = "21", oper_id = SysPara.operId, orderby = "oper_date desc" })
                : bizSale.GetGuaDanMasterList().Lst ?? new List<pos_master>();
            foreach (pos_master m in masters)
            {
                dgvSheet.Rows.Add(m.sheet_no, m.oper_date, Utils.ToDecimal(m.pay_amt).ToString("0.00"), m.desk_no);
            }
        }

        private void dgvSheet_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvSheet.CurrentRow == null)
            {
                MessageBoxEx.Show("请选择要取的单据");
                return;
            }
            try
            {
                pos_master master = masters[dgvSheet.CurrentRow.Index];
                List<pos_detail> details = isLocal ? bizSale.DetailQuery(new pos_detailParam() { sheet_no = master.sheet_no })
                    : bizSale.GetGuaDanDetailLst(master.sheet_no).Lst ?? new List<pos_detail>();
                List<pos_detailtaste> tastes = bizSale.TastesQuery(new pos_detailtasteParam() { softid = SysPara.softid, sheet_no = master.sheet_no });
                BizItemInfo bizItemInfo = new BizItemInfo();
                List<bi_item> listItem = new List<bi_item>();
                foreach (pos_detail d in details)
                {
                    bi_item info = bizItemInfo.GetItemInfo(Utils.ToStringEx(d.item_id));
                    pos_bi_item item = info == null ? new pos_bi_item() : JsonHelp.ToObject<pos_bi_item>(info.ToJson());
                    item.item_id = Utils.ToIntEx(d.item_id);
                    item.item_name = d.item_name;
                    item.item_qty = Utils.ToDecimal(d.sub_qty);
                    item.real_prc = d.real_prc;
                    item.real_amt = d.real_amt;
                    item.org_prc = Utils.ToDecimal(d.org_prc);
                    item.unit_type = d.unit_type;
                    item.sale_memo = d.sale_memo;
                    item.spec_type = d.spec_type;
                    item.spec_sheet = d.spec_sheet;
                    item.sale_man = d.sale_man;
                    item.detailtaste = tastes.FindAll(t => t.sheet_sort == d.sheet_sort);
                    item.detailtaste.ForEach(t => t.isFetch = true);
                    listItem.Add(item);
                }
                string[] vip = (master.vip_no ?? string.Empty).Split(':');
                vip_infoResult vipObj = new vip_infoResult()
                {
                    vip_no = vip[0],
                    viptype_no = vip.Length > 1 ? vip[1] : string.Empty,
                    is_integral = vip.Length > 2 ? vip[2] : "0",
                    spare_amt = vip.Length > 3 ? Utils.ToDecimal(vip[3]) : 0,
                    vip_integral = vip.Length > 4 ? Utils.ToDecimal(vip[4]) : 0
                };
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(vipObj.vip_no))
                {
                    List<vip_infoResult> list = new BizVipInfo().GetVipInfos(vipObj.vip_no);
                    if (list != null && list.Count > 0) vipObj = list[0];
                }
                string saleMan = details.Count > 0 ? details[0].sale_man : string.Empty;
                posMemo = master.pos_memo;
                GetVipMemoResponse memo = string.IsNullOrEmpty(master.dalnenia_mobile) ? null : new BizDalneNiaApi().GetVipMemo(master.dalnenia_mobile);
                vipInfoDalneNia = memo != null && memo.success ? memo.data : null;
                if (SetFetchSale != null) SetFetchSale(listItem, master.sheet_no, vipObj, saleMan, master.org_sheet, master.desk_no);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmFetchSale), ex);
                MessageBoxEx.Show("取单失败：" + ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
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
