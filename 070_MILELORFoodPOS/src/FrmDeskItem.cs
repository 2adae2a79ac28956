/*
 * Lets the operator build the dish list for a table booking: search dishes by name or barcode, add
 * them with a quantity, attach tastes, then save, print or delete lines. All edits go into one
 * in-memory PosSaleParam, posSaleTmp. FrmDeskItem_Load fills it from the temporary sale stored
 * under ydsheet_no, and btnSave_Click writes it back through BizSale.Tmp_Save. Lines are
 * identified by negative sheet_sort values, and the child lines of set meals and many_flag dishes
 * by child_sort; taste rows point at either one through their own sheet_sort. The upper grid keeps
 * each pos_detail in a hidden column, the lower grid shows the selected line's children, and edits
 * end in AmtCount, which re-sums the total from the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.POS
{
    public partial class FrmDeskItem : FormBase
    {
        #region 变量
        BizItem bizItem = new BizItem();
        /// <summary>
        /// Booking header passed unchanged to BizPrint.YDPrintData together with the dish list;
        /// nothing else on the form reads it.
        /// </summary>
        public bi_bookingdesk_masterParam m_Desk_Master;
        /// <summary>
        /// Child dishes chosen in the set-meal or many_flag dialog, handed over by their GetSaleLst
        /// events while the dialog is open; AddDetail reads it after the dialog closes and resets
        /// it to null in its finally block.
        /// </summary>
        List<UserItemFood> itemInfos;
        /// <summary>
        /// The working booking order: details holds the dish lines, and posTastes holds the taste
        /// rows for both dish lines and child lines. It starts empty, is replaced in Load by the
        /// stored temporary sale, and is what save, print and AmtCount all work on.
        /// </summary>
        PosSaleParam posSaleTmp = new PosSaleParam();
        /// <summary>
        /// Sheet number of the booking; it keys the load in FrmDeskItem_Load and the save in
        /// btnSave_Click, and is stamped on every new line in AddDetail.
        /// </summary>
        public string ydsheet_no = string.Empty;
        BizSale bizSale = new BizSale();
        /// <summary>
        /// Copied into the quantity box on load; butYD_Click turns a value of 0 or below, or 10000
        /// and above, back into 1.
        /// </summary>
        public int deskNum { get; set; }
        #endregion
        public FrmDeskItem()
        {
            InitializeComponent();
        }

        #region 键盘按键事件

        private void butItemKey_Click(object sender, EventArgs e)
        {
            // Waits 300 ms, then toggles the on-screen keyboard for the search box: an open
            // keyboard is closed, otherwise one is opened on txtItem.
            System.Threading.Thread.Sleep(300);
            if (FrmKeyBorad())
            {
            }
            else
                ShowKeyBorard.ShowKeyborad(this, this.txtItem, 0, 8);
        }

        /// <summary>
        /// Closes the form registered under "FrmKeyBorad" if one is open and reports whether it
        /// did, so callers can use it as a toggle.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }

        #endregion

        private void butNumKey_Click(object sender, EventArgs e)
        {
            // Selects the current quantity so the first key from the number pad replaces it
            // instead of being appended.
            txtNum.SelectAll();
            // Same toggle as the search keyboard: an open number pad is closed, otherwise one is
            // opened on txtNum.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, this.txtNum);
        }

        private void txtItem_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string itemName = this.txtItem.Text.Trim();
                // With fewer than two characters after trimming, no search runs and the previous
                // results stay in the grid; this is also why clearing the box in butYD_Click does
                // not empty the list.
                if (itemName.Length < 2) return;
                System.Threading.Thread.Sleep(50);
                bi_itemParam param = new bi_itemParam();
                param.softid = SysParam.softId;
                param.item_name = itemName;
                param.branch_no = SysParam.BranchNo;
                // isLike asks GetItemList for a partial name match; the results go straight into
                // the search grid.
                param.isLike = true;
                var itemInfos = bizItem.GetItemList(param, true);
                BanddgvItemList(itemInfos);
            }
            catch (Exception ex)
            {
                // Any search failure is shown to the operator and logged instead of escaping from
                // the TextChanged event.
                MessageBoxEx.Show("商品搜索错误：" + ex.Message);
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Rebinds the search grid. Each row gets the display name with its unit, the price, and
        /// the bi_itemParam itself in the hidden itemInfo column, which butYD_Click later casts
        /// back.
        /// </summary>
        private void BanddgvItemList(List<bi_itemParam> itemInfos)
        {
            // Cleared first, so a null or empty result leaves an empty grid.
            this.dgvItemList.Rows.Clear();
            if (itemInfos != null && itemInfos != null && itemInfos.Count > 0)
            {
                foreach (var itemInfo in itemInfos)
                {
                    decimal sale_price = Utils.ToDecimal(itemInfo.sale_prc);
                    // big_barcode is read without a null check, so every returned item needs one;
                    // an exception here ends the whole search in txtItem_TextChanged's catch.
                    int lenBar = itemInfo.big_barcode.Length;//大包装的长度
                    // The "CheckBarCodeLast" setting gives how many trailing characters of the
                    // case barcode may be typed instead of the full code; it is read again for
                    // each item.
                    string lastBarNum = BizSystem.GetValue("CheckBarCodeLast", false);
                    int checkLen = Utils.ToIntEx(lastBarNum);
                    string unitName = string.Empty;
                    // Chooses the case unit when the typed text is the whole case barcode or, when
                    // the setting is present, equals its last checkLen characters. Example:
                    // barcode "6901234567890" (13 chars) with setting "4" gives Substring(9, 4) =
                    // "7890", so typing "7890" selects unit B. The check lenBar > checkLen keeps
                    // Substring in range.
                    if (itemInfo.big_barcode == this.txtItem.Text.Trim() ||
                        (!string.IsNullOrEmpty(lastBarNum) && lenBar > checkLen && itemInfo.big_barcode.Substring(lenBar - checkLen, checkLen) == this.txtItem.Text.Trim()))
                    {
                        itemInfo.unit_type = "B";
                        // The case price is big_saleprc when it is positive, otherwise the unit
                        // price times unit_factor: sale_prc 3.5 and unit_factor 12 give 42.
                        if (Utils.ToDecimal(itemInfo.big_saleprc) > 0)
                        {
                            sale_price = Utils.ToDecimal(itemInfo.big_saleprc);
                        }
                        else
                        {
                            sale_price = Utils.ToDecimal(itemInfo.sale_prc) * Utils.ToDecimal(itemInfo.unit_factor);
                        }
                        if (!string.IsNullOrEmpty(itemInfo.maxunit_no))
                            unitName = "(" + itemInfo.maxunit_no + ")";
                    }
                    else
                    {
                        // Any other match is sold by the base unit at sale_prc. The unit_type set
                        // here is what AddDetail uses to pick the unit and price, so the grid
                        // price and the added line agree.
                        itemInfo.unit_type = "A";
                        if (!string.IsNullOrEmpty(itemInfo.unit_no))
                            unitName = "(" + itemInfo.unit_no + ")";
                    }
                    this.dgvItemList.Rows.Add(new object[] { itemInfo.item_name + unitName, sale_price, itemInfo});
                }
            }
        }

        /// <summary>
        /// Appends or rebuilds rows of the booked-dish grid. Given a detail, it appends that one
        /// line and shows its child lines below if it has any. Without one, it adds every line of
        /// posSaleTmp in descending sheet_sort order, so lines created by AddDetail, whose sorts
        /// fall by one each time, appear in the order they were added.
        /// </summary>
        private void BanddgvYDItemList(pos_detail detail = null)
        {
            string unitName = string.Empty;
            if (detail != null)
            {
                if (!string.IsNullOrEmpty(detail.unit_no))
                    unitName = "(" + detail.unit_no + ")";
                // A newly added line has no tastes yet, so its taste column starts empty; the last
                // cell holds the pos_detail for the hidden detail column.
                this.dgvYDItemList.Rows.Add(new object[] { detail.item_name + unitName, detail.sub_qty, detail.real_prc, "", "选择", detail });
                if (detail.posDetails?.Count>0)
                {
                    this.Banddgvdetailcs(detail.posDetails);
                }
            }
            else
            {
                if(posSaleTmp?.details?.Count > 0)
                {
                    foreach (var item in posSaleTmp.details.OrderByDescending(x=>x.sheet_sort))
                    {
                        unitName = string.Empty;
                        // Taste text is built from posTastes rows matching both item_id and
                        // sheet_sort, each name followed by a space.
                        var tastes = posSaleTmp.posTastes?.FindAll(x => x.item_id == item.item_id && x.sheet_sort== item.sheet_sort);
                        string testeStr = string.Empty;
                        if (tastes?.Count > 0)
                        {
                            foreach (var taste in tastes)
                            {
                                testeStr += taste.taste_name + " ";
                            }
                        }
                        if (!string.IsNullOrEmpty(item.unit_no))
                            unitName = "(" + item.unit_no + ")";
                        this.dgvYDItemList.Rows.Add(new object[] { item.item_name + unitName, item.sub_qty, item.real_prc, testeStr, "选择", item });
                    }
                }
            }
            // Selects the last row, which needs at least one row; both callers, Load (only when
            // details is non-empty) and AddDetail, provide one. Moving the current cell can raise
            // SelectionChanged, which refreshes the child grid.
            this.dgvYDItemList.CurrentCell = dgvYDItemList.Rows[dgvYDItemList.Rows.Count - 1].Cells[0];
            this.dgvYDItemList.Rows[dgvYDItemList.Rows.Count - 1].Selected = true;
            // Recomputes the total after the grid changes.
            this.AmtCount();
        }

        /// <summary>
        /// Handler for FrmItemDetailcs.GetSaleLst; it only stores the chosen children for AddDetail
        /// and ignores the flag.
        /// </summary>
        private void frmDetail_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos)
        {
            this.itemInfos = itemInfos;
        }

        /// <summary>
        /// Shows the child lines of one set-meal or many_flag line: name, add_range, taste text and
        /// a link, with the pos_detailcs in the hidden detailcs column. Tastes are matched by
        /// child_id and child_sort, because trlTastecs_ResultTasteInfo files child tastes under
        /// child_sort.
        /// </summary>
        private void Banddgvdetailcs(List<pos_detailcs> detailcs)
        {
            this.dgvdetailcs.Rows.Clear();
            if (detailcs != null && detailcs.Count > 0)
            {
                foreach (var item in detailcs)
                {
                    var tastes = this.posSaleTmp.posTastes?.FindAll(x => x.item_id == item.child_id && x.sheet_sort == item.child_sort);
                    string testeStr = string.Empty;
                    if (tastes?.Count > 0)
                    {
                        foreach (var taste in tastes)
                        {
                            testeStr += taste.taste_name + " ";
                        }
                    }
                    this.dgvdetailcs.Rows.Add(new object[] { item.child_name, item.add_range, testeStr, "选择", item });
                }
            }
        }

        private void butYD_Click(object sender, EventArgs e)
        {
            // Adds the selected search result as a booked line with the typed quantity; it needs a
            // selected row and a non-empty quantity.
            if (this.dgvItemList.SelectedRows.Count <= 0)
            {
                MessageBoxEx.Show("请先选择一个菜品!");
                return;
            }
            if (string.IsNullOrEmpty(this.txtNum.Text))
            {
                MessageBoxEx.Show("请输入数量！");
                return;
            }
            // Quantities of 0 or less, or 10000 and more, are replaced in the box by 1 before use:
            // "0" and "12000" become 1, while "2.5" stays 2.5.
            if (Utils.ToDecimal(Utils.ToStringAmtEx(this.txtNum.Text)) <= 0 || Utils.ToDecimal(Utils.ToStringAmtEx(this.txtNum.Text)) >= 10000)
                txtNum.Text = "1";
            bi_itemParam itemInfo = (bi_itemParam)this.dgvItemList.SelectedRows[0].Cells["itemInfo"].Value;
            this.AddDetail(itemInfo, Utils.ToDecimal(Utils.ToStringAmtEx(this.txtNum.Text)));
            // When the search found exactly one dish, the box is cleared for the next entry; the
            // emptied text is below the two-character minimum, so the grid keeps its row.
            if (this.dgvItemList.Rows.Count == 1)
                txtItem.Text = string.Empty;
        }

        private void FrmDeskItem_Load(object sender, EventArgs e)
        {
            // Loads the stored temporary sale for this sheet. It replaces posSaleTmp only if the
            // query succeeded and has at least one line; otherwise the empty order built at
            // construction is kept.
            var queryResult = bizSale.GetSale_Tmp(MILELOR.Food.Model.SysParam.softId, ydsheet_no);
            if (queryResult.bResult && queryResult.Result?.details?.Count > 0)
            {
                posSaleTmp = queryResult.Result;
                this.BanddgvYDItemList();
            }
            // Runs after the load and overwrites the designer default "1" with deskNum.
            this.txtNum.Text = deskNum.ToString();
        }

        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Limits typing in the quantity box to backspace, digits and one decimal point. A
            // point is refused when the box already holds one or is empty, so "1.5" can be typed
            // but ".5" and "1.5." cannot.
            if (e.KeyChar != (char)8 && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            if ((e.KeyChar == '.' && this.txtNum.Text.Contains(".")) || (e.KeyChar == '.' && string.IsNullOrEmpty(this.txtNum.Text)))
                e.Handled = true;
        }

        /// <summary>
        /// Recomputes the original-price total from posSaleTmp, not from grid cells. It sums
        /// quantity times price for each line and each child's add_range times the parent line's
        /// quantity. It then adds tastes: qty_dou "1" scales add_range by quantity, and any other
        /// value adds it once. Example: a line of 2 at 30 with children at 5 and 3 gives 60 + 10 +
        /// 6 = 76; a qty_dou "1" taste of 2 on it adds 4, a flat taste of 2 adds 2.
        /// </summary>
        private void AmtCount()
        {
            decimal amtAll = 0;
            // details must be non-null here; the rows whose events lead here exist only after Load
            // or AddDetail has filled it.
            amtAll += Utils.ToDecimal(posSaleTmp.details.Sum(x => x.sub_qty * x.real_prc));
            amtAll += Utils.ToDecimal(posSaleTmp.details.Sum(x => x.posDetails?.Sum(y => x.sub_qty * y.add_range)));
            if(posSaleTmp.posTastes?.Count>0)
            {
                foreach (var item in posSaleTmp.posTastes)
                {
                    if (item.qty_dou == "1")
                    {
                        // Sorts below -9999 come from child lines: AddDetail gives child n of line
                        // s the sort s*10000 - n, so line -1's first child is -10001, while line
                        // sorts count down from -1. Such tastes are scaled by the parent quantity
                        // and the child's cs_qty: add_range 2, parent quantity 3 and cs_qty 2 add
                        // 12.
                        if (item.sheet_sort < -9999)
                        {
                            foreach (var master in posSaleTmp.details)
                            {
                                var childDetail = master.posDetails?.Find(x => x.child_sort == item.sheet_sort);
                                if (childDetail != null)
                                    amtAll += Utils.ToDecimal(item.add_range)*Utils.ToDecimal(master.sub_qty)* Utils.ToDecimal(childDetail.cs_qty);
                            }
                        }
                        else
                        {
                            // A dish-line taste: its line is found by sheet_sort and the taste is
                            // scaled by that line's quantity.
                            var detail = posSaleTmp.details.Find(x => x.sheet_sort == item.sheet_sort);
                            amtAll += Utils.ToDecimal(item.add_range) * Utils.ToDecimal(detail.sub_qty);
                        }
                    }
                    else
                        amtAll += Utils.ToDecimal(item.add_range);
                }
            }
            this.lblAmtCount.Text = "预定菜品原价合计：" + amtAll.ToString();
        }

        private void btnDelSettle_Click(object sender, EventArgs e)
        {
            // Deletes the selected booked line together with its tastes and its children's tastes,
            // then refreshes the total.
            if(this.dgvYDItemList.SelectedRows.Count<=0)
            {
                MessageBoxEx.Show("请先选择一个预定菜品!");
                return;
            }
            pos_detail detail = (pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value;
            // Matching on sheet_sort removes the line from the model; its child lines go with it
            // because they live inside detail.posDetails.
            this.posSaleTmp.details.RemoveAll(x => x.sheet_sort == detail.sheet_sort);
            // Tastes are removed by sort alone, so every taste filed under this line's sheet_sort
            // goes, whatever its item_id.
            this.posSaleTmp.posTastes.RemoveAll(x => x.sheet_sort == detail.sheet_sort);
            if (detail.posDetails?.Count>0)
            {
                foreach(var item in detail.posDetails)
                {
                    // Child tastes are filed under child_sort, so each child needs its own pass.
                    this.posSaleTmp.posTastes.RemoveAll(x => x.sheet_sort == item.child_sort);
                }

            }
            // The grid row is removed after the model is updated, and AmtCount below then sums the
            // reduced list.
            this.dgvYDItemList.Rows.RemoveAt(this.dgvYDItemList.SelectedRows[0].Index);
            this.AmtCount();
        }

        private void butPrint_Click(object sender, EventArgs e)
        {
            string result = string.Empty;
            // Prints only through the driver printer. PrinterOrPF and every mode other than
            // Printer are refused with a message, and Printer mode also needs a printer name.
            if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.PrinterOrPF)
            {
                MessageBoxEx.Show("未配置打印机信息,目前只支持驱动打印！");
            }
            else if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.Printer)
            {
                MessageBoxEx.Show("目前只支持驱动打印！");
            }
            else
            {
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Printer)
                {
                    if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.PrinterName))
                    {
                        MessageBoxEx.Show("未配置驱动打印机信息！");
                        return;
                    }
                }
                // Nothing is printed when the order has no lines.
                if (posSaleTmp?.details?.Count>0)
                {
                    try
                    {
                        bool mergeDetail = LocalConfig.IsMergeDetail;
                        bool mergeTaste = LocalConfig.IsMergeTaste;
                        PosSaleParam retSale = new PosSaleParam();
                        // When merged printing is on, the merge flags are set on posSaleTmp
                        // itself, so they stay on the working order, and
                        // BizPrint.MergeDetailAndTaste builds the sale that is printed; otherwise
                        // posSaleTmp is printed as it is.
                        if (mergeDetail)//如果开启了合并打印
                        {
                            posSaleTmp.IsMergeDetail = true;
                            posSaleTmp.IsMergeTaste = mergeTaste;
                            retSale = new BizPrint().MergeDetailAndTaste(posSaleTmp);
                        }
                        string prtType = PosConfig.PosInstance.PrintSetup.PrintType.ToString();
                        bool isSucceed = false;
                        if (mergeDetail)
                            isSucceed = new BizPrint().YDPrintData(retSale, this.m_Desk_Master, ref result);
                        else
                            isSucceed = new BizPrint().YDPrintData(posSaleTmp, this.m_Desk_Master, ref result);
                        // YDPrintData reports success as its return value and fills result with
                        // the reason when it fails; thrown exceptions are shown and logged below.
                        if (isSucceed)
                            MessageBoxEx.Show("打印成功！");
                        else
                            MessageBoxEx.Show("打印失败，原因：" + result);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("打印失败，原因：" + ex.Message);
                        Log.WriteLog(this.GetType(), ex);
                    }
                }
                else
                {
                    MessageBoxEx.Show("请先添加菜品信息！");
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Writes the whole working order back as the temporary sale for ydsheet_no. Every line
            // is marked isNew and stamped with SysParam.BranchNo and SysParam.Jh.
            try
            {
                BizSale bizSale = new BizSale();
                BizResult bizResult = new BizResult();
                // A missing list is replaced by an empty one so ForEach and Tmp_Save receive a
                // list; saving with no lines still calls Tmp_Save.
                if (posSaleTmp.details == null)
                    posSaleTmp.details = new List<pos_detail>();
                posSaleTmp.details.ForEach(x => { x.isNew = true; x.branch_no = SysParam.BranchNo; x.order_jh = SysParam.Jh; });
                posSaleTmp.sheetNo = this.ydsheet_no;
                posSaleTmp.softid = SysParam.softId;
                // A failure comes back in bizResult.errMsg; exceptions are shown and logged in the
                // catch.
                bizResult = bizSale.Tmp_Save(posSaleTmp);
                if (bizResult.bResult)
                    MessageBoxEx.Show("保存成功！");
                else
                    MessageBoxEx.Show("保存失败，失败原因：" + bizResult.errMsg);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                MessageBoxEx.Show("保存失败，失败原因：" + ex.Message);
            }
        }

        private void dgvYDItemList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Applies an edit of the quantity column (index 1, the only visible column that is not
            // read-only) to the row's pos_detail.
            try
            {
                // Commits the edit before the value is read.
                this.dgvYDItemList.EndEdit();
                if (e.ColumnIndex != 1) return;
                decimal num = Utils.ToDecimal(Utils.ToStringAmtEx(this.dgvYDItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                // Out-of-range quantities become 1: entering 0 or 10000 gives 1, while entering
                // 2.5 on a price of 20 gives org_amt and real_amt of 50.
                if (num <= 0 || num >= 10000)
                    num = 1.00m;
                // Writes the cleaned number back so the grid and the model hold the same quantity.
                this.dgvYDItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = num;
                pos_detail detail = (pos_detail)this.dgvYDItemList.Rows[e.RowIndex].Cells["detail"].Value;
                detail.sub_qty = num;
                detail.orgsale_qty = num;
                detail.org_amt = detail.real_prc * detail.sub_qty;
                detail.real_amt = detail.real_prc * detail.sub_qty;
            }
            catch (Exception ex)
            {
                // On error only the displayed cell is reset to 1; the pos_detail is not touched in
                // this branch.
                this.dgvYDItemList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
                MessageBoxEx.Show("数据编辑出错：" + ex.Message);
                Log.WriteLog(this.GetType(), "数据编辑出错：" + ex.Message);
            }
            finally
            {
                // Runs in finally so the total is refreshed on both paths.
                AmtCount();
            }
        }

        private void FrmDeskItem_Activated(object sender, EventArgs e)
        {
            // Puts the caret in the search box whenever the form is activated, for example after a
            // dialog or keyboard form closes.
            this.txtItem.Focus();
        }

        private void dgvYDItemList_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the child grid in step with the selected booked line: it is always emptied,
            // and refilled only for lines whose item is a set-meal primary (isPrimary) or has
            // many_flag "1".
            dgvdetailcs.Rows.Clear();
            if (dgvYDItemList.SelectedRows.Count <= 0) return;
            if (((pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value).item.isPrimary
                || ((pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value).item.many_flag == "1")
            {
                Banddgvdetailcs(((pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value).posDetails);
            }
        }

        public void AddDetail(bi_itemParam bi_Item, decimal num)
        {
            // Builds one pos_detail for the chosen item and quantity and runs the child-dish
            // dialog for set-meal primaries and many_flag items. On success it appends the line to
            // posSaleTmp and the grid; cancelling a dialog returns without adding anything.
            int relative_num = 1;
            try
            {
                if (posSaleTmp.details == null)
                    posSaleTmp.details = new List<pos_detail>();
                if (posSaleTmp.posTastes == null)
                    posSaleTmp.posTastes = new List<pos_detailtaste>();
                pos_detail m_PosDetail = new pos_detail();
                m_PosDetail.softid = SysParam.softId;
                m_PosDetail.sheet_no = this.ydsheet_no;
                // A new line gets a sort one below the lowest existing one: -1 for an empty order,
                // then -2, -3 and so on. This keeps sorts unique, and the descending order in
                // BanddgvYDItemList follows it.
                if (!(posSaleTmp.details.Count > 0))
                    m_PosDetail.sheet_sort = -1;
                else
                    m_PosDetail.sheet_sort = posSaleTmp.details.Min(x => x.sheet_sort) + -1;
                m_PosDetail.item_id = bi_Item.item_id;
                m_PosDetail.input_bar = bi_Item.item_barcode;
                m_PosDetail.sub_qty = (decimal)num;
                m_PosDetail.item = bi_Item;
                m_PosDetail.order_man = SysParam.operId;
                m_PosDetail.orgsale_qty = (decimal)num;
                m_PosDetail.item_name = bi_Item.item_name;
                m_PosDetail.sell_way = "A";
                // unit_type was set in BanddgvItemList. "A" sells the base unit with pack 1; "B"
                // sells the case unit with unit_factor as pack and the same case price that the
                // search grid showed.
                if (bi_Item.unit_type == "A")
                {
                    m_PosDetail.unit_no = bi_Item.unit_no;
                    m_PosDetail.unit_pack = (decimal)relative_num;
                    m_PosDetail.real_prc = bi_Item.sale_prc;
                }
                else if (bi_Item.unit_type == "B")
                {
                    m_PosDetail.unit_no = bi_Item.maxunit_no;
                    m_PosDetail.unit_pack = bi_Item.unit_factor;
                    if(Utils.ToDecimal(bi_Item.big_saleprc)>0)
                        m_PosDetail.real_prc = Utils.ToDecimal(bi_Item.big_saleprc);
                    else
                        m_PosDetail.real_prc = Utils.ToDecimal(bi_Item.sale_prc) * Utils.ToDecimal(bi_Item.unit_factor);
                }
                m_PosDetail.unit_type = bi_Item.unit_type;
                // Only primaries with itemcs_flag "1" open the set-meal dialog; is_itemcs records
                // "1" for this path and "2" for the many_flag path.
                if(bi_Item.itemcs_flag == "1" && bi_Item.isPrimary)
                {
                    m_PosDetail.is_itemcs = "1";
                    var param = new MILELOR.Food.Model.bi_itemcsParam();
                    param.softid = SysParam.softId;
                    param.item_id = bi_Item.item_id;
                    param.main_name = bi_Item.item_name;
                    FrmItemDetailcs m_frmDetail = new FrmItemDetailcs(param);
                    m_frmDetail.GetSaleLst += new Action<bool, List<UserItemFood>>(frmDetail_GetSaleLst);
                    // ShowDialog blocks, and the GetSaleLst handler fills itemInfos while the
                    // dialog is open, so the loop below reads it afterwards.
                    m_frmDetail.ShowDialog();
                    if (m_frmDetail.DialogResult == DialogResult.OK)
                    {
                        m_PosDetail.posDetails = new List<pos_detailcs>();
                        foreach (UserItemFood childItemInfo in itemInfos)
                        {
                            var childItem = new pos_detailcs();
                            childItem.softid = m_PosDetail.softid;
                            childItem.sheet_no = m_PosDetail.sheet_no;
                            childItem.sheet_sort = m_PosDetail.sheet_sort;
                            childItem.child_id = childItemInfo.itemInfo.item_id;
                            childItem.cs_qty = childItemInfo.item_qty;
                            // Each child's add_range takes the child dish's own sale_prc, which
                            // AmtCount multiplies by the line quantity.
                            childItem.add_range = childItemInfo.itemInfo.sale_prc;
                            // Child sorts nest under the line: child n gets sheet_sort*10000 - n,
                            // so line -2 gets -20001, -20002 and so on. AmtCount recognises these
                            // values by their being below -9999, and a child's tastes are filed
                            // under this value.
                            childItem.child_sort = (m_PosDetail.sheet_sort * 10000) + (m_PosDetail.posDetails.Count + 1) * -1;
                            childItem.post_flag = "0";
                            childItem.child_name = childItemInfo.itemInfo.item_name;
                            m_PosDetail.posDetails.Add(childItem);
                        }
                    }
                    else
                    {
                        // Cancel leaves posSaleTmp unchanged; the finally block still clears
                        // itemInfos.
                        return;
                    }
                }
                else if (bi_Item.many_flag == "1")//处理一品多吃
                {
                    m_PosDetail.is_itemcs = "2";
                    FrmItemMany m_frmDetail = new FrmItemMany(bi_Item);
                    m_frmDetail.GetSaleLst += new Action<bool,List<UserItemFood>,decimal>(frmMany_GetSaleLst);
                    m_frmDetail.ShowDialog();
                    if (m_frmDetail.DialogResult == DialogResult.OK)
                    {
                        m_PosDetail.posDetails = new List<pos_detailcs>();
                        foreach (UserItemFood childItemInfo in itemInfos)
                        {
                            var childItem = new pos_detailcs();
                            childItem.softid = m_PosDetail.softid;
                            childItem.sheet_no = m_PosDetail.sheet_no;
                            childItem.sheet_sort = m_PosDetail.sheet_sort;
                            childItem.child_id = childItemInfo.itemInfo.item_id;
                            childItem.cs_qty = childItemInfo.item_qty;
                            childItem.add_range = childItemInfo.itemInfo.sale_prc;
                            childItem.child_sort = (m_PosDetail.sheet_sort * 10000) + (m_PosDetail.posDetails.Count + 1) * -1;
                            childItem.post_flag = "0";
                            childItem.child_name = childItemInfo.itemInfo.item_name;
                            m_PosDetail.posDetails.Add(childItem);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // The original price and both amounts are set from real_prc times sub_qty after
                // any dialog: 3 at 42 gives 126.
                m_PosDetail.org_prc = m_PosDetail.real_prc;
                m_PosDetail.org_amt = m_PosDetail.real_prc * m_PosDetail.sub_qty;
                m_PosDetail.real_amt = m_PosDetail.real_prc * m_PosDetail.sub_qty;
                m_PosDetail.item_size = bi_Item.item_size;
                m_PosDetail.oper_date = DateTime.Now;
                m_PosDetail.cookprn_flag = "0";
                m_PosDetail.hasten_nums = 0;
                m_PosDetail.tmpitem_flag = string.Empty;
                // The line enters the model before the grid so that AmtCount, called from
                // BanddgvYDItemList, includes it.
                this.posSaleTmp.details.Add(m_PosDetail);
                this.BanddgvYDItemList(m_PosDetail);
            }
            catch (Exception ex)
            {
                // Errors are reported and logged here instead of reaching butYD_Click.
                MessageBoxEx.Show("预订商品出错：" + ex.Message);
                Log.WriteLog(this.GetType(), "预订商品出错：" + ex.Message);
            }
            finally
            {
                // Clearing here prevents a later add from reusing children picked in an earlier
                // dialog.
                itemInfos = null;
            }
        }

        private void frmMany_GetSaleLst(bool isContainDetail, List<UserItemFood> itemInfos, decimal qty)
        {
            // Handler for FrmItemMany.GetSaleLst; it stores the children for AddDetail and ignores
            // the flag and the quantity.
            this.itemInfos = itemInfos;
        }

        private void dgvYDItemList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Opens the taste dialog for a booked line when its link column (index 4) is clicked;
            // header clicks (row -1) are ignored. The line is read from SelectedRows[0], relying
            // on full-row selection having selected the clicked row.
            if (e.ColumnIndex!=4||e.RowIndex<0)
                return;
            pos_detail detail = (pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value;
            // Set-meal primaries and many_flag lines take tastes on their child lines instead,
            // through the lower grid.
            if (detail.item.isPrimary)
            {
                MessageBoxEx.Show("套餐主菜不允许操作口味做法!");
                return;
            }
            else if (detail.item.many_flag == "1")
            {
                MessageBoxEx.Show("一品多吃主菜不允许操作口味做法!");
                return;
            }
            // The line's current tastes, matched by item_id and sheet_sort, are copied into
            // bi_tasteParam objects so the dialog receives them.
            var lst = new List<bi_tasteParam>();
            if (this.posSaleTmp.posTastes != null)
            {
                var tast = this.posSaleTmp.posTastes.FindAll(x => x.item_id == detail.item_id&& x.sheet_sort == detail.sheet_sort);
                foreach (var item in tast)
                {
                    bi_tasteParam taste = new bi_tasteParam();
                    taste.add_range = item.add_range;
                    taste.add_type = item.add_type;
                    taste.taste_name = item.taste_name;
                    taste.taste_no = item.taste_no;
                    taste.itemId = item.item_id;
                    taste.qty_dou = item.qty_dou;
                    lst.Add(taste);
                }
            }
            FrmTaste frm = new FrmTaste(lst, Utils.ToIntEx(detail.item_id));
            frm.ResultTasteInfo += new Action<List<bi_tasteParam>, int>(trlTaste_ResultTasteInfo);
            frm.ShowDialog();
            // Recomputed after the modal dialog closes, by which time ResultTasteInfo may have
            // replaced the line's tastes.
            AmtCount();
        }

        public void trlTaste_ResultTasteInfo(List<bi_tasteParam> list, int item_id)
        {
            // Replaces the selected line's tastes with the dialog's list. Old rows for this
            // item_id and sheet_sort are removed, then one pos_detailtaste per entry is added
            // under the line's sheet_no and sheet_sort, and the taste column shows the names
            // joined by spaces. An empty or null list only clears them; the line comes from the
            // selected row, not from item_id.
            pos_detail detail = (pos_detail)this.dgvYDItemList.SelectedRows[0].Cells["detail"].Value;
            if (posSaleTmp.posTastes == null)
                posSaleTmp.posTastes = new List<pos_detailtaste>();
            posSaleTmp.posTastes.RemoveAll(x => x.item_id == detail.item_id&&x.sheet_sort == detail.sheet_sort);
            string tate = string.Empty;
            if (list == null || list.Count <= 0)
            {
                this.dgvYDItemList.SelectedRows[0].Cells["ydkwzf"].Value = tate;
                return;
            }
            foreach (var item in list)
            {
                pos_detailtaste taste = new pos_detailtaste();
                taste.add_range = item.add_range;
                taste.add_type = item.add_type;
                taste.taste_name = item.taste_name;
                taste.taste_no = item.taste_no;
                taste.item_id = item.itemId;
                taste.sheet_no = detail.sheet_no;
                taste.sheet_sort = detail.sheet_sort;
                taste.qty_dou = item.qty_dou;
                taste.softid = SysParam.softId;
                taste.teste_txt = item.taste_name;
                taste.taste_type = item.taste_type;
                tate += item.taste_name + " ";
                posSaleTmp.posTastes.Add(taste);
            }
            dgvYDItemList.SelectedRows[0].Cells["ydkwzf"].Value = tate;
        }

        private void dgvdetailcs_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same taste flow for a child line in the lower grid, on its link column (index 3),
            // with tastes matched by child_id and child_sort.
            if (e.ColumnIndex != 3 || e.RowIndex < 0)
                return;
            pos_detailcs detailcs = (pos_detailcs)this.dgvdetailcs.SelectedRows[0].Cells["detailcs"].Value;
            var lst = new List<bi_tasteParam>();
            if (this.posSaleTmp.posTastes != null)
            {
                var tast = this.posSaleTmp.posTastes.FindAll(x => x.item_id == detailcs.child_id && x.sheet_sort == detailcs.child_sort);
                foreach (var item in tast)
                {
                    bi_tasteParam taste = new bi_tasteParam();
                    taste.add_range = item.add_range;
                    taste.add_type = item.add_type;
                    taste.taste_name = item.taste_name;
                    taste.taste_no = item.taste_no;
                    taste.itemId = item.item_id;
                    taste.qty_dou = item.qty_dou;
                    lst.Add(taste);
                }
            }
            FrmTaste frm = new FrmTaste(lst, detailcs.child_id);
            frm.ResultTasteInfo += new Action<List<bi_tasteParam>, int>(trlTastecs_ResultTasteInfo);
            frm.ShowDialog();
            AmtCount();
        }

        public void trlTastecs_ResultTasteInfo(List<bi_tasteParam> list, int item_id)
        {
            // Replaces a child line's tastes. Each new row gets sheet_sort set to the child's
            // child_sort, which is how AmtCount and Banddgvdetailcs find it again.
            pos_detailcs detailcs = (pos_detailcs)this.dgvdetailcs.SelectedRows[0].Cells["detailcs"].Value;
            if (posSaleTmp.posTastes == null)
                posSaleTmp.posTastes = new List<pos_detailtaste>();
            posSaleTmp.posTastes.RemoveAll(x => x.item_id == detailcs.child_id && x.sheet_sort == detailcs.child_sort);
            string tate = string.Empty;
            if (list == null || list.Count <= 0)
            {
                this.dgvdetailcs.SelectedRows[0].Cells["zckwzf"].Value = tate;
                return;
            }
            foreach (var item in list)
            {
                pos_detailtaste taste = new pos_detailtaste();
                taste.add_range = item.add_range;
                taste.add_type = item.add_type;
                taste.taste_name = item.taste_name;
                taste.taste_no = item.taste_no;
                taste.item_id = item.itemId;
                taste.sheet_no = detailcs.sheet_no;
                taste.sheet_sort = detailcs.child_sort;
                taste.qty_dou = item.qty_dou;
                taste.softid = SysParam.softId;
                taste.teste_txt = item.taste_name;
                taste.taste_type = item.taste_type;
                tate += item.taste_name + " ";
                posSaleTmp.posTastes.Add(taste);
            }
            dgvdetailcs.SelectedRows[0].Cells["zckwzf"].Value = tate;
        }
    }
}
