/*
 * Shows one member's store and take-out history for a chosen date range in a read-only grid,
 * narrowed by an optional keyword. The constructor keeps the member and shows its name, number and
 * phone, and Load sets both dates to today and wires the buttons and the keyword box. The query
 * button, F3 or Enter in the keyword box run DoSearch, which asks the service for history rows,
 * parses the JSON result, fills in item details from the full item list and filters by the keyword
 * before ShowData writes the rows. The close button, Esc or F4 closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipChargeHis : FrmBaseNew
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoResult vipInfo;

        /// <summary>
        /// 进度条
        /// </summary>
        private FrmWait frmwait;

        /// <summary>
        /// 打印线程
        /// </summary>
        private Thread thdPrint;

        /// <summary>
        /// Loaded on first read of ListAllItems and kept for the form's lifetime, so only the first
        /// search pays for fetching every item.
        /// </summary>
        private List<bi_item> listAllItems;
        /// <summary>
        /// 所有商品
        /// </summary>
        private List<bi_item> ListAllItems
        {
            get
            {
                if (listAllItems == null)
                {
                    BizItemInfo biz = new BizItemInfo();
                    listAllItems = biz.GetAllItems(SysPara.softid);
                }
                return listAllItems;
            }
        }

        private List<bi_item> listUnSaved;
        /// <summary>
        /// 未保存的商品缓存
        /// </summary>
        private List<bi_item> ListUnSaved
        {
            get
            {
                if (listUnSaved == null)
                {
                    listUnSaved = new List<bi_item>();
                }
                return listUnSaved;
            }
        }

        BizVipInfo bizVipInfo = new BizVipInfo();
        BizSale bizSale = new BizSale();

        /// <summary>
        /// A null member is kept as null and leaves the info label empty; DoSearch then sends no
        /// member number.
        /// </summary>
        public FrmVipChargeHis(vip_infoResult aVipInfo)
        {
            InitializeComponent();

            this.vipInfo = aVipInfo;
            if (vipInfo == null) { return; }

            // Falls back to the mobile number when the tel field is null or empty.
            string sTelNum = string.IsNullOrEmpty(vipInfo.vip_tel) ? vipInfo.vip_mobile : vipInfo.vip_tel;
            lblVipInfo.Text = vipInfo.vip_name + "  " + vipInfo.vip_no + "  " + sTelNum;
        }

        private void FrmVipGoodsIn_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the fixed designer dates, so a new form searches today only.
                this.dtStartTime.Value = DateTime.Now;
                this.dtEndTime.Value = DateTime.Now;

                // The click and Enter handlers are attached here rather than in the designer file,
                // so they exist only after Load has run.
                this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
                this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
                this.txtKey.KeyDown += new KeyEventHandler(TxtKey_KeyDown);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void DoSearch()
        {
            // Clearing first means a failed or empty search leaves the grid empty rather than
            // showing the previous results.
            dgvSaved.Rows.Clear();

            vip_his_param queryParam = new vip_his_param();
            queryParam.softid = SysPara.softid;
            // The pickers show yyyy-MM-dd, so appending the times covers the whole of both days;
            // picking the same day for both searches that day from midnight to 23:59:59.
            queryParam.start_date = dtStartTime.Text + " 00:00:00";
            queryParam.end_date = dtEndTime.Text + " 23:59:59";
            queryParam.vip_no = vipInfo != null ? vipInfo.vip_no : queryParam.vip_no;
            string strKey = txtKey.Text.Trim();
            queryParam.sech_key = strKey;

            Result res = bizVipInfo.VipStoreHis(queryParam);
            if (res == null || !res.bResult)
            {
                MessageBoxEx.Show(this, "未查询到数据");
                return;
            }
            string sListStore = res.oResult.ToString();
            List<vip_store_his> listHis = JsonHelp.ToObject<List<vip_store_his>>(sListStore);
            if (listHis == null || !listHis.Any())
            {
                MessageBoxEx.Show(this, "未查询到数据");
                return;
            }

            //组装存取商品名称、商品货号、条码等信息
            CompleteStoreHis(listHis);

            // The key is sent to the service and also applied here, after CompleteStoreHis,
            // because item name, item number and barcodes are known only after that step. Big-pack
            // barcode matches count even though that column is not shown.
            if (!string.IsNullOrEmpty(strKey))
            {
                //对备注、商品名称、商品货号、条码、大包装条码进行模糊查询
                listHis = listHis.Where(x => (ContainStr(x.memo, strKey) || ContainStr(x.item_name, strKey)
                || ContainStr(x.item_subno, strKey)
                || ContainStr(x.item_barcode, strKey)) || ContainStr(x.big_barcode, strKey)).ToList();
            }

            if (!listHis.Any())
            {
                MessageBoxEx.Show(this, "未查询到数据");
                return;
            }
            ShowData(listHis);
            // The keyword is cleared only after results are shown, so a search that finds nothing
            // keeps the text for editing.
            this.txtKey.Clear();

        }

        /// <summary>
        /// 填充商品明细
        /// </summary>
        /// <param name="listHis"></param>
        private void CompleteStoreHis(List<vip_store_his> listHis)
        {
            foreach (var itemHis in listHis)
            {
                // Linear scan per row; rows whose item_id is not in the item list keep whatever
                // item fields the service returned.
                var item = ListAllItems.FirstOrDefault(x => x.item_id == itemHis.item_id);
                if (item == null) { continue; }

                itemHis.item_name = item.item_name;
                itemHis.item_subno = item.item_subno;
                itemHis.item_barcode = item.item_barcode;
                itemHis.big_barcode = item.big_barcode;
            }
        }

        /// <summary>
        /// 包含
        /// </summary>
        /// <param name="strSrc"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        private bool ContainStr(string strSrc, string strKey)
        {
            // A null or empty source or key never matches, so blank fields are skipped.
            if (string.IsNullOrEmpty(strSrc) || string.IsNullOrEmpty(strKey))
                return false;

            // The second test makes the match case-insensitive, so the key "abc" matches a source
            // of "xABCy".
            return strSrc.Contains(strKey) || strSrc.ToLower().Contains(strKey.ToLower());
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="listHis"></param>
        private void ShowData(List<vip_store_his> listHis)
        {
            try
            {
                if (listHis == null || !listHis.Any())
                {
                    return;
                }
                foreach (var itemHis in listHis)
                {
                    int rowindex = dgvSaved.Rows.Add();
                    DataGridViewRow dgvr = dgvSaved.Rows[rowindex];
                    // Rows.Count right after Add gives a running number from 1, since the grid was
                    // cleared and user-added rows are turned off; the third row added gets 3.
                    dgvr.Cells["rowId"].Value = dgvSaved.Rows.Count;
                    dgvr.Cells["oper_date"].Value = itemHis.oper_date;
                    // Only oper_type "1" gets the first label; any other value, null included,
                    // gets the second.
                    dgvr.Cells["oper_desc"].Value = "1" == itemHis.oper_type ? "取" : "存";
                    dgvr.Cells["item_id"].Value = itemHis.item_id;
                    dgvr.Cells["item_name"].Value = itemHis.item_name;
                    dgvr.Cells["item_subno"].Value = itemHis.item_subno;
                    dgvr.Cells["item_barcode"].Value = itemHis.item_barcode;
                    dgvr.Cells["item_qty"].Value = itemHis.qty;
                    dgvr.Cells["memo"].Value = itemHis.memo;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// FrmVipChargeHis, KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmVipStorIns_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F3 runs the same search as the query button, and F4 closes the form like Esc.
                case Keys.F3:
                    DoSearch();
                    break;
                case Keys.Escape:
                case Keys.F4:
                    Close();
                    break;
            }
        }

        /// <summary>
        /// TxtKey_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a search; other keys type normally.
            if (e.KeyCode != Keys.Return) { return; }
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
