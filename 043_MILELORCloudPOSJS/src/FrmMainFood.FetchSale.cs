/*
 * Holds the current food sale as a stored sheet and later restores it onto the sale panel.
 * SaveFatchSheet collects the on-screen lines and tastes through GetSaleDetail, stamps them with a
 * held-sheet number, saves them with a pos_master and no payments through BizSale.Add, then clears
 * the screen and moves to the next sale number. frm_SetFetchSale does the reverse: it restores
 * member, remark and items, checks live stock for stock-tracked items when networked, and deletes
 * the held sheet only when nothing is left waiting on stock or the shortage dialog closes with OK.
 * AddFetchSaleItem builds each panel row and AddFetchSaleDetailItem feeds set-menu children
 * through it, all sharing listUserItemFood, memo, strReMark, isIntegral, vipType and sheetNo.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {

        /// <summary>
        /// 挂单保存
        /// </summary>
        /// <param name="fetch_sheetNo">取单小票号</param>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            // Any exception from numbering, collecting or saving is shown in a message box instead
            // of being thrown, and the screen is left unchanged.
            try
            {
                // A new held-sheet number is requested only when the caller passes none; a given
                // number is kept and every saved row is stamped with it.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    //获取小票号
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                // The same total is used for both pay_amt and org_amt on the master.
                decimal sale_amt = Utils.ToDecimal(this.uTotalAmt.sale_amt);
                string vipno = lblVipNo.Text;
                List<pos_detailtaste> mods = null;
                // GetSaleDetail returns the detail lines and fills mods through ref with the taste
                // rows; the loop over mods below relies on it having been assigned.
                List<Model.pos_detail> listSaleDetail = GetSaleDetail(ref mods, false);
                // Each line and each of its set-menu child rows (detailcss) gets the held number,
                // so all rows link to the master saved below.
                for (int i = 0; i < listSaleDetail.Count; i++)
                {
                    listSaleDetail[i].sheet_no = fetch_sheetNo;
                    if (listSaleDetail[i].detailcss != null && listSaleDetail[i].detailcss.Count > 0)
                    {
                        for (int j = 0; j < listSaleDetail[i].detailcss.Count; j++)
                        {
                            listSaleDetail[i].detailcss[j].sheet_no = fetch_sheetNo;
                        }
                    }
                }
                for (int k = 0; k < mods.Count; k++)
                {
                    mods[k].sheet_no = fetch_sheetNo;
                }
                #region 检查是否有品项
                // With no lines nothing is saved, logged or cleared, and the sale stays on screen.
                if (listSaleDetail.Count == 0)
                {
                    return;
                }
                #endregion
                pos_master master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.oper_date = DateTimeEx.GetNowLongDate;
                master.pay_amt = sale_amt;
                master.sheet_no = fetch_sheetNo;
                master.softid = Utils.ToStringEx(SysPara.softid);
                string isInt = isIntegral ? "1" : "0";
                // Packs five colon-separated fields into vip_no: member number, member type,
                // integral flag ("1" or "0"), stored-value text and points text, e.g.
                // "V01:2:1:100.00:35.00".
                master.vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vipno, vipType, isInt, lblStore.Text, lblIntegral.Text);
                master.org_amt = sale_amt;
                // Records the sale number that was on screen when the order was held.
                master.org_sheet = sheetNo;
                master.sheet_type = Utils.ToStringEx(21);//挂单
                // Trailing semicolons left by the remark builder are trimmed.
                master.pos_memo = memo.TrimEnd(';');//备注
                master.desk_no = deskNo;
                // A held order is saved with an empty payment list.
                List<Model.pos_pay> listPos_Pay = new List<Model.pos_pay>();
                BizSale resale = new BizSale();
                Result rs = resale.Add(master, listSaleDetail, listPos_Pay, mods, true);
                if (rs.bResult)
                {
                    BizSheetNo sheetNoBll = new BizSheetNo();
                    // GetSheetNo also refreshes sLongSheetNo through out. If the next number
                    // equals the one just used, AddDateSheetNo is called first so GetSaleSheetNo
                    // does not hand out the same number again; otherwise the screen only refreshes
                    // its number.
                    string newsheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
                    if (newsheetNo == sheetNo)
                    {
                        sheetNoBll.AddDateSheetNo();
                        this.GetSaleSheetNo();

                    }
                    else
                    {
                        this.GetSaleSheetNo();
                    }
                    // Only after a successful save are the rows, row list, remark, memo and
                    // customer display reset for a new sale.
                    ClearSaleDetail();
                    listUserItemFood.Clear();
                    strReMark = string.Empty;
                    memo = string.Empty;
                    //显示屏：清空清输出
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    // Logs the hold under the held-sheet number, not the sale number.
                    BizLog.AddLog(new pos_log
                        {
                            oper_type = Utils.ToStringEx(9),
                            sheet_no = fetch_sheetNo,//流水单号
                            oper_txt = "挂单"
                        });
                }
                else
                {
                    // On a failed save the order stays on screen so it can be held again.
                    MessageBoxEx.Show(this, rs.errMsg);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message);
            }
        }
        /// <summary>
        /// Restores a held order. Each entry of listItem is cast to pos_bi_item in the loops, so
        /// entries must be of that type; FetchSaleno is the held sheet deleted after restoring;
        /// org_sheet may replace the sale number; desk_no and sale_man are copied into form state.
        /// UI work is run through Invoke.
        /// </summary>
        private void frm_SetFetchSale(List<Model.bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, string desk_no)
        {

            try
            {
                deskNo = desk_no;
                this.saleMan = sale_man;
                decimal itemQty = 0;//判断品项数量
                // The stock-check setting is read once and applies to every item below.
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);//是否检验库存
                BizSale bizsale = new BizSale();
                if (!string.IsNullOrWhiteSpace(sale_man))
                    lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);
                //退货设置原流水单号
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // When IsLockOrg_sheet is "0" the larger number wins. For example, current
                    // 10000000000000012 and held 10000000000000009 keep the current one and copy
                    // it into org_sheet; a larger held number replaces sheetNo instead.
                    if (BizSystem.GetValue("IsLockOrg_sheet", false) == "0")
                    {
                        // Convert.ToDecimal throws on text that is not a number, which ends the
                        // restore in the outer catch with the generic error.
                        decimal org_sheetNo = Convert.ToDecimal(this.sheetNo);
                        decimal organ_sheet = Convert.ToDecimal(org_sheet);
                        if (org_sheetNo >= organ_sheet)
                            org_sheet = this.sheetNo;//原交易流水号总要大于现在流水号
                        else
                            this.sheetNo = org_sheet;//原交易流水号总要大于现在流水号
                    }
                    else
                    {
                        // With the lock set, the held number always replaces the current sale
                        // number.
                        this.sheetNo = org_sheet;
                    }
                    // Fixed slices of the 17-character number: 0–3, 4–5, 6–11 and 12–16.
                    // "ABCDEFGHIJKLMNOPQ" shows as "ABCDEF-GHIJKL-MNOPQ".
                    string year = org_sheet.Substring(0, 4);//年
                    string month = org_sheet.Substring(4, 2);//月
                    string day = org_sheet.Substring(6, 6);//天
                    string endstr = org_sheet.Substring(12, 5);//单号
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", year, month, day, endstr);
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);
                }
                // vipObj is dereferenced without a check, so a null member ends the restore in the
                // outer catch.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                // Only the text "1" turns points accrual on.
                isIntegral = vipObj.is_integral == "1" ? true : false;
                //显示会员信息
                this.Invoke(new System.Threading.ThreadStart(() =>
                {

                    // Member labels and the customer display are updated on the UI thread.
                    lblVipName.Text = vipObj.vip_name;
                    lblVipNo.Text = vipObj.vip_no;
                    lblIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00");//积分
                    lblStore.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00");//储值
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                ));
                // Collects items held back for a live stock check instead of being added at once.
                List<pos_bi_item> listStockRt = new List<pos_bi_item>();

                foreach (pos_bi_item item in listItem)
                {

                    // An item is deferred only when all three hold: the check setting is "1", the
                    // item is stock-tracked and the terminal is online; every other item is added
                    // immediately.
                    if (isCheckStock == "1" && item.stock_flag == "1" && SysPara.Net)
                    {
                        listStockRt.Add(item);
                        continue;
                    }
                    // itemMain is not put on the panel: it only carries the PrimaryId and is the
                    // parent passed to AddFetchSaleDetailItem, while AddFetchSaleItem builds the
                    // visible row.
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        IsReMark(item as pos_bi_item);

                        UserItemFood itemMain = new UserItemFood(UserItemFood.Style.Normal, item as pos_bi_item);
                        // A primary set-menu item gets a new GUID with dashes removed (32 hex
                        // characters) as the id that links its children.
                        if (itemMain.itemInfo.itemcs_flag == "1" && itemMain.itemInfo.isPrimary)
                            itemMain.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                        if (AddFetchSaleItem(item as pos_bi_item, isIntegral, itemMain.PrimaryId))
                        {
                            // The remark text "k1,v1;k2,v2" is split at semicolons and each part
                            // at its last comma, giving remarks {k1:v1, k2:v2} and the label
                            // "v1;v2". Every part must contain a comma and every key must be
                            // distinct, because Substring and Dictionary.Add throw otherwise.
                            // remarks is rebuilt for each item that has a remark, so the last such
                            // item wins.
                            memo = (item as pos_bi_item).sale_memo;
                            if (!string.IsNullOrWhiteSpace(memo))
                            {
                                string[] remarkStrs = memo.Split(';');
                                remarks = new Dictionary<string, string>();
                                strReMark = string.Empty;
                                foreach (string str in remarkStrs)
                                {
                                    int index = str.LastIndexOf(',');
                                    remarks.Add(str.Substring(0, index), str.Substring((index + 1)));
                                    strReMark += (str.Substring(index + 1)) + ";";
                                }
                                lblRemark.Text = strReMark.TrimEnd(';');
                            }
                            // Children are added only when the parent row was added and the item
                            // is a set menu that has child rows.
                            if (itemMain.itemInfo.itemcs_flag == "1" && (item as pos_bi_item).detailcs != null)
                                AddFetchSaleDetailItem(itemMain, (item as pos_bi_item).detailcs, isIntegral, string.Empty);
                        }
                    }
                    ));
                }
                // With nothing deferred, every item has already been added, so the held sheet is
                // deleted now.
                if (listStockRt.Count == 0)
                    bizsale.Del(FetchSaleno);//数据插入正常后，删除数据
                if (listStockRt.Count > 0)
                {
                    // Builds a comma-separated id list, e.g. "101,205,"; the trailing comma is
                    // removed below, so a single id "7," becomes "7".
                    StringBuilder strItemId = new StringBuilder();
                    foreach (pos_bi_item item in listStockRt)
                    {
                        strItemId.Append(item.item_id);
                        strItemId.Append(",");
                    }
                    if (strItemId.Length > 1)
                    {
                        strItemId.Remove(strItemId.Length - 1, 1);
                    }

                    BizStock bizst = new BizStock();
                    //返回品项编码：库存数量
                    Result retRt = bizst.GetSerStockNums(Utils.ToStringEx(strItemId));
                    if (retRt.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        // The reply is parsed as item id to available quantity.
                        Dictionary<int?, decimal> dicStock = MILELOR.Utility.JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(retRt.oResult));
                        foreach (var itemInfo in listStockRt)
                        {
                            decimal ck_qty = GetdicStock(dicStock, itemInfo.item_id);//库存数量
                            // The quantity is compared in base units: a unit_type "B" line of 2
                            // with unit_factor 12 needs 24.
                            itemQty = itemInfo.item_qty;

                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            // Enough stock adds the line and lowers the dictionary entry once the
                            // row is added, so a later line of the same item sees what is left:
                            // stock 30 minus 24 leaves 6, and a following line of 10 goes to the
                            // shortage list.
                            if (ck_qty >= itemQty)
                            {
                                this.Invoke(new System.Threading.ThreadStart(() =>
                                {
                                    IsReMark(itemInfo);

                                    UserItemFood itemMain = new UserItemFood(UserItemFood.Style.Normal, itemInfo);
                                    if (itemMain.itemInfo.itemcs_flag == "1" && itemMain.itemInfo.isPrimary)
                                        itemMain.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                                    if (AddFetchSaleItem(itemInfo, isIntegral, itemMain.PrimaryId))
                                        dicStock[itemInfo.item_id] = dicStock[(itemInfo.item_id)] - itemQty;
                                }
                                ));
                            }
                            else
                            {
                                // The available quantity is stored on the item for the shortage
                                // dialog.
                                itemInfo.stock_qty = ck_qty;
                                listNO.Add(itemInfo);
                            }
                        }
                        if (listNO.Count > 0)
                        {
                            // The dialog lists short items; its AddItemMain event adds any chosen
                            // item through AddItemBuy. The held sheet is deleted only on OK and is
                            // kept otherwise.
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                FrmFetchNoStock frmFetch = new FrmFetchNoStock(listNO);
                                frmFetch.AddItemMain += AddItemBuy;
                                DialogResult dr = frmFetch.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    bizsale.Del(FetchSaleno);
                                }
                                frmFetch.Dispose();
                            }
                            ));

                        }
                        else
                        {

                            // Every deferred line had stock, so the held sheet is deleted.
                            bizsale.Del(FetchSaleno);//数据插入正常后，删除数据

                        }
                    }
                    else
                    {
                        // When the stock query fails, the deferred items are not added and the
                        // held sheet is kept, while the immediately added items stay on screen.
                        MessageBoxEx.Show(this, retRt.errMsg);
                    }

                }

                // Focus returns to the code box so scanning can continue.
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    txtCode.Focus();
                    txtCode.Select();
                }
                ));
                // The fetch is logged even when the stock query failed or the dialog was
                // cancelled.
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx(10),//品项取单
                    sheet_no = FetchSaleno,//小票号
                    oper_txt = "取单"//备注
                });
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported with one generic message, whatever part of
                // the items was already added.
                Log.WriteLog(typeof(FrmMainFood), ex);
                MessageBoxEx.Show("取单错误！");
            }
        }
        /// <summary>
        ///根据品项编取库存表的库存数量
        /// </summary>
        /// <param name="dicStock">库存表</param>
        /// <param name="item_id">品项编码</param>
        /// <returns>取库存表的库存数量</returns>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            // Returns 0 when the table is null or empty or lacks the id, because the
            // KeyNotFoundException is swallowed; the int id is converted to the int? key.
            decimal stockQty = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    stockQty = dicStock[item_id];
                }
            }
            catch
            { }
            return stockQty;
        }
        //当商品库存不足时返回单据，添加商品至菜单 
        private void AddItemBuy(pos_bi_item pItem)
        {
            // Follows the same steps as the immediate-add path in frm_SetFetchSale, without remark
            // parsing or set-menu children.
            IsReMark(pItem);
            UserItemFood itemMain = new UserItemFood(UserItemFood.Style.Normal, pItem);
            if (itemMain.itemInfo.itemcs_flag == "1" && itemMain.itemInfo.isPrimary)
                itemMain.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
            AddFetchSaleItem(pItem, isIntegral, itemMain.PrimaryId);
        }
        ///  <summary>
        ///  判断商品的备注是否为空
        ///  </summary>
        ///  <param name="pItem">biten类型</param>
        private void IsReMark(pos_bi_item pItem)
        {
            // The remark is overwritten only by a non-empty text, so an earlier remark is kept
            // otherwise.
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
                strReMark = pItem.sale_memo;
            }
        }

        /// <summary>
        /// 增加取单销售品项
        /// </summary>
        /// <param name="item"></param>
        private bool AddFetchSaleItem(pos_bi_item item, bool is_Integral, string sPrimaryId, string itemcs = "0")
        {

            // Returns false when an exception was caught and logged, so callers' success
            // checks fail.
            try
            {
                // Adding a row hides the payment panel.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                string unit_type = item.unit_type;
                string isMoneyRound = BizSystem.GetValue("IsMoneyRudPriceAmt", false);//是否四舍五入金额
                string moneyRound = BizSystem.GetValue("moneyround", false);//金额四舍五入方式
                // paenEx is a form field and keeps the row added last.
                paenEx = new UserItemFood(UserItemFood.Style.Normal, item as Model.bi_item);
                paenEx.PrimaryId = sPrimaryId;
                List<bi_taste> tastes = new List<bi_taste>();
                // Copies the held taste rows into bi_taste objects for the row.
                if (item.detailtaste != null && item.detailtaste.Count > 0)
                {
                    foreach (pos_detailtaste detailtaste in item.detailtaste)
                    {
                        bi_taste itaste = new bi_taste();
                        itaste.softid = detailtaste.softid;
                        itaste.taste_no = detailtaste.taste_no;
                        itaste.taste_name = detailtaste.taste_name;
                        itaste.taste_sort = detailtaste.sheet_sort;
                        itaste.taste_type = detailtaste.taste_type;
                        itaste.qty_dou = detailtaste.qty_dou;
                        if (detailtaste.qty_dou == "1")
                        {
                            // For per-quantity tastes of a fetched row, the stored total is turned
                            // into a per-unit amount by dividing by gd_qty, with 0 treated as 1: 6
                            // over 3 gives 2. This changes the source taste object itself.
                            if (detailtaste.isFetch) detailtaste.add_range = detailtaste.add_range / (item.gd_qty == 0 ? 1 : item.gd_qty);
                        }
                        itaste.add_range = Utils.ToDecimal(detailtaste.add_range);
                        tastes.Add(itaste);
                    }
                }

                paenEx.tasteInfos = tastes;
                // real_prc and real_amt must be set; .Value on a null throws, which is caught
                // below and makes the method return false.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;

                string posMust = BizSystem.GetValue("PosMustInputToItem", false);
                // When salespeople are recorded per item, the row takes the item's salesperson and
                // the salesperson label shows that name.
                if (posMust == "1")
                {
                    paenEx.SaleMan = item.sale_man;
                    paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                }

                //是否计算积分
                paenEx.is_integral = is_Integral;

                // A set-menu child ("1") uses gd_qty, its full quantity, instead of item_qty.
                if (itemcs == "1") paenEx.item_qty = item.gd_qty;//套菜子菜数量
                else
                    paenEx.item_qty = item.item_qty;

                // Unit type "A" shows the base unit; any other type shows the larger unit.
                paenEx.unit = unit_type == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unit_type;
                paenEx.scanWeight = item.scanWeight;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                paenEx.DoubleClick += saleItem_DoubleClick;
                listUserItemFood.Add(paenEx);
                // The panel is rebuilt from the list: every row is added in reverse list order, so
                // the order of the Top-docked rows follows the list.
                pnlSaleDetail.Controls.Clear();


                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                // Selects the row nearest the end of the list that is a plain item or a set-menu
                // primary, skipping child rows, so the parent stays selected while its children
                // are added.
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
                // The message shows sale_prc, not the real price used on the row.
                lblMsg.Text = "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2");
                StatisTotal();
            }
            catch (Exception ex)
            {

                // Failures are logged only; false lets callers skip their follow-up steps.
                Log.WriteLog(typeof(FrmMainFood), ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 增加取单品项套菜明细
        /// </summary>
        /// <param name="itemFood">套菜主台</param>
        /// <param name="itemcsList">取单品项套菜明细</param>
        /// <param name="isIntegral">是否计算积分</param>
        /// <param name="primaryId">套菜明细记录与主台进行关联</param>
        private void AddFetchSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            BizItemInfo biz = new BizItemInfo();
            try
            {
                // Resolves the link id: a parent without one gets a new GUID that its children
                // also use; otherwise an empty argument falls back to the parent's id, and a
                // non-empty argument is used as given.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                pos_bi_item item = null;
                foreach (pos_detailcs detail in itemcsList)
                {
                    // Each child's item record supplies flag, barcode and remark; a failed lookup
                    // throws and stops the remaining children in the catch below.
                    Model.bi_item itemInfo = biz.GetItemInfo(detail.child_id.ToString());
                    item = new pos_bi_item();
                    item.sale_prc = Utils.ToDecimal(detail.add_range);
                    // The amount is the added price times the child quantity: 3 × 2 gives 6.
                    item.real_amt = Utils.ToDecimal(detail.add_range) * detail.cs_qty;

                    item.real_prc = Utils.ToDecimal(detail.add_range);

                    item.item_name = detail.item_name;
                    item.main_id = itemFood.itemInfo.item_id;
                    // item_qty is the child quantity per parent unit: 4 for a parent of 2 gives 2,
                    // with 0 treated as 1. gd_qty keeps 4, which AddFetchSaleItem uses because "1"
                    // is passed below.
                    item.item_qty = Utils.ToDecimal(detail.cs_qty) / (itemFood.itemInfo.item_qty == 0 ? 1 : itemFood.itemInfo.item_qty);
                    item.gd_qty = Utils.ToDecimal(detail.cs_qty);
                    item.item_flag = itemInfo.item_flag;
                    item.item_barcode = itemInfo.item_barcode;
                    item.isPrimary = false;
                    item.itemcs_flag = "1";
                    // The child's item id comes from child_id, while child_id on the row takes
                    // chg_id.
                    item.item_id = detail.child_id;
                    item.child_id = detail.chg_id;
                    item.item_subno = detail.item_subno;
                    if (detail.add_range != 0) item.add_pri = "1"; //送单显示用
                    item.detailtaste = detail.detailTastes;
                    item.sale_memo = itemInfo.sale_memo;
                    // The success flag is ignored, so a failed child is skipped and the next is
                    // still added.
                    AddFetchSaleItem(item, isIntegral, primaryId, "1");
                    pnlSaleDetail.Update();

                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and the user is not told.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        /// <summary>
        /// Returns true when every set-menu child of the item may be sold here, or when the item
        /// has no children. The first disallowed child shows its name and returns false, and any
        /// exception also returns false.
        /// </summary>
        private bool isBranchCls(UserItemFood itemFood)
        {
            BizItemInfo biz = new BizItemInfo();
            bool isbranch = true;
            try
            {
                List<Model.bi_item> itemList = bizDetail.GetcsModels(new bi_detailcsparam() { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
                foreach (Model.bi_item pItem in itemList)
                {
                    string strCls = pItem.cls_no;

                    isbranch = biz.isBranchCls(strCls);
                    if (isbranch == false)
                    {
                        MessageBoxEx.Show("套菜子菜中含有该机构不允许销售的品项！\r\n" + pItem.item_name);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                isbranch = false;
            }
            return isbranch;

        }
        /// <summary>
        /// The flag and icon change before the config is written, so a failed load or save leaves
        /// the toggle active for now but not saved.
        /// </summary>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                isprint = false;
                this.picIsPrint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;
            }
            else
            {
                isprint = true;
                this.picIsPrint.BackgroundImage = global::MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
            }
            try
            {
                // A missing config or print section is created with defaults so the save writes a
                // complete object.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ea)
            {
                Log.WriteLog(typeof(FrmMainFood), ea);
            }
        }

        /// <summary>
        /// Reprices tiered-discount rows of the same item after a quantity change. This happens
        /// only when the item has tier levels and the changed row uses unit "A".
        /// </summary>
        private void ChangeQty(UserItemFood uItem)
        {
            Model.bi_item itemInfo = uItem.itemInfo;
            Model.EvenzkResult retEvenzk = BizPrice.GetEvenzkPrice(itemInfo);
            if (retEvenzk != null && retEvenzk.EvevLevels != null && uItem.unit_type == "A")
            {
                // retPrice is the normal price for this member and quantity, used as the ceiling
                // for each tier price.
                SalePriceRet retPrice = BizPrice.GetSalePrice(itemInfo, uItem.unit_type, vipType, isIntegral, uItem.item_qty, this.vipInfo, 0);
                List<UserItemFood> listUItem = new List<UserItemFood>();
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        // Gathers every unit "A" row of the same item with discount flag "1",
                        // including the changed row, and walks them in Order.
                        if ((c as UserItemFood).itemInfo.item_id == uItem.itemInfo.item_id && (c as UserItemFood).unit_type == "A"
                            && (c as UserItemFood).itemInfo.zk_flag == "1")
                        {
                            listUItem.Add(c as UserItemFood);
                        }
                    }
                }

                if (listUItem != null && listUItem.Count > 0)
                {
                    int j = 0;
                    listUItem = listUItem.OrderBy(p => p.Order).ToList();
                    foreach (UserItemFood uItem_ in listUItem)
                    {
                        decimal salePrice = 0;
                        decimal saleQty = Math.Abs(uItem_.item_qty);
                        if (saleQty >= 1)
                        {

                            // j counts units already priced on earlier rows, so tier positions
                            // continue across rows. With a normal price of 10, where only position
                            // 2 has a tier price of 8: a 2-unit row sums 10 + 8 = 18 at a unit
                            // price of 9, and the next 1-unit row is priced at position 3, giving
                            // 10.
                            for (int i = j + 1; i <= saleQty + j; i++)
                            {
                                decimal sPrice = itemInfo.sale_prc;
                                decimal rp1_ = BizCommon.GetSpecLevelPrice(retEvenzk.EvevLevels, itemInfo.sale_prc, i);
                                // The tier price is used only when it is below the normal price,
                                // and the row is then marked sale type "70".
                                if (rp1_ < retPrice.Price.Value)
                                {
                                    sPrice = rp1_;
                                    retPrice.SaleType = "70";
                                }
                                else
                                {
                                    sPrice = retPrice.Price.Value;
                                }
                                salePrice += sPrice;
                            }
                            // In SellWay.Buy the amount is stored as negative.
                            if (sellWay == SellWay.Buy)
                            {
                                uItem_.sale_amt = -Math.Abs(salePrice);
                            }
                            else
                            {
                                uItem_.sale_amt = salePrice;
                            }
                            uItem_.sale_prc = salePrice / saleQty;
                            // Rows below one unit are skipped and do not advance j.
                            j += Utils.ToIntEx(saleQty);
                        }
                    }
                }
            }
        }

    }
}
