/*
 * Shows one member's history of goods stored and taken within a chosen date range. Load sets both
 * date pickers to today and wires the query and close buttons and the Enter key in the keyword
 * box. F3, the query button and Enter all run DoSearch. DoSearch asks BizVipInfo.VipStoreHis for
 * the records, parses them, fills in item name and codes from a cached item list, filters them
 * locally by keyword, and hands the rest to ShowData to fill the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipGoodsHis : FrmBaseNew
    {
        BizSale bizSale = new BizSale();
        vip_infoResult vipInfo;
        FrmWait frmwait;
        List<vip_storlistResult> viplist = new List<vip_storlistResult>();
        Thread thdPrint;
        List<pos_detail> detailList = new List<pos_detail>();
        private List<bi_item> listAllItems;
        /// <summary>
        /// Loads every item for SysPara.softid once, on first read, and reuses that same list for
        /// each later search.
        /// </summary>
        private List<bi_item> ListAllItems
        {
            get
            {
                if (listAllItems == null)
                {
                    BizItemInfo bizItem = new BizItemInfo();
                    listAllItems = bizItem.GetAllItems(SysPara.softid);
                }
                return listAllItems;
            }
        }

        private List<bi_item> listUnSaved;
        private List<bi_item> ListUnSaved
        {
            get
            {
                if (listUnSaved == null) listUnSaved = new List<bi_item>();
                return listUnSaved;
            }
        }

        //会员存取
        public FrmVipGoodsHis(vip_infoResult aVipInfo)
        {
            InitializeComponent();
            vipInfo = aVipInfo;
            // With no member given, the header label stays empty but the form is still built.
            if (vipInfo == null) return;
            // Falls back to the mobile number when vip_tel is null or empty.
            string tel = string.IsNullOrEmpty(vipInfo.vip_tel) ? vipInfo.vip_mobile : vipInfo.vip_tel;
            lblVipInfo.Text = vipInfo.vip_name + "  " + vipInfo.vip_no + "  " + tel;
        }

        private void FrmVipGoodsIn_Load(object sender, EventArgs e)
        {
            try
            {
                dtStartTime.Value = DateTime.Now;
                dtEndTime.Value =DateTime.Now;
                btnOk.Click += new EventHandler(btnOk_Click);
                btnClose.Click += new EventHandler(btnCancel_Click);
                txtKey.KeyDown += new KeyEventHandler(TxtKey_KeyDown);
                // Shown fires after Load when the form first appears, so focus lands in the
                // keyword box.
                this.Shown += FrmVipGoodsHis_Shown;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }

        void FrmVipGoodsHis_Shown(object sender, EventArgs e)
        {
            txtKey.Focus();
        }
        private void DoSearch()
        {
            // Cleared first, so a search that finds nothing leaves the grid empty rather than
            // showing the previous results.
            dgvSaved.Rows.Clear();
            vip_his_param param = new vip_his_param();
            param.softid = SysPara.softid;
            // The pickers use the custom yyyy-MM-dd format, so adding 00:00:00 and 23:59:59 covers
            // both picked days in full. Picking the same day twice searches just that day.
            param.start_date = dtStartTime.Text + " 00:00:00";
            param.end_date = dtEndTime.Text + " 23:59:59";
            param.vip_no = vipInfo.vip_no;
            string strKey = txtKey.Text.Trim();
            param.sech_key = strKey;

            BizVipInfo bizVip = new BizVipInfo();
            var result = bizVip.VipStoreHis(param);
            // The same message appears in three cases: the call fails, the server returns no rows,
            // or no rows survive the local keyword filter.
            if (result == null || !result.bResult)
            {
                MessageBoxEx.Show(this, "未查询到数据", "", false);
                return;
            }

            //这里是转换后再反序列化
            string json = result.oResult.ToString();
            // oResult is turned back into JSON text and parsed again as a list of history records.
            List<vip_store_his> listHis = JsonHelp.ToObject<List<vip_store_his>>(json);
            if (listHis == null || !listHis.Any())
            {
                MessageBoxEx.Show(this, "未查询到数据", "", false);
                return;
            }
            //附加货号条码
            CompleteStoreHis(listHis);

            //模糊查询
            if (!string.IsNullOrEmpty(strKey))
            {
                // Runs after CompleteStoreHis, so a keyword can match the filled-in name, item
                // number and barcodes as well as the memo.
                listHis = listHis.Where(x => ContainStr(x.memo, strKey) || ContainStr(x.item_name, strKey) || ContainStr(x.item_subno, strKey) || ContainStr(x.item_barcode, strKey) || ContainStr(x.big_barcode, strKey)).ToList();
            }
            if (!listHis.Any())
            {
                MessageBoxEx.Show(this, "未查询到数据", "", false);
                return;
            }

            ShowData(listHis);
            // The keyword is cleared only after rows are shown, so a keyword that found nothing
            // stays in the box for editing.
            txtKey.Clear();
        }

        private void CompleteStoreHis(List<vip_store_his> listHis)
        {
            foreach (var itemHis in listHis)
            {
                // Records whose item_id is not in the cached list keep whatever values came from
                // the server. When several items share an id, only the first one is used.
                var item = ListAllItems.FirstOrDefault(x => x.item_id == itemHis.item_id);
                if (item == null) continue;

                itemHis.item_name = item.item_name;
                itemHis.item_subno = item.item_subno;
                itemHis.item_barcode = item.item_barcode;
                itemHis.big_barcode = item.big_barcode;
            }
           
        }

        private bool ContainStr(string strSrc, string strKey)
        {
            // If either side is null or empty, there is no match, so an empty field never matches.
            if (string.IsNullOrEmpty(strSrc) || string.IsNullOrEmpty(strKey)) return false;
            // Tries an exact-case match first, then a lower-case match. For example, key "ab"
            // matches "xAByz".
            return strSrc.Contains(strKey) || strSrc.ToLower().Contains(strKey.ToLower());
        }

        private void ShowData(List<vip_store_his> listHis)
        {
            try
            {
                if (listHis == null||!listHis.Any())
                {
                    return;
                }


                foreach (var vipInfo in listHis)
                {
                    int index = dgvSaved.Rows.Add();
                    DataGridViewRow row = dgvSaved.Rows[index];
                    // The grid was cleared before this loop, so Rows.Count right after Add is the
                    // row's position counted from 1.
                    row.Cells["rowId"].Value = dgvSaved.Rows.Count;
                    row.Cells["oper_date"].Value = vipInfo.oper_date;
                    // An oper_type of "1" shows 取 (take). Any other value, including null, shows 存
                    // (store).
                    if ("1" == vipInfo.oper_type)
                        row.Cells["oper_desc"].Value = "取";
                    else
                        row.Cells["oper_desc"].Value = "存";
                    row.Cells["item_id"].Value = vipInfo.item_id;
                    row.Cells["item_name"].Value = vipInfo.item_name;
                    row.Cells["item_subno"].Value = vipInfo.item_subno;
                    row.Cells["item_barcode"].Value = vipInfo.item_barcode;
                    row.Cells["item_qty"].Value = vipInfo.qty;
                    row.Cells["memo"].Value = vipInfo.memo;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        private void FrmVipStorIns_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 runs the same search as the query button. Escape and F4 both close the form.
            switch (e.KeyCode)
            {
                case Keys.F3:
                    DoSearch();
                    break;

                case Keys.Escape:
                case Keys.F4:
                    this.Close();
                    break;
            }
        }

        private void TxtKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Enter are ignored here.
            if (e.KeyCode != Keys.Enter)
                return;
            DoSearch();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DoSearch();
        }
    }
}
