/*
 * Turns uploads and queries from mobile cashier clients into reads and writes on the store
 * database. It covers sales with payments, returns, member points and third-party payments, held
 * tickets, shift handovers, stocktakes, wholesale orders and operator logs, plus a price lookup
 * and a last-flow-number lookup. Upload methods first check each request's softid against an
 * ESoftId value and look up any items through BizGoods.GetInfo. They then collect one statement
 * per row, either as text escaped by SqlText or as a parameterized CommandInfo. Nothing is written
 * until that list goes to one DbHelperSQL transaction call, so an early return before it leaves
 * the database untouched.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL.ZY;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 安卓业务处理
    /// </summary>
    public class BizAndroidShouYing : IAndroidShouYing
    {
        #region 零售前台移动销售数据上传
        private ErrorCode errorEr;
        /// <summary>
        /// 查询前台销售商品的促销价格
        /// </summary>
        /// <param name="model">查询参数</param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            // Fills sale_prc, spec_type and is_integral on the incoming model from pr_getspec_2018
            // and returns the whole model as JSON. The procedure is first called with four
            // parameters. If that gives no table but a non-blank errMsg, or throws, it is called
            // again with three parameters, and the price is then read from a different column.
            // Success is reported even when the retry returns no table, which leaves the three
            // fields as the caller sent them.
            Result res = new Result();
            SqlParameter[] parameters = null;
            // Only requests tagged with the mobile soft ID pass; any other value is rejected
            // before the item lookup or any procedure call.
            if (model.softid != (int)ESoftId.Mobile)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            // branchNo is passed unchanged as @branchJg in both forms of the procedure call.
            string branchNo = model.branchNo;
            // The item must exist and have a non-null item_subno. The lookup result is used only
            // for this check and for the debug log, while the procedure receives the client's raw
            // item_id.
            MILELOR.Mobile.Model.bi_t_item_infoResult itemInfo = new BizGoods().GetInfo(model.item_id);
            if ((null == itemInfo) || (null == itemInfo.item_subno))
            {
                res.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return res;
            }
            try
            {
                // Four-parameter form: branch, item, quantity and member number, in that order.
                // The values are assigned by position below, so the order here and the indexes
                // below must stay in step.
                parameters = new SqlParameter[]
                {
                    new SqlParameter("@branchJg",SqlDbType.VarChar,20),  
                    new SqlParameter("@item_no",SqlDbType.VarChar,20),
                    new SqlParameter("@sale_qty",SqlDbType.Decimal,24), 
                    new SqlParameter("@vip_no",SqlDbType.VarChar,20)  
                };
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                // The quantity is fixed at 1, whatever the client is selling.
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;
                string errMsg = string.Empty;
                // errMsg is passed by reference and is consulted only when no table comes back, to
                // choose between a plain failure and the three-parameter retry.
                DataSet ds1 =DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1",ref errMsg);
                Log.WriteDebug(typeof(BizPosOrderInfo), "4 参数 itemInfo.item_id " + itemInfo.item_no);
                // A dataset with at least one table counts as an answer here, even if that table
                // has no rows.
                if (null != ds1 && null != ds1.Tables && ds1.Tables.Count > 0)
                {
                    DataTable dt = ds1.Tables[0];
                    // Only the first row of the first table is read, by column position: 5 into
                    // sale_prc, 3 into spec_type and 6 into is_integral. A table with no rows
                    // throws at this point. Control then passes to the catch block, which performs
                    // the three-parameter retry.
                    model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                }
                else
                {
                    // A blank errMsg together with no table is treated as a plain query failure
                    // and returned at once. A non-blank errMsg sends the method into the retry
                    // without the quantity parameter.
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        // Three-parameter form: branch, item and member number. The quantity is
                        // left out entirely, so the indexes below shift compared with the first
                        // call.
                        parameters = new SqlParameter[]
                        {
                            new SqlParameter("@branchJg",SqlDbType.VarChar,20),  
                            new SqlParameter("@item_no",SqlDbType.VarChar,20),
                            new SqlParameter("@vip_no",SqlDbType.VarChar,20)  
                        };
                        parameters[0].Value = branchNo;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;
                        // This overload takes no errMsg, so a failure here is not turned into a
                        // message by this method.
                        DataSet ds2 = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        Log.WriteDebug(typeof(BizPosOrderInfo), "4 参数 itemInfo.item_id " + itemInfo.item_no);
                        if (null != ds2 && null != ds2.Tables && ds2.Tables.Count > 0)
                        {
                            // With several result tables, each table whose first cell differs from
                            // the fixed label compared below overwrites all three fields. The last
                            // such table therefore wins: with tables A, label, B, the values come
                            // from B.
                            if(ds2.Tables.Count>1)
                            {
                                foreach (DataTable dt in ds2.Tables)
                                {
                                    // Every table visited must have at least one row, because row
                                    // 0 is read before the label test.
                                    string spectype = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                                    if (spectype != "会员信息")
                                    {
                                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);

                                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                // In a single-table result the three-parameter form reads the
                                // price from column 8 and spec_type from column 2. Column 6 is
                                // still read for is_integral, as in the four-parameter form.
                                DataTable dt1 = ds2.Tables[0];
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt1.Rows[0][8]);

                                model.spec_type = UtilityHandler.ToStringEx(dt1.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt1.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        // This return happens only when the first call gave no table and no
                        // message, so the client gets a failure without any price fields filled
                        // in.
                        res.errMsg = "查询失败！";
                        return res;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception from the try block is logged and answered with the same
                // three-parameter retry, including the one raised by an empty first table. An
                // exception thrown inside this block is not caught and leaves the method.
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                parameters = new SqlParameter[]
                {
                    new SqlParameter("@branchJg",SqlDbType.VarChar,20),  
                    new SqlParameter("@item_no",SqlDbType.VarChar,20),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,20)  
                };
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                DataSet ds2 = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                Log.WriteDebug(typeof(BizPosOrderInfo), "4 参数 itemInfo.item_id " + itemInfo.item_no);
                if (null != ds2 && null != ds2.Tables && ds2.Tables.Count > 0)
                {
                    if (ds2.Tables.Count > 1)
                    {
                        foreach (DataTable dt in ds2.Tables)
                        {
                            string spectype = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                            if (spectype != "会员信息")
                            {
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);

                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        DataTable dt1 = ds2.Tables[0];
                        model.sale_prc = UtilityHandler.ToDecimalEx(dt1.Rows[0][8]);

                        model.spec_type = UtilityHandler.ToStringEx(dt1.Rows[0][2]);
                        model.is_integral = UtilityHandler.ToStringEx(dt1.Rows[0][6]);
                    }
                }
            }

            // The caller gets back its own model, with whatever fields the procedure calls filled
            // in, serialized to JSON in oResult.
            res.oResult = JsonHelp.ToString(model);
            res.errMsg = "查询成功！";
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// 零售前台移动销售数据上传
        /// </summary>
        /// <param name="models">销售数据</param>
        /// <param name="key">密钥</param>
        /// <returns></returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> models, string key)
        {
            // Builds the statements for every sale in the batch into slist, skipping sales whose
            // flow number is already on file, and then runs them all in one transaction call. For
            // each sale the order is: master row, detail rows, combination rows, payments with
            // point-redemption calls, return links, third-party payments, member procedures and
            // finally pr_update_sale. On success it returns the points recorded for the last
            // member sale in the batch. Refused duplicates are listed as JSON in res.key.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";
            // vipno, salevopno and salesellway keep the sheet number, member number and sell way
            // of the last member sale processed. The points query after the transaction reads
            // these three values.
            string vipno = string.Empty;
            string salevopno = string.Empty;
            string salesellway = string.Empty;
            string sheetNo = string.Empty;
            // slist holds SQL text in execution order. The statements of all sales share it and
            // reach the database together in a single call at the end.
            List<string> slist = new List<string>();
            CommandInfo info = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // Collects one entry per skipped duplicate, so the client learns which flow numbers
            // were refused and with which code.
            List<repeatSheetNo> repeats = new List<repeatSheetNo>();
            repeatSheetNo repeat = null;
            foreach (QianTaiSaleParam up in models)
            {
                // A null entry or a wrong softid abandons the whole batch, including statements
                // already built for earlier sales, because nothing has been executed yet.
                if (null == up || up.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // The sale's flow number comes from its first detail row, so each sale needs at
                // least one detail; an empty detail list throws here. Every row written for this
                // sale uses this number.
                sheetNo = up.detail[0].flow_no;

                string sheetno = sheetNo;
                // The absolute amount and quantity of the first detail are computed only to be
                // handed to ChkSheetNo.
                decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money));
                decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty));
                DateTime oper_date = up.detail[0].oper_date;
                // The time is formatted as yyyy-MM-dd HH:mm:ss so that it matches the text form
                // ChkSheetNo compares against the stored oper_date.
                int chk = ChkSheetNo(sheetno, sale_money, sale_qty, Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow");
                // A positive result means the flow number already exists in pos_t_saleflow: 1 when
                // no stored row has the same time, 2 when one does. Either way this sale is
                // skipped and recorded in repeats, while the rest of the batch goes on.
                if (chk > 0)
                {

                    repeat = new repeatSheetNo();
                    // Code 1 maps to odd_number_repeat, which asks the client for a new number.
                    // Code 2 maps to odd_number_up_repeat, meaning the same sale was sent again.
                    // res carries only the last duplicate's message and code, and a later
                    // successful transaction overwrites even those.
                    if (chk == 1)
                    {
                        repeat.err_code = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                        repeat.sheet_no = sheetNo;
                        repeats.Add(repeat);
                        res.bResult = false;
                        res.errMsg = "单据重复,需要修改单号";
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        repeat.err_code = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                        repeat.sheet_no = sheetNo;
                        repeats.Add(repeat);
                        res.bResult = false;
                        res.errMsg = "单据重复，请勿重复上传";

                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetNo);
                    }

                    // continue keeps the batch going. If every sale is a duplicate, slist stays
                    // empty, no transaction runs, and res keeps bResult false with the last
                    // duplicate's message.
                    continue;
                }

                //头表
                if (null != up.saleflowMaster && !string.IsNullOrWhiteSpace(up.saleflowMaster.flow_no))
                {
                    // The master row is optional. It is written only when the client sends
                    // saleflowMaster with a non-blank flow_no, and it uses that flow_no rather
                    // than sheetNo.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow_master(");
                    strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                    strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                    strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                    strSql.Append("free_amount,memo,voucher_no,upload_date)");
                    strSql.Append(" values (");
                    // Text columns are quoted and escaped with SqlText, while the amount columns
                    // in this and the following parts are written unquoted from their ToString
                    // form. The one exception is pay_amount, which is placed in quotes.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',", SqlText(up.saleflowMaster.flow_no), up.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss"),
                        SqlText(up.saleflowMaster.branch_no), SqlText(up.saleflowMaster.oper_id), SqlText(up.saleflowMaster.order_from), SqlText(up.saleflowMaster.deal_no));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(up.saleflowMaster.approve_flag), SqlText(up.saleflowMaster.vip_no), SqlText(up.saleflowMaster.work_group),
                        SqlText(up.saleflowMaster.jh), SqlText(up.saleflowMaster.sell_way), up.saleflowMaster.sale_amount);
                    strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                        up.saleflowMaster.old_sale_amount, up.saleflowMaster.sale_ft_lq, up.saleflowMaster.sale_ft_fl, up.saleflowMaster.sale_ft_dx,
                        SqlText(up.saleflowMaster.pay_amount));
                    // upload_date comes from the database clock through getdate(), not from the
                    // client.
                    strSql.AppendFormat("{0},'{1}','{2}',getdate())", up.saleflowMaster.free_amount, SqlText(up.saleflowMaster.memo), SqlText(up.saleflowMaster.voucher_no));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(strSql));
                    slist.Add(strSql.ToString());
                }
                //明细
                string salevip = string.Empty;
                foreach (MILELOR.Mobile.Model.pos_t_saleflowParam detailParam in up.detail)
                {
                    // Each detail item must exist and have a non-null item_subno. The item_no
                    // written to pos_t_saleflow comes from this lookup, while the item_subno
                    // column still takes the client's value.
                    MILELOR.Mobile.Model.bi_t_item_infoResult info1 = new BizGoods().GetInfo(detailParam.item_no);
                    if ((null == info1) || (null == info1.item_subno))
                    {
                        res.errMsg = "销售流水明细单号[" + detailParam.flow_no + "] 与其关联的商品ID:" + detailParam.item_no + " 不存在!";
                        // Returning here drops every statement collected so far, including those
                        // of earlier, already validated sales in the batch, because none has been
                        // executed yet.
                        return res;
                    }
                    MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + detailParam.branch_no);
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
                    // Every detail row is written under sheetNo, the first detail's flow number,
                    // not under the row's own flow_no. flow_id, source_price and sale_price go in
                    // unquoted.
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detailParam.flow_id, SqlText(sheetNo),
                       SqlText(detailParam.branch_no), SqlText(info1.item_no), detailParam.source_price, detailParam.sale_price);
                    // Quantity and amount are stored as absolute values, so a detail sent as -2
                    // and -19.80 is saved as 2 and 19.80. cost_price is written as sent.
                    strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_money)), detailParam.cost_price);
                    // The fifth value is approve_flag, fixed at '0' for every uploaded detail row.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(detailParam.sell_way), SqlText(detailParam.oper_id), SqlText(detailParam.sale_man), SqlText(detailParam.counter_no), "0");
                    // A blank special_type is stored as 00; any other value is kept and escaped.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(detailParam.other1), SqlText(detailParam.item_subno), SqlText(String.IsNullOrWhiteSpace(detailParam.special_type) ? "00" : detailParam.special_type), SqlText(detailParam.jh));
                    // max_change is fixed at 1, sale_notax and cost_notax at 0, and old_flowno is
                    // left empty. oper_date is taken from the detail row in the same text format
                    // used for duplicate checks.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(detailParam.work_group), 1, SqlText(detailParam.vip_no), 0, 0, SqlText(detailParam.deal_no), "", detailParam.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
                    // remote_flag and batch_no are '0', and a blank cl_flag becomes '0'. num1 to
                    // num5, local_change and old_change are all written as 0.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(detailParam.color_no), SqlText(detailParam.cm_no), SqlText(String.IsNullOrWhiteSpace(detailParam.cl_flag) ? "0" : detailParam.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                    // cm_branch is the branch number without its last two characters, so 123456
                    // becomes 1234. A branch_no shorter than two characters makes Substring throw
                    // and ends the whole call.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(detailParam.branch_no.Substring(0, detailParam.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(detailParam.memo4)), SqlText(detailParam.spec_sheet),SqlText(detailParam.pub_flag3));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    slist.Add(strSql.ToString());
                }

                // Combination rows are optional. They go to pos_t_saleflow_org with the same
                // column list, defaults and cm_branch rule as the main detail rows.
                if (null != up.detail_org && up.detail_org.Count > 0)
                {
                    // salevip is reset here but not read afterwards in this loop.
                    salevip = string.Empty;
                    foreach (MILELOR.Mobile.Model.pos_t_saleflow_orgParam detailParam in up.detail_org)
                    {
                        MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "2 pos_t_saleflow_org.branch_no=" + detailParam.branch_no);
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
                        // Unlike the main details, these rows are not looked up in the item table;
                        // they keep the client's item_no as sent, under sheetNo.
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detailParam.flow_id, SqlText(sheetNo),
                           SqlText(detailParam.branch_no), SqlText(detailParam.item_no), detailParam.source_price, detailParam.sale_price);
                        strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_money)), detailParam.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(detailParam.sell_way), SqlText(detailParam.oper_id), SqlText(detailParam.sale_man), SqlText(detailParam.counter_no), "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(detailParam.other1), SqlText(detailParam.item_subno), SqlText(String.IsNullOrWhiteSpace(detailParam.special_type) ? "00" : detailParam.special_type), SqlText(detailParam.jh));
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(detailParam.work_group), 1, SqlText(detailParam.vip_no), 0, 0, SqlText(detailParam.deal_no), "", detailParam.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(detailParam.color_no), SqlText(detailParam.cm_no), SqlText(String.IsNullOrWhiteSpace(detailParam.cl_flag) ? "0" : detailParam.cl_flag), 0, 0, 0, 0, 0, 0, 0);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                            SqlText(detailParam.branch_no.Substring(0, detailParam.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(detailParam.memo4)), SqlText(detailParam.spec_sheet),SqlText(detailParam.pub_flag3));

                        Log.WriteDebug(typeof(BizAndroidShouYing), "组合销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        slist.Add(strSql.ToString());
                    }
                }

                // Each payment becomes one pos_t_payflow row under sheetNo. up.pay is iterated
                // without a null check, so it must be present on every sale.
                foreach (pos_t_payflowParam payParam in up.pay)
                {
                    string cardno = UtilityHandler.ToStringEx(payParam.card_no);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + cardno);
                    string memo = UtilityHandler.ToStringEx(payParam.memo);
                    // card_no is cut to 29 characters when it is longer than 30, and the full
                    // number is kept at the front of memo. A 35-character card gives a
                    // 29-character card_no and a memo made of the whole number, a space and the
                    // original memo. A 30-character number is kept unchanged.
                    if (cardno.Length > 30)
                    {

                        memo = UtilityHandler.ToStringEx(payParam.card_no) + " " + UtilityHandler.ToStringEx(payParam.memo);
                        cardno = cardno.Remove(29, cardno.Length - 29);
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
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',", payParam.flow_id,
                        SqlText(sheetNo), payParam.sale_amount, SqlText(payParam.branch_no));
                    strSql.AppendFormat("'{0}','{1}',", SqlText(payParam.pay_way), SqlText(payParam.sell_way));
                    // coin_rate defaults to 1 when the client sends none; otherwise the sent rate
                    // is written unquoted.
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(cardno), SqlText(payParam.vip_no), SqlText(payParam.coin_no), payParam.coin_rate == null ? 1 : payParam.coin_rate);

                    strSql.AppendFormat("{0},",
                        payParam.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',", payParam.oper_date.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(payParam.oper_id));
                    // memo is the possibly extended text from above. voucher_no is empty,
                    // approve_flag is '0' and max_change is 0.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(memo), "",
                        SqlText(payParam.jh), "0", SqlText(payParam.work_group), 0);
                    // old_amount is written unquoted; deal_no, old_flowno and visa_no are escaped
                    // text.
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        payParam.old_amount, SqlText(payParam.deal_no), SqlText(payParam.old_flowno), SqlText(payParam.visa_no));

                    // local_change and old_change are 0 and remote_flag is '0'. cm_branch is the
                    // branch without its last two characters, and give_pay is converted through
                    // ToDecimalEx.
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0, "0", SqlText(payParam.branch_no.Substring(0, payParam.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(payParam.give_pay));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    slist.Add(UtilityHandler.ToStringEx(strSql));
                    // For member sales, a payment with pay way m, in either case, also queues
                    // pr_vippos_IntegralAddDec. The call is queued right after that payment's
                    // insert, so statements stay interleaved per payment.
                    if (up.is_vip == "1")
                    {
                        //积分抵现处理
                        if (payParam.pay_way.ToLower() == "m")
                        {
                            strSql = new StringBuilder();
                            // give_pay is negated, so a give_pay of 50 is passed as -50, with 0
                            // after it. The memo text ends with the same negated value.
                            strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                                SqlText(payParam.branch_no), SqlText(payParam.oper_id), SqlText(sheetNo), SqlText(payParam.vip_no), -payParam.give_pay, 0,
                                "积分抵现增减积分：" + -payParam.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            slist.Add(strSql.ToString());
                        }
                    }
                }

                // Return links are inserted only when retflow has entries, and their presence also
                // suppresses pr_update_sale further down.
                if (null != up.retflow && up.retflow.Count > 0)
                {
                    //退货
                    foreach (MILELOR.Mobile.Model.pos_t_retflowParam retflow in up.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',", SqlText(retflow.flow_no));
                        // A null oper_date is written as an empty quoted string; otherwise it is
                        // formatted as yyyy-MM-dd HH:mm:ss.
                        strSql.AppendFormat("'{0}',", retflow.oper_date == null ? "" : Convert.ToDateTime(retflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), retflow.oper_id);
                        strSql.AppendFormat("'{0}','{1}')",
                            SqlText(retflow.oper_id), SqlText(retflow.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        slist.Add(UtilityHandler.ToStringEx(strSql));
                    }
                }
                // Third-party payments go to pos_t_bwpayflow with pay_from fixed at '1'.
                if (null != up.bwpay && up.bwpay.Count > 0)
                {
                    foreach (var bwpay in up.bwpay)
                    {
                        // Blank other1 to other5 values are stored as empty strings rather than
                        // whitespace.
                        string other1 = string.IsNullOrWhiteSpace(bwpay.other1) ? "" : bwpay.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpay.other2) ? "" : bwpay.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpay.other3) ? "" : bwpay.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpay.other4) ? "" : bwpay.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpay.other5) ? "" : bwpay.other5;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)values(");
                        // sell_way and pay_amount are written unquoted, while flow_no, order_no
                        // and pay_type are quoted and escaped.
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlText(bwpay.flow_no), SqlText(bwpay.order_no), bwpay.sell_way, SqlText(bwpay.pay_type));
                        strSql.AppendFormat("'{0}',{1},", SqlText(bwpay.pay_way), bwpay.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(bwpay.oper_type), SqlText(bwpay.jh), SqlText(bwpay.oper_id), SqlText(bwpay.branch_jg));
                        // A null oper_date becomes an empty quoted string, as in the return links.
                        strSql.AppendFormat("'{0}','1')", bwpay.oper_date == null ? "" : Convert.ToDateTime(bwpay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付1=" + UtilityHandler.ToStringEx(strSql));
                        slist.Add(UtilityHandler.ToStringEx(strSql));
                    }
                }

                // Member processing requires vipSale with a non-blank vip_no. Without it the whole
                // batch is abandoned, including earlier valid sales.
                if (up.is_vip == "1")
                {
                    if (null == up.vipSale || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                    {
                        res.errMsg = "会员为空或不合法，请上传会员号!";
                        return res;
                    }
                    // These values feed the points query after the transaction. With several
                    // member sales in one batch, only the last one's points are returned.
                    vipno = up.vipSale.sheet_no;
                    salevopno = up.vipSale.vip_no;
                    salesellway = up.vipSale.sell_way;
                    strSql = new StringBuilder();
                    // pr_pos_vip_integral is queued with the sheet number, member number and sell
                    // way from vipSale, after all row inserts of this sale.
                    strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                    slist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                    // Member payment calls are added only when is_nopay is not '1' and is_vippay
                    // is '1'. In that case vipSaleList must have entries, or the batch is
                    // abandoned.
                    if (up.is_nopay != "1")//不是赊销
                    {
                        if (up.is_vippay == "1")//付款积分
                        {
                            if (null == up.vipSaleList || up.vipSaleList.Count <= 0)
                            {
                                res.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                return res;
                            }
                            foreach (VipSaleParam vip in up.vipSaleList)
                            {
                                // The sell way on vipSale, not on each list entry, decides the
                                // procedure. B queues pr_vippos_retsheet with sheet_amt passed
                                // twice followed by 0. Any other value queues pr_vippos_SaleSpare
                                // with sheet_amt and sale_date. Both memos start with a fixed
                                // prefix before vip.memo.
                                if (up.vipSale.sell_way == "B")
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(vip.vip_no), vip.sheet_amt, vip.sheet_amt, 0, SqlText("移动端付款；" + vip.memo));
                                    slist.Add(strSql.ToString());
                                }
                                else
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(vip.vip_no), vip.sheet_amt, SqlText("移动端付款；" + vip.memo),SqlText(vip.sale_date));
                                    slist.Add(strSql.ToString());
                                }
                                Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                            }
                        }
                    }
                }
                // pr_update_sale is queued with the first detail's branch and flow number, and a
                // third argument of '0', only for sales without return links.
                if (null != up.retflow && up.retflow.Count > 0)
                {

                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                    slist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
            }
            // All statements of all non-duplicate sales run in one call. Only the count is checked
            // here, and errMsg is shown only when the count is not positive.
            if (slist.Count > 0)
            {
                string errMsg = string.Empty;
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(slist, ref errMsg);
                if (count > 0)
                {
                    strSql = new StringBuilder();
                    // The points query reads oper_money from pos_t_vip_flow for the kept member
                    // number and sheet number. oper_type is IB when the kept sell way is B and IA
                    // otherwise.
                    if (salesellway == "B")
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                    }
                    else
                    {
                        strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");

                    }
                    // Both values go in as parameters. Without any member sale in the batch they
                    // are empty strings.
                    SqlParameter[] vipParameters = new SqlParameter[]
                    {
                        new SqlParameter("@card_id", salevopno ?? string.Empty),
                        new SqlParameter("@sheet_no", vipno ?? string.Empty)
                    };
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                    // The single value is converted with ToDecimalEx and returned in oResult. Any
                    // duplicate message set earlier is replaced by the success text.
                    decimal vipIntegra = UtilityHandler.ToDecimalEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), vipParameters));
                    res.oResult = vipIntegra;
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    // A non-positive count reports failure with the transaction's message
                    // appended.
                    res.bResult = false;
                    res.errMsg = "失败:" + errMsg;
                }
            }

            // The duplicate list is attached whether or not the transaction ran. A batch can
            // therefore report success in bResult and still name refused flow numbers in key.
            if (null != repeats && repeats.Count > 0)
                res.key = JsonHelp.ToString(repeats);
            return res;
        }
        /// <summary>
        /// 检查单据是否已经上传
        /// </summary>
        /// <param name="sheetno">单据号</param>
        /// <param name="sale_money">金额</param>
        /// <param name="sale_qty">数量</param>
        /// <param name="oper_date">时间</param>
        /// <param name="table_name">表名</param>
        /// <returns></returns>
        public int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date, string table_name)
        {
            // Answers -1 when the flow number is not in the given table at all, 1 when it exists
            // but no row has the same time, and 2 when a row matches both. The table name goes
            // into the SQL text directly, while flow number and time are parameters.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from(");
            // The outer count(*) over the subquery equals the number of rows with this flow
            // number. A null sheetno is sent as an empty string.
            strSql.AppendFormat(" select flow_id,flow_no,oper_date,sale_money from {0} where flow_no=@flow_no ", table_name);
            strSql.Append(" )aa");
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@flow_no", sheetno ?? string.Empty)
            };

            Log.WriteDebug(typeof(BizAndroidShouYing), "检查是否有单据1:" + UtilityHandler.ToStringEx(strSql));

            // No row at all means a new number, and callers treat only positive results as
            // duplicates.
            if (UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                // The second check needs the same flow number and the same time. oper_date must be
                // in the yyyy-MM-dd HH:mm:ss form the callers produce; the database does the
                // conversion and comparison.
                strSql.AppendFormat(" select oper_date from {0} where flow_no=@flow_no  and  oper_date=@oper_date ", table_name);
                strSql.Append(" )aa");
                parameters = new SqlParameter[]
                {
                    new SqlParameter("@flow_no", sheetno ?? string.Empty),
                    new SqlParameter("@oper_date", oper_date ?? string.Empty)
                };
                Log.WriteDebug(GetType(), "检查是否有单据:" + UtilityHandler.ToStringEx(strSql));
                // Any row matching on both gives 2, a repeat of the same upload. Rows found only
                // with other times give 1, a number clash.
                int num = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
                if (num > 0)
                {
                    return 2;
                }
                else
                    return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles every single quote so that a value placed between quotes in built SQL text
            // stays a single literal: it's becomes it''s. null becomes an empty string, and any
            // other object is first turned into text by ToString.
            return null == value ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Runs the same batch flow as QianTaiSaleAdd, with an extra branch for sales whose company
        /// is jrf and whose member card is not in pos_t_vip_info. Those sales are still written
        /// locally, but without point-redemption or member procedure calls. A trimmed copy of each
        /// is forwarded to a member service after the local transaction. No master or combination
        /// rows are written, and points are read only when nothing was forwarded.
        /// </summary>
        public Result QianTaiSaleAdd_bak(List<QianTaiSaleParam> models, string key)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";
            string vipno = string.Empty;
            string salevopno = string.Empty;
            string salesellway = string.Empty;
            string sheetNo = string.Empty;
            List<string> slist = new List<string>();
            CommandInfo info = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            List<repeatSheetNo> repeats = new List<repeatSheetNo>();
            repeatSheetNo repeat = null;
            // dt is a text flag set to 1 once any sale in the batch is forwarded. It then
            // suppresses the points query and triggers the forwarding step at the end.
            string dt = string.Empty;

            // listt1 collects the trimmed copies that are sent to the member service in one
            // request.
            List<QianTaiSaleParam> listt1 = new List<QianTaiSaleParam>();
            // is_cun is reset for every sale. It is 1 when that sale is forwarded, which skips its
            // point and member procedure calls, and 0 when its card exists locally or no member
            // data was sent.
            string is_cun = string.Empty;
            foreach (QianTaiSaleParam up in models)
            {
                if (null == up || up.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                //如果是见人返机制。如果会员无法处理。上面数据直接返回。返回一个成功类型json格式给POS
                is_cun = string.Empty;
                if (up.company == "jrf")
                {
                    // A jrf sale with no vipSale, or whose vip_no already exists as a card_id in
                    // pos_t_vip_info, is handled locally only. The card number is escaped into the
                    // condition text.
                    if (null == up.vipSale || MILELOR.DBUtility.DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlText(up.vipSale.vip_no) + "'") > 0)
                    {
                        is_cun = "0";
                        //不做处理
                    }
                    else
                    {
                        QianTaiSaleParam saleParam1 = new QianTaiSaleParam();
                        // The copy is made by a JSON round trip, so clearing company, bwpay,
                        // detail and retflow on the copy leaves the original sale, which is still
                        // written locally, untouched.
                        saleParam1 = JsonHelp.ToObject<QianTaiSaleParam>(JsonHelp.ToString(up));
                        saleParam1.company = string.Empty;
                        saleParam1.bwpay = null;
                        saleParam1.detail = null;
                        saleParam1.retflow = null;
                        listt1.Add(saleParam1);
                        dt = "1";
                        is_cun = "1";
                    }
                }
                // From here every sale, forwarded or not, goes through the same duplicate check
                // and local inserts. A copy added above stays in listt1 even if the sale is then
                // skipped as a duplicate.
                sheetNo = up.detail[0].flow_no;

                string sheetno = sheetNo;
                decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money));
                decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty));
                DateTime oper_date = up.detail[0].oper_date;
                int chk = ChkSheetNo(sheetno, sale_money, sale_qty, Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow");
                if (chk > 0)
                {

                    repeat = new repeatSheetNo();
                    if (chk == 1)
                    {
                        repeat.err_code = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                        repeat.sheet_no = sheetNo;
                        repeats.Add(repeat);
                        res.bResult = false;
                        res.errMsg = "单据重复,需要修改单号";
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetNo);
                    }
                    else
                    {
                        repeat.err_code = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                        repeat.sheet_no = sheetNo;
                        repeats.Add(repeat);
                        res.bResult = false;
                        res.errMsg = "单据重复，请勿重复上传";

                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetNo);
                    }

                    continue;
                }

                //明细
                string specType = string.Empty;
                // Detail rows follow the same item lookup and defaults as in QianTaiSaleAdd, with
                // the differences noted on the lines below.
                foreach (MILELOR.Mobile.Model.pos_t_saleflowParam detailParam in up.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult info1 = new BizGoods().GetInfo(detailParam.item_no);
                    if ((null == info1) || (null == info1.item_subno))
                    {
                        res.errMsg = "销售流水明细单号[" + detailParam.flow_no + "] 与其关联的商品ID:" + detailParam.item_no + " 不存在!";
                        return res;
                    }
                    MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + detailParam.branch_no);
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
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detailParam.flow_id, SqlText(sheetNo),
                       SqlText(detailParam.branch_no), SqlText(info1.item_no), detailParam.source_price, detailParam.sale_price);
                    strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_money)), detailParam.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(detailParam.sell_way), SqlText(detailParam.oper_id), SqlText(detailParam.sale_man), SqlText(detailParam.counter_no), "0");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(detailParam.other1), SqlText(detailParam.item_subno), SqlText(String.IsNullOrWhiteSpace(detailParam.special_type) ? "00" : detailParam.special_type), SqlText(detailParam.jh));
                    // Here old_flowno is taken from the detail row instead of being left empty.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(detailParam.work_group), 1, SqlText(detailParam.vip_no), 0, 0, SqlText(detailParam.deal_no), SqlText(detailParam.old_flowno), detailParam.oper_date.ToString("yyyy-MM-dd HH:mm:ss"));
                    // cl_flag is always '0' here instead of being taken from the row.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(detailParam.color_no), SqlText(detailParam.cm_no), "0", 0, 0, 0, 0, 0, 0, 0);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(detailParam.branch_no.Substring(0, detailParam.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(detailParam.memo4)), SqlText(detailParam.spec_sheet), SqlText(detailParam.pub_flag3));

                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    slist.Add(strSql.ToString());
                }

                foreach (pos_t_payflowParam payParam in up.pay)
                {
                    string cardno = UtilityHandler.ToStringEx(payParam.card_no);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "card_no:" + cardno);
                    string memo = UtilityHandler.ToStringEx(payParam.memo);
                    if (cardno.Length > 30)
                    {

                        memo = UtilityHandler.ToStringEx(payParam.card_no) + " " + UtilityHandler.ToStringEx(payParam.memo);
                        cardno = cardno.Remove(29, cardno.Length - 29);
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
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',", payParam.flow_id,
                        SqlText(sheetNo), payParam.sale_amount, SqlText(payParam.branch_no));
                    strSql.AppendFormat("'{0}','{1}',", SqlText(payParam.pay_way), SqlText(payParam.sell_way));
                    // coin_rate is fixed at 1 here, whatever the client sends.
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(cardno), SqlText(payParam.vip_no), SqlText(payParam.coin_no), 1);
                    strSql.AppendFormat("{0},",
                        payParam.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',", payParam.oper_date.ToString("yyyy-MM-dd HH:mm:ss"), SqlText(payParam.oper_id));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},", SqlText(memo), "",
                        SqlText(payParam.jh), "0", SqlText(payParam.work_group), 0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        payParam.old_amount, SqlText(payParam.deal_no), SqlText(payParam.old_flowno), SqlText(payParam.visa_no));

                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0, "0", SqlText(payParam.branch_no.Substring(0, payParam.branch_no.Length - 2)), 0, UtilityHandler.ToDecimalEx(payParam.give_pay));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    slist.Add(UtilityHandler.ToStringEx(strSql));
                    if (up.is_vip == "1")
                    {
                        //积分抵现处理
                        if (payParam.pay_way.ToLower() == "m")
                        {
                            // Point-redemption calls are skipped for forwarded sales, so their
                            // points are left to the member service.
                            if (is_cun != "1")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                                    SqlText(payParam.branch_no), SqlText(payParam.oper_id), SqlText(sheetNo), SqlText(payParam.vip_no), -payParam.give_pay, 0,
                                    "积分抵现增减积分：" + -payParam.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                slist.Add(strSql.ToString());
                            }
                        }
                    }
                }

                if (null != up.retflow && up.retflow.Count > 0)
                {
                    //退货
                    foreach (MILELOR.Mobile.Model.pos_t_retflowParam retflow in up.retflow)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',", SqlText(retflow.flow_no));
                        strSql.AppendFormat("'{0}',", retflow.oper_date == null ? "" : Convert.ToDateTime(retflow.oper_date).ToString("yyyy-MM-dd HH:mm:ss"), retflow.oper_id);
                        strSql.AppendFormat("'{0}','{1}')",
                            SqlText(retflow.oper_id), SqlText(retflow.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        slist.Add(UtilityHandler.ToStringEx(strSql));
                    }
                }
                if (null != up.bwpay && up.bwpay.Count > 0)
                {
                    foreach (var bwpay in up.bwpay)
                    {
                        string other1 = string.IsNullOrWhiteSpace(bwpay.other1) ? "" : bwpay.other1;
                        string other2 = string.IsNullOrWhiteSpace(bwpay.other2) ? "" : bwpay.other2;
                        string other3 = string.IsNullOrWhiteSpace(bwpay.other3) ? "" : bwpay.other3;
                        string other4 = string.IsNullOrWhiteSpace(bwpay.other4) ? "" : bwpay.other4;
                        string other5 = string.IsNullOrWhiteSpace(bwpay.other5) ? "" : bwpay.other5;
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)values(");
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlText(bwpay.flow_no), SqlText(bwpay.order_no), bwpay.sell_way, SqlText(bwpay.pay_type));
                        strSql.AppendFormat("'{0}',{1},", SqlText(bwpay.pay_way), bwpay.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(bwpay.oper_type), SqlText(bwpay.jh), SqlText(bwpay.oper_id), SqlText(bwpay.branch_jg));
                        strSql.AppendFormat("'{0}','1')", bwpay.oper_date == null ? "" : Convert.ToDateTime(bwpay.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付1=" + UtilityHandler.ToStringEx(strSql));
                        slist.Add(UtilityHandler.ToStringEx(strSql));
                    }
                }
                // Member procedures are skipped for forwarded sales as well. As a result, vipno,
                // salevopno and salesellway only ever hold values from member sales handled
                // locally.
                if (is_cun != "1")
                {
                    if (up.is_vip == "1")
                    {
                        if (null == up.vipSale || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                        {
                            res.errMsg = "会员为空或不合法，请上传会员号!";
                            return res;
                        }
                        vipno = up.vipSale.sheet_no;
                        salevopno = up.vipSale.vip_no;
                        salesellway = up.vipSale.sell_way;
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(up.vipSale.sheet_no), SqlText(up.vipSale.vip_no), SqlText(up.vipSale.sell_way));
                        slist.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                        if (up.is_nopay != "1")//不是赊销
                        {
                            if (up.is_vippay == "1")//付款积分
                            {
                                if (null == up.vipSaleList || up.vipSaleList.Count <= 0)
                                {
                                    res.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return res;
                                }
                                foreach (VipSaleParam vip in up.vipSaleList)
                                {
                                    if (up.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(vip.vip_no), vip.sheet_amt, vip.sheet_amt, 0, SqlText("移动端付款；" + vip.memo));
                                        slist.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(vip.vip_no), vip.sheet_amt, SqlText("移动端付款；" + vip.memo), SqlText(vip.sale_date));
                                        slist.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                }
                if (null != up.retflow && up.retflow.Count > 0)
                {

                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlText(up.detail[0].branch_no), SqlText(up.detail[0].flow_no));
                    slist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
            }
            // As in QianTaiSaleAdd, one call runs every statement; when all sales were duplicates
            // nothing runs and the failure defaults stay.
            if (slist.Count > 0)
            {
                string errMsg = string.Empty;
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(slist, ref errMsg);
                if (count > 0)
                {
                    // In this method a positive count also needs an empty errMsg to count as
                    // success.
                    if (string.IsNullOrWhiteSpace(errMsg))
                    {
                        // When any sale was forwarded, res keeps its failure defaults after a
                        // successful local run, and the member service's reply below replaces it.
                        if (dt != "1")
                        {
                            strSql = new StringBuilder();
                            if (salesellway == "B")
                            {
                                strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                            }
                            else
                            {
                                strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");

                            }
                            SqlParameter[] vipParameters = new SqlParameter[]
                            {
                                new SqlParameter("@card_id", salevopno ?? string.Empty),
                                new SqlParameter("@sheet_no", vipno ?? string.Empty)
                            };
                            Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                            decimal vipIntegra = UtilityHandler.ToDecimalEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), vipParameters));
                            res.oResult = vipIntegra;
                            res.bResult = true;
                            res.errMsg = "成功";
                        }
                    }
                    else
                    {
                        res.bResult = false;
                        res.errMsg = "失败:" + errMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "失败:" + errMsg;
                }
            }
            // Forwarding happens after the local transaction and regardless of its outcome. It is
            // done once per batch, with all copies together.
            if (dt == "1")
            {
                string addr = string.Empty;
                // When Utils.isHT() returns 1, the address is looked up with salevopno, which is
                // the last locally handled member number or empty. Otherwise the lookup key is the
                // fixed name vip_srv3_addr. A blank address skips forwarding, and res keeps its
                // local outcome.
                if (Utils.isHT() == "1")
                {
                    addr = new ZY.BizHuiYuan().GetVipService(salevopno);
                }
                else
                    addr = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    if (listt1.Count > 0)
                    {
                        // The JSON of all copies is passed through IOEDString.Request with the
                        // first eight characters of key, so key needs at least eight characters.
                        // An MD5 of the resulting text is sent along with it.
                        string jsonString = IOEDString.Request(JsonHelp.ToString(listt1), key.Substring(0, 8));
                        string md5Value = HashEncode.GetMD5(jsonString);
                        // BLUitils.UpDataYD posts to CashierService.ashx under the name vipsale,
                        // and its Result replaces res entirely. The duplicate list is attached
                        // only after this.
                        res = BLUitils.UpDataYD(addr + "/CashierService.ashx", jsonString, md5Value, key, "vipsale");
                        MILELOR.Utility.Log.WriteInfo(typeof(BizHuiYuan), "批量上传前台销售数据 addr:" + addr + ",sp:" + JsonHelp.ToString(listt1) + " ,strRet:" + JsonHelp.ToString(res));
                    }
                }
            }

            if (null != repeats && repeats.Count > 0)
                res.key = JsonHelp.ToString(repeats);
            return res;
        }
        #endregion

        #region 按日积分冲减

        /// <summary>
        /// 前台会员积分VIP
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            // Applies member point changes for a batch without writing any sale rows. It queues
            // point redemption for each m payment, a direct point change for the member sale and
            // the member payment procedures, then runs them in one transaction. It returns the
            // points recorded for the last member sale.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";
            string vipno = string.Empty;
            string salevopno = string.Empty;
            string salesellway = string.Empty;
            string sheetNo = string.Empty;
            List<string> slist = new List<string>();
            StringBuilder strSql = new StringBuilder();
            string dt = string.Empty;
            List<QianTaiSaleParam> listt1 = new List<QianTaiSaleParam>();
            foreach (QianTaiSaleParam up in models)
            {
                // This path accepts only the Posvip soft ID, not the Mobile one used by the other
                // uploads.
                if (null == up || up.softid != (int)ESoftId.Posvip)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // The sheet number comes from vipSale and is empty when vipSale is missing. Every
                // redemption call queued for this sale uses it.
                sheetNo = null == up.vipSale ? string.Empty : up.vipSale.sheet_no;
                foreach (MILELOR.Mobile.Model.pos_t_payflowParam payParam in up.pay)
                {
                    // Redemption calls are queued only for member sales, and only for pay way m in
                    // either case, with give_pay negated: 20 is passed as -20.
                    if (up.is_vip == "1")
                    {
                        //积分抵现处理
                        if (payParam.pay_way.ToLower() == "m")
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                                SqlText(payParam.branch_no), SqlText(payParam.oper_id), SqlText(sheetNo), SqlText(payParam.vip_no), -payParam.give_pay, 0,
                                "积分抵现增减积分：" + -payParam.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            slist.Add(strSql.ToString());
                        }
                    }
                }
              
                // Non-member sales add nothing. If no sale in the batch is a member sale, slist
                // stays empty and the default failure is returned.
                if (up.is_vip == "1")
                {
                    if (null == up.vipSale || string.IsNullOrWhiteSpace(up.vipSale.vip_no))
                    {
                        res.errMsg = "会员为空或不合法，请上传会员号!";
                        return res;
                    }
                    vipno = up.vipSale.sheet_no;
                    salevopno = up.vipSale.vip_no;
                    salesellway = up.vipSale.sell_way;
                    strSql = new StringBuilder();
                    // vip_integral is passed as sent, unlike give_pay above, which is negated,
                    // together with the branch and user from vipSale. The memo carries the same
                    // value and is escaped here.
                    strSql.AppendFormat("exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'",
                                           SqlText(up.vipSale.branch_no), SqlText(up.vipSale.user), SqlText(sheetNo), SqlText(up.vipSale.vip_no), up.vipSale.vip_integral, 0,
                                           SqlText("积分抵现增减积分：" + up.vipSale.vip_integral));
                    slist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());
                    // The member payment procedures follow the same is_nopay, is_vippay and sell
                    // way B rules as the sale upload.
                    if (up.is_nopay != "1")//不是赊销
                    {
                        if (up.is_vippay == "1")//付款积分
                        {
                            if (null == up.vipSaleList || up.vipSaleList.Count <= 0)
                            {
                                res.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                return res;
                            }
                            foreach (VipSaleParam vip in up.vipSaleList)
                            {
                                if (up.vipSale.sell_way == "B")
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},{2},{3},'{4}'", SqlText(vip.vip_no), vip.sheet_amt, vip.sheet_amt, 0, SqlText("移动端付款；" + vip.memo));
                                    slist.Add(strSql.ToString());
                                }
                                else
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat("exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(vip.branch_no), SqlText(vip.user), SqlText(vip.sheet_no));
                                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(vip.vip_no), vip.sheet_amt, SqlText("移动端付款；" + vip.memo),SqlText(vip.sale_date));
                                    slist.Add(strSql.ToString());
                                }
                                Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                            }
                        }
                    }
                }
            }
            if (slist.Count > 0)
            {
                string errMsg = string.Empty;
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(slist, ref errMsg);
                if (count > 0)
                {
                    // Success needs both a positive count and an empty errMsg; otherwise the
                    // message is returned with bResult false.
                    if (string.IsNullOrWhiteSpace(errMsg))
                    {
                        strSql = new StringBuilder();
                        // The points are read with IB for sell way B and IA otherwise, using the
                        // last member sale's sheet and member numbers.
                        if (salesellway == "B")
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id = @card_id and sheet_no = @sheet_no and oper_type = 'IB'");
                        }
                        else
                        {
                            strSql.Append("select oper_money from pos_t_vip_flow where card_id =  @card_id and sheet_no =  @sheet_no and oper_type = 'IA'");

                        }
                        SqlParameter[] vipParameters = new SqlParameter[]
                        {
                            new SqlParameter("@card_id", salevopno ?? string.Empty),
                            new SqlParameter("@sheet_no", vipno ?? string.Empty)
                        };
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                        decimal vipIntegra = UtilityHandler.ToDecimalEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), vipParameters));
                        res.oResult = vipIntegra;
                        res.bResult = true;
                        res.errMsg = "成功";
                    }
                    else
                    {
                        res.bResult = false;
                        res.errMsg = "失败:" + errMsg;
                    }
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "失败:" + errMsg;
                }
            }
            return res;
        }
        #endregion

        #region 交班

        /// <summary>
        /// Records shift handovers. It first inserts one pos_t_deal_now row per entry in one
        /// transaction, then runs pr_pos_deal for each entry. Only if every call succeeded does it
        /// set approve_flag to '1' on all of them in a second transaction call. Any duplicate shift
        /// number stops the whole batch before anything is written.
        /// </summary>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            StringBuilder strSql = null;
            Result res = new Result();
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlist = new List<CommandInfo>();
            pos_t_deal_nowParam paramModel;
            string start_time;
            int result;
            bool bool1;

            foreach (pos_t_deal_nowParam upParam in param)
            {
                paramModel = upParam;
                // A null entry or a wrong softid rejects the batch before any insert.
                if (null == paramModel || paramModel.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // start_time is normalized to yyyy-MM-dd HH:mm:ss text only for the duplicate
                // check; null becomes an empty string.
                start_time = paramModel.start_time == null ? "" : Convert.ToDateTime(paramModel.start_time).ToString("yyyy-MM-dd HH:mm:ss");

                int chk = ChkDealNo(paramModel.deal_no, paramModel.branch_no, paramModel.coin_no, paramModel.oper_id, start_time);
                // Unlike the sale uploads, a duplicate here returns at once. Code 1 means the
                // shift number exists with another operator or start time; code 2 means the same
                // handover was sent again.
                if (chk > 0)
                {
                    if (chk == 1)
                    {
                        res.bResult = false;
                        res.errMsg = "当班号重复,需要修改当班号";
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复,需要修改当班号：" + paramModel.deal_no);
                    }
                    else
                    {
                        res.bResult = false;
                        res.errMsg = "当班号重复，请勿重复上传";
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复，请勿重复当班号：" + paramModel.deal_no);
                    }

                    return res;
                }

                //当班表
                strSql = new StringBuilder();
                // The insert is fully parameterized. start_time and end_time go in as the raw
                // model values, not as the formatted text.
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,coin_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,up_flag)");
                strSql.Append(" values (");
                strSql.Append("@deal_no,@branch_no,@coin_no,@jh,@work_group,@oper_id,@start_time,@end_time,@coin_amt,@coin_rate,@approve_flag,@up_flag)");
                // The declared sizes limit the values, for example deal_no 16, branch_no 6,
                // coin_no 3 and oper_id 4 characters. Parameter indexes below follow this order.
                parameters = new SqlParameter[]{
                    new SqlParameter("@deal_no",SqlDbType.VarChar,16),  
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),  
                    new SqlParameter("@coin_no",SqlDbType.VarChar,3),
                    new SqlParameter("@jh",SqlDbType.VarChar,6),  
                    new SqlParameter("@work_group",SqlDbType.VarChar,1), 
                    new SqlParameter("@oper_id",SqlDbType.VarChar,4),   
                    new SqlParameter("@start_time",SqlDbType.DateTime),  
                    new SqlParameter("@end_time",SqlDbType.DateTime),  
                    new SqlParameter("@coin_amt",SqlDbType.Decimal,9),
                    new SqlParameter("@coin_rate",SqlDbType.Decimal,9), 
                    new SqlParameter("@approve_flag",SqlDbType.VarChar,1),  
                    new SqlParameter("@up_flag",SqlDbType.VarChar,1)  
                };
                parameters[0].Value = paramModel.deal_no;
                parameters[1].Value = paramModel.branch_no;
                parameters[2].Value = paramModel.coin_no;
                parameters[3].Value = paramModel.jh;
                parameters[4].Value = paramModel.work_group;
                parameters[5].Value = paramModel.oper_id;
                parameters[6].Value = paramModel.start_time;
                parameters[7].Value = paramModel.end_time;
                parameters[8].Value = paramModel.coin_amt;
                parameters[9].Value = paramModel.coin_rate;
                parameters[10].Value = paramModel.approve_flag;
                parameters[11].Value = paramModel.up_flag;
                sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
            }

            // An empty param list produces no statements and is reported with
            // PosFirmHandTurnOverT.
            if (!(sqlist.Count > 0))
            {
                res.errMsg = "当班信息未上传，请上传当班信息";
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmHandTurnOverT);
                return res;
            }
            else
            { //当班
                // pr_pos_deal is called only after this insert call reports a positive result.
                result = DbHelperSQL.ExecuteSqlTran(sqlist);
                if (result > 0)
                {
                    // bool1 starts true and is combined with each procedure result, so one false
                    // result leaves it false.
                    bool1 = true;
                    foreach (pos_t_deal_nowParam upParam in param)
                    {
                        paramModel = upParam;
                        try
                        {
                            parameters = new SqlParameter[]{
					            new SqlParameter("@deal_no",SqlDbType.VarChar,20),
					            new SqlParameter("@branch_no",SqlDbType.VarChar,6)
			                };
                            parameters[0].Value = paramModel.deal_no;
                            parameters[1].Value = paramModel.branch_no;
                            // RunProc is evaluated before the &&, so every entry's procedure still
                            // runs after an earlier one fails. bool1 ends true only if all of them
                            // returned true.
                            bool1 = DbHelperSQL.RunProc("pr_pos_deal", parameters) && bool1;
                            Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + paramModel.deal_no + "','" + paramModel.branch_no + "' ");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(BizAndroidShouYing), ex);
                            // A procedure exception is logged and rethrown. Later entries are then
                            // not processed, and the caller gets the exception instead of a
                            // Result.
                            throw;
                        }
                    }
                    // approve_flag is set only when all procedures succeeded. Otherwise the rows
                    // stay as inserted and PosFirmHandTurnOverT is returned.
                    if (bool1)
                    {
                        List<string> strSqlList = new List<string>();
                        foreach (pos_t_deal_nowParam upParam in param)
                        {
                            paramModel = upParam;
                            strSql = new StringBuilder();
                            // This update is built as text, so deal_no and branch_no are escaped
                            // with SqlText, unlike the parameterized insert.
                            strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlText(paramModel.deal_no) + "' and branch_no='" + SqlText(paramModel.branch_no) + "' ");
                            strSqlList.Add(strSql.ToString());
                        }
                        if (strSqlList.Count > 0)
                        {
                            Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(strSqlList));
                            string errMsg = string.Empty;
                            // A separate call from the insert transaction. Its failure message is
                            // returned with bResult false.
                            int count = DbHelperSQL.ExecuteSqlTranUnCommit(strSqlList, ref errMsg);
                            if (count > 0)
                            {

                                res.bResult = true;
                                res.errMsg = "成功";


                            }
                            else
                            {
                                res.bResult = false;
                                res.errMsg = "失败:" + errMsg;
                            }
                        }
                        else
                        {
                            //无需做处理
                            res.bResult = true;
                            res.errMsg = "成功";
                        }

                    }
                    else
                    {
                        res.errMsg = "当班信息添加错误";
                        res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmHandTurnOverT);
                        return res;
                    }
                }
                else
                {
                    res.errMsg = "当班信息添加错误";
                    // A failed insert call reports the numeric code 1014 directly, rather than a
                    // named ErrorCode member.
                    res.sErrCode = UtilityHandler.ToStringEx(1014);
                    return res;
                }
            }
            return res;

        }

        /// <summary>
        /// 检查当班号
        /// </summary>
        /// <param name="deal_no">当班号</param>
        /// <param name="branch_no">门店</param>
        /// <param name="coin_no">币种</param>
        /// <param name="oper_id">操作员</param>
        /// <param name="start_time">开始时间</param>
        /// <returns></returns>
        private int ChkDealNo(string deal_no, string branch_no, string coin_no, string oper_id, string start_time)
        {
            // Counts rows with this shift number, branch and currency; when there are none, -1 is
            // returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@deal_no",SqlDbType.VarChar,16),  
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),  
                    new SqlParameter("@coin_no",SqlDbType.VarChar,3)  
                };
            parameters[0].Value = deal_no;
            parameters[1].Value = branch_no;
            parameters[2].Value = coin_no;
            if (UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters)) > 0)
            {
                strSql = new StringBuilder();
                // The second query builds its text from SqlText-escaped values and reads oper_id
                // and start_time of every matching row.
                strSql.AppendFormat(" select oper_id,start_time from pos_t_deal_now where deal_no='{0}'  ", SqlText(deal_no));
                strSql.AppendFormat(" and branch_no='{0}' and coin_no='{1}'  ", SqlText(branch_no), SqlText(coin_no));
                DataTable dt = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
                {
                    string ss;
                    string ee;
                    foreach (DataRow dr in dt.Rows)
                    {
                        ss = UtilityHandler.ToStringEx(dr["start_time"]);
                        ee = UtilityHandler.ToStringEx(dr["oper_id"]);
                        Log.WriteDebug(typeof(BizAndroidShouYing), ss + " * " + start_time + " ; " + ee + " * " + oper_id);
                        // Both times are parsed and reformatted to yyyy-MM-dd HH:mm:ss so that
                        // stored and sent values compare as equal text however each was first
                        // rendered. Blank values skip the parsing and are compared as they are.
                        ss = string.IsNullOrWhiteSpace(ss) ? ss : DateTime.Parse(ss).ToString("yyyy-MM-dd HH:mm:ss");
                        start_time = string.IsNullOrWhiteSpace(start_time) ? start_time : DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizAndroidShouYing), ss + " ; " + start_time);
                        // A row with the same start time and operator means this handover was sent
                        // again, so 2 is returned.
                        if (start_time == ss && ee == oper_id)
                        {
                            return 2;
                        }
                    }
                }
                // Reached when rows exist but none matches both time and operator, or when the
                // detail query returns nothing. The shift number then counts as taken.
                return 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion

        #region 盘点

        /// <summary>
        /// 盘点数据上传--平板加密数据
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Stores stocktake counts as pda_t_upload_info rows, one per detail line across all
            // uploaded sheets, in one transaction call.
            Result res = new Result();
            StringBuilder strSql = null;
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlist = new List<CommandInfo>();
            string sheetNo;
            DateTime dt = DateTime.Now;
            // The server time as yyyyMMddHHmmss is written as enter_batch on every row. All lines
            // of one call therefore share it, and separate calls within the same second would
            // share it too.
            sheetNo = dt.ToString("yyyyMMddHHmmss");

            foreach (pdUpdata md in models)
            {
                // Each sheet needs a master with the mobile softid. One bad sheet rejects every
                // sheet in the call.
                if (null == md.master || md.master.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                foreach (pd_detail d in md.detail)
                {
                    // Every counted item must exist and have a non-null item_subno; otherwise the
                    // whole upload is refused with the sheet and item numbers in the message.
                    MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(d.item_id);
                    if ((null == item) || (null == item.item_subno))
                    {
                        res.errMsg = "前台盘点单号[" + md.master.sheet_no + "] 与其关联的商品ID:" + d.item_id + " 不存在!";
                        return res;
                    }
                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // guid comes from newid(), Sys_ver is the fixed text zy, and item_batch is
                    // null.
                    strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[]
                    {
                        new SqlParameter("@item_id",SqlDbType.VarChar,30),
                        new SqlParameter("@enter_batch",SqlDbType.VarChar,50),
                        new SqlParameter("@item_qty",SqlDbType.Decimal,14),
                        new SqlParameter("@oper_date",SqlDbType.DateTime),
                        new SqlParameter("@branch_no",SqlDbType.VarChar,6)
                    };
                    // The item_subno from the lookup is stored in the item_no column, and the
                    // quantity is real_qty. Date and branch come from the sheet's master.
                    parameters[0].Value = item.item_subno;
                    parameters[1].Value = sheetNo;
                    parameters[2].Value = d.real_qty;
                    parameters[3].Value = md.master.oper_date;
                    parameters[4].Value = md.master.branch_no;

                    sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句："+strSql.ToString());
                }
            }
            // An upload with no detail lines writes nothing and still reports success.
            if (sqlist != null && sqlist.Count > 0)
            {
                // The return of ExecuteSqlTranByUp is converted with ToIntEx and must be positive
                // for success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlist)) > 0)
                {
                    res.errMsg = "上传成功！";
                    res.bResult = true;
                }
                else
                {
                    res.errMsg = "上传失败！";
                }
            }
            else
            {
                res.errMsg = "上传成功！";
                res.bResult = true;
            }
            return res;
        }
        /// <summary>
        /// 审核盘点
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves an inout-store sheet. Three preconditions are checked by counts, then three
            // updates run together in one transaction call. Any exception is caught, and its
            // message is returned with boolReturn false.
            SaveReturnResult returnObj = new SaveReturnResult();
            returnObj.boolReturn = false;
            returnObj.errmessage = "单据审核失败！";
            Log.WriteDebug(String.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The sheet must exist in ic_t_inout_store_master; the number is escaped into the
                // condition.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    returnObj.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return returnObj;
                }

                // The sheet must not already carry approve_flag '1'. A null flag counts as
                // unapproved through IsNull.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    returnObj.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return returnObj;
                }
                // At least one detail line with an in_qty above zero is required.
                if (!(DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) > 0))
                {
                    returnObj.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return returnObj;
                }
                StringBuilder strSql1 = new StringBuilder();
                // Line amounts are rewritten as valid_price times in_qty wherever the stored value
                // differs by more than 0.05. With a price of 2.50 and a quantity of 4, a stored
                // 9.90 becomes 10.00, while 9.97 is left alone.
                strSql1.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string UpdStroreDetailCost = strSql1.ToString();

                StringBuilder strSql2 = new StringBuilder();
                // The master's inout_amount and total_amount are both set to the sum of the detail
                // sub_amount values, which by then include the corrections above.
                strSql2.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));
                string UpdStroreMaster = strSql2.ToString();

                // The flag is set last because the two updates before it only touch sheets not yet
                // approved; setting it first would make them skip this sheet. cm_branch takes the
                // given branchNo, and approve_date takes the database time.
                string strSql = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));
                // The list order fixes the execution order: correct the lines, total them, then
                // approve.
                List<string> strSqlList = new List<string>() { UpdStroreDetailCost, UpdStroreMaster, strSql };
                bool bol = DbHelperSQL.ExecuteSqlTran(strSqlList) > 0;
                if (bol)
                {
                    returnObj.boolReturn = true;
                    returnObj.errmessage = "审核成功!";
                }
                else
                {
                    returnObj.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                // The exception text becomes errmessage, after the full exception has been logged.
                returnObj.errmessage = ex.Message;
            }
            return returnObj;
        }
        #endregion

        #region 批发订货-实现初步的单据上传
        /// <summary>
        /// 批发订货-实现初步的单据上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // Saves wholesale orders. For each order whose flow_no is not yet in
            // pos_t_saleorder_master, a master row and its detail rows are queued as parameterized
            // commands. All queued orders then go to one ExecuteSqlTranByUp call.
            SaveReturnResult res = new SaveReturnResult();
            StringBuilder strSql = null;
            res.boolReturn = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlist = new List<CommandInfo>();
            decimal sale_money;

            foreach (posUpdata model in models)
            {
                if (null == model.master || model.master.softid != (int)ESoftId.Mobile)  //当前企业ID 是轻零售移动客户端ID
                {
                    res.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.flow_no);
                // An order already on file is skipped without a message, so resending a batch adds
                // only the orders that are new.
                if (!(DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlText(model.master.flow_no)  + "'") > 0))
                {
                    //表头
                    sale_money = 0;
                    // sale_money was reset just before this and now sums the line amounts of this
                    // order for the total check below.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleorder_master(");
                    strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                    strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                    strSql.Append("values(");
                    strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                    strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");

                    // The declared sizes are tight, for example jh, cm_branch and pay_way at 2
                    // characters and oper_id at 4.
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
                    parameters[0].Value = model.master.flow_no;
                    parameters[1].Value = model.master.branch_no;
                    parameters[2].Value = model.master.jh;
                    parameters[3].Value = model.master.work_group;
                    parameters[4].Value = model.master.cust_name;
                    parameters[5].Value = model.master.coin_no;
                    parameters[6].Value = model.master.coin_rate;
                    parameters[7].Value = model.master.order_amount;
                    parameters[8].Value = model.master.cust_addr;
                    parameters[9].Value = model.master.cust_tel;
                    parameters[10].Value = model.master.order_total;
                    parameters[11].Value = model.master.oper_id;
                    parameters[12].Value = model.master.oper_date;
                    parameters[13].Value = model.master.ydsh_date;
                    parameters[14].Value = model.master.ydsh_branch;
                    parameters[15].Value = model.master.out_date;
                    parameters[16].Value = model.master.out_man;
                    parameters[17].Value = model.master.other1;
                    parameters[18].Value = model.master.cm_branch;
                    // pay_way is mapped through BizQianTaiShangChuan.GetPayWay before it is
                    // stored.
                    parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(model.master.pay_way);
                    parameters[20].Value = model.master.card_no;
                    sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                    //明细
                    foreach (pos_t_sale_dj detail in model.detail)
                    {
                        MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(detail.item_no);
                        // Here the item only needs a non-null item_no, unlike the other uploads,
                        // which check item_subno.
                        if ((null == item) || (item.item_no == null))
                        {
                            res.errmessage = "批发订货单号[" + model.master.flow_no + "] 与其关联的商品ID:" + detail.item_no + " 不存在!";
                            return res;
                        }
                        // A missing or non-positive cost_price is replaced by the looked-up item's
                        // price, so 0 or -1 becomes item.price before the row is queued.
                        if (detail.cost_price == null || (detail.cost_price != null && detail.cost_price <= 0))
                            detail.cost_price = item.price;
                        sale_money += UtilityHandler.ToDecimalEx(detail.sale_money);
                        strSql = new StringBuilder();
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
                            new SqlParameter("@cost_price",SqlDbType.Decimal,9)
                        };
                        parameters[0].Value = detail.flow_id;
                        parameters[1].Value = detail.flow_no;
                        parameters[2].Value = detail.branch_no;
                        parameters[3].Value = detail.item_no;
                        parameters[4].Value = detail.source_price;
                        parameters[5].Value = detail.sale_price;
                        parameters[6].Value = detail.sale_qnty;
                        parameters[7].Value = detail.sale_money;
                        parameters[8].Value = detail.sell_way;
                        parameters[9].Value = detail.oper_id;
                        parameters[10].Value = detail.sale_man;
                        parameters[11].Value = detail.counter_no;
                        parameters[12].Value = detail.oper_date;
                        parameters[13].Value = detail.other1;
                        parameters[14].Value = detail.item_subno;
                        parameters[15].Value = detail.special_type;
                        parameters[16].Value = detail.jh;
                        parameters[17].Value = detail.work_group;
                        parameters[18].Value = detail.cost_price;
                        // Detail rows are queued right after their master, so each order's rows
                        // stay together in the command list.
                        sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                    }
                    // The sum of the line amounts must equal order_total exactly. Lines of 12.50
                    // and 7.50 pass a total of 20.00, while a total of 19.90 rejects the whole
                    // batch, including orders queued before this one.
                    if (sale_money != model.master.order_total)
                    {
                        res.errmessage = "上传单号[" + model.master.flow_no + "] 金额不相等 " + sale_money + "," + model.master.order_total;
                        res.boolReturn = false;
                        return res;
                    }
                }
            }
            // The batch is reported as uploaded only when the converted result of the transaction
            // call is positive.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlist)) > 0)
            {
                res.errmessage = "上传成功！";
                res.boolReturn = true;
            }
            else
            {
                res.errmessage = "上传失败！";
            }
            return res;
        }
        #endregion

        #region 获取最新POS销售流水

        /// <summary>
        /// 获取最新POS销售流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            // Returns in oResult the flow_no of the latest pos_t_saleflow row for the given branch
            // prefix and register number.
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            // A null request or a wrong softid is rejected before any query.
            if (null == param || param.softid != (int)ESoftId.Mobile)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string sheet_no = string.Empty;
            StringBuilder strSql = new StringBuilder();

            // LIKE with a trailing % matches every branch number that starts with the given text,
            // so 1234 matches 123456 and 123457. A null branch_no is sent as empty text and then
            // matches every branch.
            strSql.Append(" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
            //禁止跨门店取流水号,所以不能用等于
            strSql.Append(" WHERE  branch_no like @branch_no + '%'");
            strSql.Append(" and jh=@jh");
            // Ordering by oper_date descending and taking the top row gives the newest sale; with
            // equal times, SQL Server may return any of the tied rows.
            strSql.Append(" order by oper_date desc");
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@branch_no", param.branch_no ?? string.Empty),
                new SqlParameter("@jh", param.jh ?? string.Empty)
            };
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售最大单号 参数sql： " + strSql.ToString());

            // bResult is true even when no row matches; oResult then holds whatever GetSingle
            // returns for an empty result.
            res.oResult = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            res.bResult = true;
            return res;

        }
        #endregion

        #region 操作日志上传
        /// <summary>
        /// POS操作日志上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            // Inserts every POS operator log entry with parameterized commands in one transaction
            // call. A single bad entry rejects the whole batch.
            StringBuilder strSql = null;
            Result res = new Result();
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlist = new List<CommandInfo>();

            foreach (pos_t_operator_logParam paramModel in param)
            {
                if (null == paramModel || paramModel.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_operator_log(");
                strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)");
                strSql.Append(" values (");
                strSql.Append("@casher_no,@oper_date,@power_man,@oper_type,@dj_no,@jh,@oper_text,@other1,@other2,@other3,@branch_no)");

                // Parameter indexes below follow this order; for example oper_text and other1 to
                // other3 are limited to 250 characters.
                parameters = new SqlParameter[]{
					new SqlParameter("@casher_no",SqlDbType.VarChar,4),  
					new SqlParameter("@oper_date",SqlDbType.DateTime), 
                    new SqlParameter("@power_man",SqlDbType.VarChar,4),  
					new SqlParameter("@oper_type",SqlDbType.VarChar,2),
					new SqlParameter("@dj_no",SqlDbType.VarChar,16),  
					new SqlParameter("@jh",SqlDbType.VarChar,6),
                    new SqlParameter("@oper_text",SqlDbType.VarChar,250) ,
					new SqlParameter("@other1",SqlDbType.VarChar,250),  
					new SqlParameter("@other2",SqlDbType.VarChar,250),
					new SqlParameter("@other3",SqlDbType.VarChar,250),  
					new SqlParameter("@branch_no",SqlDbType.VarChar,6)
			    };
                parameters[0].Value = paramModel.casher_no;
                parameters[1].Value = paramModel.oper_date;
                parameters[2].Value = paramModel.power_man;
                parameters[3].Value = paramModel.oper_type;
                parameters[4].Value = paramModel.dj_no;
                parameters[5].Value = paramModel.jh;
                parameters[6].Value = paramModel.oper_text;
                parameters[7].Value = paramModel.other1;
                parameters[8].Value = paramModel.other2;
                parameters[9].Value = paramModel.other3;
                parameters[10].Value = paramModel.branch_no;
                sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
            }

            // An empty list is reported with PosFirmBusyoperlogT, the same code that a failed
            // insert gets.
            if (!(sqlist.Count > 0))
            {
                res.errMsg = "操作日志未上传";
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmBusyoperlogT);
                return res;
            }
            else
            {
                // A positive result from ExecuteSqlTran is taken as success for all entries.
                int staffResult = DbHelperSQL.ExecuteSqlTran(sqlist);
                if (staffResult > 0)
                {
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    res.errMsg = "操作日志上传失败";
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmBusyoperlogT);
                }
            }
            return res;
        }
        #endregion

        #region 系统操作日志上传
        /// <summary>
        /// POS系统操作日志上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            // Follows the same all-or-nothing pattern as AddOperatorLog, but writes to
            // sys_t_operator_log.
            StringBuilder strSql = null;
            Result res = new Result();
            res.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqlist = new List<CommandInfo>();

            foreach (sys_t_operator_logParam paramModel in param)
            {
                if (null == paramModel || paramModel.softid != (int)ESoftId.Mobile)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                strSql = new StringBuilder();
                // description is bracketed in the column list and is sent as a Text parameter, so
                // it has no declared length.
                strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name) ");
                strSql.Append("values(@oper_id,@computer_name,@description,@memo,@branch_no,@oper_date,@module_name) ");
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id",SqlDbType.VarChar,4),  
					new SqlParameter("@computer_name",SqlDbType.VarChar,20), 
                    new SqlParameter("@description",SqlDbType.Text),  
					new SqlParameter("@memo",SqlDbType.VarChar,60),
					new SqlParameter("@branch_no",SqlDbType.VarChar,6),  
					new SqlParameter("@oper_date",SqlDbType.DateTime),
                    new SqlParameter("@module_name",SqlDbType.VarChar,20)
			    };
                parameters[0].Value = paramModel.oper_id;
                parameters[1].Value = paramModel.computer_name;
                parameters[2].Value = paramModel.description;
                parameters[3].Value = paramModel.memo;
                parameters[4].Value = paramModel.branch_no;
                parameters[5].Value = paramModel.oper_date;
                parameters[6].Value = paramModel.module_name;
                sqlist.Add(new CommandInfo(strSql.ToString(), parameters));
            }

            if (!(sqlist.Count > 0))
            {
                res.errMsg = "操作日志未上传";
                res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmBusyoperlogT);
                return res;
            }
            else
            {
                // A positive result from ExecuteSqlTran is taken as success; otherwise
                // PosFirmBusyoperlogT is returned.
                int staffResult = DbHelperSQL.ExecuteSqlTran(sqlist);
                if (staffResult > 0)
                {
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    res.errMsg = "操作日志上传失败";
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.PosFirmBusyoperlogT);
                }
            }
            return res;
        }
        #endregion

        #region 挂单小票
        /// <summary>
        /// 前台挂单数据上传
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam up)
        {
            // Stores a held ticket's lines in pos_t_saleflow_gj after a duplicate check against
            // that table. It handles one ticket per call and writes no payments or member data.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";

            string sheetNo = string.Empty;

            List<string> slist = new List<string>();
            CommandInfo info = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // A null request or a wrong softid is rejected before the duplicate check.
            if (null == up || up.softid != (int)ESoftId.Mobile)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // The ticket number comes from the first detail row, which must exist, and every line
            // is stored under it.
            sheetNo = up.detail[0].flow_no;

            string sheetno = sheetNo;
            decimal sale_money = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money));
            decimal sale_qty = Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty));
            // oper_date is treated as nullable here; a null time is passed to ChkSheetNo as an
            // empty string.
            int chk = ChkSheetNo(sheetno, sale_money, sale_qty, up.detail[0].oper_date == null ? "" : Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss"), "pos_t_saleflow_gj");
            if (chk > 0)
            {

                if (chk == 1)
                {
                    res.bResult = false;
                    res.errMsg = "单据重复,需要修改单号";
                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_repeat);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetNo);
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "单据重复，请勿重复上传";

                    res.sErrCode = UtilityHandler.ToStringEx(ErrorCode.odd_number_up_repeat);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetNo);
                }

                // Any duplicate, with either code, ends the call without writing, unlike the batch
                // sale upload, which skips and continues.
                return res;
            }
            //明细
            string spectype = string.Empty;
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj detailParam in up.detail)
            {
                // Each item must exist with a non-null item_subno; otherwise nothing is written.
                MILELOR.Mobile.Model.bi_t_item_infoResult info1 = new BizGoods().GetInfo(detailParam.item_no);
                if ((null == info1) || (null == info1.item_subno))
                {
                    res.errMsg = "销售流水明细单号[" + detailParam.flow_no + "] 与其关联的商品ID:" + detailParam.item_no + " 不存在!";
                    return res;
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + detailParam.branch_no);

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
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detailParam.flow_id, SqlText(sheetNo),
                   SqlText(detailParam.branch_no), SqlText(detailParam.item_no), detailParam.source_price, detailParam.sale_price);

                strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_money)), detailParam.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(detailParam.sell_way), SqlText(detailParam.oper_id), SqlText(detailParam.sale_man), SqlText(detailParam.counter_no), "0");
                // item_subno is taken from the item lookup, while item_no stays as the client sent
                // it.
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(detailParam.other1), SqlText(info1.item_subno), SqlText(String.IsNullOrWhiteSpace(detailParam.special_type) ? "00" : detailParam.special_type), SqlText(detailParam.jh));
                // old_flowno comes from the row, and a null oper_date is written as an empty
                // quoted string.
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(detailParam.work_group), 1, SqlText(detailParam.vip_no), 0, 0, SqlText(detailParam.deal_no), SqlText(detailParam.old_flowno),detailParam.oper_date == null ? "" : Convert.ToDateTime(detailParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(detailParam.color_no), SqlText(detailParam.cm_no), "0", 0, 0, 0, 0, 0, 0, 0);
                // The held-ticket insert has no pub_flag3 column. cm_branch again drops the last
                // two characters of branch_no.
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(detailParam.branch_no.Substring(0, detailParam.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(detailParam.memo4)), SqlText(detailParam.spec_sheet));


                Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                slist.Add(strSql.ToString());
            }

            // All lines run in one transaction call, so a ticket is stored completely or not at
            // all.
            if (slist.Count > 0)
            {
                string errMsg = string.Empty;
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(slist, ref errMsg);
                if (count > 0)
                {
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "失败:" + errMsg;
                }
            }
            return res;
        }
        /// <summary>
        /// 前台挂单修改
        /// </summary>
        /// <param name="up"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Replaces a held ticket. It queues a delete of the existing rows followed by inserts
            // of the new lines, all in one transaction call, with no duplicate check.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";

            string sheetNo = string.Empty;

            List<string> slist = new List<string>();
            CommandInfo info = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            if (null == up || up.softid != (int)ESoftId.Mobile)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // The ticket number again comes from the first detail row, which must exist.
            sheetNo = up.detail[0].flow_no;
            // The delete is queued only when rows exist, so a ticket number not yet stored is
            // simply inserted.
            int num = DbHelperSQL.GetCount("pos_t_saleflow_gj", " flow_no='" + SqlText(sheetNo) + "'");
            if (num > 0)
            {
                strSql = new StringBuilder();
                strSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlText(sheetNo));
                slist.Add(strSql.ToString());
            }
            //明细
            string spectype = string.Empty;
            // The delete sits first in slist, so within the same call the new lines are inserted
            // only after the old ones are gone.
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj detailParam in up.detail)
            {
                MILELOR.Mobile.Model.bi_t_item_infoResult info1 = new BizGoods().GetInfo(detailParam.item_no);
                if ((null == info1) || (null == info1.item_subno))
                {
                    res.errMsg = "销售流水明细单号[" + detailParam.flow_no + "] 与其关联的商品ID:" + detailParam.item_no + " 不存在!";
                    // An unknown item returns before anything runs, which leaves the stored ticket
                    // as it was.
                    return res;
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidShouYing), "1 up.master.branch_no=" + detailParam.branch_no);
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
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},", detailParam.flow_id, SqlText(sheetNo),
                   SqlText(detailParam.branch_no), SqlText(detailParam.item_no), detailParam.source_price, detailParam.sale_price);

                strSql.AppendFormat("{0},{1},{2},", Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_qnty)), Math.Abs(UtilityHandler.ToDecimalEx(detailParam.sale_money)), detailParam.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(detailParam.sell_way), SqlText(detailParam.oper_id), SqlText(detailParam.sale_man), SqlText(detailParam.counter_no), "0");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',", SqlText(detailParam.other1), SqlText(info1.item_subno), SqlText(String.IsNullOrWhiteSpace(detailParam.special_type) ? "00" : detailParam.special_type), SqlText(detailParam.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',", SqlText(detailParam.work_group), 1, SqlText(detailParam.vip_no), 0, 0, SqlText(detailParam.deal_no), SqlText(detailParam.old_flowno), detailParam.oper_date == null ? "" : Convert.ToDateTime(detailParam.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},", "0", "0", SqlText(detailParam.color_no), SqlText(detailParam.cm_no), "0", 0, 0, 0, 0, 0, 0, 0);
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(detailParam.branch_no.Substring(0, detailParam.branch_no.Length - 2)), SqlText(UtilityHandler.ToStringEx(detailParam.memo4)), SqlText(detailParam.spec_sheet));

                Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                slist.Add(strSql.ToString());
            }

            // slist holds at least one insert here, since detail must have a first row; a failed
            // call keeps the old ticket together with its message.
            if (slist.Count > 0)
            {
                string errMsg = string.Empty;
                int count = DbHelperSQL.ExecuteSqlTranUnCommit(slist, ref errMsg);
                if (count > 0)
                {
                    res.bResult = true;
                    res.errMsg = "成功";
                }
                else
                {
                    res.bResult = false;
                    res.errMsg = "失败:" + errMsg;
                }
            }
            return res;
        }
        #endregion

    }
}
