/*
 * Handles front-counter order documents: PosAdd checks uploaded orders and their detail lines and
 * stores them, SelectPosMaster and SelectPosSale read open orders and their lines back as JSON,
 * and UpPosMaster closes an order by changing its order_flag. SelectPosSaleFlow and
 * SelectRetPosSaleFlow read completed sales from pos_t_saleflow, the latter also reporting a prior
 * return and the payments, while ExecSaleRetflow only reports whether a return already exists.
 * Every public entry first requires softid to equal -31 and otherwise returns a failure result
 * with an error message. Filter values are spliced into SQL text after SqlSafe doubles their
 * single quotes, while PosAdd binds SqlParameter arrays and runs every queued insert in one call
 * at its end.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;

using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;


namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Each public method builds its own result object and SQL text, so calls share no state and
    /// may come in any order; the two DataRowTo mappers are public and feed the JSON for
    /// SelectPosMaster and SelectPosSale.
    /// </summary>
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and String.Format then writes it as an empty string,
        /// so a missing sheet number matches flow_no=''.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one insert for each order master and one for each of its detail lines, queuing
        /// them all in sqllist; nothing reaches the database until ExecuteSqlTranByUp at the end,
        /// so any early return writes nothing, including orders already queued.
        /// </summary>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            SaveReturnResult result = new SaveReturnResult();
            StringBuilder strSql = null;
            result.boolReturn = false;
            SqlParameter[] parameters = null;
            // Collects the commands for every order in the upload so they are executed together in
            // a single call.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // Running sum of detail sale_money for the current order, reset at the start of each
            // order and compared with order_total once its lines are queued.
            decimal de_money = 0;
           
            foreach (posUpdata pos in models)
            {
                // The whole upload fails on the first order without a master or with a softid
                // other than -31, even if earlier orders were valid.
                if (pos.master == null || ((IParam)pos.master).softid != -31)
                {
                    result.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + ((IParam)pos.master).softid + ",单号：" + pos.master.flow_no);
                // An order whose flow_no already exists in pos_t_saleorder_master is skipped
                // silently, so re-sending the same upload adds no duplicate; if every order is
                // skipped, sqllist stays empty.
                int otherNum = DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + SqlSafe(pos.master.flow_no) + "'");
                if (otherNum > 0)
                {
                    continue;
                }
                de_money = 0;
                strSql = new StringBuilder();

                strSql.Append("insert into pos_t_saleorder_master(");
                strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,oper_id,");
                strSql.Append("oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,deal_no)");
                strSql.Append("values(");
                strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,@oper_id,");
                strSql.Append("@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate(),@deal_no)");
                // The parameter order must match the column list above index by index, because
                // values are assigned by position below; the declared sizes set the types and
                // lengths used for binding.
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
					new SqlParameter("@deal_no", SqlDbType.VarChar,4),
                          };
                parameters[0].Value = pos.master.flow_no;
                parameters[1].Value = pos.master.branch_no;
                parameters[2].Value = pos.master.jh;
                parameters[3].Value = pos.master.work_group;
                parameters[4].Value = pos.master.cust_name;
                parameters[5].Value = pos.master.coin_no;
                parameters[6].Value = pos.master.coin_rate;
                parameters[7].Value = pos.master.order_amount;
                parameters[8].Value = pos.master.cust_addr;
                parameters[9].Value = pos.master.cust_tel;
                parameters[10].Value = pos.master.order_total;
                parameters[11].Value = pos.master.oper_id;
                parameters[12].Value = pos.master.oper_date;
                parameters[13].Value = pos.master.ydsh_date;
                parameters[14].Value = pos.master.ydsh_branch;
                parameters[15].Value = pos.master.out_date;
                parameters[16].Value = pos.master.out_man;
                parameters[17].Value = pos.master.other1;
                parameters[18].Value = pos.master.cm_branch;
                // The uploaded pay_way is passed through BizQianTaiShangChuan.GetPayWay before it
                // is stored, so the stored value is whatever that method returns.
                parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(pos.master.pay_way);
                parameters[20].Value = pos.master.card_no;
                // The deal_no column receives the master's sale_man; DataRowToPosModel reads
                // deal_no back into sale_man, keeping the round trip consistent.
                parameters[21].Value = pos.master.sale_man;
          
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizQianTaiDingHuo),"[pos_t_saleorder_master表]新增 参数：sheet_no "+parameters[0].Value+",branch_no "+parameters[1].Value +" ；SQL语句："+strSql.ToString());
                bi_t_item_infoResult model = null;
                foreach (pos_t_sale_dj temp in pos.detail)
                {
                    // Each detail line's item_no must be found by BizGoods.GetInfo; one unknown
                    // item fails the whole upload with the order and item named in the message.
                    model = new BizGoods().GetInfo(temp.item_no);
                    if (model == null || model.item_no == null)
                    {
                        result.errmessage = "批发订货单号[" + pos.master.flow_no + "] 与其关联的商品ID:" + temp.item_no + " 不存在!";
                        return result;
                        
                    }
                    // A missing or non-positive cost_price is replaced by the catalog price from
                    // GetInfo; this writes into the caller's detail object as well as the insert.
                    if (temp.cost_price == null || temp.cost_price <= 0)
                        temp.cost_price = model.price;
                    // Example: lines with sale_money 30 and 20 give de_money 50, which must equal
                    // order_total exactly; 49.99 would fail the check below.
                    de_money += temp.sale_money.ToDecimalEx();

                     strSql=new StringBuilder();

			          strSql.Append("insert into pos_t_sale_dj(");
			          strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
			          strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,color_no,cm_no,unit_no,cost_price)");
			          strSql.Append("values(");
			          strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
			          strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@color_no,@cm_no,@unit_no,@cost_price)");
			          // As with the master insert, these parameters are filled by index, so any
			          // column added to the list above needs a parameter at the same position.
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
					new SqlParameter("@color_no", SqlDbType.VarChar,6),
					new SqlParameter("@cm_no", SqlDbType.VarChar,6),
					new SqlParameter("@unit_no", SqlDbType.VarChar,10),
					new SqlParameter("@cost_price", SqlDbType.Decimal,9)};
			          parameters[0].Value = temp.flow_id;
			          // Each detail row takes flow_no from the detail itself, not from the master,
			          // so the uploaded lines must already carry their order's number.
			          parameters[1].Value = temp.flow_no;
			          parameters[2].Value = temp.branch_no;
			          parameters[3].Value = temp.item_no;
			          parameters[4].Value = temp.source_price;
			          parameters[5].Value = temp.sale_price;
			          parameters[6].Value = temp.sale_qnty;
			          parameters[7].Value = temp.sale_money;
			          parameters[8].Value = temp.sell_way;
			          parameters[9].Value = temp.oper_id;
			          parameters[10].Value = temp.sale_man;
			          parameters[11].Value = temp.counter_no;
			          parameters[12].Value = temp.oper_date;
			          parameters[13].Value = temp.other1;
			          parameters[14].Value = temp.item_subno;
			          parameters[15].Value = temp.special_type;
			          parameters[16].Value = temp.jh;
			          parameters[17].Value = temp.work_group;
			          parameters[18].Value = temp.color_no;
			          parameters[19].Value = temp.cm_no;
			          parameters[20].Value = temp.unit_no;
			          parameters[21].Value = temp.cost_price;
			
			            sqllist.Add(new CommandInfo(strSql.ToString(),parameters));
                        Log.WriteDebug(typeof(BizQianTaiDingHuo),"[pos_t_sale_dj表]新增 参数：sheet_no "+parameters[1].Value+",item_id "+parameters[3].Value +" ；SQL语句："+strSql.ToString());
			

                }
                    // Checked after all lines of the order are queued; a mismatch returns at once
                    // with both amounts in the message, and no queued command for any order is
                    // executed.
                    if (de_money != pos.master.order_total)
                    {
                        result.errmessage = "上传单号[" + pos.master.flow_no + "] 金额不相等 " + de_money + "," + pos.master.order_total;
                        result.boolReturn = false;
                        return result;
                    }
                }

            // Only a positive count from ExecuteSqlTranByUp counts as success; zero, including an
            // empty queue, gives the failure message.
            int rowsAffected = DbHelperSQL.ExecuteSqlTranByUp(sqllist).ToIntEx();
            if (rowsAffected > 0)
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
        /// Lists orders whose order_flag is NULL or '0', narrowed by whichever filters are filled
        /// in, and returns them as a JSON list through DataRowToPosModel.
        /// </summary>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,deal_no,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // ISNULL treats a NULL flag as '0', so new orders stay listed until UpPosMaster sets
            // the flag to '2' or '3'.
            strSql.Append(" FROM pos_t_saleorder_master  T1  WHERE ISNULL(T1.order_flag,'0')='0' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // Branch is a prefix match, e.g. branchNo 01 matches branch_no 01 and 0105.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(param.branchNo));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no is matched as a substring of cust_name, and sup_tel below as a substring
                // of cust_tel.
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
            // endDate is applied only together with beginDate; an endDate alone adds no date
            // filter, and both values are compared as text that SQL Server converts to dates.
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
            // With no rows, oResult stays unset but bResult is still true, so an empty list is a
            // success rather than an error.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<pos_t_saleorder_master>>(DataRowToPosModel(dt));
            }
            result.bResult = true;

            return result;
        
        }

        /// <summary>
        /// Copies each row of the SelectPosMaster query into a pos_t_saleorder_master, marking
        /// every model with softid -31. The DataRow indexer returns DBNull.Value, not null, for a
        /// NULL column, so the null tests pass for every selected column and NULL handling falls to
        /// ToStringEx and ToDecimalEx.
        /// </summary>
        public List<pos_t_saleorder_master> DataRowToPosModel(DataTable dts)
        {
            List<pos_t_saleorder_master> listmodel = new List<pos_t_saleorder_master>();
                pos_t_saleorder_master model = null;
                foreach (DataRow row in dts.Rows)
                {
                    model = new pos_t_saleorder_master();
                     ((IParam)model).softid = -31;
			if(row["flow_no"]!=null)
			{
				model.flow_no=row["flow_no"].ToStringEx();
			}
			if(row["branch_no"]!=null)
			{
				model.branch_no=row["branch_no"].ToStringEx();
			}
            if (row["oper_id"] != null)
			{
				model.oper_id=row["oper_id"].ToStringEx();
			}
            // Dates are parsed only when the text is not empty, which keeps DateTime.Parse from
            // receiving an empty string; the same guard is used for every date column below.
            if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
			{
				model.oper_date=DateTime.Parse(row["oper_date"].ToStringEx());
			}
			if(row["jh"]!=null)
			{
				model.jh=row["jh"].ToStringEx();
			}
			if(row["work_group"]!=null)
			{
				model.work_group=row["work_group"].ToStringEx();
			}
			if(row["cust_name"]!=null)
			{
				model.cust_name=row["cust_name"].ToStringEx();
			}
			if(row["coin_no"]!=null)
			{
				model.coin_no=row["coin_no"].ToStringEx();
			}
			if(row["coin_rate"]!=null)
			{
				model.coin_rate=row["coin_rate"].ToDecimalEx();
			}
			if(row["order_amount"]!=null)
			{
				model.order_amount=row["order_amount"].ToDecimalEx();
			}
			if(row["cust_addr"]!=null)
			{
				model.cust_addr=row["cust_addr"].ToStringEx();
			}
			if(row["cust_tel"]!=null)
			{
				model.cust_tel=row["cust_tel"].ToStringEx();
			}
			if(row["order_total"]!=null)
			{
				model.order_total=row["order_total"].ToDecimalEx();
			}
           
			if(row["ydsh_date"]!=null && row["ydsh_date"].ToStringEx() != "")
			{
				model.ydsh_date=DateTime.Parse(row["ydsh_date"].ToStringEx());
			}
			if(row["ydsh_branch"]!=null)
			{
				model.ydsh_branch=row["ydsh_branch"].ToStringEx();
			}
			if(row["out_date"]!=null && row["out_date"].ToStringEx() != "" )
			{
				model.out_date=DateTime.Parse(row["out_date"].ToStringEx());
			}
			if(row["out_man"]!=null)
			{
				model.out_man=row["out_man"].ToStringEx();
			}
			if(row["order_flag"]!=null)
			{
				model.order_flag=row["order_flag"].ToStringEx();
			}
			if(row["fini_date"]!=null && row["fini_date"].ToStringEx() != "" )
			{
				model.fini_date=DateTime.Parse(row["fini_date"].ToStringEx());
			}
			if(row["other1"]!=null)
			{
				model.other1=row["other1"].ToStringEx();
			}
			if(row["cm_branch"]!=null)
			{
				model.cm_branch=row["cm_branch"].ToStringEx();
			}
			if(row["pay_way"]!=null)
			{
				model.pay_way=row["pay_way"].ToStringEx();
			}
			if(row["card_no"]!=null)
			{
				model.card_no=row["card_no"].ToStringEx();
			}
			if(row["update_time"]!=null && row["update_time"].ToStringEx() != "")
			{
				model.update_time=DateTime.Parse(row["update_time"].ToStringEx());
			}
            // deal_no is read into sale_man, mirroring PosAdd, which writes sale_man into deal_no.
            if (row["deal_no"] != null)
            {
                model.sale_man = row["deal_no"].ToStringEx();
            }
            listmodel.Add(model);
                }
                return listmodel;
           
        }

         /// <summary>
         /// Returns the detail lines of one order by flow_no as JSON, with item name, unit and size
         /// taken from view_item_info.
         /// </summary>
         public override Result SelectPosSale(PosOrderParam param)
         {
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
             string strWhere=string.Empty;
            StringBuilder strSql=new StringBuilder();
            strSql.Append( " SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size,a.color_no,a.cm_no ");
            // The comma join with the WHERE on item_no is an inner join, so a line whose item is
            // not in view_item_info is not returned.
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");	
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ",SqlSafe(param.sheetNo));
             Log.WriteDebug(typeof(BizQianTaiDingHuo),"前台订货查询明细 参数sql： "+strSql.ToString());
            dt=DbHelperSQL.QueryTable(strSql.ToString());
            // As in SelectPosMaster, no rows leaves oResult unset with bResult true.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<pos_t_sale_dj>>(DataRowToPosSaleModel(dt));
            }
             result.bResult = true;

            return result;
        
         }

      
        /// <summary>
        /// Maps rows from the SelectPosSale query into pos_t_sale_dj models; it reads item_name,
        /// item_size and item_unit_no, so it expects that query's joined columns.
        /// </summary>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(DataTable dts)
        {
            List<pos_t_sale_dj> listmodel = new List<pos_t_sale_dj>();
                pos_t_sale_dj model = null;
                foreach (DataRow row in dts.Rows)
                {
                    model = new pos_t_sale_dj();
                    if (row["flow_id"] != null)
                    {
                        model.flow_id = row["flow_id"].ToDecimalEx();
                    }
			        if(row["flow_no"]!=null)
			        {
				            model.flow_no=row["flow_no"].ToStringEx();
			        }
			        if(row["branch_no"]!=null)
			        {
				            model.branch_no=row["branch_no"].ToStringEx();
			        }
               
                    if (row["oper_id"] != null)
			        {
				            model.oper_id=row["oper_id"].ToStringEx();
			        }
                    if (row["oper_date"] != null && row["oper_date"].ToStringEx() != "")
			        {
				            model.oper_date=DateTime.Parse(row["oper_date"].ToStringEx());
			        }
			
			        if(row["jh"]!=null)
			        {
				            model.jh=row["jh"].ToStringEx();
			        }
			        if(row["work_group"]!=null)
			        {
				            model.work_group=row["work_group"].ToStringEx();
			        }
			       
			        if(row["other1"]!=null)
			        {
				            model.other1=row["other1"].ToStringEx();
			        }
			if(row["item_no"]!=null)
			{
				model.item_no=row["item_no"].ToStringEx();
			}
			if(row["source_price"]!=null)
			{
				model.source_price=row["source_price"].ToDecimalEx();
			}
			if(row["sale_price"]!=null)
			{
				model.sale_price=row["sale_price"].ToDecimalEx();
			}
			if(row["sale_qnty"]!=null)
			{
				model.sale_qnty=row["sale_qnty"].ToDecimalEx();
			}
			if(row["sale_money"]!=null)
			{
				model.sale_money=row["sale_money"].ToDecimalEx();
			}
			if(row["sell_way"]!=null)
			{
				model.sell_way=row["sell_way"].ToStringEx();
			}
			if(row["sale_man"]!=null)
			{
				model.sale_man=row["sale_man"].ToStringEx();
			}
			if(row["counter_no"]!=null)
			{
				model.counter_no=row["counter_no"].ToStringEx();
			}
			if(row["item_subno"]!=null)
			{
				model.item_subno=row["item_subno"].ToStringEx();
			}
			if(row["special_type"]!=null)
			{
				model.special_type=row["special_type"].ToStringEx();
			}

			
            // item_name and item_size are read without the null test the other columns use.
            model.item_name=row["item_name"].ToStringEx();
            model.item_size=row["item_size"].ToStringEx();
			// The view's item_unit_no is stored in the model's unit_no.
			if(row["item_unit_no"]!=null)
			{
				model.unit_no=row["item_unit_no"].ToStringEx();
			}
			if(row["cm_no"]!=null)
			{
				model.cm_no=row["cm_no"].ToStringEx();
			}
			if(row["color_no"]!=null)
			{
				model.color_no=row["color_no"].ToStringEx();
			}
            listmodel.Add(model);
                }
                return listmodel;
           
        }



         /// <summary>
         /// Closes one order: type "2" sets the finish date to the server time and order_flag to
         /// '2', while any other type, null included, sets order_flag to '3'; either way the order
         /// drops out of SelectPosMaster.
         /// </summary>
         public override Result UpPosMaster(ApproveParam param)
         {
            Result result = new Result();
            result.bResult = false;
            if (param == null || ((RParam)param).softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
             string strWhere= string.Empty;
                StringBuilder strSql=new StringBuilder();
                strSql.Append( " update pos_t_saleorder_master set   ");
                if(param.type=="2")
                {
                    strSql.Append( "  fini_date =getdate(), order_flag='2' " );
                }
                else
                {
                    strSql.Append(" order_flag='3' ");
                }
                // Matches on flow_no alone, so a missing sheet_no becomes flow_no='' and normally
                // updates no row.
                strSql.AppendFormat("  WHERE flow_no='{0}'", SqlSafe(param.sheet_no));
            Log.WriteDebug(typeof(BizQianTaiDingHuo),"前台订货修改主表 参数sql： "+strSql.ToString());
                // Success means at least one row changed; an unknown sheet number gives the
                // failure message.
                int rowsAffected = DbHelperSQL.ExecuteSql(strSql.ToString());
                if (rowsAffected > 0)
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
         /// Searches completed sales in pos_t_saleflow with item details and optional storage
         /// location, and returns them as JSON through the generic DataTableChangeList mapping.
         /// </summary>
         public override Result SelectPosSaleFlow(PosOrderParam param)
         {
             Result result = new Result();
             DataTable dt = new DataTable();
             result.bResult = false;
             if (param == null || param.softid != -31)
             {
                 result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return result;
             }
             string strWhere = string.Empty;
             StringBuilder strSql = new StringBuilder();
             strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
             strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no,a.color_no,a.cm_no, ");
             strSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
             strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
             // The left join on branch and item keeps lines that have no stock target row, leaving
             // storage_no and storage_name empty, while view_item_info is inner-joined on item_no.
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
            
             // Here sup_tel is matched against the member number vip_no, not a telephone column.
             if (!string.IsNullOrWhiteSpace(param.sup_tel))
             {
                 strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlSafe(param.sup_tel));
             }
             if (!string.IsNullOrWhiteSpace(param.sheetNo))
             {
                 strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
             }
             // endDate again applies only when beginDate is also given.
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
             if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
             {
                 List<pos_t_saleflowResult> model = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);
                 result.oResult = JsonHelp.ToString<List<pos_t_saleflowResult>>(model);
                 result.bResult = true;
             }
             else
             {
                 result.bResult = true;
                 result.errMsg = "无数据";
             }

             return result;

         }

         /// <summary>
         /// Prepares a return for one sale: it first reports a sale that already has a return, then
         /// a sale that does not exist, and otherwise returns its lines and payment rows together
         /// as one QianTaiRetSaleResult.
         /// </summary>
         public override Result SelectRetPosSaleFlow(PosOrderParam param)
         {
             Result result = new Result();
             DataTable dt = new DataTable();
             result.bResult = false;
             if (param == null || param.softid != -31)
             {
                 result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return result;
             }
             string strWhere = string.Empty;
             StringBuilder strSql=new StringBuilder();
             // The return check comes before the existence check, so a returned sale is reported
             // as returned even when pos_t_saleflow also has it.
             strSql.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'",SqlSafe(param.sheetNo));
             if (DbHelperSQL.GetSingle(strSql.ToStringEx()).ToIntEx() > 0)
             {
                 result.errMsg = "已退货";
                 // Both early exits set bResult true and put the reason in sErrCode, so callers
                 // must read sErrCode to tell these cases from a full result.
                 result.sErrCode = ((int)ErrorCode.SaleOrderReturned).ToStringEx();
                 result.bResult = true;
                 return result;
             }
             strSql = new StringBuilder();
             strSql.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", SqlSafe(param.sheetNo));
             if (DbHelperSQL.GetSingle(strSql.ToStringEx()).ToIntEx() <= 0)
             {
                 result.errMsg = "未查询到该订单";
                 result.sErrCode = ((int)ErrorCode.NotFoundSaleOrder).ToStringEx();
                 result.bResult = true;
                 return result;
             }
             strSql = new StringBuilder();

             strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
             strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no,a.color_no,a.cm_no , ");
             strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
             strSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name   ");
             strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
             strSql.Append("  left join sa_t_operator_i d on   d.oper_id=a.oper_id  and d.oper_type in('3000','1000') , view_item_info b  ");
             strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");

             if (!string.IsNullOrWhiteSpace(param.branchNo))
             {
                 string branchNo=param.branchNo;
                 strSql.AppendFormat(" and a.branch_no like '{0}%'", SqlSafe(branchNo));
             }

             if (!string.IsNullOrWhiteSpace(param.sup_tel))
             {
                 strSql.AppendFormat(" and a.vip_no like '%{0}%'", SqlSafe(param.sup_tel));
             }
             // The flow_no filter is always added, so this query returns only the lines of the one
             // sale checked above.
             strSql.AppendFormat(" and a.flow_no='{0}'", SqlSafe(param.sheetNo));
             
             Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
             dt = DbHelperSQL.QueryTable(strSql.ToString());
             QianTaiRetSaleResult nresult = new QianTaiRetSaleResult();
             // With no matching lines, detail stays unset; pay is filled the same way from
             // pos_t_payflow, so either part may be absent in the JSON.
             if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
             {
                 nresult.detail = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dt);  
             }
             strSql = new StringBuilder();
             strSql.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
             strSql.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
             strSql.Append(" from pos_t_payflow");
             strSql.AppendFormat(" where  flow_no='{0}'", SqlSafe(param.sheetNo));
             Log.WriteDebug(typeof(BizQianTaiDingHuo),"支付信息 参数sql： "+ strSql.ToString());
             DataTable payDt = DbHelperSQL.QueryTable(strSql.ToString());
             if (payDt != null && payDt.Rows != null && payDt.Rows.Count > 0)
             {
                 nresult.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(payDt);
             }
             result.oResult = JsonHelp.ToString<QianTaiRetSaleResult>(nresult);
             result.bResult = true;

             return result;

         }

         /// <summary>
         /// Only reads: counts pos_t_retflow rows whose ret_flowno equals sheetNo and reports "1"
         /// in oResult if any exist, "0" otherwise, with bResult true in both cases.
         /// </summary>
         public override Result ExecSaleRetflow(PosOrderParam param)
         {
             Result result = new Result();
             result.bResult = false;
             if (param == null || param.softid != -31)
             {
                 result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                 return result;
             }
             // This matches ret_flowno, while SelectRetPosSaleFlow tests flow_no in the same
             // table, so the two checks look up different columns.
             int count = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'", SqlSafe(param.sheetNo)));
             if (count > 0)
             {
                 result.oResult = "1";
             }
             else
             {
                 result.oResult ="0";
             }
             result.bResult = true;
             return result;

         }

    }
}
