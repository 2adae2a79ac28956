using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;


namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Implements IAndroidShouYing. Most methods start with the success flag false and set it true
    /// only after their database call reports success, so any early return reports failure with
    /// errMsg or errmessage explaining why. The class holds no state apart from errorEr, so each
    /// call builds its own SQL lists and parameters.
    /// </summary>
    public class BizAndroidShouYing : IAndroidShouYing
    {
        /// <summary>
        /// Last error code picked by any method of this instance. It is always assigned just before
        /// being copied into sErrCode, so its value only matters inside the call that set it;
        /// because it is an instance field, calls on the same object share it.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so a value can sit inside a '...' literal in the SQL text
        /// built below; for example a'b becomes a''b. A null value stays null, which string.Format
        /// and AppendFormat render as an empty string, so a null field is written as ''. Non-string
        /// values go through ToString first, so they are formatted with the current culture.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 1  查询销售商品调价
        /// </summary>
        /// <param name="models"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            Result result = new Result();
            SqlParameter[] parameters = null;
            // The request is accepted only when softid is exactly -8; here the check runs before
            // any database access, and errMsg is all that comes back.
            if (model.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // branchNo is passed to the procedure as @branchJg in every attempt below.
            string branchJg = model.branchNo;
            // The item must resolve through BizGoods.GetInfo with a non-null item_subno; otherwise
            // the lookup stops with an error naming model.item_id and the procedure is never
            // called.
            MILELOR.Mobile.Model.bi_t_item_infoResult item = new BizGoods().GetInfo(model.item_id);
            if (item == null || item.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }
            try
            {
                // First attempt: pr_getspec_2018 with four parameters, @sale_qty fixed at 1,
                // through the overload that also hands back a message in returnStr. Its first
                // table is read by column position: price from column 5, spec type from column 3,
                // integral flag from column 6.
                parameters = new SqlParameter[]{
                               new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                            new SqlParameter("@item_no", SqlDbType.VarChar,20),
                            new SqlParameter("@sale_qty", SqlDbType.Decimal,24),
                            new SqlParameter("@vip_no", SqlDbType.VarChar,20)};
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;
                string returnStr = string.Empty;
                // The result set name table1 is only the name given to the filled table; the code
                // reads Tables[0] by index, not by that name.
                DataSet dsValue = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1", ref returnStr);
                if (dsValue != null && dsValue.Tables != null && dsValue.Tables.Count > 0)
                {
                    DataTable dt = dsValue.Tables[0];
                    // Only the first row of the first table is read. An empty table makes Rows[0]
                    // throw, which moves control to the catch block and its three-parameter retry.
                    model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                }
                else
                {
                    // No data set together with a non-empty returnStr triggers the retry below
                    // without @sale_qty. No data set and an empty returnStr is the only path after
                    // the item check that returns a failure.
                    if (!string.IsNullOrWhiteSpace(returnStr))
                    {
                        // The three-parameter form is read with different column positions from
                        // the first attempt: price from column 8, spec type from column 2,
                        // integral flag from column 6, in both the single-table and several-table
                        // cases.
                        parameters = new SqlParameter[]{
                            new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                            new SqlParameter("@item_no", SqlDbType.VarChar,20),
                            new SqlParameter("@vip_no", SqlDbType.VarChar,20)};
                        parameters[0].Value = branchJg;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;
                        DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            // With several tables, every table whose first cell is not the
                            // member-information heading overwrites the three model fields, so the
                            // last such table wins; the member-information table is skipped
                            // because its columns do not hold the price.
                            if (ds.Tables.Count > 1)
                            {
                                foreach (DataTable dt in ds.Tables)
                                {
                                    // Each table read here must have at least one row, or Rows[0]
                                    // throws inside the try and control moves to the catch block,
                                    // which repeats this same call.
                                    string title = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                                    if (title != "会员信息")
                                    {
                                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                                    }
                                }
                            }
                            else
                            {
                                // With a single table there is no heading check; its first row is
                                // read directly.
                                DataTable dt = ds.Tables[0];
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        result.errMsg = "查询失败！";
                        return result;
                    }
                }
                
            }
            catch (Exception exy)
            {
                // Any exception in the try block, including an index error from an empty table,
                // lands here: it is logged and the three-parameter call is repeated with the same
                // column positions as the retry above. An exception raised inside this catch is
                // not caught and leaves the method.
                Log.WriteLog(typeof(BizAndroidShouYing), exy);
                parameters = new SqlParameter[]{
                               new SqlParameter("@branchJg", SqlDbType.VarChar,20),
                            new SqlParameter("@item_no", SqlDbType.VarChar,20),
                            new SqlParameter("@vip_no", SqlDbType.VarChar,20)};
                parameters[0].Value = branchJg;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_getspec_2018", parameters, "table1");
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables.Count > 1)
                    {
                        foreach (DataTable dt in ds.Tables)
                        {
                            string title = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                            if (title != "会员信息")
                            {
                                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                            }
                        }
                    }
                    else
                    {
                        DataTable dt = ds.Tables[0];
                        model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][8]);
                        model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][2]);
                        model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
                    }
                }
            }
            // Reaching this point reports success whichever branch ran, so the returned model
            // holds the procedure's values when a branch read them and the caller's original
            // values when none did.
            Log.WriteDebug(typeof(BizAndroidShouYing), "5 参数 item_id " + model.item_id);
            // The whole updated biUpdata, not just the three fields, is serialized into oResult as
            // JSON.
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 安卓安全多店铺 3 前台销售上传_bak 不要再用啦
        /// </summary>
        /// <param name="models"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public Result QianTaiSaleAdd_bak(List<QianTaiSaleParam> models, string key)
        {
            // Builds one list of SQL text for every sale in models and runs it in a single call at
            // the end. A null sale, a wrong softid, an unknown item or a member sale without a
            // member number returns before anything runs, while a duplicate flow number only skips
            // that one sale.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            // sheetObj, cardId and sell_way are overwritten by each member sale, so the points
            // query after the loop uses the values of the last member sale in the batch.
            string sheetObj = string.Empty;
            string cardId = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;

            List<string> sqllist = new List<string>();
            CommandInfo model = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            // listRetunKey collects one repeatSheetNo per duplicate flow number; it is serialized
            // into result.key at the end even when other sales in the batch were written.
            List<repeatSheetNo> listRetunKey = new List<repeatSheetNo>();
            repeatSheetNo retturnModel = null;
            foreach (QianTaiSaleParam param in models)
            {
                // One invalid element aborts the whole batch and discards the statements already
                // queued for earlier sales.
                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                #region  销售流水单
                // The flow number comes from the first detail line, so detail must hold at least
                // one element. The detail and payment inserts write this number rather than each
                // line's own flow_no.
                sheetno = param.detail[0].flow_no;
                string flow_no1 = sheetno;
                decimal sale_money1 = Math.Abs(UtilityHandler.ToDecimalEx(param.detail[0].sale_money));
                decimal sale_qnty1 = Math.Abs(UtilityHandler.ToDecimalEx(param.detail[0].sale_qnty));
                // oper_date is normalized to yyyy-MM-dd HH:mm:ss text because ChkSheetNo sends it
                // as a string parameter; Convert.ToDateTime turns a null value into
                // DateTime.MinValue rather than throwing.
                string oper_date1 = Convert.ToDateTime(param.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                // ChkSheetNo returns -1 when pos_t_saleflow has no row with this flow number, 1
                // when it has one with a different oper_date, and 2 when one also matches
                // oper_date; only positive values count as duplicates.
                int chokeyCount = ChkSheetNo(flow_no1, sale_money1, sale_qnty1, oper_date1, "pos_t_saleflow");
                if (chokeyCount > 0)
                {
                    retturnModel = new repeatSheetNo();
                    // Code 1 maps to Sheet_Repeat1 and asks for a new number, since the stored
                    // sale has a different time; code 2 maps to Sheet_Repeat2 and means the same
                    // sale was already stored. result keeps the code and message of the last
                    // duplicate seen.
                    if (chokeyCount == 1)
                    {
                        errorEr = ErrorCode.Sheet_Repeat1;
                        retturnModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retturnModel.sheet_no = sheetno;
                        listRetunKey.Add(retturnModel);
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.Sheet_Repeat2;
                        retturnModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retturnModel.sheet_no = sheetno;
                        listRetunKey.Add(retturnModel);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                    // The duplicate sale adds nothing to sqllist; the remaining sales in models
                    // are still processed.
                    continue; //跳转到下一个循环
                }

                string operDate = string.Empty;
                // Each detail line becomes one pos_t_saleflow insert. An item_no unknown to
                // BizGoods.GetInfo aborts the whole batch; item_no is written as the resolved
                // item1.item_no, not the code the client sent.
                foreach (pos_t_saleflowParam item in param.detail)
                {
                    //正式销售流水单
                    MILELOR.Mobile.Model.bi_t_item_infoResult item1 = new BizGoods().GetInfo(item.item_no);
                    if (item1 == null || item1.item_subno == null)
                    {
                        result.errMsg = "销售流水明细单号[" + item.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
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
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                        item.flow_id,
                        sheetno,
                        item.branch_no,
                        item1.item_no,
                        item.source_price,
                        item.sale_price);
                    // Quantity and money are stored as absolute values, so a line sent with -2 and
                    // -19.80 is stored with 2 and 19.80; the stored amounts never carry a sign.
                    strSql.AppendFormat("{0},{1},{2},",
                       Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)),
                       Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)),
                       item.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                        item.sell_way,
                        item.oper_id,
                        item.sale_man,
                        item.counter_no,
                        "0");
                    // A blank special_type is stored as 00, while item_subno comes from the line
                    // as sent.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                        item.other1,
                        item.item_subno,
                        string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type,
                        item.jh);
                    // max_change is fixed at 1 and sale_notax and cost_notax at 0; oper_date is
                    // the line's own time in yyyy-MM-dd HH:mm:ss form.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                        item.work_group,
                        1,
                        item.vip_no,
                        0,
                        0,
                        item.deal_no,
                        item.old_flowno,
                        Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss")
                        );
                    // remote_flag, batch_no and cl_flag are written as text 0, and num1 to num5,
                    // local_change and old_change as numeric 0.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0",
                        "0",
                        item.color_no,
                        item.cm_no,
                        "0",
                        0,
                        0,
                        0,
                        0,
                        0,
                        0,
                        0);
                    // cm_branch is branch_no without its last two characters, so 000101 gives
                    // 0001. A branch_no shorter than two characters makes Substring throw and ends
                    // the call.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        item.branch_no.Substring(0, item.branch_no.Length - 2),
                        UtilityHandler.ToStringEx(item.memo4),
                        item.spec_sheet,
                        item.pub_flag3);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    sqllist.Add(strSql.ToString());
                }

                // Each payment line becomes one pos_t_payflow insert under the same flow number,
                // with coin_rate fixed at 1.
                foreach (pos_t_payflowParam item in param.pay)
                {
                    //支付信息
                    //因为支付方式卡号太短，所以把备注复制到卡号中
                    string cardno = UtilityHandler.ToStringEx(item.card_no);
                    string memo = UtilityHandler.ToStringEx(item.memo);
                    // card_no holds at most 29 characters here. A 35-character number keeps its
                    // first 29 characters and memo becomes the full number, a space and the
                    // original memo; a 30-character number is stored unchanged because the test is
                    // > 30.
                    if (cardno.Length > 30)
                    {
                        memo = UtilityHandler.ToStringEx(item.card_no) + " " + UtilityHandler.ToStringEx(item.memo);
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
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',",
                        item.flow_id,
                        sheetno,
                        item.sale_amount,
                        item.branch_no);
                    strSql.AppendFormat("'{0}','{1}',",
                        item.pay_way,
                        item.sell_way);
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        cardno,
                        item.vip_no,
                        item.coin_no,
                        1);
                    strSql.AppendFormat("{0},",
                        item.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',",
                        Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"),
                        item.oper_id);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        memo,
                        "",
                        item.jh,
                        "0",
                        item.work_group,
                        0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        item.old_amount,
                        item.deal_no,
                        item.old_flowno,
                        item.visa_no);
                    // give_pay, converted through ToDecimalEx, is the last column; the same value
                    // drives the points deduction below.
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0,
                        "0",
                        item.branch_no.Substring(0, item.branch_no.Length - 2),
                        0,
                        UtilityHandler.ToDecimalEx(item.give_pay));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    sqllist.Add(UtilityHandler.ToStringEx(strSql));

                    // For a member sale, each payment whose pay_way is m in either case queues
                    // pr_vippos_IntegralAddDec with the negated give_pay, so a give_pay of 5 is
                    // sent as -5. A null pay_way makes ToLower throw.
                    if (param.is_vip == "1")
                    {
                        //修改会员积分-（会员记录现金抵扣）
                        if (item.pay_way.ToLower() == "m") //会员卡支付
                        {
                            strSql = new StringBuilder();
                            strSql.AppendFormat(@"exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", item.branch_no, item.oper_id, sheetno, item.vip_no, -item.give_pay, 0, "积分抵现增减积分：" + -item.give_pay);
                            Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                            sqllist.Add(strSql.ToString());
                        }
                    }
                }

                // Each return link writes flow_no, oper_date, oper_id and ret_flowno to
                // pos_t_retflow; a missing oper_date is written as an empty string.
                if (param.retflow != null && param.retflow.Count > 0)
                {
                    foreach (pos_t_retflowParam item in param.retflow)
                    {
                        //按单退货、退货单对应关系表
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',",
                            item.flow_no);
                        strSql.AppendFormat("'{0}',",
                            item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "",
                             item.oper_id);
                        strSql.AppendFormat("'{0}','{1}')",
                            item.oper_id,
                            item.ret_flowno);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }

                //处理第三方支付数据
                if (param.bwpay != null && param.bwpay.Count > 0)
                {
                    // Each third-party payment goes to pos_t_bwpayflow with blank other1 to other5
                    // reduced to empty strings and pay_from written as 1; this runs for every
                    // sale, member or not.
                    foreach (pos_t_bwpayflowParam item in param.bwpay)
                    {
                        string other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                        string other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                        string other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;
                        string other4 = string.IsNullOrWhiteSpace(item.other4) ? "" : item.other4;
                        string other5 = string.IsNullOrWhiteSpace(item.other5) ? "" : item.other5;

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',",
                            item.flow_no,
                            item.order_no,
                            item.sell_way,
                            item.pay_type);
                        strSql.AppendFormat("'{0}',{1},",
                            item.pay_way,
                            item.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            other1,
                            other2,
                            other3,
                            other4,
                            other5);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            item.oper_type,
                            item.jh,
                            item.oper_id,
                            item.branch_jg);
                        strSql.AppendFormat("'{0}','1')",
                            item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));
                    }
                }

                // A member sale must carry vipSale with a vip_no, or the whole batch is rejected.
                // pr_pos_vip_integral is then queued with sheet number, card and sell_way, after
                // the sale and payment rows of the same sale.
                if (param.is_vip == "1")
                {
                    if (param.vipSale == null || string.IsNullOrWhiteSpace(param.vipSale.vip_no))
                    {
                        result.errMsg = "会员为空或不合法，请上传会员号!";
                        return result;
                    }
                    sheetObj = param.vipSale.sheet_no;
                    cardId = param.vipSale.vip_no;
                    sell_way = param.vipSale.sell_way;

                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", param.vipSale.sheet_no, param.vipSale.vip_no, param.vipSale.sell_way);
                    sqllist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());


                    // Stored-value deduction applies only when is_nopay is not 1 and is_vippay is
                    // 1, and then vipSaleList must be non-empty or the batch is rejected.
                    if (param.is_nopay != "1")
                    {
                        if (param.is_vippay == "1")
                        {
                            if (param.vipSaleList == null || param.vipSaleList.Count <= 0)
                            {
                                result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                return result;
                            }

                            foreach (VipSaleParam item in param.vipSaleList)
                            {
                                // sell_way B on vipSale queues pr_vippos_retsheet with sheet_amt
                                // passed twice followed by 0; any other sell_way queues
                                // pr_vippos_SaleSpare with sale_date as the last argument. The
                                // same choice applies to every entry of vipSaleList.
                                if (param.vipSale.sell_way == "B")
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat(@"exec pr_vippos_retsheet '{0}','{1}','{2}',", item.branch_no, item.user, item.sheet_no);
                                    strSql.AppendFormat(@"'{0}',{1},{2},{3},'{4}'", item.vip_no, item.sheet_amt, item.sheet_amt, 00, "移动端付款；" + item.memo);
                                    sqllist.Add(strSql.ToString());
                                }
                                else
                                {
                                    strSql = new StringBuilder();
                                    strSql.AppendFormat(@"exec pr_vippos_SaleSpare '{0}','{1}','{2}',", item.branch_no, item.user, item.sheet_no);
                                    strSql.AppendFormat("'{0}',{1},'{2}','{3}'", item.vip_no, item.sheet_amt, "移动端付款；" + item.memo,item.sale_date);
                                    sqllist.Add(strSql.ToString());
                                }
                                Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                            }
                        }
                    }
                }


                if (param.retflow != null && param.retflow.Count > 0)
                {
                    //退货不处理限量
                }
                else
                {
                    //处理限量
                    strSql = new StringBuilder();
                    // pr_update_sale is keyed by the first detail line's branch_no and flow_no
                    // with 0 as third argument, and is queued last for the sale.
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", param.detail[0].branch_no, param.detail[0].flow_no);
                    sqllist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
                #endregion
            }
            // Nothing runs when every sale was a duplicate; result then stays false with the
            // message and code of the last duplicate.
            if (sqllist.Count > 0)
            {
                string returnstr = string.Empty;
                // Success needs both a positive return from ExecuteSqlTranUnCommit and an empty
                // returnstr; a positive count with a message still reports failure with that
                // message appended.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr) > 0)
                {
                    if (string.IsNullOrWhiteSpace(returnstr))
                    {
                        strSql = new StringBuilder();
                        // Points are read from pos_t_vip_flow by card and sheet number, with
                        // oper_type IB when sell_way is B and IA otherwise; ToDecimalEx turns the
                        // single value into the decimal returned in oResult.
                        if (sell_way == "B")
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'", cardId, sheetObj);
                        }
                        else
                        {
                            strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", cardId, sheetObj);
                        }
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                        decimal ddd = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));

                        result.oResult = ddd;
                        result.bResult = true;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + returnstr;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + returnstr;
                }
            }

            // The duplicate list travels back as JSON in key, so the client can see which flow
            // numbers got which code.
            if (listRetunKey != null && listRetunKey.Count > 0)
                result.key = JsonHelp.ToString(listRetunKey);
            return result;
        }

        /// <summary>
        /// Sorts a flow number against table_name into -1 when no row has it, 1 when rows have it
        /// but none has the given oper_date, and 2 when one also matches oper_date. table_name is
        /// formatted straight into the SQL text, and the callers here pass fixed table names.
        /// </summary>
        public int ChkSheetNo(string sheetno, decimal sale_money, decimal sale_qty, string oper_date, string table_name, int detailCount = 0)
        {

            StringBuilder strSql = new StringBuilder();
            // count(*) over the derived table counts the rows with this flow number; the number
            // goes in as a parameter, and null becomes an empty string.
            strSql.Append("select count(*) from(");
            strSql.AppendFormat(" select flow_id,flow_no,oper_date,sale_money from {0} where flow_no=@flow_no ", table_name);
            strSql.Append(" )aa");
            Log.WriteDebug(GetType(), "检查是否有单据1:" + UtilityHandler.ToStringEx(strSql));
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@flow_no", SqlDbType.VarChar)};
            parameters[0].Value = (object)sheetno ?? string.Empty;
            int count = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
            // The second query runs only for a known flow number. oper_date is sent as VarChar,
            // and the callers pass yyyy-MM-dd HH:mm:ss text so that a resent sale with the same
            // time matches the stored row.
            if (count > 0)
            {
                strSql = new StringBuilder();
                strSql.Append("select count(*) from(");
                strSql.AppendFormat(" select oper_date from {0} where flow_no=@flow_no  and  oper_date=@oper_date ", table_name);
                strSql.Append(" )aa");
                Log.WriteDebug(GetType(), "检查是否有单据:" + UtilityHandler.ToStringEx(strSql));
                SqlParameter[] parameters2 = new SqlParameter[]{
                    new SqlParameter("@flow_no", SqlDbType.VarChar),
                    new SqlParameter("@oper_date", SqlDbType.VarChar)};
                parameters2[0].Value = (object)sheetno ?? string.Empty;
                parameters2[1].Value = (object)oper_date ?? string.Empty;

                int chokeyCount = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters2));
                // Any matching row is enough for 2; the count itself is not reported.
                if (chokeyCount > 0)
                    return 2;
                else
                    return 1;
            }
            else
            {
                return -1;
            }



        }
        /// <summary>
        /// 2 前台销售上传 有积分情况
        /// </summary>
        /// <param name="models"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        public override Result QianTaiSaleAdd(List<QianTaiSaleParam> models, string key)
        {
            // Same flow as QianTaiSaleAdd_bak with extra tables (sale header, combination lines,
            // auto-registered third-party pay types), SqlText on the quoted values, and forwarding
            // of sales by members of another store. All statements for the batch run in one call
            // at the end; other-store sales are sent to the remote service only after that call
            // succeeds.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetObj = string.Empty;
            string cardId = string.Empty;
            string sell_way = string.Empty;
            string sheetno = string.Empty;

            List<string> sqllist = new List<string>();
            // sqllist2 only collects flow numbers for the log line after the loop; since each
            // number is added before the duplicate check, duplicates are logged as well.
            List<string> sqllist2 = new List<string>();//记录交易流水数据保证档口
            CommandInfo model = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            List<repeatSheetNo> listRetunKey = new List<repeatSheetNo>();
            repeatSheetNo retturnModel = null;

            // otherVip turns 1 as soon as any sale in the batch is by another store's member and
            // is never reset, so it decides the branch after the write for the whole batch;
            // curOtherVip is the flag of the current sale.
            string otherVip = string.Empty;
            // models1 gathers stripped copies of other-store member sales for UpQianTaiVipSale or
            // UpQianTaiVipSale_new after the local write.
            List<QianTaiSaleParam> models1 = new List<QianTaiSaleParam>();
            foreach (QianTaiSaleParam param in models)
            {
                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                string curOtherVip = string.Empty;
                // Only for the company code checked here: a sale counts as other-store when
                // vipSale has a vip_no and pos_t_vip_info has no row with that card_id. A missing
                // vipSale or blank vip_no counts as local, and for any other company both flags
                // stay empty, which the checks below treat as local.
                if (param.company == "renmezo")
                {
                    if (param.vipSale == null || string.IsNullOrWhiteSpace(param.vipSale.vip_no) || DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlText(param.vipSale.vip_no) + "'") > 0)
                    {
                        curOtherVip = "0";//不是其他店铺的会员
                    }
                    else
                    {
                        otherVip = "1";
                        curOtherVip = "1";//其他店铺的会员
                    }
                }


                #region  销售流水单
                // The first detail line supplies the flow number for the duplicate check and for
                // the detail, combination and payment inserts, so detail must hold at least one
                // element.
                sheetno = param.detail[0].flow_no;
                int detailCount = param.detail.Count;
                sqllist2.Add(sheetno);
                string flow_no1 = sheetno;
                decimal sale_money1 = Math.Abs(UtilityHandler.ToDecimalEx(param.detail[0].sale_money));
                decimal sale_qnty1 = Math.Abs(UtilityHandler.ToDecimalEx(param.detail[0].sale_qnty));
                string oper_date1 = Convert.ToDateTime(param.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                int chokeyCount = ChkSheetNo(flow_no1, sale_money1, sale_qnty1, oper_date1, "pos_t_saleflow", detailCount);
                Log.WriteDebug(typeof(BizAndroidShouYing), "QianTaiSaleAdd单据重复调试 =" + chokeyCount);
                // A duplicate is reported as in QianTaiSaleAdd_bak, code 1 asking for a new number
                // and code 2 meaning already stored; this sale is skipped, including its header
                // and member steps, and the batch continues.
                if (chokeyCount > 0)
                {
                    retturnModel = new repeatSheetNo();
                    if (chokeyCount == 1)
                    {
                        errorEr = ErrorCode.Sheet_Repeat1;
                        retturnModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retturnModel.sheet_no = sheetno;
                        listRetunKey.Add(retturnModel);
                        result.bResult = false;
                        result.errMsg = "单据重复,需要修改单号";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                    }
                    else
                    {
                        errorEr = ErrorCode.Sheet_Repeat2;
                        retturnModel.err_code = UtilityHandler.ToStringEx((int)errorEr);
                        retturnModel.sheet_no = sheetno;
                        listRetunKey.Add(retturnModel);
                        result.bResult = false;
                        result.errMsg = "单据重复，请勿重复上传";
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                    }
                    continue; //跳转到下一个循环
                }

                string operDate = string.Empty;
                //商品具体销售信息
                if (param.saleflowMaster != null && !string.IsNullOrWhiteSpace(param.saleflowMaster.flow_no))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleflow_master(");
                    strSql.Append("flow_no,oper_date,branch_no,oper_id,order_from,deal_no,");
                    strSql.Append("approve_flag,vip_no,work_group,jh,sell_way,sale_amount,");
                    strSql.Append("old_sale_amount,sale_ft_lq,sale_ft_fl,sale_ft_dx,pay_amount,");
                    strSql.Append("free_amount,memo,voucher_no,upload_date)");
                    strSql.Append(" values (");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}','{5}',",
                            SqlText(param.saleflowMaster.flow_no),
                            param.saleflowMaster.oper_date.ToString("yyyy-MM-dd HH:mm:ss"),
                            SqlText(param.saleflowMaster.branch_no),
                            SqlText(param.saleflowMaster.oper_id),
                            SqlText(param.saleflowMaster.order_from),
                            SqlText(param.saleflowMaster.deal_no));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                           SqlText(param.saleflowMaster.approve_flag),
                           SqlText(param.saleflowMaster.vip_no),
                           SqlText(param.saleflowMaster.work_group),
                           SqlText(param.saleflowMaster.jh),
                           SqlText(param.saleflowMaster.sell_way),
                           param.saleflowMaster.sale_amount);

                    strSql.AppendFormat("{0},{1},{2},{3},'{4}',",
                           param.saleflowMaster.old_sale_amount,
                           param.saleflowMaster.sale_ft_lq,
                           param.saleflowMaster.sale_ft_fl,
                           param.saleflowMaster.sale_ft_dx,
                           param.saleflowMaster.pay_amount);
                    strSql.AppendFormat("{0},'{1}','{2}',getdate())",
                          param.saleflowMaster.free_amount,
                          SqlText(param.saleflowMaster.memo),
                          SqlText(param.saleflowMaster.voucher_no));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售单头表 =" + UtilityHandler.ToStringEx(strSql));
                    sqllist.Add(strSql.ToString());
                }

      


                // operDate2 holds each detail line's oper_date as yyyy-MM-dd HH:mm:ss text; a null
                // date becomes DateTime.MinValue through Convert.ToDateTime.
                string operDate2 = string.Empty;
                foreach (pos_t_saleflowParam item in param.detail)
                {
                    //正式销售流水单
                    MILELOR.Mobile.Model.bi_t_item_infoResult item1 = new BizGoods().GetInfo(item.item_no);
                    if (item1 == null || item1.item_subno == null)
                    {
                        result.errMsg = "销售流水明细单号[" + item.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
                        return result;

                    }
                    operDate2 = Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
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
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                        item.flow_id,
                        SqlText(sheetno),
                        SqlText(item.branch_no),
                        SqlText(item1.item_no),
                        item.source_price,
                        item.sale_price);
                    strSql.AppendFormat("{0},{1},{2},",
                       Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)),
                       Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)),
                       item.cost_price);
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                        SqlText(item.sell_way),
                        SqlText(item.oper_id),
                        SqlText(item.sale_man),
                        SqlText(item.counter_no),
                        "0");
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                        SqlText(item.other1),
                        SqlText(item.item_subno),
                        SqlText(string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type),
                        SqlText(item.jh));
                    // old_flowno is written as an empty string for every line rather than taken
                    // from the item.
                    strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                        SqlText(item.work_group),
                        1,
                        SqlText(item.vip_no),
                        0,
                        0,
                        SqlText(item.deal_no),
                        "",
                        operDate2
                        );
                    // cl_flag defaults to 0 when blank; num1 to num5, local_change and old_change
                    // are written as 0.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                        "0",
                        "0",
                        SqlText(item.color_no),
                        SqlText(item.cm_no),
                        SqlText(string.IsNullOrWhiteSpace(item.cl_flag) ? "0" : item.cl_flag),
                        0,
                        0,
                        0,
                        0,
                        0,
                        0,
                        0);
                    // cm_branch drops the last two characters of branch_no, so branch_no must have
                    // at least two characters or Substring throws.
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                        SqlText(item.branch_no.Substring(0, item.branch_no.Length - 2)),
                        SqlText(UtilityHandler.ToStringEx(item.memo4)),
                        SqlText(item.spec_sheet),
                        SqlText(item.pub_flag3));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                    sqllist.Add(strSql.ToString());
                }

                //销售组合项目 参数表使用
                if (param.detail_org != null && param.detail_org.Count > 0)
                {
                    operDate2 = string.Empty;
                    foreach (pos_t_saleflow_orgParam item in param.detail_org)
                    {   
                        operDate2 = Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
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
                        strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                            item.flow_id,
                            SqlText(sheetno),
                            SqlText(item.branch_no),
                            SqlText(item.item_no),
                            item.source_price,
                            item.sale_price);
                        strSql.AppendFormat("{0},{1},{2},",
                           Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)),
                           Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)),
                           item.cost_price);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(item.sell_way),
                            SqlText(item.oper_id),
                            SqlText(item.sale_man),
                            SqlText(item.counter_no),
                            "0");
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(item.other1),
                            SqlText(item.item_subno),
                            SqlText(string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type),
                            SqlText(item.jh));
                        strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                            SqlText(item.work_group),
                            1,
                            SqlText(item.vip_no),
                            0,
                            0,
                            SqlText(item.deal_no),
                            "",
                            operDate2

                            );
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                            "0",
                            "0",
                            SqlText(item.color_no),
                            SqlText(item.cm_no),
                            SqlText(string.IsNullOrWhiteSpace(item.cl_flag) ? "0" : item.cl_flag),
                            0,
                            0,
                            0,
                            0,
                            0,
                            0,
                            0);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}')",
                            SqlText(item.branch_no.Substring(0, item.branch_no.Length - 2)),
                            SqlText(UtilityHandler.ToStringEx(item.memo4)),
                            SqlText(item.spec_sheet),
                            SqlText(item.pub_flag3));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(strSql.ToString());
                    }
                }

                // Payments follow the same card-number rule as in QianTaiSaleAdd_bak: a card
                // number longer than 30 characters is cut to 29 and its full text is put in front
                // of memo.
                foreach (pos_t_payflowParam item in param.pay)
                {
                    //支付信息
                    //因为支付方式卡号太短，所以把备注复制到卡号中
                    string cardno = UtilityHandler.ToStringEx(item.card_no);
                    string memo = UtilityHandler.ToStringEx(item.memo);
                    if (cardno.Length > 30)
                    {
                        memo = UtilityHandler.ToStringEx(item.card_no) + " " + UtilityHandler.ToStringEx(item.memo);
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
                    strSql.AppendFormat("{0},'{1}',{2},'{3}',",
                        item.flow_id,
                        SqlText(sheetno),
                        item.sale_amount,
                        SqlText(item.branch_no));
                    strSql.AppendFormat("'{0}','{1}',",
                        SqlText(item.pay_way),
                        SqlText(item.sell_way));
                    // coin_rate falls back to 1 when the line has none; otherwise the line's own
                    // rate is written.
                    strSql.AppendFormat("'{0}','{1}','{2}',{3},",
                        SqlText(cardno),
                        SqlText(item.vip_no),
                        SqlText(item.coin_no),
                        !item.coin_rate.HasValue ? 1 : item.coin_rate);
                    strSql.AppendFormat("{0},",
                        item.pay_amount);
                    strSql.AppendFormat("'{0}','{1}',",
                        Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"),
                        SqlText(item.oper_id));
                    strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},",
                        SqlText(memo),
                        "",
                        SqlText(item.jh),
                        "0",
                        SqlText(item.work_group),
                        0);
                    strSql.AppendFormat("{0},'{1}','{2}','{3}',",
                        item.old_amount,
                        SqlText(item.deal_no),
                        SqlText(item.old_flowno),
                        SqlText(item.visa_no));
                    strSql.AppendFormat("{0},'{1}','{2}',{3},{4})",
                        0,
                        "0",
                        SqlText(item.branch_no.Substring(0, item.branch_no.Length - 2)),
                        0,
                        UtilityHandler.ToDecimalEx(item.give_pay));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "支付信息=" + UtilityHandler.ToStringEx(strSql));
                    sqllist.Add(UtilityHandler.ToStringEx(strSql));

                    // The points deduction for member-card payments is queued only when
                    // curOtherVip is not 1, so another store's member gets no local deduction.
                    if (param.is_vip == "1")
                    {
                        //修改会员积分-（会员记录现金抵扣）
                        if (item.pay_way.ToLower() == "m") //会员卡支付
                        {
                            if (curOtherVip != "1")
                            {
                                strSql = new StringBuilder();
                                strSql.AppendFormat(@"exec pr_vippos_IntegralAddDec '{0}','{1}','{2}','{3}',{4},{5},'{6}'", SqlText(item.branch_no), SqlText(item.oper_id), SqlText(sheetno), SqlText(item.vip_no), -item.give_pay, 0, "积分抵现增减积分：" + -item.give_pay);
                                Log.WriteDebug(GetType(), "积分抵扣:" + strSql.ToString());
                                sqllist.Add(strSql.ToString());
                            }
                        }
                    }
                }

                if (param.retflow != null && param.retflow.Count > 0)
                {
                    foreach (pos_t_retflowParam item in param.retflow)
                    {
                        //按单退货、退货单对应关系表
                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_retflow(");
                        strSql.Append("flow_no,oper_date,oper_id,ret_flowno)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}',",
                            SqlText(item.flow_no));
                        // The date is formatted only when present; a missing oper_date is written
                        // as an empty string.
                        strSql.AppendFormat("'{0}',",
                            item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "",
                             item.oper_id);
                        strSql.AppendFormat("'{0}','{1}')",
                            SqlText(item.oper_id),
                            SqlText(item.ret_flowno));
                        Log.WriteDebug(typeof(BizAndroidShouYing), "按单退货、退货单对应关系表=" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));

                    }
                }

                //处理第三方支付数据
                if (param.bwpay != null && param.bwpay.Count > 0)
                {
                    foreach (pos_t_bwpayflowParam item in param.bwpay)
                    {
                        string other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                        string other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                        string other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;
                        string other4 = string.IsNullOrWhiteSpace(item.other4) ? "" : item.other4;
                        string other5 = string.IsNullOrWhiteSpace(item.other5) ? "" : item.other5;

                        strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',",
                            SqlText(item.flow_no),
                            SqlText(item.order_no),
                            item.sell_way,
                            SqlText(item.pay_type));
                        strSql.AppendFormat("'{0}',{1},",
                            SqlText(item.pay_way),
                            item.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                            SqlText(other1),
                            SqlText(other2),
                            SqlText(other3),
                            SqlText(other4),
                            SqlText(other5));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                            SqlText(item.oper_type),
                            SqlText(item.jh),
                            SqlText(item.oper_id),
                            SqlText(item.branch_jg));
                        strSql.AppendFormat("'{0}','1')",
                            item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "");
                        Log.WriteDebug(typeof(BizAndroidShouYing), "第三方支付=" + UtilityHandler.ToStringEx(strSql));
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));

                        // When both pay_type and pay_type_name are present, pr_auto_add_bwpay is
                        // queued with them right after the payment row.
                        if (!string.IsNullOrWhiteSpace(item.pay_type) && !string.IsNullOrWhiteSpace(item.pay_type_name))
                        {
                            //自动添加第三方支付
                            strSql = new StringBuilder();
                            strSql.AppendFormat("exec pr_auto_add_bwpay '{0}','{1}'", SqlText(item.pay_type), SqlText(item.pay_type_name));
                            sqllist.Add(strSql.ToString());
                        }
                    }
                }

                Log.WriteDebug(typeof(BizAndroidShouYing), "QianTaiSaleAdd是否会员 =" + param.is_vip);
                // A member sale without vipSale or vip_no rejects the whole batch, even if earlier
                // sales were valid.
                if (param.is_vip == "1")
                {
                    if (param.vipSale == null || string.IsNullOrWhiteSpace(param.vipSale.vip_no))
                    {
                        result.errMsg = "会员为空或不合法，请上传会员号!";
                        return result;
                    }
                    sheetObj = param.vipSale.sheet_no;
                    cardId = param.vipSale.vip_no;
                    sell_way = param.vipSale.sell_way;
                    Log.WriteDebug(typeof(BizAndroidShouYing), "QianTaiSaleAdd其他店铺的会员1是 =" + param.is_vip);

                    // A local member gets the same points and stored-value procedures as in
                    // QianTaiSaleAdd_bak; another store's member gets none of them here.
                    if (curOtherVip != "1")
                    {
                        strSql = new StringBuilder();
                        strSql.AppendFormat("exec pr_pos_vip_integral '{0}','{1}','{2}'", SqlText(param.vipSale.sheet_no), SqlText(param.vipSale.vip_no), SqlText(param.vipSale.sell_way));
                        sqllist.Add(strSql.ToString());
                        Log.WriteDebug(typeof(BizAndroidShouYing), "上传积分=" + strSql.ToString());

                        if (param.is_nopay != "1")
                        {
                            if (param.is_vippay == "1")
                            {
                                if (param.vipSaleList == null || param.vipSaleList.Count <= 0)
                                {
                                    result.errMsg = "会员为空或不合法，请输入会员号（如果已输入可能版本不匹配，请升级）";
                                    return result;
                                }

                                foreach (VipSaleParam item in param.vipSaleList)
                                {
                                    if (param.vipSale.sell_way == "B")
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat(@"exec pr_vippos_retsheet '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat(@"'{0}',{1},{2},{3},'{4}'", SqlText(item.vip_no), item.sheet_amt, item.sheet_amt, 00, SqlText("移动端付款；" + item.memo));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    else
                                    {
                                        strSql = new StringBuilder();
                                        strSql.AppendFormat(@"exec pr_vippos_SaleSpare '{0}','{1}','{2}',", SqlText(item.branch_no), SqlText(item.user), SqlText(item.sheet_no));
                                        strSql.AppendFormat("'{0}',{1},'{2}','{3}'", SqlText(item.vip_no), item.sheet_amt, SqlText("移动端付款；" + item.memo), SqlText(item.sale_date));
                                        sqllist.Add(strSql.ToString());
                                    }
                                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传会员消费金额=" + strSql.ToString());
                                }
                            }
                        }
                    }
                    else
                    {
                        //如果会员不是这间店的，那么需要发送到联盟平台里面去进行充值+积分
                        QianTaiSaleParam childParam = new QianTaiSaleParam();
                        // The sale is copied through a JSON round trip, and on the copy company,
                        // bwpay, detail and retflow are cleared so those parts are not sent to the
                        // remote service.
                        childParam = JsonHelp.ToObject<QianTaiSaleParam>(JsonHelp.ToString(param));
                        childParam.company = "";
                        childParam.bwpay = null;
                        childParam.detail = null;
                        childParam.retflow = null;
                        models1.Add(childParam);
                    }
                }


                if (param.retflow != null && param.retflow.Count > 0)
                {
                    //退货不处理限量
                }
                else
                {
                    //处理限量
                    strSql = new StringBuilder();
                    strSql.AppendFormat("exec pr_update_sale '{0}','{1}','0'", SqlText(param.detail[0].branch_no), SqlText(param.detail[0].flow_no));
                    sqllist.Add(strSql.ToString());
                    Log.WriteDebug(typeof(BizAndroidShouYing), "处理限量=" + strSql.ToString());
                }
                #endregion
            }

            // The log line lists every flow number received, including duplicates.
            Log.WriteInfo(GetType(), "安卓QianTaiSaleAdd上传单号:" + JsonHelp.ToString(sqllist2));

            // models[0] is read only inside this block, and a non-empty sqllist means models had
            // at least one element.
            if (sqllist.Count > 0)
            {
                string key1 = string.Empty;
                // For the company code checked here, queued remote sends are retried before this
                // batch is written. When Utils.isHT() returns 1, the address comes from
                // GetVipService(cardId) and GetVipSaleUp_new sends the oldest queued row to its
                // stored address; otherwise the address comes from the vip_srv3_addr setting and
                // GetVipSaleUp sends the oldest row there. key1 is reused for this batch's own
                // forward.
                if (models[0].company == ("renmezo"))
                {
                    if (Utils.isHT() == "1")
                    {
                        key1 = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(cardId);//获取会员服务
                        Log.WriteDebug(GetType(), "安卓UpQianTaiVipSale addr " + key1);
                        GetVipSaleUp_new();
                    }
                    else
                    {
                        key1 = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                        Log.WriteDebug(GetType(), "安卓UpQianTaiVipSale addr " + key1);
                        //先执行以前的请求记录，如果成功则执行成功，不成功则存储并且继续送
                        GetVipSaleUp(key1);
                    }
                }

                string returnstr = string.Empty;
                // Points and forwarding happen only when the batch write returns a positive count
                // and returnstr is empty; otherwise errMsg carries returnstr.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr) > 0)
                {
                    Log.WriteDebug(GetType(), "安卓QianTaiSaleAdd上传单号执行完毕1:otherVip " + otherVip + "," + returnstr);

                    if (string.IsNullOrWhiteSpace(returnstr))
                    {
                        // With no other-store member in the batch, the local points for the last
                        // member sale are read from pos_t_vip_flow, with IB for sell_way B and IA
                        // otherwise.
                        if (otherVip != "1")
                        {
                            strSql = new StringBuilder();
                            if (sell_way == "B")
                            {
                                strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'", SqlText(cardId), SqlText(sheetObj));
                            }
                            else
                            {
                                strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlText(cardId), SqlText(sheetObj));
                            }
                            Log.WriteDebug(typeof(BizAndroidShouYing), "销售单据积分=" + strSql.ToString());
                            decimal ddd = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));

                            result.oResult = ddd;
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            Log.WriteDebug(GetType(), "QianTaiSaleAdd 其他店铺的会员1是 =" + otherVip);
                            // Other-store sales are forwarded only after the local write
                            // succeeded; the points returned by the remote service become oResult,
                            // and 0 when the send fails. Success is reported whatever the forward
                            // returned; a failed send is queued in android_vipsale_json unless the
                            // service answered 6301.
                            if (otherVip == "1")//如果是其他的会员，那么进行数据发送
                            {
                                decimal integral1 = 0;
                                if (Utils.isHT() == "1")
                                    UpQianTaiVipSale_new(models1, key, key1, out integral1);
                                else
                                    UpQianTaiVipSale(models1, key, key1, out integral1);

                                result.oResult = integral1;//301会员积分数据

                            }

                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "失败:" + returnstr;
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + returnstr;
                }
            }

            // Duplicate codes go back in key whether or not the rest of the batch was written.
            if (listRetunKey != null && listRetunKey.Count > 0)
                result.key = JsonHelp.ToString(listRetunKey);
            Log.WriteInfo(typeof(BizAndroidShouYing), "QianTaiSaleAdd销售单据上传完毕 =" + sheetObj + "," + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// Forwards other-store member sales. For each sale it asks the remote service for a
        /// birthday flag, computes local points with pr_get_vip_integral_local, and stores them in
        /// vipSale.vip_integral; then it sends the whole list in one vipsale call. integral
        /// receives the service's points on success and stays 0 otherwise. A failed send is stored
        /// with send_flag 0 and the address for GetVipSaleUp_new, unless some call in this run
        /// returned 6301.
        /// </summary>
        public void UpQianTaiVipSale_new(List<QianTaiSaleParam> spList, string key, string addr, out decimal integral)
        {
            StringBuilder strSql = new StringBuilder();
            string rereUP = "1";
            integral = 0;
            if (spList.Count > 0)
            {
                // A blank addr skips every remote call and only writes a log line; an empty spList
                // does nothing at all.
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    foreach (QianTaiSaleParam ls_vipSale in spList)
                    {
                        #region 需要把会员的生日加上
                        VipSaleParam param = new VipSaleParam();
                        param.softid = ls_vipSale.softid;
                        param.vip_no = ls_vipSale.vipSale.vip_no;
                        param.sale_date = ls_vipSale.vipSale.sale_date;
                        // key must have at least eight characters, since its first eight are
                        // passed to IOEDString.Request with the request JSON; the MD5 of the
                        // returned text goes to UpDataYD alongside it.
                        string sp = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string md5Sp = HashEncode.GetMD5(sp);
                        Result resultSp = BLUitils.UpDataYD(addr + "/CashierService.ashx", sp, md5Sp, key, "vipbirthflag");
                        Log.WriteInfo(typeof(BizHuiYuan), "AB店会员计算生日 addr:" + addr + ",key:" + key + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(resultSp));
                        // On success the service's oResult becomes @vip_flag; on failure the fixed
                        // value 0|0 is used instead, so points are still computed locally either
                        // way.
                        if (resultSp.bResult)
                        {
                            //正常取积分
                            SqlParameter[] parameters1 = new SqlParameter[]{
                                    new SqlParameter("@flow_no", SqlDbType.VarChar, 16),
                                    new SqlParameter("@sell_way", SqlDbType.VarChar, 1),
                                    new SqlParameter("@is_integral", SqlDbType.VarChar, 1),
                                    new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                    new SqlParameter("@vip_flag", SqlDbType.VarChar,3)};
                            // vipSale.sheet_no fills @flow_no, and @is_integral is always 1.
                            parameters1[0].Value = ls_vipSale.vipSale.sheet_no;
                            parameters1[1].Value = ls_vipSale.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = ls_vipSale.vipSale.card_type;
                            parameters1[4].Value = resultSp.oResult;
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分：exec pr_get_vip_integral_local  '" + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.sell_way + "','1','" + ls_vipSale.vipSale.card_type + "','" + resultSp.oResult + "'");

                            string returnStr = string.Empty;
                            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref returnStr);

                            string ls_patch_msg = string.Empty;
                            // A message in returnStr is logged and vip_integral is left as it came
                            // in.
                            if (!string.IsNullOrWhiteSpace(returnStr))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分1：会员服务中会员计算积分失败！" + returnStr);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable dt = ds.Tables[0];
                                    // Only the first cell of the first row is taken as the points;
                                    // an empty table makes Rows[0] throw.
                                    decimal integral1 = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2：" + integral1);
                                    ls_vipSale.vipSale.vip_integral = integral1;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分 ," + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                                }
                            }
                        }
                        else
                        {
                            // Error code 6301 from the birthday call clears rereUP, which is never
                            // set back, so nothing from this batch is queued for retry.
                            if (resultSp.sErrCode == "6301")
                            {//不是这间店的会员,不要送，而且还返回不用送啦！
                                rereUP = "0";
                            }
                            Log.WriteLog(typeof(BizAndroidCuXiao), "AB店会员服务中会员生日计算失败！！ " + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                            //销售会员积分参考

                            //正常取积分
                            SqlParameter[] parameters1 = new SqlParameter[]{
                                    new SqlParameter("@flow_no", SqlDbType.VarChar, 16),
                                    new SqlParameter("@sell_way", SqlDbType.VarChar, 1),
                                    new SqlParameter("@is_integral", SqlDbType.VarChar, 1),
                                    new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                    new SqlParameter("@vip_flag", SqlDbType.VarChar,3)};
                            parameters1[0].Value = ls_vipSale.vipSale.sheet_no;
                            parameters1[1].Value = ls_vipSale.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = ls_vipSale.vipSale.card_type;
                            // 0|0 is three characters and fits the declared size of @vip_flag.
                            parameters1[4].Value = "0|0";
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分2.1：exec pr_get_vip_integral_local  '" + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.sell_way + "','1','" + ls_vipSale.vipSale.card_type + "','0|0'");

                            string returnStr = string.Empty;
                            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref returnStr);

                            string ls_patch_msg = string.Empty;
                            if (!string.IsNullOrWhiteSpace(returnStr))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分2.2：会员服务中会员计算积分失败！" + returnStr);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable dt = ds.Tables[0];
                                    decimal integral1 = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2.3：" + integral1);
                                    ls_vipSale.vipSale.vip_integral = integral1;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分2.4 ," + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                                }
                            }
                        }
                        #endregion
                    }

                    // The whole spList, now carrying vip_integral, is sent in one vipsale call to
                    // the same address with the same eight-character key prefix.
                    string sp1 = IOEDString.Request(JsonHelp.ToString(spList), key.Substring(0, 8));
                    string md5Sp1 = HashEncode.GetMD5(sp1);
                    Result resultSp1 = BLUitils.UpDataYD(addr + "/CashierService.ashx", sp1, md5Sp1, key, "vipsale");
                    Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据 addr:" + addr + ",key:" + key + ",sp:" + JsonHelp.ToString(spList) + " ,strRet:" + JsonHelp.ToString(resultSp1));
                    if (!resultSp1.bResult)
                    {
                        if (resultSp1.sErrCode == "6301")
                        {//不是这间店的会员,不要送，而且还返回不用送啦！
                            rereUP = "0";
                        }
                    }
                    else
                    {
                        integral = UtilityHandler.ToDecimalEx(resultSp1.oResult);  //301会员积分数据
                    }

                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB post ," + rereUP);
                    // Only a failed send with no 6301 answer anywhere in this run is queued. The
                    // row keeps the sent text, its MD5, key and addr, so the retry can post it
                    // unchanged.
                    if (!resultSp1.bResult && rereUP != "0")
                    {
                        List<string> sqllist = new List<string>();
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO android_vipsale_json(json_api,json_md5,vipsale_json,json_key,send_flag,send_addr,create_date)");
                        strSql.Append("values (");
                        strSql.AppendFormat(@"'{0}','{1}','{2}','{3}','{4}','{5}',getdate())", "vipsale", md5Sp1, sp1, key, "0", addr);
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));
                        string returnstr = string.Empty;
                        // The queue insert is a one-statement list, and its outcome is not
                        // checked.
                        DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                    }
                }
                else
                {
                    Log.WriteInfo(typeof(BizAndroidCuXiao), "AB店未获取到会员服务调用IP地址的配置！," + key + "','" + JsonHelp.ToString(spList));
                }
            }
        }
        /// <summary>
        /// Retries one queued vipsale send per call. It claims the oldest row whose send_flag is 0
        /// by stamping it with a fresh GUID, reads the row back by that GUID, and posts it to the
        /// row's own send_addr. Success deletes every row with the same json_md5; failure sets
        /// send_flag back to 0 for that md5 so a later call picks it up again.
        /// </summary>
        public void GetVipSaleUp_new()
        {
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            strSql.Append("  SELECT top 1 json_md5  FROM android_vipsale_json where json_api='vipsale'  and send_flag='0' order by create_date  ");
            // A blank result means no row is waiting, and the call ends without touching the
            // table.
            string s_flag = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql)));
            if (!string.IsNullOrWhiteSpace(s_flag))
            {
                // The GUID without dashes is 32 hexadecimal characters and works as a one-off
                // claim marker.
                string newFlag = Guid.NewGuid().ToString().Replace("-", "");
                List<string> sqllist = new List<string>();
                strSql = new StringBuilder();
                // The update still requires send_flag 0, so if another call has already claimed
                // the row nothing changes, and the select by this call's GUID finds no row to
                // send.
                strSql.AppendFormat(@" update android_vipsale_json set send_flag='{0}' FROM android_vipsale_json where json_api='vipsale' and json_md5='{1}'  and send_flag='0' ", newFlag, s_flag);
                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                string returnstr = string.Empty;
                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);

                strSql = new StringBuilder();
                strSql.AppendFormat("  SELECT top 1 json_api,json_md5,vipsale_json,json_key,send_addr  FROM android_vipsale_json where json_api='vipsale' and send_flag='{0}'   order by create_date  ", newFlag);
                DataTable dataTable = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        string json_api = UtilityHandler.ToStringEx(dataRow["json_api"]);
                        string json_md5 = UtilityHandler.ToStringEx(dataRow["json_md5"]);
                        string vipsale_json = UtilityHandler.ToStringEx(dataRow["vipsale_json"]);
                        string json_key = UtilityHandler.ToStringEx(dataRow["json_key"]);
                        string send_addr = UtilityHandler.ToStringEx(dataRow["send_addr"]);
                        // A row without send_addr is not posted.
                        if (!string.IsNullOrWhiteSpace(send_addr))
                        {
                            Result resultSp1 = BLUitils.UpDataYD(send_addr + "/CashierService.ashx", vipsale_json, json_md5, json_key, "vipsale");
                            Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp addr:" + send_addr + ",key:" + json_key + ",vipsale_json:" + vipsale_json + " ,strRet:" + JsonHelp.ToString(resultSp1));
                            // On success the delete is keyed by json_md5 alone, so identical
                            // queued texts are removed together.
                            if (resultSp1.bResult)
                            {
                                sqllist = new List<string>();
                                strSql = new StringBuilder();
                                strSql.Append("delete from  android_vipsale_json  where json_api='vipsale' ");
                                strSql.AppendFormat(" and json_md5='{0}' ", json_md5);
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp-删除临时数据 :" + UtilityHandler.ToStringEx(strSql));
                                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                            }
                            else
                            { 
                                //执行不成功，标签还是恢复0呗
                                sqllist = new List<string>();
                                strSql = new StringBuilder();
                                strSql.AppendFormat(@" update android_vipsale_json set send_flag='0' FROM android_vipsale_json where json_api='vipsale' and json_md5='{0}'  ", s_flag);
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据失败GetVipSaleUp-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same steps as UpQianTaiVipSale_new, except that the queued row written on a failed send
        /// has no send_addr, so GetVipSaleUp later resends it to whatever address its caller
        /// supplies.
        /// </summary>
        public void UpQianTaiVipSale(List<QianTaiSaleParam> spList, string key, string addr, out decimal integral)
        {
            StringBuilder strSql = new StringBuilder();
            string rereUP = "1";
            integral = 0;
            if (spList.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    foreach (QianTaiSaleParam ls_vipSale in spList)
                    {
                        #region 需要把会员的生日加上
                        VipSaleParam param = new VipSaleParam();
                        param.softid = ls_vipSale.softid;
                        param.vip_no = ls_vipSale.vipSale.vip_no;
                        param.sale_date = ls_vipSale.vipSale.sale_date;
                        // As above, key must have at least eight characters or Substring throws
                        // before any request is made.
                        string sp = IOEDString.Request(JsonHelp.ToString(param), key.Substring(0, 8));
                        string md5Sp = HashEncode.GetMD5(sp);
                        Result resultSp = BLUitils.UpDataYD(addr + "/CashierService.ashx", sp, md5Sp, key, "vipbirthflag");
                        Log.WriteInfo(typeof(BizHuiYuan), "AB店会员计算生日 addr:" + addr + ",key:" + key + ",sp:" + JsonHelp.ToString(param) + " ,strRet:" + JsonHelp.ToString(resultSp));
                        if (resultSp.bResult)
                        {
                            //正常取积分
                            SqlParameter[] parameters1 = new SqlParameter[]{
                                    new SqlParameter("@flow_no", SqlDbType.VarChar, 16),
                                    new SqlParameter("@sell_way", SqlDbType.VarChar, 1),
                                    new SqlParameter("@is_integral", SqlDbType.VarChar, 1),
                                    new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                    new SqlParameter("@vip_flag", SqlDbType.VarChar,3)};
                            parameters1[0].Value = ls_vipSale.vipSale.sheet_no;
                            parameters1[1].Value = ls_vipSale.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = ls_vipSale.vipSale.card_type;
                            // The birthday flag returned by the service is passed through
                            // unchanged as @vip_flag.
                            parameters1[4].Value = resultSp.oResult;
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分：exec pr_get_vip_integral_local  '" + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.sell_way + "','1','" + ls_vipSale.vipSale.card_type + "','" + resultSp.oResult + "'");

                            string returnStr = string.Empty;
                            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref returnStr);

                            string ls_patch_msg = string.Empty;
                            if (!string.IsNullOrWhiteSpace(returnStr))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分1：会员服务中会员计算积分失败！" + returnStr);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable dt = ds.Tables[0];
                                    decimal integral1 = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2：" + integral1);
                                    ls_vipSale.vipSale.vip_integral = integral1;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分 ," + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                                }
                            }
                        }
                        else
                        {
                            // A 6301 answer clears rereUP for the rest of this run, and points are
                            // still computed with 0|0 below.
                            if (resultSp.sErrCode == "6301")
                            {//不是这间店的会员,不要送，而且还返回不用送啦！
                                rereUP = "0";
                            }
                            Log.WriteLog(typeof(BizAndroidCuXiao), "AB店会员服务中会员生日计算失败！！ " + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                            //销售会员积分参考

                            //正常取积分
                            SqlParameter[] parameters1 = new SqlParameter[]{
                                    new SqlParameter("@flow_no", SqlDbType.VarChar, 16),
                                    new SqlParameter("@sell_way", SqlDbType.VarChar, 1),
                                    new SqlParameter("@is_integral", SqlDbType.VarChar, 1),
                                    new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                    new SqlParameter("@vip_flag", SqlDbType.VarChar,3)};
                            parameters1[0].Value = ls_vipSale.vipSale.sheet_no;
                            parameters1[1].Value = ls_vipSale.vipSale.sell_way;
                            parameters1[2].Value = "1";
                            parameters1[3].Value = ls_vipSale.vipSale.card_type;
                            parameters1[4].Value = "0|0";
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算积分2.1：exec pr_get_vip_integral_local  '" + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.sell_way + "','1','" + ls_vipSale.vipSale.card_type + "','0|0'");

                            string returnStr = string.Empty;
                            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_get_vip_integral_local", parameters1, "table1", ref returnStr);

                            string ls_patch_msg = string.Empty;
                            if (!string.IsNullOrWhiteSpace(returnStr))
                            {
                                Log.WriteLog(typeof(BizAndroidCuXiao), "AB店计算积分2.2：会员服务中会员计算积分失败！" + returnStr);
                            }
                            else
                            {
                                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                                {
                                    DataTable dt = ds.Tables[0];
                                    decimal integral1 = UtilityHandler.ToDecimalEx(dt.Rows[0][0]);
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), "AB店计算vipIntegral积分2.3：" + integral1);
                                    ls_vipSale.vipSale.vip_integral = integral1;
                                }
                                else
                                {
                                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB店没有积分2.4 ," + ls_vipSale.vipSale.sheet_no + "','" + ls_vipSale.vipSale.vip_no);
                                }
                            }
                        }
                        #endregion
                    }

                    // One vipsale call carries every sale in spList; the per-sale points computed
                    // above travel inside it.
                    string sp1 = IOEDString.Request(JsonHelp.ToString(spList), key.Substring(0, 8));
                    string md5Sp1 = HashEncode.GetMD5(sp1);
                    Result resultSp1 = BLUitils.UpDataYD(addr + "/CashierService.ashx", sp1, md5Sp1, key, "vipsale");
                    Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据 addr:" + addr + ",key:" + key + ",sp:" + JsonHelp.ToString(spList) + " ,strRet:" + JsonHelp.ToString(resultSp1));
                    if (!resultSp1.bResult)
                    {
                        if (resultSp1.sErrCode == "6301")
                        {//不是这间店的会员,不要送，而且还返回不用送啦！
                            rereUP = "0";
                        }
                    }
                    else
                    {
                        // Only a successful send sets integral; failures leave it at 0.
                        integral = UtilityHandler.ToDecimalEx(resultSp1.oResult);  //301会员积分数据
                    }

                    Log.WriteDebug(typeof(BizAndroidCuXiao), " AB post ," + rereUP);
                    // The queued row here stores key but no address; create_date orders the
                    // retries oldest first.
                    if (!resultSp1.bResult && rereUP != "0")
                    {
                        List<string> sqllist = new List<string>();
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO android_vipsale_json(json_api,json_md5,vipsale_json,json_key,send_flag,create_date)");
                        strSql.Append("values (");
                        strSql.AppendFormat(@"'{0}','{1}','{2}','{3}','{4}',getdate())", "vipsale", md5Sp1, sp1, key, "0");
                        sqllist.Add(UtilityHandler.ToStringEx(strSql));
                        string returnstr = string.Empty;
                        DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                    }
                }
                else
                {
                    Log.WriteInfo(typeof(BizAndroidCuXiao), "AB店未获取到会员服务调用IP地址的配置！," + key + "','" + JsonHelp.ToString(spList));
                }
            }
        }
        /// <summary>
        /// Same retry as GetVipSaleUp_new, but the queued row is posted to the addr argument rather
        /// than to a stored address, and a blank addr skips the whole step.
        /// </summary>
        public void GetVipSaleUp(string addr)
        {
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(addr))
            {
                strSql = new StringBuilder();
                strSql.Append("  SELECT top 1 json_md5  FROM android_vipsale_json where json_api='vipsale'  and send_flag='0' order by create_date  ");
                string s_flag = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql)));
                if (!string.IsNullOrWhiteSpace(s_flag))
                {
                    string newFlag = Guid.NewGuid().ToString().Replace("-", "");
                    List<string> sqllist = new List<string>();
                    strSql = new StringBuilder();
                    // Claiming with a new GUID while send_flag is still 0 keeps two calls from
                    // sending the same row.
                    strSql.AppendFormat(@" update android_vipsale_json set send_flag='{0}' FROM android_vipsale_json where json_api='vipsale' and json_md5='{1}'  and send_flag='0' ", newFlag, s_flag);
                    sqllist.Add(UtilityHandler.ToStringEx(strSql));
                    Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                    string returnstr = string.Empty;
                    DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);

                    strSql = new StringBuilder();
                    strSql.AppendFormat("  SELECT top 1 json_api,json_md5,vipsale_json,json_key  FROM android_vipsale_json where json_api='vipsale' and send_flag='{0}'   order by create_date  ", newFlag);
                    DataTable dataTable = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                    if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            string json_api = UtilityHandler.ToStringEx(dataRow["json_api"]);
                            string json_md5 = UtilityHandler.ToStringEx(dataRow["json_md5"]);
                            string vipsale_json = UtilityHandler.ToStringEx(dataRow["vipsale_json"]);
                            string json_key = UtilityHandler.ToStringEx(dataRow["json_key"]);
                            Result resultSp1 = BLUitils.UpDataYD(addr + "/CashierService.ashx", vipsale_json, json_md5, json_key, "vipsale");
                            Log.WriteInfo(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp addr:" + addr + ",key:" + json_key + ",vipsale_json:" + vipsale_json + " ,strRet:" + JsonHelp.ToString(resultSp1));
                            // Success deletes all rows with this md5; failure resets the row's
                            // flag to 0 by s_flag, which is the same md5.
                            if (resultSp1.bResult)
                            {
                                sqllist = new List<string>();
                                strSql = new StringBuilder();
                                strSql.Append("delete from  android_vipsale_json  where json_api='vipsale' ");
                                strSql.AppendFormat(" and json_md5='{0}' ", json_md5);
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据GetVipSaleUp-删除临时数据 :" + UtilityHandler.ToStringEx(strSql));
                                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                            }
                            else
                            { 
                                //执行不成功，标签还是恢复0呗
                                sqllist = new List<string>();
                                strSql = new StringBuilder();
                                strSql.AppendFormat(@" update android_vipsale_json set send_flag='0' FROM android_vipsale_json where json_api='vipsale' and json_md5='{0}'  ", s_flag);
                                sqllist.Add(UtilityHandler.ToStringEx(strSql));
                                Log.WriteDebug(typeof(BizHuiYuan), "AB店批量上传B店前台会员销售数据失败GetVipSaleUp-修改临时数据 :" + UtilityHandler.ToStringEx(strSql));
                                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 12 前台会员销售上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result QianTaiVipSaleAdd(List<QianTaiSaleParam> models)
        {
            // Records member spending and points from a batch of sales. Each member sale queues
            // pr_vippos_SaleSheet with branch, user, sheet number, card, sheet_amt, vip_integral,
            // a memo and sale_date; non-member sales add nothing. After one execution call, only
            // returnstr decides success, and the points for the last member sale are read from
            // pos_t_vip_flow.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetObj = string.Empty;
            string cardId = string.Empty;
            string sell_way = string.Empty;
            List<string> sqllist = new List<string>();
            CommandInfo model = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            foreach (QianTaiSaleParam param in models)
            {
                if (param == null || param.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Sales whose is_vip is not 1 are passed over silently; if none is a member,
                // nothing runs and the result stays a failure with its default message.
                if (param.is_vip == "1")
                {
                    // A member sale without vipSale or vip_no rejects the whole batch before
                    // anything runs.
                    if (param.vipSale == null || string.IsNullOrWhiteSpace(param.vipSale.vip_no))
                    {
                        result.errMsg = "会员为空或不合法，请上传会员号!";
                        return result;
                    }
                    sheetObj = param.vipSale.sheet_no;
                    cardId = param.vipSale.vip_no;
                    sell_way = param.vipSale.sell_way;
                    strSql = new StringBuilder();
                    // sheet_amt and vip_integral go in unquoted as numbers, and the memo is a
                    // fixed prefix followed by vip_integral.
                    strSql.AppendFormat(@"exec pr_vippos_SaleSheet '{0}','{1}','{2}','{3}',{4},{5},'{6}','{7}'", SqlText(param.vipSale.branch_no), SqlText(param.vipSale.user), SqlText(sheetObj), SqlText(param.vipSale.vip_no), param.vipSale.sheet_amt, param.vipSale.vip_integral, "海星消费加减积分：" + param.vipSale.vip_integral, SqlText(param.vipSale.sale_date));
                    sqllist.Add(strSql.ToString());

                    Log.WriteLog(typeof(BizAndroidShouYing), "上传前台会员销售流水数据-消费加减积分=" + strSql.ToString());
                }
            }

            if (sqllist.Count > 0)
            {
                string returnstr = string.Empty;
                // The count returned by ExecuteSqlTranUnCommit is ignored here; an empty returnstr
                // alone counts as success.
                DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr);
                if (string.IsNullOrWhiteSpace(returnstr))
                {
                    strSql = new StringBuilder();
                    // IB is read for sell_way B and IA otherwise, using the last member sale's
                    // card and sheet number.
                    if (sell_way == "B")
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id = '{0}' and sheet_no = '{1}' and oper_type = 'IB'", SqlText(cardId), SqlText(sheetObj));
                    }
                    else
                    {
                        strSql.AppendFormat("select oper_money from pos_t_vip_flow where card_id =  '{0}' and sheet_no =  '{1}' and oper_type = 'IA'", SqlText(cardId), SqlText(sheetObj));
                    }
                    Log.WriteDebug(typeof(BizAndroidShouYing), "上传前台会员销售单据积分=" + strSql.ToString());
                    decimal ddd = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(strSql.ToString()));

                    result.oResult = ddd;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + returnstr;
                }
            }
            return result;
        }
        /// <summary>
        /// 13 当班登记
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result DealAdd(List<pos_t_deal_nowParam> param)
        {
            // Registers shifts. Each pos_t_deal_nowParam is checked with ChkDealNo, and any repeat
            // ends the call before anything is written. The inserts run together through
            // ExecuteSqlTran; then pr_pos_deal runs for each shift, and the shifts are marked
            // approve_flag 1 only if every call reported success.
            StringBuilder strSql = null;
            Result result = new Result();
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();

            foreach (pos_t_deal_nowParam item in param)
            {
                pos_t_deal_nowParam model = item;
                if (model == null || model.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // A missing start_time is passed to ChkDealNo as an empty string, and a present
                // one as yyyy-MM-dd HH:mm:ss text.
                string start_time = model.start_time.HasValue ? Convert.ToDateTime(model.start_time).ToString("yyyy-MM-dd HH:mm:ss") : "";

                // ChkDealNo returns -1 for an unknown deal number, 1 when the number exists for
                // this branch and currency but with another operator or start time, and 2 when
                // both also match.
                int chochkey = ChkDealNo(model.deal_no, model.branch_no, model.coin_no, model.oper_id, start_time);
                if (chochkey > 0)
                {
                    if (chochkey == 1)
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复,需要修改当班号";
                        errorEr = ErrorCode.Sheet_Repeat1;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复,需要修改当班号：" + model.deal_no);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = "当班号重复，请勿重复上传";
                        errorEr = ErrorCode.Sheet_Repeat2;
                        result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        Log.WriteDebug(typeof(BizAndroidShouYing), "当班号重复，请勿重复当班号：" + model.deal_no);
                    }
                    // A single repeat rejects the whole list, including valid shifts, and sErrCode
                    // tells the client whether to renumber (code 1) or stop resending (code 2).
                    return result;
                }

                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_deal_now(");
                strSql.Append("deal_no,branch_no,coin_no,jh,work_group,oper_id,start_time,end_time,coin_amt,coin_rate,approve_flag,up_flag)");
                strSql.Append(" values (");
                strSql.Append("@deal_no,@branch_no,@coin_no,@jh,@work_group,@oper_id,@start_time,@end_time,@coin_amt,@coin_rate,@approve_flag,@up_flag)");
                // Values travel as typed parameters here; start_time and end_time are sent as
                // DateTime values.
                parameters = new SqlParameter[]{
					new SqlParameter("@deal_no", SqlDbType.VarChar,16),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3),
					new SqlParameter("@jh", SqlDbType.VarChar,6),
					new SqlParameter("@work_group", SqlDbType.VarChar,1),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@start_time", SqlDbType.DateTime),
					new SqlParameter("@end_time", SqlDbType.DateTime),
					new SqlParameter("@coin_amt", SqlDbType.Decimal,9),
					new SqlParameter("@coin_rate", SqlDbType.Decimal,9),
					new SqlParameter("@approve_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@up_flag", SqlDbType.VarChar,1)};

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
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            }

            // An empty list reaches this point and returns Deal_No_Exist without any database
            // call.
            if (!(sqllist.Count > 0))
            {
                result.errMsg = "当班信息未上传，请上传当班信息";
                errorEr = ErrorCode.Deal_No_Exist;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return result;
            }

            // ExecuteSqlTran's return must be positive for the procedure step to start; otherwise
            // the result carries Deal_No_Add_False.
            int line = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (line > 0)
            {
                bool isSuccess = true;
                foreach (pos_t_deal_nowParam item in param)
                {
                    pos_t_deal_nowParam model = item;
                    try
                    {
                        parameters = new SqlParameter[]
                                    {
                                        new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                                        new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                                    };
                        parameters[0].Value = model.deal_no;
                        parameters[1].Value = model.branch_no;
                        // RunProc is evaluated before the &&, so every shift's procedure runs even
                        // after one has failed; isSuccess ends true only if all returned true.
                        // Results true, false, true leave isSuccess false with all three
                        // procedures run.
                        isSuccess =MILELOR.DBUtility.DbHelperSQL.RunProc("pr_pos_deal",parameters) && isSuccess;
                        Log.WriteDebug(typeof(BizAndroidShouYing), "交班：exec pr_pos_deal '" + model.deal_no + "','" + model.branch_no + "' ");
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizAndroidShouYing), ex);
                        // An exception from pr_pos_deal is logged and rethrown, ending the call
                        // without a Result; the inserts have already run by then.
                        throw;
                    }
                }
                if (isSuccess)
                {
                    List<string> sqllist2 = new List<string>();
                    foreach (pos_t_deal_nowParam item in param)
                    {
                        pos_t_deal_nowParam model = item;
                        strSql = new StringBuilder();
                        // Each shift is keyed by deal_no and branch_no only, with quotes doubled
                        // through SqlText.
                        strSql.Append("update pos_t_deal_now set approve_flag='1' where deal_no='" + SqlText(model.deal_no) + "' and branch_no='" + SqlText(model.branch_no) + "' ");
                        sqllist2.Add(strSql.ToString());
                    }
                    // sqllist2 is never empty here because param was non-empty, so the else branch
                    // below is not reached in practice.
                    if (sqllist2.Count > 0)
                    {
                        Log.WriteDebug(typeof(BizAndroidShouYing), "处理交班=" + JsonHelp.ToString(sqllist2));
                        string returnstr = string.Empty;
                        if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist2, ref returnstr) > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = "失败:" + returnstr;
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
                    // When any pr_pos_deal call failed, no shift is marked approved and the result
                    // carries Deal_No_Exist.
                    result.errMsg = "当班信息添加错误";
                    errorEr = ErrorCode.Deal_No_Exist;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
            }
            else
            {
                result.errMsg = "当班信息添加错误";
                errorEr = ErrorCode.Deal_No_Add_False;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }
        /// <summary>
        /// 08 已处理
        /// </summary>
        /// <param name="deal_no"></param>
        /// <param name="branch_no"></param>
        /// <param name="coin_no"></param>
        /// <returns></returns>
        private int ChkDealNo(string deal_no, string branch_no, string coin_no, string oper_id, string start_time)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(*) from pos_t_deal_now where deal_no=@deal_no and branch_no=@branch_no and coin_no=@coin_no ");
            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@deal_no", SqlDbType.VarChar,16),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3)};
            parameters[0].Value = deal_no;
            parameters[1].Value = branch_no;
            parameters[2].Value = coin_no;
            int count = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql), parameters));
            if (count > 0)
            {
                strSql = new StringBuilder();
                // The second query uses the same three keys with values quoted through SqlText and
                // reads every matching row.
                strSql.AppendFormat(" select oper_id,start_time from pos_t_deal_now where deal_no='{0}'  ", SqlText(deal_no));
                strSql.AppendFormat(" and branch_no='{0}' and coin_no='{1}'  ", SqlText(branch_no), SqlText(coin_no));
                DataTable dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    string start_time1;
                    string oper_id1;
                    foreach (DataRow dr in dt.Rows)
                    {
                        start_time1 = UtilityHandler.ToStringEx(dr["start_time"]);
                        oper_id1 = UtilityHandler.ToStringEx(dr["oper_id"]);
                        Log.WriteDebug(typeof(BizAndroidShouYing), start_time1 + " * " + start_time + " ; " + oper_id1 + " * " + oper_id);
                        // Both times are parsed and reformatted to yyyy-MM-dd HH:mm:ss, so a
                        // stored value and client text that name the same second compare equal
                        // even if ToStringEx renders them differently. A blank value is left as it
                        // is, and text DateTime.Parse cannot read makes it throw.
                        start_time1 = string.IsNullOrWhiteSpace(start_time1) ? start_time1 : DateTime.Parse(start_time1).ToString("yyyy-MM-dd HH:mm:ss");
                        start_time = string.IsNullOrWhiteSpace(start_time) ? start_time : DateTime.Parse(start_time).ToString("yyyy-MM-dd HH:mm:ss");
                        Log.WriteDebug(typeof(BizAndroidShouYing), start_time1 + " ; " + start_time);
                        if (start_time == start_time1 && oper_id1 == oper_id)
                        {
                            return 2;
                        }
                    }
                }
                return 1;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// 14 手机盘点录入
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result PdAdd(List<pdUpdata> models)
        {
            // Queues one pda_t_upload_info insert per counted line across all uploads and runs
            // them together through ExecuteSqlTranByUp; an invalid master or unknown item stops
            // the call before anything is written.
            Result result = new Result();
            StringBuilder strSql = null;
            result.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            string editFlag;
            DateTime dateTime = DateTime.Now;
            // editFlag is the call's start time as yyyyMMddHHmmss and goes into enter_batch for
            // every row, so all rows of one call share that value.
            editFlag = dateTime.ToString("yyyyMMddHHmmss");
            foreach (pdUpdata item in models)
            {
                // A missing master or a softid other than -8 rejects the whole list.
                if (item.master == null || item.master.softid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pd_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                foreach (pd_detail pdInfo in item.detail)
                {
                    MILELOR.Mobile.Model.bi_t_item_infoResult item_t_infoResult = new BizGoods().GetInfo(pdInfo.item_id);
                    if (item_t_infoResult == null || item_t_infoResult.item_subno == null)
                    {
                        result.errMsg = "前台盘点单号[" + item.master.sheet_no + "] 与其关联的商品ID:" + pdInfo.item_id + " 不存在!";
                        return result;
                    }

                    strSql = new StringBuilder();
                    strSql.Append("insert into pda_t_upload_info(");
                    strSql.Append("[guid],[Sys_ver],[item_no],[enter_batch],[item_batch],[item_qty],[oper_date],branch_no)");
                    strSql.Append(" values (");
                    // guid comes from newid(), Sys_ver is fixed text zy, and item_batch is always
                    // null.
                    strSql.Append("newid(),'zy',@item_id,@enter_batch,null,@item_qty,@oper_date,@branch_no)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@item_id", SqlDbType.VarChar,30),
					new SqlParameter("@enter_batch", SqlDbType.VarChar,50),
					new SqlParameter("@item_qty", SqlDbType.Decimal,14),
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
                    // The stored item code is the resolved item_subno, not the item_id the client
                    // sent; the quantity is real_qty, and the date and branch come from the
                    // master.
                    parameters[0].Value = item_t_infoResult.item_subno;
                    parameters[1].Value = editFlag;
                    parameters[2].Value = pdInfo.real_qty;
                    parameters[3].Value = item.master.oper_date;
                    parameters[4].Value = item.master.branch_no;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pda_t_upload_info表]新增 参数：item_id " + parameters[0].Value + " ；SQL语句：" + strSql.ToString());
                }
            }
            // An empty list counts as success with no database call.
            if (sqllist != null && sqllist.Count > 0)
            {
                // The value from ExecuteSqlTranByUp is converted with ToIntEx, and only a positive
                // number counts as success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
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
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }
        /// <summary>
        /// 15 手机盘点确认
        /// </summary>
        /// <param name="branchNo">传sheetNo</param>
        /// <param name="sheetNo">传branch_no</param>
        /// <returns></returns>
        public SaveReturnResult ApprovePD(string branchNo, string sheetNo)
        {
            // Approves a stock in/out sheet. It checks that the sheet exists, is not yet approved
            // and has a detail line with in_qty above 0, then runs three updates in one
            // ExecuteSqlTran call. branchNo is written to cm_branch and sheetNo selects the sheet.
            SaveReturnResult result = new SaveReturnResult();
            result.boolReturn = false;
            result.errmessage = "单据审核失败！";
            Log.WriteDebug(string.Format("审核盘点单录入 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            try
            {
                // The three checks run in order and each returns its own message, so an already
                // approved sheet is never recalculated.
                if (!(MILELOR.DBUtility.DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format(" sheet_no='{0}'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return result;
                }
                if (!(MILELOR.DBUtility.DbHelperSQL.GetCount("ic_t_inout_store_master", string.Format("sheet_no='{0}' and IsNull(approve_flag,'') != '1'", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return result;
                }
                if (!(MILELOR.DBUtility.DbHelperSQL.GetCount("ic_t_inout_store_detail", string.Format(" sheet_no='{0}' And IsNull(in_qty,0)> 0 ", SqlText(sheetNo))) > 0))
                {
                    result.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return result;
                }

                StringBuilder strSql_AmtDetail = new StringBuilder();
                // Detail amounts are reset to valid_price times in_qty when they differ by more
                // than 0.05. With valid_price 2.50 and in_qty 3, a sub_amount of 7.40 becomes 7.50
                // while 7.47 is kept.
                strSql_AmtDetail.AppendFormat("update b SET b.sub_amount=b.valid_price*b.in_qty FROM ic_t_inout_store_master a,ic_t_inout_store_detail b WHERE a.sheet_no=b.sheet_no and abs(b.sub_amount- b.valid_price*b.in_qty) > 0.05 AND isnull(a.approve_flag,'')<> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));

                string str_strSql_AmtDetail = strSql_AmtDetail.ToString();

                StringBuilder strSql_AmtMaster = new StringBuilder();
                // inout_amount and total_amount on the master are both set to the sum of the
                // detail amounts; this runs after the detail update so the sums include its
                // corrections.
                strSql_AmtMaster.AppendFormat("update a SET a.inout_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no=a.sheet_no),a.total_amount=(SELECT sum(b.sub_amount) FROM ic_t_inout_store_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_inout_store_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no ='{0}' ", SqlText(sheetNo));

                string str_strSql_AmtMaster = strSql_AmtMaster.ToString();

                // Approval comes last because the two updates above only touch sheets whose
                // approve_flag is not 1; approving first would leave them with nothing to update.
                string strSql = string.Format("update ic_t_inout_store_master set approve_flag = '1',approve_date=getdate(),cm_branch='{0}' where sheet_no='{1}' and IsNull(approve_flag,'')!= '1'", SqlText(branchNo), SqlText(sheetNo));

                List<string> sqllist = new List<string> { str_strSql_AmtDetail, str_strSql_AmtMaster, strSql };

                if ((MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTran(sqllist) > 0 ? true : false))
                {
                    result.boolReturn = true;
                    result.errmessage = "审核成功!";
                }
                else
                {
                    result.errmessage = "审核失败!";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidShouYing), ex);
                // Any exception's message becomes the returned errmessage, and boolReturn stays
                // false.
                result.errmessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 16 前台批量上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // Uploads wholesale order sheets: each master goes to pos_t_saleorder_master and its
            // lines to pos_t_sale_dj, all as parameterized commands run together through
            // ExecuteSqlTranByUp at the end. A flow number already present is skipped, and an
            // invalid master, unknown item or total mismatch stops the call before anything is
            // written.
            SaveReturnResult result = new SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal sub_valid_money;
            foreach (posUpdata item in models)
            {
                if (item.master == null || item.master.softid != -8)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.flow_no);
                // An order whose flow_no already exists is skipped without a message, so resending
                // a batch writes only the new orders.
                if (MILELOR.DBUtility.DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlText(item.master.flow_no) + "'") > 0)
                {
                    continue;
                }

                // The running line total restarts at 0 for each order.
                sub_valid_money = 0;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
                parameters = new SqlParameter[]{
					new SqlParameter("@flow_no", SqlDbType.VarChar,16),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh", SqlDbType.VarChar,2),
					new SqlParameter("@work_group", SqlDbType.VarChar,1),
					new SqlParameter("@cust_name", SqlDbType.VarChar,60),
					new SqlParameter("@coin_no", SqlDbType.VarChar,3),
					new SqlParameter("@coin_rate", SqlDbType.Decimal,9),
					new SqlParameter("@order_amount", SqlDbType.Decimal,9),
					new SqlParameter("@cust_addr", SqlDbType.VarChar,100),
					new SqlParameter("@cust_tel", SqlDbType.VarChar,30),
					new SqlParameter("@order_total", SqlDbType.Decimal,9),						
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@ydsh_date", SqlDbType.DateTime),
					new SqlParameter("@ydsh_branch", SqlDbType.VarChar,6),
					new SqlParameter("@out_date", SqlDbType.DateTime),
					new SqlParameter("@out_man", SqlDbType.VarChar,10),
					new SqlParameter("@other1", SqlDbType.VarChar,250),
                    new SqlParameter("@cm_branch",SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2),
					new SqlParameter("@card_no", SqlDbType.VarChar,30)};

                parameters[0].Value = item.master.flow_no;
                parameters[1].Value = item.master.branch_no;
                parameters[2].Value = item.master.jh;
                parameters[3].Value = item.master.work_group;
                parameters[4].Value = item.master.cust_name;
                parameters[5].Value = item.master.coin_no;
                parameters[6].Value = item.master.coin_rate;
                parameters[7].Value = item.master.order_amount;
                parameters[8].Value = item.master.cust_addr;
                parameters[9].Value = item.master.cust_tel;
                parameters[10].Value = item.master.order_total;
                parameters[11].Value = item.master.oper_id;
                parameters[12].Value = item.master.oper_date;
                parameters[13].Value = item.master.ydsh_date;
                parameters[14].Value = item.master.ydsh_branch;
                parameters[15].Value = item.master.out_date;
                parameters[16].Value = item.master.out_man;
                parameters[17].Value = item.master.other1;
                parameters[18].Value = item.master.cm_branch;
                // pay_way is translated by BizQianTaiShangChuan.GetPayWay before it is stored.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(item.master.pay_way);
                parameters[20].Value = item.master.card_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (pos_t_sale_dj model in item.detail)
                {
                    #region AddpersonSaledj
                    MILELOR.Mobile.Model.bi_t_item_infoResult item_t_infoResult = new BizGoods().GetInfo(model.item_no);
                    // This lookup requires item_no on the result, whereas the other uploads
                    // require item_subno.
                    if (item_t_infoResult == null || item_t_infoResult.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + item.master.flow_no + "] 与其关联的商品ID:" + model.item_no + " 不存在!";
                        return result;
                    }
                    // A missing or non-positive cost_price is replaced by the item's price from
                    // GetInfo before the line is written.
                    if (model.cost_price == null || (model.cost_price != null && model.cost_price <= 0))
                        model.cost_price = item_t_infoResult.price;
                    // sub_valid_money sums the lines' sale_money for the total check below.
                    sub_valid_money += UtilityHandler.ToDecimalEx(model.sale_money);
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[]{
					new SqlParameter("@flow_id", SqlDbType.Decimal,5),
					new SqlParameter("@flow_no", SqlDbType.VarChar,16),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@source_price", SqlDbType.Decimal,9),
					new SqlParameter("@sale_price", SqlDbType.Decimal,9),
					new SqlParameter("@sale_qnty", SqlDbType.Decimal,9),
					new SqlParameter("@sale_money", SqlDbType.Decimal,9),
					new SqlParameter("@sell_way", SqlDbType.VarChar,1),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@counter_no", SqlDbType.VarChar,10),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@other1", SqlDbType.VarChar,50),
					new SqlParameter("@item_subno", SqlDbType.VarChar,25),
					new SqlParameter("@special_type", SqlDbType.VarChar,1),
					new SqlParameter("@jh", SqlDbType.VarChar,2),
					new SqlParameter("@work_group", SqlDbType.VarChar,1),
					new SqlParameter("@cost_price", SqlDbType.Decimal,9)};

                    parameters[0].Value = model.flow_id;
                    parameters[1].Value = model.flow_no;
                    parameters[2].Value = model.branch_no;
                    parameters[3].Value = model.item_no;
                    parameters[4].Value = model.source_price;
                    parameters[5].Value = model.sale_price;
                    parameters[6].Value = model.sale_qnty;
                    parameters[7].Value = model.sale_money;
                    parameters[8].Value = model.sell_way;
                    parameters[9].Value = model.oper_id;
                    parameters[10].Value = model.sale_man;
                    parameters[11].Value = model.counter_no;
                    parameters[12].Value = model.oper_date;
                    parameters[13].Value = model.other1;
                    parameters[14].Value = model.item_subno;
                    parameters[15].Value = model.special_type;
                    parameters[16].Value = model.jh;
                    parameters[17].Value = model.work_group;
                    parameters[18].Value = model.cost_price;
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAndroidShouYing), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                    #endregion

                }
                // The line total must equal order_total exactly: lines of 10.00 and 5.50 pass only
                // against 15.50. A mismatch returns with both amounts in errmessage and nothing
                // written, even for earlier orders in the list.
                if (sub_valid_money != item.master.order_total)
                {
                    result.errmessage = "上传单号[" + item.master.flow_no + "] 金额不相等 " + sub_valid_money + "," + item.master.order_total;
                    result.boolReturn = false;
                    return result;
                }
            }
            // All queued orders of the list are written together, and success depends only on a
            // positive converted return value.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
            {
                result.errmessage = "上传成功！";
                result.boolReturn = true;
            }
            else
            {
                result.errmessage = "上传失败！";
            }
            return result;
        }

        /// <summary>
        /// 17 获取前台最大销售单号
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result SelectPosMaxFlow(jhParam param)
        {
            // Returns the flow_no of the pos_t_saleflow row with the newest oper_date for a branch
            // prefix and machine number jh, so the value comes from the latest sale, not from the
            // highest number.
            Result result = new Result();
            DataTable mMaxDataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string aaaa = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT top 1 flow_no  FROM pos_t_saleflow  ");
            strSql.Append(" WHERE  branch_no like @branch_no + '%'");
            strSql.Append(" and jh=@jh");         //2018-2-10增加机号条件，解决与PC不同机号最大单号相同问题
            strSql.Append(" order by oper_date desc");
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@branch_no", SqlDbType.VarChar),
                    new SqlParameter("@jh", SqlDbType.VarChar)};
            // A null branch_no or jh is sent as an empty string rather than as a database null.
            parameters[0].Value = (object)param.branch_no ?? string.Empty;
            parameters[1].Value = (object)param.jh ?? string.Empty;
            Log.WriteDebug(typeof(BizAndroidShouYing), "前台销售最大单号 参数sql： " + strSql.ToString());
            // oResult is the raw value from GetSingle, passed to the caller as is; bResult is true
            // even when no row matched.
            result.oResult = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 18 操作日志
        /// </summary>
        /// <param name="up"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result AddOperatorLog(List<pos_t_operator_logParam> param)
        {
            // Stores operator actions in pos_t_operator_log as parameterized inserts run together
            // through ExecuteSqlTran. One invalid entry rejects the whole list before anything is
            // written, and an empty list returns Log_Op_Add_False.
            StringBuilder strSql = null;
            Result rsults = new Result();
            rsults.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (pos_t_operator_logParam item in param)
            {
                pos_t_operator_logParam model = item;
                if (model == null || model.softid != -8)
                {
                    rsults.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rsults;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_operator_log(");
                strSql.Append("casher_no,oper_date,power_man,oper_type,dj_no,jh,oper_text,other1,other2,other3,branch_no)");
                strSql.Append(" values (");
                strSql.Append("@casher_no,@oper_date,@power_man,@oper_type,@dj_no,@jh,@oper_text,@other1,@other2,@other3,@branch_no)");
                parameters = new SqlParameter[]{
					new SqlParameter("@casher_no", SqlDbType.VarChar,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@power_man", SqlDbType.VarChar,4),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@dj_no", SqlDbType.VarChar,16),
					new SqlParameter("@jh", SqlDbType.VarChar,6),
					new SqlParameter("@oper_text", SqlDbType.VarChar,250),
					new SqlParameter("@other1", SqlDbType.VarChar,250),
					new SqlParameter("@other2", SqlDbType.VarChar,250),
					new SqlParameter("@other3", SqlDbType.VarChar,250),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};

                parameters[0].Value = model.casher_no;
                parameters[1].Value = model.oper_date;
                parameters[2].Value = model.power_man;
                parameters[3].Value = model.oper_type;
                parameters[4].Value = model.dj_no;
                parameters[5].Value = model.jh;
                parameters[6].Value = model.oper_text;
                parameters[7].Value = model.other1;
                parameters[8].Value = model.other2;
                parameters[9].Value = model.other3;
                parameters[10].Value = model.branch_no;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            if (!(sqllist.Count > 0))
            {
                rsults.errMsg = "操作日志未上传";
                errorEr = ErrorCode.Log_Op_Add_False;
                rsults.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return rsults;
            }

            // Only a positive return from ExecuteSqlTran counts as success; otherwise the same
            // Log_Op_Add_False code is returned.
            int intReturn = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (intReturn > 0)
            {
                rsults.bResult = true;
                rsults.errMsg = "成功";
            }
            else
            {
                rsults.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.Log_Op_Add_False;
                rsults.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return rsults;
        }
        /// <summary>
        /// 31 系统操作日志
        /// </summary>
        /// <param name="up"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result AddSysOperatorLog(List<sys_t_operator_logParam> param)
        {
            // Same pattern for sys_t_operator_log: one invalid entry rejects the list, an empty
            // list returns Log_Op_Add_False, and all inserts run in one ExecuteSqlTran call.
            StringBuilder strSql = null;
            Result rsults = new Result();
            rsults.bResult = false;
            SqlParameter[] parameters = null;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            foreach (sys_t_operator_logParam item in param)
            {
                sys_t_operator_logParam model = item;
                if (model == null || model.softid != -8)
                {
                    rsults.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rsults;
                }
                strSql = new StringBuilder();
                strSql.Append("insert into sys_t_operator_log(oper_id,computer_name,[description],memo,branch_no,oper_date,module_name) ");
                strSql.Append("values(@oper_id,@computer_name,@description,@memo,@branch_no,@oper_date,@module_name) ");
                // description is sent as a Text parameter without a size, unlike the sized VarChar
                // fields around it.
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@computer_name", SqlDbType.VarChar,20),
					new SqlParameter("@description", SqlDbType.Text),
					new SqlParameter("@memo", SqlDbType.VarChar,60),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@oper_date", SqlDbType.DateTime),
                    new SqlParameter("@module_name",SqlDbType.VarChar,20)
				};
                parameters[0].Value = model.oper_id;
                parameters[1].Value = model.computer_name;
                parameters[2].Value = model.description;
                parameters[3].Value = model.memo;
                parameters[4].Value = model.branch_no;
                parameters[5].Value = model.oper_date;
                parameters[6].Value = model.module_name;
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            }
            if (!(sqllist.Count > 0))
            {
                rsults.errMsg = "操作日志未上传";
                errorEr = ErrorCode.Log_Op_Add_False;
                rsults.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return rsults;
            }
            int line = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (line > 0)
            {
                rsults.bResult = true;
                rsults.errMsg = "成功";
            }
            else
            {
                rsults.errMsg = "操作日志上传失败";
                errorEr = ErrorCode.Log_Op_Add_False;
                rsults.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return rsults;
        }

        /// <summary>
        /// 前台挂单销售上传
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleAdd(QianTaiGuaDanSaleParam up)
        {
            // Stores one held sale in pos_t_saleflow_gj. ChkSheetNo runs against that table, and a
            // duplicate returns its code at once; otherwise every detail line is inserted in one
            // ExecuteSqlTranUnCommit call. detail must have at least one line, because its first
            // element supplies the flow number and date.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetno = string.Empty;
            List<string> sqllist = new List<string>();
            CommandInfo model = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            #region 校验
            if (up == null || up.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            int detailCount = up.detail.Count;
            sheetno = up.detail[0].flow_no;
            // A missing oper_date on the first line is passed to ChkSheetNo as an empty string
            // instead of a formatted time.
            int chokeyCount = ChkSheetNo(sheetno, Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_money)), Math.Abs(UtilityHandler.ToDecimalEx(up.detail[0].sale_qnty)), up.detail[0].oper_date.HasValue ? Convert.ToDateTime(up.detail[0].oper_date).ToString("yyyy-MM-dd HH:mm:ss") : "", "pos_t_saleflow_gj", detailCount);
            if (chokeyCount > 0)
            {
                if (chokeyCount == 1)
                {
                    result.bResult = false;
                    result.errMsg = "单据重复,需要修改单号";
                    errorEr = ErrorCode.Sheet_Repeat1;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复,需要修改单号：" + sheetno);
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "单据重复，请勿重复上传";
                    errorEr = ErrorCode.Sheet_Repeat2;
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    Log.WriteDebug(typeof(BizAndroidShouYing), "单据重复，请勿重复上传：" + sheetno);
                }

                // Unlike the batch sale uploads, a duplicate here ends the call, since only one
                // sale is sent.
                return result;
            }
            #endregion
            #region  销售流水单
            string operDate = string.Empty;
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj item in up.detail)
            {
                //正式销售流水单
                MILELOR.Mobile.Model.bi_t_item_infoResult item1 = new BizGoods().GetInfo(item.item_no);
                // An unknown item returns before anything runs, so nothing of the held sale is
                // written.
                if (item1 == null || item1.item_subno == null)
                {
                    result.errMsg = "销售流水明细单号[" + item.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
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
                // The column list ends with spec_sheet; no pub_flag3 is written to the held-sale
                // table.
                strSql.Append("cm_branch,memo4,spec_sheet)");
                strSql.Append("values (");
                // item_no is written as the client sent it, while item_subno comes from the
                // GetInfo result.
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                    item.flow_id,
                    SqlText(sheetno),
                    SqlText(item.branch_no),
                    SqlText(item.item_no),
                    item.source_price,
                    item.sale_price);
                strSql.AppendFormat("{0},{1},{2},",
                   Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)),
                   Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)),
                   item.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                    SqlText(item.sell_way),
                    SqlText(item.oper_id),
                    SqlText(item.sale_man),
                    SqlText(item.counter_no),
                    "0");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                    SqlText(item.other1),
                    SqlText(item1.item_subno),
                    SqlText(string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type),
                    SqlText(item.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                    SqlText(item.work_group),
                    1,
                    SqlText(item.vip_no),
                    0,
                    0,
                    SqlText(item.deal_no),
                    SqlText(item.old_flowno),
                    item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""
                    );
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                    "0",
                    "0",
                    SqlText(item.color_no),
                    SqlText(item.cm_no),
                    "0",
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0);
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(item.branch_no.Substring(0, item.branch_no.Length - 2)),
                    SqlText(UtilityHandler.ToStringEx(item.memo4)),
                    SqlText(item.spec_sheet));
                Log.WriteDebug(typeof(BizAndroidShouYing), "销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                sqllist.Add(strSql.ToString());
            }
            string returnstr = string.Empty;
            if (sqllist.Count > 0)
            {
                // Success needs a positive count from ExecuteSqlTranUnCommit; a failure returns
                // its returnstr in errMsg.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr) > 0)
                {
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + returnstr;
                }
            }
            return result;
            #endregion
        }

        /// <summary>
        /// 前台挂单销售修改
        /// </summary>
        /// <param name="models"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public override Result QianTaiGuaDanSaleUpdate(QianTaiGuaDanSaleParam up)
        {
            // Replaces a held sale. When pos_t_saleflow_gj already has rows for the flow number, a
            // delete is queued ahead of the inserts, so the old lines are removed and the new ones
            // written by the same ExecuteSqlTranUnCommit call. No duplicate check runs, and an
            // unknown item returns before execution, leaving the stored lines as they were.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sheetno = string.Empty;
            List<string> sqllist = new List<string>();
            CommandInfo model = new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            #region  销售流水单
            if (up == null || up.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The flow number comes from the first detail line, so detail must hold at least one
            // element.
            sheetno = up.detail[0].flow_no;
            // GetCount takes a where fragment built as text, so the flow number goes through
            // SqlText first.
            int line = DbHelperSQL.GetCount("pos_t_saleflow_gj", " flow_no='" + SqlText(sheetno) + "'");
            //先清空已有的单据 在新增
            if (line > 0)
            {
                strSql = new StringBuilder();
                strSql.AppendFormat("delete from pos_t_saleflow_gj where flow_no='{0}'", SqlText(sheetno));
                sqllist.Add(strSql.ToString());
            }
            string operDate = string.Empty;
            foreach (MILELOR.Mobile.Model.DBModel.pos_t_saleflow_gj item in up.detail)
            {
                //正式销售流水单
                MILELOR.Mobile.Model.bi_t_item_infoResult item1 = new BizGoods().GetInfo(item.item_no);
                if (item1 == null || item1.item_subno == null)
                {
                    result.errMsg = "销售流水明细单号[" + item.flow_no + "] 与其关联的商品ID:" + item.item_no + " 不存在!";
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
                strSql.AppendFormat("{0},'{1}','{2}','{3}',{4},{5},",
                    item.flow_id,
                    SqlText(sheetno),
                    SqlText(item.branch_no),
                    SqlText(item.item_no),
                    item.source_price,
                    item.sale_price);
                strSql.AppendFormat("{0},{1},{2},",
                   Math.Abs(UtilityHandler.ToDecimalEx(item.sale_qnty)),
                   Math.Abs(UtilityHandler.ToDecimalEx(item.sale_money)),
                   item.cost_price);
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',",
                    SqlText(item.sell_way),
                    SqlText(item.oper_id),
                    SqlText(item.sale_man),
                    SqlText(item.counter_no),
                    "0");
                strSql.AppendFormat("'{0}','{1}','{2}','{3}',",
                    SqlText(item.other1),
                    SqlText(item1.item_subno),
                    SqlText(string.IsNullOrWhiteSpace(item.special_type) ? "00" : item.special_type),
                    SqlText(item.jh));
                strSql.AppendFormat("'{0}',{1},'{2}',{3},{4},'{5}','{6}','{7}',",
                    SqlText(item.work_group),
                    1,
                    SqlText(item.vip_no),
                    0,
                    0,
                    SqlText(item.deal_no),
                    SqlText(item.old_flowno),
                    item.oper_date.HasValue ? Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss") : ""
                    );
                strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',{5},{6},{7},{8},{9},{10},{11},",
                    "0",
                    "0",
                    SqlText(item.color_no),
                    SqlText(item.cm_no),
                    "0",
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0);
                // cm_branch drops the last two characters of branch_no, which must have at least
                // two characters or Substring throws.
                strSql.AppendFormat("'{0}','{1}','{2}')",
                    SqlText(item.branch_no.Substring(0, item.branch_no.Length - 2)),
                    SqlText(UtilityHandler.ToStringEx(item.memo4)),
                    SqlText(item.spec_sheet));
                Log.WriteDebug(typeof(BizAndroidShouYing), "挂单销售流水明细 =" + UtilityHandler.ToStringEx(strSql));
                sqllist.Add(strSql.ToString());
            }
            string returnstr = string.Empty;
            if (sqllist.Count > 0)
            {
                // Success is reported only when the delete and all inserts ran with a positive
                // count; otherwise errMsg carries returnstr.
                if (DbHelperSQL.ExecuteSqlTranUnCommit(sqllist, ref returnstr) > 0)
                {
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "失败:" + returnstr;
                }
            }
            return result;
            #endregion
        }


    }
}
