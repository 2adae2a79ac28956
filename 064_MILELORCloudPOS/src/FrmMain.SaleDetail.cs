/*
 * Builds the sale-detail side of the main sales form from the UserItem rows in pnlSaleDetail.
 * frmPay_SetQWJ reprices eligible rows with a group price, refreshes totals through StatisTotal,
 * then hands the rebuilt details and the new total back to the payment form. GetSaleDetail turns
 * every row into a pos_detail record, using the current sellWay, the member in vipInfo and several
 * system settings; IsSpecIntegral and GetSell_way give it the points eligibility and the sale-way
 * code. The remaining handlers open the on-screen keyboard and the "more" menu, and pass manual
 * network requests on to NetControl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Tools;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 追加整单打折的优惠备注
        /// </summary>
        private void GetMemo(UserItem item, decimal zkyh, decimal itemyh)
        {
            try
            {
                // The memo belongs to a UI control, so a call from a worker thread re-enters
                // itself through Invoke and does the work on the control's thread.
                if (item.InvokeRequired)
                {
                    item.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        GetMemo(item, zkyh, itemyh);
                    }));
                }
                else
                {
                    // A blank or whitespace-only memo is replaced outright, so it never starts
                    // with a stray comma. Otherwise the discount text is appended with a leading
                    // comma, so repeated calls pile up one entry each.
                    if (string.IsNullOrEmpty(item.item_demo) || item.item_demo.Trim() == "")
                    {
                        item.item_demo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                    }
                    else
                    {
                        item.item_demo = item.item_demo + string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the memo is left as it was before the call.
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 添加群友价
        /// </summary>
        /// <param name="QyjVipType"></param>
        /// <param name="QyjName"></param>
        /// <param name="_ItemControl"></param>
        private FrmPayNew.DiscountItemInfo frmPay_SetQWJ(string QyjVipType, string QyjName, List<OrderItemControl> _ItemControl)
        {
            // Any exception is logged with its message only, and execution still falls through to
            // build the return value from whatever rows were already repriced.
            try
            {
                // This setting is read once for the whole pass; the value "1" stops rows already
                // below retail price from being repriced again.
                string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
                foreach (UserItem item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    decimal LSPrice = item.org_prc;//零售价
                    decimal SalePrice = item.sale_prc;//售价

                    // Rows with a zero amount are left alone unless their SpecType is "31", so
                    // those zero-amount rows still go through the repricing.
                    if (item.sale_amt == 0 && item.SpecType != "31")//剔除是0时不打折,退货价格为0的不去掉
                    {
                        continue;
                    }
                    // A row carrying a zk_barcode is skipped, so its price is never changed here.
                    if (Utils.ToStringEx(item.zk_barcode, true) != "")
                    {
                        continue; //赠品
                    }

                    if (SalePrice < LSPrice &&  IsMoreDiscount == "1")
                    {
                        continue; //已处于特价时不再进行群友价拉动
                    }

                    // The group price is looked up per row by item, current sheet, unit type and
                    // member type. It is applied only when the lookup succeeds and is strictly
                    // lower than the current sale price. For example, a sale price of 12.00
                    // against a group price of 10.00 changes the row, but a group price of 12.00
                    // leaves it as is.
                    SalePriceRet GetPpriceResult = BizPrice.GetQYJ(item.itemInfo, sheetNo, item.unit_type, QyjVipType);
                    if (GetPpriceResult.bResult && SalePrice > GetPpriceResult.Price)
                    {
                        BizPrice.ChangePrice(item, Utils.ToDecimal(GetPpriceResult.Price));//加入群友价
                        // The row is retagged with SpecType "11" after the price change, and the
                        // change is logged with the new sale_prc.
                        item.SpecType = "11";

                        BizLog.AddLog(new pos_log { softid = SysPara.softid, oper_id = SysPara.operId, jh_no = SysPara.Jh, item_id = item.itemInfo.item_id, sheet_no = sheetNo, oper_txt = string.Format("{0}[群友价]{1}[会员类别]{2}", QyjName, item.sale_prc, QyjVipType), oper_type = Utils.ToStringEx((int)OperType.改群友价, false) });
                    }
                    // Update runs for every row that passed the skip checks, including rows whose
                    // price did not change.
                    item.Update();
                }
                // Totals are recalculated once after the loop, so uTotalAmt already holds the
                // repriced sum when it is read for disPay.
                StatisTotal(true);//整体统计
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            // GetSaleDetail is called afresh here, so the payment form receives detail records
            // that reflect the new prices.
            return new FrmPayNew.DiscountItemInfo() { details = GetSaleDetail(), disPay = Utils.ToDecimal(uTotalAmt.sale_amt) };
        }
        /// <summary>
        /// 获取当前明细的金额
        /// </summary>
        /// <returns></returns>
        private decimal frm_GetDiscountPayEventHander()
        {
            // Returns the displayed total amount as a decimal, letting the payment form read the
            // current total without rebuilding the details.
            return Utils.ToDecimal(uTotalAmt.sale_amt);
        }
        /// <summary>
        /// 获取商品销售明细
        /// </summary>
        /// <param name="fetch_sheetNo"></param>
        /// <returns>返回商品销售明细</returns>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            // This value stays 1 throughout this method and is used as the pack size for
            // small-unit rows.
            int intBJTRadio = 1;//判断是否是被拣套值
            List<pos_detail> data = new List<pos_detail>();
            try
            {
                bi_item item = null;
                decimal Price = 0;
                string unitType = string.Empty;
                string isOpenCuxiao = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);//先销小票开关
                string isOpenOtherCuxiao = BizSystem.GetValue(SysIds.PosMustInputToItem, false);//二次确认购买货号开关
                string IsInitsaleman = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                // The ItemIntegral setting is passed to IsSpecIntegral for every row to decide
                // whether the row may earn points.
                string _itemIntegral = BizSystem.GetValue(SysIds.ItemIntegral, false);//0所有商品,1非特价商品和特卖商品,2非特价商品,3特卖商品,4指定商品
                // Points logs are collected here and written in a single batch after the loop; if
                // an exception stops the loop, none of them are written.
                List<pos_log> loglist = new List<pos_log>();
                foreach (UserItem uitem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    item = uitem.itemInfo;
                    #region 2016-08-24商品特性是否无积分特殊处理
                    pos_detail detailMdl = new pos_detail();
                    // A zero sale_prc1 on the row falls back to the item's base sale price.
                    if (uitem.sale_prc1 == 0)
                    {
                        detailMdl.sale_prc1 = item.sale_prc;
                    }
                    else
                    {
                        detailMdl.sale_prc1 = uitem.sale_prc1;
                    }
                    detailMdl.allowZK = item.zk_flag == "1";
                    detailMdl.IsItemGive = uitem.IsItemGive;
                    detailMdl.IsTJDBOnlyShowMain = uitem.IsTJDBOnlyShowMain;

                    // Rows whose item has itemcs_flag "1" are never marked as allowing whole-order
                    // discount, whatever zk_flag says.
                    if (uitem.itemInfo.itemcs_flag == "1")
                    {
                        detailMdl.allowZK = false;
                    }
                    if (uitem.sale_amt == 0 && uitem.SpecType != "31")//若价格为0t同时退单为0时 无法去掉整单特性
                    {
                        detailMdl.allowZK = false;
                    }
                    // In return mode the quantity and amount are forced negative regardless of
                    // their sign on screen. The row's own item_qty is also overwritten, so the
                    // control keeps the negative quantity after this call. For example, qty 2 and
                    // amount 30 become -2 and -30.
                    if (sellWay == SellWay.退货或更换)
                    {
                        detailMdl.sub_qty = -Math.Abs(uitem.item_qty);//退的数量为负
                        uitem.item_qty = -Math.Abs(uitem.item_qty);
                        detailMdl.real_amt = -Math.Abs(uitem.sale_amt);
                    }
                    else
                    {
                        detailMdl.sub_qty = uitem.item_qty;
                        detailMdl.real_amt = uitem.sale_amt;
                    }
                    // The input barcode prefers the scanned code. Without one it uses the big or
                    // normal barcode by unit type, and finally the item_subno when that barcode is
                    // blank.
                    if (string.IsNullOrEmpty(item.scan_barcode))
                    {
                        detailMdl.input_bar = uitem.unit_type == "B" ? item.big_barcode : item.item_barcode;
                        if (string.IsNullOrWhiteSpace(detailMdl.input_bar))
                        {
                            detailMdl.input_bar = item.item_subno;
                        }
                    }
                    else
                    {
                        detailMdl.input_bar = item.scan_barcode;
                    }

                    detailMdl.item_id = item.item_id;
                    detailMdl.item_name = item.item_name;
                    detailMdl.item_subno = item.item_subno;
                    detailMdl.cls_no = item.cls_no;
                    detailMdl.brand_no = item.brand_no;
                    detailMdl.ml_amt = 0;
                    detailMdl.item_barcode = uitem.unit_type == "B" ? item.big_barcode : item.item_barcode;
                    // Price is the per-unit base later used for org_amt. For "A" rows and itemcs
                    // rows it is the item sale price. For other rows it is big_saleprc, or
                    // sale_prc times unit_factor when big_saleprc is zero or less; for example,
                    // 2.50 × 12 = 30.00.
                    if (uitem.unit_type == "A")
                    {
                        Price = item.sale_prc;//当前折扣金额
                        detailMdl.vip_prc = item.vip_prc;//会员折扣前的价格
                    }
                    else
                    {
                        if (item.itemcs_flag == "1")//2020-01-08
                        {
                            Price = item.sale_prc;
                            detailMdl.vip_prc = item.vip_prc;//会员折扣前的价格
                        }
                        else
                        {
                            Price = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                            detailMdl.vip_prc = item.big_vipprc;
                        }
                    }

                    #region//2020-05-12增加判断称码扫描时+正常扫描时,分别获取到不同的零售价
                    // When this option is on, only an 18-character scanned barcode that starts
                    // with either configured prefix, on the listed trade types, can take the
                    // item's sale price as org_prc. Every other case keeps the row's org_prc.
                    if (SysPara.Instance.setupOpSet.IsWeightCodeOrgPri)
                    {
                        string itemBarcode = string.IsNullOrEmpty(item.scan_barcode) ? "" : item.scan_barcode.Trim();
                        //俄罗斯的称码前两位是22  哈萨克斯坦是25   测试这个值都应该为2位数  有默认值
                        string ELEScalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                        string ELENumStart = BizSystem.GetValue(SysIds.elenumStart, false);
                        string ELEbarCodetype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                        // Empty settings fall back to fixed defaults, so the prefix checks below
                        // never test against an empty string.
                        if (string.IsNullOrEmpty(ELEScalageStart))
                        {
                            ELEScalageStart = "22";
                        }
                        if (string.IsNullOrEmpty(ELENumStart))
                        {
                            ELENumStart = "25";
                        }
                        if (string.IsNullOrEmpty(ELEbarCodetype))
                        {
                            ELEbarCodetype = "02";
                        }
                        if ((SysPara.Trade == PosTrade.Normal || SysPara.Trade == PosTrade.SuperMarket || SysPara.Trade == PosTrade.ChainSuperMarket) && itemBarcode.Length == 18 && (itemBarcode.StartsWith(ELEScalageStart) || itemBarcode.StartsWith(ELENumStart)))
                        {
                            // With barcode checking on, a barcode that fails Utils.BarcodeCheckout
                            // keeps the row's org_prc, and one that passes takes the item's sale
                            // price.
                            if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)//校验码
                            {
                                if (!Utils.BarcodeCheckout(itemBarcode))
                                {
                                    detailMdl.org_prc = uitem.org_prc;
                                }
                                else
                                {
                                    detailMdl.org_prc = item.sale_prc;
                                }
                            }
                            else
                            {
                                detailMdl.org_prc = item.sale_prc;
                            }
                        }
                        else
                        {
                            detailMdl.org_prc = uitem.org_prc;
                        }
                    }
                    else
                    {
                        detailMdl.org_prc = uitem.org_prc;//大包装折扣前的价格
                    }
                    #endregion
                    //预定接回
                    if (uitem.itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                    {
                        detailMdl.org_prc = uitem.org_prc;
                    }
                    // For item_flag "03" the original amount uses the row's org_prc; every other
                    // row uses Price. For example, qty 3 × Price 30.00 gives 90.00.
                    if (uitem.itemInfo.item_flag == "03")
                    {
                        detailMdl.org_amt = uitem.item_qty * uitem.org_prc;//大包装折扣前的金额
                    }
                    else
                    {
                        detailMdl.org_amt = uitem.item_qty * Price;//大包装折扣前的金额
                    }
                    detailMdl.real_prc = uitem.sale_prc;//当前商品真实价(打折后) 商品基础价格(非量贩价格)
                    detailMdl.add_amt = uitem.add_amt;

                    // When either setting is "1" the salesperson comes from the row; otherwise the
                    // form-wide saleMan is used for every row.
                    if (isOpenOtherCuxiao == "1" || IsInitsaleman == "1")
                    {
                        detailMdl.sale_man = uitem.SaleMan;
                    }
                    else
                    {
                        detailMdl.sale_man = saleMan;
                    }
                    // Both amounts are rounded to two decimals by formatting them with "F2" and
                    // parsing the text back.
                    detailMdl.org_amt = Utils.ToDecimal((detailMdl.org_amt.Value).ToString("F2"));
                    detailMdl.real_amt = Utils.ToDecimal((detailMdl.real_amt.Value).ToString("F2"));
                    detailMdl.sell_way = GetSell_way(uitem.sale_prc);
                    // In the 量贩商品 mode the detail is filed under ydSheetNo instead of the current
                    // sheetNo.
                    detailMdl.sheet_no = sellWay == SellWay.量贩商品 ? ydSheetNo : sheetNo;
                    detailMdl.sheet_sort = Utils.ToIntEx(uitem.Order);
                    detailMdl.softid = Utils.ToStringEx(SysPara.softid, false);
                    detailMdl.spec_type = uitem.SpecType;
                    detailMdl.spec_sheet = uitem.SpecSheet;
                    detailMdl.power_id = uitem.power_id;
                    unitType = uitem.unit_type;
                    // Only unit types "A" and "B" set unit_no and unit_pack; any other unit type
                    // leaves them at their defaults.
                    if (unitType == "A")
                    {
                        detailMdl.unit_no = item.unit_no;
                        detailMdl.unit_pack = intBJTRadio;
                    }
                    else if (unitType == "B")
                    {
                        detailMdl.unit_no = item.maxunit_no;
                        detailMdl.unit_pack = item.unit_factor;
                    }
                    detailMdl.item_flag = item.item_flag;
                    detailMdl.unit_type = unitType;
                    decimal integralvalue = 0;
                    #endregion
                    bool ItemDefined = IsSpecIntegral(uitem.SpecType, _itemIntegral);

                    // Points are computed only for a member whose is_integral is "1"; otherwise
                    // integralvalue stays 0.
                    if (vipInfo != null && vipInfo.is_integral == "1")
                    {
                        var integralRate = item.integral_rate;//integral_rate小于0代表无积分
                        bool canIntegral = uitem.is_integral == "1" && ItemDefined;
                        // An integral_rate of exactly -1 hands the calculation to
                        // BizVipInfo.GetVipIntegral. Other negative rates and a rate of 0 give no
                        // points.
                        if (integralRate == -1)
                        {
                            if (canIntegral)
                            {
                                integralvalue = BizVipInfo.GetVipIntegral(item, vipInfo, uitem.sale_amt);
                                string strLog = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", uitem.itemInfo.item_subno, integralvalue, uitem.itemInfo.item_name);
                                loglist.Add(new pos_log() { oper_type = Utils.ToStringEx((int)Pub.OperType.积分编辑, false), item_id = uitem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = strLog });
                            }
                        }
                        else if (integralRate > 0 && canIntegral)
                        {
                            //积分 = 商品总金额/商品的积分率
                            if (integralRate > 0 && integralRate < 1)
                            {
                                bi_item _item = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id, false));
                                if (_item != null)
                                    integralRate = _item.integral_rate;
                                Log.WriteLog(typeof(FrmMain), "积分率为小数," + integralRate.ToString());
                            }
                            // Points are the row amount divided by the rate, rounded to two places
                            // and made non-negative. For example, 45.00 / 10 gives 4.5; if the
                            // re-read rate is 0 or less, the result is 0.
                            integralvalue = integralRate <= 0 ? 0 : UtilityHandler.ToDecimalRound(uitem.sale_amt / integralRate, 2).Value;
                            integralvalue = Math.Abs(integralRate <= 0 ? 0 : integralvalue);
                            string strLog = string.Format("商品名称：{2},商品货号：{0}，积分：{1}", uitem.itemInfo.item_subno, integralvalue, uitem.itemInfo.item_name);
                            loglist.Add(new pos_log() { oper_type = Utils.ToStringEx((int)Pub.OperType.积分编辑, false), item_id = uitem.itemInfo.item_id, sheet_no = sheetNo, oper_txt = strLog });
                        }
                    }
                    // The sign of the points follows the sell mode, so returns always record
                    // negative points.
                    detailMdl.vip_integral = sellWay == SellWay.退货或更换
                        ? -Math.Abs(integralvalue)
                        : Math.Abs(integralvalue);
                    // The memo starts as the row's item_demo, or the form-wide strReMark when that
                    // is empty. isDPRemard marks rows whose memo came from the row itself.
                    detailMdl.sale_memo = string.IsNullOrEmpty(uitem.item_demo) ? strReMark : uitem.item_demo;//备注  如果折扣备注为空则取整单备注
                    if (!string.IsNullOrEmpty(uitem.item_demo))
                    {
                        detailMdl.isDPRemard = true;
                    }
                    detailMdl.is_print = item.print_flag;
                    detailMdl.item_flag = item.item_flag;
                    detailMdl.oper_date = DateTimeEx.GetNowLongDate;//操作时间
                    detailMdl.pack_no = item.master_id;
                    detailMdl.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                    detailMdl.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);//供应商
                    detailMdl.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(uitem.round_amt, 2));
                    detailMdl.item_size = item.item_size;
                    if (uitem.zkm != null)
                    {
                        detailMdl.zk_barcode = uitem.zkm.zk_barcode;
                    }
                    // For itemcs rows org_amt is replaced by the single-unit Price, overriding the
                    // quantity-based amount computed above.
                    if (item.itemcs_flag == "1")//2020-01-08
                    {
                        detailMdl.is_itemcs = "2";
                        detailMdl.pack_no = item.master_id;
                        detailMdl.org_amt = Price;//大包装折扣前的金额
                    }
                    if (SysPara.Trade == PosTrade.StoreShoes)
                    {
                        detailMdl.color_id = Utils.ToIntEx(uitem.colorId);
                        detailMdl.cm_id = Utils.ToIntEx(uitem.cmId);
                        detailMdl.color_name = uitem.colorName;
                        detailMdl.cm_name = uitem.cmName;
                    }
                    // The memo is built in stages: base memo, then the "金额修改" marker when the row
                    // total was edited, then the row's sale_memo after a "|" separator. For
                    // example, "A" plus sale_memo "B" gives "A|B".
                    if (uitem.IsChangeTotalPrice)
                    {
                        detailMdl.sale_memo = detailMdl.sale_memo + "金额修改";
                    }
                    var demo = string.IsNullOrEmpty(uitem.sale_memo) ? "" : uitem.sale_memo.Trim();

                    if (demo != "")
                    {
                        if (Utils.ToStringEx(detailMdl.sale_memo, true) == "")
                        {
                            detailMdl.sale_memo = demo;
                        }
                        else
                        {
                            detailMdl.sale_memo = detailMdl.sale_memo + "|" + demo;
                        }
                    }

                    detailMdl.vip_name = string.IsNullOrEmpty(lblVipName.Text) ? "" : lblVipName.Text;
                    detailMdl.oper_handle = "";

                    // oper_handle stays empty unless the row came from a weighed scan, in which
                    // case it holds a small JSON object with the scanWeight flag.
                    if (uitem.scanWeight)
                    {
                        detailMdl.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(uitem.scanWeight, false)));
                    }

                    // Each record is inserted at the front, so the returned list is in reverse
                    // order of the panel's control collection.
                    data.Insert(0, detailMdl);
                }
                BizLog.AddLogs(loglist);
            }
            catch (Exception ex)
            {
                // On an exception the records built so far are still returned, so callers can
                // receive a partial list.
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return data;
        }
        /// <summary>
        /// 判断明细是否允许安装特殊积分规则进行积分
        /// 执行规格的积分设置 0:所有商品 1:非特卖商品和特价商品 2:非特价商品 3:特价商品 4:设定指定商品
        /// </summary>
        /// <param name="spec_type"></param>
        /// <param name="vItemIntegral"></param>
        /// <returns></returns>
        private bool IsSpecIntegral(string spec_type, string vItemIntegral)
        {
            // A blank spec type, or setting "0", always allows points. Settings "1", "2" and "3"
            // exclude rows whose spec code is in one or both lists, and any other setting allows
            // all rows. For example, setting "2" with spec "31" returns true, while setting "1"
            // with "31" returns false.
            if (string.IsNullOrWhiteSpace(spec_type) || vItemIntegral == "0")
                return true;
            string[] specArr_1 = new string[] { "00", "01", "10", "11", "40", "50" };//对特价数组
            string[] specArr_2 = new string[] { "30", "31" };//对特卖数组
            if (vItemIntegral == "1" && (specArr_1.Contains(spec_type) || specArr_2.Contains(spec_type)))
            {
                return false;
            }
            else if (vItemIntegral == "2" && specArr_1.Contains(spec_type))
            {
                return false;
            }
            else if (vItemIntegral == "3" && specArr_2.Contains(spec_type))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="salePrice">销售价</param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // Every mode other than the two below yields "A".
            string sell_way = "A";
            switch (sellWay)
            {
                case SellWay.定制调货:
                    // In the 定制调货 mode a zero price yields "C", so free items in that mode are
                    // told apart from paid ones.
                    if (salePrice == 0)
                        sell_way = "C";
                    else
                        sell_way = "A";
                    break;
                // Returns always yield "B", whatever the price.
                case SellWay.退货或更换:
                    sell_way = "B";
                    break;
                default:
                    break;
            }
            return sell_way;
        }
        /// <summary>
        /// 是否正在销售
        /// </summary>
        /// <returns></returns>
        private bool isSale()
        {

            // A sale counts as in progress whenever at least one UserItem row is in the panel,
            // even one with a zero amount.
            bool isSale = pnlSaleDetail.Controls.OfType<UserItem>().Any();
            return isSale;
        }
        /// <summary>
        /// 点击软键盘
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // The keyboard is bound to the barcode box and shown without blocking, so scanning and
            // typing can carry on while it is open.
            FrmNumKeyBoard frmNumKeyBoard = new FrmNumKeyBoard(txtBarcode);
            frmNumKeyBoard.StartPosition = FormStartPosition.Manual;
            frmNumKeyBoard.Show();
        }
        /// <summary>
        /// 点击更多按键
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            try
            {
                // NFC clearing and listening are turned off before the menu opens; this method
                // leaves isListen false.
                isClearNfc = false;
                ChildrenFrm frmName = ChildrenFrm.None;
                using (FrmNewNewMore frmMore = new FrmNewNewMore())
                {
                    isListen = false;
                    frmMore.TopMost = true;
                    frmMore.StartPosition = FormStartPosition.CenterScreen;
                    frmMore.IsActivateShop = IsActivateShop;
                    // The menu can ask to go online through Manualnet while it is open.
                    frmMore.ManualNetstate += Manualnet;
                    // Only an OK result opens a child form, chosen by the menu's childrenfrm;
                    // cancelling does nothing further.
                    if (frmMore.ShowDialog() == DialogResult.OK)
                    {
                        frmName = frmMore.childrenfrm;
                        ShowMoreFrm(frmName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in the message label and logged, and the menu dialog is already
                // disposed by the using block.
                UIHelper.SetText(lblMsg, this, ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        /// <summary>
        /// 手动联网会回调的
        /// </summary>
        /// <returns></returns>
        private bool Manualnet()
        {
            // Returns NetControl's result so the menu can tell whether the manual connect
            // succeeded.
            return NetControl();
        }
    }
}
