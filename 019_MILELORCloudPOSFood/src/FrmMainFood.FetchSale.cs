/*
 * Handles holding ("挂单") and retrieving ("取单") sales on the food POS main form, and paints a
 * practice-cashier label on the sale panel. One button does both jobs: when isSale() is true the
 * current lines are saved as a held record through SaveFatchSheet; otherwise the held-sale dialog
 * opens, and its SetFetchSale event runs frm_SetFetchSale. Retrieval rebuilds each line through
 * AddFetchSaleItem and combo children through AddFetchSaleDetailItem, and stock-tracked lines are
 * checked against server stock first. All methods share the form's fields: listUserItemFood, memo,
 * strReMark, sheetNo, sLongSheetNo, vipType, isIntegral, deskNo and paenEx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using Ctrl = System.Windows.Forms.Control;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood
    {
        /// <summary>
        /// 销售挂单显示练习收银
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // The label is drawn only while SysPara.IsExercisePay is set, on every repaint of the
            // panel.
            if (SysPara.IsExercisePay)
            {
                string msg = "练习收银";
                Font drawFont = new Font("宋体", 23);
                // The measured size centres the text horizontally along the bottom edge; for a
                // 400-wide panel and 120-wide text, x = (400 - 120) / 2 = 140.
                float width = e.Graphics.MeasureString(msg, drawFont).Width;
                float height = e.Graphics.MeasureString(msg, drawFont).Height;
                Pen pen2 = new Pen(Color.FromArgb(50, 50, 50), 1);
                // The frame's top is 2 pixels above the text's top, so the box sits slightly
                // higher than the string.
                e.Graphics.DrawRectangle(pen2, new Rectangle(Utils.ToIntEx((pnlSaleDetail.Width - width) / 2),
                    Utils.ToIntEx(pnlSaleDetail.Height - height - 2), Utils.ToIntEx(width), Utils.ToIntEx(height)));
                SolidBrush drawBrush = new SolidBrush(Color.FromArgb(50, 50, 50));
                e.Graphics.DrawString(msg, drawFont, drawBrush,
                    new PointF((pnlSaleDetail.Width - width) / 2, pnlSaleDetail.Height - height));
                // The brush, pen and font are created on each paint and released here, so repeated
                // repaints do not hold GDI objects.
                drawBrush.Dispose();
                pen2.Dispose();
                drawFont.Dispose();
            }
        }

        #region 挂单
        /// <summary>
        /// 挂单功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveSale_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty DealNo means no shift is open ("还未当班"), and holding is refused before
                // any other check.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不能挂单！");
                    return;
                }
                else if (sellWay == SellWay.SaleReturn)
                {
                    MessageBoxEx.Show("退货时不能挂单！");
                    return;
                }

                // A failed authorization returns with no message, and the disabled-button guard is
                // checked only after it.
                bool isAuth = AuthOper.Authorized("AC");
                if (!isAuth) { return; }
                if (!btnSaveSale.Enabled) return;
                // When isSale() is false, the same button opens the retrieval dialog instead of
                // holding.
                if (isSale())
                {
                    // With setting posInFetchInputNo equal to "1", the cashier types the hold
                    // number; a cancelled dialog or an empty number saves nothing. Any other value
                    // passes "" so SaveFatchSheet generates the number.
                    string no = BizSystem.GetValue("posInFetchInputNo");
                    if (no == "1")
                    {
                        FrmFatchSheetNo frm = new FrmFatchSheetNo();
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(frm.sheet_no))
                            {
                                SaveFatchSheet(frm.sheet_no);
                            }
                        }
                        frm.Dispose();
                    }
                    else
                    {
                        SaveFatchSheet("");
                    }
                }
                else
                {
                    // The using block disposes the dialog after it closes, along with its
                    // subscription to frm_SetFetchSale.
                    using (FrmFetchSale frmFetchSale = new FrmFetchSale())
                    {
                        // The dialog raises SetFetchSale to load the chosen held sale; the
                        // DialogResult below is not used for anything.
                        frmFetchSale.SetFetchSale += frm_SetFetchSale;
                        Point point = new Point();
                        Rectangle screenArea = Screen.PrimaryScreen.Bounds;
                        // Centred on the primary screen by hand: a 1920-wide screen and an
                        // 800-wide dialog give X = 960 - 400 = 560.
                        point.X = screenArea.Width / 2 - frmFetchSale.Width / 2;
                        point.Y = screenArea.Height / 2 - frmFetchSale.Height / 2;
                        frmFetchSale.Location = point;
                        frmFetchSale.TopMost = true;
                        // Manual start position makes the form keep the Location set above.
                        frmFetchSale.StartPosition = FormStartPosition.Manual;
                        if (frmFetchSale.ShowDialog() == DialogResult.OK)
                        {
                        }
                    }
                }
            }
            catch (Exception ex) { Log.WriteDebug(typeof(FrmMainFood), ex); }
        }

        /// <summary>
        /// 挂单取单
        /// </summary>
        /// <param name="fetch_sheetNo">取单流水号</param>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {

                // An empty number is replaced by BizCommon.GetFetchSheetNo(), whether the caller
                // passed "" or used the default.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // The on-screen total becomes both pay_amt and org_amt of the held record.
                decimal thAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                string vipNo = lblVipNo.Text;
                List<pos_detailtaste> detailTastes = null;
                // GetSaleDetail returns the lines and also fills detailTastes through the ref
                // parameter.
                List<pos_detail> listSale = GetSaleDetail(ref detailTastes, false);
                // Every line, its combo children (detailcss) and every taste row get the hold
                // number, so all rows saved together share one sheet_no.
                for (int i = 0; i < listSale.Count; i++)
                {
                    listSale[i].sheet_no = fetch_sheetNo;
                    if (listSale[i].detailcss != null && listSale[i].detailcss.Count > 0)
                    {
                        for (int j = 0; j < listSale[i].detailcss.Count; j++)
                        {
                            listSale[i].detailcss[j].sheet_no = fetch_sheetNo;
                        }
                    }
                }
                for (int i = 0; i < detailTastes.Count; i++)
                {
                    detailTastes[i].sheet_no = fetch_sheetNo;
                }

                // An empty sale returns here without saving or clearing anything.
                if (listSale.Count == 0) { return; }
                string sSheetNo = string.Empty;
                // vip_no packs five colon-separated fields: member number, member type, integral
                // flag "1"/"0", stored balance and integral from the labels, e.g.
                // "V01:T1:1:100.00:25.00".
                pos_master master = new pos_master
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = 0,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = thAmt,
                    sheet_no = fetch_sheetNo,
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipNo, vipType, isIntegral ? "1" : "0", lblStore.Text, lblIntegral.Text),
                    org_amt = thAmt
                };
                string lockFlag = Utils.ToStringEx(BizSystem.GetValue("IsLockOrg_sheet"));
                // An empty IsLockOrg_sheet setting is treated the same as "1".
                if (lockFlag == "1" || string.IsNullOrEmpty(lockFlag))
                    //单据锁定 原小票号存到org_sheet
                    master.org_sheet = sheetNo;
                else
                    //单据不锁定 重新取小票号
                    master.org_sheet = BizCommon.GetGDSheetNo();
                master.sheet_type = Utils.ToStringEx(21);
                // Trailing semicolons are trimmed so the memo can be split again on retrieval.
                master.pos_memo = memo.TrimEnd(';');
                master.desk_no = deskNo;
                // The payment list stays empty, so the held record is saved with no pay rows.
                List<pos_pay> plistFood = new List<pos_pay>();
                BizSale bizSale = new BizSale();

                Result ret = bizSale.AddLocal(master, listSale, plistFood, detailTastes, true, null);
                if (ret.bResult)
                {
                    BizSheetNo bizSheetNo = new BizSheetNo();
                    // In locked mode, when the next receipt number from BizCommon.GetSheetNo
                    // equals the one used by the held sale, AddDateSheetNo runs before
                    // GetSaleSheetNo refreshes the form's number; otherwise only the refresh runs.
                    // GetSheetNo also resets sLongSheetNo through its out parameter.
                    if (lockFlag == "1" || string.IsNullOrEmpty(lockFlag))
                    {
                        //单据锁定 本地新增小票号信息
                        string tmpSheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (tmpSheetNo == sheetNo)
                        {
                            bizSheetNo.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }

                    // Only after a successful save is the screen cleared: lines, remark, memo,
                    // customer display (reset to 0.00) and member info, then a log entry of type 9
                    // records the hold.
                    ClearSaleDetail();
                    listUserItemFood.Clear();
                    strReMark = string.Empty;
                    memo = string.Empty;
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(9),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单"
                    });
                }
                else
                {
                    // On a failed save the sale stays on screen and the error text is shown.
                    MessageBoxEx.Show(this, ret.errMsg);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// 小票调单
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="FetchSaleno"></param>
        /// <param name="vipObj"></param>
        /// <param name="sale_man"></param>
        /// <param name="org_sheet"></param>
        /// <param name="desk_no"></param>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, string desk_no)
        {
            try
            {
                // Desk and salesperson are restored before anything else, so they stay set even if
                // a later step throws.
                deskNo = desk_no;
                saleMan = sale_man;
                decimal itemQty = 0;
                string isCheckStock = BizSystem.GetValue("IsCheckStock");
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man)) lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);
                // Only a 17-character org_sheet is taken as a receipt number; any other value
                // leaves sheetNo and the label unchanged.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // When unlocked ("0"), both numbers are compared as decimals and the larger
                    // one is kept in both variables: current 105 and held 100 keep 105. A
                    // non-numeric value makes Convert.ToDecimal throw, which ends in the "取单错误"
                    // message.
                    if (BizSystem.GetValue("IsLockOrg_sheet") == "0")
                    {
                        decimal tmpOrgsheet = Convert.ToDecimal(sheetNo);
                        decimal neworsheet = Convert.ToDecimal(org_sheet);
                        if (tmpOrgsheet >= neworsheet)
                            org_sheet = sheetNo;
                        else
                            sheetNo = org_sheet;

                    }
                    else
                    {
                        // Any setting other than "0", including empty, adopts the held receipt
                        // number.
                        sheetNo = org_sheet;
                    }
                    // This builds the long form for display. Characters 0–3 and then 4–5 appear,
                    // followed by 6–11 and 12–16, joined with dashes.
                    string tmp0 = org_sheet.Substring(0, 4);
                    string tmp3 = org_sheet.Substring(4, 2);
                    string tmp6 = org_sheet.Substring(6, 6);
                    string tmp12 = org_sheet.Substring(12, 5);
                    // For example, "12345678901234567" becomes "123456-789012-34567", with no dash
                    // between the first two pieces.
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", tmp0, tmp3, tmp6, tmp12);
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
                }
                // The member fields are set here; the labels and customer display are updated
                // through Invoke so they run on the form's thread.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                isIntegral = vipObj.is_integral == "1" ? true : false;
                this.Invoke(new System.Threading.ThreadStart(() => { lblVipName.Text = vipObj.vip_name; lblVipNo.Text = vipObj.vip_no; lblIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00"); lblStore.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00"); ShowDisplay.ShowDisVipInfo(vipInfo); }));

                DateTime currDay = DateTime.Now;
                List<pos_bi_item> listItemSingle = new List<pos_bi_item>();
                // The foreach casts each bi_item to pos_bi_item, so an element of another type
                // throws and ends in the catch below.
                foreach (pos_bi_item item in listItem)
                {
                    // A line is held back for the stock check only when IsCheckStock is "1", the
                    // item's stock_flag is "1" and SysPara.Net is true; all other lines are added
                    // at once.
                    if (isCheckStock == "1" && item.stock_flag == "1" && SysPara.Net)
                    {
                        listItemSingle.Add(item);//过滤出需要出库的
                        continue;
                    }
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        IsReMark(item);
                        UserItemFood uItem = new UserItemFood(default(UserItemFood.Style), item);
                        // A primary combo line gets a new id, a GUID with its dashes removed (32
                        // hex characters), which its children then share.
                        if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary) uItem.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                        // uItem only supplies the primary id; the visible line control is created
                        // inside AddFetchSaleItem.
                        if (AddFetchSaleItem(item, isIntegral, uItem.PrimaryId, "0"))
                        {
                            // The memo is parsed as ";"-separated entries, each split at its last
                            // comma into key and text: "a,少辣;b,去葱" gives remarks {a:少辣, b:去葱} and
                            // label "少辣;去葱". An entry with no comma, or a repeated key, throws
                            // through Invoke into the outer catch.
                            memo = item.sale_memo;
                            if (!string.IsNullOrWhiteSpace(memo))
                            {
                                string[] arrString = memo.Split(';');
                                remarks = new Dictionary<string, string>();
                                strReMark = string.Empty;
                                foreach (string s in arrString)
                                {
                                    int index = s.LastIndexOf(',');
                                    remarks.Add(s.Substring(0, index), s.Substring(index + 1));
                                    strReMark += s.Substring(index + 1) + ";";
                                }
                                lblRemark.Text = strReMark.TrimEnd(';');
                            }
                            // Combo children are added only after their parent line has been
                            // added.
                            if (uItem.itemInfo.itemcs_flag == "1" && item.detailcs != null) AddFetchSaleDetailItem(uItem, item.detailcs, isIntegral, string.Empty);
                        }
                    }));
                }
                // With no line left for the stock check, the held record is deleted here.
                if (listItemSingle.Count == 0)
                    bizsale.Del(FetchSaleno);

                if (listItemSingle.Count > 0)
                {
                    // The ids are joined as "12,15,20"; the trailing comma is removed before the
                    // query.
                    StringBuilder sbstr = new StringBuilder();
                    foreach (pos_bi_item item in listItemSingle)
                    {
                        sbstr.Append(item.item_id);
                        sbstr.Append(",");
                    }
                    if (sbstr.Length > 1) { sbstr.Remove(sbstr.Length - 1, 1); }
                    BizStock bizStock = new BizStock();
                    Result ret = bizStock.GetSerStockNums(Utils.ToStringEx(sbstr));
                    if (ret.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        // The server result is read as JSON mapping item id to available quantity.
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(ret.oResult));
                        foreach (pos_bi_item item in listItemSingle)
                        {
                            // An id missing from the map counts as zero stock, so that line goes
                            // to the no-stock list.
                            decimal result = GetdicStock(dicStock, item.item_id);
                            itemQty = item.item_qty;
                            // Unit type "B" converts to base units before comparing: 2 packs with
                            // unit_factor 12 need 24.
                            if (item.unit_type == "B")
                            {
                                itemQty = item.item_qty * item.unit_factor;
                            }
                            // Invoke is synchronous, so the deduction at the end of the lambda
                            // lands before the next line is checked: with stock 30, a first line
                            // of 24 leaves 6, and a later line of 10 for the same item goes to
                            // listNO.
                            if (result >= itemQty)
                            {
                                this.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    pos_bi_item itemInfo = item;
                                    IsReMark(itemInfo);
                                    UserItemFood uItem = new UserItemFood(default(UserItemFood.Style), itemInfo);
                                    if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary) uItem.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                                    if (AddFetchSaleItem(itemInfo, isIntegral, uItem.PrimaryId, "0")) dicStock[item.item_id] = dicStock[item.item_id] - itemQty;
                                }));
                            }
                            else
                            {
                                // stock_qty carries the available amount so the no-stock dialog
                                // can show it.
                                item.stock_qty = result;
                                listNO.Add(item);
                            }
                        }
                        if (listNO.Count > 0)
                        {
                            // Lines the no-stock dialog raises through AddItemMain are added by
                            // AddItemBuy; the held record is deleted only when the dialog returns
                            // OK, and kept otherwise.
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                //无库存
                                FrmFetchNoStock frm = new FrmFetchNoStock(listNO); frm.AddItemMain += AddItemBuy;
                                var ret1 = frm.ShowDialog();
                                if (ret1 == System.Windows.Forms.DialogResult.OK)
                                {
                                    bizsale.Del(FetchSaleno);
                                }
                                frm.Dispose();
                            }));
                        }
                        else
                        {
                            // Every checked line had enough stock, so the held record is removed.
                            bizsale.Del(FetchSaleno);
                        }
                    }
                    else
                    {
                        // If the stock query fails, the stock-tracked lines are not restored, and
                        // the held record is kept.
                        MessageBoxEx.Show(this, ret.errMsg);
                    }
                }

                this.Invoke(new System.Threading.ThreadStart(() => { txtCode.Focus(); txtCode.Select(); }));
                // A log entry of type 10 records the retrieval, including when the stock query
                // failed.
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx(10),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });
            }
            catch (Exception ex)
            {
                // Lines already added before an exception stay on screen.
                Log.WriteLog(typeof(FrmMainFood), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }

        /// <summary>
        /// 获取商品库存
        /// </summary>
        /// <param name="dicStock"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            // A null or empty map returns 0 without touching the indexer.
            decimal result = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    // The int id converts to int? for the lookup; a missing key throws
                    // KeyNotFoundException, which the empty catch turns into 0.
                    result = dicStock[item_id];
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// 新增倩单商品到商品列表
        /// </summary>
        /// <param name="pItem"></param>
        private void AddItemBuy(pos_bi_item pItem)
        {

            // Same steps as the retrieval loop, except that combo children are not added and the
            // result of AddFetchSaleItem is ignored.
            IsReMark(pItem);
            UserItemFood uItem = new UserItemFood(default(UserItemFood.Style), pItem);
            if (uItem.itemInfo.itemcs_flag == "1" && uItem.itemInfo.isPrimary) uItem.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
            AddFetchSaleItem(pItem, isIntegral, uItem.PrimaryId, "0");
        }

        /// <summary>
        /// 添加小票备注显示
        /// </summary>
        /// <param name="pItem"></param>
        private void IsReMark(pos_bi_item pItem)
        {
            //添加小票备注显示
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
                // strReMark is overwritten only by a non-empty memo; an item without one leaves
                // the previous remark in place.
                strReMark = pItem.sale_memo;
            }
        }

        /// <summary>
        /// 取单
        /// </summary>
        private bool AddFetchSaleItem(pos_bi_item item, bool is_Integral, string sPrimaryId, string itemcs = "0")
        {
            try
            {
                string unitType = item.unit_type;
                // The payment display is hidden so the sale list is visible while lines are added.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                decimal realAmt = 0;
                string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string rudMode = BizSystem.GetValue("moneyround");
                // paenEx always holds the most recently added line control.
                paenEx = new UserItemFood(default(UserItemFood.Style), item);

                paenEx.PrimaryId = sPrimaryId;
                List<bi_taste> tasteInfos = new List<bi_taste>();
                // Each stored taste row is copied into a bi_taste for the line.
                if (item.detailtaste != null && item.detailtaste.Count > 0)
                {
                    foreach (pos_detailtaste tst in item.detailtaste)
                    {
                        bi_taste bitst = new bi_taste();
                        bitst.softid = tst.softid;
                        bitst.taste_no = tst.taste_no;
                        bitst.taste_name = tst.taste_name;
                        bitst.taste_sort = tst.sheet_sort;
                        bitst.taste_type = tst.taste_type;
                        bitst.qty_dou = tst.qty_dou;
                        // For a retrieved per-quantity taste (qty_dou "1"), the stored total
                        // surcharge is divided by gd_qty, with 0 treated as 1: 6.00 over 3 gives
                        // 2.00. The result is written back into tst.
                        if (tst.qty_dou == "1" && tst.isFetch)
                        {
                            tst.add_range = tst.add_range / (item.gd_qty == 0 ? 1 : item.gd_qty);
                        }
                        bitst.add_range = Utils.ToDecimal(tst.add_range);
                        tasteInfos.Add(bitst);
                    }
                }

                paenEx.tasteInfos = tasteInfos;
                // real_prc and real_amt are nullable; a null value throws here, and the method
                // returns false.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem");
                // With PosMustInputToItem set to "1", each line's own salesperson is restored, and
                // the label shows the most recent one.
                if (PosMustInputToItem == "1")
                {
                    paenEx.SaleMan = item.sale_man;
                    paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                }
                paenEx.is_integral = is_Integral;
                // Combo children (itemcs "1") show gd_qty, the total child quantity; other lines
                // show item_qty.
                if (itemcs == "1") paenEx.item_qty = Utils.ToDecimal(item.gd_qty); else paenEx.item_qty = Utils.ToDecimal(item.item_qty);
                // Unit type "A" shows the base unit; any other type shows the large unit.
                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.scanWeight = item.scanWeight;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += this.saleItem_Click;
                paenEx.DoubleClick += saleItem_DoubleClick;

                listUserItemFood.Add(paenEx);
                // The panel is rebuilt from the whole list on every add. Controls go in from the
                // last list entry to the first, so with Dock.Top stacking the first entry ends up
                // at the top.
                pnlSaleDetail.Controls.Clear();
                int sortNo = 1;
                //排序
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary))
                    {
                        sortNo++;
                    }

                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                // Searching from the end, only the newest line that is not a combo child is
                // checked; a child line is never selected.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }
                OderbySort();
                SetNextButton();

                // The status line shows the name, barcode and sale_prc with two decimals.
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                return false;
            }
            // This returns true only when the line was added without an exception.
            return true;
        }

        private void AddFetchSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            BizItemInfo bizIteminfo = new BizItemInfo();
            try
            {
                // The parent's id wins: when the parent has none, a new id is generated and set on
                // it, overriding the argument. An empty argument takes the parent's id, and a
                // non-empty one is kept only when the parent already has an id.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                pos_bi_item itemDetailcs = null;
                foreach (pos_detailcs dcs in itemcsList)
                {
                    // The child's catalogue record supplies its flag, barcode and memo; an
                    // exception here or later stops the remaining children, and those already
                    // added stay.
                    bi_item itemInfo = bizIteminfo.GetItemInfo(Utils.ToStringEx(dcs.child_id));
                    itemDetailcs = new pos_bi_item();
                    // A child is priced at its add_range surcharge: add_range 3 with cs_qty 2
                    // gives real_amt 6.
                    itemDetailcs.sale_prc = Utils.ToDecimal(dcs.add_range);
                    itemDetailcs.real_amt = Utils.ToDecimal(dcs.add_range) * dcs.cs_qty;
                    itemDetailcs.real_prc = Utils.ToDecimal(dcs.add_range);
                    itemDetailcs.item_name = dcs.item_name;
                    itemDetailcs.main_id = itemFood.itemInfo.item_id;
                    // item_qty is the child quantity per parent unit: cs_qty 4 under a parent
                    // quantity of 2 gives 2, with a parent quantity of 0 treated as 1. gd_qty
                    // keeps the total of 4 for display.
                    itemDetailcs.item_qty = Utils.ToDecimal(dcs.cs_qty) / (itemFood.itemInfo.item_qty == 0 ? 1 : itemFood.itemInfo.item_qty);
                    itemDetailcs.gd_qty = Utils.ToDecimal(dcs.cs_qty);
                    itemDetailcs.item_flag = itemInfo.item_flag;
                    itemDetailcs.item_barcode = itemInfo.item_barcode;
                    itemDetailcs.isPrimary = false;
                    itemDetailcs.itemcs_flag = "1";//子菜
                    itemDetailcs.item_id = dcs.child_id;//子菜id
                    itemDetailcs.child_id = dcs.chg_id;//换菜单号
                    itemDetailcs.item_subno = dcs.item_subno;//子商品订菜流水号
                    // add_pri is marked "1" only when the child carries a nonzero surcharge.
                    if (dcs.add_range != 0) itemDetailcs.add_pri = "1";
                    itemDetailcs.detailtaste = dcs.detailTastes;
                    itemDetailcs.sale_memo = itemInfo.sale_memo;
                    AddFetchSaleItem(itemDetailcs, isIntegral, primaryId, "1");
                    // The panel repaints after each child instead of once at the end.
                    pnlSaleDetail.Update();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #endregion
    }
}
