using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.Mobile.Model.DBModel;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 手机收银
    /// </summary>
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// Holds the ErrorCode a method is about to report; each method assigns it just before
        /// casting it into Result.sErrCode, so its value only matters for the line right after the
        /// assignment and is overwritten by the next call on the same instance.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// 拼入SQL字符串常量的值，单引号转义
        /// </summary>
        private static string SqlStr(object value)
        {
            // Turns a value into text that can sit between single quotes in hand-built SQL: each
            // single quote is doubled, so a value a'b becomes a''b, and null becomes an empty
            // string, which the callers then write as ''.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 获取销售价格
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            // Looks up the selling price, spec type and points flag of one item for a branch and
            // member, writes them into the incoming model, and returns the whole model as JSON in
            // oResult. It calls pr_getspec_2018 first with a fixed quantity of 1. If that yields
            // no table, or throws, it calls the same procedure again without the quantity, and
            // that call returns its columns in a different order.
            Result result = new Result();

            SqlParameter[] parameters = null;

            // The softid check comes before any database access, so a call with any other value
            // returns with bResult false and no lookup done.
            if (model.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The branch code goes to the procedure as @branchJg and is sent unchanged in both the
            // first call and the retry.
            string branchJg = model.branchNo;

            // The item must exist in the goods master (with a non-null item_subno) before any
            // price is looked up; otherwise the method stops with an error naming the item_id.
            bi_t_item_infoResult detailModel = new BizGoods().GetInfo(model.item_id);
            if(detailModel == null || detailModel.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            try
            {
                // First form of the call: four parameters including @sale_qty, read through the
                // RunProcedure overload that also fills strRet.
                parameters = new SqlParameter[]
                {
                    new SqlParameter("@branchJg",SqlDbType.VarChar,20),
                    new SqlParameter("@item_no",SqlDbType.VarChar,20),
                    new SqlParameter("@sale_qty",SqlDbType.Decimal,24),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,20)
                };
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                // The quantity is always 1 here, so the returned price is the price for a single
                // unit.
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;

                string strRet = string.Empty;
                // strRet is empty before the call; the retry below is chosen only when this call
                // returns no table and strRet has been filled with text.
                DataSet ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters,"table1",ref strRet);
                // A returned table from the four-parameter call carries the price in column 5, the
                // spec type in column 3 and the points flag in column 6 of its first row.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable tableD = ds.Tables[0];
                    model.sale_prc = UtilityHandler.ToDecimalEx(tableD.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(tableD.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(tableD.Rows[0][6]);
                }
                else
                {
                    // No table and empty strRet is treated as a failed lookup; no table and
                    // non-empty strRet leads to the three-parameter retry.
                    if (!string.IsNullOrWhiteSpace(strRet))
                    {
                        // Second form of the call: the same branch, item and member, but no
                        // @sale_qty, and no strRet is read back.
                        parameters = new SqlParameter[]
                    {
                        new SqlParameter("@branchJg",SqlDbType.VarChar,20),
                        new SqlParameter("@item_no",SqlDbType.VarChar,20),
                        new SqlParameter("@vip_no",SqlDbType.VarChar,20)
                    };
                        parameters[0].Value = branchJg;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;
                        // With this form the first row carries the price in column 8, the spec
                        // type in column 2 and the points flag in column 6.
                        ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            // With several tables, each table whose first cell is not the 会员信息
                            // marker overwrites the three fields, so the last such table decides
                            // the values and marker tables are skipped.
                            if (ds.Tables.Count > 1)
                            {
                                foreach (DataTable dt in ds.Tables)
                                {
                                    DataTable tableD = dt;
                                    string firstRowFirstColumn = UtilityHandler.ToStringEx(tableD.Rows[0][0]);
                                    if(firstRowFirstColumn != "会员信息")
                                    {
                                        model.sale_prc = UtilityHandler.ToDecimalEx(tableD.Rows[0][8]);
                                        model.spec_type = UtilityHandler.ToStringEx(tableD.Rows[0][2]);
                                        model.is_integral = UtilityHandler.ToStringEx(tableD.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                // With a single table, its first row is used directly with the
                                // same column positions as the multi-table case.
                                DataTable tableD = ds.Tables[0];
                                model.sale_prc = UtilityHandler.ToDecimalEx(tableD.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(tableD.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(tableD.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the first call gave neither tables nor strRet text;
                        // the model is not returned and bResult stays false.
                        result.errMsg = "查询失败！";
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the first call is logged and then the three-parameter form is
                // tried once; an exception from this retry is not caught here and leaves the
                // method.
                Log.WriteLog(GetType(), ex);
                parameters = new SqlParameter[]
                    {
                        new SqlParameter("@branchJg",SqlDbType.VarChar,20),
                        new SqlParameter("@item_no",SqlDbType.VarChar,20),
                        new SqlParameter("@vip_no",SqlDbType.VarChar,20)
                    };
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                // If this retry returns no tables, the model keeps whatever sale_prc, spec_type
                // and is_integral it arrived with, and the method still reports success below.
                DataSet ds = DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataTable dt in ds.Tables)
                        {
                            DataTable tableD = dt;
                            string firstRowFirstColumn = UtilityHandler.ToStringEx(tableD.Rows[0][0]);
                            if (firstRowFirstColumn != "会员信息")
                            {
                                model.sale_prc = UtilityHandler.ToDecimalEx(tableD.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(tableD.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(tableD.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        DataTable tableD = ds.Tables[0];
                        model.sale_prc = UtilityHandler.ToDecimalEx(tableD.Rows[0][8]);
                        model.spec_type = UtilityHandler.ToStringEx(tableD.Rows[0][2]);
                        model.is_integral = UtilityHandler.ToStringEx(tableD.Rows[0][6]);
                    }
                }
            }
            Log.WriteDebug(GetType(), "5 参数 item_id " + model.item_id);

            // The returned JSON is the full incoming model, including the fields just filled from
            // the procedure.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 前台销售
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public Result QianTaiSaleAdd_bak(List<QianTaiSaleParam> models,string key)
        {
            // Uploads a batch of cashier sales: for each sale that passes the duplicate check it
            // queues inserts for the sale lines, payments, return links and third-party payments,
            // plus member points and limited-quantity procedures, and then runs the whole list in
            // one DbHelperSQL call. Unlike QianTaiSaleAdd it writes no sale master row and no
            // detail_org rows, and it has no "jrf" remote-member path. Duplicate sales are listed
            // in result.key, while the others are still written.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            string vipNo = string.Empty;
            string sellWay = string.Empty;
            string vipSheetNo = string.Empty;

            List<string> detailSql = new List<string>();

            CommandInfo cmd = new CommandInfo();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Collects one entry per rejected sale (error code and sheet number); it is serialized
            // into result.key at the end so the client can see which sheets were refused even when
            // the rest were saved.
            List<repeatSheetNo> repeatSheetNoList = new List<repeatSheetNo>();
            repeatSheetNo repeatsheetno = null;
            foreach (QianTaiSaleParam m in models)
            {
                // Any null entry or wrong softid aborts the whole call before anything is
                // executed, because statements only run after the loop.
                if (m == null || m.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The sheet number comes from the first detail line, and every sale-line and
                // payment insert below uses this value as flow_no rather than each line's own
                // flow_no; m.detail must therefore hold at least one line.
                sheetNo = m.detail[0].flow_no;

                decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_money));
                decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_qnty));
                // Duplicate detection uses the first line's flow_no and its oper_date cut to whole
                // seconds; see ChkSheetNo for the -1, 1 and 2 results.
                int res = ChkSheetNo(sheetNo, sale_money, sale_qty, Convert.ToDateTime(m.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow");
                // A duplicate is only recorded and logged; the loop goes on with the next sale, so
                // one call can both reject some sheets and save others.
                if (res > 0)
                {
                    repeatsheetno = new repeatSheetNo();
                    // Result 1 means the number exists with a different time, so the client must
                    // renumber; result 2 means the same number and time already exist, so the
                    // sheet was uploaded before.
                    if (res == 1)
                    {
                        errorEr = ErrorCode.单据单号重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.单据信息重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "单据重复，请勿重复上传：" + sheetNo);
                    }
                }
                else
                {
                    // Each line is checked against the goods master before its insert is queued;
                    // one unknown item returns an error for the whole call and nothing already
                    // queued is executed.
                    foreach (pos_t_saleflowParam detail in m.detail)
                    {
                        // 查询对应货号信息
                        bi_t_item_infoResult detailModel = new BizGoods().GetInfo(detail.item_no);
                        if (detailModel == null || detailModel.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + detail.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return result;
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                        strSql.Append("values (");
                        // item_no is taken from the goods master record (detailModel.item_no),
                        // while item_subno is taken from the uploaded line.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detailModel.item_no), detail.source_price, detail.sale_price);
                        // Quantity and amount are stored without sign: a line uploaded with
                        // quantity -2 and money -19.8 is written as 2 and 19.8. The prices and
                        // cost go in as given.
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                        // A blank special_type is written as "00".
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detail.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                        // max_change is fixed at 1, sale_notax and cost_notax at 0, and old_flowno
                        // is copied from the line; the oper_date of the line is written to the
                        // second.
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no),0,0,SqlStr(detail.deal_no),SqlStr(detail.old_flowno),Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        // remote_flag, batch_no and cl_flag are written as '0' and num1 to num5,
                        // local_change and old_change as 0.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", 
                            "0","0",SqlStr(detail.color_no),SqlStr(detail.cm_no), '0',0,0,0,0,0,0,0);
                        // cm_branch is branch_no without its last two characters, e.g. branch
                        // 000102 gives 0001; branch_no therefore needs at least two characters.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet), SqlStr(detail.pub_flag3));
                        Log.WriteDebug(GetType(), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(strSql.ToString());
                    }
                    // Every payment of the sale becomes a pos_t_payflow insert, and member
                    // payments with pay_way m also queue a points deduction.
                    foreach (pos_t_payflowParam p in m.pay)
                    {
                        string cardNo = UtilityHandler.ToStringEx(p.card_no);
                        string memo = UtilityHandler.ToStringEx(p.memo);
                        // A card number longer than 30 characters keeps only its first 29
                        // characters, and the full number is moved to the front of memo so it is
                        // not lost; e.g. a 35-character card becomes 29 characters and memo
                        // becomes "<full card> <old memo>". A card of exactly 30 characters is
                        // kept whole.
                        if (cardNo.Length > 30)
                        {
                            memo = UtilityHandler.ToStringEx(p.card_no) + " " + UtilityHandler.ToStringEx(p.memo);
                            cardNo = cardNo.Remove(29, cardNo.Length - 29);
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                        strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        strSql.Append("values(");
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", p.flow_id, SqlStr(sheetNo), p.sale_amount, SqlStr(p.branch_no));
                        strSql.AppendFormat("'{0}','{1}',", SqlStr(p.pay_way), SqlStr(p.sell_way));
                        // coin_rate is always written as 1 in this method.
                        strSql.AppendFormat("'{0}','{1}','{2}',{3},", SqlStr(cardNo),SqlStr(p.vip_no), SqlStr(p.coin_no),1);
                        strSql.AppendFormat("{0},", p.pay_amount);
                        strSql.AppendFormat("'{0}','{1}',", Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(p.oper_id));
                        // voucher_no is written empty, approve_flag '0' and max_change 0.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlStr(memo), "",SqlStr(p.jh),"0",SqlStr(p.work_group),0);
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',", p.old_amount, SqlStr(p.deal_no), SqlStr(p.old_flowno), SqlStr(p.visa_no));
                        // The same two-character trim as the sale lines gives cm_branch; give_pay
                        // is converted with ToDecimalEx before it is written.
                        strSql.AppendFormat("{0},'{1}','{2}',{3},{4})", 0, "0",SqlStr(p.branch_no.Substring(0, p.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(p.give_pay));
                        Log.WriteDebug(GetType(), "支付信息=" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        if (m.is_vip == "1")
                        {
                            // The pay_way test is case-insensitive, so both "m" and "M" payments
                            // trigger the deduction.
                            if (p.pay_way.ToLower() == "m")
                            {
                                strSql = new StringBuilder();
                                // The points change is passed as the negative of give_pay, so a
                                // give_pay of 5 is booked as -5 and the memo text ends in -5.
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",SqlStr(p.branch_no), SqlStr(p.oper_id),SqlStr(sheetNo),SqlStr(p.vip_no),-p.give_pay,0,"积分抵现增减积分："+(-p.give_pay));
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString() + "");
                                detailSql.Add(strSql.ToString());
                            }
                        }
                    }
                    // Return links are only written when retflow has entries; the same test below
                    // decides that pr_update_sale is skipped for returns.
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                        foreach (pos_t_retflowParam p in m.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", SqlStr(p.flow_no));
                            // A missing oper_date is written as an empty string literal.
                            strSql.AppendFormat("'{0}',",p.oper_date.HasValue? Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss"):"", p.oper_id);
                            strSql.AppendFormat("'{0}','{1}')", SqlStr(p.oper_id), SqlStr(p.ret_flowno));
                            Log.WriteDebug(GetType(), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    // Third-party payment rows: blank other1 to other5 are normalized to empty
                    // strings before quoting.
                    if (m.bwpay != null && m.bwpay.Count > 0)
                    {
                        foreach (pos_t_bwpayflowParam bwPay in m.bwpay)
                        {
                            string other1 = string.IsNullOrWhiteSpace(bwPay.other1) ? "" : bwPay.other1;
                            string other2 = string.IsNullOrWhiteSpace(bwPay.other2) ? "" : bwPay.other2;
                            string other3 = string.IsNullOrWhiteSpace(bwPay.other3) ? "" : bwPay.other3;
                            string other4 = string.IsNullOrWhiteSpace(bwPay.other4) ? "" : bwPay.other4;
                            string other5 = string.IsNullOrWhiteSpace(bwPay.other5) ? "" : bwPay.other5;
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_bwpayflow(");
                            strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strSql.Append("values(");
                            // sell_way is placed in the SQL without quotes, and pay_amount is
                            // written as a number.
                            strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlStr(bwPay.flow_no), SqlStr(bwPay.order_no), bwPay.sell_way, SqlStr(bwPay.pay_type));
                            strSql.AppendFormat("'{0}',{1},", SqlStr(bwPay.pay_way), bwPay.pay_amount);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(other1),SqlStr(other2),SqlStr(other3),SqlStr(other4),SqlStr(other5));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(bwPay.oper_type), SqlStr(bwPay.jh), SqlStr(bwPay.oper_id), SqlStr(bwPay.branch_jg));
                            // pay_from is always '1'.
                            strSql.AppendFormat("'{0}','1')", bwPay.oper_date.HasValue ? Convert.ToDateTime(bwPay.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", bwPay.oper_id);
                            Log.WriteDebug(GetType(), "第三方支付=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    // A member sale needs vipSale with a vip_no; without it the call returns an
                    // error and nothing queued so far, for any sale in the batch, is executed.
                    if (m.is_vip == "1")
                    {
                        if (m.vipSale == null || string.IsNullOrWhiteSpace(m.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        /* 加积分*/
                        vipSheetNo = m.vipSale.sheet_no;
                        // vipNo, vipSheetNo and sellWay are overwritten by each member sale, so
                        // the points read back at the end belong to the last member sale in the
                        // batch.
                        vipNo = m.vipSale.vip_no;
                        sellWay = m.vipSale.sell_way;
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlStr(m.vipSale.sheet_no), SqlStr(m.vipSale.vip_no), SqlStr(m.vipSale.sell_way));//本店计算积分
                        detailSql.Add(strSql.ToString());
                        Log.WriteDebug(GetType(), "上传积分=" + strSql.ToString() + "");


                        // The per-sale member spending list is only used when is_nopay is not "1"
                        // and is_vippay is "1"; in that case an empty or missing vipSaleList
                        // returns an error for the whole call.
                        if (m.is_nopay != "1")
                        {
                            //上传 会员智能返回时付款0元，和消费金额为0 的更新
                            if (m.is_vippay == "1")
                            {
                                if (m.vipSaleList == null || m.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }
                                // One procedure call is queued per vipSaleList entry; the choice
                                // between the return and sale procedure follows
                                // m.vipSale.sell_way, not a field of the entry.
                                foreach (VipSaleParam v in m.vipSaleList)
                                {
                                    //判断销售还是退货
                                    if (m.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        // For sell_way "B", pr_vippos_retsheet receives sheet_amt
                                        // twice followed by 0, and a memo prefixed with 移动端付款；.
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlStr(v.vip_no), v.sheet_amt, v.sheet_amt, 0, SqlStr("移动端付款；" + v.memo));
                                        detailSql.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        // Otherwise pr_vippos_SaleSpare receives sheet_amt, the
                                        // prefixed memo and the entry's sale_date.
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlStr(v.vip_no), v.sheet_amt, SqlStr("移动端付款；" + v.memo), SqlStr(v.sale_date));
                                        detailSql.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(GetType(), "上传会员消费金额=" + strSql.ToString() + "");
                                }
                            }
                        }
                    }
                    // pr_update_sale runs only for sales without retflow entries, using the first
                    // line's branch_no and flow_no with a final argument '0'.
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                    }
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlStr(m.detail[0].branch_no), SqlStr(m.detail[0].flow_no));
                        detailSql.Add(strSql.ToString());
                        Log.WriteDebug(GetType(), "处理限量=" + strSql.ToString() + "");
                    }
                }
            }

            // If every sale was a duplicate, the list is empty, nothing is executed and the result
            // keeps bResult false with the last duplicate message.
            if (detailSql.Count > 0)
            {
                string retError = string.Empty;
                // Success needs both a positive return and an empty retError; a positive return
                // with error text still reports failure with that text.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref retError) > 0)
                {
                    if (string.IsNullOrWhiteSpace(retError))
                    {
                        strSql = new System.Text.StringBuilder();
                        // Points are read with oper_type 'IB' when the last member sale had
                        // sell_way "B" and 'IA' in every other case, including a batch with no
                        // member sale, where card and sheet are both empty strings.
                        if (sellWay == "B")
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                        }
                        else
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                        }
                        SqlParameter[] vipParams = new SqlParameter[]
                        {
                            new SqlParameter("@card_id", vipNo ?? string.Empty),
                            new SqlParameter("@sheet_no", vipSheetNo ?? string.Empty)
                        };
                        Log.WriteDebug(GetType(), "销售单据积分=" + strSql.ToString() + "");
                        // The value of oper_money becomes oResult as a decimal; this is the points
                        // figure the client shows for the sale.
                        decimal vipIntegral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString(), vipParams));
                        result.oResult = vipIntegral;
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + retError;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + retError;
                }
            }

            // result.key is only set when at least one sheet was rejected.
            if (repeatSheetNoList != null && repeatSheetNoList.Count > 0) result.key = JsonHelp.ToString(repeatSheetNoList);
            return result;
        }

        /// <summary>
        /// 检查是否有单据
        //1)在单据pos_t_saleflow中单号和时间是否存在，如果存在单号，就可以判断单号；
        //2)之后在检查时间，如果一致，就可以判断时间
        /// </summary>
        /// <param name="sheetno">单号</param>
        /// <param name="sale_money">单据金额</param>
        /// <param name="sale_qty">销售数量</param>
        /// <param name="oper_date">时间</param>
        /// <returns>-1:单号未重复，其余数值代表重复</returns>
        public int ChkSheetNo(string sheetno, decimal sale_money,decimal sale_qty,string oper_date,string table_name,int detailCount =0)
        {
            // Tells whether a sheet number is already stored in the given table: -1 when no row
            // has that flow_no, 1 when rows exist but none has the same oper_date, and 2 when a
            // row matches both. The table name is placed into the query text, and callers pass
            // pos_t_saleflow or pos_t_saleflow_gj.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            // The first query only counts rows with the sheet number, read WITH(NOLOCK) so it does
            // not wait on writers.
            strSql.AppendFormat(" select flow_id,flow_no,oper_date,sale_money from {0}  WITH(NOLOCK) where flow_no=@flow_no ",table_name);
            strSql.Append(" )aa");
            // A null sheet number is sent as an empty string, which only matches rows whose
            // flow_no is empty.
            SqlParameter[] p1 = new SqlParameter[] { new SqlParameter("@flow_no", sheetno ?? string.Empty) };
            Log.WriteDebug(GetType(), "检查是否有单据1:" + UtilityHandler.ToStringEx(strSql) + "");
            int ret = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), p1));
            // The time is only compared when the number already exists; a free number returns -1
            // at once without a second query.
            if (ret > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                // oper_date arrives as text in yyyy-MM-dd HH:mm:ss form, so a match must agree to
                // the second: a stored row one second apart counts as a different sheet.
                strSql.AppendFormat(" select oper_date from {0}  WITH(NOLOCK) where flow_no=@flow_no  and  oper_date=@oper_date ", table_name);
                strSql.Append(" )aa");
                SqlParameter[] p2 = new SqlParameter[]
                {
                    new SqlParameter("@flow_no", sheetno ?? string.Empty),
                    new SqlParameter("@oper_date", oper_date ?? string.Empty)
                };
                Log.WriteDebug(GetType(), "检查是否有单据:" + UtilityHandler.ToStringEx(strSql) + "");
                int ret1 = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), p2));

                // 2 marks a repeat of the same sheet, and 1 marks a clash of numbers between
                // different sheets.
                if (ret1 > 0)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 前台会员销售
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> models, string key)
        {
            // Uploads a batch of cashier sales like QianTaiSaleAdd_bak, and also writes a sale
            // master row and detail_org rows. Sales under company "jrf" whose member card is not
            // in pos_t_vip_info get no local points; they are copied into otherVipField and sent
            // afterwards to the remote member service, which supplies the returned points. All
            // queued statements for the batch run in one DbHelperSQL call, after one queued remote
            // payload has been retried.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            string vipNo = string.Empty;
            string sellWay = string.Empty;
            string vipServiceUrl = string.Empty;
            string vipSheetNo = string.Empty;

            List<string> detailSql = new List<string>();
            List<string> sheet_noList = new List<string>();

            CommandInfo cmd = new CommandInfo();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            List<repeatSheetNo> repeatSheetNoList = new List<repeatSheetNo>();
            repeatSheetNo repeatsheetno = null;
            // otherVipNum is set to "1" as soon as any sale in the batch is a remote member sale
            // and is never reset within the call; it decides below whether points are read locally
            // or fetched from the remote service.
            string otherVipNum = string.Empty;
            string otherVip = string.Empty;
            // Copies of the remote member sales, collected during the loop and sent after the
            // local statements succeed.
            List<QianTaiSaleParam> otherVipField = new List<QianTaiSaleParam>();
            foreach (QianTaiSaleParam m in models)
            {
                if (m == null || m.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // otherVip is reset for each sale so the remote-member decision applies only to
                // the current sale.
                otherVip = string.Empty;
                // Only company "jrf" is checked for remote members; for every other company
                // otherVip stays empty and the sale is handled locally.
                if (m.company == "jrf")
                {
                    // The sale counts as local when there is no member, the member number is
                    // blank, or the card already exists in pos_t_vip_info; e.g. card X found in
                    // pos_t_vip_info gives otherVip "0", card Y not found gives "1".
                    if (m.vipSale == null || string.IsNullOrWhiteSpace(m.vipSale.vip_no) || DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlStr(m.vipSale.vip_no) + "'") > 0)
                    {
                        otherVip = "0";
                    }
                    else
                    {
                        otherVipNum = "1";
                        otherVip = "1";
                    }
                }
               
                // The first line's flow_no becomes the sheet number for every sale-line, org-line
                // and payment insert of this sale, so m.detail must hold at least one line.
                sheetNo = m.detail[0].flow_no;
                int detailCount = m.detail.Count;
                // Every sheet number is logged after the loop, duplicates included.
                sheet_noList.Add(sheetNo);
                decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_money));
                decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_qnty));
                // A result above zero marks a duplicate; the sale is then listed in
                // repeatSheetNoList and skipped, and the loop goes on.
                int res = ChkSheetNo(sheetNo, sale_money, sale_qty, Convert.ToDateTime(m.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow", detailCount);
                Log.WriteDebug(GetType(), "QianTaiSaleAdd单据重复调试 =" + res);
                if (res > 0)
                {
                    repeatsheetno = new repeatSheetNo();
                    if (res == 1)
                    {
                        errorEr = ErrorCode.单据单号重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.单据信息重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "单据重复，请勿重复上传：" + sheetNo);
                    }
                }
                else
                {
                    // The master row is only written when saleflowMaster exists and has a
                    // non-blank flow_no; its upload_date is set by the database with getdate().
                    if (m.saleflowMaster != null && !string.IsNullOrWhiteSpace(m.saleflowMaster.flow_no))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_master(");
                        strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        strSql.Append("free_amount,memo,voucher_no,upload_date)");
                        strSql.Append(" values (");
                        // The master's oper_date is formatted to the second; text fields go
                        // through SqlStr and amounts are written as numbers.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',",
                            SqlStr(m.saleflowMaster.flow_no), m.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss"),SqlStr(m.saleflowMaster.branch_no),
                            SqlStr(m.saleflowMaster.oper_id),SqlStr(m.saleflowMaster.order_from),SqlStr(m.saleflowMaster.deal_no));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                            SqlStr(m.saleflowMaster.approve_flag),SqlStr(m.saleflowMaster.vip_no),SqlStr(m.saleflowMaster.work_group),
                            SqlStr(m.saleflowMaster.jh),SqlStr(m.saleflowMaster.sell_way),m.saleflowMaster.sale_amount);
                        strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                            m.saleflowMaster.old_sale_amount,m.saleflowMaster.sale_ft_lq,m.saleflowMaster.sale_ft_fl,
                            m.saleflowMaster.sale_ft_dx,m.saleflowMaster.pay_amount);
                        // free_amount is numeric while memo and voucher_no are quoted.
                        strSql.AppendFormat("{0},'{1}','{2}',getdate())", m.saleflowMaster.free_amount,SqlStr(m.saleflowMaster.memo),
                            SqlStr(m.saleflowMaster.voucher_no));

                        Log.WriteDebug(GetType(), "销售单头表 =" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(strSql.ToString());
                    }
                    // createTime holds the oper_date of the line being written.
                    string createTime = string.Empty;
                    foreach (pos_t_saleflowParam detail in m.detail)
                    {
                        // 查询对应货号信息
                        bi_t_item_infoResult detailModel = new BizGoods().GetInfo(detail.item_no);
                        if (detailModel == null || detailModel.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + detail.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return result;
                        }
                        // Each line's own oper_date, cut to whole seconds, is what goes into its
                        // insert.
                        createTime = Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                        strSql.Append("values (");
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detailModel.item_no), detail.source_price, detail.sale_price);
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detail.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                        // old_flowno is always written empty here, unlike QianTaiSaleAdd_bak which
                        // copies it from the line.
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0, SqlStr(detail.deal_no), "", createTime);
                        // cl_flag is taken from the line and defaults to "0" when blank; the other
                        // flag and counter columns are fixed as in the plain sale insert.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                            "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), SqlStr(string.IsNullOrWhiteSpace(detail.cl_flag) ? "0" : detail.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet), SqlStr(detail.pub_flag3));
                        Log.WriteDebug(GetType(), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(strSql.ToString());
                    }
                    // detail_org lines are written to pos_t_saleflow_org with the same column
                    // layout, but their item_no comes from the uploaded line and they are not
                    // checked against the goods master.
                    if (m.detail_org != null && m.detail_org.Count > 0)
                    {
                        createTime = string.Empty;
                        foreach (pos_t_saleflow_orgParam detail in m.detail_org)
                        {
                            createTime = Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_saleflow_org(");
                            strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                            strSql.Append("sale_qnty,sale_money,cost_price,");
                            strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                            strSql.Append("other1,item_subno,special_type,jh,");
                            strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                            strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                            strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                            strSql.Append("values (");
                            // The org lines also use the sale's sheet number and store quantity
                            // and money without sign.
                            strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detail.item_no), detail.source_price, detail.sale_price);
                            strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detail.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                            strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0, SqlStr(detail.deal_no), "", createTime);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                                "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), SqlStr(string.IsNullOrWhiteSpace(detail.cl_flag) ? "0" : detail.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet), SqlStr(detail.pub_flag3));
                            Log.WriteDebug(GetType(), "组合销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(strSql.ToString());
                        }
                    }
                    // Payments follow the same card-number trimming as the other sale upload: more
                    // than 30 characters keeps the first 29 and prefixes the full number to memo.
                    foreach (pos_t_payflowParam p in m.pay)
                    {
                        string cardNo = UtilityHandler.ToStringEx(p.card_no);
                        string memo = UtilityHandler.ToStringEx(p.memo);
                        if (cardNo.Length > 30)
                        {
                            memo = UtilityHandler.ToStringEx(p.card_no) + " " + UtilityHandler.ToStringEx(p.memo);
                            cardNo = cardNo.Remove(29, cardNo.Length - 29);
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                        strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        strSql.Append("values(");
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", p.flow_id, SqlStr(sheetNo), p.sale_amount,SqlStr(p.branch_no));
                        strSql.AppendFormat("'{0}','{1}',", SqlStr(p.pay_way), SqlStr(p.sell_way));
                        // coin_rate comes from the payment and falls back to 1 when it is null.
                        strSql.AppendFormat("'{0}','{1}','{2}',{3},",SqlStr(cardNo),SqlStr(p.vip_no),
                            SqlStr(p.coin_no),p.coin_rate==null?new decimal(1):p.coin_rate);
                        strSql.AppendFormat("{0},", p.pay_amount);
                        strSql.AppendFormat("'{0}','{1}',",Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss"),SqlStr(p.oper_id));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",SqlStr(memo),"",SqlStr(p.jh),"0",SqlStr(p.work_group),0);
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',",p.old_amount,SqlStr(p.deal_no),SqlStr(p.old_flowno),SqlStr(p.visa_no));
                        strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",0,"0",SqlStr(p.branch_no.Substring(0, p.branch_no.Length - 2)),0
                            ,UtilityHandler.ToDecimalEx(p.give_pay));
                        Log.WriteDebug(GetType(), "支付信息=" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        if (m.is_vip == "1")
                        {
                            if (p.pay_way.ToLower() == "m")
                            {
                                // Points deductions are only queued for local members; a remote
                                // member's points are left to the remote service.
                                if (otherVip != "1")//二组会员不处理
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlStr(p.branch_no), SqlStr(p.oper_id), SqlStr(sheetNo), SqlStr(p.vip_no), -p.give_pay, 0, "积分抵现增减积分：" + (-p.give_pay));
                                    Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString() + "");
                                    detailSql.Add(strSql.ToString());
                                }
                            }
                        }
                    }
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                        foreach (pos_t_retflowParam p in m.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", SqlStr(p.flow_no));
                            strSql.AppendFormat("'{0}',", p.oper_date.HasValue ? Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", p.oper_id);
                            strSql.AppendFormat("'{0}','{1}')", SqlStr(p.oper_id), SqlStr(p.ret_flowno));
                            Log.WriteDebug(GetType(), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    if (m.bwpay != null && m.bwpay.Count > 0)
                    {
                        foreach (pos_t_bwpayflowParam bwPay in m.bwpay)
                        {
                            string other1 = string.IsNullOrWhiteSpace(bwPay.other1) ? "" : bwPay.other1;
                            string other2 = string.IsNullOrWhiteSpace(bwPay.other2) ? "" : bwPay.other2;
                            string other3 = string.IsNullOrWhiteSpace(bwPay.other3) ? "" : bwPay.other3;
                            string other4 = string.IsNullOrWhiteSpace(bwPay.other4) ? "" : bwPay.other4;
                            string other5 = string.IsNullOrWhiteSpace(bwPay.other5) ? "" : bwPay.other5;
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_bwpayflow(");
                            strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlStr(bwPay.flow_no), SqlStr(bwPay.order_no), bwPay.sell_way, SqlStr(bwPay.pay_type));
                            strSql.AppendFormat("'{0}',{1},", SqlStr(bwPay.pay_way), bwPay.pay_amount);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(other1), SqlStr(other2), SqlStr(other3), SqlStr(other4), SqlStr(other5));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(bwPay.oper_type), SqlStr(bwPay.jh), SqlStr(bwPay.oper_id), SqlStr(bwPay.branch_jg));
                            strSql.AppendFormat("'{0}','1')", bwPay.oper_date.HasValue ? Convert.ToDateTime(bwPay.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", bwPay.oper_id);
                            Log.WriteDebug(GetType(), "第三方支付=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    Log.WriteDebug(GetType(), "QianTaiSaleAdd是否会员 =" + m.is_vip);
                    // Member sales need vipSale with a vip_no, otherwise the call returns an error
                    // before anything in the batch is executed.
                    if (m.is_vip == "1")
                    {
                        if (m.vipSale == null || string.IsNullOrWhiteSpace(m.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        /* 加积分*/
                        vipSheetNo = m.vipSale.sheet_no;
                        vipNo = m.vipSale.vip_no;
                        sellWay = m.vipSale.sell_way;
                        Log.WriteDebug(GetType(), "QianTaiSaleAdd其他店铺的会员1是 =" + m.is_vip);
                        // Local members get pr_pos_vip_integral and, when applicable, the spending
                        // procedures; remote members instead get a copy queued for the member
                        // service.
                        if (otherVip != "1")//二组会员不处理
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlStr(m.vipSale.sheet_no), SqlStr(m.vipSale.vip_no), SqlStr(m.vipSale.sell_way));//本店计算积分
                            detailSql.Add(strSql.ToString());
                            Log.WriteDebug(GetType(), "上传积分=" + strSql.ToString() + "");


                            if (m.is_nopay != "1")
                            {
                                //上传 会员智能返回时付款0元，和消费金额为0 的更新
                                if (m.is_vippay == "1")
                                {
                                    if (m.vipSaleList == null || m.vipSaleList.Count <= 0)
                                    {
                                        result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                        return result;
                                    }
                                    foreach (VipSaleParam v in m.vipSaleList)
                                    {
                                        //判断销售还是退货
                                        if (m.vipSale.sell_way == "B")
                                        {
                                            strSql = new StringBuilder();
                                            strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                            strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlStr(v.vip_no), v.sheet_amt, v.sheet_amt, 0, SqlStr("移动端付款；" + v.memo));
                                            detailSql.Add(strSql.ToString());
                                        }
                                        else
                                        {
                                            strSql = new StringBuilder();
                                            strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                            strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlStr(v.vip_no), v.sheet_amt, SqlStr("移动端付款；" + v.memo), SqlStr(v.sale_date));
                                            detailSql.Add(strSql.ToString());
                                        }
                                        Log.WriteDebug(GetType(), "上传会员消费金额=" + strSql.ToString() + "");
                                    }
                                }
                            }
                        }
                        else
                        {
                            QianTaiSaleParam otherVipParam = new QianTaiSaleParam();
                            // A JSON round trip produces a separate object, so clearing company,
                            // bwpay, detail and retflow below does not change m; the copy keeps
                            // the payments, vipSale and vipSaleList.
                            otherVipParam = JsonHelp.ToObject<QianTaiSaleParam>(JsonHelp.ToString(m));
                            otherVipParam.company = "";
                            otherVipParam.bwpay = null;
                            otherVipParam.detail = null;
                            otherVipParam.retflow = null;
                            otherVipField.Add(otherVipParam);
                        }
                    }
                    // pr_update_sale is queued only for sales without retflow entries.
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                    }
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlStr(m.detail[0].branch_no), SqlStr(m.detail[0].flow_no));
                        detailSql.Add(strSql.ToString());
                        Log.WriteDebug(GetType(), "处理限量=" + strSql.ToString() + "");
                    }
                }
            }
            // The logged list contains every sheet number seen, including rejected ones.
            Log.WriteInfo(GetType(), "安卓QianTaiSaleAdd上传单号:" + JsonHelp.ToString(sheet_noList));
            if (detailSql.Count > 0)
            {
                string retError = string.Empty;
                // Only the first sale's company decides whether queued remote payloads are retried
                // and which service address is used.
                if (models[0].company == "jrf")
                {
                    // The Utils.isHT() flag chooses both the address lookup and which resend and
                    // upload methods are used; the same test is repeated after the batch so the
                    // pair stays consistent.
                    if (Utils.isHT() == "1")
                    {
                        vipServiceUrl = new BizHuiYuan().GetVipService(vipNo);
                        // The address is looked up with the last member number seen in the loop,
                        // and one queued remote payload, the oldest, is retried before the new
                        // sales are written.
                        GetVipSaleUp_new();
                    }
                    else
                    {
                        // Without the flag, the address comes from the vip_srv3_addr setting and
                        // is passed to GetVipSaleUp.
                        vipServiceUrl = new BizHuiYuan().GetVipService("vip_srv3_addr");
                        Log.WriteDebug(GetType(), "安卓GetVipSaleUp addr " + vipServiceUrl);
                        GetVipSaleUp(vipServiceUrl);
                    }
                }
                retError = string.Empty;
                // The whole batch of statements for every accepted sale runs in this single call;
                // success requires a positive return and empty retError.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref retError) > 0)
                {
                    Log.WriteDebug(GetType(), "安卓QianTaiSaleAdd上传单号执行完毕1:otherVip "+ otherVipNum +","+retError);
                    if (string.IsNullOrWhiteSpace(retError))
                    {
                        // When no sale in the batch was a remote member sale, the points are read
                        // from pos_t_vip_flow for the last member sale, using 'IB' for sell_way
                        // "B" and 'IA' otherwise.
                        if (otherVipNum != "1")
                        {
                            strSql = new System.Text.StringBuilder();
                            if (sellWay == "B")
                            {
                                strSql.Append("select oper_money from pos_t_vip_flow  WITH(NOLOCK) where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                            }
                            else
                            {
                                strSql.Append("select oper_money from pos_t_vip_flow  WITH(NOLOCK) where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                            }
                            SqlParameter[] vipParams = new SqlParameter[]
                            {
                                new SqlParameter("@card_id", vipNo ?? string.Empty),
                                new SqlParameter("@sheet_no", vipSheetNo ?? string.Empty)
                            };
                            Log.WriteDebug(GetType(), "销售单据积分=" + strSql.ToString() + "");
                            decimal vipIntegral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString(), vipParams));
                            result.oResult = vipIntegral;
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            Log.WriteDebug(GetType(), "QianTaiSaleAdd 其他店铺的会员1是 =" + otherVipNum);
                            if (otherVipNum == "1")
                            {
                                decimal vipIntegral = 0;
                                // Remote member sales are sent only after the local rows are
                                // saved; the points the service returns (0 when it fails) become
                                // oResult.
                                if (Utils.isHT() == "1")
                                    UpQianTaiVipSale_new(otherVipField, key, vipServiceUrl, out vipIntegral);
                                else
                                    UpQianTaiVipSale(otherVipField, key, vipServiceUrl, out vipIntegral);
                                result.oResult = vipIntegral;
                            }
                            // The call reports success even if the remote send failed, because a
                            // failed send is queued for later resending inside the upload method.
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + retError;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + retError;
                }
            }

            // result.key lists the rejected sheets whenever at least one was rejected, independent
            // of whether the rest succeeded.
            if (repeatSheetNoList != null && repeatSheetNoList.Count > 0) result.key = JsonHelp.ToString(repeatSheetNoList);
            Log.WriteInfo(GetType(), "QianTaiSaleAdd销售单据上传完毕 =" + vipSheetNo + "," + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 按单退换前台会员销售
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result QianTaiSaleAddByTY(List<QianTaiSaleParam> models, string key)
        {
            // Same upload as QianTaiSaleAdd, but each sale is written and confirmed on its own
            // instead of as one batch. Each sale's statements are joined into one command text and
            // executed inside the loop. Remote-member resending and sending also happen per sale,
            // and a failure of any sale is kept in failMsg so it decides the final result.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            string vipNo = string.Empty;
            string sellWay = string.Empty;
            string vipServiceUrl = string.Empty;
            string vipSheetNo = string.Empty;


            List<string> sheet_noList = new List<string>();
            // upLoadSql holds at most one entry, the joined statements of the current sale, and is
            // emptied after each execution.
            List<string> upLoadSql = new List<string>();
            // Remembers the last execution failure so that a later successful sale cannot
            // overwrite it in the final result.
            string failMsg = string.Empty;

            CommandInfo cmd = new CommandInfo();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            List<repeatSheetNo> repeatSheetNoList = new List<repeatSheetNo>();
            repeatSheetNo repeatsheetno = null;
            string otherVipNum = string.Empty;
            string otherVip = string.Empty;
            List<QianTaiSaleParam> otherVipField = new List<QianTaiSaleParam>();
            foreach (QianTaiSaleParam m in models)
            {
                // A fresh statement list per sale keeps one sale's statements out of the next
                // sale's command.
                List<string> detailSql = new List<string>();
                if (m == null || m.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                otherVip = string.Empty;
                // Same remote-member test as QianTaiSaleAdd: company "jrf" with a member card not
                // found in pos_t_vip_info sets otherVip and otherVipNum to "1".
                if (m.company == "jrf")
                {
                    if (m.vipSale==null||string.IsNullOrWhiteSpace( m.vipSale.vip_no) || DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlStr(m.vipSale.vip_no) + "'") > 0)
                    {
                        otherVip = "0";
                    }
                    else
                    {
                        otherVipNum = "1";
                        otherVip = "1";
                    }
                }
                // The sheet number is taken from the first line; m.detail must not be empty.
                sheetNo = m.detail[0].flow_no;
                int detailCount = m.detail.Count;
                sheet_noList.Add(sheetNo);
                decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_money));
                decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(m.detail[0].sale_qnty));
                // Duplicates are recorded in repeatSheetNoList and the sale is skipped; earlier
                // and later sales are unaffected.
                int res = ChkSheetNo(sheetNo, sale_money, sale_qty, Convert.ToDateTime(m.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow", detailCount);
                Log.WriteDebug(GetType(), "QianTaiSaleAddByTy单据重复调试 =" + res);
                // Because each sale is executed inside the loop, an early return for a later sale
                // (wrong softid, unknown item, missing member) leaves the sales handled before it
                // already saved.
                if (res > 0)
                {
                    repeatsheetno = new repeatSheetNo();
                    if (res == 1)
                    {
                        errorEr = ErrorCode.单据单号重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "ByTy单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        errorEr = ErrorCode.单据信息重复;
                        repeatsheetno.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        repeatsheetno.sheet_no = sheetNo;
                        repeatSheetNoList.Add(repeatsheetno);

                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "ByTy单据重复，请勿重复上传：" + sheetNo);
                    }
                }
                else
                {
                    // The master row is written only when saleflowMaster has a non-blank flow_no;
                    // upload_date comes from getdate().
                    if (m.saleflowMaster != null && !string.IsNullOrWhiteSpace(m.saleflowMaster.flow_no))
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow_master(");
                        strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                        strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                        strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                        strSql.Append("free_amount,memo,voucher_no,upload_date)");
                        strSql.Append(" values (");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',",
                            SqlStr(m.saleflowMaster.flow_no), m.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(m.saleflowMaster.branch_no),
                            SqlStr(m.saleflowMaster.oper_id), SqlStr(m.saleflowMaster.order_from), SqlStr(m.saleflowMaster.deal_no));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                            SqlStr(m.saleflowMaster.approve_flag), SqlStr(m.saleflowMaster.vip_no), SqlStr(m.saleflowMaster.work_group),
                            SqlStr(m.saleflowMaster.jh), SqlStr(m.saleflowMaster.sell_way), m.saleflowMaster.sale_amount);
                        strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                            m.saleflowMaster.old_sale_amount, m.saleflowMaster.sale_ft_lq, m.saleflowMaster.sale_ft_fl,
                            m.saleflowMaster.sale_ft_dx, m.saleflowMaster.pay_amount);
                        strSql.AppendFormat("{0},'{1}','{2}',getdate())", m.saleflowMaster.free_amount, SqlStr(m.saleflowMaster.memo),
                            SqlStr(m.saleflowMaster.voucher_no));

                        Log.WriteDebug(GetType(), "ByTy销售单头表 =" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(strSql.ToString());
                    }
                    string createTime = string.Empty;
                    // Each line must match a goods record; its item_no comes from the goods master
                    // and item_subno from the uploaded line.
                    foreach (pos_t_saleflowParam detail in m.detail)
                    {
                        /// 查询对应货号信息
                        bi_t_item_infoResult detailModel = new BizGoods().GetInfo(detail.item_no);
                        if (detailModel == null || detailModel.item_subno == null)
                        {
                            result.errMsg = "销售流水明细单号[" + detail.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return result;
                        }
                        createTime = Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_saleflow(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                        strSql.Append("sale_qnty,sale_money,cost_price,");
                        strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                        strSql.Append("other1,item_subno,special_type,jh,");
                        strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                        strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                        strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                        strSql.Append("values (");
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detailModel.item_no), detail.source_price, detail.sale_price);
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detail.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0, SqlStr(detail.deal_no), "", createTime);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                            "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), SqlStr(string.IsNullOrWhiteSpace(detail.cl_flag) ? "0" : detail.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet), SqlStr(detail.pub_flag3));
                        Log.WriteDebug(GetType(), "ByTy销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(strSql.ToString());
                    }
                    // Org lines go to pos_t_saleflow_org with their own item_no and oper_date and
                    // no goods lookup.
                    if (m.detail_org != null && m.detail_org.Count > 0)
                    {
                        createTime = string.Empty;
                        foreach (pos_t_saleflow_orgParam detail in m.detail_org)
                        {
                            Log.WriteDebug(GetType(), "1 pos_t_saleflow_org.branch_no=" + detail.branch_no);
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_saleflow_org(");
                            strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                            strSql.Append("sale_qnty,sale_money,cost_price,");
                            strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                            strSql.Append("other1,item_subno,special_type,jh,");
                            strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                            strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                            strSql.Append("cm_branch,memo4,spec_sheet,pub_flag3)");
                            strSql.Append("values (");
                            // Quantity and money are stored without sign; cm_branch drops the last
                            // two characters of branch_no.
                            strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detail.item_no), detail.source_price, detail.sale_price);
                            strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detail.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                            strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0, SqlStr(detail.deal_no), "", Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                                "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), SqlStr(string.IsNullOrWhiteSpace(detail.cl_flag) ? "0" : detail.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet), SqlStr(detail.pub_flag3));
                            Log.WriteDebug(GetType(), "组合销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(strSql.ToString());
                        }
                    }
                    // Payments: card numbers longer than 30 characters are cut to 29 with the full
                    // number kept in memo, and a null coin_rate is written as 1.
                    foreach (pos_t_payflowParam p in m.pay)
                    {
                        string cardNo = UtilityHandler.ToStringEx(p.card_no);
                        string memo = UtilityHandler.ToStringEx(p.memo);
                        if (cardNo.Length > 30)
                        {
                            memo = UtilityHandler.ToStringEx(p.card_no) + " " + UtilityHandler.ToStringEx(p.memo);
                            cardNo = cardNo.Remove(29, cardNo.Length - 29);
                        }
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_payflow(");
                        strSql.Append("flow_id,flow_no,sale_amount,branch_no,");
                        strSql.Append("pay_way,sell_way,");
                        strSql.Append("card_no,vip_no,coin_no,coin_rate,");
                        strSql.Append("pay_amount,");
                        strSql.Append("oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,max_change,");
                        strSql.Append("old_amount,deal_no,old_flowno,visa_no,");
                        strSql.Append("local_change,remote_flag,cm_branch,old_change,give_pay)");
                        strSql.Append("values(");
                        strSql.AppendFormat("{0},'{1}',{2},'{3}',", p.flow_id, SqlStr(sheetNo), p.sale_amount, SqlStr(p.branch_no));
                        strSql.AppendFormat("'{0}','{1}',", SqlStr(p.pay_way), SqlStr(p.sell_way));
                        strSql.AppendFormat("'{0}','{1}','{2}',{3},", SqlStr(cardNo), SqlStr(p.vip_no),
                            SqlStr(p.coin_no), p.coin_rate == null ? new decimal(1) : p.coin_rate);
                        strSql.AppendFormat("{0},", p.pay_amount);
                        strSql.AppendFormat("'{0}','{1}',", Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), SqlStr(p.oper_id));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlStr(memo), "", SqlStr(p.jh), "0", SqlStr(p.work_group), 0);
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',", p.old_amount, SqlStr(p.deal_no), SqlStr(p.old_flowno), SqlStr(p.visa_no));
                        strSql.AppendFormat("{0},'{1}','{2}',{3},{4})", 0, "0", SqlStr(p.branch_no.Substring(0, p.branch_no.Length - 2)), 0
                            , UtilityHandler.ToDecimalEx(p.give_pay));
                        Log.WriteDebug(GetType(), "ByTy支付信息=" + UtilityHandler.ToStringEx(strSql) + "");
                        detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        if (m.is_vip == "1")
                        {
                            if (p.pay_way.ToLower() == "m")
                            {
                                if (otherVip != "1")//二组会员不处理
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlStr(p.branch_no), SqlStr(p.oper_id), SqlStr(sheetNo), SqlStr(p.vip_no), -p.give_pay, 0, "积分抵现增减积分：" + (-p.give_pay));
                                    Log.WriteDebug(GetType(), "ByTy积分抵扣:" + strSql.ToString() + "");
                                    detailSql.Add(strSql.ToString());
                                }
                            }
                        }
                    }
                    // Return links to pos_t_retflow are written only when retflow has entries; a
                    // missing oper_date is written as an empty string.
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                        foreach (pos_t_retflowParam p in m.retflow)
                        {
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_retflow(");
                            strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}',", SqlStr(p.flow_no));
                            strSql.AppendFormat("'{0}',", p.oper_date.HasValue ? Convert.ToDateTime(p.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", p.oper_id);
                            strSql.AppendFormat("'{0}','{1}')", SqlStr(p.oper_id), SqlStr(p.ret_flowno));
                            Log.WriteDebug(GetType(), "ByTy按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    if (m.bwpay != null && m.bwpay.Count > 0)
                    {
                        foreach (pos_t_bwpayflowParam bwPay in m.bwpay)
                        {
                            string other1 = string.IsNullOrWhiteSpace(bwPay.other1) ? "" : bwPay.other1;
                            string other2 = string.IsNullOrWhiteSpace(bwPay.other2) ? "" : bwPay.other2;
                            string other3 = string.IsNullOrWhiteSpace(bwPay.other3) ? "" : bwPay.other3;
                            string other4 = string.IsNullOrWhiteSpace(bwPay.other4) ? "" : bwPay.other4;
                            string other5 = string.IsNullOrWhiteSpace(bwPay.other5) ? "" : bwPay.other5;
                            strSql = new StringBuilder();
                            strSql.Append("insert into pos_t_bwpayflow(");
                            strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                            strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                            strSql.Append("values(");
                            strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlStr(bwPay.flow_no), SqlStr(bwPay.order_no), bwPay.sell_way, SqlStr(bwPay.pay_type));
                            strSql.AppendFormat("'{0}',{1},", SqlStr(bwPay.pay_way), bwPay.pay_amount);
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(other1), SqlStr(other2), SqlStr(other3), SqlStr(other4), SqlStr(other5));
                            strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(bwPay.oper_type), SqlStr(bwPay.jh), SqlStr(bwPay.oper_id), SqlStr(bwPay.branch_jg));
                            strSql.AppendFormat("'{0}','1')", bwPay.oper_date.HasValue ? Convert.ToDateTime(bwPay.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", bwPay.oper_id);
                            Log.WriteDebug(GetType(), "ByTy第三方支付=" + UtilityHandler.ToStringEx(strSql) + "");
                            detailSql.Add(UtilityHandler.ToStringEx(strSql));
                        }
                    }
                    Log.WriteDebug(GetType(), "ByTyQianTaiSaleAdd是否会员 =" + m.is_vip);
                    // A member sale without vipSale or vip_no returns an error; sales already
                    // executed earlier in the loop stay saved.
                    if (m.is_vip == "1")
                    {
                        if (m.vipSale == null || string.IsNullOrWhiteSpace(m.vipSale.vip_no))
                        {
                            result.errMsg = "会员为空或不合法，请上传会员号!";
                            return result;
                        }
                        /* 加积分*/
                        vipSheetNo = m.vipSale.sheet_no;
                        vipNo = m.vipSale.vip_no;
                        sellWay = m.vipSale.sell_way;
                        Log.WriteDebug(GetType(), "QianTaiSaleAddByTy其他店铺的会员1是 =" + m.is_vip);
                        // Local members get their points and spending procedures queued in this
                        // sale's command; remote members are copied into otherVipField for the
                        // member service.
                        if (otherVip != "1")//二组会员不处理
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlStr(m.vipSale.sheet_no), SqlStr(m.vipSale.vip_no), SqlStr(m.vipSale.sell_way));//本店计算积分
                            detailSql.Add(strSql.ToString());
                            Log.WriteDebug(GetType(), "上传积分=" + strSql.ToString() + "");


                            if (m.is_nopay != "1")
                            {
                                //上传 会员智能返回时付款0元，和消费金额为0 的更新
                                if (m.is_vippay == "1")
                                {
                                    if (m.vipSaleList == null || m.vipSaleList.Count <= 0)
                                    {
                                        result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                        return result;
                                    }
                                    foreach (VipSaleParam v in m.vipSaleList)
                                    {
                                        //判断销售还是退货
                                        if (m.vipSale.sell_way == "B")
                                        {
                                            strSql = new StringBuilder();
                                            strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                            strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlStr(v.vip_no), v.sheet_amt, v.sheet_amt, 0, SqlStr("移动端付款；" + v.memo));
                                            detailSql.Add(strSql.ToString());
                                        }
                                        else
                                        {
                                            strSql = new StringBuilder();
                                            strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlStr(v.branch_no), SqlStr(v.user), SqlStr(v.sheet_no));
                                            strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlStr(v.vip_no), v.sheet_amt, SqlStr("移动端付款；" + v.memo), SqlStr(v.sale_date));
                                            detailSql.Add(strSql.ToString());
                                        }
                                        Log.WriteDebug(GetType(), "ByTy上传会员消费金额=" + strSql.ToString() + "");
                                    }
                                }
                            }
                            
                        }
                        else
                        {
                            QianTaiSaleParam otherVipParam = new QianTaiSaleParam();
                            otherVipParam = JsonHelp.ToObject<QianTaiSaleParam>(JsonHelp.ToString(m));
                            otherVipParam.company = "";
                            otherVipParam.bwpay = null;
                            otherVipParam.detail = null;
                            otherVipParam.retflow = null;
                            otherVipField.Add(otherVipParam);
                        }
                    }
                    // pr_update_sale is added only when the sale has no retflow entries.
                    if (m.retflow != null && m.retflow.Count > 0)
                    {
                    }
                    else
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlStr(m.detail[0].branch_no), SqlStr(m.detail[0].flow_no));
                        detailSql.Add(strSql.ToString());
                        Log.WriteDebug(GetType(), "ByTy处理限量=" + strSql.ToString() + "");
                    }

                    // Each statement is followed by a semicolon, e.g. statements A, B and C become
                    // "A;B;C;", so the sale runs as one command text.
                    StringBuilder sbDetailSql = new StringBuilder();
                    foreach (string s in detailSql)
                    {
                        sbDetailSql.Append(s+";");
                    }
                    upLoadSql.Add(UtilityHandler.ToStringEx(sbDetailSql));
                    Log.WriteInfo(GetType(), "安卓QianTaiSaleAddByTy上传单号:" + JsonHelp.ToString(sheet_noList));


                    // This is always true right after the Add above, so each accepted sale reaches
                    // the execution step.
                    if (upLoadSql.Count > 0)
                    {
                        // The resend of one queued remote payload runs once per accepted sale,
                        // before that sale is written, and uses the first sale's company.
                        if (models[0].company == "jrf")
                        {
                            if (Utils.isHT() == "1")
                            {
                                vipServiceUrl = new BizHuiYuan().GetVipService(vipNo);
                                GetVipSaleUp_new();
                            }
                            else
                            {
                                vipServiceUrl = new BizHuiYuan().GetVipService("vip_srv3_addr");
                                Log.WriteDebug(GetType(), "安卓UpQianTaiVipSaleByTy addr " + vipServiceUrl);
                                GetVipSaleUp(vipServiceUrl);
                            }
                        }

                        string retError = string.Empty;
                        // Success needs a positive return and empty retError; the list is cleared
                        // on both paths so the next sale starts with an empty upLoadSql.
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(upLoadSql, ref retError) > 0)
                        {
                            upLoadSql = new List<string>();
                            Log.WriteDebug(GetType(), "安卓QianTaiSaleAddByTy上传单号执行完毕1:otherVip " + otherVipNum + "," + retError);
                            if (string.IsNullOrWhiteSpace(retError))
                            {
                                // As long as no remote member has appeared yet in the batch,
                                // points are read from pos_t_vip_flow for the last member sale
                                // seen so far.
                                if (otherVipNum != "1")
                                {
                                    strSql = new System.Text.StringBuilder();
                                    if (sellWay == "B")
                                    {
                                        strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                                    }
                                    else
                                    {
                                        strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                                    }
                                    SqlParameter[] vipParams = new SqlParameter[]
                                    {
                                        new SqlParameter("@card_id", vipNo ?? string.Empty),
                                        new SqlParameter("@sheet_no", vipSheetNo ?? string.Empty)
                                    };
                                    Log.WriteDebug(GetType(), "ByTy销售单据积分=" + strSql.ToString() + "");
                                    decimal vipIntegral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString(), vipParams));
                                    result.oResult = vipIntegral;
                                    result.bResult = true;
                                    result.errMsg = "成功";
                                }
                                else
                                {
                                    Log.WriteDebug(GetType(), "QianTaiSaleAddByTy 其他店铺的会员1是 =" + otherVipNum);
                                    if (otherVipNum == "1")
                                    {
                                        decimal vipIntegral = 0;
                                        // Once a remote member has appeared, each later successful
                                        // sale triggers an upload of otherVipField, and the points
                                        // returned become oResult.
                                        if (Utils.isHT() == "1")
                                            UpQianTaiVipSale_new(otherVipField, key, vipServiceUrl, out vipIntegral);
                                        else
                                            UpQianTaiVipSale(otherVipField, key, vipServiceUrl, out vipIntegral);
                                        result.oResult = vipIntegral;
                                    }
                                    result.bResult = true;
                                    result.errMsg = "成功";
                                }
                            }
                            else
                            {
                                result.bResult = false;
                                result.errMsg = "失败:" + retError;
                                // The failure text is kept so it survives later successful sales.
                                failMsg = result.errMsg;
                            }
                        }
                        else
                        {
                            upLoadSql = new List<string>();
                            result.bResult = false;
                            result.errMsg = "失败:" + retError;
                            failMsg = result.errMsg;
                        }
                    }
                }
            }
            // Any recorded failure makes the final result false with the last failure text, even
            // when the last sale succeeded.
            if (!string.IsNullOrWhiteSpace(failMsg))
            {
                result.bResult = false;
                result.errMsg = failMsg;
            }
            // result.key lists the rejected sheets whenever there are any.
            if (repeatSheetNoList != null && repeatSheetNoList.Count > 0) result.key = JsonHelp.ToString(repeatSheetNoList);
            Log.WriteInfo(GetType(), "QianTaiSaleAddByTy销售单据上传完毕 =" + vipSheetNo + "," + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 更新会员销售数据
        /// </summary>
        /// <param name="spList"></param>
        /// <param name="key"></param>
        /// <param name="addr"></param>
        /// <param name="integral"></param>
        public void UpQianTaiVipSale_new(List<QianTaiSaleParam> spList, string key, string addr, out decimal integral)
        {
            // Sends member sales to the remote member service at addr. For each sale it asks the
            // service for the member's birthday flag, computes that sale's points locally with
            // pr_get_vip_integral_local, and stores them in vipSale.vip_integral. It then posts
            // the whole list in one vipsale request. The service's returned points come back
            // through integral; a failed post is queued in android_vipsale_json unless an error
            // code of 6301 was seen.
            StringBuilder strSql = new StringBuilder();
            // isPost starts as "1" and turns "0" when any birthday-flag call or the final post
            // returns sErrCode "6301"; "0" suppresses queuing of a failed post.
            string isPost = "1";
            integral = 0;
            // An empty list or a blank address leaves integral at 0 and sends nothing.
            if (spList.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    foreach (QianTaiSaleParam s in spList)
                    {
                        // The birthday request carries only softid, the member number and the sale
                        // date.
                        VipSaleParam vs = new VipSaleParam();
                        vs.softid = s.softid;
                        vs.vip_no = s.vipSale.vip_no;
                        vs.sale_date = s.vipSale.sale_date;
                        // The JSON is passed to IOEDString.Request together with the first eight
                        // characters of key, and key must therefore be at least eight characters
                        // long; the output is what gets posted and hashed.
                        string sStgParam = IOEDString.Request(JsonHelp.ToString(vs), key.Substring(0, 8));
                        string sStgMD5Code = HashEncode.GetMD5(sStgParam);

                        //根据日期标志判断会员生日
                        Result resBirthFlag = BLUitils.UpDataYD(addr + "/CashierService.ashx", sStgParam, sStgMD5Code, key, "vipbirthflag");
                        Log.WriteInfo(typeof(BizHuiYuan), "AB店会员计算生日 addr:" + addr + ",sp:" + JsonHelp.ToString(vs) + " ,strRet:" + JsonHelp.ToString(resBirthFlag));
                        // A successful birthday call passes its oResult on as @vip_flag; a failed
                        // one falls back to "0|0" further below, so points are still computed for
                        // every sale.
                        if (resBirthFlag.bResult)
                        {
                            // pr_get_vip_integral_local receives the sheet number, sell_way, a
                            // fixed is_integral of "1", the card type and the birthday flag.
                            SqlParameter[] parameters1 = new SqlParameter[]
                            {
                                new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                                new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                                new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                                new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                new SqlParameter("@vip_flag",SqlDbType.VarChar,3)
                            };
                            parameters1[0].Value = s.vipSale.sheet_no;
                            parameters1[1].Value = s.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = s.vipSale.card_type;
                            parameters1[4].Value = resBirthFlag.oResult;

                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分：exec pr_get_vip_integral_local  '" + s.vipSale.sheet_no + "','" + s.vipSale.sell_way + "','1','" + s.vipSale.card_type + "','" + resBirthFlag.oResult+"'");
                            string strRet = string.Empty;
                            // A non-empty strRet is treated as a failure of the points procedure
                            // and only logged; the sale is still posted with whatever vip_integral
                            // it already had.
                            DataSet ds = DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref strRet);
                            string strError = string.Empty;
                            if (!string.IsNullOrWhiteSpace(strRet))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分1：会员服务中会员计算积分失败！" + strRet);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable tableD = ds.Tables[0];
                                    // The points are the first column of the first row and are
                                    // written into the sale copy, so they travel with the vipsale
                                    // post below.
                                    decimal vip_integral = UtilityHandler.ToDecimalEx(tableD.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2：" + vip_integral);
                                    s.vipSale.vip_integral = vip_integral;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分 ," + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                                }
                            }
                        }
                        else
                        {
                            // A failed birthday call with code 6301 also marks the batch as not to
                            // be queued.
                            if (resBirthFlag.sErrCode == "6301")
                                isPost = "0";
                            Log.WriteLog(typeof(BizAndroidCuXiao), "AB店会员服务中会员生日计算失败！！ " + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                            SqlParameter[] parameters1 = new SqlParameter[]
                            {
                                new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                                new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                                new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                                new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                new SqlParameter("@vip_flag",SqlDbType.VarChar,3)
                            };
                            parameters1[0].Value = s.vipSale.sheet_no;
                            parameters1[1].Value = s.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = s.vipSale.card_type;
                            // The fixed flag "0|0" is used when no birthday flag could be
                            // obtained.
                            parameters1[4].Value = "0|0";

                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分2.1：exec pr_get_vip_integral_local  '" + s.vipSale.sheet_no + "','" + s.vipSale.sell_way + "','1','" + s.vipSale.card_type + "','0|0'");
                            string strRet = string.Empty;
                            DataSet ds = DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref strRet);
                            string strError = string.Empty;
                            if (!string.IsNullOrWhiteSpace(strRet))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分2.2：会员服务中会员计算积分失败！" + strRet);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable tableD = ds.Tables[0];
                                    decimal vip_integral = UtilityHandler.ToDecimalEx(tableD.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2.3：" + vip_integral);
                                    s.vipSale.vip_integral = vip_integral;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分2.4 ," + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                                }
                            }
                        }
                    }
                    // The whole list, now carrying the computed points, is sent in one request
                    // with the vipsale action.
                    string sParam = IOEDString.Request(JsonHelp.ToString(spList), key.Substring(0, 8));
                    string sMD5Code = HashEncode.GetMD5(sParam);
                    Result res = BLUitils.UpDataYD(addr + "/CashierService.ashx", sParam, sMD5Code, key, "vipsale");
                    Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据 addr:" + addr + ",sp:" + JsonHelp.ToString(spList) + " ,strRet:" + JsonHelp.ToString(res));

                    // On success the service's oResult becomes the returned points; on failure
                    // integral stays 0.
                    if (!res.bResult)
                    {
                        if (res.sErrCode == "6301")
                            isPost = "0";
                    }
                    else
                    {
                        integral = UtilityHandler.ToDecimalEx(res.oResult);
                    }
                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB post ," + isPost);
                    // Only a failed post without a 6301 code is stored for later resending.
                    if (!res.bResult && isPost != "0")
                    {
                        List<string> details = new List<string>();
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO android_vipsale_json(json_api,json_md5,vipsale_json,json_key,send_flag,send_addr,create_date)");
                        strSql.Append("values (");
                        // The stored row keeps the exact posted payload, its MD5, the key and the
                        // address, with send_flag '0', so GetVipSaleUp can repost it unchanged to
                        // the same address.
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',getdate())", "vipsale", SqlStr(sMD5Code), SqlStr(sParam), SqlStr(key), "0", SqlStr(addr));
                        details.Add(UtilityHandler.ToStringEx(strSql));
                        string retError = string.Empty;
                        // The insert's outcome is not checked, and the caller is not told whether
                        // queuing worked.
                        DbHelperSQL.ExecuteSqlTranUnCommit(details, ref retError);
                    }
                }
                else
                {
                    // A missing address only produces a log entry; the sales are neither sent nor
                    // queued.
                    Log.WriteInfo(typeof(BizAndroidCuXiao), "AB店未获取到会员服务调用IP地址的配置！," + JsonHelp.ToString(spList));
                }
            }
        }
        public void UpQianTaiVipSale(List<QianTaiSaleParam> spList, string key, string addr, out decimal integral)
        {
            // Performs the same steps as UpQianTaiVipSale_new: a birthday flag per sale, local
            // points via pr_get_vip_integral_local, one vipsale post for the whole list, and
            // queuing of a failed post unless code 6301 was seen. Callers pick between the two
            // methods with Utils.isHT().
            StringBuilder strSql = new StringBuilder();
            string isPost = "1";
            integral = 0;
            if (spList.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    foreach (QianTaiSaleParam s in spList)
                    {
                        VipSaleParam vs = new VipSaleParam();
                        vs.softid = s.softid;
                        vs.vip_no = s.vipSale.vip_no;
                        vs.sale_date = s.vipSale.sale_date;
                        // Needs a key of at least eight characters; its first eight go to
                        // IOEDString.Request together with the JSON.
                        string sStgParam = IOEDString.Request(JsonHelp.ToString(vs), key.Substring(0, 8));
                        string sStgMD5Code = HashEncode.GetMD5(sStgParam);

                        //根据日期标志判断会员生日
                        Result resBirthFlag = BLUitils.UpDataYD(addr + "/CashierService.ashx", sStgParam, sStgMD5Code, key, "vipbirthflag");
                        Log.WriteInfo(typeof(BizHuiYuan), "AB店会员计算生日 addr:" + addr + ",sp:" + JsonHelp.ToString(vs) + " ,strRet:" + JsonHelp.ToString(resBirthFlag));
                        // On success the service's birthday flag becomes @vip_flag; otherwise
                        // "0|0" is used below.
                        if (resBirthFlag.bResult)
                        {
                            SqlParameter[] parameters1 = new SqlParameter[]
                            {
                                new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                                new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                                new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                                new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                new SqlParameter("@vip_flag",SqlDbType.VarChar,3)
                            };
                            parameters1[0].Value = s.vipSale.sheet_no;
                            parameters1[1].Value = s.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = s.vipSale.card_type;
                            // The flag is passed as it came from the service, into a
                            // three-character parameter.
                            parameters1[4].Value = resBirthFlag.oResult;

                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分：exec pr_get_vip_integral_local  '" + s.vipSale.sheet_no + "','" + s.vipSale.sell_way + "','1','" + s.vipSale.card_type + "','" + resBirthFlag.oResult+"'");
                            string strRet = string.Empty;
                            DataSet ds = DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref strRet);
                            string strError = string.Empty;
                            if (!string.IsNullOrWhiteSpace(strRet))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分1：会员服务中会员计算积分失败！" + strRet);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable tableD = ds.Tables[0];
                                    decimal vip_integral = UtilityHandler.ToDecimalEx(tableD.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2：" + vip_integral);
                                    s.vipSale.vip_integral = vip_integral;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分 ," + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                                }
                            }
                        }
                        else
                        {
                            // A 6301 code here prevents the later queuing of a failed post for the
                            // whole list.
                            if (resBirthFlag.sErrCode == "6301")
                                isPost = "0";
                            Log.WriteLog(typeof(BizAndroidCuXiao), "AB店会员服务中会员生日计算失败！！ " + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                            SqlParameter[] parameters1 = new SqlParameter[]
                            {
                                new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                                new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                                new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                                new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                new SqlParameter("@vip_flag",SqlDbType.VarChar,3)
                            };
                            parameters1[0].Value = s.vipSale.sheet_no;
                            parameters1[1].Value = s.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = s.vipSale.card_type;
                            // Fallback flag when no birthday flag is available.
                            parameters1[4].Value = "0|0";

                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分2.1：exec pr_get_vip_integral_local  '" + s.vipSale.sheet_no + "','" + s.vipSale.sell_way + "','1','" + s.vipSale.card_type + "','0|0'");
                            string strRet = string.Empty;
                            DataSet ds = DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref strRet);
                            string strError = string.Empty;
                            if (!string.IsNullOrWhiteSpace(strRet))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分2.2：会员服务中会员计算积分失败！" + strRet);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable tableD = ds.Tables[0];
                                    decimal vip_integral = UtilityHandler.ToDecimalEx(tableD.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2.3：" + vip_integral);
                                    s.vipSale.vip_integral = vip_integral;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分2.4 ," + s.vipSale.sheet_no + "','" + s.vipSale.vip_no);
                                }
                            }
                        }
                    }
                    // The full list, with each sale's computed vip_integral, is posted in one
                    // request.
                    string sParam = IOEDString.Request(JsonHelp.ToString(spList), key.Substring(0, 8));
                    string sMD5Code = HashEncode.GetMD5(sParam);
                    Result res = BLUitils.UpDataYD(addr + "/CashierService.ashx", sParam, sMD5Code, key, "vipsale");
                    Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据 addr:" + addr + ",sp:" + JsonHelp.ToString(spList) + " ,strRet:" + JsonHelp.ToString(res));

                    if (!res.bResult)
                    {
                        if (res.sErrCode == "6301")
                            isPost = "0";
                    }
                    else
                    {
                        // Only a successful post sets integral; every other path leaves it at 0.
                        integral = UtilityHandler.ToDecimalEx(res.oResult);
                    }
                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB post ," + isPost);
                    // Failed posts without a 6301 code are queued with send_flag '0' for later
                    // resending.
                    if (!res.bResult && isPost != "0")
                    {
                        List<string> details = new List<string>();
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO android_vipsale_json(json_api,json_md5,vipsale_json,json_key,send_flag,send_addr,create_date)");
                        strSql.Append("values (");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',getdate())", "vipsale", SqlStr(sMD5Code), SqlStr(sParam), SqlStr(key), "0", SqlStr(addr));
                        details.Add(UtilityHandler.ToStringEx(strSql));
                        string retError = string.Empty;
                        DbHelperSQL.ExecuteSqlTranUnCommit(details, ref retError);
                    }
                }
                else
                {
                    Log.WriteInfo(typeof(BizAndroidCuXiao), "AB店未获取到会员服务调用IP地址的配置！," + JsonHelp.ToString(spList));
                }
            }
        }
        /// <summary>
        /// 补发暂存的会员销售数据
        /// </summary>
        public void GetVipSaleUp_new()
        {
            // Resends at most one queued member-sale payload per call. It takes the oldest row
            // with send_flag '0', claims it by writing a fresh GUID into send_flag, and reads it
            // back by that GUID. It then posts the stored payload to the stored address, deleting
            // the row on success and setting send_flag back to '0' on failure.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // Oldest first by create_date, and only rows still waiting with send_flag '0'.
            strSql.Append("  SELECT top 1 json_md5  FROM android_vipsale_json where json_api='vipsale'  and send_flag='0' order by create_date  ");
            string jsonMd5 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql)));
            // An empty queue ends the call without any further query.
            if (!string.IsNullOrWhiteSpace(jsonMd5))
            {
                // The GUID without dashes is a 32-character marker unique to this call.
                string updateFlag = System.Guid.NewGuid().ToString().Replace("-", "");

                List<string> detailSql = new List<string>();
                strSql = new StringBuilder();
                // The update matches only rows still flagged '0', so if another caller has already
                // claimed the row, this update changes nothing and the following select finds no
                // row for this marker.
                strSql.AppendFormat(" update android_vipsale_json set send_flag='{0}' FROM android_vipsale_json where json_api='vipsale' and json_md5='{1}'  and send_flag='0' ", updateFlag, jsonMd5);
                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                string strRetError = string.Empty;
                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);

                strSql = new StringBuilder();
                // The row is read back by this call's marker, so only a row this call claimed is
                // sent.
                strSql.AppendFormat("  SELECT top 1 json_api,json_md5,vipsale_json,json_key,send_addr  FROM android_vipsale_json where json_api='vipsale' and send_flag='{0}'   order by create_date  ", updateFlag);
                DataTable tableD = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (tableD != null
                    && tableD.Rows != null
                    && tableD.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in tableD.Rows)
                    {
                        string json_api = UtilityHandler.ToStringEx(dataRow["json_api"]);
                        string json_md5 = UtilityHandler.ToStringEx(dataRow["json_md5"]);
                        string vipsale_json = UtilityHandler.ToStringEx(dataRow["vipsale_json"]);
                        string json_key = UtilityHandler.ToStringEx(dataRow["json_key"]);
                        string send_addr = UtilityHandler.ToStringEx(dataRow["send_addr"]);
                        // Rows without a stored address are neither sent nor reset, and keep their
                        // GUID flag.
                        if (!string.IsNullOrWhiteSpace(send_addr))
                        {
                            // The stored payload, MD5 and key are posted unchanged with the
                            // vipsale action.
                            Result resT = BLUitils.UpDataYD(send_addr + "/CashierService.ashx", vipsale_json, json_md5, json_key, "vipsale");
                            Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp addr:" + send_addr + ",vipsale_json:" + vipsale_json + " ,strRet:" + JsonHelp.ToString(resT));

                            if (resT.bResult)
                            {
                                detailSql = new List<string>();
                                strSql = new StringBuilder();
                                // Success deletes every vipsale row with this MD5, which includes
                                // any other queued row carrying an identical payload.
                                strSql.Append("delete from  android_vipsale_json  where json_api='vipsale' ");
                                strSql.AppendFormat(" and json_md5='{0}' ", json_md5);
                                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp-删除临时数据 :" + UtilityHandler.ToStringEx(strSql));

                                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);
                            }
                            else
                            {
                                detailSql = new List<string>();
                                strSql = new StringBuilder();
                                // A failed resend returns the row to the queue with send_flag '0',
                                // so a later call can pick it up again.
                                strSql.AppendFormat(" update android_vipsale_json set send_flag='0' FROM android_vipsale_json where json_api='vipsale' and json_md5='{0}'  ", jsonMd5);
                                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据失败GetVipSaleUp-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));

                                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);
                            }
                        }
                    }
                }
            }
        }
        public void GetVipSaleUp(string addr)
        {
            // Performs the same claim, resend and delete-or-reset cycle on the oldest queued
            // vipsale payload as GetVipSaleUp_new, at most one row per call.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // Only rows with send_flag '0' are candidates, oldest create_date first.
            strSql.Append("  SELECT top 1 json_md5  FROM android_vipsale_json where json_api='vipsale'  and send_flag='0' order by create_date  ");
            string jsonMd5 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql)));
            if (!string.IsNullOrWhiteSpace(jsonMd5))
            {
                string updateFlag = System.Guid.NewGuid().ToString().Replace("-", "");

                List<string> detailSql = new List<string>();
                strSql = new StringBuilder();
                // The GUID marker is written only where send_flag is still '0', so a concurrent
                // caller that claims the row first leaves this call with nothing to send.
                strSql.AppendFormat(" update android_vipsale_json set send_flag='{0}' FROM android_vipsale_json where json_api='vipsale' and json_md5='{1}'  and send_flag='0' ", updateFlag, jsonMd5);
                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                string strRetError = string.Empty;
                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);

                strSql = new StringBuilder();
                // The claimed row is read back by the marker.
                strSql.AppendFormat("  SELECT top 1 json_api,json_md5,vipsale_json,json_key,send_addr  FROM android_vipsale_json where json_api='vipsale' and send_flag='{0}'   order by create_date  ", updateFlag);
                DataTable tableD = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (tableD != null
                    && tableD.Rows != null
                    && tableD.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in tableD.Rows)
                    {
                        string json_api = UtilityHandler.ToStringEx(dataRow["json_api"]);
                        string json_md5 = UtilityHandler.ToStringEx(dataRow["json_md5"]);
                        string vipsale_json = UtilityHandler.ToStringEx(dataRow["vipsale_json"]);
                        string json_key = UtilityHandler.ToStringEx(dataRow["json_key"]);
                        string send_addr = UtilityHandler.ToStringEx(dataRow["send_addr"]);
                        // The post goes to the send_addr stored with the row.
                        if (!string.IsNullOrWhiteSpace(send_addr))
                        {
                            Result resT = BLUitils.UpDataYD(send_addr + "/CashierService.ashx", vipsale_json, json_md5, json_key, "vipsale");
                            Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp addr:" + addr + ",vipsale_json:" + vipsale_json + " ,strRet:" + JsonHelp.ToString(resT));

                            // Success deletes all vipsale rows with this MD5; failure resets
                            // send_flag to '0' for a later retry.
                            if (resT.bResult)
                            {
                                detailSql = new List<string>();
                                strSql = new StringBuilder();
                                strSql.Append("delete from  android_vipsale_json  where json_api='vipsale' ");
                                strSql.AppendFormat(" and json_md5='{0}' ", json_md5);
                                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp-删除临时数据 :" + UtilityHandler.ToStringEx(strSql));

                                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);
                            }
                            else
                            {
                                detailSql = new List<string>();
                                strSql = new StringBuilder();
                                strSql.AppendFormat(" update android_vipsale_json set send_flag='0' FROM android_vipsale_json where json_api='vipsale' and json_md5='{0}'  ", jsonMd5);
                                detailSql.Add((UtilityHandler.ToStringEx(strSql)));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据失败GetVipSaleUp-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));

                                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref strRetError);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 前台销售会员
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            // Books member points for a batch of sales through pr_vippos_SaleSheet, one call per
            // member sale. All calls run in one DbHelperSQL call, and the points stored in
            // pos_t_vip_flow for the last member sale are read back and returned. Sales without
            // the member flag are skipped, and a batch with no member sales returns bResult false
            // with the default message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            string vipNo = string.Empty ;
            string sellWay = string.Empty ;
            List<string> detailSql = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // Any null entry or wrong softid aborts the whole call before anything is executed.
            foreach (QianTaiSaleParam m in models)
            {
                if (m == null || m.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // A member sale without vipSale or vip_no aborts the whole batch.
                if (m.is_vip == "1")
                {
                    if (m.vipSale == null || string.IsNullOrWhiteSpace(m.vipSale.vip_no))
                    {
                        result.errMsg = "会员为空或不合法，请上传会员号!";
                        return result;
                    }
                    // sheetNo, vipNo and sellWay are overwritten by each member sale, so the
                    // points read back belong to the last one.
                    sheetNo = m.vipSale.sheet_no;
                    vipNo = m.vipSale.vip_no;
                    sellWay = m.vipSale.sell_way;
                    strSql = new StringBuilder();
                    // The procedure receives the sheet amount, the uploaded vip_integral and a
                    // memo that repeats that integral, plus the sale date.
                    strSql.AppendFormat("exec pr_vippos_SaleSheet '{0}','{1}','{2}','{3}',{4},{5},'{6}','{7}'", SqlStr(m.vipSale.branch_no), SqlStr(m.vipSale.user), SqlStr(sheetNo), SqlStr(m.vipSale.vip_no),
                        m.vipSale.sheet_amt, m.vipSale.vip_integral, SqlStr("蓝湾消费加减积分："+ m.vipSale.vip_integral), SqlStr(m.vipSale.sale_date)); 
                    detailSql.Add(strSql.ToString());
                    MILELOR.Utility.Log.WriteLog(GetType(), "上传前台会员销售流水数据-消费加减积分=" + strSql.ToString() + "");
                }
                
            }
            string retError = string.Empty;
            //保存积分加减表，在保存前台表后，要不影响单据积分
            if (detailSql.Count > 0)
            {
                retError = string.Empty;
                // The return count is ignored; only an empty retError counts as success.
                DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref retError);
                if (string.IsNullOrWhiteSpace(retError))
                {
                    strSql = new System.Text.StringBuilder();
                    // Points are read with oper_type 'IB' for sell_way "B" and 'IA' otherwise.
                    if (sellWay == "B")
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                    }
                    else
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");
                    }
                    SqlParameter[] vipParams = new SqlParameter[]
                    {
                        new SqlParameter("@card_id", vipNo ?? string.Empty),
                        new SqlParameter("@sheet_no", sheetNo ?? string.Empty)
                    };
                    MILELOR.Utility.Log.WriteDebug(GetType(), "上传前台会员销售单据积分=" + strSql.ToString() + "");
                    // oper_money, converted to decimal, is returned as oResult.
                    decimal vipIntegral = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString(), vipParams));
                    result.oResult = vipIntegral;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + retError;
                }
            }
            return result;
        }
        /// <summary>
        /// 当班调价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            // Records a batch of shift (当班) entries. It first rejects the whole batch if any entry
            // duplicates a stored shift, then inserts every entry with parameters in one
            // ExecuteSqlTran call. Next it runs pr_pos_deal for each entry, and only when all of
            // those succeed does it set approve_flag '1' on every inserted shift.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> detailSql = new List<CommandInfo>();
            pos_t_deal_nowParam model;
            string startTime = string.Empty;
            int res;
            bool boo;
            List<string> detailSql1;
            string strError;
            foreach (pos_t_deal_nowParam m in param)
            {
                model = m;
                // A null entry or wrong softid returns before anything is written, because inserts
                // only run after the loop.
                if (model == null || model.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // start_time is passed to the duplicate check as text to the second, or as an
                // empty string when it is missing.
                startTime = model.start_time.HasValue? Convert.ToDateTime(model.start_time).ToString("yyyy-MM-dd HH:mm:ss"):"";
                // ChkDealNo returns -1 for a new shift, 1 for the same number with a different
                // operator or start time, and 2 for the same shift again.
                res = ChkDealNo(model.deal_no, model.branch_no, model.coin_no, model.oper_id, startTime);
                if (res > 0)
                {
                    if (res == 1)
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复,需要修改当班号";
                        errorEr = ErrorCode.单据单号重复;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);

                        Log.WriteDebug(GetType(), "当班号重复,需要修改当班号：" + model.deal_no);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复，请勿重复上传";
                        errorEr = ErrorCode.单据信息重复;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(GetType(), "当班号重复，请勿重复当班号：" + model.deal_no);
                    }
                    // Any duplicate ends the whole call, so no entry of the batch is inserted.
                    return result;
                }

                //新增当班
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,coin_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,up_flag)");
                strSql.Append(" values (");
                strSql.Append("@deal_no,@branch_no,@coin_no,@jh,@work_group,@oper_id,@start_time,@end_time,@coin_amt,@coin_rate,@approve_flag,@up_flag)");

                // Parameters carry the raw values, so start_time and end_time go in as DateTime
                // values rather than the formatted text used for the check.
                parameters = new SqlParameter[]
                {
                    new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@coin_no", SqlDbType.VarChar,3),
                    new SqlParameter("@jh", SqlDbType.VarChar,6),
                    new SqlParameter("@work_group", SqlDbType.VarChar,1),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                    new SqlParameter("@start_time", SqlDbType.DateTime),
                    new SqlParameter("@end_time", SqlDbType.DateTime),
                    new SqlParameter("@coin_amt",SqlDbType.Decimal,9),
                    new SqlParameter("@coin_rate",SqlDbType.Decimal,9),
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),
                    new SqlParameter("@up_flag",SqlDbType.VarChar,1)
                };

                parameters[0].Value = model.deal_no;
                parameters[1].Value = model.branch_no;
                parameters[2].Value = model.coin_no;
                parameters[3].Value = model.jh;
                parameters[4].Value = model.work_group;
                parameters[5].Value = model.oper_id;
                parameters[6].Value = model.start_time;
                parameters[7].Value = model.end_time;
                parameters[8].Value = model.coin_amt;
                parameters[9].Value = model.coin_rate;
                parameters[10].Value = model.approve_flag;
                parameters[11].Value = model.up_flag;

                // Each entry gets its own CommandInfo, so the whole batch is handed to
                // ExecuteSqlTran together.
                detailSql.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            // An empty batch is reported as shift information not uploaded.
            if (detailSql.Count <= 0)
            {
                result.errMsg = "当班信息未上传，请上传当班信息";
                errorEr = ErrorCode.上传失败_当班号信息未上传;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }
            else
            {

                //发送当班信息
                res = DbHelperSQL.ExecuteSqlTran(detailSql);
                // The per-shift procedure only runs after the inserts report a positive result.
                if (res > 0)
                {
                    boo = true;

                    foreach (pos_t_deal_nowParam m in param)
                    {
                        model = m;
                        try
                        {
                            parameters = new SqlParameter[]
                            {
                                new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                                new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                            };

                            parameters[0].Value = model.deal_no;
                            parameters[1].Value = model.branch_no;

                            // RunProc is evaluated before the accumulated flag, so pr_pos_deal
                            // still runs for every shift after an earlier one has failed; boo ends
                            // true only if every call returned true.
                            boo = DbHelperSQL.RunProc("pr_pos_deal", parameters) && boo;
                            Log.WriteDebug(GetType(), "交班：exec pr_pos_deal '" + model.deal_no + "','" + model.branch_no + "' ");
                        }//交班日志
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                            // An exception from pr_pos_deal is logged and rethrown, leaving the
                            // inserted shifts in place without approval.
                            throw;
                        }
                    }
                    //交班 
                    if (boo)
                    {
                        //处理
                        detailSql1 = new List<string>();
                        foreach (pos_t_deal_nowParam m in param)
                        {
                            model = m;
                            strSql = new System.Text.StringBuilder();
                            // Every shift of the batch is flagged approved, matched by deal_no and
                            // branch_no.
                            strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlStr(model.deal_no) + "' and branch_no='" + SqlStr(model.branch_no) + "' ");
                            detailSql1.Add(strSql.ToString());
                        }
                        if (detailSql1.Count > 0)
                        {
                            Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(detailSql1) + "");
                            strError = string.Empty;
                            // A positive return from the approval update is the final success
                            // condition.
                            if (DbHelperSQL.ExecuteSqlTranUnCommit(detailSql1, ref strError) > 0)
                            {
                                result.bResult = true;
                                result.errMsg = "成功";
                            }
                            else
                            {
                                result.bResult = false;
                                result.errMsg = "失败:" + strError;
                            }
                        }
                        else
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    else
                    {
                        // A pr_pos_deal failure is reported with the not-uploaded code, which
                        // keeps it apart from an insert failure.
                        result.errMsg = "当班信息添加错误";
                        errorEr = ErrorCode.上传失败_当班号信息未上传;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    }
                }
                else
                {
                    result.errMsg = "当班信息添加错误";
                    // A failed insert is reported with the insert-failure code.
                    errorEr = ErrorCode.上传失败_当班号插入失败;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            return result;
        }

        /// <summary>
        /// 判断当班重复
        /// </summary>
        /// <param name="deal_no">当班号</param>
        /// <param name="branch_no">门店号</param>
        /// <returns>-1:当班号未重复，其余数值代表重复</returns>
        private int ChkDealNo(string deal_no, string branch_no, string coin_no, string oper_id, string start_time)
        {
            //当班存在
            StringBuilder strSql = new StringBuilder();
            // A shift is identified by deal_no, branch_no and coin_no; no match returns -1 without
            // further queries.
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
            SqlParameter[] p1 = new SqlParameter[] { 
					    new SqlParameter("@deal_no", SqlDbType.VarChar,16),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@coin_no", SqlDbType.VarChar,3)};
            p1[0].Value = deal_no;
            p1[1].Value = branch_no;
            p1[2].Value = coin_no;
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), p1)) > 0)
            {
                strSql = new StringBuilder();
                // All stored rows for that identity are compared below by operator and start time.
                strSql.AppendFormat(" select oper_id,start_time from pos_t_deal_now where deal_no='{0}'  ", SqlStr(deal_no));
                strSql.AppendFormat(" and branch_no='{0}' and coin_no='{1}'  ", SqlStr(branch_no), SqlStr(coin_no));
                DataTable tableD = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (tableD != null
                    && tableD.Rows != null
                    && tableD.Rows.Count > 0)
                {
                    // Any one matching row is enough to return 2.
                    foreach (DataRow dataRow in tableD.Rows)
                    {
                        string tableStartTime = UtilityHandler.ToStringEx(dataRow["start_time"]);
                        string tableOperId = UtilityHandler.ToStringEx(dataRow["oper_id"]);
                        Log.WriteDebug(GetType(), tableStartTime + " * " + start_time + " ; " + tableOperId + " * " + oper_id);

                        // Both times are reparsed and formatted to the second, so text that
                        // differs only in layout or in milliseconds compares equal; a blank value
                        // is left as it is.
                        tableStartTime = string.IsNullOrWhiteSpace(tableStartTime) ? tableStartTime : DateTime.Parse(tableStartTime).ToString("yyyy-MM-dd HH:mm:ss");
                        start_time = string.IsNullOrWhiteSpace(start_time) ? start_time : DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(GetType(), tableStartTime + " ; " + start_time);
                        // A blank uploaded start time only matches a stored row whose start_time
                        // is also blank, and the operator must match exactly as text.
                        if (start_time == tableStartTime && tableOperId == oper_id)
                        {
                            return 2;
                        }
                    }
                }
                // The number exists, but no stored row shares operator and start time, so the
                // client must choose another shift number.
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Stores stock-count lines in pda_t_upload_info. Every line of every count in one call
            // shares a single batch label built from the server time, and the whole set is written
            // through ExecuteSqlTranByUp. Each line must match a goods record, whose item_subno is
            // stored as the item number.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> detailSql = new List<CommandInfo>();
            string join_batch;
            DateTime start_time = DateTime.Now;
            // The batch label is the time of the call as 14 digits, year down to second; all rows
            // of this call carry it in enter_batch, so two calls in the same second get the same
            // label.
            join_batch = start_time.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata model_i in models)
            {
                // A count without a master, or with a wrong softid, rejects the whole call before
                // anything is written.
                if (model_i.master == null || model_i.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(GetType(), "[pd_master表] 企业ID：" + model_i.master.softid + ",单号：" + model_i.master.sheet_no + "");

                // Each detail line becomes one insert; an unknown item stops the whole call with
                // nothing written.
                foreach (pd_detail model_d in model_i.detail)
                {
                    //查询货号信息
                    bi_t_item_infoResult detailModel = new BizGoods().GetInfo(model_d.item_id);
                    if (detailModel == null || detailModel.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + model_i.master.sheet_no + "] 与其关联的商品ID:" + model_d.item_id + " 不存在!";
                        return result;
                    }
                    strSql = new System.Text.StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // guid comes from newid(), Sys_ver is fixed to 'zy' and item_batch is always
                    // null.
                    strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[]{
                        new SqlParameter("@item_id",SqlDbType.VarChar,30),
                        new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                        new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@branch_no" ,SqlDbType.VarChar,6)};
                    // The goods master's item_subno, not the uploaded item_id, is stored in the
                    // item_no column.
                    parameters[0].Value = detailModel.item_subno;
                    parameters[1].Value = join_batch;
                    parameters[2].Value = model_d.real_qty;
                    // Every line takes its date and branch from the count's master.
                    parameters[3].Value = model_i.master.oper_date;
                    parameters[4].Value = model_i.master.branch_no;
                    detailSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(GetType(), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            if (detailSql != null && detailSql.Count > 0)
            {
                // The return of ExecuteSqlTranByUp is converted to int and must be positive for
                // success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(detailSql)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                // A call with no detail lines reports success even though nothing was written.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }
        /// <summary>
        /// 盘点单审核 
        /// </summary>
        /// <param name="branchNo">机构</param>
        /// <param name="sheetNo">POS单号</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a stock-in/out sheet in ic_t_inout_store_master. The sheet must exist, must
            // not already be approved, and must have at least one detail line with in_qty above
            // zero. Line amounts are then corrected, the master totals recomputed and the sheet
            // flagged approved, all in one ExecuteSqlTran call, and any exception is returned as
            // the message.
            SaveReturnResult sReturn = new SaveReturnResult();
            sReturn.boolReturn = false;
            sReturn.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // First check: the sheet number must exist in the master table.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlStr(sheetNo))) <= 0)
                {
                    sReturn.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return sReturn;
                }
                // Second check: at least one master row for the sheet must not already have
                // approve_flag '1'; a null flag counts as not approved.
                if (DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlStr(sheetNo))) <= 0)
                {
                    sReturn.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return sReturn;
                }
                // Third check: lines with in_qty of zero or null do not count, so a sheet whose
                // lines all have no quantity is rejected.
                if (DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlStr(sheetNo))) <= 0)
                {
                    sReturn.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return sReturn;
                }
                StringBuilder s1 = new StringBuilder();
                // A line amount is rewritten only when it differs from valid_price times in_qty by
                // more than 0.05: price 2.50 and quantity 3 give 7.50, so a stored 7.52 stays and
                // a stored 7.60 becomes 7.50.
                s1.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));//金额修正
                string sql1 = s1.ToString();
                StringBuilder s2 = new StringBuilder();
                // Runs after the line correction, so the master's inout_amount and total_amount
                // are both the sum of the corrected line amounts.
                s2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlStr(sheetNo));//金额修正

                string sql2 = s2.ToString();
                // Approval sets the flag, the approval time from getdate() and cm_branch from the
                // caller's branch; its condition skips sheets already approved.
                string sql3 = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlStr(branchNo), SqlStr(sheetNo));
                // The order matters: correction, then totals, then the flag, because the first two
                // statements only touch sheets not yet approved.
                List<string> lsSql = new List<string>() {  sql1, sql2, sql3 };
                bool boo = (DbHelperSQL.ExecuteSqlTran(lsSql) > 0 ? true : false);
                if (boo)
                {
                    sReturn.boolReturn = true;
                    sReturn.errmessage = "审核成功!";
                }
                else
                {
                    sReturn.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                // Database or other exceptions are logged and their message is returned as
                // errmessage with boolReturn false.
                Log.WriteLog(GetType(), ex);
                sReturn.errmessage = ex.Message;
            }
            return sReturn;
        }
        /// <summary>
        /// 批发订单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // Stores wholesale orders as a master row in pos_t_saleorder_master plus lines in
            // pos_t_sale_dj, all through one ExecuteSqlTranByUp call. Orders whose flow_no already
            // exists are skipped. The line amounts of each order must add up to its order_total
            // exactly, or the whole call is rejected.
            SaveReturnResult sReturn = new SaveReturnResult();
            StringBuilder strSql = null;
            sReturn.boolReturn = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> detailSql = new List<CommandInfo>();
            decimal totalOrderAmount = 0;
            bi_t_item_infoResult detailModel;
            foreach (posUpdata model_i in models)
            {
                // A missing master or wrong softid rejects the whole call, with nothing written.
                if (model_i.master == null || model_i.master.softid != -7)
                {
                    sReturn.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return sReturn;
                }
                Log.WriteDebug(GetType(), "[pos_t_saleorder_master表] 企业ID：" + model_i.master.softid + ",单号：" + model_i.master.flow_no + "");

                // An order number already stored is skipped silently; it is neither reported nor
                // counted in the result.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlStr(model_i.master.flow_no) + "'") > 0) continue;
                // The running total is reset per order so each order is compared only with its own
                // lines.
                totalOrderAmount = 0;
                #region
                //批发订单 单头
                strSql = new System.Text.StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
                parameters = new SqlParameter[]{
                        new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@jh",SqlDbType.VarChar,2),
                        new SqlParameter("@work_group",SqlDbType.VarChar,1),
                        new SqlParameter("@cust_name",SqlDbType.VarChar,60),
                        new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                        new SqlParameter("@coin_rate",SqlDbType.Decimal,9),
                        new SqlParameter("@order_amount",SqlDbType.Decimal,9),
                        new SqlParameter("@cust_addr",SqlDbType.VarChar,100),
                        new SqlParameter("@cust_tel",SqlDbType.VarChar,30),
                        new SqlParameter("@order_total",SqlDbType.Decimal,9),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@ydsh_date",SqlDbType.DateTime),
                        new SqlParameter("@ydsh_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@out_date",SqlDbType.DateTime),
                        new SqlParameter("@out_man",SqlDbType.VarChar,10),
                        new SqlParameter("@other1",SqlDbType.VarChar,250),
                        new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
                        new SqlParameter("@pay_way",SqlDbType.VarChar,2),
                                    new SqlParameter("@card_no",SqlDbType.VarChar,30)

                    };
                parameters[0].Value = model_i.master.flow_no;
                parameters[1].Value = model_i.master.branch_no;
                parameters[2].Value = model_i.master.jh;
                parameters[3].Value = model_i.master.work_group;
                parameters[4].Value = model_i.master.cust_name;
                parameters[5].Value = model_i.master.coin_no;
                parameters[6].Value = model_i.master.coin_rate;
                parameters[7].Value = model_i.master.order_amount;
                parameters[8].Value = model_i.master.cust_addr;
                parameters[9].Value = model_i.master.cust_tel;
                parameters[10].Value = model_i.master.order_total;
                parameters[11].Value = model_i.master.oper_id;
                parameters[12].Value = model_i.master.oper_date;
                parameters[13].Value = model_i.master.ydsh_date;
                parameters[14].Value = model_i.master.ydsh_branch;
                parameters[15].Value = model_i.master.out_date;
                parameters[16].Value = model_i.master.out_man;
                parameters[17].Value = model_i.master.other1;
                parameters[18].Value = model_i.master.cm_branch;
                // pay_way is passed through BizQianTaiShangChuan.GetPayWay before storage rather
                // than stored as uploaded.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(model_i.master.pay_way);
                parameters[20].Value = model_i.master.card_no;

                detailSql.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(GetType(), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion
                #region
                //批发订单 单体
                foreach (pos_t_sale_dj model_d in model_i.detail)
                {
                    // Every line must match a goods record by item_no; an unknown item rejects the
                    // whole call.
                    detailModel = new BizGoods().GetInfo(model_d.item_no);

                    if (detailModel == null || detailModel.item_no == null)
                    {
                        sReturn.errmessage = "批发订货单号[" + model_i.master.flow_no + "] 与其关联的商品ID:" + model_d.item_no + " 不存在!";
                        return sReturn;
                    }
                    // A cost price that is null or not above zero is replaced by the goods
                    // master's price, e.g. 0 or null becomes detailModel.price while 3.20 is kept.
                    if (model_d.cost_price > 0 && model_d.cost_price != null)
                    {
                    }
                    else
                    {
                        model_d.cost_price = detailModel.price;
                    }
                    // sale_money is added through ToDecimalEx, so a null amount adds nothing to
                    // the total.
                    totalOrderAmount += UtilityHandler.ToDecimalEx(model_d.sale_money);
                    #region
                    strSql = new System.Text.StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[]{
                        new SqlParameter("@flow_id",SqlDbType.Decimal,5),
                        new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                        new SqlParameter("@item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@source_price",SqlDbType.Decimal,9),
                        new SqlParameter("@sale_price",SqlDbType.Decimal,9),
                        new SqlParameter("@sale_qnty",SqlDbType.Decimal,9),
                        new SqlParameter("@sale_money",SqlDbType.Decimal,9),
                        new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                        new SqlParameter("@sale_man",SqlDbType.VarChar,4),
                        new SqlParameter("@counter_no",SqlDbType.VarChar,10),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@other1",SqlDbType.VarChar,50),
                        new SqlParameter("@item_subno",SqlDbType.VarChar,25),
                        new SqlParameter("@special_type",SqlDbType.VarChar,1),
                        new SqlParameter("@jh",SqlDbType.VarChar,2),
                        new SqlParameter("@work_group",SqlDbType.VarChar,1),
                        new SqlParameter("@cost_price",SqlDbType.Decimal,9)};

                    parameters[0].Value = model_d.flow_id;
                    parameters[1].Value = model_d.flow_no;
                    parameters[2].Value = model_d.branch_no;
                    parameters[3].Value = model_d.item_no;
                    parameters[4].Value = model_d.source_price;
                    parameters[5].Value = model_d.sale_price;
                    parameters[6].Value = model_d.sale_qnty;
                    parameters[7].Value = model_d.sale_money;
                    parameters[8].Value = model_d.sell_way;
                    parameters[9].Value = model_d.oper_id;
                    parameters[10].Value = model_d.sale_man;
                    parameters[11].Value = model_d.counter_no;
                    parameters[12].Value = model_d.oper_date;
                    parameters[13].Value = model_d.other1;
                    parameters[14].Value = model_d.item_subno;
                    parameters[15].Value = model_d.special_type;
                    parameters[16].Value = model_d.jh;
                    parameters[17].Value = model_d.work_group;
                    parameters[18].Value = model_d.cost_price;

                    detailSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(GetType(), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                }
                // The comparison is exact: lines of 10.00 and 5.50 match an order_total of 15.50,
                // but an order_total of 15.49 rejects the whole call, including orders already
                // checked.
                if (totalOrderAmount != model_i.master.order_total)
                {
                    sReturn.errmessage = "上传单号[" + model_i.master.flow_no + "] 金额不相等 " + totalOrderAmount + "," + model_i.master.order_total;
                    sReturn.boolReturn = false;
                    return sReturn;
                }
                #endregion
            }
            // All surviving orders are written together only after every order has passed its
            // checks.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(detailSql)) > 0)
            {
                sReturn.errmessage = "上传成功！";
                sReturn.boolReturn = true;
            }
            else
            {
                sReturn.errmessage = "上传失败！";
            }
            return sReturn;
        }

        /// <summary>
        /// 获取当前POS机最大单号
        /// </summary>
        /// <param name="param">终端号</param>
        /// <returns></returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            // Returns the flow_no of the most recent sale for a branch prefix and till number
            // (jh), or null in oResult when there is none.
            Result result = new Result();
            System.Data.DataTable tableD = new DataTable();
            result.bResult = false;
            // A null param or wrong softid is rejected before the query.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string ret = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
            // The branch is matched as a prefix, so a branch_no of 0001 also matches sales from
            // 000101 and 000102.
            strSql.Append(" WHERE  branch_no like @branch_no + '%'");
            strSql.Append(" and jh=@jh");
            // "Most recent" means the latest oper_date, not the highest flow_no value.
            strSql.Append(" order by oper_date desc");
            SqlParameter[] p1 = new SqlParameter[]
            {
                new SqlParameter("@branch_no", (object)param.branch_no ?? string.Empty),
                new SqlParameter("@jh", (object)param.jh ?? string.Empty)
            };
            Log.WriteDebug(GetType(), "前台销售最大单号 参数sql： " + strSql.ToString());
            // The raw scalar from GetSingle is returned unchanged, and bResult is true even when
            // no sale was found.
            result.oResult = DbHelperSQL.GetSingle(strSql.ToString(), p1);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 上传pos_t_oplog 操作日志表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            // Writes operator log rows into pos_t_operator_log as multi-row INSERT statements. A
            // statement is sent each time 199 rows have accumulated, and the remainder goes in a
            // final statement. A failed intermediate statement returns at once, leaving earlier
            // statements already written.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> detailSql = new List<CommandInfo>();
            int num = 1;
            // Only the first entry's softid is checked, and it stands for the whole list.
            if (param == null || param[0].softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The statement head is built once and rebuilt after every flush.
            strSql = new StringBuilder();
            strSql.Append("insert into pos_t_operator_log(");
            strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no) values");
            foreach (pos_t_operator_logParam model in param)
            {
                //单次添加不能超过1000条
                if (num >= 200)
                {
                    // num starts at 1 and rises once per row, so this flush happens when 199 rows
                    // are pending, e.g. 450 rows are sent as 199, 199 and 52.
                    string sql = UtilityHandler.ToStringEx(strSql);
                    // The trailing comma after the last row tuple is replaced by a semicolon.
                    sql = sql.Remove(sql.Length - 1, 1);
                    sql += ";";
                    List<string> list = new List<string>();
                    list.Add(sql);

                    string retError = string.Empty;
                    // Each flush is its own DbHelperSQL call, independent of the rows that follow.
                    int resTemp = DbHelperSQL.ExecuteSqlTranUnCommit(list, ref retError);
                    if (resTemp > 0)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.errMsg = "操作日志上传失败";
                        errorEr = ErrorCode.操作日志添加错误;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        // A failed flush returns immediately; batches sent before it stay written
                        // and later rows are never sent.
                        return result;
                    }

                    // Restarting num at 1 and the builder with a fresh head begins the next batch.
                    num = 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_operator_log(");
                    strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)  values ");
                }

                // The text from GetSQLValue2 is placed into the tuple as is, with no quotes added
                // here.
                strSql.AppendFormat("({0},{1},{2},{3},{4},{5},", UtilityHandler.GetSQLValue2(model.casher_no), UtilityHandler.GetSQLValue2(model.oper_date),
                    UtilityHandler.GetSQLValue2(model.power_man), UtilityHandler.GetSQLValue2(model.oper_type),
                    UtilityHandler.GetSQLValue2(model.dj_no), UtilityHandler.GetSQLValue2(model.jh));
                strSql.AppendFormat("{0},{1},{2},{3},{4}),", UtilityHandler.GetSQLValue2(model.oper_text),
                        UtilityHandler.GetSQLValue2(model.other1), UtilityHandler.GetSQLValue2(model.other2),
                        UtilityHandler.GetSQLValue2(model.other3), UtilityHandler.GetSQLValue2(model.branch_no));
                num++;
            }
            // The final statement holds the rows left after the last flush, or every row when
            // there were fewer than 199.
            string sqlTemp = UtilityHandler.ToStringEx(strSql);
            sqlTemp = sqlTemp.Remove(sqlTemp.Length - 1, 1);
            sqlTemp += ";";
            List<string> listTemp = new List<string>();
            listTemp.Add(sqlTemp);

            string retErrorTmp = string.Empty;
            // The final statement's result decides bResult, so earlier successful flushes do not
            // hide a failure here.
            int resTemp1 = DbHelperSQL.ExecuteSqlTranUnCommit(listTemp, ref retErrorTmp);
            if (resTemp1 > 0)
            {
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.操作日志添加错误;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }

        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            // Writes system operator log rows into sys_t_operator_log with the same batching as
            // AddOperatorLog, but flushes at 499 rows per statement.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> detailSql = new List<CommandInfo>();
            int num = 1;
            if (param == null || param[0].softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Column order here is oper_id, computer_name, description, memo, branch_no,
            // oper_date, module_name, and each tuple below follows it.
            strSql = new StringBuilder();
            strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name)values ");
            foreach (sys_t_operator_logParam model in param)
            {
                //单次添加不能超过1000条
                if (num >= 500)
                {
                    // The flush fires when num reaches 500, which is after 499 rows, e.g. 1200
                    // rows go out as 499, 499 and 202.
                    string sql = UtilityHandler.ToStringEx(strSql);
                    sql = sql.Remove(sql.Length - 1, 1);
                    sql += ";";
                    List<string> list = new List<string>();
                    list.Add(sql);

                    string retError = string.Empty;
                    int resTemp = DbHelperSQL.ExecuteSqlTranUnCommit(list, ref retError);
                    if (resTemp > 0)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.errMsg = "操作日志上传失败";
                        errorEr = ErrorCode.操作日志添加错误;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return result;
                    }
                    // A failed flush has already returned; after a successful one, counting
                    // restarts for the next batch.
                    num = 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name)values ");
                }
                // Values are rendered by GetSQLValue2 and inserted as is.
                strSql.AppendFormat("({0},{1},{2}, ", UtilityHandler.GetSQLValue2(model.oper_id), UtilityHandler.GetSQLValue2(model.computer_name), UtilityHandler.GetSQLValue2(model.description));
                strSql.AppendFormat("{0},{1},{2},{3}),", UtilityHandler.GetSQLValue2(model.memo), UtilityHandler.GetSQLValue2(model.branch_no)
                    , UtilityHandler.GetSQLValue2(model.oper_date), UtilityHandler.GetSQLValue2(model.module_name));
                num++;
            }
            // The last comma is turned into a semicolon before the final send.
            string sqlTemp = UtilityHandler.ToStringEx(strSql);
            sqlTemp = sqlTemp.Remove(sqlTemp.Length - 1, 1);
            sqlTemp += ";";
            List<string> listTemp = new List<string>();
            listTemp.Add(UtilityHandler.ToStringEx(sqlTemp));

            string retErrorTmp = string.Empty;
            // Only this last statement's outcome sets the final result.
            int resTemp1 = DbHelperSQL.ExecuteSqlTranUnCommit(listTemp, ref retErrorTmp);
            if (resTemp1 > 0)
            {
                result.bResult = true;
                result.errMsg = "成功";
            }
            else
            {
                result.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.操作日志添加错误;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }
        /// <summary>
        /// 前台挂单销售
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam up)
        {
            // Stores a parked (挂单) sale in pos_t_saleflow_gj. A duplicate sheet in that table
            // rejects the call, and otherwise every line is inserted in one DbHelperSQL call.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            List<string> detailSql = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();

            // A null upload or wrong softid is rejected before any query.
            if (up == null || up.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The first line supplies the sheet number, so up.detail must hold at least one line.
            int detailCount = up.detail.Count;
            sheetNo = up.detail[0].flow_no;
            // Duplicates are checked against pos_t_saleflow_gj rather than the finished sales
            // table; a missing oper_date is checked as an empty string.
            int res = ChkSheetNo(sheetNo, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), up.detail[0].oper_date.HasValue ? Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", "pos_t_saleflow_gj", detailCount);
            if (res > 0)
            {
                if (res == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    errorEr = ErrorCode.单据单号重复;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(GetType(), "单据重复,需要修改单号：" + sheetNo);
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    errorEr = ErrorCode.单据信息重复;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(GetType(), "单据重复，请勿重复上传：" + sheetNo);
                }
                // Either duplicate result ends the call without writing anything.
                return result;
            }
            else
            {
                bi_t_item_infoResult detailModel;
                // Every line must exist in the goods master; one unknown item stops the call with
                // nothing written.
                foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj detail in up.detail)
                {
                    /// 查询对应货号信息
                    detailModel = new BizGoods().GetInfo(detail.item_no);
                    if (detailModel == null || detailModel.item_subno == null)
                    {
                        result.errMsg = "销售流水明细单号[" + detail.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow_gj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                    strSql.Append("sale_qnty,sale_money,cost_price,");
                    strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                    strSql.Append("other1,item_subno,special_type,jh,");
                    strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                    strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                    strSql.Append("cm_branch,memo4,spec_sheet)");
                    strSql.Append("values (");
                    // Here item_no is the uploaded one, while item_subno below comes from the
                    // goods master, the reverse of the finished-sale inserts.
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detail.item_no), detail.source_price, detail.sale_price);
                    // Quantity and amount are stored without sign, so -1 becomes 1.
                    strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detailModel.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                    // A missing oper_date is written as an empty string literal; old_flowno is
                    // copied from the line.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0
                        , SqlStr(detail.deal_no), SqlStr(detail.old_flowno), detail.oper_date.HasValue ? Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), '0', 0, 0, 0, 0, 0, 0, 0);
                    // This table has no pub_flag3 column; cm_branch is branch_no without its last
                    // two characters.
                    strSql.AppendFormat("'{0}','{1}','{2}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet));
                    Log.WriteDebug(GetType(), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                    detailSql.Add(strSql.ToString());
                }
                if (detailSql.Count > 0)
                {
                    string retError = string.Empty;
                    // Success requires a positive return and empty retError.
                    if (DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref retError) > 0)
                    {
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + retError;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 前台挂单销售修改
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Replaces a parked sale: any rows already stored under its sheet number are deleted
            // and the uploaded lines are inserted in their place, both in one DbHelperSQL call. No
            // duplicate check is made, so a sheet that does not exist yet is simply added.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetNo = string.Empty;
            List<string> detailSql = new List<string>();
            CommandInfo cmd = new CommandInfo();
            StringBuilder strSql = new StringBuilder();

            if (up == null || up.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The first line's flow_no identifies the parked sale to replace, and all lines are
            // written under it.
            sheetNo = up.detail[0].flow_no;
            // The delete is only queued when rows exist, and it sits first in the list so it
            // precedes the inserts.
            int countTemp = DbHelperSQL.GetCount("pos_t_saleflow_gj", " flow_no='" + SqlStr(sheetNo) + "'");
            if (countTemp > 0)
            {
                strSql = new StringBuilder();
                // All stored lines of the sheet are removed, not only those that changed.
                strSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlStr(sheetNo));
                detailSql.Add(strSql.ToString());
            }
            bi_t_item_infoResult detailModel;
            // An unknown item returns before anything runs, leaving the stored parked sale
            // untouched.
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj detail in up.detail)
            {
                /// 查询对应货号信息
                detailModel = new BizGoods().GetInfo(detail.item_no);
                // Each line needs a goods record; its item_subno is what gets stored.
                if (detailModel == null || detailModel.item_subno == null)
                {
                    result.errMsg = "销售流水明细单号[" + detail.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                    return result;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleflow_gj(");
                strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,");
                strSql.Append("sale_qnty,sale_money,cost_price,");
                strSql.Append("sell_way,oper_id,sale_man,counter_no,approve_flag,");
                strSql.Append("other1,item_subno,special_type,jh,");
                strSql.Append("work_group,max_change,vip_no,sale_notax,cost_notax,deal_no,old_flowno,oper_date,");
                strSql.Append("remote_flag,batch_no,color_no,cm_no,cl_flag,num1,num2,num3,num4,num5,local_change,old_change,");
                strSql.Append("cm_branch,memo4,spec_sheet)");
                strSql.Append("values (");
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detail.flow_id, SqlStr(sheetNo), SqlStr(detail.branch_no), SqlStr(detail.item_no), detail.source_price, detail.sale_price);
                strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detail.sale_money)), detail.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlStr(detail.sell_way), SqlStr(detail.oper_id), SqlStr(detail.sale_man), SqlStr(detail.counter_no), '0');
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlStr(detail.other1), SqlStr(detailModel.item_subno), SqlStr(string.IsNullOrWhiteSpace(detail.special_type) ? "00" : detail.special_type), SqlStr(detail.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlStr(detail.work_group), 1, SqlStr(detail.vip_no), 0, 0
                    , SqlStr(detail.deal_no), SqlStr(detail.old_flowno), detail.oper_date.HasValue ? Convert.ToDateTime(detail.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                    "0", "0", SqlStr(detail.color_no), SqlStr(detail.cm_no), '0', 0, 0, 0, 0, 0, 0, 0);
                strSql.AppendFormat("'{0}','{1}','{2}')", SqlStr(detail.branch_no.Substring(0, detail.branch_no.Length - 2)), SqlStr(UtilityHandler.ToStringEx(detail.memo4)), SqlStr(detail.spec_sheet));
                Log.WriteDebug(GetType(), "挂单销售流水明细 =" + UtilityHandler.ToStringEx(strSql) + "");
                detailSql.Add(strSql.ToString());
            }
            // The list holds at least the inserts whenever detail has lines, so the delete and the
            // new rows are sent together.
            if (detailSql.Count > 0)
            {
                string retError = string.Empty;
                // A positive return with empty retError is required for success.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(detailSql, ref retError) > 0)
                {
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + retError;
                }
            }
            return result;
        }
    }
}
