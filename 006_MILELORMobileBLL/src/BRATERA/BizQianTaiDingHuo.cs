/*
 * Stores and reads front-counter order documents and sales records in SQL Server, and accepts only
 * requests whose softid is -3. PosAdd checks a batch of uploaded order masters and their detail
 * lines. It queues one parameterised insert per master and per line, then runs the whole queue in
 * a single DbHelperSQL transaction call, but only after every document has passed. SelectPosMaster
 * and SelectPosSale read open orders and their lines back; DataRowToPosModel and
 * DataRowToPosSaleModel turn the rows into models, which are returned as JSON. UpPosMaster moves
 * an order out of the open state, which removes it from later SelectPosMaster results. The other
 * methods list sale flows, gather a sale with its payments before a return, and report whether a
 * return exists; they build their filters by string formatting, with quotes doubled by EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    public class BizQianTaiDingHuo : IQianTaiDingHuo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 前台订货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override SaveReturnResult PosAdd(List<posUpdata> models)
        {
            // rResult starts as a failure. Only a positive result from the final transactional
            // call turns boolReturn true, so every early return below leaves it false, with a
            // message.
            SaveReturnResult rResult = new SaveReturnResult();
            StringBuilder strSql = null;
            rResult.boolReturn = false;
            SqlParameter[] parameters = null;
            // sqlList gathers the commands for every document in the batch, and nothing is written
            // until it runs once at the end. Because of this, a failed check in any later document
            // also drops the commands already queued for earlier documents.
            List<CommandInfo> sqlList = new List<CommandInfo>();
            decimal totalAmt = 0;
            foreach (posUpdata item in models)
            {
                // A missing master or a softid other than -3 in any document ends the whole batch
                // with an error, not just this document.
                if (item.master == null || item.master.softid != -3)
                {
                    rResult.errmessage = "企业ID为空或不合法，请上传企业ID!";
                    return rResult;
                }
                Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.flow_no);
                // If the flow_no already exists in pos_t_saleorder_master, the document is skipped
                // without error, detail lines included. This lookup runs outside the final
                // transaction.
                if (DbHelperSQL.GetCount("pos_t_saleorder_master", "  flow_no='" + EscapeSql(item.master.flow_no) + "'") > 0)
                {
                    continue;//批发订货表对于单号单独处理，不考虑主键问题
                }

                // Resetting here keeps each document's line total separate, so the check below
                // compares only this document's lines with its own order_total.
                totalAmt = 0;//每个单据表的货单金额总和

                {
                    #region 主表
                    // update_time comes from getdate() in the SQL, so it takes the database
                    // server's clock and not a client value.
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_t_saleorder_master(");
                    strSql.Append("flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,oper_id,");
                    strSql.Append("oper_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,sale_man)");
                    strSql.Append("values(");
                    strSql.Append("@flow_no,@branch_no,@jh,@work_group,@cust_name,@coin_no,@coin_rate,@order_amount,@cust_addr,@cust_tel,@order_total,@oper_id,");
                    strSql.Append("@oper_date,@ydsh_date,@ydsh_branch,@out_date,@out_man,@other1,@cm_branch,@pay_way,@card_no,getdate(),@sale_man)");
                    // The parameter order in this array must match the index assignments below. A
                    // new array is built for every insert because each queued CommandInfo keeps
                    // its own array until the transaction runs.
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
					        new SqlParameter("@out_date",SqlDbType.DateTime),
					        new SqlParameter("@out_man", SqlDbType.VarChar,10),
					        new SqlParameter("@other1", SqlDbType.VarChar,250),
					        new SqlParameter("@cm_branch", SqlDbType.VarChar,2),
					        new SqlParameter("@pay_way", SqlDbType.VarChar,2),
					        new SqlParameter("@card_no", SqlDbType.VarChar,30),
					        new SqlParameter("@sale_man", SqlDbType.VarChar,4)           
                                        };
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
                    // pay_way is not stored as uploaded. The stored value is whatever
                    // BizQianTaiShangChuan.GetPayWay returns for it.
                    parameters[19].Value = new BizQianTaiShangChuan().GetPayWay(item.master.pay_way);
                    parameters[20].Value = item.master.card_no;
                    parameters[21].Value = item.master.sale_man;
                    // The command is only queued here. A later failure in this batch returns
                    // before execution, so this master row is never inserted in that case.
                    sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_saleorder_master表]新增 参数：sheet_no " + parameters[0].Value + ",branch_no " + parameters[1].Value + " ；SQL语句：" + strSql.ToString());
                    #endregion




                    // foreach over a null list throws NullReferenceException, so each document
                    // must carry a detail list. An empty list leaves totalAmt at 0, which
                    // order_total must then equal.
                    List<pos_t_sale_dj> details = item.detail;

                    MILELOR.Mobile.Model.bi_t_item_infoResult modelgoods = new MILELOR.Mobile.Model.bi_t_item_infoResult();
                    foreach (pos_t_sale_dj detail_item in details)
                    {
                        // Every line's item_no must resolve through BizGoods.GetInfo. A null
                        // result, or one without item_no, ends the whole batch with a message
                        // naming the order number and the item.
                        modelgoods = new BizGoods().GetInfo(detail_item.item_no);
                        if (modelgoods == null || modelgoods.item_no == null)
                        {
                            rResult.errmessage = "批发订货单号[" + item.master.flow_no + "] 与其关联的商品ID:" + detail_item.item_no + " 不存在!";
                            return rResult;
                        }

                        // A missing or non-positive cost_price is replaced by the looked-up goods
                        // price before binding. For example, a line sent with cost 0 for goods
                        // priced 3.50 is stored with cost_price 3.50. The caller's detail object
                        // is changed in place.
                        if (detail_item.cost_price == null || detail_item.cost_price <= 0)
                        {
                            detail_item.cost_price = modelgoods.price;
                        }

                        // The line amounts add up for the total check. For example, lines with
                        // sale_money 12.00 and 8.50 give totalAmt 20.50.
                        totalAmt += UtilityHandler.ToDecimalEx(detail_item.sale_money);//每个单据表的货单金额总和

                        #region 明细表
                        strSql = new StringBuilder();
                        StringBuilder strFiled = new StringBuilder();
                        StringBuilder strParas = new StringBuilder();


                        // The line's flow_no, branch_no and the other shared fields are taken from
                        // each detail item, not from the master. SelectPosSale finds lines by
                        // flow_no, so the client must send the master's number on every line.
                        strSql.Append("insert into pos_t_sale_dj(");
                        strSql.Append("flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,");
                        strSql.Append("oper_id,sale_man,counter_no,oper_date,other1,item_subno,special_type,jh,work_group,cost_price)");
                        strSql.Append("values(");
                        strSql.Append("@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,");
                        strSql.Append("@oper_id,@sale_man,@counter_no,@oper_date,@other1,@item_subno,@special_type,@jh,@work_group,@cost_price)");
                        parameters = new SqlParameter[19] {		                 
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
                        // flow_id and every other line value are bound exactly as the client sent
                        // them; this method assigns no numbering.
                        parameters[0].Value = detail_item.flow_id;
                        parameters[1].Value = detail_item.flow_no;
                        parameters[2].Value = detail_item.branch_no;
                        parameters[3].Value = detail_item.item_no;
                        parameters[4].Value = detail_item.source_price;
                        parameters[5].Value = detail_item.sale_price;
                        parameters[6].Value = detail_item.sale_qnty;
                        parameters[7].Value = detail_item.sale_money;
                        parameters[8].Value = detail_item.sell_way;
                        parameters[9].Value = detail_item.oper_id;
                        parameters[10].Value = detail_item.sale_man;
                        parameters[11].Value = detail_item.counter_no;
                        parameters[12].Value = detail_item.oper_date;
                        parameters[13].Value = detail_item.other1;
                        parameters[14].Value = detail_item.item_subno;
                        parameters[15].Value = detail_item.special_type;
                        parameters[16].Value = detail_item.jh;
                        parameters[17].Value = detail_item.work_group;
                        parameters[18].Value = detail_item.cost_price;
                        // Each detail command is queued after the master command of the same
                        // document, so within the transaction the master insert comes before its
                        // lines.
                        sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                        Log.WriteDebug(typeof(BizQianTaiDingHuo), "[pos_t_sale_dj表]新增 参数：sheet_no " + parameters[1].Value + ",item_id " + parameters[3].Value + " ；SQL语句：" + strSql.ToString());
                        #endregion
                    }


                    // The summed line amounts must equal order_total exactly. Lines of 12.00 and
                    // 8.50 need an order_total of 20.50, and decimal comparison treats 20.5 and
                    // 20.50 as equal. A mismatch returns before execution, so no document in the
                    // batch is written.
                    if (totalAmt != item.master.order_total)
                    {
                        rResult.errmessage = "上传单号[" + item.master.flow_no + "] 金额不相等 " + totalAmt + "," + item.master.order_total;
                        rResult.boolReturn = false;
                        return rResult;
                    }
                }
            }
            // All queued inserts go to ExecuteSqlTranByUp in one call. Its return value is
            // converted with ToIntEx, and any number above zero counts as success.
            if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList)) > 0)
            {
                rResult.errmessage = "上传成功！";
                rResult.boolReturn = true;
            }
            else
                rResult.errmessage = "上传失败！";

            return rResult;
        }

        /// <summary>
        /// 前台订货查询主表
        /// </summary>
        /// <param name="param">订货查询参数</param>
        /// <returns></returns>
        public override Result SelectPosMaster(PosOrderParam param)
        {
            // A result starts as a failure and becomes true only after the softid check and the
            // query. This pattern repeats in every query method below.
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT flow_no,branch_no,jh,work_group,cust_name,coin_no,coin_rate,order_amount,cust_addr,cust_tel,order_total,sale_man,");
            strSql.Append(" oper_id,oper_date,fini_date,ydsh_date,ydsh_branch,out_date,out_man,other1,cm_branch,pay_way,card_no,update_time,order_flag ");
            // Only orders whose order_flag is null or '0' are listed. UpPosMaster sets '2' or '3',
            // which hides that order from this query from then on.
            strSql.Append(" FROM pos_t_saleorder_master  T1  WHERE ISNULL(T1.order_flag,'0')='0' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // branchNo is matched as a prefix, so '01' also returns branches '010' and '0123'.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // deal_man must match oper_id exactly. sup_no is matched as a substring of
                // cust_name, and sup_tel as a substring of cust_tel.
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                strSql.AppendFormat(" and T1.cust_name like '%{0}%'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and T1.cust_tel like '%{0}%'", EscapeSql(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and T1.flow_no='{0}'", EscapeSql(param.sheetNo));
            }
            // The end date applies only when a begin date is also given; an end date on its own is
            // ignored. Both bounds are inclusive and are passed to SQL Server as the caller's
            // text.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询主表 参数sql： " + strSql.ToString());
            dts = DbHelperSQL.QueryTable(strSql.ToString());


            // When no rows match, bResult is still true and oResult is left unset. Callers must
            // therefore tell "no open orders" apart from a failure by checking oResult.
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToPosModel(dts));
            }
            result.bResult = true;


            return result;
        }

        #region  DataRowToPosModel
        /// <summary>
        /// Builds one order model per row and sets softid to -3 on each. The table must contain
        /// every column read here, because DataRow's name indexer throws ArgumentException for a
        /// missing column.
        /// </summary>
        public List<pos_t_saleorder_master> DataRowToPosModel(System.Data.DataTable dts)
        {
            List<pos_t_saleorder_master> list = new List<pos_t_saleorder_master>();
            pos_t_saleorder_master model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_t_saleorder_master();
                model.softid = -3;

                model.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // Each date column goes through its string form and DateTime.Parse, which uses the
                // current culture. When the string form is empty, the model's date is left
                // unassigned instead of parsed.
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
                // order_flag and fini_date are copied even though the query above only returns
                // rows with flag '0'. The mapping is the same either way.
                model.order_flag = UtilityHandler.ToStringEx(dr["order_flag"]);
                if (dr["fini_date"] != null && UtilityHandler.ToStringEx(dr["fini_date"]) != "")
                {
                    model.fini_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["fini_date"]));
                }
                model.other1 = UtilityHandler.ToStringEx(dr["other1"]);
                model.cm_branch = UtilityHandler.ToStringEx(dr["cm_branch"]);
                model.pay_way = UtilityHandler.ToStringEx(dr["pay_way"]);
                model.card_no = UtilityHandler.ToStringEx(dr["card_no"]);
                if (dr["update_time"] != null && UtilityHandler.ToStringEx(dr["update_time"]) != "")
                {
                    model.update_time = DateTime.Parse(UtilityHandler.ToStringEx(dr["update_time"]));
                }
                model.sale_man = UtilityHandler.ToStringEx(dr["sale_man"]);

                list.Add(model);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 前台订货查询明细
        /// </summary>
        /// <param name="param">订货查询参数</param>
        /// <returns></returns>
        public override Result SelectPosSale(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            // The softid gate here is the same as in the other query methods; only requests
            // carrying -3 reach the SQL.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_id,a.flow_no,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,");
            strSql.Append(" a.sale_man,a.counter_no,a.oper_date,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,b.item_name,b.item_unit_no,b.item_size ");
            // Lines are joined to view_item_info with an inner join in the WHERE clause. A saved
            // line whose item_no has no match in that view is left out of the result.
            strSql.Append(" FROM pos_t_sale_dj a,view_item_info b ");
            strSql.AppendFormat(" WHERE a.item_no=b.item_no and a.flow_no='{0}' ", EscapeSql(param.sheetNo));//订货单号参数对应的是明细的单号
            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货查询明细 参数sql： " + strSql.ToString());
            dts = DbHelperSQL.QueryTable(strSql.ToString());

            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                // As in SelectPosMaster, when no lines are found the method reports bResult true
                // and leaves oResult unset.
                result.oResult = JsonHelp.ToString(DataRowToPosSaleModel(dts));
            }
            result.bResult = true;
            return result;
        }

        #region  DataRowToPosSaleModel
        /// <summary>
        /// Maps joined detail rows into line models. item_unit_no from the item view goes into
        /// unit_no. cost_price stays unset because the query does not select it.
        /// </summary>
        public List<pos_t_sale_dj> DataRowToPosSaleModel(System.Data.DataTable dts)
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
                model.unit_no = UtilityHandler.ToStringEx(dr["item_unit_no"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 对前台订货的单据进行审核入账
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public override Result UpPosMaster(ApproveParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // The same softid gate runs before any update, so a wrong softid changes no rows.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update pos_t_saleorder_master set   ");
            // Type "2" sets fini_date to the server time and order_flag to '2'. Any other value,
            // null included, sets order_flag to '3' and leaves fini_date as it was.
            if (param.type == "2")
            {//审核入账
                strSql.Append("  fini_date =getdate(), order_flag='2' ");
            }
            else
            {//审核
                strSql.Append(" order_flag='3' ");
            }
            // The update does not look at the current order_flag, so it applies to an order in any
            // state. Only the flow_no match matters.
            strSql.AppendFormat("  WHERE flow_no='{0}'", EscapeSql(param.sheet_no));//键值设为单号参数

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台订货修改主表 参数sql： " + strSql.ToString());
            // If no row has that flow_no, zero rows are affected and the result is 失败 with bResult
            // false.
            int count = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (count > 0)
            {
                result.errMsg = "成功"; result.bResult = true;
            }
            else
                result.errMsg = "失败";
            return result;
        }

        /// <summary>
        /// 销售单查询
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public override Result SelectPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" a.item_no,b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name  ");
            // ic_t_branch_stock_target is left-joined on branch and item, so sale lines without a
            // storage row still appear, with empty storage fields. view_item_info is inner-joined
            // through the WHERE clause, so lines without an item entry drop out.
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no, view_item_info b ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat(" and a.branch_no like '{0}%'", EscapeSql(param.branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                strSql.AppendFormat(" and a.oper_id='{0}'", EscapeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                // Here sup_tel is matched as a substring of vip_no, not cust_tel as in
                // SelectPosMaster, and sup_no is not used at all.
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", EscapeSql(param.sup_tel));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                strSql.AppendFormat(" and a.flow_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and a.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                {
                    strSql.AppendFormat(" and a.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dts = DbHelperSQL.QueryTable(strSql.ToString());
            // Rows go through JsonHelp.DataTableChangeList into pos_t_saleflowResult objects
            // before serialisation, not through a hand-written mapper like the order queries.
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                List<pos_t_saleflowResult> listResult = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dts);
                result.oResult = JsonHelp.ToString(listResult);
                result.bResult = true;
            }
            else
            {
                // Unlike the order queries, an empty result sets errMsg to 无数据 while bResult stays
                // true and oResult stays unset.
                result.bResult = true; result.errMsg = "无数据";
            }
            return result;
        }

        /// <summary>
        /// 退销售单查询
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public override Result SelectRetPosSaleFlow(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;

            // The checks run in a fixed order. An existing return with this flow_no gives code
            // 7001 before the sale itself is checked; a sale with no lines gives code 7002. Both
            // exits set bResult true, so callers must read sErrCode to tell them apart from real
            // data.
            StringBuilder strCountL = new StringBuilder();
            strCountL.AppendFormat("select count(*) from pos_t_retflow where flow_no='{0}'", EscapeSql(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strCountL))) > 0)
            {
                result.errMsg = "已退货";
                result.sErrCode = UtilityHandler.ToStringEx(7001);
                result.bResult = true;
                return result;
            }

            StringBuilder strCount = new StringBuilder();
            strCount.AppendFormat("select count(*) from pos_t_saleflow where flow_no='{0}'", EscapeSql(param.sheetNo));
            if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(UtilityHandler.ToStringEx(strCount))) <= 0)
            {
                result.errMsg = "未查询到该订单";
                result.sErrCode = UtilityHandler.ToStringEx(7002);
                result.bResult = true;
                return result;
            }


            // The line query has the same joins as SelectPosSaleFlow, plus a left join to
            // sa_t_operator_i for oper_name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.flow_no,a.flow_id,a.branch_no,a.item_no,a.source_price,a.sale_price,a.sale_qnty,a.sale_money,a.sell_way,a.oper_id,a.sale_man, ");
            strSql.Append(" a.oper_date,a.approve_flag,a.other1,a.item_subno,a.special_type,a.jh,a.work_group,a.deal_no,a.vip_no, ");
            strSql.Append(" b.item_name,b.item_barcode,b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no,    ");
            strSql.Append(" b.item_size,c.storage_no,c.storage_name,d.oper_name   ");
            strSql.Append(" FROM pos_t_saleflow a left join ic_t_branch_stock_target c on a.branch_no = c.branch_no and a.item_no = c.item_no ");
            // The operator join accepts only oper_type '3000' or '1000', so oper_name is empty
            // when the line's operator has no row of those types.
            strSql.Append("  left join sa_t_operator_i d on   d.oper_id=a.oper_id  and d.oper_type in('3000','1000') , view_item_info b  ");
            strSql.Append(" WHERE ( a.item_no = b.item_no) and (('0'='1' and approve_flag='0') or '0'='0') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string strBranchNo = param.branchNo;
                strSql.AppendFormat(" and a.branch_no like '{0}%'", EscapeSql(strBranchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_tel))
            {
                strSql.AppendFormat(" and a.vip_no like '%{0}%'", EscapeSql(param.sup_tel));
            }

            // The flow_no filter is added every time, not only when sheetNo is given. This ties
            // the lines to the sale confirmed by the count check above.
            strSql.AppendFormat(" and a.flow_no='{0}'", EscapeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "前台销售查询明细 参数sql： " + strSql.ToString());
            dts = DbHelperSQL.QueryTable(strSql.ToString());

            // retsale carries the lines in detail and the payments in pay. Either list stays unset
            // when its query finds no rows, and the object is serialised in both cases.
            QianTaiRetSaleResult retsale = new QianTaiRetSaleResult();

            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                retsale.detail = JsonHelp.DataTableChangeList<pos_t_saleflowResult>(dts);
            }

            // Payments are read from pos_t_payflow using the same flow_no as the lines, so both
            // parts of the result describe one sale.
            StringBuilder strSqlpay = new StringBuilder();
            strSqlpay.Append("select flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,");
            strSqlpay.Append("pay_amount,oper_date,oper_id,memo,voucher_no,jh,approve_flag,work_group,old_amount,deal_no,old_flowno ");
            strSqlpay.Append(" from pos_t_payflow");
            strSqlpay.AppendFormat(" where  flow_no='{0}'", EscapeSql(param.sheetNo));

            Log.WriteDebug(typeof(BizQianTaiDingHuo), "支付信息 参数sql： " + strSqlpay.ToString());
            DataTable dts1 = DbHelperSQL.QueryTable(strSqlpay.ToString());
            if (dts1 != null && dts1.Rows != null && dts1.Rows.Count > 0)
            {


                retsale.pay = JsonHelp.DataTableChangeList<pos_t_payflowParam>(dts1);

            }
            result.oResult = JsonHelp.ToString(retsale);
            result.bResult = true;


            return result;
        }

        /// <summary>
        /// 是否已经退过货
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public override Result ExecSaleRetflow(PosOrderParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // This method uses the same softid gate as the other methods before it queries
            // pos_t_retflow.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // This check counts pos_t_retflow rows by ret_flowno. SelectRetPosSaleFlow checks the
            // flow_no column of the same table, so the two methods look up a sheet number by
            // different columns.
            int i = DbHelperSQL.GetCount("pos_t_retflow", string.Format(" ret_flowno='{0}'", EscapeSql(param.sheetNo)));
            if (i > 0)
            {
                // The answer comes back as the string "1" or "0" in oResult, with bResult true in
                // both cases.
                result.oResult = "1";  //已经退销货
            }
            else
            {
                result.oResult = "0";  //没有退销货

            }
            result.bResult = true;
            return result;
        }
    }
}
