/*
 * Runs a window for depositing goods into a member's stored-goods balance. Everything is driven by
 * the member passed to the constructor. On load, the upper grid is filled with what the member
 * already has stored. The lower grid collects items to deposit, either typed or scanned into the
 * barcode box and matched against a cached item catalogue, or loaded from sale detail lines;
 * scanned items live both in ListUnSaved and as grid rows, and cell edits are copied back to that
 * list. Saving posts each checked row to the member service and logs it, optionally prints a
 * receipt on a background thread under a wait dialog guarded by a five-second watchdog, then
 * clears the pending items and reloads the stored list.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools;
using MILELOR.Utility;
using DataTable = System.Data.DataTable;

#endregion

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmVipGoodsIn : FrmBaseNew
    {
        /// <summary>
        /// Service used to read the member's stored-goods list and to save each deposited row.
        /// </summary>
        private readonly BizVipInfo bizVipInfo = new BizVipInfo();
        /// <summary>
        /// Used to read the member's sale detail lines and to print the deposit receipt.
        /// </summary>
        private readonly BizSale bizSale = new BizSale();
        /// <summary>
        /// Keeps the member for later use. With a null member the info label stays empty, and
        /// FrmVipGoodsIn_Load uses that null to decide the warning label in WD trade mode.
        /// </summary>
        public FrmVipGoodsIn(vip_infoResult aVipInfo)
        {
            InitializeComponent();
            vipInfo = aVipInfo;
            if (vipInfo == null) return;
            // Shows vip_tel when it has text and falls back to vip_mobile when it is null or
            // empty.
            var strTelMobile = string.IsNullOrEmpty(vipInfo.vip_tel) ? vipInfo.vip_mobile : vipInfo.vip_tel;
            lblVipInfo.Text = vipInfo.vip_name + "  " + vipInfo.vip_no + "  " + strTelMobile;
        }

        /// <summary>
        /// Only closes the form; the receipt copy count is written out by
        /// FrmVipStorIns_FormClosing.
        /// </summary>
        private void panelLine7_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Member whose goods are shown and deposited. It is set once by the constructor and read
        /// by every query, save and print.
        /// </summary>
        private vip_infoResult vipInfo;
        /// <summary>
        /// Shared by NetResult, Print and the watchdog thread; whichever finishes asks CloseWait to
        /// close it.
        /// </summary>
        private FrmWait frmwait; //等待提示
        /// <summary>
        /// Kept in a field so the watchdog in NetResult can stop printing after its timeout.
        /// </summary>
        private Thread thdPrint;//打印线程
        /// <summary>
        /// Copies of the receipt to print. The default of 1 is replaced on load by the saved
        /// setting, and a value of 0 or less makes btnIns_Click skip printing.
        /// </summary>
        private int vipInsPrintNum = 1;//小票打印 

        /// <summary>
        /// Member's current stored goods as last returned by ShowData; Print looks rows up here by
        /// item id to show the balance held before this deposit.
        /// </summary>
        private List<vip_storlistResult> viplist = new List<vip_storlistResult>();
        /// <summary>
        /// Sale detail lines loaded by ShowInData; each one becomes an unchecked row in the pending
        /// grid.
        /// </summary>
        private List<pos_detail> detailList = new List<pos_detail>();

        /// <summary>
        /// Backing field for ListAllItems; null until the first search.
        /// </summary>
        private List<bi_item> listAllItems;
        /// <summary>
        /// Loads the whole catalogue for SysPara.softid on first use and keeps it for the form's
        /// lifetime, so later catalogue changes are not seen while the form is open.
        /// </summary>
        private List<bi_item> ListAllItems
        {
            get
            {
                if (listAllItems == null)
                {
                    var biz = new BizItemInfo();
                    listAllItems = biz.GetAllItems(SysPara.softid);
                }
                return listAllItems;
            }
        }

        private List<bi_item> listUnSaved;
        /// <summary>
        /// Items added by scanning or typing, one per pending grid row of that kind; created empty
        /// on first access.
        /// </summary>
        private List<bi_item> ListUnSaved
        {
            get
            {
                if (listUnSaved == null) listUnSaved = new List<bi_item>();
                return listUnSaved;
            }
        }

        /// <summary>
        /// Errors during setup are logged rather than shown, so the form can open with empty grids.
        /// </summary>
        private void FrmVipGoodsIn_Load(object sender, EventArgs e)
        {
            try
            {
                // Only in WD trade mode does the warning label appear, and then only when no
                // member was given.
                if (SysPara.Trade == PosTrade.WD)
                {
                    lblWarning.Visible = vipInfo == null;
                }
                else lblWarning.Visible = false;

                // Guarantees a settings object exists before the copy count is read from it and
                // later written back by the spinner handler.
                if (setupSet.setupOpSet == null)
                {
                    setupSet.setupOpSet = new SetupOpSet();
                }

                vipInsPrintNum = setupSet.setupOpSet.VipInsPNum;
                ndExprintset_pagenum.Value = vipInsPrintNum;

                // Click and leave both go through one handler, so the count is captured however
                // the user finishes with the spinner.
                ndExprintset_pagenum.NumerClick += ndExprintset_pagenum_NumerClick;
                ndExprintset_pagenum.NumerLeave += ndExprintset_pagenum_NumerClick;

                // Loads the member's stored goods without a message when the member has none.
                ShowData(false);
                // Subscribed during Load, so the handler runs when the form is first shown and
                // leaves the cursor in the empty barcode box.
                Shown += FrmVipGoodsIn_Shown;
                btnGoodsHis.Visible = false;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        void FrmVipGoodsIn_Shown(object sender, EventArgs e)
        {
            ClearFocusBarcode();
        }

        /// <summary>
        /// Accepts any barcode text that is not blank; whitespace alone shows the message and
        /// returns false.
        /// </summary>
        private bool IsValid()
        {
            if (!string.IsNullOrWhiteSpace(txtBarcode.Text)) return true;

            MessageBoxEx.Show(this, "货号或条码不能为空！");
            return false;
        }

        /// <summary>
        /// Saves every checked pending row for the member, then prints and refreshes only when all
        /// of those saves succeeded.
        /// </summary>
        private void btnIns_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a pending cell edit first, so CellEndEdit has copied the value into
                // ListUnSaved and the cell holds the final quantity before the rows are read.
                dgvUnSaved.EndEdit();
                if (dgvUnSaved.Rows.Count <= 0)
                {
                    MessageBoxEx.Show(this, "当前需要暂存货的数据为空,请确认！");
                    return;
                }
                bool blExist = false;
                int selectedCnt = 0;//选中行
                for (int i = 0; i < dgvUnSaved.Rows.Count; i++)
                {
                    var dr = dgvUnSaved.Rows[i];
                    // Only checked rows with a positive quantity are saved; a row with quantity 0
                    // is skipped and does not count as selected.
                    if (!(bool)dr.Cells["is_checked"].Value || dr.Cells["colItemQty"].Value.ToDecimal() <= 0) continue;

                    selectedCnt++;
                    //更新当前行的上次会员信息
                    vip_storlistParam vip = new vip_storlistParam()
                    {
                        softid = SysPara.softid,
                        vip_no = vipInfo.vip_no,
                        itemId = dr.Cells["itemid"].Value.ToIntEx(),
                        sheet_no = string.Empty,
                        oper_date = DateTime.Now.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        branch_no = SysPara.StockNo,
                        qty = dr.Cells["colItemQty"].Value.ToDecimal(),
                    };
                    var unit_type = dr.Cells["unit_type"].Value.ToStringEx();
                    // A box row with quantity 2 and unit_pack 12 is saved as 24 base units.
                    // Scanned rows carry unit_pack 1, so only detail rows from ShowInData change
                    // size here.
                    if (unit_type.Equals("B"))//箱单位存货
                    {
                        vip.qty = dr.Cells["colItemQty"].Value.ToDecimal() * dr.Cells["unit_pack"].Value.ToDecimal();
                    }
                    vip.memo = dr.Cells["sale_memo"].Value.ToStringEx();
                    vip.operid = SysPara.operId;
                    vip.pc_no = string.Empty;
                    vip.sale_man = "";

                    //有数据
                    var res = bizVipInfo.VipStoreageInsAddSaleMan(vip);
                    // Overwritten for each row and the loop stops on false, so after the loop it
                    // is true only when every selected row was saved.
                    blExist = res.bResult;
                    if (!blExist)
                    {
                        // Stops at the first failed save. Rows saved before it stay saved and
                        // logged and are unchecked, and the grid keeps all rows.
                        for (int j = 0; j < i; j++) dgvUnSaved.Rows[j].Cells["is_checked"].Value = false;
                        break;
                    }

                    Thread.Sleep(100);
                    // One log entry per saved row, recording the quantity in base units.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)OperTypes.vip_store_in).ToStringEx(),
                        sheet_no = string.Empty,
                        item_id = vip.itemId,
                        oper_txt = "寄存数量为：" + vip.qty
                    });
                }

                // Checked before the failure test because blExist also stays false when nothing
                // was selected.
                if (selectedCnt == 0)
                {
                    MessageBoxEx.Show(this, "请至少选择一项商品进行操作！");
                    return;
                }

                if (!blExist)
                {
                    MessageBoxEx.Show(this, "{0} 会员暂存失败！".With(vipInfo.vip_no));
                }
                else
                {
                    // Printing must come before the grid is cleared, because Print reads the
                    // checked rows back from dgvUnSaved. NetResult blocks on the wait dialog until
                    // printing ends or times out.
                    if (vipInsPrintNum > 0) NetResult();//小票打印
                    dgvUnSaved.Rows.Clear();
                    ListUnSaved.Clear();
                    // Clears both grids again and reloads the stored list, this time showing a
                    // message if the member has nothing stored.
                    ShowData(true);
                    MessageBoxEx.Show(this, "{0} 会员暂存成功！".With(vipInfo.vip_no));
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        //清空条码，并获取焦点
        private void ClearFocusBarcode()
        {
            txtBarcode.Clear();
            txtBarcode.Focus();
        }

        /// <summary>
        /// Matches case-sensitively first, then on lowercased copies. For example, source "ABC12"
        /// with key "abc" fails the first test and passes the second. A null or empty value on
        /// either side never matches.
        /// </summary>
        private bool ContainStr(string strSrc, string strKey)
        {
            if (string.IsNullOrEmpty(strSrc) || string.IsNullOrEmpty(strKey)) return false;
            return strSrc.Contains(strKey) || strSrc.ToLower().Contains(strKey.ToLower());
        }

        /// <summary>
        /// Builds a ';'-separated memo without repeating a whole entry. For example, "red;large"
        /// plus "gift" gives "red;large;gift", while "red;large" plus "red" stays unchanged. An
        /// empty old memo returns the new one as is.
        /// </summary>
        private string GetConcatMemo(string strSrc, string strMemo)
        {
            if (string.IsNullOrEmpty(strSrc)) return strMemo;
            var arrTmp = strSrc.Split(';').ToArray();
            if (string.IsNullOrEmpty(strMemo)) return strSrc;//如果新的制单是空，返回旧的值。
            //如果新的不是空，若老的数据不包含新的字符串，则拼接；包含则不拼接。

            return !arrTmp.Contains(strMemo) ? strSrc + ";" + strMemo : strSrc;
        }

        /// <summary>
        /// Handles Enter in the barcode box. One match, or one pick from the selection dialog,
        /// either raises the quantity of a pending item already in the list or adds a new pending
        /// item, after asking for quantity and memo.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            //货号+Enter或者条码+Enter
            string strInput = txtBarcode.Text.Trim();
            // Blank text ends the handler for any key, before the Enter check.
            if (string.IsNullOrEmpty(strInput)) return;

            if (e.KeyCode != Keys.Return) return;

            // Substring match over four fields, so a short input can hit many items and open the
            // selection dialog below.
            List<bi_item> xList = ListAllItems.Where(x =>
                ContainStr(x.item_barcode, strInput) ||
                ContainStr(x.big_barcode, strInput) ||
                ContainStr(x.item_subno, strInput) ||
                ContainStr(x.item_name, strInput)
            ).ToList();

            if (!xList.Any())
            {
                MessageBoxEx.Show(this, "没有搜索到相关商品。" + strInput);
                ClearFocusBarcode();
                return;
            }

            int iQty = 1;
            string strMemo;
            // A single hit is used directly; several hits go through FrmVipGoodsSel, where
            // cancelling leaves everything unchanged.
            if (xList.Count == 1)
            {
                bi_item item = xList.FirstOrDefault();
                // A repeat of an item already pending adds to its quantity instead of making a
                // second row; this path matches on item id alone.
                bi_item itemChecked = ListUnSaved.FirstOrDefault(x => x.item_id == item.item_id);
                if (itemChecked != null)
                {
                    // The dialog opens with quantity 1 and an empty memo; Cancel clears the box
                    // and leaves the pending list unchanged.
                    using (FrmVipGoodsInMemo frm = new FrmVipGoodsInMemo(1, string.Empty))
                    {
                        if (DialogResult.OK != frm.ShowDialog(this))
                        {
                            ClearFocusBarcode();
                            return;
                        }
                        iQty = frm.Qty;
                        strMemo = frm.Memo;
                    }
                    var tmpMemo = itemChecked.item_memo;
                    itemChecked.item_memo = GetConcatMemo(tmpMemo, strMemo);
                    // Quantities add up: 2 already pending plus 3 entered gives 5. UpdateUnSaved
                    // also checks the row again.
                    itemChecked.item_qty += iQty;
                    UpdateUnSaved(itemChecked);
                }
                else
                {
                    using (FrmVipGoodsInMemo frm = new FrmVipGoodsInMemo(1, string.Empty))
                    {
                        if (DialogResult.OK != frm.ShowDialog(this))
                        {
                            ClearFocusBarcode();
                            return;
                        }
                        iQty = frm.Qty;
                        strMemo = frm.Memo;
                    }
                    // The catalogue object itself is stored, so the quantity and memo set here
                    // also stay on the cached entry in ListAllItems.
                    item.item_qty = iQty;
                    item.item_memo = strMemo;
                    ListUnSaved.Add(item);
                    AddToUnSaved(item);
                }

                ClearFocusBarcode();
            }
            else
            {
                using (FrmVipGoodsSel frmSel = new FrmVipGoodsSel(xList))
                {
                    if (frmSel.ShowDialog(this) != DialogResult.OK)
                    {
                        ClearFocusBarcode();
                        return;
                    }

                    bi_item item = frmSel.Selected_Item;
                    // This path also requires the same item_subno, unlike the single-hit path
                    // above.
                    bi_item itemChecked = ListUnSaved.FirstOrDefault(x => x.item_id == item.item_id && x.item_subno==item.item_subno);
                    if (itemChecked != null)
                    {
                        using (FrmVipGoodsInMemo frm = new FrmVipGoodsInMemo(1, string.Empty))
                        {
                            if (frm.ShowDialog(this) != DialogResult.OK)
                            {
                                ClearFocusBarcode();
                                return;
                            }
                            iQty = frm.Qty;
                            strMemo = frm.Memo;
                        }
                        var tmpMemo = itemChecked.item_memo;
                        itemChecked.item_memo = GetConcatMemo(tmpMemo, strMemo);
                        itemChecked.item_qty += iQty;
                        UpdateUnSaved(itemChecked);
                    }
                    else
                    {
                        using (FrmVipGoodsInMemo frm = new FrmVipGoodsInMemo(1, string.Empty))
                        {
                            if (frm.ShowDialog(this) != DialogResult.OK)
                            {
                                ClearFocusBarcode();
                                return;
                            }
                            iQty = frm.Qty;
                            strMemo = frm.Memo;
                        }
                        item.item_qty = iQty;
                        item.item_memo = strMemo;
                        ListUnSaved.Add(item);
                        AddToUnSaved(item);
                    }

                    ClearFocusBarcode();
                }
            }
        }

        /// <summary>
        /// Reloads both grids for the member. It needs the member service online and barcode text
        /// present, and stops with a message otherwise.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法操作");
                    return;
                }

                if (!Search()) return;
                ShowData(false);
                ShowInData();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private bool Search()
        {
            return IsValid();
        }

        /// <summary>
        /// Clears both grids and fills the stored-goods grid for the member. With isShowMsg set, it
        /// tells the user when the member has nothing stored.
        /// </summary>
        void ShowData(bool isShowMsg = false)
        {
            dgvSaved.Rows.Clear();
            dgvUnSaved.Rows.Clear();
            // Unchecking chkAll fires its handler, but both grids are already empty, so no rows
            // are touched.
            chkAll.Checked = false;
            try
            {
                //获取上次会员取货信息
                var vipNo = new vip_storlistParam
                {
                    softid = SysPara.softid,
                    vip_no = vipInfo.vip_no,
                    itemId = 0
                };
                // Replaces viplist, which Print later reads for prior balances.
                viplist = bizVipInfo.GetVipStorList(vipNo);
                if (viplist == null || !viplist.Any())
                {
                    if (isShowMsg)
                    {
                        MessageBoxEx.Show("不存在当前会员可取货数据,请确认!");
                    }
                    return;
                }
                foreach (var t in viplist)
                {
                    int index = dgvSaved.Rows.Add();
                    DataGridViewRow dr = dgvSaved.Rows[index];
                    // Numbered from the row count after the add, so the first row gets 1.
                    dr.Cells["rowId"].Value = dgvSaved.Rows.Count;
                    dr.Cells["itemsubno"].Value = t.item_subno;
                    dr.Cells["itemName"].Value = t.item_name;
                    dr.Cells["insQty"].Value = BizCommon.FormatQty(t.surplus_qty.ToDecimal());
                    dr.Cells["barCode"].Value = t.item_barcode;
                    dr.Cells["item_memo"].Value = t.memo;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Loads the member's sale detail lines into the pending grid as unchecked rows.
        /// </summary>
        void ShowInData()
        {
            try
            {
                pos_detailParam detail = new pos_detailParam();
                detail.softid = SysPara.softid;
                detail.sheet_no = string.Empty;
                detail.vip_no = vipInfo.vip_no;
                detailList = bizSale.DetailQueryByCode(detail);
                // With no detail lines the pending grid is left as it is.
                if (detailList == null || !detailList.Any()) return;
                dgvUnSaved.Rows.Clear();
                foreach (var t in detailList)
                {
                    //待存货物列表展示
                    AddToUnSaved(t);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 半成品存货列表展示
        /// </summary>
        /// <param name="item"></param>
        private void AddToUnSaved(pos_detail item)
        {
            int index = dgvUnSaved.Rows.Add();
            DataGridViewRow dr = dgvUnSaved.Rows[index];
            dr.Cells["is_checked"].Value = false;
            dr.Cells["colRowNo"].Value = index + 1;
            dr.Cells["colBarCode"].Value = item.input_bar;
            dr.Cells["colItemName"].Value = item.item_name;
            dr.Cells["colItemQty"].Value = item.sub_qty;  //寄存取消*箱装规 直接取数量，否则前后不一致
            dr.Cells["org_qty"].Value = item.sub_qty;
            dr.Cells["colGoodsNo"].Value = item.item_subno;

            dr.Cells["itemId"].Value = item.item_id;
            dr.Cells["oper_date"].Value = item.item_id;
            dr.Cells["unit_type"].Value = item.unit_type;
            dr.Cells["unit_pack"].Value = item.unit_pack;
        }

        /// <summary>
        /// Scanned rows start checked, so F3 saves them straight away. unit_pack is fixed at 1, so
        /// the box conversion on save keeps the entered quantity.
        /// </summary>
        void AddToUnSaved(bi_item item)
        {
            int index = dgvUnSaved.Rows.Add();
            DataGridViewRow dr = dgvUnSaved.Rows[index];
            dr.Cells["is_checked"].Value = true;
            dr.Cells["colRowNo"].Value = index + 1;
            dr.Cells["colBarCode"].Value = item.item_barcode;
            dr.Cells["colItemName"].Value = item.item_name;
            dr.Cells["colItemQty"].Value = item.item_qty;
            dr.Cells["colGoodsNo"].Value = item.item_subno;

            dr.Cells["itemId"].Value = item.item_id;
            dr.Cells["oper_date"].Value = item.item_id;
            dr.Cells["unit_type"].Value = item.unit_type;
            dr.Cells["unit_pack"].Value = 1;
            dr.Cells["sale_memo"].Value = item.item_memo;
        }

        /// <summary>
        /// Copies quantity and memo into the first row with the same itemId and checks it; rows are
        /// not matched on item_subno here.
        /// </summary>
        void UpdateUnSaved(bi_item item)
        {
            foreach (DataGridViewRow dr in dgvUnSaved.Rows)
            {
                var iItemId = dr.Cells["itemId"].Value.ToIntEx();
                if (iItemId != item.item_id) continue;
                dr.Cells["colItemQty"].Value = item.item_qty;
                dr.Cells["sale_memo"].Value = item.item_memo;
                dr.Cells["is_checked"].Value = true;
                break;
            }
        }

        /// <summary>
        /// F3 saves the pending rows and F4 runs the stored-goods history handler.
        /// </summary>
        private void FrmVipStorIns_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3: //存货
                    btnIns_Click(sender, e);
                    break;
                case Keys.F4: //取消会员
                    btnGoodsHis_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Delete or Backspace removes the selected row and its ListUnSaved entry, found by item
        /// id; with MultiSelect off there is at most one selected row.
        /// </summary>
        private void dgvDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                try
                {
                    foreach (DataGridViewRow dr in dgvUnSaved.SelectedRows)
                    {
                        int iItemId = dr.Cells["itemId"].Value.ToIntEx();
                        var item = ListUnSaved.FirstOrDefault(x => x.item_id == iItemId);
                        if (item != null)
                        {
                            ListUnSaved.Remove(item);
                        }
                        dgvUnSaved.Rows.Remove(dr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Puts the spinner value both in the field read by save and print and in setupSet, which
        /// FrmVipStorIns_FormClosing writes to Config.xml.
        /// </summary>
        private void ndExprintset_pagenum_NumerClick()
        {
            try
            {
                vipInsPrintNum = ndExprintset_pagenum.Value;
                setupSet.setupOpSet.VipInsPNum = vipInsPrintNum;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }


        #region 小票打印
        /// <summary>
        /// Set when printing ends or the watchdog gives up; polled once a second by the watchdog
        /// thread in NetResult.
        /// </summary>
        bool finish = false;
        /// <summary>
        /// Runs on thdPrint. It builds receipt lines from the checked pending rows and sends them
        /// to the receipt printer.
        /// </summary>
        void Print()
        {
            var err = string.Empty;
            try
            {
                var listGoods = new List<vip_storlistResult>();

                //生成一个满足格式的表格来进行小票的打印
                Invoke((MethodInvoker)delegate
                {
                    for (int i = 0; i < dgvUnSaved.Rows.Count; i++)
                    {
                        if (!(bool)dgvUnSaved.Rows[i].Cells["is_checked"].Value ||
                            dgvUnSaved.Rows[i].Cells["colItemQty"].Value.ToDecimal() <= 0) continue;

                        var iItemId = dgvUnSaved.Rows[i].Cells["itemid"].Value.ToIntEx();
                        decimal num = dgvUnSaved.Rows[i].Cells["colItemQty"].Value.ToDecimal();
                        var unitType = dgvUnSaved.Rows[i].Cells["unit_type"].Value.ToStringEx();
                        if (unitType.Equals("B"))//箱单位存货
                        {
                            num = dgvUnSaved.Rows[i].Cells["colItemQty"].Value.ToDecimal() * dgvUnSaved.Rows[i].Cells["unit_pack"].Value.ToDecimal();
                        }

                        vip_storlistResult item = null;
                        //获取寄存的商品
                        if (viplist.Count > 0)
                            item = viplist.FirstOrDefault(t => t.item_id == iItemId);
                    
                        if (item == null)
                        {
                            item = new vip_storlistResult();
                            item.item_barcode = dgvUnSaved.Rows[i].Cells["colBarCode"].Value.ToStringEx();
                            item.item_name = dgvUnSaved.Rows[i].Cells["colItemName"].Value.ToStringEx();
                            item.item_subno = dgvUnSaved.Rows[i].Cells["colGoodsNo"].Value.ToStringEx();
                        }
                        item.totalqty = item.surplus_qty;
                        item.now_qty = num;
                        // For example, surplus_qty 3 with 2 deposited now gives totalqty 3,
                        // now_qty 2 and all_qty 5.
                        item.all_qty = item.surplus_qty + num;
                        listGoods.Add(item);
                    }
                });
                var model = new VipStorePrintData { title = "存货凭证", is_out_print = false };
                // err is filled when PrintInsData returns false, and vipInsPrintNum sets the
                // number of copies.
                if (!bizSale.PrintInsData(model, listGoods, vipInfo, ref err, vipInsPrintNum))
                {
                    MessageBoxEx.Show(this, "打印失败，失败原因：" + err);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                // Runs after success, failure or an exception, so the wait dialog is asked to
                // close in each case.
                finish = true;
                CloseWait(frmwait);
            }
        }
        /// <summary>
        /// Starts printing and a timeout watcher, then blocks the caller on the modal wait dialog
        /// until one of them closes it.
        /// </summary>
        private void NetResult()
        {
            finish = false;
            frmwait = new FrmWait("正在打印小票...");
            // Polls once a second. After more than 5 seconds it asks the UI thread to report the
            // timeout and stop thdPrint, so the timeout appears after roughly 5 to 6 seconds.
            Thread thdtimeout = new Thread(() =>
            {
                DateTime now = DateTime.Now;
                while (true)
                {
                    if (finish)
                    {
                        CloseWait(frmwait);
                        break;
                    }
                    if ((DateTime.Now - now).TotalMilliseconds > 5 * 1000)
                    {
                        try
                        {
                            this.BeginInvoke(new ThreadStart(() =>
                            {
                                MessageBoxEx.Show(this, "打印小票超时，请检查设置");
                                if (thdPrint != null)
                                {
                                    thdPrint.Abort();
                                }
                                finish = true;
                                CloseWait(frmwait);
                            }));
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex);
                        }
                        break;
                    }
                    Thread.Sleep(1000);
                }

            });
            thdtimeout.Start();
            thdPrint = new Thread(Print);
            // As a background thread it does not keep the process running if the application
            // exits.
            thdPrint.IsBackground = true;
            thdPrint.Start();
            // Blocks here until CloseWait closes the dialog; this is what makes btnIns_Click wait
            // for printing before clearing the grid.
            frmwait.ShowDialog();
            frmwait.Dispose();
        }

        /// <summary>
        /// Posts the close to the UI thread because it is called from the print and watchdog
        /// threads; if posting throws, the error is logged.
        /// </summary>
        public void CloseWait(FrmWait formWait)
        {
            try
            {
                this.BeginInvoke(new ThreadStart(() =>
                {
                    if (formWait != null) formWait.Close();
                }));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Writes the whole setupSet, including the receipt copy count, to Config.xml each time the
        /// form closes.
        /// </summary>
        private void FrmVipStorIns_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (setupSet != null)
            {
                Xml.SaveConfig(setupSet, "", "Config.xml");
            }
        }

        /// <summary>
        /// Sets every pending row's check box to match chkAll.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            bool ischecked = chkAll.Checked;
            try
            {
                foreach (DataGridViewRow row in dgvUnSaved.Rows)
                {
                    row.Cells["is_checked"].Value = ischecked;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("全部设为{0}出错。", ischecked), ex);
            }
        }

        /// <summary>
        /// Copies an edited quantity or memo from a pending row back to its ListUnSaved entry,
        /// found by item id.
        /// </summary>
        private void dgvDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var rowIndex = e.RowIndex;
            try
            {
                // A row index of -1 is the header row, which has no item to update.
                if (rowIndex == -1) return;
                string colName = dgvUnSaved.Columns[e.ColumnIndex].Name;
                // Lowercased here, so the comparisons below use lowercase column names.
                colName = colName.ToLower();
                DataGridViewRow dr = dgvUnSaved.Rows[rowIndex];
                int iItemId = dr.Cells["itemId"].Value.ToIntEx();

                var itemChecked = ListUnSaved.FirstOrDefault(x => x.item_id == iItemId);
                if (itemChecked == null)
                {
                    string tmp = dr.Cells["colItemName"].Value.ToString();
                    Log.Debug("正在编辑的商品在可存列表中不存在。{0} {1}".With(iItemId, tmp));
                    return;
                }

                if (colName == "colitemqty")
                {
                    var dec = dr.Cells["colItemQty"].Value.ToDecimal();
                    // A zero or negative quantity is reset to 1 in both the cell and the list
                    // entry.
                    if (dec <= 0)
                    {
                        MessageBoxEx.Show(this, "数量必须大于0！");
                        dgvUnSaved.Rows[rowIndex].Cells["colItemQty"].Value = 1;
                        dec = 1;
                    }
                    itemChecked.item_qty = dec;
                }
                else if (colName == "sale_memo")
                {
                    itemChecked.item_memo = dr.Cells["sale_memo"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Error("编辑表格出错。", ex);
            }
        }

        private bool EnableNotForSaleGoods()
        {
            return false;
        }

        private void btnGoodsHis_Click(object sender, EventArgs e)
        {
            var enableNotForSaleGoods = EnableNotForSaleGoods();
            if (!enableNotForSaleGoods) return;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "没有找到会员信息");
                return;
            }

            using (FrmVipGoodsHis frm = new FrmVipGoodsHis(vipInfo))
            {
                frm.TopMost = true;
                frm.ShowDialog(this);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here are the strings the code uses to read cells, so renaming
        /// a column breaks those lookups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            this.panelLine1 = new PanelLine(this.components);
            this.panelLine4 = new PanelLine(this.components);
            this.chkAll = new CheckBox();
            this.dgvUnSaved = new DataGridView();
            this.is_checked = new DataGridViewCheckBoxColumn();
            this.colRowNo = new DataGridViewTextBoxColumn();
            this.colBarCode = new DataGridViewTextBoxColumn();
            this.colItemName = new DataGridViewTextBoxColumn();
            this.colItemQty = new DataGridViewTextBoxColumn();
            this.colGoodsNo = new DataGridViewTextBoxColumn();
            this.itemId = new DataGridViewTextBoxColumn();
            this.oper_date = new DataGridViewTextBoxColumn();
            this.unit_type = new DataGridViewTextBoxColumn();
            this.unit_pack = new DataGridViewTextBoxColumn();
            this.org_qty = new DataGridViewTextBoxColumn();
            this.sale_memo = new DataGridViewTextBoxColumn();
            this.label5 = new Label();
            this.panelLine5 = new PanelLine(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.lblWarning = new LabelEx(this.components);
            this.panelLine6 = new PanelLine(this.components);
            this.ndExprintset_pagenum = new NumerDownEx();
            this.label9 = new Label();
            this.panelLine2 = new PanelLine(this.components);
            this.dgvSaved = new DataGridView();
            this.rowId = new DataGridViewTextBoxColumn();
            this.itemsubno = new DataGridViewTextBoxColumn();
            this.itemName = new DataGridViewTextBoxColumn();
            this.insQty = new DataGridViewTextBoxColumn();
            this.barCode = new DataGridViewTextBoxColumn();
            this.item_memo = new DataGridViewTextBoxColumn();
            this.label2 = new Label();
            this.panelLine3 = new PanelLine(this.components);
            this.btnGoodsHis = new Bntex();
            this.lblVipInfo = new Label();
            this.label1 = new Label();
            this.label4 = new Label();
            this.txtBarcode = new TextBoxEx(this.components);
            this.btnIns = new Bntex();
            this.panelLine1.SuspendLayout();
            this.panelLine4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnSaved)).BeginInit();
            this.panelLine5.SuspendLayout();
            this.panelLine6.SuspendLayout();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaved)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoodsHis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIns)).BeginInit();
            this.SuspendLayout();
            // 
            // jg
            // 
            this.jg.Size = new Size(0, 22);
            this.jg.Text = "";
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = Color.Transparent;
            this.panelLine1.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelLine1.BorderType = DockStyle.None;
            this.panelLine1.Controls.Add(this.panelLine4);
            this.panelLine1.Controls.Add(this.panelLine5);
            this.panelLine1.Controls.Add(this.panelLine2);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = DockStyle.Fill;
            this.panelLine1.GotColor = Color.Transparent;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new Point(1, 44);
            this.panelLine1.LostColor = Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new Size(748, 755);
            this.panelLine1.TabIndex = 1;
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelLine4.BorderType = DockStyle.Bottom;
            this.panelLine4.Controls.Add(this.chkAll);
            this.panelLine4.Controls.Add(this.dgvUnSaved);
            this.panelLine4.Controls.Add(this.label5);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = DockStyle.Fill;
            this.panelLine4.GotColor = Color.Transparent;
            this.panelLine4.Grp = 1;
            this.panelLine4.Location = new Point(0, 388);
            this.panelLine4.LostColor = Color.FromArgb(204, 190, 188);
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new Size(748, 267);
            this.panelLine4.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new Point(18, 39);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new Size(15, 14);
            this.chkAll.TabIndex = 31;
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // dgvUnSaved
            // 
            this.dgvUnSaved.AllowUserToAddRows = false;
            this.dgvUnSaved.AllowUserToDeleteRows = false;
            this.dgvUnSaved.AllowUserToResizeColumns = false;
            this.dgvUnSaved.AllowUserToResizeRows = false;
            this.dgvUnSaved.BackgroundColor = Color.White;
            this.dgvUnSaved.BorderStyle = BorderStyle.None;
            this.dgvUnSaved.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvUnSaved.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle1.SelectionBackColor = Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvUnSaved.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUnSaved.ColumnHeadersHeight = 35;
            this.dgvUnSaved.Columns.AddRange(new DataGridViewColumn[] {
            this.is_checked,
            this.colRowNo,
            this.colBarCode,
            this.colItemName,
            this.colItemQty,
            this.colGoodsNo,
            this.itemId,
            this.oper_date,
            this.unit_type,
            this.unit_pack,
            this.org_qty,
            this.sale_memo});
            this.dgvUnSaved.Dock = DockStyle.Fill;
            this.dgvUnSaved.EnableHeadersVisualStyles = false;
            this.dgvUnSaved.GridColor = Color.FromArgb(126, 126, 126);
            this.dgvUnSaved.Location = new Point(0, 30);
            this.dgvUnSaved.Margin = new Padding(3, 6, 3, 6);
            this.dgvUnSaved.MultiSelect = false;
            this.dgvUnSaved.Name = "dgvUnSaved";
            this.dgvUnSaved.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvUnSaved.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUnSaved.RowHeadersVisible = false;
            this.dgvUnSaved.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.WindowText;
            this.dgvUnSaved.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUnSaved.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.dgvUnSaved.RowTemplate.DefaultCellStyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvUnSaved.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dgvUnSaved.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(227, 197, 205);
            this.dgvUnSaved.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvUnSaved.RowTemplate.Height = 30;
            this.dgvUnSaved.ScrollBars = ScrollBars.Both;
            this.dgvUnSaved.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvUnSaved.Size = new Size(748, 237);
            this.dgvUnSaved.TabIndex = 0;
            this.dgvUnSaved.CellEndEdit += new DataGridViewCellEventHandler(this.dgvDetail_CellEndEdit);
            this.dgvUnSaved.KeyDown += new KeyEventHandler(this.dgvDetail_KeyDown);
            // 
            // is_checked
            // 
            this.is_checked.HeaderText = "";
            this.is_checked.Name = "is_checked";
            this.is_checked.Width = 50;
            // 
            // colRowNo
            // 
            this.colRowNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colRowNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.colRowNo.HeaderText = "行号";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.ReadOnly = true;
            this.colRowNo.Width = 50;
            // 
            // colBarCode
            // 
            this.colBarCode.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colBarCode.DefaultCellStyle = dataGridViewCellStyle5;
            this.colBarCode.HeaderText = "条码";
            this.colBarCode.Name = "colBarCode";
            this.colBarCode.ReadOnly = true;
            // 
            // colItemName
            // 
            this.colItemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colItemName.DefaultCellStyle = dataGridViewCellStyle6;
            this.colItemName.HeaderText = "商品名称";
            this.colItemName.Name = "colItemName";
            this.colItemName.ReadOnly = true;
            // 
            // colItemQty
            // 
            this.colItemQty.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colItemQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.colItemQty.HeaderText = "数量";
            this.colItemQty.Name = "colItemQty";
            // 
            // colGoodsNo
            // 
            this.colGoodsNo.HeaderText = "货号";
            this.colGoodsNo.Name = "colGoodsNo";
            this.colGoodsNo.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.HeaderText = "itemId";
            this.itemId.Name = "itemId";
            this.itemId.Visible = false;
            // 
            // oper_date
            // 
            this.oper_date.HeaderText = "oper_date";
            this.oper_date.Name = "oper_date";
            this.oper_date.Visible = false;
            // 
            // unit_type
            // 
            this.unit_type.HeaderText = "unit_type";
            this.unit_type.Name = "unit_type";
            this.unit_type.Visible = false;
            // 
            // unit_pack
            // 
            this.unit_pack.HeaderText = "unit_pack";
            this.unit_pack.Name = "unit_pack";
            this.unit_pack.Visible = false;
            // 
            // org_qty
            // 
            this.org_qty.HeaderText = "org_qty";
            this.org_qty.Name = "org_qty";
            this.org_qty.Visible = false;
            // 
            // sale_memo
            // 
            this.sale_memo.HeaderText = "备注";
            this.sale_memo.Name = "sale_memo";
            this.sale_memo.Width = 200;
            // 
            // label5
            // 
            this.label5.Dock = DockStyle.Top;
            this.label5.Font = new Font("微软雅黑", 10F);
            this.label5.ForeColor = Color.FromArgb(65, 65, 65);
            this.label5.ImageAlign = ContentAlignment.MiddleLeft;
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(748, 30);
            this.label5.TabIndex = 29;
            this.label5.Text = "当前可存(基本单位):";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelLine5
            // 
            this.panelLine5.BorderColor = Color.Transparent;
            this.panelLine5.BorderType = DockStyle.Top;
            this.panelLine5.Controls.Add(this.labelEx2);
            this.panelLine5.Controls.Add(this.labelEx1);
            this.panelLine5.Controls.Add(this.lblWarning);
            this.panelLine5.Controls.Add(this.panelLine6);
            this.panelLine5.Controls.Add(this.label9);
            this.panelLine5.CornerRadius = 8;
            this.panelLine5.Dock = DockStyle.Bottom;
            this.panelLine5.GotColor = Color.Transparent;
            this.panelLine5.Grp = 1;
            this.panelLine5.Location = new Point(0, 655);
            this.panelLine5.LostColor = Color.Transparent;
            this.panelLine5.Name = "panelLine5";
            this.panelLine5.Size = new Size(748, 100);
            this.panelLine5.TabIndex = 67;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = Color.Transparent;
            this.labelEx2.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelEx2.ForeColor = Color.Black;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new Point(7, 68);
            this.labelEx2.mkeyFont = new Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new Size(139, 19);
            this.labelEx2.TabIndex = 77;
            this.labelEx2.Text = "双击数量列可修改数量";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = Color.Transparent;
            this.labelEx1.BorderColor = Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderSides = LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = Color.Black;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new Point(7, 43);
            this.labelEx1.mkeyFont = new Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new Size(191, 19);
            this.labelEx1.TabIndex = 76;
            this.labelEx1.Text = "本单已存入的商品请勿重复存入";
            // 
            // lblWarning
            // 
            this.lblWarning.AutoSize = true;
            this.lblWarning.BackColor = Color.Transparent;
            this.lblWarning.BorderColor = Color.FromArgb(165, 172, 181);
            this.lblWarning.BorderSides = LabelEx.EBorderSides.None;
            this.lblWarning.BorderSidesColor = Color.FromArgb(165, 172, 181);
            this.lblWarning.BorderType = DockStyle.None;
            this.lblWarning.BorderWidth = 1;
            this.lblWarning.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning.FunckeyHeight = 15;
            this.lblWarning.FuncKeyText = "";
            this.lblWarning.FuncKeyTextAlign = ContentAlignment.MiddleCenter;
            this.lblWarning.Location = new Point(204, 43);
            this.lblWarning.mkeyFont = new Font("微软雅黑", 10F);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(173, 19);
            this.lblWarning.TabIndex = 75;
            this.lblWarning.Text = "(尺码或颜色商品不支持暂存)\r\n";
            this.lblWarning.Visible = false;
            // 
            // panelLine6
            // 
            this.panelLine6.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelLine6.BorderType = DockStyle.None;
            this.panelLine6.Controls.Add(this.ndExprintset_pagenum);
            this.panelLine6.CornerRadius = 8;
            this.panelLine6.GotColor = Color.Transparent;
            this.panelLine6.Grp = 1;
            this.panelLine6.Location = new Point(497, 43);
            this.panelLine6.LostColor = Color.Transparent;
            this.panelLine6.Name = "panelLine6";
            this.panelLine6.Size = new Size(120, 45);
            this.panelLine6.TabIndex = 74;
            // 
            // ndExprintset_pagenum
            // 
            this.ndExprintset_pagenum.BackColor = Color.White;
            this.ndExprintset_pagenum.Dock = DockStyle.Fill;
            this.ndExprintset_pagenum.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ndExprintset_pagenum.ImeMode = ImeMode.On;
            this.ndExprintset_pagenum.Location = new Point(0, 0);
            this.ndExprintset_pagenum.Name = "ndExprintset_pagenum";
            this.ndExprintset_pagenum.OldValue = 0;
            this.ndExprintset_pagenum.Size = new Size(120, 45);
            this.ndExprintset_pagenum.TabIndex = 0;
            this.ndExprintset_pagenum.Value = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("微软雅黑", 10.5F);
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(390, 57);
            this.label9.Name = "label9";
            this.label9.Size = new Size(107, 20);
            this.label9.TabIndex = 73;
            this.label9.Text = "小票打印份数：";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelLine2.BorderType = DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.dgvSaved);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.Controls.Add(this.panelLine3);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = DockStyle.Top;
            this.panelLine2.GotColor = Color.Transparent;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new Point(0, 0);
            this.panelLine2.LostColor = Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Padding = new Padding(1);
            this.panelLine2.Size = new Size(748, 388);
            this.panelLine2.TabIndex = 66;
            // 
            // dgvSaved
            // 
            this.dgvSaved.AllowUserToAddRows = false;
            this.dgvSaved.AllowUserToDeleteRows = false;
            this.dgvSaved.AllowUserToResizeColumns = false;
            this.dgvSaved.AllowUserToResizeRows = false;
            this.dgvSaved.BackgroundColor = Color.White;
            this.dgvSaved.BorderStyle = BorderStyle.None;
            this.dgvSaved.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvSaved.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(242, 238, 239);
            dataGridViewCellStyle8.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = Color.FromArgb(222, 101, 132);
            dataGridViewCellStyle8.SelectionBackColor = Color.Black;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            this.dgvSaved.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvSaved.ColumnHeadersHeight = 35;
            this.dgvSaved.Columns.AddRange(new DataGridViewColumn[] {
            this.rowId,
            this.itemsubno,
            this.itemName,
            this.insQty,
            this.barCode,
            this.item_memo});
            this.dgvSaved.Dock = DockStyle.Fill;
            this.dgvSaved.EnableHeadersVisualStyles = false;
            this.dgvSaved.GridColor = Color.FromArgb(126, 126, 126);
            this.dgvSaved.Location = new Point(1, 113);
            this.dgvSaved.Margin = new Padding(3, 6, 3, 6);
            this.dgvSaved.MultiSelect = false;
            this.dgvSaved.Name = "dgvSaved";
            this.dgvSaved.ReadOnly = true;
            this.dgvSaved.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.dgvSaved.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dgvSaved.RowHeadersVisible = false;
            this.dgvSaved.RowHeadersWidth = 50;
            dataGridViewCellStyle10.BackColor = Color.White;
            dataGridViewCellStyle10.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = Color.FromArgb(227, 197, 205);
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.WindowText;
            this.dgvSaved.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSaved.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.dgvSaved.RowTemplate.DefaultCellStyle.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dgvSaved.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(227, 197, 205);
            this.dgvSaved.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvSaved.RowTemplate.Height = 30;
            this.dgvSaved.ScrollBars = ScrollBars.Both;
            this.dgvSaved.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaved.Size = new Size(746, 274);
            this.dgvSaved.TabIndex = 0;
            // 
            // rowId
            // 
            this.rowId.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.rowId.DefaultCellStyle = dataGridViewCellStyle11;
            this.rowId.FillWeight = 206.1856F;
            this.rowId.HeaderText = "行号";
            this.rowId.Name = "rowId";
            this.rowId.ReadOnly = true;
            this.rowId.Width = 50;
            // 
            // itemsubno
            // 
            this.itemsubno.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.itemsubno.DefaultCellStyle = dataGridViewCellStyle12;
            this.itemsubno.FillWeight = 64.60481F;
            this.itemsubno.HeaderText = "货号";
            this.itemsubno.Name = "itemsubno";
            this.itemsubno.ReadOnly = true;
            // 
            // itemName
            // 
            this.itemName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.itemName.DefaultCellStyle = dataGridViewCellStyle13;
            this.itemName.FillWeight = 64.60481F;
            this.itemName.HeaderText = "品名";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // insQty
            // 
            this.insQty.DataPropertyName = "Qty";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.insQty.DefaultCellStyle = dataGridViewCellStyle14;
            this.insQty.FillWeight = 64.60481F;
            this.insQty.HeaderText = "数量";
            this.insQty.Name = "insQty";
            this.insQty.ReadOnly = true;
            this.insQty.Width = 120;
            // 
            // barCode
            // 
            this.barCode.HeaderText = "条码";
            this.barCode.Name = "barCode";
            this.barCode.ReadOnly = true;
            this.barCode.Width = 120;
            // 
            // item_memo
            // 
            this.item_memo.HeaderText = "备注";
            this.item_memo.Name = "item_memo";
            this.item_memo.ReadOnly = true;
            this.item_memo.Width = 150;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Top;
            this.label2.Font = new Font("微软雅黑", 10F);
            this.label2.ForeColor = Color.FromArgb(65, 65, 65);
            this.label2.ImageAlign = ContentAlignment.MiddleLeft;
            this.label2.Location = new Point(1, 83);
            this.label2.Name = "label2";
            this.label2.Size = new Size(746, 30);
            this.label2.TabIndex = 30;
            this.label2.Text = "已存货商品：";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelLine3.BorderType = DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.btnGoodsHis);
            this.panelLine3.Controls.Add(this.lblVipInfo);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.Controls.Add(this.label4);
            this.panelLine3.Controls.Add(this.txtBarcode);
            this.panelLine3.Controls.Add(this.btnIns);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = DockStyle.Top;
            this.panelLine3.ForeColor = Color.Transparent;
            this.panelLine3.GotColor = Color.Transparent;
            this.panelLine3.Grp = 1;
            this.panelLine3.Location = new Point(1, 1);
            this.panelLine3.LostColor = Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new Size(746, 82);
            this.panelLine3.TabIndex = 2;
            // 
            // btnGoodsHis
            // 
            this.btnGoodsHis.BorderColor = Color.FromArgb(185, 185, 185);
            this.btnGoodsHis.BorderType = DockStyle.Fill;
            this.btnGoodsHis.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnGoodsHis.ButtonGotColor = Color.FromArgb(240, 240, 240);
            this.btnGoodsHis.ButtonLostColor = Color.FromArgb(240, 240, 240);
            this.btnGoodsHis.ButtonText = "存取记录[F4]";
            this.btnGoodsHis.CornerRadius = 8;
            this.btnGoodsHis.EnterColor = Color.Green;
            this.btnGoodsHis.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnGoodsHis.ForeColor = Color.FromArgb(222, 101, 132);
            this.btnGoodsHis.ForeFont = new Font("微软雅黑", 10F);
            this.btnGoodsHis.Grp = 2;
            this.btnGoodsHis.HotKey = "";
            this.btnGoodsHis.IsPay = "0";
            this.btnGoodsHis.Location = new Point(464, 17);
            this.btnGoodsHis.Name = "btnGoodsHis";
            this.btnGoodsHis.Size = new Size(102, 46);
            this.btnGoodsHis.TabIndex = 84;
            this.btnGoodsHis.TabStop = false;
            this.btnGoodsHis.Text = "取消会员";
            this.btnGoodsHis.TextAlign = ContentAlignment.MiddleCenter;
            this.btnGoodsHis.Click += new EventHandler(this.btnGoodsHis_Click);
            // 
            // lblVipInfo
            // 
            this.lblVipInfo.AutoSize = true;
            this.lblVipInfo.BackColor = Color.Transparent;
            this.lblVipInfo.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVipInfo.ForeColor = Color.FromArgb(65, 65, 65);
            this.lblVipInfo.Location = new Point(92, 10);
            this.lblVipInfo.Name = "lblVipInfo";
            this.lblVipInfo.Size = new Size(0, 20);
            this.lblVipInfo.TabIndex = 83;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.FromArgb(65, 65, 65);
            this.label1.Location = new Point(18, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 20);
            this.label1.TabIndex = 82;
            this.label1.Text = "会员信息:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = Color.FromArgb(65, 65, 65);
            this.label4.Location = new Point(12, 41);
            this.label4.Name = "label4";
            this.label4.Size = new Size(74, 20);
            this.label4.TabIndex = 81;
            this.label4.Text = "货号/条码:";
            // 
            // txtBarcode
            // 
            this.txtBarcode.BackColor = Color.White;
            this.txtBarcode.EnterToTab = false;
            this.txtBarcode.Font = new Font("微软雅黑", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode.HintText = "请输入货号或条码";
            this.txtBarcode.Location = new Point(92, 38);
            this.txtBarcode.Margin = new Padding(3, 4, 3, 4);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(219, 25);
            this.txtBarcode.TabIndex = 80;
            this.txtBarcode.Tag = "2";
            this.txtBarcode.TextHeight = 0;
            this.txtBarcode.KeyDown += new KeyEventHandler(this.txtBarcode_KeyDown);
            // 
            // btnIns
            // 
            this.btnIns.BorderColor = Color.Transparent;
            this.btnIns.BorderType = DockStyle.None;
            this.btnIns.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnIns.ButtonGotColor = Color.FromArgb(91, 182, 149);
            this.btnIns.ButtonLostColor = Color.FromArgb(75, 162, 130);
            this.btnIns.ButtonText = "存货(F3)";
            this.btnIns.CornerRadius = 8;
            this.btnIns.EnterColor = Color.Green;
            this.btnIns.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnIns.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnIns.ForeFont = new Font("微软雅黑", 10F);
            this.btnIns.Grp = 2;
            this.btnIns.HotKey = "";
            this.btnIns.IsPay = "0";
            this.btnIns.Location = new Point(346, 17);
            this.btnIns.Name = "btnIns";
            this.btnIns.Size = new Size(102, 46);
            this.btnIns.TabIndex = 62;
            this.btnIns.TabStop = false;
            this.btnIns.Tag = "";
            this.btnIns.TextAlign = ContentAlignment.MiddleCenter;
            this.btnIns.Click += new EventHandler(this.btnIns_Click);
            // 
            // FrmVipGoodsIn
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.BackColor = Color.White;
            this.ClientSize = new Size(750, 800);
            this.Controls.Add(this.panelLine1);
            this.Margin = new Padding(41, 23, 41, 23);
            this.Name = "FrmVipGoodsIn";
            this.Text = "会员寄件管理";
            this.FormClosing += new FormClosingEventHandler(this.FrmVipStorIns_FormClosing);
            this.Load += new EventHandler(this.FrmVipGoodsIn_Load);
            this.KeyDown += new KeyEventHandler(this.FrmVipStorIns_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.panelLine1.ResumeLayout(false);
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUnSaved)).EndInit();
            this.panelLine5.ResumeLayout(false);
            this.panelLine5.PerformLayout();
            this.panelLine6.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaved)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoodsHis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIns)).EndInit();
            this.ResumeLayout(false);
        }

        private PanelLine panelLine1;
        private PanelLine panelLine4;
        /// <summary>
        /// Pending deposit grid; its rows are read by btnIns_Click and Print through the
        /// is_checked, colItemQty, unit_type and unit_pack cells.
        /// </summary>
        private DataGridView dgvUnSaved;
        private Label label5;
        private PanelLine panelLine2;
        /// <summary>
        /// Read-only grid of what the member already has stored, refilled by ShowData.
        /// </summary>
        private DataGridView dgvSaved;
        private PanelLine panelLine3;
        private Bntex btnIns;
        private Label label2;
        private PanelLine panelLine5;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private LabelEx lblWarning;
        private PanelLine panelLine6;
        /// <summary>
        /// Receipt copy count; loaded from setupSet on load and written back by
        /// ndExprintset_pagenum_NumerClick.
        /// </summary>
        private NumerDownEx ndExprintset_pagenum;
        private Label label9;
        private CheckBox chkAll;
        private Label lblVipInfo;
        private Label label1;
        private Label label4;
        private TextBoxEx txtBarcode;
        private DataGridViewCheckBoxColumn is_checked;
        private DataGridViewTextBoxColumn colRowNo;
        private DataGridViewTextBoxColumn colBarCode;
        private DataGridViewTextBoxColumn colItemName;
        private DataGridViewTextBoxColumn colItemQty;
        private DataGridViewTextBoxColumn colGoodsNo;
        private DataGridViewTextBoxColumn itemId;
        private DataGridViewTextBoxColumn oper_date;
        private DataGridViewTextBoxColumn unit_type;
        private DataGridViewTextBoxColumn unit_pack;
        private DataGridViewTextBoxColumn org_qty;
        private DataGridViewTextBoxColumn sale_memo;
        private Bntex btnGoodsHis;
        private DataGridViewTextBoxColumn rowId;
        private DataGridViewTextBoxColumn itemsubno;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn insQty;
        private DataGridViewTextBoxColumn barCode;
        private DataGridViewTextBoxColumn item_memo;

        #endregion
    }
}
