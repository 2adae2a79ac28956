/*
 * Stores and reads front-counter orders, their detail lines, sale flow records and return lookups
 * in SQL Server. Each method that takes a request object rejects it unless its softid equals a
 * fixed value (-8, or -4 in ExecSaleRetflow), and it does so before any database call. PosAdd
 * builds parameterized inserts for every order and its lines and runs them as one command list
 * only after all of them pass the checks. The query methods build SQL by appending optional
 * filters as quoted literals passed through SqlSafe, map the rows to model lists and serialize
 * them to JSON in Result.oResult. SelectPosMaster lists only orders that UpPosMaster has not yet
 * flagged '2' or '3'.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    ///前台订货
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote lets the value sit inside a '...' literal without ending
            // it, so O'Brien becomes O''Brien. A null passes through as null, and AppendFormat or
            // string.Format then renders it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 上传前台订货信息

        /// <summary>
        /// 上传前台订货信息
        /// </summary>
        /// <param name="models">前台订货信息</param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // PosAdd collects every insert in cmdList and executes nothing until the loop has
            // checked all orders. Each early return below therefore discards the whole batch,
            // including orders that were already queued, so a single bad order means nothing from
            // the call is written.
            SaveReturnResult result = new SaveReturnResult();
            StringBuilder strSql = null;
            // boolReturn stays false on every failure path. Only a positive result from the batch
            // execution at the end sets it to true.
            result.boolReturn = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // dTotal holds the running sum of sale_money over one order's lines. It is reset for
            // each order and compared with that order's order_total after its lines are queued.
            decimal dTotal = 0;
            bi_t_item_infoResult infoResult;
            foreach (posUpdata post in models)
            {
                // The softid check runs on each order's own master, so a bad order late in the
                // list aborts the whole call. With an empty models list nothing is checked and an
                // empty command list goes straight to execution.
                if (post.master == null || post.master.softid != -8)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + post.master.softid + ",单号：" + post.master.flow_no);
                // An order whose flow_no already exists in pos_t_saleorder_master is skipped
                // without error, together with all its lines, so re-sending a batch inserts only
                // the new orders. The check only sees rows already in the table, so two orders in
                // one call that share a flow_no are both queued.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlSafe(post.master.flow_no) + "'") > 0)
                {
                    continue; //已存在
                }
                dTotal = 0;
                // A new StringBuilder and a new parameter array are built for every command. Each
                // CommandInfo keeps its own array, so reusing one array would make every queued
                // insert carry the last order's values.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                // update_time comes from the server's getdate() rather than from the client, so it
                // records when the insert ran.
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
                // The order of this array fixes the index that each value is assigned to below.
                // Adding or moving a parameter means shifting those indexes to match.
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
					new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,2),
                    new SqlParameter("@card_no", SqlDbType.VarChar,30)
                                        };
                parameters[0].Value = post.master.flow_no;
                parameters[1].Value = post.master.branch_no;
                parameters[2].Value = post.master.jh;
                parameters[3].Value = post.master.work_group;
                parameters[4].Value = post.master.cust_name;
                parameters[5].Value = post.master.coin_no;
                parameters[6].Value = post.master.coin_rate;
                parameters[7].Value = post.master.order_amount;
                parameters[8].Value = post.master.cust_addr;
                parameters[9].Value = post.master.cust_tel;
                parameters[10].Value = post.master.order_total;
                parameters[11].Value = post.master.oper_id;
                parameters[12].Value = post.master.oper_date;
                parameters[13].Value = post.master.ydsh_date;
                parameters[14].Value = post.master.ydsh_branch;
                parameters[15].Value = post.master.out_date;
                parameters[16].Value = post.master.out_man;
                parameters[17].Value = post.master.other1;
                parameters[18].Value = post.master.cm_branch;
                //解析支付方式
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(post.master.pay_way);
                parameters[20].Value = post.master.card_no;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                // The log labels parameter 0 as sheet_no, although it holds flow_no.
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                // Each detail line is checked and queued under its order. An order with no lines
                // leaves dTotal at 0, so it passes the total check only if its order_total is also
                // 0.
                foreach (pos_t_sale_dj pd in post.detail)
                {
                    // Every line's item_no must resolve through BizGoods.GetInfo. A missing item
                    // ends the whole upload with an error that names the order and the item.
                    infoResult = new BizGoods().GetInfo(pd.item_no);
                    if (infoResult == null || infoResult.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + post.master.flow_no + "] 与其关联的商品ID:" + pd.item_no + " 不存在!";
                        return result;
                    }
                    // A missing or non-positive cost_price is replaced by the item's price before
                    // the insert is built. For example, a cost_price of 0 with an item price of
                    // 12.5 stores 12.5.
                    if (pd.cost_price == null || pd.cost_price <= 0) pd.cost_price = infoResult.price;

                    // The sum uses sale_money as converted by ToDecimalEx. For example, lines of
                    // 10.00 and 5.50 give dTotal = 15.50.
                    dTotal += (decimal)UtilityHandler.ToDecimalEx(pd.sale_money);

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
                            new SqlParameter("@cost_price", SqlDbType.Decimal,9)
                                            };
                    // The line's flow_no, branch_no and other keys are taken from the detail
                    // object itself, not copied from the master. The caller has to keep them
                    // consistent with the order header.
                    parameters[0].Value = pd.flow_id;
                    parameters[1].Value = pd.flow_no;
                    parameters[2].Value = pd.branch_no;
                    parameters[3].Value = pd.item_no;
                    parameters[4].Value = pd.source_price;
                    parameters[5].Value = pd.sale_price;
                    parameters[6].Value = pd.sale_qnty;
                    parameters[7].Value = pd.sale_money;
                    parameters[8].Value = pd.sell_way;
                    parameters[9].Value = pd.oper_id;
                    parameters[10].Value = pd.sale_man;
                    parameters[11].Value = pd.counter_no;
                    parameters[12].Value = pd.oper_date;
                    parameters[13].Value = pd.other1;
                    parameters[14].Value = pd.item_subno;
                    parameters[15].Value = pd.special_type;
                    parameters[16].Value = pd.jh;
                    parameters[17].Value = pd.work_group;
                    // This is the possibly replaced cost_price from above, not necessarily the
                    // uploaded one.
                    parameters[18].Value = pd.cost_price;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                }
                // This is an exact decimal comparison with no tolerance. A total of 15.50 equals
                // an order_total of 15.5, because decimal equality ignores trailing zeros, but
                // 15.49 fails and aborts the whole upload, including orders queued before this
                // one.
                if (dTotal != post.master.order_total)
                {
                    result.errmessage = "上传单号[" + post.master.flow_no + "] 金额不相等 " + dTotal + "," + post.master.order_total;
                    result.boolReturn = false;
                    return result;
                }
            }
            // The batch runs only once every order has passed. Success requires the helper's
            // return value to convert to a positive integer; any other value reports "上传失败".
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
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

        #endregion


        #region 前台订货查询
        /// <summary>
        /// This lists order headers whose order_flag is null or '0'. Orders that UpPosMaster has
        /// set to '2' or '3' therefore no longer appear here.
        /// </summary>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            strSql.Append(" FROM pos_t_saleorder_master  T1 WHERE ISNULL(T1.order_flag,'0')='0' ");
            // Each filter is applied only when its value is non-blank. The branch filter is a
            // prefix match, so "01" also matches branch "0101".
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.deal_man));
            }
            // sup_no filters on cust_name, and sup_tel filters on cust_tel. Both are substring
            // matches.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and T1.cust_name like '%{0}%'", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and T1.cust_tel like '%{0}%'", SqlSafe(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.flow_no='{0}'", SqlSafe(param.sheetNo));
            }
            // The bounds are inclusive. endDate is applied only when beginDate is also given; an
            // endDate on its own is ignored. SQL Server converts both values from their text.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询主表 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // When no rows match, oResult is left unset but bResult is still true, so an empty
            // result counts as success.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosModel(dt));
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Maps each header row by column name. Every column read here must be in the SELECT of
        /// SelectPosMaster, because DataRow throws on an unknown column. softid is always set to -8
        /// on the model.
        /// </summary>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            List<pos_t_saleorder_master> list = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_saleorder_master();
                model.softid = -8;
                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // The date is parsed from the text ToStringEx returns. When that text is empty,
                // oper_date stays unset instead of making DateTime.Parse throw. The other date
                // columns below follow the same rule.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                model.jh = UtilityHandler.ToStringEx(dr["jh"]);
                model.work_group = UtilityHandler.ToStringEx(dr["work_group"]);
                model.cust_name = UtilityHandler.ToStringEx(dr["cust_name"]);
                model.coin_no = UtilityHandler.ToStringEx(dr["coin_no"]);
                model.coin_rate = UtilityHandler.ToDecimalEx(dr["coin_rate"]);
                model.order_amount = UtilityHandler.ToDecimalEx(dr["order_amount"]);
                model.cust_addr = UtilityHandler.ToStringEx(dr["cust_addr"]);
                model.cust_tel = UtilityHandler.ToStringEx(dr["cust_tel"]);
                model.order_total = UtilityHandler.ToDecimalEx(dr["order_total"]);
                if (dr["ydsh_date"] != null && UtilityHandler.ToStringEx(dr["ydsh_date"]) != "")
                {
                    model.ydsh_date = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["ydsh_date"]));
                }
                model.ydsh_branch = UtilityHandler.ToStringEx(dr["ydsh_branch"]);
                if (dr["out_date"] != null && UtilityHandler.ToStringEx(dr["out_date"]) != "")
                {
                    model.out_date = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["out_date"]));
                }
                model.out_man = UtilityHandler.ToStringEx(dr["out_man"]);
                model.order_flag = UtilityHandler.ToStringEx(dr["order_flag"]);
                if (dr["fini_date"] != null && UtilityHandler.ToStringEx(dr["fini_date"]) != "")
                {
                    model.fini_date = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["fini_date"]));
                }
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                model.pay_way = UtilityHandler.ToStringEx(dr["pay_way"]);
                model.card_no = UtilityHandler.ToStringEx(dr["card_no"]);
                if (dr["update_time"] != null && UtilityHandler.ToStringEx(dr["update_time"]) != "")
                {
                    model.update_time = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["update_time"]));
                }
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 前台订货查询明细
        /// <summary>
        /// Returns the lines of the single order named by sheetNo, which is always applied. The
        /// comma join with view_item_info, matched in WHERE, acts as an inner join, so a line whose
        /// item is missing from that view is left out.
        /// </summary>
        public override Result SelectPosSale(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询明细 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosSaleModel(dt));
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Maps each line row by column name, so every column read here must appear in the SELECT
        /// of SelectPosSale. cost_price is not selected, so it stays unset on these models.
        /// </summary>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(DataTable dts)
        {
            List<pos_t_sale_dj> list = new List<pos_t_sale_dj>();
            pos_t_sale_dj model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_sale_dj();
                model.flow_id = UtilityHandler.ToDecimalEx(dr["flow_id"]);
                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = (DateTime?)DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                model.jh = UtilityHandler.ToStringEx(dr["jh"]);
                model.work_group = UtilityHandler.ToStringEx(dr["work_group"]);
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                model.source_price = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.sale_price = UtilityHandler.ToDecimalEx(dr["sale_price"]);
                model.sale_qnty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                model.sale_money = UtilityHandler.ToDecimalEx(dr["sale_money"]);
                model.sell_way = UtilityHandler.ToStringEx(dr["sell_way"]);
                model.sale_man = UtilityHandler.ToStringEx(dr["sale_man"]);
                model.counter_no = UtilityHandler.ToStringEx(dr["counter_no"]);
                model.item_subno = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.special_type = UtilityHandler.ToStringEx(dr["special_type"]);
                model.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(dr["item_size"]);
                // The model's unit_no is filled from the view's item_unit_no column.
                model.unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 前台订货确认
        /// <summary>
        /// A type of "2" marks the order finished: order_flag becomes '2' and fini_date is stamped.
        /// Any other type, including null, sets order_flag to '3'. Either way the order drops out
        /// of SelectPosMaster.
        /// </summary>
        public override Result UpPosMaster(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update pos_t_saleorder_master set ");
            if (param.type == "2")
            {
                strSql.Append(" fini_date =getdate(), order_flag='2' ");
            }
            else
                strSql.Append(" order_flag='3' ");
            // The current flag is not checked, so the update can run again on an order that is
            // already flagged. An unknown sheet_no updates no rows and returns "失败".
            strSql.AppendFormat(" WHERE flow_no='{0}'", SqlSafe(param.sheet_no));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + strSql.ToString());

            int res = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (res > 0)
            {
                result.errMsg = "成功";
                result.bResult = true;
            }
            else
            {
                result.errMsg = "失败";
            }
            return result;
        }
        #endregion
        #region 前台销售查询
        /// <summary>
        /// Lists sale flow lines together with their item details and, through the left join, the
        /// branch stock target's storage, which stays null when no stock row matches. In the
        /// approve_flag clause, '0'='0' always holds, so that clause removes no rows.
        /// </summary>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.deal_man));
            }
            // In this query sup_tel filters on vip_no, not on a phone column.
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlSafe(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
            }
            // As in SelectPosMaster, endDate is applied only together with beginDate.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // Unlike SelectPosMaster, an empty result also sets errMsg to "无数据". bResult is true
            // in both branches.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pos_t_saleflowResult> list = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
                result.oResult = JsonHelp.ToString(list);

                result.bResult = true;
            }
            else
            { result.bResult = true; result.errMsg = "无数据"; }
            return result;
        }
        #endregion

        #region 退货前台销售查询
        /// <summary>
        /// 退货前台销售查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {

            // The checks run in order. If any return already exists for the flow_no, the method
            // stops with code 7001; if no sale exists, it stops with 7002. Only otherwise does it
            // gather the sale's lines, its payment rows and its third-party payment rows into one
            // QianTaiRetSaleResult.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", SqlSafe(param.sheetNo));
            // ToStringEx turns the builder into the SQL text. The count from GetSingle is then
            // converted with ToIntEx.
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) > 0)
            {
                result.errMsg = "已退货";
                // Both early exits set bResult to true, so callers must read sErrCode to tell
                // "already returned" or "not found" apart from a normal result.
                result.sErrCode = UtilityHandler.ToStringEx(7001);
                result.bResult = true;
                return result;
            }
            strSql = new StringBuilder();
            strSql.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SqlSafe(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) <= 0)
            {
                result.errMsg = "未查询到该订单";
                result.sErrCode = UtilityHandler.ToStringEx(7002);
                result.bResult = true;
                return result;
            }
            strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name  ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no");
            // The people join adds oper_name. As a left join, a sale whose oper_id has no person
            // row is still returned, with oper_name null.
            strSql.Append("  left join bi_t_people_info d on   d.oper_id=a.oper_id , view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlSafe(param.sup_tel));
            }
            // flow_no is always filtered by sheetNo here. deal_man and the date range are not
            // applied in this query.
            strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());

            dt = DbHelperSQL.QueryTable(strSql.ToString());
            QianTaiRetSaleResult reults = new QianTaiRetSaleResult();
            // Each part of the result is filled only when its query returns rows. A part with no
            // rows stays unset in the serialized JSON.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                reults.detail = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
            }
            StringBuilder strSqlPay = new StringBuilder();
            strSqlPay.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
            strSqlPay.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
            strSqlPay.Append(" from pos_t_payflow");
            strSqlPay.AppendFormat(" where  flow_no='{0}'", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + strSqlPay.ToString());
            DataTable dtPay = DbHelperSQL.QueryTable(strSqlPay.ToString());
            if (dtPay != null && dtPay.Rows != null && dtPay.Rows.Count > 0)
            {
                reults.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(dtPay);
            }
            StringBuilder strSqlBwPay = new StringBuilder();
            strSqlBwPay.Append("select flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
            strSqlBwPay.Append("oper_type,jh,oper_id,branch_jg,oper_date ");
            strSqlBwPay.Append(" from pos_t_bwpayflow ");
            strSqlBwPay.AppendFormat(" where  flow_no='{0}'", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "第三方支付 参数sql： " + strSqlBwPay.ToString());
            DataTable dtBwPay = DbHelperSQL.QueryTable(strSqlBwPay.ToString());
            if (dtBwPay != null && dtBwPay.Rows != null && dtBwPay.Rows.Count > 0)
            {
                reults.bwpay = JsonHelp.DataTableChangeList<pos_t_bwpayflowParam>(dtBwPay);
            }
            // The combined object is serialized even when all three queries returned nothing, and
            // bResult is true.
            result.oResult = JsonHelp.ToString(reults);

            result.bResult = true;
            return result;
        }

        #endregion

        #region 销售退货
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // This method requires softid -4 instead of the -8 used by the other methods.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            int value;
            // Only reads. It matches sheetNo against ret_flowno, whereas SelectRetPosSaleFlow
            // matches flow_no, and it reports "1" when at least one return row exists and "0"
            // otherwise.
            value = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'", SqlSafe(param.sheetNo)));
            if (value > 0)
            {
                result.oResult = "1";
            }
            else
            {
                result.oResult = "0";
            }
            result.bResult = true;
            return result;
        }

        #endregion
    }
}
