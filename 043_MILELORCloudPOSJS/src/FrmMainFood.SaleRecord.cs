/*
 * Builds the data for one sale from the order panel's line-item controls: item detail rows with
 * their taste add-ons and combo child rows, and the payment rows. GetSaleDetail walks
 * pnlSaleDetail once per call. Each plain item or combo primary becomes a pos_detail row, and each
 * primary's children are collected into its detailcss list. The form-level sellWay decides the
 * signs: in Back mode quantities, amounts, points and surcharges are stored as negatives. GetPays
 * adds cash, change and free-amount rows to the shared pays list, reading the change that
 * txtPay_TextChanged writes into lblChange and txtChange.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Tools;
using MILELOR.Pay;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        #region 事件处理

        #region 小票数据相关方法

        /// <summary>
        /// 获取商品明细
        /// </summary>
        private List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes, bool isKitchenPrint = false)
        {
            // Pack size for the base unit "A"; the larger unit "B" uses the item's unit_factor
            // instead.
            int unit = 1;   //计量单位
            List<pos_detail> details = new List<pos_detail>();
            // The caller's taste list is replaced with a new empty list, so tastes from an earlier
            // call never carry over.
            tastes = new List<pos_detailtaste>();
            pos_detail detail = null;  //单品
            bi_item item = null;
            // real holds the original unit price of the current line; tmp_amt holds that line's
            // points and is reset to 0 for each line before the points rules run.
            decimal real = 0, tmp_amt = 0;
            string saleUnit = string.Empty; //正、反单位
            // Any exception is logged and then passed on to the caller.
            try
            {
                string pos_saleno = BizSystem.GetValue("PosMustInputSaleNo");
                // When either of these settings is "1", each line keeps the salesperson chosen on
                // its own control; otherwise every line gets the form-level saleMan.
                string pos_assitents = BizSystem.GetValue("PosMustInputToItem");
                string pos_saleops = BizSystem.GetValue("PosMustInputItemNo");
                // ItemIntegral picks which SpecType codes earn no points; "0" or an empty SpecType
                // leaves every line eligible.
                string pos_isintegral = BizSystem.GetValue("ItemIntegral");
                foreach (Control ctrl in pnlSaleDetail.Controls)
                {
                    // Reset for each control, so a spec-type exclusion on one line does not carry
                    // into the next.
                    bool bln_integral = true;
                    //商品数据控件
                    if (ctrl is UserItemFood)
                    {
                        item = new bi_item();
                        // item is reassigned again inside the child loop below, so after that loop
                        // it refers to the last matched child, not this line's item.
                        item = (ctrl as UserItemFood).itemInfo;
                        #region 商品数据
                        // A row is built only for a combo primary (itemcs_flag "1" and isPrimary)
                        // or a plain item (itemcs_flag "0") with no PrimaryId; combo children are
                        // folded into their primary's detailcss instead.
                        detail = new pos_detail();
                        //组品主品时 子品不明细
                        if ((item.itemcs_flag == "1" && item.isPrimary) || (item.itemcs_flag == "0" && String.IsNullOrWhiteSpace((ctrl as UserItemFood).PrimaryId)))
                        {
                            // In Back mode the quantity and amount are forced negative whatever
                            // sign the control held, and the control's own item_qty is overwritten
                            // too. Later reads of item_qty on this line (org_amt, points, taste
                            // surcharges) therefore see the negative value.
                            if (sellWay == SellWay.Back)
                            {
                                //反销售状态时 库存为负数
                                detail.sub_qty = -Math.Abs((ctrl as UserItemFood).item_qty);
                                (ctrl as UserItemFood).item_qty = -Math.Abs((ctrl as UserItemFood).item_qty);

                                detail.real_amt = -Math.Abs((ctrl as UserItemFood).sale_amt);
                            }
                            else
                            {
                                detail.sub_qty = (ctrl as UserItemFood).item_qty;
                                detail.real_amt = (ctrl as UserItemFood).sale_amt;
                            }
                            detail.item_flag = item.item_flag;
                            detail.input_bar = item.item_barcode;
                            detail.item_id = item.item_id;

                            // For kitchen tickets a temporary name replaces the catalog name when
                            // tmpitem_flag is "1" and the name is not empty. Otherwise the catalog
                            // name is kept and the temporary fields are stored separately.
                            if (isKitchenPrint)
                            {
                                string tmpitem_flag = (ctrl as UserItemFood).tmpitem_flag;
                                string tmpname = (ctrl as UserItemFood).tmpitem_name;
                                if (!string.IsNullOrEmpty(tmpname) && tmpitem_flag == "1")
                                    detail.item_name = tmpname;
                                else
                                    detail.item_name = item.item_name;


                            }
                            else
                            {
                                detail.item_name = item.item_name;
                                detail.tmpitem_flag = (ctrl as UserItemFood).tmpitem_flag;
                                detail.tmpitem_name = (ctrl as UserItemFood).tmpitem_name;
                            }

                            detail.item_subno = item.item_subno;
                            detail.ml_amt = 0;
                            detail.cls_no = item.cls_no;
                            // Unit "A" uses the single-unit sale price. Any other unit uses
                            // big_saleprc, or falls back to sale_prc × unit_factor when
                            // big_saleprc is 0 or less. For example, sale_prc 5 and unit_factor 12
                            // with no big price give real = 60.
                            if ((ctrl as UserItemFood).unit_type == "A")
                            {
                                //原价
                                real = item.sale_prc;
                                detail.vip_prc = item.vip_prc;
                            }
                            else
                            {
                                //原价
                                real = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                                detail.vip_prc = item.big_vipprc;

                            }

                            //原价
                            detail.org_prc = real;
                            // Uses the line quantity, which is already negative in Back mode, so
                            // returning 2 at 10 gives org_amt = -2 × 10 = -20.
                            detail.org_amt = (ctrl as UserItemFood).item_qty * real;
                            //实际价
                            detail.real_prc = (ctrl as UserItemFood).sale_prc;

                            //设置导购员
                            if (pos_assitents == "1" || pos_saleops == "1")
                            {
                                // SaleMan set on the individual control.
                                detail.sale_man = (ctrl as UserItemFood).SaleMan;
                            }
                            else
                            {
                                detail.sale_man = saleMan;

                            }

                            // A zero-price line while selling is recorded as "C" (free); see
                            // GetSell_way.
                            detail.sell_way = GetSell_way((ctrl as UserItemFood).sale_prc);
                            detail.sheet_no = sheetNo;
                            // This Order value is reused as sheet_sort on this line's taste rows
                            // and child rows, and it is what ties them back to this detail.
                            detail.sheet_sort = (ctrl as UserItemFood).Order.ToIntEx();
                            detail.softid = SysPara.softid.ToStringEx();
                            detail.spec_type = (ctrl as UserItemFood).SpecType;
                            detail.spec_sheet = (ctrl as UserItemFood).SpecSheet;
                            detail.power_id = AuthOperId;
                            detail.is_itemcs = item.itemcs_flag;
                            detail.is_print = item.print_flag;
                            detail.item_size = (ctrl as UserItemFood).itemInfo.item_size;
                            saleUnit = (ctrl as UserItemFood).unit_type;
                            // "A" maps to the base unit with pack 1 and "B" to maxunit_no with
                            // unit_factor. Any other value leaves unit_no and unit_pack at their
                            // defaults.
                            if (saleUnit == "A")
                            {
                                detail.unit_no = item.unit_no;
                                detail.unit_pack = unit;//正包装
                            }
                            else if (saleUnit == "B")
                            {
                                detail.unit_no = item.maxunit_no;
                                detail.unit_pack = item.unit_factor;//反包装
                            }

                            detail.unit_type = saleUnit;

                            tmp_amt = 0;
                            string sspecType = (ctrl as UserItemFood).SpecType;
                            // ItemIntegral "1" excludes spec types 00, 30, 31, 10, 40 and 50; "2"
                            // excludes 00, 10, 40 and 50; "3" excludes only 30 and 31.
                            if (!string.IsNullOrWhiteSpace(sspecType) && pos_isintegral != "0")
                            {
                                if (pos_isintegral == "1")
                                {
                                    if (sspecType == "00" || sspecType == "30" || sspecType == "31" || sspecType == "10" || sspecType == "40" || sspecType == "50")
                                    {
                                        bln_integral = false;
                                    }
                                }
                                else if (pos_isintegral == "2")
                                {
                                    if (sspecType == "00" || sspecType == "10" || sspecType == "40" || sspecType == "50")
                                    {
                                        bln_integral = false;
                                    }
                                }
                                else if (pos_isintegral == "3")
                                {
                                    if (sspecType == "30" || sspecType == "31")
                                    {
                                        bln_integral = false;
                                    }

                                }
                            }

                            // Points are computed only when a member is attached and that member
                            // earns points; otherwise tmp_amt stays 0.
                            if (vipInfo != null && vipInfo.is_integral == "1")
                            {
                                //-1 VIP原额 1.0 积分率， 0 则不计积分
                                decimal bilRate = item.integral_rate;
                                bool integral = (ctrl as UserItemFood).is_integral;

                                // A line earns points only if its control allows it and the
                                // spec-type rule above did not exclude it.
                                if (integral) integral = bln_integral;

                                // A rate of -1 asks BizVipInfo for the points on the line's sale
                                // amount, and 0 earns nothing. A positive rate is handled in the
                                // else branch by dividing the line value by the rate.
                                if (bilRate == -1)
                                {
                                    //积分等于VIP余额
                                    if (integral)
                                    {
                                        tmp_amt = MILELOR.Cloud.POS.BLL.BizVipInfo.GetVipIntegral(item, vipInfo, (ctrl as UserItemFood).sale_amt);
                                        // A result of -1 from GetVipIntegral is recorded as 0
                                        // points.
                                        if (tmp_amt == -1)
                                        {
                                            tmp_amt = 0;
                                            if (bilRate > 0)
                                            {

                                                if (bilRate > 0 && bilRate < 1)
                                                {
                                                    MILELOR.Cloud.POS.Model.bi_item items = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                                    if (items != null)
                                                        bilRate = items.integral_rate;
                                                    Log.WriteLog(typeof(FrmMainFood), "积分率为小数," + bilRate.ToString());

                                                }
                                                tmp_amt = ((ctrl as UserItemFood).sale_prc * (ctrl as UserItemFood).item_qty / bilRate).ToDecimalRound(2).Value;
                                                tmp_amt = Math.Abs(bilRate <= 0 ? 0 : tmp_amt);
                                                string msg = string.Format("商品ID：{0}，积分：{1}", (ctrl as UserItemFood).itemInfo.item_id, tmp_amt);
                                                BizLog.AddLog(new pos_log { oper_type = ((int)LogType.VIPInfo).ToStringEx(), oper_txt = msg });
                                            }

                                        }

                                    }
                                }
                                else if (bilRate == 0)
                                {
                                    //不计积分
                                }
                                else
                                {
                                    // Positive rates convert the line value into points by
                                    // division.
                                    if (bilRate > 0)
                                    {
                                        if (integral)
                                        {

                                            // A rate between 0 and 1 is reloaded from the item
                                            // record through bizItemInfo, and the reloaded value
                                            // is logged before use.
                                            if (bilRate > 0 && bilRate < 1)
                                            {
                                                MILELOR.Cloud.POS.Model.bi_item items = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                                if (items != null)
                                                    bilRate = items.integral_rate;
                                                Log.WriteLog(typeof(FrmMainFood), "积分率为小数," + bilRate.ToString());

                                            }
                                            tmp_amt = ((ctrl as UserItemFood).sale_prc * (ctrl as UserItemFood).item_qty / bilRate).ToDecimalRound(2).Value;
                                            tmp_amt = Math.Abs(bilRate <= 0 ? 0 : tmp_amt);

                                            string msg = string.Format("商品ID：{0}，积分：{1}", (ctrl as UserItemFood).itemInfo.item_id, tmp_amt);
                                            // Each computed points amount is written to the
                                            // business log as a VIPInfo entry with the item id.
                                            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.VIPInfo).ToStringEx(), oper_txt = msg });
                                        }
                                    }
                                }
                            }
                            // The stored points carry the sale direction: negative for Back,
                            // positive otherwise.
                            detail.vip_integral = sellWay == SellWay.Back ? -Math.Abs(tmp_amt) : Math.Abs(tmp_amt);

                            //备注
                            detail.sale_memo = memo.TrimEnd(';');
                            //业务日期
                            detail.oper_date = saleDate;
                            //品牌
                            detail.brand_no = item.brand_no;
                            // Brand name and supplier name are both looked up by softid for every
                            // line, so a panel of n items makes 2n lookups.
                            detail.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                            //供应商
                            detail.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);
                            #endregion

                            #region 做法

                            if ((ctrl as UserItemFood).tasteInfos != null && (ctrl as UserItemFood).tasteInfos.Count > 0)
                            {
                                // A surcharge is either a fixed add_range or, when qty_dou is "1",
                                // add_range × the line quantity. For example, 2 × 3 gives 6,
                                // stored as -6 in Back mode.
                                foreach (bi_taste var in (ctrl as UserItemFood).tasteInfos)
                                {
                                    //加价
                                    decimal add_range = Math.Abs(var.add_range);
                                    //是否计量
                                    if (var.qty_dou == "1")
                                        add_range = Math.Abs((ctrl as UserItemFood).item_qty * var.add_range);

                                    // Taste rows go into the shared out list rather than onto the
                                    // detail, linked by item_id, sheet_no and sheet_sort.
                                    tastes.Add(new pos_detailtaste
                                    {
                                        //加价
                                        add_range = sellWay == SellWay.Back ? -Math.Abs(add_range) : add_range,
                                        //本味做法是否计量
                                        qty_dou = var.qty_dou,
                                        item_id = item.item_id,
                                        sheet_no = sheetNo,
                                        sheet_sort = (ctrl as UserItemFood).Order,
                                        softid = SysPara.softid,
                                        //本味做法编码
                                        taste_no = var.taste_no,
                                        //本味做法名称
                                        taste_name = var.taste_name,
                                        //本味做法类型
                                        taste_type = var.taste_type
                                    });
                                }
                            }

                            #endregion

                            #region 子品
                            // Only a combo primary collects children; its PrimaryId is the key its
                            // children carry.
                            if ((ctrl as UserItemFood).itemInfo.isPrimary)
                            {
                                string primaryId = (ctrl as UserItemFood).PrimaryId;
                                detail.detailcss = new List<pos_detailcs>();

                                // The whole panel is scanned again for each primary, so the cost
                                // grows with primaries × controls.
                                foreach (Control ctrl2 in pnlSaleDetail.Controls)
                                {
                                    if (ctrl2 is UserItemFood)
                                    {
                                        //子品
                                        if (!(ctrl2 as UserItemFood).itemInfo.isPrimary)
                                        {
                                            // A child belongs to this primary only when its
                                            // PrimaryId matches exactly.
                                            if ((ctrl2 as UserItemFood).PrimaryId == primaryId)
                                            {
                                                item = (ctrl2 as UserItemFood).itemInfo;
                                                pos_detailcs css = new pos_detailcs();
                                                css.child_id = item.item_id;
                                                css.cost_prc = 0;
                                                // The child keeps its own quantity as shown on its
                                                // control; the Back-mode sign change above touched
                                                // only the primary's control.
                                                css.cs_qty = (ctrl2 as UserItemFood).item_qty;
                                                css.sheet_no = sheetNo;
                                                // Child rows take the primary's Order so they sort
                                                // with their parent line.
                                                css.sheet_sort = (ctrl as UserItemFood).Order;
                                                css.softid = SysPara.softid;
                                                css.item_name = item.item_name;
                                                css.item_subno = item.item_subno;
                                                css.chg_id = item.child_id;
                                                css.input_bar = item.item_barcode;
                                                // When add_pri is "1" the child's sale price is
                                                // recorded as a surcharge, negative in Back mode;
                                                // otherwise add_range is left at its default.
                                                if ((ctrl2 as UserItemFood).itemInfo.add_pri == "1")
                                                {
                                                    css.add_range = sellWay == SellWay.Back ? -Math.Abs((ctrl2 as UserItemFood).itemInfo.sale_prc) : (ctrl2 as UserItemFood).itemInfo.sale_prc;
                                                }
                                                #region 子品做法
                                                if ((ctrl2 as UserItemFood).tasteInfos != null && (ctrl2 as UserItemFood).tasteInfos.Count > 0)
                                                {
                                                    foreach (bi_taste var in (ctrl2 as UserItemFood).tasteInfos)
                                                    {
                                                        //是否计量
                                                        decimal child_range;
                                                        // A quantity-based surcharge on a child uses the
                                                        // primary's quantity (ctrl), not the child's own
                                                        // cs_qty. The resulting taste row carries the
                                                        // child's item_id and the primary's sheet_sort.
                                                        if (var.qty_dou == "1")
                                                        {
                                                            child_range = Math.Abs((ctrl as UserItemFood).item_qty * var.add_range);
                                                        }
                                                        else
                                                        {
                                                            child_range = Math.Abs(var.add_range);
                                                        }
                                                        tastes.Add(new pos_detailtaste
                                                        {
                                                            //加价
                                                            add_range = sellWay == SellWay.Back ? -Math.Abs(child_range) : child_range,
                                                            //本味做法是否计量
                                                            qty_dou = var.qty_dou,
                                                            item_id = item.item_id,
                                                            sheet_no = sheetNo,
                                                            sheet_sort = (ctrl as UserItemFood).Order,
                                                            softid = SysPara.softid,
                                                            //本味做法编码
                                                            taste_no = var.taste_no,
                                                            //本味做法名称
                                                            taste_name = var.taste_name,
                                                            //本味做法类型
                                                            taste_type = var.taste_type
                                                        });
                                                    }
                                                }
                                                #endregion

                                                // Inserting at index 0 stores children in the
                                                // reverse of their panel order.
                                                detail.detailcss.Insert(0, css);
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            // Left empty unless the line came from a weighing scan.
                            detail.oper_handle = "";
                            #region 顾客点单时的相关数据
                            //如果该条商品明细是称重的商品
                            if ((ctrl as UserItemFood).scanWeight)
                            {
                                //序列化为一个字符串存储
                                detail.oper_handle = JsonHelp.ToString<OperHandle>(BizCommonHelper.Instance.SealObject("scanWeight", ((ctrl as UserItemFood).scanWeight).ToStringEx()));
                            }
                            #endregion

                            // Inserting at index 0 returns details in the reverse of the panel's
                            // control order.
                            details.Insert(0, detail);
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                // The error is logged here and rethrown unchanged, so the caller still sees the
                // original exception and stack.
                Log.WriteLog(typeof(FrmMainFood), exp);
                throw;
            }
            // Contains only plain items and combo primaries; an empty panel gives an empty list.
            return details;
        }

        /// <summary>
        /// 获取支付信息
        /// </summary>
        private List<pos_pay> GetPays()
        {
            // Rows are appended to the form-level pays list, which is not cleared here, so a
            // second call adds its rows again. sheet_sort = pays.Count + 1 numbers each new row
            // after all rows already in the list.
            try
            {
                //非销售状态且实际支付价格大于0，或反销售且实际支付价格小于0，增加支付信息
                if ((dPaidTotal > 0 && sellWay != SellWay.SellOut) || dPaidTotal < 0 && sellWay == SellWay.Back)
                {
                    // The tendered amount is taken from txtPay's text as a cash row (pay_type
                    // "01", pay_way "100"), not from dPaidTotal, which only gates it.
                    pays.Add(new pos_pay
                    {
                        //1.3版暂无会员等信息
                        card_no = string.Empty,
                        //默认时间
                        oper_date = saleDate,
                        //实际支付金额
                        pay_amt = txtPay.Text.ToDecimal(),
                        pay_memo = string.Empty,
                        //支付类型 现金
                        pay_type = "01",
                        pay_way = "100",
                        sheet_no = sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = string.Empty
                    });
                }

                //找零金额
                if ((lblChange.Text).ToDecimal() > 0)
                {
                    //负数
                    decimal amt = 0;
                    // Change is stored as a negative amount from txtChange. txtPay_TextChanged
                    // always writes the same text to lblChange and txtChange, so the value checked
                    // and the value used agree. In Back mode that change is "0.00" or negative, so
                    // no change row is added.
                    amt = -txtChange.Text.ToDecimal();
                    //默认类型 现金
                    string pay_ways = "100";

                    string wx_change = BizSystem.GetValue("IsWxChange");
                    // WeChat change is offered only when IsWxChange is "1", the change is above 0
                    // and below 100, and the operator confirms.
                    if (wx_change == "1" && (lblChange.Text).ToDecimal() > 0 && (lblChange.Text).ToDecimal() < 100)
                    {
                        DialogResult result = MessageBoxEx.Show("确定使用微信找零吗?", MessageBoxButtons.YesNo); //弹窗  
                        if (result == DialogResult.Yes) //选择是  
                        {
                            var config = new MILELOR.Cloud.POS.Pay.CaiYang.CYPayConfig();
                            // uid and orderNo are each a fresh GUID with dashes removed and
                            // lower-cased, giving 32 hex characters.
                            config.uid = System.Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.amount = (lblChange.Text).ToDecimal();
                            config.orderNo = System.Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            config.payType = Pay.CaiYang.CYPayType.WECHAT;
                            Pay.CaiYang.CYPayApi cYPay = new Pay.CaiYang.CYPayApi(config);
                            var res = cYPay.GetPayResult(config);
                            // On success the change row is marked pay_way "501" and the returned
                            // QR code is kept in img. A refusal or a failed result leaves the row
                            // as cash "100".
                            if (res.status == true)
                            {
                                pay_ways = "501";
                                img = res.QRCode;
                            }
                        }
                    }
                    //退给顾客
                    pays.Add(new pos_pay
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                        //默认时间
                        oper_date = saleDate,
                        //实际支付金额
                        pay_amt = amt,
                        pay_memo = string.Empty,
                        //支付类型 退钞
                        pay_type = "00",
                        pay_way = pay_ways,
                        sheet_no = sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                    });
                }

                //抹零
                if (FreeAmt > 0)
                {
                    // A free (rounded-off) amount above 0 is recorded as its own positive row with
                    // pay_type "02".
                    pays.Add(new pos_pay
                    {
                        card_no = vipInfo != null ? vipInfo.vip_no : string.Empty,
                        //默认时间
                        oper_date = saleDate,
                        //实际支付金额
                        pay_amt = FreeAmt,
                        pay_memo = string.Empty,
                        //支付类型 抹零
                        pay_type = "02",
                        pay_way = "100",
                        sheet_no = sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = vipInfo != null ? vipInfo.vip_no : string.Empty
                    });
                }
            }
            catch (Exception exp)
            {
                // Errors are logged and not rethrown, so the caller gets whatever rows were added
                // before the failure.
                Log.WriteLog(typeof(FrmMainFood), exp);
            }

            return pays;
        }



        /// <summary>
        /// 根据价格获取销售方式
        /// </summary>
        private string GetSell_way(decimal salePrice)
        {
            // Any sellWay state other than SellOut and Back keeps the default "A".
            string sell_way = "A";//销售方式，A-销售 B-退货 C-赠送
            switch (sellWay)
            {

                // While selling, a zero price marks the line as a gift "C"; any other price,
                // including a negative one, is a normal sale "A".
                case MILELOR.Cloud.POS.Model.SellWay.SellOut:
                    if (salePrice == 0)
                        sell_way = "C";
                    else
                        sell_way = "A";

                    break;
                // Back mode always gives "B", whatever the price.
                case MILELOR.Cloud.POS.Model.SellWay.Back:
                    sell_way = "B";
                    break;
            }
            return sell_way;
        }

        #endregion 信息融合


        /// <summary>
        /// Marks the accounts panel as settled by drawing the label in red inside a 4-pixel red
        /// rectangle at (100,150), sized to the measured text.
        /// </summary>
        private void pnlAccounts_Paint(object sender, PaintEventArgs e)
        {
            string rectString = "已经结账";
            //获取控件绘图对象
            Graphics g = e.Graphics;
            ////定义字体样式
            Font f = new Font("微软雅黑", 16);
            //测量字符串所占大小
            SizeF sz = g.MeasureString(rectString, f);
            //构造一个矩形
            Rectangle rt = new Rectangle(100, 150, sz.Width.ToIntEx(), sz.Height.ToIntEx());
            //定义红色带有4个像素宽度的画笔
            Pen myPen = new Pen(Color.Red, 4);
            //绘制红色矩形
            g.DrawRectangle(myPen, rt);
            //在矩形内绘制文本
            g.DrawString(rectString, f, Brushes.Red, new PointF(100, 150));
            // The pen and font are created on every paint, so they are disposed here after
            // drawing.
            myPen.Dispose();
            f.Dispose();
        }

        /// <summary>
        /// Recomputes change whenever the tendered text changes and writes the same text to both
        /// lblChange and txtChange. In any sellWay other than Back or SellOut, both fields are left
        /// untouched.
        /// </summary>
        private void txtPay_TextChanged(object sender, EventArgs e)
        {
            //记录找零金额
            if (sellWay == SellWay.Back)
            {
                // In Back mode a shortfall is shown as a negative amount. For example, tendering
                // 20 against a total of 30 gives "-10.00"; tendering the total or more gives
                // "0.00".
                if ((txtPay.Text).ToDecimal() - dPaidTotal < 0)
                {
                    string v = "-" + Math.Abs((txtPay.Text).ToDecimal() - dPaidTotal).ToString("0.00");
                    lblChange.Text = txtChange.Text = v;
                }
                else
                    lblChange.Text = txtChange.Text = "0.00";
            }
            else if (sellWay == SellWay.SellOut)
            {
                // While selling, change is shown only for overpayment and only when payWay is not
                // "101". For example, 100 tendered against 88.50 gives "11.50"; otherwise it shows
                // "0.00".
                if ((txtPay.Text).ToDecimal() - dPaidTotal > 0 && payWay != "101")
                {
                    string v = ((txtPay.Text).ToDecimal() - dPaidTotal).ToString("0.00");
                    lblChange.Text = txtChange.Text = v;
                }
                else
                    lblChange.Text = txtChange.Text = "0.00";
            }
        }

        #endregion 事件处理

        /// <summary>
        /// Selects the whole tendered amount on click, so the next keystrokes replace it instead of
        /// appending.
        /// </summary>
        private void txtPay_MouseDown(object sender, MouseEventArgs e)
        {
            txtPay.SelectAll();
        }


    }//class_end
}
