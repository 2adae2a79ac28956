/*
 * Uploads wholesale order sheets, serves queries and status changes on them, and reads the sale,
 * payment and return flow tables, all through DbHelperSQL. PosAdd checks each order and queues
 * parameterized header and detail inserts in one list, which runs in a single transaction call at
 * the end. SelectPosMaster and SelectPosSale read headers and lines back, map the rows with
 * DataRowToPosModel and DataRowToPosSaleModel, and return them as a JSON string in Result.oResult.
 * UpPosMaster sets a header's order_flag to '2' or '3', and SelectPosMaster then stops listing
 * that header. Each override rejects the request unless softid is -5; for PosAdd the check is made
 * on every order's master. Filter values are placed in SQL text with string formatting after
 * passing through SqlValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 前台订货
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s. Null returns null, which AppendFormat and string.Format render as an
        /// empty string, so a null filter value becomes ''.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批发订货单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // boolReturn starts false and becomes true only when the batched transaction reports a
            // positive result, so every early return reports failure.
            SaveReturnResult returnResult = new SaveReturnResult();

            System.Text.StringBuilder strSql = null;
            returnResult.boolReturn = false;
            SqlParameter[] parameters = null;
            // Holds the inserts for all orders in the batch. Before ExecuteSqlTranByUp at the end,
            // the database is touched only by the duplicate lookups, so a failed check on any
            // order returns before any insert in the batch runs.
            List<CommandInfo> list = new List<CommandInfo>();

            decimal totalAmount;
            bi_t_item_infoResult model_dd;
            foreach (posUpdata obj in models)
            {
                // A null master or a softid other than -5 aborts the whole upload, including
                // earlier orders in the list that passed their checks.
                if (obj.master == null || obj.master.softid != -5)
                {
                    returnResult.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return returnResult;
                }

                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + obj.master.softid + ",单号："
                            + obj.master.flow_no);
                // An order whose flow_no already exists in pos_t_saleorder_master is skipped
                // without an error. Its details are then neither validated nor inserted, so
                // resending a batch adds no second header.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlValue(obj.master.flow_no) + "'") > 0)
                    continue;

                // Reset for each order. It accumulates the details' sale_money for the comparison
                // with the master's order_total.
                totalAmount = 0;
                #region 表头新增
                // update_time is filled by getdate() on the server rather than by a parameter. The
                // 21 parameters below are set by index, so their order must match the placeholders
                // in the values list.
                strSql = new System.Text.StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");
                parameters = new SqlParameter[] 
				{ 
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

                parameters[0].Value = obj.master.flow_no;
                parameters[1].Value = obj.master.branch_no;
                parameters[2].Value = obj.master.jh;
                parameters[3].Value = obj.master.work_group;
                parameters[4].Value = obj.master.cust_name;
                parameters[5].Value = obj.master.coin_no;
                parameters[6].Value = obj.master.coin_rate;
                parameters[7].Value = obj.master.order_amount;
                parameters[8].Value = obj.master.cust_addr;
                parameters[9].Value = obj.master.cust_tel;
                parameters[10].Value = obj.master.order_total;
                parameters[11].Value = obj.master.oper_id;
                parameters[12].Value = obj.master.oper_date;
                parameters[13].Value = obj.master.ydsh_date;
                parameters[14].Value = obj.master.ydsh_branch;
                parameters[15].Value = obj.master.out_date;
                parameters[16].Value = obj.master.out_man;
                parameters[17].Value = obj.master.other1;
                parameters[18].Value = obj.master.cm_branch;
                // pay_way is not stored as sent; the value is first passed through
                // BizQianTaiShangChuan.GetPayWay.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(obj.master.pay_way);
                parameters[20].Value = obj.master.card_no;
                // The header insert is queued before the details are checked. If a detail or the
                // total check fails later, the method returns and the queued list is never
                // executed.
                list.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value +
                    ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                #endregion

                #region 子表新增
                // Detail rows keep their own flow_no, branch_no, oper_id and the other fields from
                // the detail object; nothing here copies them from the master. An empty detail
                // list leaves totalAmount at 0, so such an order passes only if its order_total is
                // 0.
                foreach (pos_t_sale_dj mx in obj.detail)
                {
                    // Each item must resolve through BizGoods.GetInfo. A null result or a null
                    // item_no aborts the whole batch with an error that names the order and the
                    // item.
                    model_dd = new BizGoods().GetInfo(mx.item_no);
                    if (model_dd == null || model_dd.item_no == null)
                    {
                        returnResult.errmessage = "批发订货单号[" + obj.master.flow_no + "] 与其关联的商品ID:" + mx.item_no + " 不存在!";
                        return returnResult;
                    }

                    //ID为-5,无价格,查询商品进价
                    if (mx.cost_price == null || mx.cost_price <= 0)
                    {
                        // A missing or non-positive cost price is replaced by the item's price
                        // from GetInfo, and the change is written into the caller's detail object.
                        // For example, cost_price 0 with an item price of 3.20 becomes 3.20.
                        mx.cost_price = model_dd.price;
                    }

                    // Running sum of the detail amounts; details of 10.50 and 4.50 give 15.00.
                    totalAmount += mx.sale_money.ToDecimalEx();

                    #region 明细新增
                    // A new parameter array is created for every command, so setting values here
                    // cannot change the parameters already handed to an earlier CommandInfo. Its
                    // 19 entries are set by index and must follow the placeholder order.
                    strSql = new System.Text.StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                    parameters = new SqlParameter[] 
				    { 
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

                    parameters[0].Value = mx.flow_id;
                    parameters[1].Value = mx.flow_no;
                    parameters[2].Value = mx.branch_no;
                    parameters[3].Value = mx.item_no;
                    parameters[4].Value = mx.source_price;
                    parameters[5].Value = mx.sale_price;
                    parameters[6].Value = mx.sale_qnty;
                    parameters[7].Value = mx.sale_money;
                    parameters[8].Value = mx.sell_way;
                    parameters[9].Value = mx.oper_id;
                    parameters[10].Value = mx.sale_man;
                    parameters[11].Value = mx.counter_no;
                    parameters[12].Value = mx.oper_date;
                    parameters[13].Value = mx.other1;
                    parameters[14].Value = mx.item_subno;
                    parameters[15].Value = mx.special_type;
                    parameters[16].Value = mx.jh;
                    parameters[17].Value = mx.work_group;
                    parameters[18].Value = mx.cost_price;
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value +
                     ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion
                    #endregion
                }//end for
                // The decimals are compared exactly, with no tolerance. With details of 10.50 and
                // 4.50, an order_total of 15.00 passes, while 15.01 fails and the error message
                // shows both numbers. A failure aborts the entire batch.
                if (totalAmount != obj.master.order_total)
                {
                    returnResult.errmessage = "上传单号[" + obj.master.flow_no + "] 金额不相等 " + totalAmount + "," + obj.master.order_total; ;
                    returnResult.boolReturn = false;
                    return returnResult;
                }
            }//end for

            // All queued commands run in one call, and success requires the ToIntEx of its return
            // value to be greater than 0. If every order was skipped as a duplicate, the list is
            // empty and the outcome depends on what ExecuteSqlTranByUp returns for no commands.
            if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
            {
                returnResult.errmessage = "上传成功！"; returnResult.boolReturn = true;
            }
            else
            { returnResult.errmessage = "上传失败！"; }

            return returnResult;
        }

        /// <summary>
        /// 获取前台订货单是否审核的数据传到客户端
        /// </summary>
        /// <returns></returns>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            // bResult is set true once the query has run, even when no rows match. An empty result
            // leaves oResult unset rather than holding an empty JSON array.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errcode = string.Empty;

            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // Only headers whose order_flag is NULL or '0' are listed. After UpPosMaster sets the
            // flag to '2' or '3', the order no longer appears here.
            strSql.Append(" FROM pos_t_saleorder_master  T1 WHERE ISNULL(T1.order_flag,'0')='0' ");
            // Each filter is added only when its value is non-blank. branchNo is a prefix match,
            // so "01" matches both 01 and 0105. sup_no is matched anywhere inside cust_name and
            // sup_tel anywhere inside cust_tel, while deal_man and sheetNo must match exactly.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and T1.cust_name like '%{0}%'", SqlValue(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and T1.cust_tel like '%{0}%'", SqlValue(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.flow_no='{0}'", SqlValue(param.sheetNo));
            }
            // endDate is applied only inside the beginDate branch, so an endDate without a
            // beginDate adds no date filter. Both dates go into the SQL as text and are compared
            // after SQL Server converts the string.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The rows are mapped to pos_t_saleorder_master objects and serialized into a JSON
                // string.
                result.oResult = JsonHelp.ToString(DataRowToPosModel(dt));
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// Maps each row from the SelectPosMaster query to a pos_t_saleorder_master. Every column
        /// read here must appear in that select list, because the DataRow indexer throws for an
        /// unknown column name. softid is set to -5 on every model.
        /// </summary>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            List<pos_t_saleorder_master> models = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pos_t_saleorder_master();

                model.softid = -5;
                model.flow_no = UtilityHandler.ToStringEx(row["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                // A date column is parsed only when its text form is non-empty; otherwise the
                // model keeps its default. DateTime.Parse reads the string that ToStringEx
                // produces, so it must accept that format.
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                model.jh = UtilityHandler.ToStringEx(row["jh"]);
                model.work_group = UtilityHandler.ToStringEx(row["work_group"]);
                model.cust_name = UtilityHandler.ToStringEx(row["cust_name"]);
                model.coin_no = UtilityHandler.ToStringEx(row["coin_no"]);
                model.coin_rate = UtilityHandler.ToDecimalEx(row["coin_rate"]);
                model.order_amount = UtilityHandler.ToDecimalEx(row["order_amount"]);
                model.cust_addr = UtilityHandler.ToStringEx(row["cust_addr"]);
                model.cust_tel = UtilityHandler.ToStringEx(row["cust_tel"]);
                model.order_total = UtilityHandler.ToDecimalEx(row["order_total"]);
                if (row["ydsh_date"] != null && UtilityHandler.ToStringEx(row["ydsh_date"]) != "")
                {
                    model.ydsh_date = DateTime.Parse(UtilityHandler.ToStringEx(row["ydsh_date"]));
                }
                model.ydsh_branch = UtilityHandler.ToStringEx(row["ydsh_branch"]);
                if (row["out_date"] != null && UtilityHandler.ToStringEx(row["out_date"]) != "")
                {
                    model.out_date = DateTime.Parse(UtilityHandler.ToStringEx(row["out_date"]));
                }
                model.out_man = UtilityHandler.ToStringEx(row["out_man"]);
                model.order_flag = UtilityHandler.ToStringEx(row["order_flag"]);
                if (row["fini_date"] != null && UtilityHandler.ToStringEx(row["fini_date"]) != "")
                {
                    model.fini_date = DateTime.Parse(UtilityHandler.ToStringEx(row["fini_date"]));
                }
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.cm_branch = UtilityHandler.ToStringEx(row["cm_branch"]);
                model.pay_way = UtilityHandler.ToStringEx(row["pay_way"]);
                model.card_no = UtilityHandler.ToStringEx(row["card_no"]);
                if (row["update_time"] != null && UtilityHandler.ToStringEx(row["update_time"]) != "")
                {
                    model.update_time = DateTime.Parse(UtilityHandler.ToStringEx(row["update_time"]));
                }

                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 获取前台订货单是否审核的数据传到客户端
        /// </summary>
        /// <returns></returns>
        public override Result SelectPosSale(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errcode = string.Empty;

            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
            // The sheetNo filter is always added, and a null sheetNo becomes flow_no=''. The comma
            // join with view_item_info, limited by a.item_no=b.item_no, drops lines whose item is
            // missing from the view.
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The JSON is built only when rows exist; otherwise oResult stays unset while
                // bResult is still set true.
                result.oResult = JsonHelp.ToString(DataRowToPosSaleModel(dt));
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps SelectPosSale rows to pos_t_sale_dj, taking item_name, item_size and item_unit_no
        /// from the view. item_unit_no is stored in unit_no. cost_price is not selected and is not
        /// set.
        /// </summary>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(DataTable dts)
        {
            List<pos_t_sale_dj> models = new List<pos_t_sale_dj>();
            pos_t_sale_dj model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new pos_t_sale_dj();
                model.flow_id = UtilityHandler.ToDecimalEx(row["flow_id"]);
                model.flow_no = UtilityHandler.ToStringEx(row["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(row["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                if (row["oper_date"] != null && UtilityHandler.ToStringEx(row["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(row["oper_date"]));
                }
                model.jh = UtilityHandler.ToStringEx(row["jh"]);
                model.work_group = UtilityHandler.ToStringEx(row["work_group"]);
                model.other1 = UtilityHandler.ToStringEx(row["other1"]);
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.source_price = UtilityHandler.ToDecimalEx(row["source_price"]);
                model.sale_price = UtilityHandler.ToDecimalEx(row["sale_price"]);
                model.sale_qnty = UtilityHandler.ToDecimalEx(row["sale_qnty"]);
                model.sale_money = UtilityHandler.ToDecimalEx(row["sale_money"]);
                model.sell_way = UtilityHandler.ToStringEx(row["sell_way"]);
                model.sale_man = UtilityHandler.ToStringEx(row["sale_man"]);
                model.counter_no = UtilityHandler.ToStringEx(row["counter_no"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.special_type = UtilityHandler.ToStringEx(row["special_type"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                model.item_size = UtilityHandler.ToStringEx(row["item_size"]);
                model.unit_no = UtilityHandler.ToStringEx(row["item_unit_no"]);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 修改前台订货单是否拒接
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpPosMaster(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string errcode = string.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update pos_t_saleorder_master set   ");
            // A type of "2" sets order_flag to '2' and stamps fini_date with the server time. Any
            // other value, including null, sets order_flag to '3'. In both cases the order drops
            // out of SelectPosMaster's list.
            if (param.type == "2")//通过
            {
                strSql.Append("  fini_date =getdate(), order_flag='2' ");

            }
            else//审核
            {
                strSql.Append(" order_flag='3' ");
            }
            // The update does not depend on the current flag, so it overwrites any state. A
            // sheet_no that matches no row gives a count of 0 and the failure message.
            strSql.AppendFormat("  WHERE flow_no='{0}'", SqlValue(param.sheet_no));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + strSql.ToString());
            int count = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (count > 0)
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


        /// <summary>
        /// 查询前台销售流水表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errcode = string.Empty;

            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no,a.color_no,a.cm_no , ");
            strSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
            // The left join to ic_t_branch_stock_target keeps sale lines that have no stock row,
            // leaving storage_no and storage_name null. The comma join with view_item_info,
            // limited by item_no in the WHERE clause, works as an inner join, so lines whose item
            // is missing from the view are dropped.
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlValue(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SqlValue(param.deal_man));
            }
            // In this query sup_tel is matched anywhere inside vip_no, and sup_no is not used.
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlValue(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.flow_no='{0}'", SqlValue(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // Unlike SelectPosMaster, an empty result still sets bResult true but adds the errMsg
            // "无数据". Rows are converted to pos_t_saleflowResult objects by
            // JsonHelp.DataTableChangeList.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pos_t_saleflowResult> list = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
            }
            else { result.bResult = true; result.errMsg = "无数据"; }

            return result;
        }

        /// <summary>
        /// Runs checks in a fixed order before returning a sale for a return. First, if
        /// pos_t_retflow already holds the flow_no, it stops with code 7001. Next, if
        /// pos_t_saleflow lacks the flow_no, it stops with code 7002. Both stops set bResult true,
        /// so callers must read sErrCode to tell them apart from a normal result. Otherwise it
        /// returns a JSON QianTaiRetSaleResult holding the sale lines and payment rows.
        /// </summary>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string errcode = string.Empty;

            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", SqlValue(param.sheetNo));
            // The scalar count from GetSingle is converted with ToIntEx; any value above 0 means a
            // return already exists for this flow_no.
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) > 0)
            {
                result.errMsg = "已退货";
                result.sErrCode = UtilityHandler.ToStringEx(7001);
                result.bResult = true;
                return result;
            }

            strSql = new StringBuilder();
            strSql.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SqlValue(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) <= 0)
            {
                result.errMsg = "未查询到该订单";
                result.sErrCode = UtilityHandler.ToStringEx(7002);
                result.bResult = true;
                return result;
            }

            strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no,a.color_no,a.cm_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name ,d.oper_name  ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no  ");
            // oper_name comes from bi_t_people_info through a left join, so lines still appear
            // when the operator has no matching row.
            strSql.Append("  left join bi_t_people_info d on   d.oper_id=a.oper_id , view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlValue(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlValue(param.sup_tel));
            }
            // The flow_no filter is always applied. The earlier check proved the sale exists, but
            // the branchNo prefix or vip_no filter can still match no lines, which leaves detail
            // unset.
            strSql.AppendFormat(" and a.flow_no='{0}'", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            // detail and pay are filled independently. Each keeps QianTaiRetSaleResult's default
            // when its own query returns no rows.
            QianTaiRetSaleResult retResult = new QianTaiRetSaleResult();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                retResult.detail = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
            }

            strSql = new StringBuilder();
            strSql.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
            strSql.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
            strSql.Append(" from pos_t_payflow");
            // Payment rows for the same flow_no are read from pos_t_payflow and mapped to
            // pos_t_payflowParam.
            strSql.AppendFormat(" where  flow_no='{0}'", SqlValue(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                retResult.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(dt);
            }


            result.oResult = JsonHelp.ToString(retResult);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// A read-only check: it counts pos_t_retflow rows whose ret_flowno equals sheetNo and puts
        /// "1" in oResult if any exist, "0" otherwise. bResult is true after the lookup in both
        /// cases. The column used here is ret_flowno, while SelectRetPosSaleFlow checks flow_no in
        /// the same table.
        /// </summary>
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (!(param != null && param.softid == -5))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            int count = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'", SqlValue(param.sheetNo)));
            if (count <= 0)
            {
                result.oResult = "0";
            }
            else
            {
                result.oResult = "1";
            }

            result.bResult = true;
            return result;
        }

    }//end class
}//end namespace
