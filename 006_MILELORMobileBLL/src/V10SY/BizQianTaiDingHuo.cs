/*
 * Stores and queries front-counter order data: it saves uploaded orders with their detail lines,
 * lists open orders and their lines, marks orders as finished or closed, and reads sales-flow,
 * payment-flow and return-flow records. Each public entry point first rejects any request whose
 * softid is not -2. Most queries are built by pasting filter values into the SQL text after
 * SafeSql doubles their single quotes. PosAdd uses SqlParameter arrays instead, collects every
 * insert command and sends them to DbHelperSQL in one call. Query methods return a Result whose
 * oResult holds JSON from JsonHelp, built from DataTable rows by the DataRowTo… mappers or by
 * JsonHelp.DataTableChangeList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;


namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Overrides the IQianTaiDingHuo members for the V10SY schema. It holds no instance state, so
    /// each call builds its own SQL and result object.
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; "a'b" becomes
        /// "a''b". A null input returns null, which string.Format then writes as an empty string,
        /// giving a filter such as flow_no=''.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Validates every order in the batch and queues its master and detail inserts, running
        /// nothing until the whole batch has passed. Any failed check returns at once with
        /// boolReturn false, so no part of the batch is written.
        /// </summary>
        public override MILELOR.Mobile.Model.SaveReturnResult PosAdd(List<MILELOR.Mobile.Model.posUpdata> models)
        {
            MILELOR.Mobile.Model.SaveReturnResult result = new MILELOR.Mobile.Model.SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;

            SqlParameter[] parameters = null;
            List<CommandInfo> list = new List<CommandInfo>();
            decimal detailTotalAmount;
            MILELOR.Mobile.Model.bi_t_item_infoResult checkitem;

            // The softid check runs per order, so one bad order anywhere in the batch rejects the
            // whole upload, including orders before it that were already queued.
            foreach (posUpdata posUp in models)
            {
                if (posUp.master == null || posUp.master.softid != -2)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + posUp.master.softid + ",单号：" + posUp.master.flow_no);
                //判断单号是否重复
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SafeSql(posUp.master.flow_no) + "'") > 0)
                {
                    // An order whose flow_no already exists in pos_t_saleorder_master is skipped
                    // silently, master and details alike. The check reads only the database, so
                    // two orders with the same flow_no in one batch are both queued.
                    continue;
                }

                // Reset per order so the sum compared at the end covers only this order's detail
                // lines.
                detailTotalAmount = 0;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
                strSql.Append("oper_id,oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,");
                strSql.Append("@oper_id,@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate())");

                // A new array is created for every command, because each CommandInfo keeps the
                // array it was given; reusing one array would make every queued command carry the
                // last values set.
                parameters = new SqlParameter[]
					{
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
                parameters[0].Value = posUp.master.flow_no;
                parameters[1].Value = posUp.master.branch_no;
                parameters[2].Value = posUp.master.jh;
                parameters[3].Value = posUp.master.work_group;
                parameters[4].Value = posUp.master.cust_name;
                parameters[5].Value = posUp.master.coin_no;
                parameters[6].Value = posUp.master.coin_rate;
                parameters[7].Value = posUp.master.order_amount;
                parameters[8].Value = posUp.master.cust_addr;
                parameters[9].Value = posUp.master.cust_tel;
                parameters[10].Value = posUp.master.order_total;
                parameters[11].Value = posUp.master.oper_id;
                parameters[12].Value = posUp.master.oper_date;
                parameters[13].Value = posUp.master.ydsh_date;
                parameters[14].Value = posUp.master.ydsh_branch;
                parameters[15].Value = posUp.master.out_date;
                parameters[16].Value = posUp.master.out_man;
                parameters[17].Value = posUp.master.other1;
                parameters[18].Value = posUp.master.cm_branch;
                // The uploaded pay_way is not stored as sent: it is first converted by
                // BizQianTaiShangChuan.GetPayWay.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(posUp.master.pay_way);
                parameters[20].Value = posUp.master.card_no;
                // update_time is not a parameter; the SQL sets it with getdate() on the server
                // when the command runs.
                list.Add(new CommandInfo(strSql.ToString(), parameters));

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no "
                    + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());


                // Each detail line must name an item that BizGoods.GetInfo can find. The line's
                // sale_money is added to the running total that is checked against the master.
                foreach (MILELOR.Mobile.Model.pos_t_sale_dj m in posUp.detail)
                {
                    //商品信息校验
                    checkitem = new BizGoods().GetInfo(m.item_no);
                    // A missing item ends the whole upload with an error naming the order and the
                    // item number; nothing queued so far is executed.
                    if (checkitem ==null || checkitem.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + posUp.master.flow_no + "] 与其关联的商品ID:" + m.item_no + " 不存在!";
                        return result;
                    }
                    // A null, zero or negative cost_price is replaced by the item's price from the
                    // goods lookup before the insert is built. The model object itself is changed,
                    // so the caller's list sees the new value.
                    if (m.cost_price == null || m.cost_price <=0 )
                    {
                        m.cost_price = checkitem.price;
                    }

                    // ToDecimalEx turns each sale_money into a decimal. Example: lines of 10.00
                    // and 5.50 give 15.50.
                    detailTotalAmount += m.sale_money.ToDecimalEx();


                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_sale_dj(");
                    strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                    strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                    strSql.Append("values(");
                    strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                    strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");

                    parameters = new SqlParameter[]
					{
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
                    parameters[0].Value = m.flow_id;
                    parameters[1].Value = m.flow_no;
                    parameters[2].Value = m.branch_no;
                    parameters[3].Value = m.item_no;
                    parameters[4].Value = m.source_price;
                    parameters[5].Value = m.sale_price;
                    parameters[6].Value = m.sale_qnty;
                    parameters[7].Value = m.sale_money;
                    parameters[8].Value = m.sell_way;
                    parameters[9].Value = m.oper_id;
                    parameters[10].Value = m.sale_man;
                    parameters[11].Value = m.counter_no;
                    parameters[12].Value = m.oper_date;
                    parameters[13].Value = m.other1;
                    parameters[14].Value = m.item_subno;
                    parameters[15].Value = m.special_type;
                    parameters[16].Value = m.jh;
                    parameters[17].Value = m.work_group;
                    parameters[18].Value = m.cost_price;

                    list.Add(new CommandInfo(strSql.ToString(), parameters));

                    MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no "
                    + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());

                }


                // The comparison is exact decimal equality with no rounding tolerance. With lines
                // summing to 15.50 and order_total 15.50 the order passes; with order_total 16 the
                // upload stops, and the message shows both amounts, "15.50,16".
                if (detailTotalAmount != posUp.master.order_total)
                {
                    result.errmessage = "上传单号[" + posUp.master.flow_no + "] 金额不相等 " + detailTotalAmount + "," + posUp.master.order_total;
                    result.boolReturn = false;
                    return result;
                }
            }


            // All queued master and detail commands go to ExecuteSqlTranByUp together; its result,
            // converted by ToIntEx, must be positive to count as success. If every order was
            // skipped as a duplicate, the list is empty and the outcome depends on what the helper
            // returns for no commands.
            if (MILELOR.Utility.UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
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

        #region 查询 - 订货
        /// <summary>
        /// Lists master orders as JSON, filtered by whichever optional fields of param are filled
        /// in. bResult is true on any query that runs, and oResult stays unset when no rows match.
        /// </summary>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // Only orders whose order_flag is null or '0' are listed, so orders marked '2' or '3'
            // by UpPosMaster drop out of this list.
            strSql.Append(" FROM pos_t_saleorder_master T1 WHERE ISNULL(T1.order_flag,'0')='0' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // branchNo is a prefix match: "01" matches branch "01" and branch "0102". deal_man
                // matches oper_id exactly.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no is matched anywhere inside cust_name and sup_tel anywhere inside
                // cust_tel; sheetNo must match flow_no exactly.
                strSql.AppendFormat(" and T1.cust_name like '%{0}%'", SafeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and T1.cust_tel like '%{0}%'", SafeSql(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.flow_no='{0}'", SafeSql(param.sheetNo));
            }

            // endDate is applied only when beginDate is set; an endDate given alone is ignored.
            // Both are compared as text literals against oper_date, so their format must be one
            // SQL Server can convert to a date.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result leaves oResult unset but still reports success, so callers must
            // treat a missing oResult as "no orders" rather than as an error.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosModel(dt));
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Maps each row of the SelectPosMaster query to a pos_t_saleorder_master model, converting
        /// values through UtilityHandler. The DataTable must contain every column read here,
        /// including fini_date and order_flag.
        /// </summary>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            List<pos_t_saleorder_master> list = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_saleorder_master();

                // softid is not a column; every returned model carries -2, the same value the
                // entry points require.
                model.softid = -2;


                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // A date column is parsed only when its string form is non-empty; otherwise the
                // model keeps its default for that property. Parsing goes through the string form,
                // so it relies on DateTime.Parse reading back the text that ToStringEx produces.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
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
                    model.ydsh_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["ydsh_date"]));
                }

                model.ydsh_branch = UtilityHandler.ToStringEx(dr["ydsh_branch"]);
                if (dr["out_date"] != null && UtilityHandler.ToStringEx(dr["out_date"]) != "")
                {
                    model.out_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["out_date"]));
                }
                model.out_man = UtilityHandler.ToStringEx(dr["out_man"]);

                model.order_flag = UtilityHandler.ToStringEx(dr["order_flag"]);

                if (dr["fini_date"] != null && UtilityHandler.ToStringEx(dr["fini_date"]) != "")
                {
                    model.fini_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["fini_date"]));
                }

                model.other1=UtilityHandler.ToStringEx(dr["other1"]);
                model.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                model.pay_way = UtilityHandler.ToStringEx(dr["pay_way"]);
                model.card_no = UtilityHandler.ToStringEx(dr["card_no"]);

                if (dr["update_time"] != null && UtilityHandler.ToStringEx(dr["update_time"]) != "")
                {
                    model.update_time = DateTime.Parse(UtilityHandler.ToStringEx(dr["update_time"]));
                }
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 查询 - 订货明细
        /// <summary>
        /// Returns the detail lines of one order as JSON; sheetNo is the only filter and is always
        /// applied.
        /// </summary>
        public override Result SelectPosSale(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
            // The comma join with a.item_no=b.item_no is an inner join, so a detail line whose
            // item is missing from view_item_info is left out of the result.
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", SafeSql(param.sheetNo));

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
        /// Maps rows of the SelectPosSale query to pos_t_sale_dj models; cost_price is not in that
        /// query and is not set here.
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
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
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
                // The view column item_unit_no is stored in the model's unit_no property.
                model.unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// Changes the status of one order found by sheet_no. type "2" marks it finished; any other
        /// type, including null, marks it '3'.
        /// </summary>
        public override Result UpPosMaster(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string errMsg = string.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update pos_t_saleorder_master set   ");
            // Only the "2" branch also stamps fini_date with the server time; the other branch
            // leaves fini_date as it was.
            if (param.type == "2")
            {
                strSql.Append("  fini_date =getdate(), order_flag='2' ");
            }
            else
            {
                strSql.Append(" order_flag='3' ");
            }
            strSql.AppendFormat("  WHERE flow_no='{0}'", SafeSql(param.sheet_no));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + strSql.ToString());
            // Success means at least one row was updated; an unknown sheet_no updates nothing and
            // returns "失败" with bResult false.
            int rint = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rint > 0)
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



        #region 查询 - 销售
        /// <summary>
        /// Lists sales-flow lines with item data and the branch storage location, filtered like
        /// SelectPosMaster but without a customer-name filter.
        /// </summary>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
            // The stock-target table is left-joined, so a line with no storage record is still
            // returned with null storage_no and storage_name, while view_item_info is inner-joined
            // through the WHERE clause.
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
            // The condition in parentheses is true for every row, because '0'='0' holds;
            // approve_flag therefore does not filter the result.
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", SafeSql(param.deal_man));
            }
            // Here sup_tel is matched inside vip_no, not against a telephone column.
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SafeSql(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.flow_no='{0}'", SafeSql(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", SafeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", SafeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // DataTableChangeList maps columns to pos_t_saleflowResult properties by the library's
            // own rules, so no hand-written mapper is needed.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<pos_t_saleflowResult> list = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
                result.oResult = JsonHelp.ToString(list);
                result.bResult = true;
            }
            else
            {
                // No rows still counts as success; only errMsg "无数据" tells the caller the list is
                // empty.
                result.bResult = true;
                result.errMsg="无数据";
            }
            return result;
        }

        /// <summary>
        /// Loads one sale for a return: it checks that the sale has not been returned and that it
        /// exists, then returns its lines and payments together. Both early exits set bResult true,
        /// so callers must read sErrCode to tell them from a normal result.
        /// </summary>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sqlWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();

            // This count checks flow_no in pos_t_retflow and runs first, so an order that is both
            // returned and present in the sales flow reports 7001, not its detail.
            strSql.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", SafeSql(param.sheetNo));
            //检查是否已经退货
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) > 0)
            {
                result.errMsg = "已退货";
                result.sErrCode = UtilityHandler.ToStringEx(7001);
                result.bResult = true;
                return result;
            }
            strSql = new StringBuilder();
            // 7002 is returned when pos_t_saleflow has no line for the sheet number, including
            // when sheetNo is null or empty.
            strSql.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SafeSql(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strSql))) <= 0)
            {
                result.errMsg = "未查询到该订单";
                result.sErrCode = UtilityHandler.ToStringEx(7002);
                result.bResult = true;
                return result;
            }


            // Same line query as SelectPosSaleFlow, adding the operator name; filters for branch
            // and vip_no are optional, and flow_no is always applied.
            strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name   ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
            // The operator table is left-joined only for oper_type '3000' or '1000', so an
            // operator of another type leaves oper_name null without dropping the line.
            strSql.Append("  left join sa_t_operator_i d on   d.oper_id=a.oper_id  and d.oper_type in('3000','1000') , view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                var branchNo = param.branchNo;
                strSql.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", SafeSql(param.sup_tel));
            }

            // The sheet filter is added unconditionally, because this method always returns a
            // single sale.
            strSql.AppendFormat(" and a.flow_no='{0}'", SafeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());

            // Detail and pay lists are filled only when their queries return rows; otherwise they
            // stay unset in the JSON.
            QianTaiRetSaleResult retResult = new QianTaiRetSaleResult();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                retResult.detail = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
            }

            // Payment lines are read from pos_t_payflow by the same flow_no, independently of the
            // line query's branch and vip_no filters.
            strSql = new StringBuilder();
            strSql.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
            strSql.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
            strSql.Append(" from pos_t_payflow");
            strSql.AppendFormat(" where  flow_no='{0}'", SafeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + strSql.ToString());
            DataTable dtPay = DbHelperSQL.QueryTable(strSql.ToString());
            if (dtPay != null && dtPay.Rows != null && dtPay.Rows.Count > 0)
            {
                retResult.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(dtPay);
            }
            // The combined object is serialised once, so callers receive one JSON document holding
            // both detail and pay.
            result.oResult = JsonHelp.ToString<QianTaiRetSaleResult>(retResult);
            result.bResult = true;
            return result;
        }
        #endregion

        #region 退货查询
        /// <summary>
        /// Reports whether the sheet number already appears as ret_flowno in pos_t_retflow,
        /// returning "1" if it does and "0" otherwise.
        /// </summary>
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;

            if (param == null || param.softid != -2)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // This checks ret_flowno, whereas SelectRetPosSaleFlow checks flow_no in the same
            // table, so the two methods look up a sheet number in different columns.
            int count = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'" , SafeSql(param.sheetNo)));
            if (count > 0)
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
