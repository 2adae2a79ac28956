/*
 * Builds the sale sheet from the rows on the detail panel and handles several actions on those
 * rows. GetSaleDetail walks every UserItemFood in pnlSaleDetail. It turns each main row into a
 * pos_detail with prices, units, points and taste surcharges, and gathers combo parts under their
 * main line. GetPays appends cash, change and free-amount rows to the form's shared pays list. The
 * taste window's result reaches the checked row through trlTaste_ResultTasteInfo, which resizes
 * rows, repaginates through SetNextButton or SetUpButton and then recomputes totals. Most methods
 * read form state shared across the partial class, such as sellWay, sheetNo, saleDate, vipInfo and
 * memo, so these must be set before a sheet is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CaiYang;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// 获取销售单商品类(暂停后获取)
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes, bool isKitchenPrint = false)
        {
            // number is the fixed pack size written for small-unit lines and is never changed, so
            // unit_pack is 1 for every unit type A line.
            int number = 1;
            List<pos_detail> sList = new List<pos_detail>();
            // The caller's list is replaced, not added to, so each call hands back only this
            // scan's tastes. Taste rows for main lines and for combo parts all go into this one
            // flat list, tied to their line by item_id and sheet_sort.
            tastes = new List<pos_detailtaste>();
            pos_detail sInfo = null;
            bi_item item = null;
            decimal ItemIntegral = 0m;
            decimal salePrice = 0.0m;//单价
            string sUnit_type = string.Empty;

            try
            {

                // Settings are read once per call, before the rows are walked. A value of "1" in
                // either of the next two input flags makes each line carry its own row's sale man,
                // and ItemIntegral selects the points mode used further down.
                string PosMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo", false);
                string PosMustInputToItem = BizSystem.GetValue("PosMustInputToItem", false);
                string PosMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo", false);

                // In the points modes, "1", "2" and "3" each list the special types whose rows are
                // kept from earning points; "0", or any value other than "1" to "3", leaves every
                // row eligible.
                string sIntegral = BizSystem.GetValue("ItemIntegral", false);
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    // isLock is reset to true for each control. It is cleared only when the row's
                    // spec type is in the list for the active points mode, and a cleared flag
                    // stops that row from earning points.
                    bool isLock = true;
                    if (control is UserItemFood)
                    {
                            item = new bi_item();
                            item = ((UserItemFood)control).itemInfo;
                            sInfo = new pos_detail();
                            // Only main rows become lines: a combo's primary row, or a plain item
                            // with no primary id. Combo parts fail this test and are gathered
                            // later as detailcss children of their primary.
                            if ((item.itemcs_flag == "1" && item.isPrimary) || (item.itemcs_flag == "0" && string.IsNullOrWhiteSpace(((UserItemFood)control).PrimaryId)))//组合主商品和非组合子件的商品添加到销售单
                            {
                                // On a refund the quantity is forced negative both on the line and
                                // on the row control itself. A later call therefore reads an
                                // already negative quantity, and org_amt below, which reads the
                                // control's quantity, comes out negative too.
                                if (sellWay == SellWay.退单)
                                {
                                    sInfo.sub_qty = (-Math.Abs(((UserItemFood)control).item_qty));//数量
                                    ((UserItemFood)control).item_qty = (-Math.Abs(((UserItemFood)control).item_qty));//数量
                                    // real_amt on a refund is the negation of the row's sale_amt.
                                    sInfo.real_amt = (-((UserItemFood)control).sale_amt);//实售金额
                                }
                                else
                                {
                                    sInfo.sub_qty = ((UserItemFood)control).item_qty;//数量
                                    sInfo.real_amt = ((UserItemFood)control).sale_amt;//实售金额
                                }
                                
                                sInfo.item_flag = item.item_flag;
                                sInfo.input_bar = item.item_barcode;
                                sInfo.item_id = item.item_id;
                                string tmpName, tmpFlag;
                                // For the sale sheet the item name is kept and the temporary flag
                                // and name are stored beside it. For kitchen tickets the temporary
                                // name replaces the item name, but only when the flag is "1" and
                                // the name is not empty.
                                if (!isKitchenPrint)
                                {
                                    sInfo.item_name = item.item_name;//商品名称
                                    sInfo.tmpitem_flag = ((UserItemFood)control).tmpitem_flag;//临时菜名
                                    sInfo.tmpitem_name = ((UserItemFood)control).tmpitem_name;//临时菜名
                                }
                                else {
                                    tmpFlag = ((UserItemFood)control).tmpitem_flag;
                                    tmpName = ((UserItemFood)control).tmpitem_name;
                                    if (!string.IsNullOrEmpty(tmpName) && tmpFlag == "1")
                                        sInfo.item_name = tmpName;//临时菜名
                                    else
                                        sInfo.item_name = item.item_name;//商品名称
                                }
                                sInfo.item_subno = item.item_subno;//商品简码
                                // Margin is written as zero here for every line.
                                sInfo.ml_amt = (decimal?)0m;//毛利额
                                sInfo.cls_no = item.cls_no;//类别编码
                                sInfo.is_print = item.print_flag;
                                //取价格
                                if (((UserItemFood)control).unit_type == "A")
                                {
                                    salePrice = item.sale_prc;
                                    sInfo.vip_prc = item.vip_prc;
                                }
                                else
                                {
                                    // Any unit type other than A is priced as the big unit. That
                                    // is big_saleprc when it is positive, otherwise the small
                                    // price times unit_factor. Example: sale_prc 5 and unit_factor
                                    // 12 with big_saleprc 0 give 60, while big_saleprc 55 gives
                                    // 55.
                                    salePrice = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                                    sInfo.vip_prc = item.big_vipprc;
                                }
                                // org_prc is the list price from the item record and real_prc is
                                // the price on the row, so a discounted row keeps both. org_amt
                                // multiplies the row's quantity, already negative on refunds, by
                                // the list price: 2 at 60 gives 120, or -120 on a refund.
                                sInfo.org_prc = salePrice;//原价
                                sInfo.org_amt = (((UserItemFood)control).item_qty) * salePrice;//原价金额
                                sInfo.real_prc = ((UserItemFood)control).sale_prc;//实售单价
                                // With either input flag set, each line keeps the sale man chosen
                                // on its row; otherwise every line gets the form's single sale
                                // man.
                                if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
                                {
                                    sInfo.sale_man = ((UserItemFood)control).SaleMan;//销售人员
                                }
                                else
                                {
                                    sInfo.sale_man = this.saleMan;//销售人员
                                }
                                // sell_way comes from the row's selling price together with the
                                // form's current sale mode; a zero-priced row on a sale becomes
                                // "C".
                                sInfo.sell_way = GetSell_way(((UserItemFood)control).sale_prc);//销售方式
                                sInfo.sheet_no = this.sheetNo;//单据号
                                // sheet_sort is the row's Order. Taste rows and combo part rows
                                // reuse the main row's Order, so they can be matched back to this
                                // line.
                                sInfo.sheet_sort = Utils.ToIntEx(((UserItemFood)control).Order);//序号    
                                sInfo.softid = Utils.ToStringEx(SysPara.softid);//软件ID
                                sInfo.spec_type = ((UserItemFood)control).SpecType;//特殊关系
                                sInfo.spec_sheet = ((UserItemFood)control).SpecSheet;//特殊关系单号
                                sInfo.power_id = this.AuthOperId;//操作员
                                sInfo.is_itemcs = item.itemcs_flag;//组合商品标志
                                sInfo.is_print = item.print_flag;
                                sInfo.item_size = item.item_size;
                                sUnit_type = ((UserItemFood)control).unit_type;//单位类型
                                // Only unit types A and B set unit_no and unit_pack. Any other
                                // type leaves both at their defaults, even though the price above
                                // took the big-unit path.
                                if (sUnit_type == "A")//小单位
                                {
                                    sInfo.unit_no = item.unit_no;//计量单位
                                    sInfo.unit_pack = (decimal)number;//小包装数量 
                                }
                                else if (sUnit_type == "B")//大单位
                                {
                                    sInfo.unit_no = item.maxunit_no;//计量单位
                                    sInfo.unit_pack = item.unit_factor;//小包装数量 
                                }
                                sInfo.unit_type = sUnit_type;//单位类型
                                // ItemIntegral is reset for each row, so a row that earns nothing
                                // never carries the previous row's points.
                                ItemIntegral = 0m;
                                string specType = ((UserItemFood)control).SpecType;
                                // A blank spec type skips the check and stays eligible. Example:
                                // in mode "2", a row of spec type "10" is cleared and earns
                                // nothing, while spec type "30" keeps the flag and can still earn
                                // points.
                                if (!string.IsNullOrWhiteSpace(specType) && sIntegral != "0")//是否参与积分
                                {
                                    if (sIntegral == "1") //积分模式1
                                    {
                                        if (specType == "00" || specType == "30" || specType == "31" || specType == "10" || specType == "40" || specType == "50") isLock = false;
                                    }
                                    else if (sIntegral == "2") //积分模式2
                                    {
                                        if (specType == "00" || specType == "10" || specType == "40" || specType == "50") isLock = false;

                                    }
                                    else if (sIntegral == "3")//积分模式3
                                    {
                                        if (specType == "30" || specType == "31") isLock = false;
                                    }
                                }

                                // Points are computed only for a member whose card accrues points.
                                // Without such a member, ItemIntegral stays zero and the line's
                                // vip_integral is zero.
                                if (vipInfo != null && vipInfo.is_integral == "1")
                                {
                                    // An integral_rate of -1 hands the calculation to the member
                                    // card rule, and a positive rate divides the amount by the
                                    // item's own rate. Zero or any other negative rate earns
                                    // nothing.
                                    decimal integralRate = item.integral_rate;
                                    bool isIntegral = (((UserItemFood)control)).is_integral;
                                    // The row earns points only if its own is_integral flag is set
                                    // and the spec-type check above left isLock true.
                                    if (isIntegral)
                                        isIntegral = isLock;
                                    if (integralRate == -1)//等于-1时,按会员卡积分率规则积分
                                    {
                                        if (isIntegral)  //符合按照规则积分条件计算积分
                                        {
                                            // GetVipIntegral works from the row's sale_amt, and a
                                            // result of -1 from it is turned into zero points.
                                            ItemIntegral = BizVipInfo.GetVipIntegral(item, vipInfo, ((UserItemFood)control).sale_amt);
                                            if (ItemIntegral == -1)
                                            {
                                                ItemIntegral = 0m;
                                                if (integralRate > 0)
                                                {
                                                    if (integralRate > 0 && integralRate < 1)
                                                    {
                                                        bi_item ITEM = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                                        if (ITEM != null)
                                                            integralRate = ITEM.integral_rate;
                                                        Log.WriteLog(typeof(FrmMainMilkTea), "积分率为小数," + integralRate.ToString());
                                                    }
                                                    ItemIntegral = MILELOR.Utility.UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / integralRate, 2).Value;
                                                    ItemIntegral = Math.Abs(integralRate <= 0 ? 0m : ItemIntegral);
                                                    string log = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, ItemIntegral);
                                                    BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.消费积分), oper_txt = log });
                                                }
                                            }
                                        }
                                    }
                                    else if (integralRate > 0)//按素材积分率
                                    {
                                        if (isIntegral)
                                        {
                                            // A rate between 0 and 1 is read again from the item
                                            // store, and the stored value replaces it. The rate
                                            // actually used is written to the log.
                                            if (integralRate > 0 && integralRate < 1)
                                            {
                                                bi_item ITEM = bizItemInfo.GetItemInfo(Utils.ToStringEx(item.item_id));
                                                if (ITEM != null)
                                                    integralRate = ITEM.integral_rate;
                                                Log.WriteLog(typeof(FrmMainMilkTea), "积分率为小数," + integralRate.ToString());
                                            }

                                            ItemIntegral = MILELOR.Utility.UtilityHandler.ToDecimalRound(((UserItemFood)control).sale_prc * ((UserItemFood)control).item_qty / integralRate, 2).Value;
                                            ItemIntegral = Math.Abs(integralRate <= 0 ? 0m : ItemIntegral);
                                            string log = string.Format("商品ID：{0}，积分：{1}", ((UserItemFood)control).itemInfo.item_id, ItemIntegral);
                                            // Each computed value is logged as a
                                            // consumption-points operation together with the item
                                            // id.
                                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)OperType.消费积分), oper_txt = log });
                                        }
                                    }
                                }
                                // The final sign follows the sale mode alone: negative on refunds,
                                // positive otherwise, whatever sign the calculation produced.
                                sInfo.vip_integral = (sellWay == SellWay.退单) ? -Math.Abs(ItemIntegral) : Math.Abs(ItemIntegral);//vip积分
                                // memo is form-wide, so every line of the sheet gets the same
                                // text, with trailing semicolons removed.
                                sInfo.sale_memo = memo.TrimEnd(';');//备注  
                                sInfo.oper_date = this.saleDate;
                                sInfo.brand_no = item.brand_no;
                                // Brand and supplier lookups run once per line, keyed by the soft
                                // id and the item's brand and supplier numbers.
                                sInfo.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                                sInfo.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);

                                // A taste surcharge is its add_range, multiplied by the row's
                                // quantity when qty_dou is "1". Example: add_range 2 with quantity
                                // 3 gives 6 per row, or 2 without qty_dou, and -6 on a refund.
                                if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)//口味做法
                                {
                                    foreach (var taste in ((UserItemFood)control).tasteInfos)
                                    {
                                        decimal tasteRange = Math.Abs(taste.add_range);
                                        if (taste.qty_dou == "1")
                                            tasteRange = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                        tastes.Add(new pos_detailtaste()
                                        {
                                            add_range = sellWay == SellWay.退单 ? -Math.Abs(tasteRange) : tasteRange,
                                            item_id = item.item_id,
                                            sheet_no = this.sheetNo,
                                            sheet_sort = ((UserItemFood)control).Order,
                                            softid = SysPara.softid,
                                            taste_no = taste.taste_no,
                                            taste_name = taste.taste_name,
                                            taste_type = taste.taste_type
                                        });
                                    }
                                }
                                //套餐商品的子件
                                if (((UserItemFood)control).itemInfo.isPrimary)
                                {
                                    // The primary row and its parts share one PrimaryId, so a
                                    // second pass over all controls collects every non-primary row
                                    // carrying the same id. item is reassigned to each part, so
                                    // part fields and part taste rows carry the part's item id,
                                    // while the main line's fields were already filled in.
                                    string primaryId = ((UserItemFood)control).PrimaryId;
                                    sInfo.detailcss = new List<pos_detailcs>();
                                    foreach (Control control1 in pnlSaleDetail.Controls)
                                    {
                                        if (control1 is UserItemFood)
                                        {
                                            if (!((UserItemFood)control1).itemInfo.isPrimary)
                                            {

                                                if (((UserItemFood)control1).PrimaryId == primaryId)
                                                {
                                                    item = ((UserItemFood)control1).itemInfo;
                                                    pos_detailcs cInfo = new pos_detailcs();
                                                    cInfo.child_id = item.item_id;
                                                    // Part cost is written as zero, and cs_qty is the
                                                    // part row's quantity as the row holds it.
                                                    cInfo.cost_prc = 0m;
                                                    cInfo.cs_qty = ((UserItemFood)control1).item_qty;
                                                    cInfo.sheet_no = this.sheetNo;
                                                    // Parts take the main row's Order, not their own, so
                                                    // they sort with their line.
                                                    cInfo.sheet_sort = ((UserItemFood)control).Order;
                                                    cInfo.softid = SysPara.softid;
                                                    cInfo.item_name = item.item_name;
                                                    cInfo.item_subno = item.item_subno;
                                                    cInfo.chg_id = item.child_id;
                                                    cInfo.input_bar = item.item_barcode;
                                                    // Only a part marked add_pri "1" carries its selling
                                                    // price as a surcharge, negative on refunds. Other
                                                    // parts leave add_range at its default.
                                                    if (((UserItemFood)control1).itemInfo.add_pri == "1")
                                                    {
                                                        cInfo.add_range = sellWay == SellWay.退单 ? -Math.Abs(((UserItemFood)control1).itemInfo.sale_prc) : ((UserItemFood)control1).itemInfo.sale_prc;
                                                    }
                                                    if (((UserItemFood)control1).tasteInfos != null && ((UserItemFood)control1).tasteInfos.Count > 0)//口味做法
                                                    {
                                                        foreach (var taste in ((UserItemFood)control1).tasteInfos)
                                                        {
                                                            // For parts, the surcharge is multiplied by the main
                                                            // item's quantity, not the part's. The part's taste
                                                            // object keeps its own range.
                                                            decimal child_range;
                                                            if (taste.qty_dou == "1")
                                                                child_range = Math.Abs(((UserItemFood)control).item_qty * taste.add_range);
                                                            else
                                                                child_range = Math.Abs(taste.add_range);//口味加价
                                                            tastes.Add(new pos_detailtaste()
                                                            {
                                                                add_range = sellWay == SellWay.退单 ? -Math.Abs(child_range) : child_range,
                                                                item_id = item.item_id,
                                                                sheet_no = this.sheetNo,
                                                                sheet_sort = ((UserItemFood)control).Order,
                                                                softid = SysPara.softid,
                                                                taste_no = taste.taste_no,
                                                                taste_name = taste.taste_name,
                                                                taste_type = taste.taste_type
                                                            });
                                                        }
                                                    }
                                                    // Parts are inserted at the front, so detailcss
                                                    // lists them in reverse of their panel order.
                                                    sInfo.detailcss.Insert(0, cInfo);//增加子商品至主商品集合                           
                                                }
                                            }
                                        }
                                    }

                                }
                                // Lines are also inserted at the front. A panel holding rows R1,
                                // R2, R3 in Controls order therefore returns R3, R2, R1.
                                sList.Insert(0, sInfo);//商品详细插入到销售单
                            }
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception ends the scan; it is logged and passed on to the caller.
                Log.WriteLog(typeof(FrmMainMilkTea), er);
                throw;
            }
            // An empty panel, or one holding only combo parts, returns an empty list.
            return sList;
        }
        #region GetPays 获得付款方式列表
        /// <summary>
        /// Rows are added to the form's existing pays list rather than a new one, so rows already
        /// in it stay and a second call appends again; that same list is returned.
        /// </summary>
        private List<pos_pay> GetPays()
        {
            try
            {
                //解决：录入超出优惠额度的积分？要求收2元的现金情况下，漏记2元付款记录
                if ((dPaidTotal > 0 && sellWay == SellWay.开单) || (dPaidTotal < 0 && sellWay == SellWay.退单))//现金
                {
                    // A zero-amount cash row is added when the paid total has the sign of the sale
                    // mode: positive on a sale, negative on a refund. sheet_sort takes the next
                    // number after the rows present, 3 when two are already there.
                    pays.Add(new pos_pay
                    {
                        card_no = string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = 0m,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "01",//付款类型
                        pay_way = "100", //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = string.Empty,//流水号                           
                    });

                }
                // A change row is added whenever the change label parses above zero; a non-numeric
                // label adds none.
                if (Utils.ToDecimal(lblChange.Text) > 0)
                {// 找零 
                    decimal refund = 0m;
                    string pay_way = "100";
                    string isWxChange = BizSystem.GetValue("IsWxChange", false);
                    // Change through the pay service is offered only when IsWxChange is "1" and
                    // the change lies strictly between 0 and 100. A change of 100 or more never
                    // asks.
                    if (isWxChange == "1" && Utils.ToDecimal(lblChange.Text) > 0 && Utils.ToDecimal(lblChange.Text) < 100) // '找零使用微信支付宝
                    {
                        DialogResult rlt = MessageBoxEx.Show("确定使用微信找零吗?", MessageBoxButtons.YesNo);
                        if (rlt == DialogResult.Yes)
                        {
                            CYPayConfig config = new CYPayConfig();
                            // uid and orderNo are fresh GUIDs with the dashes removed and
                            // lowercased, giving 32 hex characters, and they are new on every
                            // attempt.
                            config.uid = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.amount = Utils.ToDecimal(lblChange.Text);
                            config.orderNo = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.payType = CYPayType.微信;
                            CYPayApi PayApi = new CYPayApi(config);
                            MILELOR.Cloud.POS.Pay.PayResult result = PayApi.GetPayResult(config);
                            // After a successful result, the row's pay_way becomes 501 and the
                            // returned QR code is kept in img. Answering No, or a failed result,
                            // leaves pay_way at "100".
                            if (result.status == true)
                            {
                                pay_way = "501";
                                this.img = result.QRCode;
                            }
                        }

                    }

                    // The change row has pay_type "00", and its card and trade numbers carry the
                    // member number when a member is present.
                    pays.Add(new pos_pay()
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = refund,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "00",//付款类型
                        pay_way = pay_way, //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//流水号                           
                    });

                }
                // A positive free amount is recorded as its own row with pay_type "02" and the
                // full FreeAmt as its amount.
                if (FreeAmt > 0)
                {
                    pays.Add(new pos_pay
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//卡号
                        oper_date = this.saleDate,//日期
                        pay_amt = FreeAmt,//付款金额
                        pay_memo = string.Empty,//备注
                        pay_type = "02",//付款类型
                        pay_way = "100", //付款方式
                        sheet_no = this.sheetNo,//单据号
                        sheet_sort = pays.Count + 1,//序号
                        softid = Utils.ToStringEx(SysPara.softid),//软件ID
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty,//流水号                           
                    });

                }
            }
            catch (Exception er)
            {
                // Errors are logged and not rethrown. Rows added before the failure stay in the
                // list, which is still returned.
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
            return pays;
        }

        #endregion
        /// <summary>
        /// 获取销售方式
        /// </summary>
        /// <param name="salePrice"></param>
        /// <returns></returns>
        private string GetSell_way(decimal salePrice)
        {
            // The local sellWay hides the static form field, so the switch reads
            // FrmMainMilkTea.sellWay explicitly. A sale gives "C" for a zero price and "A"
            // otherwise, a refund gives "B" at any price, and any other mode keeps "A".
            string sellWay = "A";
            switch (FrmMainMilkTea.sellWay)
            {
                case SellWay.开单:
                    if (salePrice == 0)
                        sellWay = "C";
                    else
                        sellWay = "A";
                    break;
                case SellWay.退单:
                    sellWay = "B";
                    break;
                default:
                    break;
            }
            return sellWay;
        }
        private void pnlAccounts_Paint(object sender, PaintEventArgs e)
        {
            // The text is drawn in red at the fixed point (100,150), inside a 4-pixel red frame
            // sized from MeasureString, so the frame follows the measured size of the text in that
            // font.
            string rectText = "已经结账";
            Graphics g = e.Graphics;
            Font font = new Font("微软雅黑", 16);
            SizeF sizef = g.MeasureString(rectText, font);
            Rectangle rect = new Rectangle(100, 150, Utils.ToIntEx(sizef.Width), Utils.ToIntEx(sizef.Height));
            Pen pen = new Pen(Color.Red, 4.0f);
            g.DrawRectangle(pen, rect);
            g.DrawString(rectText, font, Brushes.Red, new PointF(100, 150));
        }
        private void txtPay_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 加载菜品类别
        /// </summary>
        private void LoadItemCls()
        {
            // itemClsNo stays empty when no category button is checked, and the item query then
            // goes out with an empty category.
            string itemClsNo = string.Empty;
            try
            {
                // The first checked big-category button loads its sub-categories into pnlItemCls2
                // at page 1, and the break ignores any later checked buttons.
                foreach (Control control in pnlItemBigCls.Controls)
                {
                    if (control is BtnState)
                    {
                        if (((BtnState)control).Checked)
                        {
                            itemClsNo = Utils.ToStringEx(control.Tag);
                            itemCls.BindSubItemCls(pnlItemCls2, new bi_clsparam() { parentNo = Utils.ToStringEx(control.Tag), pageIndex = 1 });
                            break;
                        }
                    }
                }

                // A checked sub-category button, when present, replaces the big category, so the
                // narrower choice decides which items show.
                foreach (Control control in pnlItemCls2.Controls)
                {
                    if (control is BtnState)
                    {
                        if (((BtnState)control).Checked)
                        {
                            itemClsNo = Utils.ToStringEx(control.Tag);
                            break;
                        }
                    }
                }
                // itemParam is kept in a form field together with the current indexPage, and the
                // item grid is bound from it.
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    itemCls = itemClsNo
                };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0m);//显示商品
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }
        /// <summary>
        /// 口味做法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTaste_Click(object sender, EventArgs e)
        {
            bool flag = false;
            try
            {
                // The whole panel is scanned, and any checked row is enough to open the taste
                // window.
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            flag = true;
                        }
                    }

                }
                if (flag)
                    this.ShowFrom(ShowWindow.MainToTaste, null, null);
                else
                    MessageBoxEx.Show(this, "选择菜品之后才可以添加口味做法！", "", false);
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }
        /// <summary>
        /// 口味做法窗口返回口味做法
        /// </summary>
        /// <param name="tasteInfos"></param>
        public void trlTaste_ResultTasteInfo(List<bi_taste> tasteInfos)
        {
            try
            {
                // addOrDel compares the checked row's taste count before and after. It is 1 when
                // the row had none or fewer, -1 when it had more, and 0 for the same count, which
                // skips repagination. Example: 2 tastes replaced by 3 gives 1.
                int addOrDel=0;

                // The form field and the checked row are both given the same list instance.
                this.tasteInfos = tasteInfos;
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            if (((UserItemFood)control).tasteInfos == null)
                                addOrDel = 1;
                            else if(((UserItemFood)control).tasteInfos.Count < tasteInfos.Count)
                                addOrDel = 1;
                            else if (((UserItemFood)control).tasteInfos.Count > tasteInfos.Count)
                                addOrDel = -1;
                            ((UserItemFood)control).tasteInfos = tasteInfos;
                            // Only the first checked row receives the tastes.
                            break;
                        }
                    }
                    
                }

                // A growing row goes through SetNextButton, which moves to the next page on
                // overflow, and a shrinking row goes through SetUpButton, which moves back.
                if (addOrDel==-1)
                    SetUpButton();
                else if(addOrDel==1)
                    SetNextButton();

                // Totals are recomputed in every case, since taste surcharges may have changed.
                StatisTotal();
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
        }
        private void SetNextButton()
        {
            // Row heights are set here as well as summed. A row with tastes is reset to 60 and
            // grows by 20 per taste, so 3 tastes make 120. An empty taste list gives 60, and a row
            // whose list is null keeps its current height. Rows of 120 and 60 sum to 180.
            int height = 0;
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                {
                    if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)
                    {
                        control.Height = 60;
                        height += (control.Height + ((UserItemFood)control).tasteInfos.Count * 20);
                        control.Height += ((UserItemFood)control).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count == 0)
                    {
                        control.Height = 60;
                        height += control.Height;
                    }
                    else
                    {
                        height += control.Height;
                    }


                }
            }

            // The height is compared against the panel less the pager. When it overflows, the
            // pager is shown and the detail panel ends above it, then the view moves to the next
            // page. The panel's full height reaches down to the pager; it is set from that on
            // each call, so repeated calls do not keep reducing it.
            int fullHeight = pnlPage.Top - pnlSaleDetail.Top;
            if (height > fullHeight - pnlPage.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = fullHeight - pnlPage.Height;
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = fullHeight;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }

        }
        private void SetUpButton()
        {
            // Rows are measured and resized exactly as in SetNextButton.
            int height = 0;
            foreach (Control control in pnlSaleDetail.Controls)
            {
                if (control is UserItemFood)
                {
                    if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count > 0)
                    {
                        control.Height = 60;
                        height += (control.Height + ((UserItemFood)control).tasteInfos.Count * 20);
                        control.Height += ((UserItemFood)control).tasteInfos.Count * 20;
                    }
                    else if (((UserItemFood)control).tasteInfos != null && ((UserItemFood)control).tasteInfos.Count == 0)
                    {
                        control.Height = 60;
                        height += control.Height;
                    }
                    else
                    {
                        height += control.Height;
                    }


                }
            }

            // Overflow is judged against the panel's current height, which already depends on
            // whether the pager is showing. Both branches then set the height from pnlPage.Top, so
            // repeated calls do not keep shrinking it. On overflow the view moves back a page
            // instead of forward.
            if (height > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top - pnlPage.Height;
                itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = pnlPage.Top - pnlSaleDetail.Top;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }

        }

        /// <summary>
        /// 获取口味做法
        /// </summary>
        /// <returns></returns>
        public List<bi_taste> GetTaste()
        {
            // There is no break, so the last checked row wins, and its own list is returned, which
            // may be null. With no checked row the new empty list comes back.
            List<bi_taste> tastes = new List<bi_taste>();
            try
            {
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            tastes = ((UserItemFood)control).tasteInfos;
                        }
                    }

                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
            return tastes;
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <returns></returns>
        public int GetItem()
        {
            // The last checked row's item id is returned, or -1 when no row is checked or the scan
            // fails.
            int itemId = -1;
            try
            {
                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).Checked)
                        {
                            itemId = ((UserItemFood)control).itemInfo.item_id;
                        }
                    }

                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), er);
            }
            return itemId;
        }
        /// <summary>
        /// 组合加减料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetailcs_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.MainToDetailcs, null, null);
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Paging moves the detail panel's view through itemInfo without changing any row.
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }
        /// <summary>
        /// 换菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // The AO permission must pass before the change window opens. On refusal the method
            // returns here without opening anything.
            if (!AuthOper.Authorized("AO"))//权限
            {
                return;
            }
            else
                ShowFrom(ShowWindow.MainToChange, null, null);
        }
    }
}
