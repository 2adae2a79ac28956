/*
 * Reads the payment, member-payment, discount and sales totals of a deal and shapes them into
 * model lists, sums and print items for display and receipts. Methods with an optional deal number
 * use SysPara.DealNo when it is blank, and pass SysPara.softid to the data layer (dal) or to
 * bizSaleOrder. Table or JSON results are turned into models, and several methods group rows by
 * pay way and pay name, summing the amounts. Several methods catch and log errors and return zero
 * or empty results, but GetDealOffOrderPaySum logs and rethrows. GetDealSaleMan lays out a
 * salesperson summary table as print items, moving x and y positions through its DrawItem calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;

using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using System.Drawing;

namespace MILELOR.Cloud.POS.BLL {
    public partial class BizDeal {

        /// <summary>
        /// 根据DataTable数据集返回list集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_dealflow> GetDealFlow(DataTable dts) {
            // Maps each row to one pos_dealflow in table order; a null table gives an empty list
            // rather than null.
            var list = new List<pos_dealflow>();
            pos_dealflow model = null;
            if (dts != null) {
                foreach (DataRow dr in dts.Rows) {
                    model = new pos_dealflow();
                    model.softid = Utils.ToIntEx(dr["softid"]);
                    model.deal_no = UtilityHandler.TryStr(dr["deal_no"]);
                    // The second argument makes 0m the fallback when the up_amt value cannot be
                    // converted.
                    model.up_amt = UtilityHandler.ToDecimal(dr["up_amt"], 0m);
                    model.deal_type = UtilityHandler.TryStr(dr["deal_type"]);
                    model.pay_way = UtilityHandler.TryStr(dr["pay_way"]);
                    model.pay_amt = UtilityHandler.ToDecimal(dr["pay_amt"], 0m);
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取会员充值赠送金额
        /// </summary>
        /// <param name="dealno"></param>
        /// <returns></returns>
        public decimal GetMLAmt(string dealno = "") {
            // A null, empty or whitespace deal number falls back to the current deal in
            // SysPara.DealNo.
            if (string.IsNullOrWhiteSpace(dealno)) {
                dealno = SysPara.DealNo;
            }
            // The data layer gets softid as a string, and its raw result is converted with
            // Utils.ToDecimal.
            return Utils.ToDecimal(dal.GetMLAmt(SysPara.softid.ToStringEx(), dealno));
        }

        /// <summary>
        /// 获取订单支付
        /// </summary>
        /// <param name="dealno"></param>
        /// <returns></returns>
        public pos_payorderAmt GetpayorderAmt(string dealno) {
            // The model starts out non-null, so a failed call or an unsuccessful Result returns an
            // empty pos_payorderAmt.
            pos_payorderAmt model = new pos_payorderAmt();
            try {
                Result result = bizSaleOrder.SelectOrderAmt(new SePosOrderParam { dealNo = dealno, softid = SysPara.softid.ToIntEx() });
                // Only a successful Result with a payload is parsed; otherwise the default model
                // from above is kept.
                if (result.bResult && result.oResult != null) {
                    model = JsonHelp.ToObject<pos_payorderAmt>(result.oResult.ToStringEx());
                }
            } catch (Exception ex) {
                // Errors are only logged here, so the caller cannot tell a failure from an order
                // with no payment data.
                Log.WriteLog(this.GetType(), ex);
            } finally {
                // The finally block runs after both success and catch, so a null from ToObject is
                // replaced and the method never returns null.
                if (model == null)
                    model = new pos_payorderAmt();
            }
            return model;
        }

        /// <summary>
        /// 获取订单支付总额
        /// </summary>
        /// <param name="dealno"></param>
        /// <returns></returns>
        public List<pos_payorderResult> GetDealOffOrderPaySum(ref int yfSum, ref decimal yfOrderAmt, string dealno = "") {
            DataTable dt = null;
            pos_payorderResult model = null;
            BizSysCode bizcode = new BizSysCode();
            List<pos_payorderResult> resultlist = new List<pos_payorderResult>();
            List<pos_payorderResult> list = new List<pos_payorderResult>();
            // Both ref outputs are reset first. They are written straight into the caller's
            // variables, so if a later step throws, the caller keeps whatever partial totals were
            // reached.
            yfSum = 0;
            yfOrderAmt = 0;
            try {
                if (string.IsNullOrWhiteSpace(dealno)) {
                    dealno = SysPara.DealNo;
                }
                // The first query uses an empty orderflag. Each returned line gets its name from
                // system code category "2" for its pay way.
                Result result = bizSaleOrder.SelectPosOrderAmt(new SePosOrderParam { dealNo = dealno, softid = SysPara.softid.ToIntEx(), orderflag = "" });
                if (result.bResult && result.oResult != null) {
                    List<pos_payorderResult> resultModel = JsonHelp.ToObject<List<pos_payorderResult>>(result.oResult.ToStringEx());

                    if (resultModel != null && resultModel.Count > 0) {
                        foreach (var r in resultModel) {
                            model = new pos_payorderResult();
                            model.pay_amt = r.pay_amt.ToDecimal();
                            model.pay_way = r.pay_way.ToStringEx();
                            var codeModel = bizcode.GetSysCodeValue(SysPara.softid, "2", model.pay_way);
                            var codeValue = string.Empty;
                            // A pay way with no matching code gets an empty name instead of
                            // "预支付(...)".
                            if (codeModel != null)
                                codeValue = $"预支付({codeModel.code_value})";
                            model.pay_name = codeValue;

                            // Only lines whose code value is "现金" add to yfOrderAmt; other prepaid
                            // ways appear in the list but not in that total.
                            if (codeModel != null && codeModel.code_value == "现金")
                                yfOrderAmt += r.pay_amt.ToDecimal();
                            list.Add(model);
                            // yfSum is overwritten on every row, so it ends up with the last row's
                            // value rather than a sum.
                            yfSum = r.yfSum;
                        }
                    }
                }
                // The second query uses orderflag "1". All of its amounts go into yfOrderAmt
                // whatever the pay way, and none of its lines are added to the returned list.
                result = bizSaleOrder.SelectPosOrderAmt(new SePosOrderParam { dealNo = dealno, softid = SysPara.softid.ToIntEx(), orderflag = "1" });
                if (result.bResult && result.oResult != null) {
                    List<pos_payorderResult> resultModel = JsonHelp.ToObject<List<pos_payorderResult>>(result.oResult.ToStringEx());

                    if (resultModel != null && resultModel.Count > 0)
                        yfOrderAmt += resultModel.Sum(t => t.pay_amt).ToDecimal();
                }

                // The third source is the deal's prepaid sums from the data layer. These rows are
                // named the same way and added to the list, but they do not touch yfOrderAmt.
                dt = dal.GetDealOffyfPaySum(SysPara.softid.ToStringEx(), dealno);
                if (dt != null && dt.Rows.Count > 0) {
                    foreach (DataRow dr in dt.Rows) {
                        model = new pos_payorderResult();
                        model.pay_amt = Utils.ToDecimal(dr["payamt"]);
                        model.pay_way = Utils.ToStringEx(dr["pay_way"]);
                        var codeModel = bizcode.GetSysCodeValue(SysPara.softid, "2", model.pay_way);
                        var codeValue = string.Empty;
                        if (codeModel != null)
                            codeValue = $"预支付({codeModel.code_value})";
                        model.pay_name = codeValue;
                        list.Add(model);
                    }
                }
                if (list != null && list.Count > 0) {
                    // Lines from the first and third sources are merged by pay way and name. For
                    // example, a cash line of 10 from the first query and 5 from the data layer
                    // become one "预支付(现金)" line of 15.
                    var group = from l in list
                                group l by new {
                                    l.pay_way,
                                    l.pay_name
                                }
                                into g
                                select new {
                                    g.Key.pay_way,
                                    g.Key.pay_name,
                                    spare_cash = g.Sum(l => l.pay_amt)
                                };

                    // An empty merged list leaves resultlist empty, which is returned as an empty
                    // list.
                    foreach (var g in group.ToList()) {
                        model = new pos_payorderResult();
                        model.pay_amt = g.spare_cash;
                        model.pay_way = g.pay_way;
                        model.pay_name = g.pay_name;
                        resultlist.Add(model);
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
                // After logging, the exception is rethrown, so callers of this method must handle
                // failures themselves.
                throw ex;
            }
            return resultlist;
        }

        /// <summary>
        /// 会员金额
        /// </summary>
        /// <returns></returns>
        public decimal GetVipFullAmt(ref decimal giveAmt, string dealNo = "", string pay_type = "01") {
            // This overload also returns the gift amount through giveAmt. The gift query does not
            // receive pay_type, so it ignores the pay-type filter.
            decimal detAmt = 0;
            // giveAmt is reset before the queries, so a failure in the first query leaves both
            // values at zero.
            giveAmt = 0;
            try {
                if (string.IsNullOrWhiteSpace(dealNo)) {
                    dealNo = SysPara.DealNo;
                }
                detAmt = Utils.ToDecimal(dal.GetVipFullAmt(SysPara.softid.ToStringEx(), dealNo, pay_type));
                // Runs only if the full-amount query succeeded; if it throws, giveAmt stays 0
                // while detAmt keeps its value.
                giveAmt = Utils.ToDecimal(dal.GetVipGiveAmt(SysPara.softid.ToStringEx(), dealNo));
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return detAmt;
        }

        /// <summary>
        /// 获取会员退款金额
        /// </summary>
        /// <returns></returns>
        public List<vip_infoResult> GetVipRePayFlow(string dealNo = "", string pay_type = "06") {
            // Mirrors GetVipPayFlow, but reads refund rows, with pay type "06" as the default.
            // Errors are logged and give an empty list.
            List<vip_infoResult> resultlist = new List<vip_infoResult>();
            try {
                var softid = SysPara.softid.ToStringEx();
                if (string.IsNullOrWhiteSpace(dealNo)) {
                    dealNo = SysPara.DealNo;
                }
                DataTable dt = dal.GetVipRePayFlow(softid, dealNo, pay_type);
                if (dt != null && dt.Rows.Count > 0) {
                    // Reuses the DataTable overload of GetVipPayFlow, which puts the pay_amt
                    // column into spare_cash.
                    var list = GetVipPayFlow(dt);
                    // Refund rows that share pay way and name are summed into one line. For
                    // example, two rows of 20 and 30 for the same way give one line of 50.
                    var result = from l in list
                                 group l by new { l.pay_way, l.pay_name } into g
                                 select new {
                                     g.Key.pay_way,
                                     g.Key.pay_name,
                                     spare_cash = g.Sum(l => l.spare_cash)
                                 };
                    foreach (var param in result.ToList()) {
                        var model = new vip_infoResult();
                        model.spare_cash = param.spare_cash;
                        model.pay_way = param.pay_way;
                        model.pay_name = param.pay_name;
                        resultlist.Add(model);
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return resultlist;
        }

        /// <summary>
        /// 会员结算明细
        /// </summary>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public List<vip_infoResult> GetVipPayFlow(string dealNo = "", string pay_type = "01") {
            // Reads the member settlement rows for the deal, with pay type "01" as the default,
            // and returns one summed line per pay way and name.
            List<vip_infoResult> resultlist = new List<vip_infoResult>();
            try {
                var softid = SysPara.softid.ToStringEx();
                if (string.IsNullOrWhiteSpace(dealNo)) {
                    dealNo = SysPara.DealNo;
                }
                DataTable dt = dal.GetVipPayFlow(softid, dealNo, pay_type);
                if (dt != null && dt.Rows.Count > 0) {
                    var list = GetVipPayFlow(dt);
                    // Grouping works the same as in GetVipRePayFlow, so repeated payments by the
                    // same way collapse into one total.
                    var result = from l in list
                                 group l by new { l.pay_way, l.pay_name } into g
                                 select new {
                                     g.Key.pay_way,
                                     g.Key.pay_name,
                                     spare_cash = g.Sum(l => l.spare_cash)
                                 };
                    foreach (var param in result.ToList()) {
                        var model = new vip_infoResult();
                        model.spare_cash = param.spare_cash;
                        model.pay_way = param.pay_way;
                        model.pay_name = param.pay_name;
                        resultlist.Add(model);
                    }
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return resultlist;
        }
        /// <summary>
        /// Expects a non-null table, and both callers check this before calling. Each row keeps its
        /// own values with no grouping; the pay_amt column goes into spare_cash.
        /// </summary>
        public List<vip_infoResult> GetVipPayFlow(DataTable dts) {
            List<vip_infoResult> list = new List<vip_infoResult>();
            var model = new vip_infoResult();
            foreach (DataRow dr in dts.Rows) {
                model = new vip_infoResult();
                model.pay_name = Utils.ToStringEx(dr["pay_name"]);
                model.spare_cash = Utils.ToDecimal(dr["pay_amt"]);
                model.pay_way = Utils.ToStringEx(dr["pay_way"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 会员结算明细行数
        /// </summary>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public int GetVipFlowCount(string dealNo = "", string pay_type = "01") {
            // Returns the row count from the data layer for the given pay type. Any error gives 0
            // after logging.
            int result = 0;
            try {
                var softid = SysPara.softid.ToStringEx();
                if (string.IsNullOrWhiteSpace(dealNo)) {
                    dealNo = SysPara.DealNo;
                }
                result = Utils.ToIntEx(dal.GetVipFlowCount(softid, dealNo, pay_type));
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }

        /// <summary>
        /// 会员金额
        /// </summary>
        /// <returns></returns>
        public decimal GetVipFullAmt(string dealNo = "", string pay_type = "01") {
            // Same query as the ref overload above, but without the gift amount. Errors give 0.
            decimal detAmt = 0;
            try {
                if (string.IsNullOrWhiteSpace(dealNo)) {
                    dealNo = SysPara.DealNo;
                }
                detAmt = Utils.ToDecimal(dal.GetVipFullAmt(SysPara.softid.ToStringEx(), dealNo, pay_type));
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return detAmt;
        }

        /// <summary>
        /// 获取单子销售总数量
        /// </summary>
        /// <param name="dealno"></param>
        /// <returns></returns>
        public string GetSaleSumTotal(string dealno = "") {
            // Unlike most methods here, this one has no try block, so data-layer errors reach the
            // caller.
            if (string.IsNullOrWhiteSpace(dealno)) {
                dealno = SysPara.DealNo;
            }

            // The total is formatted as text with 2 decimal places by Utils.ToStringAmtEx.
            return Utils.ToStringAmtEx(dal.GetSaleSumTotal(SysPara.softid.ToStringEx(), dealno), 2);
        }


        /// <summary>
        /// 获取折扣
        /// </summary>
        /// <param name="dealNo"></param>
        /// <returns></returns>
        public List<pos_zksale> GetZkSales(string dealNo) {
            // The deal number goes to the data layer unchanged: no softid and no fallback to
            // SysPara.DealNo. A blank value is therefore passed through as is.
            List<pos_zksale> list = new List<pos_zksale>();
            try {
                var dts = dal.GetZkSales(dealNo);
                // When dts or Rows is null, the lifted comparison null > 0 is false, so the list
                // stays empty.
                if (dts?.Rows?.Count > 0) {
                    list = DTToZkSales(dts);
                }
            } catch (Exception ex) {
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return list;
        }
        /// <summary>
        /// The source columns sum_qty and sum_amt fill sub_qty and real_amt. Callers must pass a
        /// non-null table.
        /// </summary>
        public List<pos_zksale> DTToZkSales(DataTable dt) {
            List<pos_zksale> list = new List<pos_zksale>();
            for (int i = 0; i < dt.Rows.Count; i++) {
                var model = new pos_zksale();
                model.item_id = Utils.ToIntEx(dt.Rows[i]["item_id"]);
                model.item_name = Utils.ToStringEx(dt.Rows[i]["item_name"]);
                model.zk_rate = Utils.ToDecimal(dt.Rows[i]["zk_rate"]);
                model.sub_qty = Utils.ToDecimal(dt.Rows[i]["sum_qty"]);
                model.real_amt = Utils.ToDecimal(dt.Rows[i]["sum_amt"]);
                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// 营业员汇总
        /// </summary>
        /// <param name="param"></param>
        public List<PrintItemBase> GetDealSaleMan(DealSaleManParam param) {
            // If IsSaleManPrint is false, nothing is drawn and an empty list is returned.
            float px = 0;
            float py = 0;
            List<PrintItemBase> list = new List<PrintItemBase>();
            PrintItemBase printItem = null;
            NewPrintTmplate newPrintTmplate = null;
            string value = string.Empty;
            // Builds a separator line of "=" fitted to the paper width. It is drawn first, at x 0.
            string tsP = PrinterHelper.SplitString(param.g, param.font, "=", param.widthPx);
            if (param.IsSaleManPrint) {
                px = 0;
                list.Add(DrawItem(param.g, param.widthPx, tsP, true, param.color, param.font, ContentAlignment.TopLeft, ref px, ref py));

                string saleMan = "营业员";
                string qty = "数量";
                string sheet = "单数";
                string amt = "金额";

                // Column widths: the name column takes a quarter of the width, and the rest is
                // split 40/20/40. With widthPx 280 this gives 70, 84, 42 and 84, which add back to
                // 280.
                float widht1 = param.widthPx / 4;

                float widht2 = param.widthPx - widht1;
                float widht3 = widht2 * 0.4F;
                float widht4 = widht2 * 0.2F;
                float widht5 = widht2 * 0.4F;

                newPrintTmplate = new NewPrintTmplate {
                    Alignment = MILELOR.Cloud.POS.Model.Alignment.Left,
                    IsWrap = false,//是否超出自动换行 true自动换行
                    Color = param.color,
                    font = param.font
                };
                // px is set before every cell, because DrawItem takes it by ref and the next
                // cell's x must not depend on what the previous call left there.
                px = 0;
                list.Add(DrawItem(param.g, newPrintTmplate, false, saleMan, widht1, widht1, ref px, ref py));

                newPrintTmplate = new NewPrintTmplate {
                    Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                    IsWrap = false,//是否超出自动换行 true自动换行
                    Color = param.color,
                    font = param.font
                };
                px = widht1;
                // With widthPx 280, this bound is 280 − 84 − 42 − 10 = 144. The cell starts at x
                // 70.
                list.Add(DrawItem(param.g, newPrintTmplate, false, qty, param.widthPx - widht5 - widht4 - 10, widht3, ref px, ref py));

                newPrintTmplate = new NewPrintTmplate {
                    Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                    IsWrap = false,//是否超出自动换行 true自动换行
                    Color = param.color,
                    font = param.font
                };
                px = widht1 + widht3;
                // The count cell starts at widht1 + widht3, which is 154 at width 280. Its bound
                // is 280 − 84 = 196.
                list.Add(DrawItem(param.g, newPrintTmplate, false, sheet, param.widthPx - widht5, widht4, ref px, ref py));

                newPrintTmplate = new NewPrintTmplate {
                    Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                    IsWrap = true,//是否超出自动换行 true自动换行
                    Color = param.color,
                    font = param.font
                };
                px = widht1 + widht3 + widht4;
                // The amount header starts at 196 at width 280, and is the only header cell with
                // IsWrap and the third argument both true.
                list.Add(DrawItem(param.g, newPrintTmplate, true, amt, param.widthPx, widht3, ref px, ref py));

                // Writes one row per salesperson. A null or empty collection leaves only the
                // separator and the header.
                if (param.totalPrintSaleMan?.Count > 0) {
                    foreach (var deal in param.totalPrintSaleMan) {
                        // A name narrower than its column is drawn in one cell. A wider name is
                        // split by SplitRow across the full paper width.
                        var width1 = PrinterHelper.GetPx(param.g, deal.SaleMan, param.font);
                        if (width1 < widht1) {
                            newPrintTmplate = new NewPrintTmplate {
                                Alignment = MILELOR.Cloud.POS.Model.Alignment.Left,
                                IsWrap = false,//是否超出自动换行 true自动换行
                                Color = param.color,
                                font = param.font
                            };
                            px = 0;
                            list.Add(DrawItem(param.g, newPrintTmplate, false, deal.SaleMan, widht1, widht1, ref px, ref py));
                        } else {
                            var splitList = PrinterHelper.SplitRow(param.g, param.font, deal.SaleMan, param.widthPx, param.widthPx);
                            var valueStr = string.Empty;
                            if (splitList?.Count > 0) {
                                newPrintTmplate = new NewPrintTmplate {
                                    Alignment = MILELOR.Cloud.POS.Model.Alignment.Left,
                                    IsWrap = false,//是否超出自动换行 true自动换行
                                    Color = param.color,
                                    font = param.font,
                                    Width = widht1
                                };
                                px = 0;
                                valueStr = splitList[0];
                                width1 = PrinterHelper.GetPx(param.g, valueStr, param.font);
                                // IsWrap is turned on only when the first piece is still at least
                                // as wide as the name column. The third argument is true when more
                                // pieces follow.
                                if (width1 >= widht1)
                                    newPrintTmplate.IsWrap = true;//是否超出自动换行 true自动换行
                                var valueItem = DrawItem(param.g, newPrintTmplate, splitList.Count > 1, valueStr, param.widthPx, param.widthPx, ref px, ref py);
                                list.Add(valueItem);
                                if (splitList.Count > 1) {
                                    // The remaining pieces reuse the same template, and IsWrap is
                                    // set for each piece by comparing its width with the name
                                    // column.
                                    for (int i = 1; i < splitList.Count; i++) {
                                        valueStr = splitList[i];
                                        width1 = PrinterHelper.GetPx(param.g, valueStr, param.font);
                                        if (width1 < widht1) {
                                            newPrintTmplate.IsWrap = false;
                                            valueItem = DrawItem(param.g, newPrintTmplate, false, valueStr, param.widthPx, widht1, ref px, ref py);
                                            list.Add(valueItem);
                                        } else {
                                            newPrintTmplate.IsWrap = true;
                                            valueItem = DrawItem(param.g, newPrintTmplate, splitList.Count > 1, valueStr, param.widthPx, param.widthPx, ref px, ref py);
                                            list.Add(valueItem);
                                        }
                                    }
                                }
                            }
                        }

                        newPrintTmplate = new NewPrintTmplate {
                            Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                            IsWrap = false,//是否超出自动换行 true自动换行
                            Color = param.color,
                            font = param.font
                        };
                        // Data-row quantity cells start 10 units to the right of the header's
                        // quantity x. The other columns use the same x as their headers.
                        px = widht1 + 10;
                        list.Add(DrawItem(param.g, newPrintTmplate, false, deal.Qty, param.widthPx - widht5 - widht4 - 10, widht3, ref px, ref py));

                        newPrintTmplate = new NewPrintTmplate {
                            Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                            IsWrap = false,//是否超出自动换行 true自动换行
                            Color = param.color,
                            font = param.font
                        };
                        px = widht1 + widht3;
                        // SheetCount goes in the count column, using the same position and bound
                        // as the "单数" header.
                        list.Add(DrawItem(param.g, newPrintTmplate, false, deal.SheetCount, param.widthPx - widht5, widht4, ref px, ref py));

                        newPrintTmplate = new NewPrintTmplate {
                            Alignment = MILELOR.Cloud.POS.Model.Alignment.Center,
                            IsWrap = true,//是否超出自动换行 true自动换行
                            Color = param.color,
                            font = param.font
                        };
                        px = widht1 + widht3 + widht4;
                        // The amount cell is last in each row and, like its header, is the only
                        // call in the row that passes true with IsWrap on.
                        list.Add(DrawItem(param.g, newPrintTmplate, true, deal.Amt, param.widthPx, widht3, ref px, ref py));
                    }
                }
            }
            return list;
        }
    }
}
