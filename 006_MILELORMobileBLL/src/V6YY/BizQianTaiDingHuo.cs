/*
 * Handles wholesale orders end to end. It uploads orders as master and detail rows into
 * pos_t_saleorder_master and pos_t_sale_dj, lists open orders and their lines, marks orders
 * finished or closed, and looks up sales flow, return status and payment rows. Each public method
 * first rejects a missing request or one whose softid is not -32. Queries are built as SQL text,
 * with filter values passed through SafeSql, run through DbHelperSQL, mapped into model lists and
 * serialized to JSON in Result.oResult. PosAdd queues every insert first and hands them to the
 * database together only after every uploaded order has passed its checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// 批发订货
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. Null passes through as null, and AppendFormat or
            // string.Format then render it as an empty string, giving a literal such as
            // flow_no=''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批发订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override SaveReturnResult  PosAdd(List<posUpdata> models)
        {
            // The result starts as a failure and only PosAdd's final execution step can set
            // boolReturn to true.
            var result = new SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;
            SqlParameter[] parameters = null;
            // Collects the insert commands for all orders in the batch, so a failure in any later
            // order also discards the commands queued for earlier ones.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            decimal dtotal;
            bi_t_item_infoResult modelItem;
            // Each order is validated in turn, and every error path returns before the queued
            // commands are executed, so a rejected batch writes nothing.
            foreach (var model in models)
            {
                // A null master or any softid other than -32 rejects the whole batch, including
                // orders already checked.
                if (model.master == null || model.master.softid != -32)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.flow_no);

               
                /*　通过单号判断　*/
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SafeSql(model.master.flow_no) + "'") > 0)
                {
                    // An order whose flow_no already exists in the master table is skipped without
                    // error, so uploading the same order again adds no duplicate master or detail
                    // rows.
                    continue;

                }

                // Reset per order, then summed from the detail lines' sale_money and compared with
                // the master's order_total after the detail loop.
                dtotal = 0;
                strSql = new StringBuilder();
                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,oper_id,");
                strSql.Append("oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,sale_man)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,@oper_id,");
                // update_time comes from the server clock via getdate() rather than from a
                // parameter, so the master has one fewer parameter than listed columns.
                strSql.Append("@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate(),@sale_man)");

                // Values below are assigned by array index, so this parameter order must stay in
                // step with the index assignments that follow.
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
                        new SqlParameter("@card_no", SqlDbType.VarChar,30),
                        new SqlParameter("@sale_man", SqlDbType.VarChar,4)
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
                // pay_way is not stored as uploaded but passed through
                // BizQianTaiShangChuan.GetPayWay first.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(model.master.pay_way);
                parameters[20].Value = model.master.card_no;
                parameters[21].Value = model.master.sale_man;

                // The command is only queued here; nothing reaches the database until the whole
                // batch has been checked.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                foreach (pos_t_sale_dj detailModel in model.detail)
                {

					// Each detail's item_no must resolve through BizGoods.GetInfo; an unknown item
					// aborts the entire upload with the order number and item id in the message.
					modelItem = new BizGoods().GetInfo(detailModel.item_no);
					if (modelItem == null || modelItem.item_no == null)
					{
						result.errmessage = "批发订货单号[" + model.master.flow_no + "] 与其关联的商品ID:" + detailModel.item_no + " 不存在!";
						return result;
					}
	
					// A missing or non-positive cost_price is replaced by the item's price, and
					// this modifies the caller's detail object, e.g. cost_price 0 with item price
					// 12.5 stores 12.5.
					if (detailModel.cost_price == null || detailModel.cost_price <=0)
						detailModel.cost_price = modelItem.price;

                    // ToDecimalEx converts sale_money for the running sum, e.g. lines of 30.00 and
                    // 20.50 give dtotal 50.50.
                    dtotal = dtotal + detailModel.sale_money.ToDecimalEx();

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

                    // The detail row takes flow_no, branch_no, oper_id and the other header-like
                    // values from the detail object itself, not from the master.
                    parameters[0].Value = detailModel.flow_id;
                    parameters[1].Value = detailModel.flow_no;
                    parameters[2].Value = detailModel.branch_no;
                    parameters[3].Value = detailModel.item_no;
                    parameters[4].Value = detailModel.source_price;
                    parameters[5].Value = detailModel.sale_price;
                    parameters[6].Value = detailModel.sale_qnty;
                    parameters[7].Value = detailModel.sale_money;
                    parameters[8].Value = detailModel.sell_way;
                    parameters[9].Value = detailModel.oper_id;
                    parameters[10].Value = detailModel.sale_man;
                    parameters[11].Value = detailModel.counter_no;
                    parameters[12].Value = detailModel.oper_date;
                    parameters[13].Value = detailModel.other1;
                    parameters[14].Value = detailModel.item_subno;
                    parameters[15].Value = detailModel.special_type;
                    parameters[16].Value = detailModel.jh;
                    parameters[17].Value = detailModel.work_group;
                    parameters[18].Value = detailModel.cost_price;
                    //保存本地
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));

                    Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                }

                //金额判断
                if (dtotal != model.master.order_total)
                {
                    // Decimal comparison is exact, so 50.50 and 50.5 match but 50.50 against 50.49
                    // fails. The message shows both sums and the batch is abandoned before
                    // anything executes.
                    result.errmessage = "上传单号[" + model.master.flow_no + "] 金额不相等 " + dtotal + "," + model.master.order_total + "";
                    result.boolReturn = false;
                    return result;
                }

            }
            // All queued master and detail inserts go to ExecuteSqlTranByUp in one call; its
            // return value converted to an int must be positive to report success.
            if (DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx() > 0)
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
        /// 批发订货信息查询
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
        public override Result SelectPosMaster(PosOrderParam param)
        {
			// Lists open order masters filtered by the optional fields of param; a run with no
			// matching rows still reports success with oResult left unset.
			var result = new Result();
			var dtResult = new DataTable();

			result.bResult = false;
			if (param == null || param.softid !=-32)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
 
				return result;
			}

			string strWhere = string.Empty;

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,sale_man,");
            sbSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // ISNULL(order_flag,'0')='0' keeps only orders whose flag is null or '0'; UpPosMaster
            // sets '2' or '3', which removes an order from this list.
            sbSql.Append(" FROM pos_t_saleorder_master  T1  WHERE ISNULL(T1.order_flag,'0')='0' ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
			{
				// Branch is a prefix match, e.g. branchNo "01" matches branches "01" and "0102".
				sbSql.AppendFormat(" and T1.branch_no like '{0}%'", SafeSql(param.branchNo));
			}
			if (!string.IsNullOrWhiteSpace(param.deal_man))
			{
				sbSql.AppendFormat(" and T1.oper_id='{0}'", SafeSql(param.deal_man));
			}
			if (!string.IsNullOrWhiteSpace(param.sup_no))
			{
				// sup_no is matched as a substring of cust_name, and sup_tel as a substring of
				// cust_tel.
				sbSql.AppendFormat(" and T1.cust_name like '%{0}%'", SafeSql(param.sup_no));
			}
			if (!string.IsNullOrWhiteSpace(param.sup_tel))
			{
				sbSql.AppendFormat(" and T1.cust_tel like '%{0}%'", SafeSql(param.sup_tel));
			}
			if (!string.IsNullOrWhiteSpace(param.sheetNo))
			{
				sbSql.AppendFormat(" and T1.flow_no='{0}'", SafeSql(param.sheetNo));
			}

			// The date range is compared as text literals that SQL Server converts; endDate is
			// applied only when beginDate is also given.
			if (!string.IsNullOrEmpty(param.beginDate))
			{
				sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SafeSql(param.beginDate));

				if (!string.IsNullOrEmpty(param.endDate))
				{
					sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SafeSql(param.endDate));
				}
			}
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询主表 参数sql： " + sbSql.ToString());
			dtResult = DbHelperSQL.QueryTable(sbSql.ToString());
			if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
			{
				// Rows are mapped through DataRowToPosModel and the list is serialized to JSON.
				result.oResult = JsonHelp.ToString(DataRowToPosModel(dtResult));
			}

			result.bResult = true;
			return result;
        }

        /// <summary>
        /// dataTable 转换 实体
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            // Builds one model per row. Every string column goes through ToStringEx and every
            // amount through ToDecimalEx. A date is parsed with DateTime.Parse from its string
            // form and only when that string is non-empty, so null dates leave the model's
            // default.
            var vlistModel = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_saleorder_master();
                model.softid = -3;
                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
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
                    model.ydsh_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["ydsh_date"]));
                model.ydsh_branch = UtilityHandler.ToStringEx(dr["ydsh_branch"]);
                if (dr["out_date"] != null && UtilityHandler.ToStringEx(dr["out_date"]) != "")
                    model.out_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["out_date"]));
                model.out_man = UtilityHandler.ToStringEx(dr["out_man"]);
                model.order_flag = UtilityHandler.ToStringEx(dr["order_flag"]);
                if (dr["fini_date"] != null && UtilityHandler.ToStringEx(dr["fini_date"]) != "")
                    model.fini_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["fini_date"]));
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                model.pay_way = UtilityHandler.ToStringEx(dr["pay_way"]);
                model.card_no = UtilityHandler.ToStringEx(dr["card_no"]);
                if (dr["update_time"] != null && UtilityHandler.ToStringEx(dr["update_time"]) != "")
                    model.update_time = DateTime.Parse(UtilityHandler.ToStringEx(dr["update_time"]));
                model.sale_man = UtilityHandler.ToStringEx(dr["sale_man"]);
                
                vlistModel.Add(model);
              
            }
            // An empty table yields an empty list rather than null.
            return vlistModel;
        }

        /// <summary>
        /// Returns the detail lines of one order (param.sheetNo) with item name, unit and size. The
        /// join to view_item_info is an inner join, so lines whose item_no has no row in that view
        /// are not returned.
        /// </summary>
        public override Result SelectPosSale(PosOrderParam param)
        {
			var result = new Result();
			var dtResult = new DataTable();

			result.bResult = false;
			if (param == null || param.softid !=-32)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
 
				return result;
			}

			string strWhere = string.Empty;

			StringBuilder sbSql = new StringBuilder();
			sbSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
			sbSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
			sbSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
			// sheetNo is the only filter; the other fields of param are ignored here apart from
			// softid.
			sbSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", SafeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询明细 参数sql： " + sbSql.ToString());
			dtResult = DbHelperSQL.QueryTable(sbSql.ToString());
            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosSaleModel(dtResult));
            }

			result.bResult = true;
			return result;
        }


        /// <summary>
        /// dataTable 转换 实体
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(DataTable dts)
        {
            // Maps the joined detail rows. The view's item_unit_no column is stored in unit_no,
            // and cost_price is not selected, so it is not set.
            var vlistModel = new List<pos_t_sale_dj>();
            pos_t_sale_dj model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_sale_dj();
                model.flow_id = UtilityHandler.ToDecimalEx(dr["flow_id"]);
                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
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
                model.unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                
                vlistModel.Add(model);
              
            }
            return vlistModel;
        }

        /// <summary>
        /// Changes the status of one order. type "2" stamps fini_date with the server time and sets
        /// order_flag '2'. Any other type, including null, sets order_flag '3' without touching
        /// fini_date.
        /// </summary>
        public override Result UpPosMaster(ApproveParam param)
        {
			var result = new Result();

			result.bResult = false;
			if (param == null || param.softid !=-32)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
 
				return result;
			}

			string strWhere = string.Empty;
			StringBuilder sbSql = new StringBuilder();
			
			sbSql.Append(" update pos_t_saleorder_master set   ");

			if (param.type == "2")
			{
				sbSql.Append("  fini_date =getdate(), order_flag='2' ");
			}
			else
			{
				sbSql.Append(" order_flag='3' ");
			}
			
			sbSql.AppendFormat("  WHERE flow_no='{0}'", SafeSql(param.sheet_no));


            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + sbSql.ToString());
			// Success requires at least one updated row, so an unknown sheet_no returns "失败" with
			// bResult false.
			int iResult = DbHelperSQL.ExecuteSql(sbSql.ToString());
			if (iResult > 0)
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
        /// Lists sales-flow lines with item data and storage location. The stock-target table is
        /// left-joined on branch and item, so missing storage yields null storage columns, while
        /// view_item_info is inner-joined.
        /// </summary>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
			var result = new Result();
			var dtResult = new DataTable();

			result.bResult = false;
			if (param == null || param.softid !=-32)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
 
				return result;
			}

			string strWhere = string.Empty;

			StringBuilder sbSql = new StringBuilder();
			sbSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
			sbSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
			sbSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
			sbSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
			sbSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
			sbSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

			if (!string.IsNullOrWhiteSpace(param.branchNo))
			{
				sbSql.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(param.branchNo));
			}
			if (!string.IsNullOrWhiteSpace(param.deal_man))
			{
				sbSql.AppendFormat(" and a.oper_id='{0}'", SafeSql(param.deal_man));
			}
			// Here sup_tel filters vip_no as a substring rather than a telephone column.
			if (!string.IsNullOrWhiteSpace(param.sup_tel))
			{
				sbSql.AppendFormat(" and a.vip_no like '%{0}%'", SafeSql(param.sup_tel));
			}
			if (!string.IsNullOrWhiteSpace(param.sheetNo))
			{
				sbSql.AppendFormat(" and a.flow_no='{0}'", SafeSql(param.sheetNo));
			}

			if (!string.IsNullOrEmpty(param.beginDate))
			{
				sbSql.AppendFormat(" and a.[oper_date] >= '{0}'", SafeSql(param.beginDate));

				if (!string.IsNullOrEmpty(param.endDate))
				{
					sbSql.AppendFormat(" and a.[oper_date] <= '{0}'", SafeSql(param.endDate));
				}
			}
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + sbSql.ToString());
			dtResult = DbHelperSQL.QueryTable(sbSql.ToString());
			if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
			{
				// DataTableChangeList maps the table's rows into pos_t_saleflowResult objects
				// before JSON serialization.
				var datalist = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dtResult);

				result.oResult = JsonHelp.ToString(datalist);
				result.bResult = true;
			}
			else
			{
				// No rows is still reported as success, with the message "无数据" and no oResult.
				result.bResult = true;
				result.errMsg = "无数据";
			}

			return result;
        }

        /// <summary>
        /// Prepares a sale for return. The checks run in order: if pos_t_retflow already has rows
        /// for the flow_no it answers HadRetGood, and if pos_t_saleflow has none it answers
        /// CheckOut. Both early exits set bResult true, so callers must read sErrCode to tell them
        /// from a normal lookup.
        /// </summary>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {
			var result = new Result();
			var dtResult = new DataTable();

			result.bResult = false;
			if (param == null || param.softid !=-32)
			{
				result.errMsg = "企业ID为空或不合法，请上传企业ID!";
 
				return result;
			}

			string strWhere = string.Empty;


			#region 判断语句

			//是否退货
			var sbret = new StringBuilder();
			sbret.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", SafeSql(param.sheetNo));

			if (DbHelperSQL.GetSingle(sbret.ToStringEx()).ToIntEx() > 0)
			{
				result.errMsg = "已退货";
				result.sErrCode = ((int)ErrorCode.HadRetGood).ToStringEx();
				result.bResult = true;
				return result;
			}

			sbret = new StringBuilder();
			sbret.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SafeSql(param.sheetNo));
			if (DbHelperSQL.GetSingle(sbret.ToStringEx()).ToIntEx() <= 0)
			{
				result.errMsg = "未查询到该订单";
				result.sErrCode = ((int)ErrorCode.CheckOut).ToStringEx();
				result.bResult = true;
				return result;
			}

			#endregion

			StringBuilder sbSql = new StringBuilder();
			sbSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
			sbSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
			sbSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
			sbSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name   ");
			sbSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
			// The operator table is left-joined only for oper_type 3000 or 1000, so other
			// operators leave oper_name null without dropping the line.
			sbSql.Append("  left join sa_t_operator_i d on   d.oper_id=a.oper_id  and d.oper_type in('3000','1000') , view_item_info b  ");
			sbSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

			if (!string.IsNullOrWhiteSpace(param.branchNo))
			{
				string sbn= param.branchNo;
				sbSql.AppendFormat(" and a.branch_no like '{0}%'", SafeSql(sbn));
			}
			if (!string.IsNullOrWhiteSpace(param.sup_tel))
			{
				sbSql.AppendFormat(" and a.vip_no like '%{0}%'",  SafeSql(param.sup_tel));
			}
			// Unlike SelectPosSaleFlow, the flow_no condition is always added here, even when
			// sheetNo is empty.
			sbSql.AppendFormat(" and a.flow_no='{0}'",  SafeSql(param.sheetNo));
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + sbSql.ToString());
			dtResult = DbHelperSQL.QueryTable(sbSql.ToString());
			// detail and pay stay unset when their queries return no rows, and the object is
			// serialized either way.
			var backresult = new QianTaiRetSaleResult();

            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
				var datalist = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dtResult);

				backresult.detail = datalist;
			}

			#region 支付信息


			// Payment rows are fetched by the same flow_no as the sale lines.
			sbSql = new StringBuilder();
			sbSql.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
			sbSql.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
			sbSql.Append(" from pos_t_payflow");
			sbSql.AppendFormat(" where  flow_no='{0}'", SafeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + sbSql.ToString());
			var payResult = DbHelperSQL.QueryTable(sbSql.ToString()); 

			if (payResult != null && payResult.Rows != null && payResult.Rows.Count > 0)
			{
				// Rows are mapped into pos_t_payflowParam objects.
				backresult.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(payResult);

			}

			#endregion


			// The combined detail and payment object becomes the JSON in oResult, with bResult
			// true even if both lists are empty.
			result.oResult = JsonHelp.ToString(backresult);
			result.bResult = true;

			return result;

        }

        /// <summary>
        ///  退货完成
        /// </summary>
        /// <returns></returns>
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            // Only reads. It counts pos_t_retflow rows whose ret_flowno equals sheetNo and sets
            // oResult to "1" when any exist and "0" otherwise. A valid request always ends with
            // bResult true.
            var result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -32)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            // This checks ret_flowno, whereas SelectRetPosSaleFlow checks flow_no in the same
            // table.
            var ret = DbHelperSQL.GetCount("pos_t_retflow",string.Format(" ret_flowno='{0}'",SafeSql(param.sheetNo)));

            if (ret > 0)
            {
                result.oResult = "1";

            }
            else
                result.oResult = "0";

            result.bResult = true;
            
            return result;
        }
    }
}
