/*
 * Handles front-counter orders and sale lookups, reading and writing SQL Server tables through
 * DbHelperSQL. PosAdd checks each uploaded order and its lines, builds parameterized inserts for
 * pos_t_saleorder_master and pos_t_sale_dj, and runs them together in one ExecuteSqlTranByUp call
 * only after every non-duplicate order has passed its checks. SelectPosMaster lists orders whose
 * order_flag is null or '0', SelectPosSale returns one order's lines, and UpPosMaster sets
 * order_flag to '2' or '3', which takes the order out of SelectPosMaster's list.
 * SelectPosSaleFlow, SelectRetPosSaleFlow and ExecSaleRetflow read pos_t_saleflow, pos_t_payflow
 * and pos_t_retflow for sales and returns. Each query and update method rejects a null parameter
 * or a softid other than -4, PosAdd applies the same test to each order's master, and the query
 * methods build their filters by formatting SqlSafe-escaped text straight into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 前台定货
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote keeps the value inside a quoted T-SQL literal, e.g.
            // O'Neil becomes O''Neil. Null comes back as null, and String.Format writes a null
            // argument as an empty string, so a missing value turns into an empty literal such as
            // flow_no=''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 上传定货信息(合并到了订货单号)
        /// <summary>
        /// 上传定货信息(合并到了订货单号)
        /// </summary>
        /// <param name="models">定货信息</param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // boolReturn starts as false, so every early return below reports failure and only a
            // positive result from the batch execution sets it true.
            SaveReturnResult rresult = new SaveReturnResult();
            StringBuilder strSql = null;
            rresult.boolReturn = false;

            SqlParameter[] parameters = null;
            // All insert commands for every order are collected here and executed only once, after
            // the loop. Any early return therefore discards the whole batch, including commands
            // already built for earlier valid orders.
            List<CommandInfo> list = new List<CommandInfo>();

            // orderamt is reset to 0 for each order and adds up that order's line amounts, so it
            // can be checked against the master's order_total.
            decimal orderamt;
            bi_t_item_infoResult infoResult;
            foreach (var posUpdatamodels in models)
            {
                // The softid check runs per order. A bad master in the third order stops the
                // upload, even though the first two were already validated, and none of them is
                // written.
                if (posUpdatamodels.master == null || ((IParam)posUpdatamodels.master).softid != -4)
                {
                    rresult.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return rresult;
                }
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + ((IParam)posUpdatamodels.master).softid + ",单号：" + posUpdatamodels.master.flow_no);
                // An order whose flow_no already exists in pos_t_saleorder_master is skipped
                // silently. Its lines are neither inserted nor checked, and no error is reported.
                // This lets the same upload be repeated without creating duplicate orders.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlSafe(posUpdatamodels.master.flow_no) + "'") > 0)
                {
                    continue;
                }
                orderamt = 0;
                #region 保存pos_t_saleorder_master表*****************************************************************************

                // update_time is set by the server with getdate() rather than taken from the
                // upload, so the master parameter list has one fewer entry than the column list.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
                // The values below are assigned by array index, so this declaration order must
                // match the index assignments exactly. Inserting or moving one parameter shifts
                // every later index.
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

                parameters[0].Value = posUpdatamodels.master.flow_no;
                parameters[1].Value = posUpdatamodels.master.branch_no;
                parameters[2].Value = posUpdatamodels.master.jh;
                parameters[3].Value = posUpdatamodels.master.work_group;
                parameters[4].Value = posUpdatamodels.master.cust_name;
                parameters[5].Value = posUpdatamodels.master.coin_no;
                parameters[6].Value = posUpdatamodels.master.coin_rate;
                parameters[7].Value = posUpdatamodels.master.order_amount;
                parameters[8].Value = posUpdatamodels.master.cust_addr;
                parameters[9].Value = posUpdatamodels.master.cust_tel;
                parameters[10].Value = posUpdatamodels.master.order_total;
                parameters[11].Value = posUpdatamodels.master.oper_id;
                parameters[12].Value = posUpdatamodels.master.oper_date;
                parameters[13].Value = posUpdatamodels.master.ydsh_date;
                parameters[14].Value = posUpdatamodels.master.ydsh_branch;
                parameters[15].Value = posUpdatamodels.master.out_date;
                parameters[16].Value = posUpdatamodels.master.out_man;
                parameters[17].Value = posUpdatamodels.master.other1;
                parameters[18].Value = posUpdatamodels.master.cm_branch;
                // The uploaded pay_way goes through BizQianTaiShangChuan.GetPayWay before it is
                // stored, so the column receives the mapped value, not the raw one.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(posUpdatamodels.master.pay_way);
                parameters[20].Value = posUpdatamodels.master.card_no;

                // The master insert is queued before its lines, so within the batch each order's
                // header comes ahead of its pos_t_sale_dj rows.
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());

                #endregion
                #region 保存pos_t_sale_dj表*****************************************************************************

                // Detail rows take flow_no, branch_no, oper_id and the other key fields from the
                // detail model itself, not from the master, so nothing here forces them to match
                // the master's values.
                foreach (var pos_t_sale_djmodels in posUpdatamodels.detail)
                {
                    // Each line's item_no must resolve through BizGoods.GetInfo. A single unknown
                    // item aborts the whole upload with an error naming the order and the item.
                    infoResult = new BizGoods().GetInfo(pos_t_sale_djmodels.item_no);
                    if (infoResult == null || infoResult.item_no == null)
                    {
                        rresult.errmessage = "批发订货单号[" + posUpdatamodels.master.flow_no + "] 与其关联的商品ID:" + pos_t_sale_djmodels.item_no + " 不存在!";
                        return rresult;
                    }

                    // A missing or non-positive cost_price is replaced with the catalog price from
                    // the item lookup. The upload model itself is changed, so the caller's object
                    // also carries the filled-in value afterwards.
                    if (pos_t_sale_djmodels.cost_price == null || pos_t_sale_djmodels.cost_price <= 0)
                        pos_t_sale_djmodels.cost_price = infoResult.price;

                    // sale_money is added through ToDecimalEx. For lines of 10.00 and 5.50,
                    // orderamt becomes 15.50.
                    orderamt += pos_t_sale_djmodels.sale_money.ToDecimalEx();
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    // The nineteen parameters are filled by index below in this same order, so any
                    // edit must keep the declaration and the assignments aligned.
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

                    parameters[0].Value = pos_t_sale_djmodels.flow_id;
                    parameters[1].Value = pos_t_sale_djmodels.flow_no;
                    parameters[2].Value = pos_t_sale_djmodels.branch_no;
                    parameters[3].Value = pos_t_sale_djmodels.item_no;
                    parameters[4].Value = pos_t_sale_djmodels.source_price;
                    parameters[5].Value = pos_t_sale_djmodels.sale_price;
                    parameters[6].Value = pos_t_sale_djmodels.sale_qnty;
                    parameters[7].Value = pos_t_sale_djmodels.sale_money;
                    parameters[8].Value = pos_t_sale_djmodels.sell_way;
                    parameters[9].Value = pos_t_sale_djmodels.oper_id;
                    parameters[10].Value = pos_t_sale_djmodels.sale_man;
                    parameters[11].Value = pos_t_sale_djmodels.counter_no;
                    parameters[12].Value = pos_t_sale_djmodels.oper_date;
                    parameters[13].Value = pos_t_sale_djmodels.other1;
                    parameters[14].Value = pos_t_sale_djmodels.item_subno;
                    parameters[15].Value = pos_t_sale_djmodels.special_type;
                    parameters[16].Value = pos_t_sale_djmodels.jh;
                    parameters[17].Value = pos_t_sale_djmodels.work_group;
                    parameters[18].Value = pos_t_sale_djmodels.cost_price;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                }
                #endregion

                // The sum of line amounts must equal order_total exactly. Decimal equality ignores
                // trailing zeros, so 15.50 against 15.5 passes, but 15.50 against 15.49 aborts the
                // upload and reports both amounts. The check runs after the lines were queued, but
                // returning here drops the queue unexecuted.
                if (orderamt != posUpdatamodels.master.order_total)
                {
                    rresult.errmessage = "上传单号[" + posUpdatamodels.master.flow_no + "] 金额不相等 " + orderamt + "," + posUpdatamodels.master.order_total;
                    rresult.boolReturn = false;
                    return rresult;
                }


            }
            // Any positive result from ExecuteSqlTranByUp, converted with ToIntEx, counts as
            // success. When every order was skipped as a duplicate, or models was empty, the list
            // holds no commands and the outcome depends on what ExecuteSqlTranByUp returns for an
            // empty list.
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                rresult.errmessage = "上传成功！";
                rresult.boolReturn = true;
            }
            else
            {
                rresult.errmessage = "上传失败！";
            }
            return rresult;
        }
        #endregion

        #region 销售订单主表【批发】
        /// <summary>
        ///  销售订单主表【批发】
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            // bResult starts as false so that the softid rejection reports failure. A query that
            // finds nothing still ends with bResult true.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sErrCode = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // Only orders whose order_flag is null or '0' are listed. UpPosMaster sets the flag to
            // '2' or '3', which removes an order from this result.
            strSql.Append(" FROM pos_t_saleorder_master  T1   WHERE ISNULL(T1.order_flag,'0')='0' ");
            // branchNo matches as a prefix, so '01' also returns branches '011' and '012'. The
            // cust_name and cust_tel filters match anywhere in the text, while oper_id and flow_no
            // must be equal.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.deal_man));
            }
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
            // endDate is applied only when beginDate is also given, so an end date on its own is
            // ignored. The dates are compared as text literals that SQL Server converts to
            // datetime.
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
            // When no rows match, oResult is left unassigned while bResult is still set true, so
            // callers must treat an empty oResult as an empty list.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosModel(dt));
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataTable转List
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            List<pos_t_saleorder_master> list = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;
            // Every column read here must appear in SelectPosMaster's select list. DataRow throws
            // for a column name that the DataTable does not have.
            foreach (DataRow row in dts.Rows)
            {
                model = new pos_t_saleorder_master();
                ((IParam)model).softid = -4;
                model.flow_no = row["flow_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                // A date is parsed only when the column's text is non-empty. Otherwise the
                // property keeps its default. DateTime.Parse uses the current culture to read the
                // text.
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                model.jh = row["jh"].ToStringEx();
                model.work_group = row["work_group"].ToStringEx();
                model.cust_name = row["cust_name"].ToStringEx();
                model.coin_no = row["coin_no"].ToStringEx();
                model.coin_rate = row["coin_rate"].ToDecimalEx();
                model.order_amount = row["order_amount"].ToDecimalEx();
                model.cust_addr = row["cust_addr"].ToStringEx();
                model.cust_tel = row["cust_tel"].ToStringEx();
                model.order_total = row["order_total"].ToDecimalEx();
                if (row["ydsh_date"] != null && row["ydsh_date"].ToStringEx() != "")
                {
                    model.ydsh_date = DateTime.Parse(row["ydsh_date"].ToStringEx());
                }
                model.ydsh_branch = row["ydsh_branch"].ToStringEx();
                if (row["out_date"] != null && row["out_date"].ToStringEx() != "")
                {
                    model.out_date = DateTime.Parse(row["out_date"].ToStringEx());
                }
                model.out_man = row["out_man"].ToStringEx();
                model.order_flag = row["order_flag"].ToStringEx();
                if (row["fini_date"] != null && row["fini_date"].ToStringEx() != "")
                {
                    model.fini_date = DateTime.Parse(row["fini_date"].ToStringEx());
                }
                model.other1 = row["other1"].ToStringEx();
                model.cm_branch = row["cm_branch"].ToStringEx();
                model.pay_way = row["pay_way"].ToStringEx();
                model.card_no = row["card_no"].ToStringEx();
                if (row["update_time"] != null && row["update_time"].ToStringEx() != "")
                {
                    model.update_time = DateTime.Parse(row["update_time"].ToStringEx());
                }
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region  销售订单明细表【批发】
        /// <summary>
        ///  销售订单明细表【批发】
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelectPosSale(PosOrderParam param)
        {
            // The softid check happens before any SQL is built, and a null param also stops here.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sErrCode = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
            // The comma join with view_item_info acts as an inner join, so lines whose item_no has
            // no row in that view are left out of the result.
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
            // sheetNo is the only filter. A null sheetNo becomes flow_no='' and normally returns
            // no rows.
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", SqlSafe(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // As in SelectPosMaster, no rows means bResult true with oResult left unassigned.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosSaleModel(dt));
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataTable转List
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(DataTable dts)
        {
            // cost_price is neither selected nor mapped here, and item_unit_no from the view is
            // stored in the model's unit_no.
            List<pos_t_sale_dj> list = new List<pos_t_sale_dj>();
            pos_t_sale_dj model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pos_t_sale_dj();
                model.flow_id = row["flow_id"].ToDecimalEx();
                model.flow_no = row["flow_no"].ToStringEx();
                model.branch_no = row["branch_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToStringEx());
                }
                model.jh = row["jh"].ToStringEx();
                model.work_group = row["work_group"].ToStringEx();
                model.other1 = row["other1"].ToStringEx();
                model.item_no = row["item_no"].ToStringEx();
                model.source_price = row["source_price"].ToDecimalEx();
                model.sale_price = row["sale_price"].ToDecimalEx();
                model.sale_qnty = row["sale_qnty"].ToDecimalEx();
                model.sale_money = row["sale_money"].ToDecimalEx();
                model.sell_way = row["sell_way"].ToStringEx();
                model.sale_man = row["sale_man"].ToStringEx();
                model.counter_no = row["counter_no"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.special_type = row["special_type"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();
                model.item_size = row["item_size"].ToStringEx();
                model.unit_no = row["item_unit_no"].ToStringEx();
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 修改定货单状态
        /// <summary>
        ///  修改定货单状态
        /// </summary>
        /// <param name="param">审核参数</param>
        /// <returns></returns>
        public override Result UpPosMaster(ApproveParam param)
        {
            // The softid is read through the RParam cast, which ApproveParam must support. A null
            // param is rejected first.
            Result result = new Result();
            result.bResult = false;
            if (param == null || ((RParam)param).softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sErrCode = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update pos_t_saleorder_master set   ");
            // Type "2" stamps fini_date with the server time and sets flag '2'. Any other type,
            // including null, sets flag '3' without touching fini_date. The current flag is not
            // checked, so calling this again overwrites the state and, for type "2", refreshes
            // fini_date.
            if (param.type == "2")
            {
                strSql.Append("  fini_date =getdate(), order_flag='2' ");
            }
            else
            {
                strSql.Append(" order_flag='3' ");
            }
            strSql.AppendFormat("  WHERE flow_no='{0}'", SqlSafe(param.sheet_no));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + strSql.ToString());
            // Success means at least one row was updated. A sheet_no with no matching master
            // returns "失败".
            int ret = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (ret > 0)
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

        #region 销售单主表【门店】
        /// <summary>
        ///  销售单主表【门店】
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sErrCode = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // This query returns line-level rows from pos_t_saleflow, each joined with item
            // details and with the branch's storage target for that item.
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
            // The left join to ic_t_branch_stock_target keeps items that have no storage target,
            // with storage_no and storage_name empty. The comma join to view_item_info drops items
            // missing from that view.
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
            // As written, the bracketed condition is always true, so approve_flag does not narrow
            // the result.
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.deal_man));
            }
            // sup_tel is matched against vip_no here, as a substring. Unlike SelectPosMaster, this
            // method has no sup_no filter.
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlSafe(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
            }
            // As in SelectPosMaster, endDate counts only together with beginDate.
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
            // Unlike the order queries, an empty result also sets errMsg to "无数据", while bResult
            // stays true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pos_t_saleflowResult> saleFlow = dt.DataTableChangeList<pos_t_saleflowResult>();
                result.oResult = JsonHelp.ToString(saleFlow);
                result.bResult = true;
            }
            else
            {
                result.bResult = true;
                result.errMsg = "无数据";
            }
            return result; ;
        }
        #endregion

        #region 销售退货查询
        /// <summary>
        /// 销售退货查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {
            // The method returns early in three cases, each with bResult true: the flow was
            // already returned, it does not exist, or, after the checks pass, the full detail and
            // payment data are loaded.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sErrCode = string.Empty;

            StringBuilder strSql = new StringBuilder();
            // A flow_no already present in pos_t_retflow is reported with the SaleFlowReted code
            // and no data. Callers must check sErrCode, because bResult is true here as well.
            strSql.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", SqlSafe(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) > 0)
            {
                result.errMsg = "已退货";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SaleFlowReted);
                result.bResult = true;
                return result;
            }
            else
            {
                strSql = new StringBuilder();
                // A flow_no with no pos_t_saleflow rows gets the NotSaleFlow code, again with
                // bResult true.
                strSql.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SqlSafe(param.sheetNo));
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) <= 0)
                {
                    result.errMsg = "未查询到该订单";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NotSaleFlow);
                    result.bResult = true;
                    return result;
                }
            }


            #region 主表
            strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name   ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no");
            // Besides the columns of SelectPosSaleFlow, this adds oper_name through a left join on
            // bi_t_people_info, so a missing operator leaves the name empty rather than dropping
            // the row.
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
            // flow_no is always filtered here. branchNo and sup_tel can only narrow further, and
            // deal_man and the date range are not used.
            strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // detail and pay are filled only when their queries return rows. Otherwise they stay
            // unassigned in the serialized result.
            QianTaiRetSaleResult qtRetSale = new QianTaiRetSaleResult();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                qtRetSale.detail = dt.DataTableChangeList<pos_t_saleflowResult>();
            }
            #endregion
            #region 支付信息
            // Payment rows for the same flow_no are read from pos_t_payflow and returned beside
            // the sale lines, so one call gives both.
            strSql = new StringBuilder();
            strSql.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
            strSql.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
            strSql.Append(" from pos_t_payflow");
            strSql.AppendFormat(" where  flow_no='{0}'", SqlSafe(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                qtRetSale.pay = dt.DataTableChangeList<pos_t_payflowParam>();
            }
            #endregion

            result.oResult = JsonHelp.ToString(qtRetSale);
            result.bResult = true;
            return result;
        }
        #endregion

        #region 执行销售退货
        /// <summary>
        /// 执行销售退货
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns></returns>
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            // Nothing is written to the database. The method only counts pos_t_retflow rows whose
            // ret_flowno equals sheetNo, while SelectRetPosSaleFlow tests that table's flow_no
            // column instead.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            int retValue = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'", SqlSafe(param.sheetNo)));
            // oResult carries the answer as text: "1" when at least one such row exists, "0"
            // otherwise. bResult is true in both cases.
            if (retValue > 0)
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
