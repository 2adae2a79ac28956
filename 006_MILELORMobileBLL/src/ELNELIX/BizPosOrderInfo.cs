/*
 * Serves the mobile client's sales and sheet-handling calls. It covers a single-item price lookup
 * through a stored procedure, create/read/update/delete of picking-sheet lock rows, price lists
 * for a customer, supplier or branch, and approval or reverse approval of many sheet kinds with an
 * optional signature image. It also covers a sales summary over today, 3, 7 and 30 days, and
 * updates to a sheet's picking status. Every public entry point except ApproveSheet first checks
 * softid against a fixed value (-5, or -7 in ExecSheetAll) and reports through a Result whose
 * bResult, errMsg, sErrCode and JSON oResult carry the outcome. Most statements are built as text
 * with each value passed through SqlValue; the signature image is written with SqlParameter
 * objects. The errorEr field is written just before it is turned into sErrCode, and qtup is a
 * shared helper used by the older approval paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Holds the error code chosen by the method that ran last. Each method assigns it and at
        /// once copies its integer value into sErrCode, so no value is carried from one call to the
        /// next. Because it is an instance field, two calls running at the same time on one
        /// instance write to the same slot.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal in hand-built
        /// SQL. For example, O'Neil becomes O''Neil. Non-string values go through ToString first.
        /// Null stays null, and AppendFormat renders a null argument as empty text, so a null field
        /// ends up as ''.
        /// </summary>
        private static string SqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Fills sale_prc, spec_type and is_integral on the incoming model from pr_pos_getsepc_2014
        /// and returns the whole model as JSON. It first calls the four-argument form with a
        /// quantity of 1. It falls back to a three-argument form when that call reports an error
        /// text or throws.
        /// </summary>
        public override Result SelectSale(biUpdata model)
        {
            Result res = new Result();
            SqlParameter[] parameters = null;
            res.bResult = false;
            // softid must equal -5 exactly. Any other value returns at once with bResult false and
            // this message, before any database work.
            if (model.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string branchNo = model.branchNo;
            var item = new BizGoods().GetInfo(model.item_id);
            // A missing goods record, or one without item_subno, stops the method here. The record
            // is only used for this check; later steps use model.item_id directly.
            if (item == null || item.item_subno == null)
            {
                res.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return res;
            }

            try
            {
                // The four parameters are branch, item number, sale quantity and member number, in
                // the order the procedure expects. The quantity is fixed at 1 below.
                parameters = new SqlParameter[]{
                  new SqlParameter("@branchJg", SqlDbType.VarChar, 20),
                  new SqlParameter("@item_no", SqlDbType.VarChar, 20),
                  new SqlParameter("@sale_qty", SqlDbType.Decimal, 24),
                  new SqlParameter("@vip_no", SqlDbType.VarChar, 20)
                  };
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                parameters[2].Value = 1;
                parameters[3].Value = model.vipno;
                string strError = string.Empty;
                // Writes the equivalent exec text to the debug log so the call can be replayed by
                // hand. It is not what runs; the parameters above are.
                Log.WriteDebug(typeof(BizPosOrderInfo), "前台取价：exec pr_pos_getsepc_2014 '" + branchNo + "','" + model.item_id + "',1,'" + model.vipno +"'");
                // The helper puts any error text it reports into strError. That text decides below
                // whether the three-argument retry runs.
                DataSet ds11 = DbHelperSQL.RunProcedure("pr_pos_getsepc_2014", parameters, "table1", out strError);
                // Only the table count is checked here, not the row count. If the first table is
                // empty, Rows[0] throws, and control moves to the catch block, which retries with
                // three arguments.
                if (ds11 != null && ds11.Tables != null && ds11.Tables.Count > 0)
                {
                    DataTable tgetSpec = ds11.Tables[0];
                    // Columns are read by position: index 5 is the price, 3 the spec type and 6
                    // the member-points flag. A change in the procedure's column order would
                    // silently shift these values.
                    model.sale_prc = UtilityHandler.ToDecimalEx(tgetSpec.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(tgetSpec.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(tgetSpec.Rows[0][6]);///会员积分标识
                }
                else
                {
                    // Retries only when the first call returned no tables and also reported error
                    // text. With no tables and no error text, the model keeps whatever price
                    // values the caller sent.
                    if (!String.IsNullOrWhiteSpace(strError))
                    {
                        parameters = new SqlParameter[]{
                                                          new SqlParameter("@branchJg", SqlDbType.VarChar, 20),
                                                          new SqlParameter("@item_no", SqlDbType.VarChar, 20),
                                                          new SqlParameter("@vip_no", SqlDbType.VarChar, 20)
                                                          };
                        parameters[0].Value = branchNo;
                        parameters[1].Value = model.item_id;
                        parameters[2].Value = model.vipno;
                        // The three-argument form leaves out the sale quantity. Its call uses the
                        // overload without an error out-parameter.
                        DataSet ds22 = DbHelperSQL.RunProcedure("pr_pos_getsepc_2014", parameters, "table1");
                        string strErrestar = "exec pr_pos_getsepc_2014 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";
                        Log.WriteDebug(typeof(BizPosOrderInfo), strErrestar);
                        // Unlike the first call, this one also requires at least one row, so an
                        // empty result leaves the model unchanged instead of throwing.
                        if (ds22 != null && ds22.Tables != null && ds22.Tables.Count > 0 && ds22.Tables[0].Rows.Count > 0)
                        {
                            DataTable tgetSpec = ds22.Tables[0];
                            model.sale_prc = UtilityHandler.ToDecimalEx(tgetSpec.Rows[0][5]);
                            model.spec_type = UtilityHandler.ToStringEx(tgetSpec.Rows[0][3]);
                            model.is_integral = UtilityHandler.ToStringEx(tgetSpec.Rows[0][6]);///会员积分标识
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Runs the same three-argument retry as the error branch above. Any exception from
                // this call is not caught in this method and reaches the caller.
                parameters = new SqlParameter[]{
                  new SqlParameter("@branchJg", SqlDbType.VarChar, 20),
                  new SqlParameter("@item_no", SqlDbType.VarChar, 20),
                  new SqlParameter("@vip_no", SqlDbType.VarChar, 20)
                  };
                parameters[0].Value = branchNo;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                // If this retry also finds no row, the model's price fields stay as they arrived.
                DataSet dsErr = DbHelperSQL.RunProcedure("pr_pos_getsepc_2014", parameters, "table1");
                string strErrestar = "exec pr_pos_getsepc_2014 '" + branchNo + "','" + model.item_id + "','" + model.vipno + "'";
                Log.WriteDebug(typeof(BizPosOrderInfo), strErrestar);
                if (dsErr != null && dsErr.Tables != null && dsErr.Tables.Count > 0 && dsErr.Tables[0].Rows.Count > 0)
                {
                    DataTable tgetSpec = dsErr.Tables[0];
                    model.sale_prc = UtilityHandler.ToDecimalEx(tgetSpec.Rows[0][5]);
                    model.spec_type = UtilityHandler.ToStringEx(tgetSpec.Rows[0][3]);
                    model.is_integral = UtilityHandler.ToStringEx(tgetSpec.Rows[0][6]);///会员积分标识
                }
            }
            // From here the method reports success whatever happened above. A lookup that found
            // nothing still returns bResult true, with the caller's own values echoed back in
            // oResult.
            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id);
            res.oResult = JsonHelp.ToString(model);
            res.errMsg = "查询成功！";
            res.bResult = true;
            return res;
        }

        //销售拣货单据锁定
        public override Result SelectOrderLock(PosOrderLockParam param)
        {
            // Reads the lock row for one sheet. The key is softid, sheet_no and branch_no.
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            // A null parameter object and a wrong softid both give the same invalid-enterprise
            // message and bResult false.
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id ");
            strSql.Append(" FROM yd_pos_jh_order_lock ");
            // softid is quoted here as text while the other lock statements compare it as a
            // number. The comparison relies on SQL Server converting the literal.
            strSql.AppendFormat(" WHERE  softid='{0}' and sheet_no='{1}' and branch_no='{2}' ", param.softid, SqlValue(param.sheet_no), SqlValue(param.branch_no));
            Log.WriteDebug(typeof(BizPosOrderInfo), "查询拣货单据锁定 参数sql： " + strSql.ToString());

            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The same model object is overwritten for each row. If several rows matched the
                // key, only the last one read is returned.
                foreach (DataRow item in dt.Rows)
                {
                    model.softid = UtilityHandler.ToIntEx(item["softid"]);
                    model.sheet_no = UtilityHandler.ToStringEx(item["sheet_no"]);
                    model.branch_no = UtilityHandler.ToStringEx(item["branch_no"]);
                    model.oper_id = UtilityHandler.ToStringEx(item["oper_id"]);
                    model.oper_name = UtilityHandler.ToStringEx(item["oper_name"]);
                    model.deal_id = UtilityHandler.ToStringEx(item["deal_id"]);
                    model.deal_name = UtilityHandler.ToStringEx(item["deal_name"]);
                    model.oper_date = UtilityHandler.ToStringEx(item["oper_date"]);
                    model.devices_id = UtilityHandler.ToStringEx(item["devices_id"]);
                }
                res.oResult = JsonHelp.ToString(model);
                res.errMsg = "查询成功！";
            }
            else
            {
                // No matching lock is not a failure: bResult is still set true below. Callers must
                // read sErrCode to tell "no lock" apart from "lock found".
                errorEr = ErrorCode.THE_LOCKNO_NOT_EXISTS;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;

        }

        //销售拣货单据锁定
        public override Result InsertOrderLock(PosOrderLockParam param)
        {
            // Adds one lock row built from every field of the parameter. A null field is stored as
            // an empty string, because SqlValue returns null and the format renders it as ''.
            Result res = new Result();
            res.bResult = false;
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into yd_pos_jh_order_lock(softid,sheet_no,branch_no,oper_id,oper_name,deal_id,deal_name,oper_date,devices_id) ");
            strSql.Append(" values  ");
            // softid is written unquoted as a number. All other columns are quoted text, including
            // oper_date, which SQL Server must convert to its column type.
            strSql.AppendFormat("({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}') ", param.softid, SqlValue(param.sheet_no), SqlValue(param.branch_no),
                SqlValue(param.oper_id), SqlValue(param.oper_name), SqlValue(param.deal_id), SqlValue(param.deal_name), SqlValue(param.oper_date), SqlValue(param.devices_id));
            List<string> sqllist = new List<string>();
            sqllist.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizPosOrderInfo), "新增拣货单据锁定 参数sql： " + strSql.ToString());
            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();

            // The single statement runs through the helper's transactional path. A positive return
            // is treated as success.
            int ss = DbHelperSQL.ExecuteSqlTran(sqllist);
            // Success and failure both end with bResult true. The outcome is carried only in
            // sErrCode: Success, or SUBMIT_FAIL when the helper returns zero or less.
            if (ss > 0)
            {
                errorEr = ErrorCode.Success;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.SUBMIT_FAIL;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;
        }

        //销售拣货单据锁定
        public override Result UpdateOrderLock(PosOrderLockParam param)
        {
            // Overwrites the operator, handler, date and device columns of an existing lock. The
            // row is found by softid, sheet_no and branch_no, which this method never changes.
            Result res = new Result();
            res.bResult = false;
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            // Every listed column is rewritten. A field left null in the parameter clears the
            // stored value to an empty string instead of keeping it.
            strSql.AppendFormat("update yd_pos_jh_order_lock set  oper_id='{0}',oper_name='{1}',deal_id='{2}',", SqlValue(param.oper_id), SqlValue(param.oper_name), SqlValue(param.deal_id));
            strSql.AppendFormat(" deal_name='{0}',oper_date='{1}',devices_id='{2}' ", SqlValue(param.deal_name), SqlValue(param.oper_date), SqlValue(param.devices_id));
            strSql.AppendFormat(" where softid={0} and sheet_no='{1}' and branch_no='{2}' ",param.softid, SqlValue(param.sheet_no), SqlValue(param.branch_no));
            List<string> sqllist = new List<string>();
            sqllist.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizPosOrderInfo), "修改拣货单据锁定 参数sql： " + strSql.ToString());
            yd_pos_jh_order_lock model = new yd_pos_jh_order_lock();

            // A return of zero or less, for example when no lock row matches the key, is reported
            // as SUBMIT_FAIL. bResult stays true either way.
            int aa = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (aa > 0)
            {
                errorEr = ErrorCode.Success;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.SUBMIT_FAIL;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;
        }

        //销售拣货单据锁定
        public override Result DeleteOrderLock(PosOrderLockParam param)
        {
            // Removes the lock row for one sheet, using the same three-column key as the select
            // and update.
            Result res = new Result();
            res.bResult = false;
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from yd_pos_jh_order_lock  where  ");
            strSql.AppendFormat("softid={0} and sheet_no='{1}' and branch_no='{2}' ", param.softid, SqlValue(param.sheet_no), SqlValue(param.branch_no));
            List<string> sqllist = new List<string>();
            sqllist.Add(strSql.ToString());
            Log.WriteDebug(typeof(BizPosOrderInfo), "删除拣货单据锁定 参数sql： " + strSql.ToString());

            // As with insert and update, the result of the delete is reported only through
            // sErrCode, while bResult is set true in both cases.
            int ss = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (ss > 0)
            {
                errorEr = ErrorCode.Success;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            else
            {
                errorEr = ErrorCode.SUBMIT_FAIL;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// Returns price rows for one id from one of three tables, chosen by query_type. Optionally
        /// it is limited to a list of item numbers.
        /// </summary>
        public override Result SelectCustPrice(MILELOR.Mobile.Model.biCustUpdataParam param)
        {
            Result res = new Result();
            DataTable dt = new DataTable();
            res.bResult = false;
            if (param == null || param.softid != -5)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string strICList = string.Empty;
            // Builds a SQL IN list from itemList. For example, ["A01","B'2"] becomes
            // ('A01','B''2'). A null or empty list leaves strICList empty, so no item filter is
            // added and every item for the id is returned.
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (string item in param.itemList)
                {
                    strICList = strICList + "'" + SqlValue(item) + "',";
                }
                // TrimEnd drops the comma left after the last item, before the list is wrapped in
                // parentheses.
                strICList = "(" + strICList.TrimEnd(',') + ")";
            }

            string strError = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // "1" reads customer prices, "2" reads supplier item prices, and any other value,
            // including null, reads branch item prices. Each query renames its id column to
            // cust_id and its price column to price, so DataRowToCustPrice can read all three
            // result shapes with the same column names.
            if (param.query_type == "1")
            {
                strSql.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price from bi_t_cust_price ");
                strSql.AppendFormat(" where cust_id='{0}'", SqlValue(param.cust_no));
                if (!String.IsNullOrWhiteSpace(strICList))
                    strSql.AppendFormat(" and  item_no in{0}", strICList);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询客户价格表 参数sql： " + strSql.ToString());
            }
            else if (param.query_type == "2")
            {
                strSql.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price from bi_t_sup_item ");
                strSql.AppendFormat(" where sup_id='{0}'", SqlValue(param.cust_no));
                if (!String.IsNullOrWhiteSpace(strICList))
                    strSql.AppendFormat(" and  item_no in{0}", strICList);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询采购 参数sql： " + strSql.ToString());
            }
            else
            {
                strSql.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price  from bi_t_branch_item ");
                strSql.AppendFormat(" where branch_no='{0}'", SqlValue(param.cust_no));
                if (!String.IsNullOrWhiteSpace(strICList))
                    strSql.AppendFormat(" and  item_no in{0}", strICList);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询连锁配送 参数sql： " + strSql.ToString());
            }
            // The chosen query runs once. Nothing is cached between calls.
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                res.oResult = JsonHelp.ToString(DataRowToCustPrice(dt));
                res.errMsg = "查询成功！";
            }
            else
            {
                // No rows gives the same not-exists code that the lock lookup uses, with bResult
                // still true.
                errorEr = ErrorCode.THE_LOCKNO_NOT_EXISTS;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;

        }
        /// <summary>
        /// Maps each row to a biCustPrice by column name. It depends on the cust_id and price
        /// aliases set in SelectCustPrice; a query without them would fail on the missing column.
        /// </summary>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            List<biCustPrice> list = new List<biCustPrice>();
            biCustPrice model = null;

            foreach (DataRow row in dts.Rows)
            {
                model = new biCustPrice();
                model.cust_no = UtilityHandler.ToStringEx(row["cust_id"]);
                model.item_id = UtilityHandler.ToStringEx(row["item_no"]);
                model.bottom_price = UtilityHandler.ToDecimalEx(row["bottom_price"]);
                model.top_price = UtilityHandler.ToDecimalEx(row["top_price"]);
                model.last_price = UtilityHandler.ToDecimalEx(row["last_price"]);
                model.price = UtilityHandler.ToDecimalEx(row["price"]);
                list.Add(model);
            }
            return list;
        }
        //类型type，单据sheetNo，ls：零售销售，pf:批发销售
        public override Result ApproveSheet(ApproveParam param)
        {
            // Sends "ls" and "pf" sheets to their approval methods. No softid check is made in
            // this entry point.
            Result res = new Result();
            res.bResult = false;
            try
            {
                // The type is lower-cased and trimmed before matching, so " PF " is handled as
                // "pf". Any other code leaves res as created: bResult false and no message. A null
                // param or type throws, and the catch turns that into the database-exception code.
                switch (param.type.ToLower().Trim())
                {
                    case "ls"://零售销售
                        res = ApproveLs(param.sheet_no, param.approve_man, param.oper_id, param.branch_no, param.computer_name, param.appr_text);
                        break;
                    case "pf"://批发销售
                        res = ApprovePf(param.sheet_no, param.approve_man, param.oper_id, param.branch_no, param.computer_name, param.appr_text);
                        break;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosOrderInfo), ex);
                errorEr = ErrorCode.ERROR_DBEXCEPTION;
                res.errMsg = "数据访问层异常";
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            // The logged JSON is the final result, including the one built in the catch block.
            Log.WriteDebug(typeof(BizPosOrderInfo), "单据审核返回：" + JsonHelp.ToString(res));
            return res;
        }

        /// <summary>
        /// Approves a retail picking sheet by one of two routes. The choice depends on whether
        /// pr_sheet_appr_pb exists in the connected database.
        /// </summary>
        public Result ApproveLs(string sheetNo, string approveMan, string oper_id, string branch, string computer_name, string appr_text)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "单据审核失败！";
            SaveReturnResult retmsg = new SaveReturnResult();
            // GetCount against sysobjects tests whether that stored procedure is installed. Zero
            // sends the call to the older BizLianSuoUpload route; any positive count uses
            // qtup.CheckOrderByAll.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
            {
                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                retmsg = new BizLianSuoUpload().ApproveLs(branch, sheetNo, oper_id);
                // On failure the helper's own message goes to approveErr. errMsg keeps the general
                // failure text set at the start.
                if (!retmsg.boolReturn)
                {
                    res.approveErr = retmsg.errmessage;
                    errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return res;
                }
            }
            else
            {
                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                // The new route passes the code "BZ", the ls_t_pick_out_master table and its
                // approve_flag column, with the caller's operator, branch, computer name and note.
                // approveMan is not passed on either route.
                retmsg = qtup.CheckOrderByAll("BZ", sheetNo, "ls_t_pick_out_master", "approve_flag", oper_id, branch, computer_name, "配送拣货单", appr_text);
                if (!retmsg.boolReturn)
                {
                    res.approveErr = retmsg.errmessage;
                    errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return res;
                }
            }
            res.bResult = true;
            res.errMsg = "审核成功！";
            return res;
        }

        /// <summary>
        /// Same two-route approval as ApproveLs, but for wholesale picking sheets.
        /// </summary>
        public Result ApprovePf(string sheetNo, string approveMan, string oper_id, string branch, string computer_name, string appr_text)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "单据审核失败！";
            SaveReturnResult retmsg = new SaveReturnResult();
            // The same stored-procedure probe as in ApproveLs decides between
            // BizPiFaXiaoShouUpload and the shared qtup helper.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
            {
                Log.WriteDebug(typeof(BizPosOrderInfo), "使用当前的审核方式1");
                retmsg = new BizPiFaXiaoShouUpload().ApprovePf(branch, sheetNo, oper_id);
                if (!retmsg.boolReturn)
                {
                    res.approveErr = retmsg.errmessage;
                    errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return res;
                }
            }
            else
            {
                Log.WriteDebug(typeof(BizPosOrderInfo), "使用新的审核方式2");
                // The new route uses the code "SZ" and the pf_t_pick_out_master table, with the
                // same flag column and caller details as the retail case.
                retmsg = qtup.CheckOrderByAll("SZ", sheetNo, "pf_t_pick_out_master", "approve_flag", oper_id, branch, computer_name, "批发拣货单", appr_text);
                if (!retmsg.boolReturn)
                {
                    res.approveErr = retmsg.errmessage;
                    errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    return res;
                }
            }
            res.bResult = true;
            res.errMsg = "审核成功！";
            return res;
        }

        /// <summary>
        /// Builds per-item sales totals from pos_t_daysum_item for four windows that all end today.
        /// It returns them together as qianTaiSel1, qianTaiSel3, qianTaiSel7 and qianTaiSel30.
        /// </summary>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            Result res = new Result();

            res.bResult = false;
            if (param != null && param.softid == -5)
            {
                StringBuilder strSqlSelect = new StringBuilder();
                // The outer query counts the groups made by the inner query, one per branch
                // prefix, sale date and item, and reports that count as page_count. It also sums
                // quantity and amount, and ISNULL turns an empty window into zeros instead of
                // nulls.
                strSqlSelect.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
                strSqlSelect.Append("select ROW_NUMBER() Over(order by a.sale_date,a.item_no) as rowNum,");
                strSqlSelect.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt ");
                // The select text ends with "where". The final statement is therefore always
                // select + date clause + filter text: the date clause supplies the first
                // condition, the filter adds conditions starting with " and", and its GROUP BY
                // closes the subquery. Changing that order breaks the SQL.
                strSqlSelect.Append("FROM pos_t_daysum_item a  where ");

                StringBuilder str = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(param.branch_no))
                {
                    // A branch number longer than two characters must match exactly or be '*'. A
                    // shorter one is compared with the first two characters of branch_no. For
                    // example, "0101" matches only branch 0101; "01" with branch_type "1" matches
                    // any branch starting 01. With any other branch_type, the prefix must be one
                    // of the rows returned by fn_branch_area for that value.
                    if (param.branch_no.Length > 2)
                    {
                        str.AppendFormat(" and  a.branch_no in('{0}','*')", SqlValue(param.branch_no));
                    }
                    else
                    {
                        if (param.branch_type == "1")
                        {
                            str.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlValue(param.branch_no));
                        }
                        else
                        {
                            str.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlValue(param.branch_no));
                        }
                    }
                }
                // sech_key is treated as one whole item number, not a pattern, so only an exact
                // match is counted.
                if (!string.IsNullOrWhiteSpace(param.sech_key))
                {
                    str.AppendFormat(" and a.item_no in('{0}')", SqlValue(param.sech_key));
                }
                // Grouping by the two-character prefix means branches that share a prefix are
                // merged into one group per date and item.
                str.Append(" GROUP by left(a.branch_no,2), a.sale_date, a.item_no )aa");

                QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> qianTaiItem = new MILELOR.Mobile.Model.QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();
                // The caller's beginDate and endDate are overwritten. All four windows end at
                // 23:59:59.900 today, and this first one starts at today's midnight.
                param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
                param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
                StringBuilder strSqlWhere = new StringBuilder();
                //时间
                strSqlWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
                strSqlWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

                DataTable beginData = DbHelperSQL.QueryTable(strSqlSelect.ToString() + strSqlWhere.ToString() + str.ToString());
                // An aggregate query with no GROUP BY at the outer level returns exactly one row
                // when it runs, so beginList[0] is present here.
                if (beginData != null && beginData.Rows != null && beginData.Rows.Count > 0)
                {
                    List<QianTaiPayDailyReportResult> beginList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(beginData);
                    qianTaiItem.qianTaiSel1 = beginList[0];
                }

                //近3天
                param.beginDate = DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
                strSqlWhere = new StringBuilder();
                strSqlWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
                strSqlWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

                // Only the 3-day statement is written to the debug log. The other three differ
                // from it only in the start date.
                Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售汇总-按商品销售汇总3天:" + strSqlSelect.ToString() + strSqlWhere.ToString() + str.ToString());
                DataTable beginDataT = DbHelperSQL.QueryTable(strSqlSelect.ToString() + strSqlWhere.ToString() + str.ToString());
                if (beginDataT != null && beginDataT.Rows != null && beginDataT.Rows.Count > 0)
                {
                    List<QianTaiPayDailyReportResult> beginList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(beginDataT);
                    qianTaiItem.qianTaiSel3 = beginList[0];
                }

                //近7天
                param.beginDate = DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
                strSqlWhere = new StringBuilder();
                //时间
                strSqlWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
                strSqlWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

                DataTable beginDataS = DbHelperSQL.QueryTable(strSqlSelect.ToString() + strSqlWhere.ToString() + str.ToString());
                if (beginDataS != null && beginDataS.Rows != null && beginDataS.Rows.Count > 0)
                {
                    List<QianTaiPayDailyReportResult> beginList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(beginDataS);
                    qianTaiItem.qianTaiSel7 = beginList[0];
                }

                //近30天
                param.beginDate = DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
                strSqlWhere = new StringBuilder();
                //时间
                strSqlWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
                strSqlWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);

                DataTable beginDatal = DbHelperSQL.QueryTable(strSqlSelect.ToString() + strSqlWhere.ToString() + str.ToString());
                if (beginDatal != null && beginDatal.Rows != null && beginDatal.Rows.Count > 0)
                {
                    List<QianTaiPayDailyReportResult> beginList = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(beginDatal);
                    qianTaiItem.qianTaiSel30 = beginList[0];
                }


                // A window whose query returned nothing keeps the default value of its property in
                // the returned object.
                res.oResult = JsonHelp.ToString(qianTaiItem);
                res.errMsg = "成功";
                res.bResult = true;
            }
            else
            {
                // An invalid softid sets only the message. bResult stays false and oResult stays
                // empty.
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;
        }

        /// <summary>
        /// 审核单据-全类型
        /// 类型type 一致
        /// 要货申请    --审核    BN
        /// 退仓申请单  --审核    BT
        /// 退仓单      --审核    TQ
        /// 采购订货    --审核    PO
        /// 批发订货    --审核    SS
        /// 批发销售    --审核    SO
        /// 直配单      --审核    ZP
        /// 配送入库    --审核    MI
        /// 连锁配送出库--审核    MO
        /// 采购入库验收--审核    PI
        /// 采购退货    --审核    RO
        /// 批发退货    --审核    RI
        /// 连锁发货通知--审核    FH
        /// 付款单      --审核    FK
        /// 现金支出单  --审核    KZ
        /// 现金收入单  --审核    SR
        /// 银行转账单  --审核    BK
        /// 采购计划单  --审核    JH
        /// 其他出入库单--审核    OO
        /// 平价调拨单  --审核    IG
        /// 异价调拨单  --审核    IO
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ApproveSheetAll(ApproveParam param)
        {
            // Approves or reverse-approves any supported sheet kind through BizQianTaiShangChuan.
            // A signature image can be stored after a normal approval.
            Result res = new Result();
            res.bResult = false;
            try
            {
                // The softid check sits inside the try, so a null param takes this early return
                // instead of reaching the catch.
                if (param == null || param.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                string order_type = string.Empty;
                string sign_value = string.Empty;

                // Maps the upper-cased, trimmed type code to the master table that holds
                // approve_flag and to the label passed with the check. JH and JT share the
                // plan-sheet table. Several codes share a table: for example, PO, SS, BN and BT
                // all use co_t_order_main.
                switch (param.type.ToUpper().Trim())
                {
                    case "BN":
                        order_type = "co_t_order_main";
                        sign_value = "要货申请";
                        break;
                    case "BT":
                        order_type = "co_t_order_main";
                        sign_value = "退仓申请单";
                        break;
                    case "TQ":
                        order_type = "ic_t_dist_inout_master";
                        sign_value = "退仓单";
                        break;
                    case "PO":
                        order_type = "co_t_order_main";
                        sign_value = "采购订货";
                        break;
                    case "SS":
                        order_type = "co_t_order_main";
                        sign_value = "批发订货";
                        break;
                    case "SO":
                        order_type = "sm_t_salesheet";
                        sign_value = "批发销售";
                        break;
                    case "ZP":
                        order_type = "ic_t_dist_inout_master";
                        sign_value = "直配单";
                        break;
                    case "MI":
                        order_type = "ic_t_dist_inout_master";
                        sign_value = "配送入库";
                        break;
                    case "MO":
                        order_type = "ic_t_dist_inout_master";
                        sign_value = "连锁配送出库";
                        break;
                    case "PI":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "采购入库验收";
                        break;
                    case "RO":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "采购退货";
                        break;
                    case "RI":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "批发退货";
                        break;
                    case "FH":
                        order_type = "tz_t_master";
                        sign_value = "连锁发货通知";
                        break;
                    case "FK":
                        order_type = "rp_t_recpay_neet_master";
                        sign_value = "付款单";
                        break;
                    case "KZ":
                        order_type = "bank_t_cash_master";
                        sign_value = "现金支出单";
                        break;
                    case "SR":
                        order_type = "bank_t_cash_master";
                        sign_value = "现金收入单";
                        break;
                    case "BK":
                        order_type = "bank_t_cash_master";
                        sign_value = "银行转账单";
                        break;
                    case "JH":
                    case "JT":
                        order_type = "cg_t_plan_master";
                        sign_value = "采购计划单";
                        break;
                    case "OO":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "其他出入库单";
                        break;
                    case "IG":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "平价调拨单";
                        break;
                    case "IO":
                        order_type = "ic_t_inout_store_master";
                        sign_value = "异价调拨单";
                        break;
                }
                // An unknown code leaves order_type empty, and the method returns here without
                // touching the database.
                if (string.IsNullOrWhiteSpace(order_type))
                {
                    res.errMsg = "当前 软件版本 不存在该审核处理过程，需要在软件后台处理";
                    return res;
                }
                SaveReturnResult retVal = new SaveReturnResult();

                // approve_style "1" means reverse approval and needs pr_sheet_reappr_pb. Any other
                // value means normal approval and needs pr_sheet_appr_pb. Each route first checks
                // that its procedure exists and returns a version message if it is missing.
                if (param.approve_style == "1")
                {
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_reappr_pb'") <= 0)
                    {
                        res.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该返审核处理过程，需要进行升级之后才可使用";
                        return res;
                    }

                    // A fresh BizQianTaiShangChuan is created here rather than using the qtup
                    // field. The type code is passed upper-cased and trimmed, so "bn " reaches the
                    // helper as "BN".
                    retVal = new BizQianTaiShangChuan().ReCheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no, order_type, "approve_flag", param.approve_man, param.branch_no, param.computer_name, sign_value, param.appr_text);
                    // The helper's error message becomes errMsg directly, with bResult still
                    // false.
                    if (!retVal.boolReturn)
                    {
                        res.errMsg = retVal.errmessage;
                        return res;
                    }
                    res.bResult = true;
                    errorEr = ErrorCode.Success;
                    res.errMsg = "返审核成功";
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                else
                {
                    if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
                    {
                        res.errMsg = "当前连锁专卖(后台管理)软件版本太低，不存在该处理过程，需要进行升级之后才可使用";
                        return res;
                    }

                    retVal = new BizQianTaiShangChuan().CheckOrderByAll(param.type.ToUpper().Trim(), param.sheet_no, order_type, "approve_flag", param.approve_man, param.branch_no, param.computer_name, sign_value, param.appr_text);
                    if (!retVal.boolReturn)
                    {
                        res.errMsg = retVal.errmessage;
                        return res;
                    }

                    // A signature is stored only after the approval has already succeeded.
                    // retVal.message and message2 become the approval level and first-level values
                    // that UpPic uses to name the image.
                    if (param.signature != null && !String.IsNullOrWhiteSpace(param.signature.picture))
                    {
                        // UpPic's result replaces res entirely. bResult then reports whether the
                        // image was saved, even though the approval itself is already done.
                        res = UpPic(param.signature, retVal.message, retVal.message2);
                    }
                    else
                    {
                        res.bResult = true;
                        errorEr = ErrorCode.Success;
                        res.errMsg = "审核成功";
                        res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosOrderInfo), ex);
                errorEr = ErrorCode.ERROR_DBEXCEPTION;
                res.errMsg = "数据访问层异常";
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            Log.WriteDebug(typeof(BizPosOrderInfo), "单据审核返回：" + JsonHelp.ToString(res));
            return res;
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <returns></returns>
        public Result UpPic(MILELOR.Mobile.Model.sys_t_imageResult item, string apprvoe, string approveFirst)
        {
            // Saves one signature image to disk and to sys_t_image. The file name and row are
            // keyed by image_id and a suffix derived from the approval level.
            Result res = new Result();
            try
            {
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片apprvoe:" + apprvoe + ",approveFirst:" + approveFirst);

                // Picks the level suffix. With no first-level value ("0" or blank), level "1"
                // becomes "A", and another numeric level goes through GetIntToString. With a
                // first-level value, level "1" takes the numeric first level plus one, for example
                // "2" gives "3" before GetIntToString, or GetLetterString for a non-numeric one.
                // Other levels again go through GetIntToString.
                if (approveFirst == "0" || String.IsNullOrWhiteSpace(approveFirst))
                {
                    if (apprvoe == "1")//一级审核,用1表示,显示成字母A;如是 2 3 等继续显示2 3 
                    {
                        apprvoe = "A";
                    }
                    else
                    {
                        if (UtilityHandler.IsNumberString(apprvoe))
                        {
                            apprvoe = UtilityHandler.GetIntToString(apprvoe);
                        }
                    }
                }
                else
                {
                    if (apprvoe == "1")//一级审核,用1表示,显示成字母A;如是 2 3 等继续显示2 3 
                    {
                        if (UtilityHandler.IsNumberString(approveFirst))
                        {
                            apprvoe = UtilityHandler.GetIntToString(UtilityHandler.ToStringEx(UtilityHandler.ToIntEx(approveFirst) + 1));
                        }
                        else
                        {
                            apprvoe = UtilityHandler.GetLetterString(approveFirst);
                        }
                    }
                    else
                    {
                        if (UtilityHandler.IsNumberString(apprvoe))
                        {
                            apprvoe = UtilityHandler.GetIntToString(apprvoe);
                        }
                    }
                }
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片apprvoe2:" + apprvoe);
                List<MILELOR.DBUtility.CommandInfo> commandInfo = new List<DBUtility.CommandInfo>();

                byte[] bytes = new Byte[] { };
                string access_id = string.Empty;//签名ACCESS_ID
                // The client's Base64 arrives with '+' encoded as %2B, so that is reversed first.
                // Text that is still not valid Base64 throws, and the catch reports a signature
                // failure.
                string test = item.picture.Replace("%2B", "+");
                bytes = Convert.FromBase64String(test);
                // Images go under Temp//pic// below the application base folder. The folder is
                // created on first use.
                string UP_DIR = @"Temp//pic//";
                string rootDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(rootDir + UP_DIR))
                {
                    System.IO.Directory.CreateDirectory(rootDir + UP_DIR);
                }
                // The file name is image_id, an underscore, the level suffix and ".png". For
                // example, image_id S001 at level A gives S001_A.png.
                item.pic_name = item.image_id + "_" + apprvoe + ".png";
                string path = rootDir + UP_DIR + item.pic_name;
                string picDir = System.IO.Path.GetFullPath(rootDir + UP_DIR);
                // The full path must stay inside the picture folder, compared without regard to
                // case. A name that resolves elsewhere, for example through '..' segments in
                // image_id, is refused before anything is written.
                if (!System.IO.Path.GetFullPath(path).StartsWith(picDir, StringComparison.OrdinalIgnoreCase))
                {
                    res.bResult = false;
                    res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_NET);
                    res.errMsg = "上传成功！电子签章失败，图片名称不合法";
                    return res;
                }
                // An existing file with the same name is deleted and then rewritten, so
                // re-approving at the same level replaces the earlier image.
                if (System.IO.File.Exists(path))
                {
                    FileHandler.FileDel(path);
                }
                System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                System.IO.FileStream fs = new System.IO.FileStream(path,
                                                          System.IO.FileMode.Create,
                                                          System.IO.FileAccess.ReadWrite);
                ms.WriteTo(fs);
                ms.Close();
                fs.Close();
                // The MD5 of the file as written is stored as pic_md5, next to the bytes and the
                // local path.
                access_id = FileHandler.GetFileMD5(path);
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select count(1) from sys_t_image");
                // A row counts as existing only if pic_name, model_id and image_id all match. A
                // different level suffix gives a different pic_name and so a new row.
                strSql.AppendFormat(" where pic_name='{0}' and model_id='{1}' and image_id='{2}' ", SqlValue(item.pic_name), SqlValue(item.model_id), SqlValue(item.image_id));
                Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql:" + strSql.ToString());
                if (DbHelperSQL.Exists(strSql.ToString()))
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_t_image set ");
                    strSql.Append("picture=@picture,other=@other, ");
                    strSql.Append("pic_md5=@pic_md5,local_date=@local_date ");
                    strSql.Append(" where model_id=@model_id and image_id=@image_id and pic_name=@pic_name ");
                    // Update branch: replaces the image bytes, path, MD5 and time on the matching
                    // row. The other column holds the local file path.
                    SqlParameter[] parameters = {
						        new SqlParameter("@picture", SqlDbType.Image),
						        new SqlParameter("@other", SqlDbType.VarChar,255),
						        new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                        new SqlParameter("@local_date", SqlDbType.DateTime),
                        new SqlParameter("@model_id", SqlDbType.VarChar,2),
                        new SqlParameter("@image_id", SqlDbType.VarChar,50),
                        new SqlParameter("@pic_name", SqlDbType.VarChar,60)};
                    parameters[0].Value = bytes;
                    parameters[1].Value = path;
                    parameters[2].Value = access_id;
                    parameters[3].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    parameters[4].Value = item.model_id;
                    parameters[5].Value = item.image_id;
                    parameters[6].Value = item.pic_name;
                    commandInfo.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql2:" + strSql.ToString());
                }
                else
                {

                    strSql = new StringBuilder();
                    // Insert branch: the new row gets flow_id equal to the highest flow_id for
                    // this model and image plus one. For example, existing values 1 and 2 give 3.
                    strSql.Append("select  max(flow_id)  from sys_t_image");
                    strSql.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlValue(item.model_id), SqlValue(item.image_id));
                    Log.WriteDebug(typeof(BizGoodsUpload), "获取图片strSql1:" + strSql.ToString());
                    int LastFlow_id = UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(strSql.ToString())) + 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_t_image(");
                    strSql.Append("model_id,image_id,picture,other,flow_id,pic_name,pic_md5,local_change,local_date)");
                    strSql.Append(" values (");
                    strSql.Append("@model_id,@image_id,@picture,@other,@flow_id,@pic_name,@pic_md5,@local_change,@local_date)");
                    SqlParameter[] parameters = { 
                            new SqlParameter("@model_id", SqlDbType.VarChar,2),
                            new SqlParameter("@image_id", SqlDbType.VarChar,50),
                            new SqlParameter("@picture", SqlDbType.Image),
                            new SqlParameter("@other", SqlDbType.VarChar,255),
                            new SqlParameter("@flow_id", SqlDbType.Decimal,9),
                            new SqlParameter("@pic_name", SqlDbType.VarChar,60),
                            new SqlParameter("@pic_md5", SqlDbType.VarChar,50),
                            new SqlParameter("@local_change", SqlDbType.Decimal,13),
                            new SqlParameter("@local_date", SqlDbType.DateTime)};
                    parameters[0].Value = item.model_id;
                    parameters[1].Value = item.image_id;
                    parameters[2].Value = bytes;
                    parameters[3].Value = path;
                    parameters[4].Value = LastFlow_id;
                    parameters[5].Value = item.pic_name;
                    parameters[6].Value = access_id;
                    // local_change is always set to 1 on insert. The update branch does not touch
                    // it.
                    parameters[7].Value = 1;
                    parameters[8].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    commandInfo.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizGoodsUpload), "上传图片strSql3:" + strSql.ToString());
                }


                if (commandInfo.Count > 0)
                {
                    // Both branches add exactly one command, which the helper runs as one batch. A
                    // result above zero is success; otherwise the message says the approval went
                    // through but the signature did not.
                    int L = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(commandInfo));
                    if (L > 0)
                    {
                        res.errMsg = "上传成功！";
                        res.bResult = true;
                    }
                    else
                    {
                        res.bResult = false;
                        res.errMsg = "上传成功！电子签章失败!";
                    }
                }
                else
                {
                    res.bResult = true;
                    res.errMsg = "上传成功！！";
                }
            }
            catch (Exception ex)//这里是上传图片失败后的操作
            {
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_NET);
                res.errMsg = "上传成功！电子签章失败，" + ex.Message;
            }
            return res;
        }

        /// <summary>
        /// sys_t_image 图片取得值
        /// </summary>
        /// <param name="param">model_id： 如果模块编号+StoreCode,单据编号 只是查当前一个</param>
        /// <returns></returns>
        public override Result SelSignature(ApproveParam param)
        {
            // Returns every stored signature image for one sheet, with pictures as Base64.
            Result res = new Result();
            try
            {
                if (param == null || param.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select picture,flow_id,pic_name from sys_t_image");
                // The request's type is used as model_id and sheet_no as image_id. All rows for
                // that pair are returned, one per approval level stored by UpPic.
                strSql.AppendFormat(" where  model_id='{0}' and image_id='{1}' ", SqlValue(param.type), SqlValue(param.sheet_no));
                Log.WriteDebug(typeof(BizGoodsUpload), "查询图片strSql:" + strSql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<MILELOR.Mobile.Model.sys_t_imageResult> resPic = DataRowToPic(dt);
                    res.oResult = JsonHelp.ToString(resPic);
                    res.errMsg = "查询成功！";
                }
                else
                {
                    // No images is reported with the not-exists code while bResult is still true.
                    errorEr = ErrorCode.THE_LOCKNO_NOT_EXISTS;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }
                res.bResult = true;
            }
            catch (Exception ex)
            {
                // Query or conversion errors outside DataRowToPic set bResult false with ERROR_NET
                // and the exception text.
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_NET);
                res.errMsg = "查询 电子签章失败，" + ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Builds one result per row. The image bytes become Base64, and a DBNull picture leaves
        /// picture unset.
        /// </summary>
        public List<sys_t_imageResult> DataRowToPic(DataTable dts)
        {
            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            sys_t_imageResult model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new sys_t_imageResult();
                model.flow_id = UtilityHandler.ToStringEx(row["flow_id"]);
                model.pic_name = UtilityHandler.ToStringEx(row["pic_name"]);
                // A picture that cannot be cast to bytes is logged, and the row is still added
                // without its picture, so one bad image does not fail the whole list.
                try
                {
                    if (!row["picture"].Equals(null) && !object.Equals(row["picture"], DBNull.Value))
                    {
                        model.picture = Convert.ToBase64String((byte[])row["picture"]);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizPosOrderInfo), ex);
                    Log.WriteLog(typeof(BizPosOrderInfo), "查询图片:" + ex.Message);
                }
                list.Add(model);
            }
            return list;
        }


        public override Result PickSheet(PickParam param)
        {
            // Sends "mo" and "zp" sheets to the matching pick-status update.
            Result res = new Result();
            res.bResult = false;
            try
            {
                if (param == null || param.softid != -5)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // Matching is on the lower-cased, trimmed type. Any other code leaves res with
                // bResult false and no message.
                switch (param.type.ToLower().Trim())
                {
                    case "mo"://连锁配送出库拣货
                        res = PickLs(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                    case "zp"://直配出库拣货
                        res = PickZP(param.sheet_no, param.deal_man, param.oper_id, param.startpick_flag);
                        break;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosOrderInfo), ex);
                errorEr = ErrorCode.ERROR_DBEXCEPTION;
                res.errMsg = "数据访问层异常";
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            // Logs the final result, including one built by the catch block, under the same text
            // used by the approval methods.
            Log.WriteDebug(typeof(BizPosOrderInfo), "单据审核返回：" + JsonHelp.ToString(res));
            return res;
        }

        /// <summary>
        /// 单据拣货状态修改
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="dealMan"></param>
        /// <param name="operId"></param>
        /// <param name="startpickFlag"></param>
        /// <returns></returns>
        public Result PickLs(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            // Sets the picking status of a distribution sheet, and optionally its handler and
            // operator.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "单据练货失败！";
            // The sheet must exist in ic_t_dist_inout_master. Otherwise the method returns a
            // not-found message without updating.
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
            {
                res.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return res;
            }
            List<string> sqllist = new List<string>();
            StringBuilder sb = new StringBuilder();

            // startpick_flag is always written, and a null value stores ''. deal_man and oper_id
            // are added only when non-blank, so blank inputs keep the stored values.
            sb.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlValue(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                sb.AppendFormat(" ,deal_man = '{0}'  ", SqlValue(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                sb.AppendFormat(" ,oper_id = '{0}'   ", SqlValue(operId));
            sb.AppendFormat("  where sheet_no='{0}' ", SqlValue(sheetNo));
            Log.WriteDebug(typeof(BizQianTaiShangChuan), "练货修改:" + UtilityHandler.ToStringEx(sb));
            sqllist.Add(sb.ToString());
            string strError = string.Empty;
            // Success is judged only by strError being empty. An update that matches no row but
            // reports no error is still reported as done.
            int result = DbHelperSQL.ExecuteSqlTran(sqllist, out strError);
            if (!string.IsNullOrWhiteSpace(strError))
            {
                res.errMsg = strError;
                errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return res;
            }
            res.bResult = true;
            res.errMsg = "完成！";
            return res;
        }

        /// <summary>
        /// 单据条件对待发货审核锁定单据状态修改
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="dealMan"></param>
        /// <param name="operId"></param>
        /// <param name="startpickFlag"></param>
        /// <returns></returns>
        public Result PickZP(string sheetNo, string dealMan, string operId, string startpickFlag)
        {
            // Runs the same existence check and the same update against ic_t_dist_inout_master as
            // PickLs. The two differ only in which type code reaches them.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "单据练货失败！";
            if (DbHelperSQL.GetCount("ic_t_dist_inout_master", string.Format(" sheet_no='{0}'", SqlValue(sheetNo))) <= 0)
            {
                res.errMsg = "要拣货的单据[" + sheetNo + "]不存在!";
                return res;
            }
            List<string> sqllist = new List<string>();
            StringBuilder sb = new StringBuilder();

            // Same rule as PickLs: the flag is always set, and the handler and operator change
            // only when given.
            sb.AppendFormat("update ic_t_dist_inout_master set startpick_flag = '{0}'   ", SqlValue(startpickFlag));
            if (!string.IsNullOrWhiteSpace(dealMan))
                sb.AppendFormat(" ,deal_man = '{0}'  ", SqlValue(dealMan));
            if (!string.IsNullOrWhiteSpace(operId))
                sb.AppendFormat(" ,oper_id = '{0}'   ", SqlValue(operId));
            sb.AppendFormat("  where sheet_no='{0}' ", SqlValue(sheetNo));
            Log.WriteDebug(typeof(BizQianTaiShangChuan), "练货修改:" + UtilityHandler.ToStringEx(sb));
            sqllist.Add(sb.ToString());
            string strError = string.Empty;
            int result = DbHelperSQL.ExecuteSqlTran(sqllist, out strError);
            // Any error text from the helper is returned as errMsg with UPLOAD_SHEET_APPROVE_FAIL.
            if (!string.IsNullOrWhiteSpace(strError))
            {
                res.errMsg = strError;
                errorEr = ErrorCode.UPLOAD_SHEET_APPROVE_FAIL;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                return res;
            }
            res.bResult = true;
            res.errMsg = "完成！";
            return res;
        }

        /// <summary>
        /// 审核单据-全类型中租空
        /// 类型type 一致
        ///--审核 要货申请    BN
        /// --审核 待发货审核  ZP
        /// --审核 配送入库    MI
        /// --审核 连锁配送出库MO
        /// --审核 连锁发货通知FH
        /// --审核 退仓申请单  BT
        /// --审核 退仓单      TQ
        /// --审核 采购计划单  JH
        /// --审核 采购订货    PO
        /// --审核 采购入库验收PI
        /// --审核 采购退货    RO
        /// --审核 采购退货计划JA
        /// --审核 DM期制作单  DZ
        /// --审核 购销特价补差单GP
        /// --审核 低价商品处理单LP
        /// --审核 批发订货    SS
        /// --审核 批发销售    SO
        /// --审核 批发退货    RI
        /// --审核 商品盘点单  PC
        /// --审核 商品品态调整单TI
        /// --审核 其他出入库单OO
        /// --审核 商品品态异价调拨单IG
        /// --审核 商品异价调拨要货单IO
        /// --审核 商品价格调整PM
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecSheetAll(ApproveParam param)
        {
            // Checks that a sheet of a known kind can be approved by handing it to the ZY variant
            // of this class. That variant's result is returned unchanged.
            Result res = new Result();
            res.bResult = false;
            try
            {
                // This entry point accepts only softid -7, while the other methods in this class
                // require -5.
                if (param == null || param.softid != -7)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                string order_type = string.Empty;
                string order_type_child = string.Empty;
                string or_char = String.Empty;
                string trace_type = string.Empty;
                string sign_value = string.Empty;

                // Maps the type code to its master and detail tables, a label, an optional trace
                // table, and or_char, a short sheet-code string. The call at the end passes only
                // or_char, the sheet number and order_type.
                switch (param.type.ToUpper().Trim())
                {
                    //要货申请
                    case "BN":
                        order_type = "co_t_order_main";
                        order_type_child = "co_t_order_child";
                        sign_value = "要货申请";
                        or_char = "N";
                        break;
                    //待发货审核
                    case "ZP":
                        order_type = "ic_t_dist_inout_master";
                        order_type_child = "ic_t_dist_inout_detail";
                        sign_value = "直配单";
                        or_char = "ZP";
                        break;

                    //配送入库
                    case "MI":
                        order_type = "ic_t_dist_inout_master";
                        order_type_child = "ic_t_dist_inout_detail";
                        sign_value = "配送入库";
                        or_char = "MI";
                        break;

                    //连锁配送出库
                    case "MO":
                        order_type = "ic_t_dist_inout_master";
                        order_type_child = "ic_t_dist_inout_detail";
                        sign_value = "连锁配送出库";
                        or_char = "MO";
                        break;

                    //连锁发货通知
                    case "FH":
                        order_type = "tz_t_master";
                        order_type_child = "tz_t_detail";
                        sign_value = "连锁发货通知";
                        or_char = "FH";
                        break;

                    //退仓申请单
                    case "BT":
                        order_type = "co_t_order_main";
                        order_type_child = "co_t_order_child";
                        sign_value = "退仓申请单";
                        or_char = string.Empty;
                        break;

                    //退仓单
                    case "TQ":
                        order_type = "ic_t_dist_inout_master";
                        order_type_child = "ic_t_dist_inout_detail";
                        sign_value = "退仓单";
                        or_char = "TQ";
                        break;

                    //采购计划单  --采购计划、月采购计划表
                    case "JH":
                    case "JT":
                        order_type = "cg_t_plan_master";
                        order_type_child = "cg_t_plan_detail";
                        sign_value = "采购计划单";
                        // JH and JT pass the upper-cased type itself as or_char, so "jt" gives
                        // "JT".
                        or_char = param.type.ToUpper();
                        break;

                    //采购订货
                    case "PO":
                        order_type = "co_t_order_main";
                        order_type_child = "co_t_order_child";
                        sign_value = "采购订货";
                        or_char = "P";
                        break;

                    //采购入库验收
                    case "PI":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        sign_value = "采购入库验收";
                        or_char = "A";
                        break;

                    //采购退货
                    case "RO":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        sign_value = "采购退货";
                        or_char = "F";
                        break;

                    //采购退货计划 --连锁企业管理软件（商品退库）
                    case "JA":
                        order_type = "th_t_plan_master";
                        order_type_child = "th_t_plan_detail";
                        sign_value = "采购退货计划单";
                        or_char = "";
                        break;

                    //DM期制作单   --连锁企业管理软件（DM期制作）
                    case "DZ":
                        order_type = "pm_t_dmspec_master";
                        order_type_child = "pm_t_dmspec_detail";
                        sign_value = "DM期制作单";
                        or_char = "";
                        break;

                    //购销特价补差单
                    case "GP":
                        order_type = "ic_t_supspec_master";
                        order_type_child = "ic_t_supspec_detail";
                        trace_type = "pm_t_sheet_branch";
                        sign_value = "购销特价补差单";
                        or_char = "";
                        break;

                    //低价商品处理单
                    case "LP":
                        order_type = "ic_t_supspec_master";
                        order_type_child = "ic_t_supspec_detail";
                        trace_type = "pm_t_sheet_branch";
                        sign_value = "购销特价补差单";
                        or_char = "";
                        break;

                    //批发订货
                    case "SS":
                        order_type = "co_t_order_main";
                        order_type_child = "co_t_order_child";
                        trace_type = "sys_t_print_job";
                        sign_value = "批发订货";
                        or_char = "S";
                        break;

                    //批发销售
                    case "SO":
                        order_type = "sm_t_salesheet";
                        order_type_child = "sm_t_salesheet_detail";
                        trace_type = "sys_t_print_job";
                        sign_value = "批发销售";
                        // SO sets no or_char, so it keeps its initial empty value.
                        break;

                    //批发退货
                    case "RI":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        trace_type = "sys_t_print_job";
                        sign_value = "批发退货";
                        or_char = "D";
                        break;

                    //商品盘点单
                    case "PC":
                        order_type = "ic_t_check_init";
                        order_type_child = "ic_t_check_finish";
                        sign_value = "快速盘点单";
                        or_char = string.Empty;
                        break;

                    //商品品态调整单
                    case "TI":
                        order_type = "pm_t_flow_main";
                        order_type_child = "pm_t_price_flow_detial";
                        sign_value = "商品品态调整单";
                        or_char = string.Empty;
                        break;

                    //其他出入库单
                    case "OO":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        sign_value = "其他出入库单";
                        or_char = string.Empty;
                        break;
                    //平价调拨单
                    case "IG":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        sign_value = "平价调拨单";
                        or_char = "G2";
                        break;
                    case "IO":
                        order_type = "ic_t_inout_store_master";
                        order_type_child = "ic_t_inout_store_detail";
                        sign_value = "异价调拨单";
                        or_char = "G";
                        break;
                    case "PM":
                        order_type = "pm_t_flow_main";
                        order_type_child = "pm_t_price_flow_detial";
                        trace_type = "pm_t_sheet_branch";
                        sign_value = "综合调价单";
                        or_char = string.Empty;
                        break;
                }
                // An unmapped code returns the unsupported-type message without a database call.
                if (string.IsNullOrWhiteSpace(order_type))
                {
                    res.errMsg = "当前 软件版本 不存在该审核处理过程，需要在软件后台处理";
                    return res;
                }

                res = new MILELOR.Mobile.BLL.ZY.BizPosOrderInfo().ChkApproveSheetNo(or_char,param.sheet_no, order_type);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosOrderInfo), ex);
                errorEr = ErrorCode.ERROR_DBEXCEPTION;
                res.errMsg = "数据访问层异常";
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                // Unlike the other dispatch methods, this one writes the result to the debug log
                // only when an exception occurred.
                Log.WriteDebug(typeof(BizPosOrderInfo), "单据审核返回：" + JsonHelp.ToString(res));
            }
            return res;
        }

        /// <summary>
        /// Shared helper created with each instance. ApproveLs and ApprovePf use it for the
        /// new-style approval route; ApproveSheetAll creates its own instance instead.
        /// </summary>
        BizQianTaiShangChuan qtup = new BizQianTaiShangChuan();

    }
}
