/*
 * Parks the current milk-tea order as a held sheet and later loads a held sheet back into the sale
 * screen, along with several smaller form handlers for payment buttons, the clock timer, member
 * credit checks and the print toggle. SaveFatchSheet stamps one sheet number on every detail,
 * sub-item and taste row, saves them locally as a type 21 master with no payments, then clears the
 * form. frm_SetFetchSale goes the other way: it restores member, desk and sheet number state,
 * rebuilds each line through AddFetchSaleItem and AddFetchSaleDetailItem, checks server stock for
 * flagged items, and deletes the held sheet once it has been taken. Both paths share form fields
 * such as sheetNo, sLongSheetNo, memo, strReMark, listUserItemFood, vipInfo and isIntegral.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.Food
{
    /// <summary>
    /// 奶茶主界面
    /// </summary>
    public partial class FrmMainMilkTea : Form
    {

        /// <summary>
        /// 保存挂单
        /// </summary>
        private void SaveFatchSheet(string fetch_sheetNo = "")
        {
            try
            {
                // A caller may pass an existing held number to save under; otherwise a new one is
                // issued.
                if (string.IsNullOrEmpty(fetch_sheetNo))
                {
                    fetch_sheetNo = BizCommon.GetFetchSheetNo();
                }
                decimal realAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                string vip_no = lblVipNo.Text;

                // GetSaleDetail fills posTastes through the ref parameter while returning the
                // detail lines built from the screen.
                List<pos_detailtaste> posTastes = null;
                List<pos_detail> posdetailInfoList = GetSaleDetail(ref posTastes);
                // Every detail line, its sub-item rows (detailcss) and every taste row get the
                // same sheet number so they join to the master row written below.
                foreach (pos_detail item in posdetailInfoList)
                {
                    item.sheet_no = fetch_sheetNo;
                    if (item.detailcss != null && item.detailcss.Count > 0)
                    {
                        for (int i = 0; i < item.detailcss.Count; i++)
                        {
                            item.detailcss[i].sheet_no = fetch_sheetNo;
                        }
                    }
                }
                for (int i = 0; i < posTastes.Count; i++)
                {
                    posTastes[i].sheet_no = fetch_sheetNo;
                }
                // With no detail lines nothing is saved and the form is left untouched.
                if (posdetailInfoList.Count == 0) return;
                string errMsg = string.Empty;

                pos_master posMaster = new pos_master
                {
                    appr_flag = "0",
                    branch_no = SysPara.StockNo,
                    deal_no = SysPara.DealNo,
                    jh_no = SysPara.Jh,
                    ml_amt = 0,
                    oper_id = SysPara.operId,
                    oper_txt = DateTimeEx.GetNowDate,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_amt = realAmt,
                    sheet_no = fetch_sheetNo,
                    softid = Utils.ToStringEx(SysPara.softid),
                    vip_no = string.Format("{0}:{1}:{2}:{3}:{4}", vip_no, vipType, isIntegral ? "1" : "0", lblStore.Text, lblIntegral.Text),
                    org_amt = realAmt,
                    sheet_type = Utils.ToStringEx(21),
                    pos_memo = memo.TrimEnd(';'),
                    desk_no = deskNo
                };
                // An IsLockOrg_sheet value of "1" or an empty value counts as locked: the held
                // sheet keeps the current sale number as its original sheet, so recalling it
                // continues that number; any other value takes a fresh number from GetGDSheetNo.
                string isLockOrgSheet = Utils.ToStringEx(BizSystem.GetValue("IsLockOrg_sheet"));
                if (isLockOrgSheet == "1" || string.IsNullOrEmpty(isLockOrgSheet))
                    posMaster.org_sheet = sheetNo;
                else
                    posMaster.org_sheet = BizCommon.GetGDSheetNo();//多单位奶茶挂单新增单号需求

                List<pos_pay> list = new List<pos_pay>();
                // The empty payment list is passed because a held order has no payments yet.
                Result strErr = bizsale.AddLocal(posMaster, posdetailInfoList, list, posTastes);
                if (strErr.bResult)
                {
                    BizSheetNo bizSheetNo = new BizSheetNo();
                    // Only in locked mode is the sale number refreshed. If the number currently
                    // issued is still the one this order used, the date counter is advanced first
                    // so the next sale does not reuse it. In the other mode sheetNo is kept.
                    if (isLockOrgSheet == "1" || string.IsNullOrEmpty(isLockOrgSheet))
                    {
                        string strSheetNoTemp = BizCommon.GetSheetNo(out sLongSheetNo);
                        if (strSheetNoTemp == sheetNo)
                        {
                            bizSheetNo.AddDateSheetNo();
                            GetSaleSheetNo();
                        }
                        else
                            GetSaleSheetNo();
                    }
                    // After a successful save the screen is reset: detail rows, the control list,
                    // both remark strings, and the customer display, which is set to 0.00 with no
                    // member.
                    ClearSaleDetail();
                    listUserItemFood.Clear();
                    strReMark = string.Empty;
                    memo = string.Empty;
                    ShowDisplay.ShowDisplayItem(null, "0.00");
                    ShowDisplay.ShowDisVipInfo(null);
                    //添加挂单记录
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(9),
                        sheet_no = fetch_sheetNo,
                        oper_txt = "挂单"
                    });
                }
                else
                {
                    // On a failed save the form keeps its lines so the operator can retry.
                    MessageBoxEx.Show(this, strErr.errMsg, "",false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message, "",false);
            }
        }
        /// <summary>
        /// 挂单取单设定传递单号
        /// </summary>
        /// <param name="listItem">销售明细</param>
        /// <param name="FetchSaleno">销售单号</param>
        /// <param name="vipObj">会员信息</param>
        /// <param name="sale_man">销售员</param>
        /// <param name="org_sheet">原销售单号</param>
        /// <param name="desk_no">桌号</param>
        private void frm_SetFetchSale(List<bi_item> listItem, string FetchSaleno, vip_infoResult vipObj, string sale_man, string org_sheet, string desk_no)
        {
            try
            {
                // Recalling a held sheet restores the taste page, desk, salesperson and member
                // state before any line is rebuilt.
                TastePage = 1;
                deskNo = desk_no;
                saleMan = sale_man;
                decimal itemQty = 0;
                string isCheckStock = BizSystem.GetValue("IsCheckStock");
                BizSale bizsale = new BizSale();
                if (!String.IsNullOrWhiteSpace(sale_man))
                    lblSaleMan.Text = BizSysOper.GetSaleManName(sale_man);

                // The held original sheet number is only used when it is exactly 17 characters;
                // otherwise the current sheet number and its label stay as they are.
                if (!String.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // With the setting "0", the larger of the local and held numbers wins for both
                    // fields, e.g. local 100 and held 90 leave both at 100, while local 90 and
                    // held 100 set sheetNo to 100. Any other value, empty included, always adopts
                    // the held number. A non-numeric value makes Convert.ToDecimal throw, which
                    // ends in the outer catch.
                    if (BizSystem.GetValue("IsLockOrg_sheet") == "0")
                    {
                        decimal sheetNoLocal = Convert.ToDecimal(sheetNo);
                        decimal org_sheetNo = Convert.ToDecimal(org_sheet);
                        if (sheetNoLocal >= org_sheetNo)
                            org_sheet = sheetNo;
                        else
                            sheetNo = org_sheet;
                    }
                    else
                    {
                        sheetNo = org_sheet;
                    }
                    // The sheet number is cut into fixed slices to form the long display number;
                    // the slices depend on the 17-character length checked above, so a
                    // different length would misplace or overrun them.
                    string ymd = org_sheet.Substring(0, 4);
                    string mm = org_sheet.Substring(4, 2);
                    string dd = org_sheet.Substring(6, 6);
                    string hh = org_sheet.Substring(12, 5);
                    // For a sheet number "12345678901234567" the slices are 1234, 56, 789012 and
                    // 34567, giving "123456-789012-34567".
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", ymd, mm, dd, hh);
                    lblSheetNo.SetText(sLongSheetNo);
                }

                // vipObj is used without a null check, so a recall always needs a member object,
                // even an empty one.
                vipInfo = vipObj;
                vipType = vipObj.viptype_no;
                isIntegral = vipObj.is_integral == "1" ? true : false;
                // Invoke runs the delegate synchronously on the form's UI thread, so label updates
                // are safe when this method is called from a worker thread.
                this.Invoke(new ThreadStart(() =>
                {
                    lblVipName.Text = vipObj.vip_name;
                    lblVipNo.Text = vipObj.vip_no;
                    lblIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00");
                    lblStore.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00");
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }));
                
                DateTime nowTime = DateTime.Now;
                List<pos_bi_item> needStockList = new List<pos_bi_item>();
                foreach (pos_bi_item item in listItem)
                {
                    // Items are deferred to the server stock check only when stock checking is on,
                    // the item is stock-tracked and the terminal is online; all others are added
                    // at once.
                    if (isCheckStock == "1" && item.stock_flag == "1" && SysPara.Net)
                    {
                        needStockList.Add(item);
                    }
                    else
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            IsReMark(item);
                            UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, item);
                            // A combo main item gets a fresh 32-character hex id (the GUID with
                            // dashes removed); it is passed to AddFetchSaleItem and later ties the
                            // sub-items to this main item.
                            if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                            // AddFetchSaleItem builds and shows its own control; itemFoodTemp is
                            // never placed on the panel and only carries the item info and primary
                            // id used below.
                            if (AddFetchSaleItem(item, isIntegral, itemFoodTemp.PrimaryId))
                            {
                                // The memo is kept as "key,value;key,value". Each segment is split
                                // at its last comma, e.g. "a,Less ice;b,No sugar" gives remarks
                                // {a: Less ice, b: No sugar} and the label "Less ice;No sugar".
                                // The dictionary is rebuilt for each item that has a memo, so the
                                // last such item decides what is shown.
                                memo = item.sale_memo;
                                if (!string.IsNullOrWhiteSpace(memo))
                                {
                                    string[] tempReMark = memo.Split(';');
                                    remarks = new Dictionary<string, string>();
                                    strReMark = string.Empty;
                                    foreach (var temp in tempReMark)
                                    {
                                        int index = temp.LastIndexOf(',');
                                        remarks.Add(temp.Substring(0, index), temp.Substring(index + 1));
                                        strReMark += temp.Substring(index + 1) + ";";
                                    }
                                    lblRemark.Text = strReMark.TrimEnd(';');
                                }
                                //插入子菜
                                if (itemFoodTemp.itemInfo.itemcs_flag == "1" && item.detailcs != null)
                                    AddFetchSaleDetailItem(itemFoodTemp, item.detailcs, isIntegral, string.Empty);
                            }
                        }));
                    }
                }
                // With no item left for the stock check, the held order is deleted here.
                if (needStockList.Count == 0)
                    bizsale.Del(FetchSaleno);
                if (needStockList.Count > 0)
                {
                    // The deferred item ids are joined with commas and the trailing comma is
                    // removed, e.g. ids 5 and 8 become "5,8".
                    StringBuilder str = new StringBuilder();
                    foreach (pos_bi_item temp in needStockList)
                    {
                        str.Append(temp.item_id); str.Append(",");
                    }
                    if (str.Length > 1)
                    {
                        str.Remove(str.Length - 1, 1);
                    }
                    BizStock bizStock = new BizStock();
                    Result rs = bizStock.GetSerStockNums(str.ToString());
                    if (rs.bResult)
                    {
                        List<pos_bi_item> listNO = new List<pos_bi_item>();
                        // The server result is read as a map from item id to available quantity.
                        Dictionary<int?, decimal> dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(rs.oResult));
                        decimal stockQty;
                        foreach (pos_bi_item itemInfo in needStockList)
                        {
                            stockQty = GetdicStock(dicStock, itemInfo.item_id);
                            itemQty = itemInfo.item_qty;
                            // Quantities in the big unit "B" are converted to base units before
                            // comparing, e.g. 2 cases with a unit factor of 12 need 24 in stock.
                            if (itemInfo.unit_type == "B")
                            {
                                itemQty = itemInfo.item_qty * itemInfo.unit_factor;
                            }
                            if (stockQty >= itemQty)//库存数量大于或者等于销售数量
                            {
                                // Invoke is synchronous, so the captured itemQty still holds this
                                // item's value when the delegate runs.
                                this.Invoke(new ThreadStart(() =>
                                {
                                    IsReMark(itemInfo);
                                    UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, itemInfo);
                                    if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
                                    // Added quantity is taken off the map, so a later line of the
                                    // same item is checked against what remains, e.g. stock 30 and
                                    // a first line of 24 leave 6, and a second line of 10 then
                                    // goes to listNO.
                                    if (AddFetchSaleItem(itemInfo, isIntegral, itemFoodTemp.PrimaryId))
                                        dicStock[itemInfo.item_id] -= itemQty;
                                }));
                            }
                            else
                            {
                                // Short lines record the available quantity for display in the
                                // shortage dialog.
                                itemInfo.stock_qty = stockQty;
                                listNO.Add(itemInfo);   //listNO记录库存不足的品种，便于添加新的品种
                            }
                        }
                        if (listNO.Count > 0)
                        {
                            // The shortage dialog can push replacement items back through
                            // AddItemBuy. The held sheet is deleted only when the dialog returns
                            // OK; on any other result it stays held.
                            this.Invoke(new ThreadStart(() =>
                            {
                                FrmFetchNoStock frm = new FrmFetchNoStock(listNO);
                                frm.AddItemMain += AddItemBuy;
                                DialogResult result = frm.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    bizsale.Del(FetchSaleno);
                                }
                            }));
                        }
                        else
                        {
                            // When every deferred line was in stock the held sheet is deleted
                            // here.
                            bizsale.Del(FetchSaleno);
                        }
                    }
                    else
                    {
                        // When the stock query fails, no deferred line is added and the held sheet
                        // is not deleted.
                        MessageBoxEx.Show(this, rs.errMsg, "",false);
                    }
                }
                //插入挂单取单记录
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx(10),
                    sheet_no = FetchSaleno,
                    oper_txt = "取单"
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                MessageBoxEx.Show("取单错误！", "",false);
            }
        }
        /// <summary>
        /// Returns 0 when the map is null or empty, or when the id is missing, because the lookup's
        /// KeyNotFoundException is caught. The int id is converted to the nullable key type for the
        /// lookup.
        /// </summary>
        decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal stockQty = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    stockQty = dicStock[item_id];
                }
            }
            catch
            {
            }
            return stockQty;
        }
        /// <summary>
        /// 无库存取单返回新的商品拼人销售界面
        /// </summary>
        /// <param name="pItem"></param>
        private void AddItemBuy(pos_bi_item pItem)
        {
            // Replacement items from the shortage dialog go through the same primary-id and
            // display steps as recalled lines, without the stock check.
            IsReMark(pItem);
            UserItemFood itemFoodTemp = new UserItemFood(UserItemFood.Style.MilkTea, pItem);
            if (itemFoodTemp.itemInfo.itemcs_flag == "1" && itemFoodTemp.itemInfo.isPrimary) itemFoodTemp.PrimaryId = Utils.ToStringEx(Guid.NewGuid()).Replace("-", "");
            AddFetchSaleItem(pItem, isIntegral, itemFoodTemp.PrimaryId);
        }
        private void IsReMark(pos_bi_item pItem)
        {
            // An empty memo leaves strReMark with its previous value rather than clearing it.
            if (!string.IsNullOrEmpty(pItem.sale_memo))
            {
                strReMark = pItem.sale_memo;
            }
        }
        /// <summary>
        /// 将销售品种显示在界面上
        /// </summary>
        /// <param name="item"></param>
        /// <param name="is_Integral">判断此品种在该会员下是否参与积分  主要是整单积分时会用到</param>
        /// <param name="sPrimaryId">主键集合</param>
        private bool AddFetchSaleItem(pos_bi_item item, bool is_Integral, string sPrimaryId, string itemcs = "0")
        {
            try
            {
                // Recalling while the payment panel is open hides it so the rebuilt lines are
                // visible.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;//当在支付界面取单时，用取单回填销售界面
                string unitType = item.unit_type;
                decimal showPrice = 0;//界面显示的商品
                #region 老代码
                string isMoneyRud = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                #endregion

                // paenEx is a form field and is replaced by the newest line's control on each
                // call.
                paenEx = new UserItemFood(UserItemFood.Style.MilkTea, item);
                paenEx.PrimaryId = sPrimaryId;

                List<bi_taste> tasteInfos = new List<bi_taste>();
                if (item.detailtaste != null && item.detailtaste.Count > 0)
                {
                    foreach (pos_detailtaste tasteTemp in item.detailtaste)
                    {
                        bi_taste tasteInfo = new bi_taste();
                        tasteInfo.softid = tasteTemp.softid;
                        tasteInfo.taste_no = tasteTemp.taste_no;
                        tasteInfo.taste_name = tasteTemp.taste_name;
                        tasteInfo.taste_sort = tasteTemp.sheet_sort;
                        tasteInfo.taste_type = tasteTemp.taste_type;
                        tasteInfo.qty_dou = tasteTemp.qty_dou;
                        // A taste flagged qty_dou "1" that came from a held sheet stores its
                        // surcharge for the whole held quantity, so it is divided back to a
                        // per-unit amount, e.g. 6 over gd_qty 3 gives 2; a gd_qty of 0 is treated
                        // as 1. The division writes back into tasteTemp itself.
                        if (tasteTemp.qty_dou == "1" && tasteTemp.isFetch)
                        {
                            tasteTemp.add_range = tasteTemp.add_range / ((item.gd_qty == 0 ? 1 : item.gd_qty));
                        }
                        tasteInfo.add_range = Utils.ToDecimal(tasteTemp.add_range);
                        tasteInfos.Add(tasteInfo);
                    }
                }
                paenEx.tasteInfos = tasteInfos;
                paenEx.sale_prc = (decimal)item.real_prc;
                paenEx.sale_amt = (decimal)item.real_amt;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;

                String msgCrew = BizSystem.GetValue("PosMustInputToItem");
                // With per-item salesperson entry on, each line keeps its own salesperson and the
                // header label shows the last one added.
                if (msgCrew == "1")
                {
                    paenEx.SaleMan = item.sale_man;
                    paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                }

                paenEx.is_integral = is_Integral;//是否允许积分
                //子菜取实际数量
                if (itemcs == "1") paenEx.item_qty = item.gd_qty;
                else paenEx.item_qty = item.item_qty;

                // Unit type "A" shows the small unit number; any other type shows the large unit.
                paenEx.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;

                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);

                // Each call rebuilds the whole panel from listUserItemFood, unchecking every
                // control and adding them in reverse list order, so the cost grows with the number
                // of lines already on the form.
                listUserItemFood.Add(paenEx);//存放总集合

                pnlSaleDetail.Controls.Clear();
                int memocount = 1;
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[i].itemInfo.itemcs_flag == "0" || (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary)) { memocount++; }
                    listUserItemFood[i].Checked = false;
                    pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                }
                //将选中的定位在最后一个有效品种上
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" || (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                    {
                        listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                        break;
                    }
                }

                // Sorting, paging buttons and totals are recomputed after every added line, so
                // totals stay current during a recall.
                OderbySort();
                SetNextButton();
                lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item.item_name, item.item_barcode, item.sale_prc.ToString("F2"));
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
            // Returns true in every path, including after a logged exception, so the caller's memo
            // and sub-item branch always runs.
            return true;
        }
        /// <summary>
        /// 取单将子菜插入
        /// </summary>
        /// <param name="itemFood">销售界面控件</param>
        /// <param name="itemcsList">子菜集合</param>
        /// <param name="isIntegral">是否参与积分</param>
        /// <param name="primaryId">主菜标识</param>
        private void AddFetchSaleDetailItem(UserItemFood itemFood, List<pos_detailcs> itemcsList, bool isIntegral, string primaryId)
        {
            BizItemInfo itemInfo = new BizItemInfo();
            try
            {
                // If the control has no id a new one is created and stored on it; otherwise an
                // empty argument takes the control's id, and a given argument is kept as it is.
                if (string.IsNullOrWhiteSpace(itemFood.PrimaryId))
                {
                    primaryId = Guid.NewGuid().ToString().Replace("-", "");
                    itemFood.PrimaryId = primaryId;
                }
                else if (string.IsNullOrWhiteSpace(primaryId))
                {
                    primaryId = itemFood.PrimaryId;
                }
                pos_bi_item item = null;
                foreach (pos_detailcs itemCS in itemcsList)
                {
                    // The item record supplies the flag, barcode and memo. If any step throws, the
                    // exception is logged and the remaining sub-items are not added.
                    bi_item itemInfoCS = itemInfo.GetItemInfo(Utils.ToStringEx(itemCS.child_id));
                    item = new pos_bi_item();
                    item.sale_prc = Utils.ToDecimal(itemCS.add_range);
                    // The line amount is the per-unit surcharge times the sub-item quantity, e.g.
                    // 1.50 times 4 is 6.00.
                    item.real_amt = Utils.ToDecimal(itemCS.add_range) * itemCS.cs_qty;
                    item.real_prc = Utils.ToDecimal(itemCS.add_range);
                    item.item_name = itemCS.item_name;
                    item.main_id = itemFood.itemInfo.item_id;
                    // The held quantity is spread over the main item's quantity, e.g. cs_qty 4
                    // with main quantity 2 gives item_qty 2 and gd_qty 4; a main quantity of 0 is
                    // treated as 1.
                    item.item_qty = Utils.ToDecimal(itemCS.cs_qty) / (itemFood.itemInfo.item_qty == 0 ? 1 : itemFood.itemInfo.item_qty);
                    item.gd_qty = Utils.ToDecimal(itemCS.cs_qty);
                    item.item_flag = itemInfoCS.item_flag;
                    item.item_barcode = itemInfoCS.item_barcode;
                    item.isPrimary = false;
                    item.itemcs_flag = "1";
                    // The sub-item's own id goes into item_id, and chg_id is carried in child_id.
                    item.item_id = itemCS.child_id;
                    item.child_id = itemCS.chg_id;
                    item.item_subno = itemCS.item_subno;
                    // A nonzero surcharge marks the sub-item as carrying an added price.
                    if (itemCS.add_range != 0)
                        item.add_pri = "1";
                    item.detailtaste = itemCS.detailTastes;
                    item.sale_memo = itemInfoCS.sale_memo;
                    // itemcs "1" makes AddFetchSaleItem display gd_qty instead of item_qty.
                    AddFetchSaleItem(item, isIntegral, primaryId, itemcs: "1");
                    pnlSaleDetail.Update();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void bntex3_Click(object sender, EventArgs e)
        {
            // Opens the payment conversion window through the shared more-button handler, with -1
            // and an empty string as its other arguments.
            trlMore_Button_Click(ShowWindow.BAPayConvert, -1, string.Empty);
        }
        private void bntex2_Click(object sender, EventArgs e)
        {
            // The clicked button's name must hold the numeric pay way id, since it is converted
            // with ToIntEx; its text and IsPay flag are copied before the shared pay handler runs.
            pay = ((Bntex)sender).ButtonText;
            payway = Utils.ToIntEx(((Bntex)sender).Name);
            isBarcodePay = ((Bntex)sender).IsPay;
            bntPay_Click(sender, e);
        }
        private bool isBranchCls(UserItemFood itemFood)
        {
            BizItemInfo biItem = new BizItemInfo();
            bool result = true;
            try
            {
                // Each sub-item of the combo is checked against the classes this branch may sell.
                // The first disallowed one shows its name and returns false, an exception also
                // yields false, and a combo with no sub-items passes.
                List<bi_item> ListItemTemp = bizDetail.GetcsModels(new bi_detailcsparam { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
                foreach (var itemTemp in ListItemTemp)
                {
                    string cls_no = itemTemp.cls_no;
                    bool Isresult = biItem.isBranchCls(cls_no);
                    if (!Isresult)
                    {
                        MessageBoxEx.Show("套菜子菜中含有该机构不允许销售的品项！\r\n" + itemTemp.item_name, "", false);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
                result = false;
            }
            return result;
        }

        private void tmrNow_Tick(object sender, EventArgs e)
        {
            // Besides updating the clock, each tick stops the payment display timer once the
            // payment panel has been hidden.
            lblTime.Text = DateTimeEx.GetNowLongDate;
            //支付界面未显示时停止定时器
            if (!panlPayDisplay.Visible && timerShow.Enabled)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        private bool VipDebtCertain(out decimal alDebt)
        {
            // The checks run in order: member present, credit allowed, credit amount above zero.
            // Only when all pass and the server debt query succeeds does it return true, with the
            // member's current debt in alDebt; every failure shows its own message and leaves
            // alDebt at 0.
            bool result = false;
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!", "", false);
                return result;
            }
            if (vipInfo.can_credit == "0")//是否允许使用信誉额度--2 是--0 不可以--1可以
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!", "", false);
                return result;
            }
            if (vipInfo.credit_amt <= 0)//判断会员可以透支的金额是否小于等于0
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!", "", false);
                return result;
            }
            BizVipInfo vipbll = new BizVipInfo();
            rp_vipdebtParam vipparam = new rp_vipdebtParam();
            vipparam.softid = Utils.ToIntEx(SysPara.softid);
            vipparam.vip_no = vipInfo.vip_no;
            Result rsVipDebt = vipbll.SelectVipDebt(vipparam);
            if (rsVipDebt.bResult)
            {
                alDebt = Utils.ToDecimal(rsVipDebt.oResult);
                return result = true;
            }
            else
            {
                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + rsVipDebt.errMsg, false);
                return result;
            }
        }
        /// <summary>
        /// 改变显示方案
        /// </summary>
        private void picPayStyleSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative path is resolved against the process's current directory. When the
                // file is absent, SaveGridStyle runs before the setup dialog opens.
                if (!System.IO.File.Exists(@"PayTypeSet.cfg"))
                    SaveGridStyle();
                FrmMainColSetup frmMainMainColSetup = new FrmMainColSetup();
                frmMainMainColSetup.StartPosition = FormStartPosition.CenterScreen;
                frmMainMainColSetup.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        private void picIsPrint_Click(object sender, EventArgs e)
        {
            // The flag and its icon are flipped first, then the new value is saved to Config.xml;
            // missing config objects are created with defaults so the save can proceed.
            if (isprint == true)
            {
                isprint = false;
                picIsPrint.BackgroundImage = Resources.noprint1;
            }
            else
            {
                isprint = true;
                picIsPrint.BackgroundImage = Resources.print;
            }
            try
            {
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                // A failed load or save is only logged, so the on-screen toggle can differ from
                // the stored setting.
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
    }
}
