using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL.Interface;
using System.Data;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.WeCharOrder
{
    /// <summary>
    /// Data access for phone (WeChat) table orders: reads online orders, turns them into till sale
    /// sheets, and handles desk opening, refused and returned dishes, and print and payment state.
    /// Tenant is softid and branch is branch_jg/branch_no, and both are filtered on nearly every
    /// query.
    /// </summary>
    public class DalWeCharOrder : WeCharOrderCommon, IDalWeCharOrder
    {
        #region IDALWeCharOrder 成员

        /// <summary>
        /// 判断是否存在微信流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="order_No"></param>
        /// <returns></returns>
        public bool IsExist(int softid, string branch_jg, string order_No, out string operid)
        {
            operid = string.Empty;
            // The branch matches by prefix (LIKE concat(branch,'%')), so a head-office code also matches
            // its sub-branch sheets. softid is an int, which keeps the formatted literal numeric.
            string sql = string.Format("select oper_id from pos_master where order_no=@order_no and softid={0} and branch_jg like concat(@branch_jg,'%') limit 1", softid);
            DataTable dt = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@order_no", order_No), Param("@branch_jg", branch_jg) });
            if (dt != null && dt.Rows.Count > 0)
            {
                // operid is set only when a row is found; otherwise it stays empty.
                operid = Utils.ToStringEx(dt.Rows[0]["oper_id"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取是否结算
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public string getStatus(int softid, string branch_jg, string sheet_no)
        {
            string pay_status = string.Empty;
            // An empty result means no sheet was found. Callers cannot tell that apart from a
            // blank pay_status.
            string sql = string.Format("select pay_status from pos_master where sheet_no=@sheet_no  and softid={0} and branch_jg like concat(@branch_jg,'%') limit 1", softid);
            DataTable dt = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheet_no), Param("@branch_jg", branch_jg) });
            if (dt != null && dt.Rows.Count > 0)
            {
                pay_status = Utils.ToStringEx(dt.Rows[0]["pay_status"]);
            }
            return pay_status;
        }

        /// <summary>
        /// 修改已打印状态
        /// </summary>
        /// <param name="ids"></param>
        public void updatefoodprint(int softid, string ids)
        {
            List<MySqlParameter> pars = new List<MySqlParameter>();
            // foodprint 0 marks lines as not yet delivered or printed. An empty ids gives "in( )",
            // which fails in SQL.
            string sql = string.Format("update wshop_t_order_goods set foodprint=0 where id in( {0})  and softid={1}", BuildIdParams(ids, pars), softid);
            DBHelperMySQL.ExecuteSql(sql, pars.ToArray());
        }
       
        /// <summary>
        /// 修改送达状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="orderno"></param>
        public void updatefoodprint(int softid, string ids, string orderno, string model = "")
        {
            List<MySqlParameter> pars = new List<MySqlParameter>();
            // Only lines still at 0 move to 1, so calling this twice changes nothing the second
            // time.
            string sql = string.Format("update wshop_t_order_goods set foodprint=1 where id in( {0}) and foodprint=0 and softid={1}", BuildIdParams(ids, pars), softid);
            DBHelperMySQL.ExecuteSql(sql, pars.ToArray());

            // The order moves from status 0 to 1 only once; model is accepted but not used.
            sql = string.Format(" update wshop_t_order set order_status='1' where order_no =@order_no and order_status='0' and softid={0}", softid);
            DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@order_no", orderno) });
        }

        /// <summary>
        /// 获取台位信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="dr_no"></param>
        /// <returns></returns>
        public bi_deskroom_statusParam GetDeskInfo(int softid, string branch_jg, string dr_no)
        {
            // Returns the first row of the desk joined with its status; the status fields are
            // empty when the desk is not open.
            string sql = string.Format(@"select * from  bi_deskroom as a
                                    left join bi_deskroom_status as b
                                    on a.softid=b.softid and a.branch_jg=b.branch_jg and
                                    a.dr_no=b.dr_no where a.dr_no=@dr_no and a.softid={0} and a.branch_jg=@branch_jg", softid);
            DataTable dt = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@dr_no", dr_no), Param("@branch_jg", branch_jg) });
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is returned if the join produces several.
                return JsonHelp.DataTableChangeList<bi_deskroom_statusParam>(dt)[0];
            }
            return null;
        }

        /// <summary>
        /// 判断台位是否能开台落单
        /// </summary>
        /// <param name="dr_no"></param>
        /// <param name="softId"></param>
        /// <returns></returns>
        public DataTable JudgeDeskInfo(string dr_no, string softId, string branch_jg)
        {
            // Returns the desk only while its status is FC, BC or BB, joined to the sheet it
            // carries. An empty table means the desk can be opened. Desk code kczt is always
            // excluded.
            string strSql = @"select  
                            a.desk_status,ifnull(b.order_no,'') order_no ,
                            a.dr_no,a.sheet_no,b.sign_time as mtime,a.sign_time as dtime
                            from bi_deskroom_status  a
                            left  join pos_master b 
                            on a.dr_no=b.dr_no and a.sheet_no=b.sheet_no  and a.softid=b.softid
                            where (desk_status='FC' or desk_status='BC' or desk_status='BB')  
                            and a.dr_no=@dr_no and a.softid=@softid and  a.dr_no<>'kczt' and a.branch_jg=@branch_jg";

            return DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@dr_no", dr_no), Param("@softid", softId), Param("@branch_jg", branch_jg) });
        }

        /// <summary>
        /// 获取点餐时备注
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="Order_no"></param>
        /// <returns></returns>
        public DataTable GetPosTastes(int softid, string Order_no)
        {
            string sql = string.Format("select * from wshop_t_order_goodscook where order_no=@order_no and softid={0}", softid);
            return DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@order_no", Order_no) });
        }

        public DataTable GetPosTastes(int softid, string Order_no, string flow_no, string group_no, string item_id)
        {
            string sql = string.Format("select * from wshop_t_order_goodscook where order_no=@order_no and flow_no=@flow_no and group_no=@group_no and item_no=@item_no and softid={0}", softid);
            return DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@order_no", Order_no), Param("@flow_no", flow_no), Param("@group_no", group_no), Param("@item_no", item_id) });
        }

        /// <summary>
        /// 退菜（拒菜）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="Order_no"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool Update(int softid, string branch_jg, string Order_no, string ids)
        {
            int i = 0;
            // Without a sale sheet for the order yet, the whole order is abolished (status 4).
            // Otherwise only the chosen unprinted lines are refused and their value is taken off
            // the totals.
            if (!Manager.MasterManager.Exists(softid, branch_jg, Order_no))
            {
                // The timestamp is written as local server time text.
                string sql = string.Format("update wshop_t_order set abolish_time='{0}', order_status='4' where order_no=@order_no and softid={1} and branch_no=@branch_no", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), softid);
                i = DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@order_no", Order_no), Param("@branch_no", branch_jg) });
            }
            else
            {
                List<MySqlParameter> pars = new List<MySqlParameter>();
                string sql = string.Format("select * from wshop_t_order_goods where id in({0}) and order_no=@order_no and foodprint=0 and softid={1}", BuildIdParams(ids, pars), softid);
                pars.Add(Param("@order_no", Order_no));

                DataTable dt = DBHelperMySQL.QueryTable(sql, pars.ToArray());
                if (dt != null && dt.Rows.Count > 0)
                {
                    decimal num = 0;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Example: two lines at 8.00 × 2 and 5.00 × 1 give num 21.00, which is
                        // subtracted from both payable and order amounts.
                        num = num + Utils.ToDecimal(dt.Rows[j]["source_price"]) * Utils.ToDecimal(dt.Rows[j]["sale_qnty"]);
                    }
                    // num is formatted into the SQL text; the decimal prints with '.' only under a
                    // culture that uses it as separator.
                    sql = string.Format("update  wshop_t_order set order_status='1',abolish_time='{0}', payable_amount=payable_amount-{1},order_amount=order_amount-{2} where  order_no=@order_no  and softid={3} and branch_no=@branch_no", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), num, num, softid);
                    DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@order_no", Order_no), Param("@branch_no", branch_jg) });

                    pars = new List<MySqlParameter>();
                    // Lines move to foodprint 3 only if they are still 0, so lines printed in the
                    // meantime stay as they are. The amount update above has already been applied
                    // regardless of this count.
                    sql = string.Format("update wshop_t_order_goods set foodprint=3 where id in({0}) and order_no=@order_no and foodprint=0 and softid={1}", BuildIdParams(ids, pars), softid);
                    pars.Add(Param("@order_no", Order_no));
                    i = DBHelperMySQL.ExecuteSql(sql, pars.ToArray());
                }
            }


            // True when any row was changed; the amount update alone does not count.
            return i > 0;
        }

        public bool Update_bak(int softid, string branch_no, string Order_no, string neworder_status, string oldorder_status, string ids)
        {
            int i = 0;
            try
            {
                // Any status other than 4 is a plain conditional status change; 4 refuses lines
                // and reduces the totals.
                if (neworder_status != "4")
                {
                    string sql = string.Format("update wshop_t_order set order_status=@new_status where order_no=@order_no and order_status=@old_status and softid={0} and branch_no=@branch_no", softid);
                    i = DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@new_status", neworder_status), Param("@order_no", Order_no), Param("@old_status", oldorder_status), Param("@branch_no", branch_no) });
                }
                else
                {
                    List<MySqlParameter> pars = new List<MySqlParameter>();
                    string sql = string.Format("select * from wshop_t_order_goods where id in({0}) and order_no=@order_no and foodprint=0 and softid={1}", BuildIdParams(ids, pars), softid);
                    pars.Add(Param("@order_no", Order_no));

                    DataTable dt = DBHelperMySQL.QueryTable(sql, pars.ToArray());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        decimal num = 0;
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            num = num + Utils.ToDecimal(dt.Rows[j]["source_price"]) * Utils.ToDecimal(dt.Rows[j]["sale_qnty"]);
                        }
                        sql = string.Format("update  wshop_t_order set payable_amount=payable_amount-{0},order_amount=order_amount-{1} where  order_no=@order_no  and softid={2} and branch_no=@branch_no", num, num, softid);
                        DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@order_no", Order_no), Param("@branch_no", branch_no) });

                        pars = new List<MySqlParameter>();
                        sql = string.Format("update wshop_t_order_goods set foodprint=4 where id in({0}) and order_no=@order_no and foodprint=0 and softid={1}", BuildIdParams(ids, pars), softid);
                        pars.Add(Param("@order_no", Order_no));
                        i = DBHelperMySQL.ExecuteSql(sql, pars.ToArray());
                    }
                }
                return i > 0;
            }
            catch (Exception)
            {
                // Exceptions are swallowed and the row count so far is returned.
                return i > 0;
            }
        }

        /// <summary>
        /// 拒菜
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string RefuseGoods(WeCharOrderParam condition)
        {
            try
            {
                // Only the first line in the list is sent; the refused quantity comes from
                // refuse_qnty on the condition. An empty list makes first null and the call fails
                // into the catch.
                var first = condition.ListOrderDetailedInfo.FirstOrDefault();
                string strSql = string.Format(@"call pr_ctx_delete_order_food(@as_openid,@as_orderno,
                                           @deskno,@branch_no,@group_no,@item_no,@flow_no ,
                                           @item_qty,@as_softid)");

                MySqlParameter[] sqlParamArr = new MySqlParameter[]{
               new MySqlParameter("@as_openid", MySqlDbType.VarChar,200),
               new MySqlParameter("@as_orderno", MySqlDbType.VarChar,200),
               new MySqlParameter("@deskno", MySqlDbType.VarChar,50),

               new MySqlParameter("@branch_no",MySqlDbType.VarChar,100),
               new MySqlParameter("@group_no",MySqlDbType.VarChar,100),
               new MySqlParameter("@item_no", MySqlDbType.VarChar,100),
               new MySqlParameter("@flow_no", MySqlDbType.VarChar,100),
               new MySqlParameter("@item_qty", MySqlDbType.Int32),
               new MySqlParameter("@as_softid",MySqlDbType.VarChar,50)};

                sqlParamArr[0].Value = first.openid;
                sqlParamArr[1].Value = first.order_no;
                sqlParamArr[2].Value = condition.desk_no;
                sqlParamArr[3].Value = condition.BranchNo;
                sqlParamArr[4].Value = first.group_no;
                sqlParamArr[5].Value = first.item_no;
                sqlParamArr[6].Value = first.flow_no;
                sqlParamArr[7].Value = condition.refuse_qnty;
                sqlParamArr[8].Value = condition.softid;

                DataTable dt = DBHelperMySQL.QueryTable(strSql, sqlParamArr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The procedure reports success as "01" in its first column; any other code
                    // reads the message from the errmsg column.
                    if (Utils.ToStringEx(dt.Rows[0][0]).Equals("01"))
                    {
                        return "";
                    }
                    else
                    {
                        return Utils.ToStringEx(dt.Rows[0]["errmsg"]);
                    }
                }
                else
                {
                    return "拒菜失败!";
                }
            }
            catch (Exception ex)
            {
                return "拒菜失败!" + ex.Message;
            }
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string BackGoods(WeCharOrderParam condition)
        {
            try
            {
                // Same shape as RefuseGoods; only the first line is returned.
                var first = condition.ListOrderDetailedInfo.FirstOrDefault();
                string strSql = string.Format(@"call pr_ctx_update_order_food(@as_openid,@as_orderno,
                                           @deskno,@branch_no,@group_no,@item_no,@flow_no,
                                           @item_qty,@as_softid)");

                MySqlParameter[] sqlParamArr = new MySqlParameter[]{
               new MySqlParameter("@as_openid", MySqlDbType.VarChar,200),
               new MySqlParameter("@as_orderno", MySqlDbType.VarChar,200),
               new MySqlParameter("@deskno", MySqlDbType.VarChar,50),

               new MySqlParameter("@branch_no",MySqlDbType.VarChar,100),
               new MySqlParameter("@group_no",MySqlDbType.VarChar,100),
               new MySqlParameter("@item_no", MySqlDbType.VarChar,100),
               new MySqlParameter("@flow_no", MySqlDbType.VarChar,100),
               new MySqlParameter("@item_qty", MySqlDbType.Int32),
               new MySqlParameter("@as_softid",MySqlDbType.VarChar,50)};

                sqlParamArr[0].Value = first.openid;
                sqlParamArr[1].Value = first.order_no;
                sqlParamArr[2].Value = condition.desk_no;
                sqlParamArr[3].Value = condition.BranchNo;
                sqlParamArr[4].Value = first.group_no;
                sqlParamArr[5].Value = first.item_no;
                sqlParamArr[6].Value = first.flow_no;
                sqlParamArr[7].Value = condition.refuse_qnty;
                sqlParamArr[8].Value = condition.softid;


                DataTable dt = DBHelperMySQL.QueryTable(strSql, sqlParamArr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (Utils.ToStringEx(dt.Rows[0][0]).Equals("01"))
                    {
                        return "";
                    }
                    else
                    {
                        return Utils.ToStringEx(dt.Rows[0]["errmsg"]);
                    }
                }
                else
                {
                    return "退品失败!";
                }
            }
            catch (Exception ex)
            {
                return "退品失败!" + ex.Message;
            }
        }

        /// <summary>
        /// 微信预约改删除
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public void Delete(int softid)
        {
            // Removes orders older than the start date; the procedure decides which ones.
            string sql = string.Format(@"call pr_ctx_delete_order(@softid, @ad_start_date)");
            MySqlParameter[] sqlParamArr = new MySqlParameter[]{
               new MySqlParameter("@softid", MySqlDbType.Int32),
               new MySqlParameter("@ad_start_date", MySqlDbType.DateTime)};
            sqlParamArr[0].Value = softid;
            // Passes the date five days ago as a date-only string; the DateTime parameter converts
            // it.
            sqlParamArr[1].Value = DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd");
            DBHelperMySQL.ExecuteSql(sql, sqlParamArr);
        }
        /// <summary>
        /// 微信取订单数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<WeCharOrderParam> Select_OrderDate(string foodprint, string order_no, string dr_no, int softid)
        {
            List<WeCharOrderParam> resultModel = new List<WeCharOrderParam>();

            List<OrderInfo> ListOrderInfo = new List<OrderInfo>();
            List<OrderDetailedInfo> ListOrderDetailedInfo = new List<OrderDetailedInfo>();
            List<Taste> ListTastes = new List<Taste>();

            OrderInfo temporder = new OrderInfo();
            temporder.order_no = order_no;

            // The sheet is looked up by order only, without a branch filter, so the first matching
            // row wins.
            string sql_posmaster = "select sheet_no,order_no,oper_date,oper_id,pay_status from pos_master where order_no=@order_no and softid=" + softid;
            DataTable dt_posmaster = DBHelperMySQL.QueryTable(sql_posmaster, new MySqlParameter[] { Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                temporder.sheet_no = Utils.ToStringEx(dt_posmaster.Rows[0]["sheet_no"]);
                temporder.oper_date = Utils.ToDateTimeEx(dt_posmaster.Rows[0]["oper_date"]);
                temporder.oper_id = Utils.ToStringEx(dt_posmaster.Rows[0]["oper_id"]);
                temporder.pay_status = Utils.ToStringEx(dt_posmaster.Rows[0]["pay_status"]);
            }
            sql_posmaster = "select dr_name from bi_deskroom where dr_no=@dr_no and softid=" + softid;
            dt_posmaster = DBHelperMySQL.QueryTable(sql_posmaster, new MySqlParameter[] { Param("@dr_no", dr_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                temporder.desk_name = Utils.ToStringEx(dt_posmaster.Rows[0]["dr_name"]);
            }

            // This query has no softid filter.
            sql_posmaster = "select * from wshop_t_order where order_no=@order_no";
            dt_posmaster = DBHelperMySQL.QueryTable(sql_posmaster, new MySqlParameter[] { Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                temporder.add_time = Utils.ToDateTimeEx(dt_posmaster.Rows[0]["add_time"]);
                // The people count is fixed at 1 here, whatever the order holds.
                temporder.Number = 1;
                temporder.order_amount = Utils.ToDecimal(dt_posmaster.Rows[0]["order_amount"]);
                temporder.remark = Utils.ToStringEx(dt_posmaster.Rows[0]["remark"]);
                temporder.abolish_time = Utils.ToDateTimeEx(dt_posmaster.Rows[0]["abolish_time"]);

            }
            ListOrderInfo.Add(temporder);

            sql_posmaster = string.Format(@"    select a.*,b.item_name from 
                             ( select     wshop_t_order_goods.id id,
                                   wshop_t_order_goods.order_no order_no,
                                   wshop_t_order_goods.item_no item_no,
                                   sale_price,
                                   source_price,
                                   case when ifnull(wshop_t_order_goodscook.cook_qty,0) > 0.00 then wshop_t_order_goodscook.cook_qty else sale_qnty end sale_qnty,
                                   special_type,
                                   point,
                                   ifnull(nullif(wshop_t_order_goods.fare_num1,''),wshop_t_order_goodscook.fare_num1) fare_num1,
                                   wshop_t_order_goods.fare_num2 fare_num2,
                                   wshop_t_order_goods.fare_num3 fare_num3,
                                   promotion_no,
                                   color_no,
                                   cm_no,
                                   color_name,
                                   cm_name,
                                   unit_type,
                                   unit_factor,
                                   pack_pricetype,
                                   item_atribute,
                                   item_ispackselect,
                                   item_ispackfirst_nums,
                                   item_ispacksecond_nums,
                                   wx_cookflag,
                                   cls_no,
                                   ifnull(foodprint,'0') foodprint,
                                   ifnull(foodcook,'0') foodcook,
                                   phone,
                                   wshop_t_order_goods.openid openid,
                                   wshop_t_order_goods.group_no group_no,
                                   ifnull(wshop_t_order_goodscook.flow_no,'') flow_no
		                           from wshop_t_order_goods 
		                           left join (select order_no, flow_no, item_no, max(cook_no) as cook_no, max(cook_name) as cook_name,
					                        max(cook_price) as cook_price, max(cook_qty) as cook_qty, max(fare_num1) as fare_num1,max(fare_num2) as fare_num2,max(fare_num3) as fare_num3, max(openid) as openid, group_no, softid
					                        from wshop_t_order_goodscook
					                        group by order_no,flow_no,item_no,group_no,softid) wshop_t_order_goodscook on (wshop_t_order_goods.order_no = wshop_t_order_goodscook.order_no and
							                                           wshop_t_order_goods.item_no = wshop_t_order_goodscook.item_no and
							                                           wshop_t_order_goods.group_no = wshop_t_order_goodscook.group_no and
                                                                       wshop_t_order_goods.softid = wshop_t_order_goodscook.softid 
							                                           )
			                        where wshop_t_order_goods.foodprint=@foodprint and wshop_t_order_goods.order_no=@order_no and  wshop_t_order_goods.softid={0} ) as a left join( select * from bi_item where softid={0} ) as b on a.item_no=b.item_id ", softid);

            dt_posmaster = DBHelperMySQL.QueryTable(sql_posmaster, new MySqlParameter[] { Param("@foodprint", foodprint), Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {


                ListOrderDetailedInfo = JsonHelp.DataTableChangeList<OrderDetailedInfo>(dt_posmaster);

            }
            sql_posmaster = "select * from wshop_t_order_goodscook where order_no=@order_no  and  softid=" + softid;
            dt_posmaster = DBHelperMySQL.QueryTable(sql_posmaster, new MySqlParameter[] { Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                ListTastes = JsonHelp.DataTableChangeList<Taste>(dt_posmaster);
            }

            WeCharOrderParam temp = new WeCharOrderParam
            {
                ListOrderInfo = ListOrderInfo,
                ListOrderDetailedInfo = ListOrderDetailedInfo,
                ListTastes = ListTastes,
                order_no = order_no
            };
            resultModel.Add(temp);
            return resultModel;
        }
        /// <summary>
        /// 微信取订单数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<WeCharOrderParam> Select_OrderList(string foodprint, string order_no, string dr_no, int softid, string branchNo)
        {
            List<WeCharOrderParam> resultModel = new List<WeCharOrderParam>();

            List<OrderInfo> ListOrderInfo = new List<OrderInfo>();
            List<OrderDetailedInfo> ListOrderDetailedInfo = new List<OrderDetailedInfo>();
            List<OrderDetailsInfo> ListOrderDetails = new List<OrderDetailsInfo>();
            List<Taste> ListTastes = new List<Taste>();

            OrderInfo temporder = new OrderInfo();
            temporder.order_no = order_no;

            string strSql = string.Format(@"call pr_ctx_get_order_master(@branch_no,'{0}',@foodprint)", softid);
            DataTable dt_posmaster = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@branch_no", branchNo), Param("@foodprint", foodprint) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                // The order number is escaped for the DataTable filter expression by doubling
                // single quotes.
                DataRow[] row = dt_posmaster.Select("order_no='" + (order_no ?? string.Empty).Replace("'", "''") + "'");
                if (row != null && row.Count() > 0)
                {
                    temporder.desk_name = Utils.ToStringEx(row[0]["dr_name"]);
                    temporder.add_time = Utils.ToDateTimeEx(row[0]["add_time"]);
                    // The people count comes from the procedure's peoplenum column.
                    temporder.Number = Utils.ToIntEx(row[0]["peoplenum"]);
                    temporder.order_amount = Utils.ToDecimal(row[0]["order_amount"]);
                    temporder.abolish_time = Utils.ToDateTimeEx(row[0]["abolish_time"]);
                    temporder.desk_no = Utils.ToStringEx(row[0]["desk_no"]);
                    temporder.sheet_no = Utils.ToStringEx(row[0]["sheet_no"]);
                    temporder.oper_date = Utils.ToDateTimeEx(Utils.ToStringEx(row[0]["oper_date"]));
                    temporder.remark = Utils.ToStringEx(row[0]["message"]);
                    temporder.kc_dr_no = Utils.ToStringEx(row[0]["kc_dr_no"]);
                    temporder.kc_tablet_no = Utils.ToStringEx(row[0]["kc_tablet_no"]);
                    string operid = string.Empty;
                    temporder.oper_id = operid;
                    if (IsExist(softid, branchNo, order_no, out operid))
                    {
                        temporder.oper_id = operid;
                    }
                }
                else
                {
                    // null is returned when the order is not in the branch's list for this
                    // foodprint.
                    return null;
                }
            }
            else
            {
                return null;
            }
            ListOrderInfo.Add(temporder);

            // foodprint "4" is fetched with the procedure's foodprint argument set to '0'.
            if (foodprint.Equals("4"))
            {
                //查询已退单菜品
                strSql = string.Format(@" call pr_ctx_get_order_goods(@order_no,{0},'{1}')", softid, 0);
                dt_posmaster = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@order_no", order_no) });
            }
            else
            {
                strSql = string.Format(@" call pr_ctx_get_order_goods(@order_no,{0},@foodprint)", softid);
                dt_posmaster = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@order_no", order_no), Param("@foodprint", foodprint) });
            }

            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                ListOrderDetailedInfo = JsonHelp.DataTableChangeList<OrderDetailedInfo>(dt_posmaster);
            }

            strSql = string.Format(@" call pr_ctx_get_order_packlist(@order_no,{0})", softid);

            dt_posmaster = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                ListOrderDetails = JsonHelp.DataTableChangeList<OrderDetailsInfo>(dt_posmaster);
            }

            strSql = string.Format(@" call pr_ctx_get_order_cooklist({0},@order_no)", softid);

            dt_posmaster = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@order_no", order_no) });
            if (dt_posmaster != null && dt_posmaster.Rows.Count > 0)
            {
                ListTastes = JsonHelp.DataTableChangeList<Taste>(dt_posmaster);
            }

            WeCharOrderParam temp = new WeCharOrderParam
            {
                ListOrderInfo = ListOrderInfo,
                ListOrderDetailedInfo = ListOrderDetailedInfo,
                ListOrderDetails = ListOrderDetails,
                ListTastes = ListTastes,
                order_no = order_no,
                foodprint = foodprint,
                desk_no = dr_no,
                kc_dr_no = ListOrderInfo[0].kc_dr_no,
                kc_tablet_no = ListOrderInfo[0].kc_tablet_no
            };
            resultModel.Add(temp);
            return resultModel;
        }

        /// <summary>
        /// 微信是否有未打印订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool GetUntreated(int softid, ref int count)
        {
            try
            {
                // The window runs from yesterday to tomorrow by date. The dates are formatted into
                // the command text rather than passed as parameters.
                string sqlstr = @"call pr_ctx_get_order_count(" + softid + ",'0', '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "','" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "')";
                DataTable dt = DBHelperMySQL.QueryTable(sqlstr);
                // An empty result throws on Rows[0], and false is returned.
                count = Utils.ToIntEx(dt.Rows[0]["num"]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 微信是否被操作
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsOperate(WeCharOrderParam condition)
        {
            BizResult result = new BizResult();
            List<MySqlParameter> pars = new List<MySqlParameter>();
            // Counts the listed lines already at the target foodprint; a non-zero count means
            // someone else has handled them.
            string sql = @"select COUNT(1) from wshop_t_order_goods a ,wshop_t_order b 
                                where  a.order_no=b.order_no and a.softid=b.softid
                                and  a.foodprint=@foodprint and a.id in(" + BuildIdParams(condition.ids, pars) + ") and b.order_no=@order_no and b.softid=" + condition.softid;
            pars.Add(Param("@foodprint", condition.newOrder_status));
            pars.Add(Param("@order_no", condition.order_no));

            int order_Num = Utils.ToIntEx(DBHelperMySQL.GetSingle(sql, pars.ToArray()));
            result.oResult = order_Num;
            return result;
        }


        /// <summary>
        /// 更改订单打印结账状态
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public bool UpdatePrintPayState(int softid, string orderNo)
        {
            bool result = false;
            string sql = string.Format(@"update wshop_t_order set isPrintPay=1  where order_status='2' and order_no=@order_no and softid={0}", softid);
            try
            {
                // True only when exactly one order in status 2 was flagged as print-paid.
                if (DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@order_no", orderNo) }) == 1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 获取订单台位号
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public string GetDeskNo(int softid, string branch_jg, string orderNo)
        {
            string result = string.Empty;
            string sql = string.Format(@"select bd.dr_name from wshop_t_order wx join  bi_deskroom bd on wx.desk_no=bd.dr_no 
                                         and wx.softid=bd.softid and wx.branch_no=bd.branch_jg where wx.order_no=@order_no and wx.softid={0} and wx.branch_no=@branch_no  ", softid);

            try
            {
                result = Utils.ToStringEx(DBHelperMySQL.GetSingle(sql, new MySqlParameter[] { Param("@order_no", orderNo), Param("@branch_no", branch_jg) }));

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 获取订单未打印的快餐结账转正式单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public OrderInfo GetKCIsPrintPay(int softid, string branch_jg)
        {
            OrderInfo result = null;

            // Returns the oldest settled fast-food order not yet printed as paid, or null if there
            // is none.
            string sql = string.Format(@"select * from wshop_t_order where order_status='2' and kc_dr_no is not null 
and (isPrintPay=0 or isPrintPay is null) and softid={0} and branch_no=@branch_no ORDER BY add_time asc limit 1", softid);

            DataTable dt = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@branch_no", branch_jg) });
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result = new OrderInfo();
                result.order_no = Utils.ToStringEx(dt.Rows[0]["order_no"]);
                result.add_time = Utils.ToDateTimeEx(dt.Rows[0]["add_time"]);
                result.desk_no = Utils.ToStringEx(dt.Rows[0]["desk_no"]);
                result.kc_dr_no = Utils.ToStringEx(dt.Rows[0]["kc_dr_no"]);
                result.kc_tablet_no = Utils.ToStringEx(dt.Rows[0]["kc_tablet_no"]);
            }

            return result;
        }

        /// <summary>
        /// 获取1个小时内，未结账的订单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public string GetSheetNo(int softid, string branch_jg)
        {
            string sheNo = string.Empty;
            StringBuilder sql = new StringBuilder();
            MySqlParameter[] sqlParamArr = null;

            sql.Append(@" select order_no from wshop_t_order ");
            sql.Append(@" where order_status='2' ");
            sql.Append(@" and softid=@softid ");
            sql.Append(@" and branch_no=@branch_no ");
            sql.Append(@" and (kc_dr_no is null or kc_dr_no='') ");
            sql.Append(@" and (kc_tablet_no is null or kc_tablet_no='') ");
            // Equal hour stamps mean the order was added within the same clock hour, not
            // within the last sixty minutes.
            sql.Append(@" and date_format(add_time,'%Y%m%d%H')=date_format(now(),'%Y%m%d%H') ");
            // A null isPrintPay is not matched here, while GetKCIsPrintPay does include nulls.
            sql.Append(@" and isPrintPay=0 ");
            sql.Append(@" order by add_time desc limit 1 ");
            sqlParamArr = new MySqlParameter[]{
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@branch_no", MySqlDbType.VarChar,6)};
            sqlParamArr[0].Value = softid;
            sqlParamArr[1].Value = branch_jg;
            try
            {

                string sql1 = Utils.ToStringEx(sql);


                string orderNO = Utils.ToStringEx(DBHelperMySQL.GetSingle(sql1, sqlParamArr));
                orderNO = string.IsNullOrEmpty(orderNO) ? "" : orderNO.Trim();
                if (orderNO != "")
                {
                    sql = new StringBuilder();
                    sql.Append(@" select sheet_no from pos_master ");
                    sql.Append(@" where softid=@softid ");
                    sql.Append(@" and branch_jg=@branch_no ");
                    sql.Append(@" and order_no=@order_no ");

                    sqlParamArr = new MySqlParameter[]{
                        new MySqlParameter("@softid", MySqlDbType.Int32),
                        new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
                        new MySqlParameter("@order_no", MySqlDbType.VarChar,20)};
                    sqlParamArr[0].Value = softid;
                    sqlParamArr[1].Value = branch_jg;
                    sqlParamArr[2].Value = orderNO;

                    // Returns an empty string when no order or no sheet is found.
                    sheNo = Utils.ToStringEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(sql), sqlParamArr));
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return sheNo;
        }

        /// <summary>
        /// 获取单据信息
        /// </summary>
        /// <param name="orderNO"></param>
        /// <returns></returns>
        public PosSaleParam GetSale(int softId, string sheetNo)
        {
            PosSaleParam param = new PosSaleParam();
            string sql = string.Format(@"select * from pos_master where sheet_no=@sheet_no and softid={0}", softId);
            DataTable dt = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheetNo) });
            param.master = dtmasterToModel(dt);

            // The class is joined on the first two characters of the item's class number.
            sql = string.Format(@"select pd.*,bi.cls_no,bc.cls_name,bc.cls_sort from pos_detail pd LEFT JOIN bi_item bi ON pd.softid=bi.softid and pd.item_id=bi.item_id LEFT JOIN bi_cls bc ON bc.softid=pd.softid and bc.cls_no =left(bi.cls_no,2) where pd.sheet_no=@sheet_no and pd.softid={0}", softId);

            DataTable dtDetail = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheetNo) });

            param.details = dtdetailToModel(dtDetail);
            sql = string.Format(@"select * from pos_detailtaste where sheet_no=@sheet_no and softid={0}", softId);
            DataTable dtTaste = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheetNo) });

            param.posTastes = dtdetailtasteToModel(dtTaste);

            sql = string.Format(@"select * from pos_pay where sheet_no=@sheet_no and softid={0}", softId);
            DataTable dtPays = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheetNo) });
            param.posPays = dtpayToModel(dtPays);

            sql = string.Format(@"select * from pos_saledesk where sheet_no=@sheet_no and softid={0}", softId);
            DataTable dtDesk = DBHelperMySQL.QueryTable(sql, new MySqlParameter[] { Param("@sheet_no", sheetNo) });
            param.saleDesk = dtsaledeskToModel(dtDesk);
            return param;
        }

        private pos_saledesk dtsaledeskToModel(DataTable dt)
        {
            pos_saledesk model = null;
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                model = new pos_saledesk();
                model.softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                model.sheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                model.dr_no = Utils.ToStringEx(dt.Rows[0]["dr_no"]);
                model.man_nums = Utils.ToIntEx(dt.Rows[0]["man_nums"]);
                model.desk_status = Utils.ToStringEx(dt.Rows[0]["desk_status"]);
                model.cash_total = Utils.ToDecimal(dt.Rows[0]["cash_total"]);
                model.service_amt = Utils.ToDecimal(dt.Rows[0]["service_amt"]);
                model.mincons_amt = Utils.ToDecimal(dt.Rows[0]["mincons_amt"]);
                model.cover_amt = Utils.ToDecimal(dt.Rows[0]["cover_amt"]);
                model.main_flag = Utils.ToStringEx(dt.Rows[0]["main_flag"]);
                model.olddr_no = Utils.ToStringEx(dt.Rows[0]["olddr_no"]);
                model.tmpdr_name = Utils.ToStringEx(dt.Rows[0]["tmpdr_name"]);
                // The desk name is always written as fast food (快餐), whatever dr_no holds.
                model.dr_name = "快餐";
            }
            return model;
        }

        private List<pos_pay> dtpayToModel(DataTable dt)
        {
            List<pos_pay> modelList = new List<pos_pay>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    modelList.Add(new pos_pay
                    {
                        softid = Utils.ToIntEx(row["softid"]),
                        sheet_no = Utils.ToStringEx(row["sheet_no"]),
                        sheet_sort = Utils.ToIntEx(row["sheet_sort"]),
                        oper_date = Utils.ToDateTimeEx(row["oper_date"]),
                        pay_type = Utils.ToStringEx(row["pay_type"]),
                        pay_way = Utils.ToStringEx(row["pay_way"]),
                        card_no = Utils.ToStringEx(row["card_no"]),
                        pay_amt = Utils.ToDecimal(row["pay_amt"]),
                        pay_memo = Utils.ToStringEx(row["pay_memo"])
                    });
                }
            }
            return modelList;
        }
        private List<pos_detailtaste> dtdetailtasteToModel(DataTable dt)
        {
            List<pos_detailtaste> modelList = new List<pos_detailtaste>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    modelList.Add(new pos_detailtaste
                    {
                        softid = Utils.ToIntEx(row["softid"]),
                        sheet_no = Utils.ToStringEx(row["sheet_no"]),
                        sheet_sort = Utils.ToIntEx(row["sheet_sort"]),
                        taste_no = Utils.ToStringEx(row["taste_no"]),
                        item_id = Utils.ToIntEx(row["item_id"]),
                        teste_txt = Utils.ToStringEx(row["teste_txt"]),
                        add_range = Utils.ToDecimal(row["add_range"]),
                        org_range = Utils.ToDecimal(row["org_range"])
                    });

                }
            }
            return modelList;
        }
        private List<pos_detail> dtdetailToModel(DataTable dt)
        {
            List<pos_detail> modelList = new List<pos_detail>();
            if (dt != null && dt.Rows != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string item_name = "";

                    // The item name is looked up once per row, which means one query per line.
                    List<bi_itemParam> listItems = Manager.ItemInfo.GetItemNameByID(Utils.ToIntEx(row["softid"]), Utils.ToStringEx(row["item_id"]));
                    if (listItems != null && listItems.Count > 0)
                    {
                        item_name = listItems[0].item_name;
                    }


                    modelList.Add(new pos_detail
                    {
                        softid = Utils.ToIntEx(row["softid"]),
                        sheet_no = Utils.ToStringEx(row["sheet_no"]),
                        sheet_sort = Utils.ToIntEx(row["sheet_sort"]),
                        oper_date = Utils.ToDateTimeEx(row["oper_date"]),
                        item_id = Utils.ToIntEx(row["item_id"]),
                        cls_name = Utils.ToStringEx(row["cls_name"]),
                        Cls_Sort = Utils.ToIntEx(row["cls_Sort"]),
                        cls_no = Utils.ToStringEx(row["cls_no"]),
                        item_name = item_name,
                        input_bar = Utils.ToStringEx(row["input_bar"]),
                        sell_way = Utils.ToStringEx(row["sell_way"]),
                        unit_type = Utils.ToStringEx(row["unit_type"]),
                        unit_no = Utils.ToStringEx(row["unit_no"]),
                        unit_pack = Utils.ToDecimal(row["unit_pack"]),
                        sub_qty = Utils.ToDecimal(row["sub_qty"]),
                        org_prc = Utils.ToDecimal(row["org_prc"]),
                        real_prc = Utils.ToDecimal(row["real_prc"]),
                        org_amt = Utils.ToDecimal(row["org_amt"]),
                        real_amt = Utils.ToDecimal(row["real_amt"]),
                        spec_type = Utils.ToStringEx(row["spec_type"]),
                        spec_sheet = Utils.ToStringEx(row["spec_sheet"]),
                        vip_integral = Utils.ToDecimal(row["vip_integral"]),
                        sale_man = Utils.ToStringEx(row["sale_man"]),
                        ml_amt = Utils.ToDecimal(row["ml_amt"]),
                        power_id = Utils.ToStringEx(row["power_id"]),
                        cost_prc = Utils.ToDecimal(row["cost_prc"]),
                        cost_amt = Utils.ToDecimal(row["cost_amt"]),
                        sale_memo = Utils.ToStringEx(row["sale_memo"]),
                        is_itemcs = Utils.ToStringEx(row["is_itemcs"]),
                        add_amt = Utils.ToDecimal(row["add_amt"]),
                        dr_no = Utils.ToStringEx(row["dr_no"]),
                        send_flag = Utils.ToStringEx(row["send_flag"]),
                        give_flag = Utils.ToIntEx(row["give_flag"]),
                        give_qty = Utils.ToDecimal(row["give_qty"]),
                        orgsale_qty = Utils.ToDecimal(row["orgsale_qty"]),
                        ret_qty = Utils.ToDecimal(row["ret_qty"]),
                        org_sort = Utils.ToDecimal(row["org_sort"]),
                        branch_no = Utils.ToStringEx(row["branch_no"]),
                        order_man = Utils.ToStringEx(row["order_man"]),
                        selforder_flag = Utils.ToIntEx(row["selforder_flag"]),
                        order_time = Utils.ToDateTimeEx(row["order_time"]),
                        order_jh = Utils.ToStringEx(row["order_jh"]),
                        discount = Utils.ToDecimal(row["discount"])
                    });

                }
            }
            return modelList;
        }

        private pos_master dtmasterToModel(DataTable dt)
        {
            pos_master model = null;
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                model = new pos_master();
                model.softid = Utils.ToIntEx(dt.Rows[0]["softid"]);
                model.sheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
                model.sheet_type = Utils.ToStringEx(dt.Rows[0]["sheet_type"]);
                model.branch_jg = Utils.ToStringEx(dt.Rows[0]["branch_jg"]);
                model.oper_date = Utils.ToDateTimeEx(dt.Rows[0]["oper_date"]);
                model.oper_txt = Utils.ToStringEx(dt.Rows[0]["oper_txt"]);
                model.deal_no = Utils.ToStringEx(dt.Rows[0]["deal_no"]);
                model.oper_id = Utils.ToStringEx(dt.Rows[0]["oper_id"]);
                model.jh_no = Utils.ToStringEx(dt.Rows[0]["jh_no"]);
                model.vip_no = Utils.ToStringEx(dt.Rows[0]["vip_no"]);
                model.org_amt = Utils.ToDecimal(dt.Rows[0]["org_amt"]);
                model.real_amt = Utils.ToDecimal(dt.Rows[0]["real_amt"]);
                model.pay_amt = Utils.ToDecimal(dt.Rows[0]["pay_amt"]);
                model.ml_amt = Utils.ToDecimal(dt.Rows[0]["ml_amt"]);
                model.ret_flag = Utils.ToStringEx(dt.Rows[0]["ret_flag"]);
                model.appr_flag = Utils.ToStringEx(dt.Rows[0]["appr_flag"]);
                model.pos_memo = Utils.ToStringEx(dt.Rows[0]["pos_memo"]);
                model.dr_no = Utils.ToStringEx(dt.Rows[0]["dr_no"]);
                // The desk name is always fast food here too.
                model.dr_name = "快餐";
                model.cust_name = Utils.ToStringEx(dt.Rows[0]["cust_name"]);
                model.cust_tel = Utils.ToStringEx(dt.Rows[0]["cust_tel"]);
                model.cust_addr = Utils.ToStringEx(dt.Rows[0]["cust_addr"]);
                model.sect_no = Utils.ToStringEx(dt.Rows[0]["sect_no"]);
                model.sect_name = Manager.SectInfo.GetSectName(model.softid, model.sect_no);
                model.sale_type = Utils.ToStringEx(dt.Rows[0]["sale_type"]);
                model.pay_status = Utils.ToStringEx(dt.Rows[0]["pay_status"]);
                model.service_amt = Utils.ToDecimal(dt.Rows[0]["service_amt"]);
                model.service_man = Utils.ToStringEx(dt.Rows[0]["service_man"]);
                model.zk_man = Utils.ToStringEx(dt.Rows[0]["zk_man"]);
                model.order_no = Utils.ToStringEx(dt.Rows[0]["order_no"]);
                model.order_amt = Utils.ToDecimal(dt.Rows[0]["order_amt"]);
                model.free_amt = Utils.ToDecimal(dt.Rows[0]["free_amt"]);
                model.jxc_date = Utils.ToStringEx(dt.Rows[0]["jxc_date"]);
                model.jxc_time = Utils.ToStringEx(dt.Rows[0]["jxc_time"]);
                model.settle_date = Utils.ToDateTimeEx(dt.Rows[0]["settle_date"]);
                model.discount = Utils.ToDecimal(dt.Rows[0]["discount"]);
                model.order_type = Utils.ToStringEx(dt.Rows[0]["order_type"]);
                model.tablet_no = Utils.ToStringEx(dt.Rows[0]["tablet_no"]);
                model.kc_dr_no = Utils.ToStringEx(dt.Rows[0]["kc_dr_no"]);
            }
            return model;
        }

        /// <summary>
        /// 获取已绑定点单单的单据编号
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public string GetSheetNOFromOrderNO(int softId, string branch_jg, string orderNo)
        {
            string sheetNO = "";
            string sql = string.Format(@"select sheet_no from pos_master where order_no=@order_no and softid={0} and branch_jg=@branch_jg", softId);
            object obj = DBHelperMySQL.GetSingle(sql, new MySqlParameter[] { Param("@order_no", orderNo), Param("@branch_jg", branch_jg) });
            // Null, empty or whitespace-only values all return an empty string.
            if (obj == null || string.IsNullOrEmpty(Utils.ToStringEx(obj)) || (Utils.ToStringEx(obj).Trim() == ""))
            {
                return sheetNO;
            }
            return Utils.ToStringEx(obj);
        }


        /// <summary>
        /// 落单
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="condition"></param>
        /// <param name="sheet_no"></param>
        /// <param name="isFirst"></param>
        /// <param name="SaleList"></param>
        /// <returns></returns>
        public bool BeAlone(out string msg, WeCharOrderParam condition, string sheet_no, bool isFirst, ref List<PosSaleParam> SaleList, bool isKC = false)
        {
            // Flag starts true and is set false on every failure path; the finally block depends
            // on it to decide whether to undo the desk opening.
            bool Flag = true;

            msg = string.Empty;

            #region 参数判断
            PageQueryResult<WeCharOrderParam> OrderDate = new PageQueryResult<WeCharOrderParam>();
            // This is the server-side snapshot of the order. Both the line matching below and the
            // people count for opening the desk read from LstResult[0]; Select_OrderList returns
            // null when the order is not in the branch's master list, and that ends in the catch
            // or an exception before the try.
            OrderDate.LstResult = Select_OrderList(condition.foodprint, condition.order_no, condition.desk_no, condition.softid, condition.BranchNo);

            List<CommandInfo> cmdInfoList = new List<CommandInfo>();

            MySqlParameter[] temp = null;
            string sql = string.Empty;
            string strSql = string.Empty;
            string deskName = string.Empty;
            bool reOpen = false;

            #region 开台
            //开台
            if (isKC)
            {
                deskName = "快餐";
            }
            else if (isFirst)
            {
                reOpen = OpenDesk(condition, sheet_no, OrderDate.LstResult[0].ListOrderInfo[0].Number, out deskName);
                if (!reOpen)
                {
                    msg = "开台失败！";
                    Flag = false;
                    return Flag;
                }
            }
            #endregion

            #endregion

            try
            {
                #region 修改或者新增sys_lock表锁定数据

                // Touching the sys_lock row (update to itself, or insert if none exists for this
                // softid) takes a row lock inside the later transaction, so concurrent sheet
                // writes for the same branch queue behind one another. The count checks softid
                // only, while the update also filters on branch_no, so a row for another branch
                // means the update hits nothing.
                if (DBHelperMySQL.GetCount(condition.softid, "sys_lock", string.Format("table_id= 30 and softid={0}", condition.softid)) > 0)
                {
                    strSql = string.Format("update sys_lock set lock_value=lock_value where table_id= 30 and  softid={0} and branch_no=@branch_no", condition.softid);
                }
                else
                {
                    strSql = string.Format("insert into sys_lock(softid,branch_no,table_id)values({0},@branch_no,30)", condition.softid);
                }

                temp = new MySqlParameter[] { Param("@branch_no", condition.BranchNo) };
                cmdInfoList.Add(new CommandInfo(temp, strSql));
                #endregion

                #region 重新取订单信息进行比较是否商户端已经修改订单
                // The goods are read again here only to confirm the order still has lines at this
                // foodprint; an empty result aborts before any sale is built.
                strSql = @"call pr_ctx_get_order_goods(@order_no,'" + condition.softid + @"',@foodprint)";
                DataTable dt = DBHelperMySQL.QueryTable(strSql, new MySqlParameter[] { Param("@order_no", condition.order_no), Param("@foodprint", condition.foodprint) });

                #endregion

                if (dt != null && dt.Rows.Count > 0)
                {
                    //根据与商户端传入的点单单进行比较，看看数据有没有问题，是否发生改变
                    List<OrderDetailedInfo> detailTemp = condition.ListOrderDetailedInfo;
                    List<OrderDetailedInfo> temp_detailTemp = OrderDate.LstResult[0].ListOrderDetailedInfo;
                    List<OrderDetailedInfo> newDetailTemp = new List<OrderDetailedInfo>();

                    for (int i = 0; i < detailTemp.Count; i++)
                    {
                        OrderDetailedInfo result = null;

                        // Fast-food orders skip matching and take the client lines as they are, so
                        // the count checks below can only fail on an empty list or a server line
                        // count that differs.
                        if (isKC)
                        {
                            newDetailTemp.Add(detailTemp[i]);
                        }
                        else
                        {
                            // A client line counts as unchanged only when group, openid, order,
                            // item, flow number and quantity all match a server line. On a match
                            // the prices, points and margin are taken from the client, but
                            // everything else comes from the server row.
                            result = temp_detailTemp.Find(x =>
                                x.group_no == detailTemp[i].group_no &&
                                x.openid == detailTemp[i].openid &&
                                x.order_no == detailTemp[i].order_no &&
                                x.item_no == detailTemp[i].item_no &&
                                x.flow_no == detailTemp[i].flow_no &&
                                x.sale_qnty == detailTemp[i].sale_qnty);

                            if (result != null)
                            {
                                result.source_price = detailTemp[i].source_price;
                                result.vip_integral = detailTemp[i].vip_integral;
                                result.ml_amt = detailTemp[i].ml_amt;
                                result.sale_price = detailTemp[i].sale_price;
                                result.org_prc = detailTemp[i].org_prc;
                                newDetailTemp.Add(result);
                            }
                        }
                    }

                    // Three checks in order: no client line matched, some client lines did not
                    // match, or the server has lines the client did not send. Any of them means
                    // the order changed since the client loaded it, and nothing is written.
                    if (newDetailTemp.Count == 0)
                    {
                        Log.WriteDebug("扫码点餐：BeAlone 6");

                        msg = "当前数据已经发生变化，数据不存在，请刷新数据在处理！";
                        Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化，数据不存在，请刷新数据在处理！!参数：condition" + JsonHelp.ToString(condition) + ";sheet_no:" + sheet_no + ";isFirst:" + isFirst.ToString());
                        Flag = false;
                        return Flag;
                    }
                    else if (newDetailTemp.Count != detailTemp.Count)
                    {
                        Log.WriteDebug("扫码点餐：BeAlone 7");

                        msg = "当前数据已经发生变化，请刷新数据在处理！";
                        Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化，请刷新数据在处理！!参数：condition" + JsonHelp.ToString(condition) + ";sheet_no:" + sheet_no + ";isFirst:" + isFirst.ToString());
                        Flag = false;
                        return Flag;
                    }
                    else if (newDetailTemp.Count != temp_detailTemp.Count)
                    {
                        Log.WriteDebug("扫码点餐：BeAlone 8");

                        msg = "当前数据已经发生变化，请刷新数据在处理！";
                        Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化，请刷新数据在处理！2!参数：condition" + JsonHelp.ToString(condition) + ";sheet_no:" + sheet_no + ";isFirst:" + isFirst.ToString());
                        Flag = false;
                        return Flag;
                    }
                    condition.ListOrderInfo = OrderDate.LstResult[0].ListOrderInfo;
                    condition.ListTastes = OrderDate.LstResult[0].ListTastes;
                    condition.ListOrderDetails = OrderDate.LstResult[0].ListOrderDetails;
                    condition.ListOrderDetailedInfo = newDetailTemp;

                    #region 组合新订单确认数据
                    SaleList = new List<PosSaleParam>();
                    Log.WriteDebug("扫码点餐：BeAlone 13");

                    msg = CombinationOrderInfo(SaleList, condition, sheet_no, deskName);
                    Log.WriteDebug("扫码点餐：BeAlone 14");

                    if (!string.IsNullOrEmpty(msg))
                    {
                        Flag = false;
                        return Flag;
                    }
                    #endregion

                    #region  Insert 新单
                    if (SaleList.Count > 0)
                    {
                        string outputMessage = string.Empty;
                        for (int i = 0; i < SaleList.Count; i++)
                        {
                            Log.WriteDebug("扫码点餐：BeAlone 15");

                            //获取打折单的优惠折扣
                            SaleList[i].master.discount = Manager.MasterManager.GetDiscount(SaleList[i].master.sheet_no, SaleList[i].master.softid);
                            Log.WriteDebug("扫码点餐：BeAlone 16");

                            //2016-09-28优化 做打折处理
                            if (SaleList[i].master != null && SaleList[i].master.discount > 0)
                            {
                                Log.WriteDebug("扫码点餐：BeAlone 17");
                                Discount(SaleList[i]);
                                Log.WriteDebug("扫码点餐：BeAlone 18");
                            }
                            Log.WriteDebug("扫码点餐：BeAlone 19");
                            // An empty command list from WeCharInsert means the sale could not be
                            // built; outputMessage carries the reason.
                            List<CommandInfo> cmdList = Manager.PosSale.WeCharInsert(SaleList[i], isKC, out outputMessage);
                            Log.WriteDebug("扫码点餐：BeAlone 20");
                            if (cmdList.Count > 0)
                            {
                                cmdInfoList.AddRange(cmdList);
                                //2017-03-09优化 --缩小事务范围
                                if (!DBHelperMySQL.NewExecuteSqlTran(cmdInfoList))
                                {
                                    msg = "当前数据已经发生变化,落单失败！";
                                    Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化,落单失败！;condition:" + JsonHelp.ToString(condition) + ";sheet_no:" + sheet_no + ";isFirst:" + isFirst.ToString() + ";SaleList" + JsonHelp.ToString(SaleList));
                                    Flag = false;
                                    return Flag;
                                }
                                #region Update wshop_t_order_goods
                                string order_ids = string.Empty;
                                for (int j = 0; j < newDetailTemp.Count; j++)
                                {
                                    if (j == 0) { order_ids = "'" + Utils.ToStringEx(newDetailTemp[j].id) + "'"; }
                                    else
                                    {
                                        order_ids = order_ids + ",'" + Utils.ToStringEx(newDetailTemp[j].id) + "'";
                                    }
                                }
                                // The foodprint and order status update runs only after the sale
                                // batch has succeeded, and outside that transaction. If it fails,
                                // the sale is kept but the lines stay at their old foodprint and
                                // can be picked up again.
                                updatefoodprint(condition.softid, order_ids, condition.order_no, condition.model);
                                #endregion
                            }
                            else
                            {
                                msg = "当前数据已经发生变化,落单失败！错误信息" + outputMessage;
                                Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化,落单失败！错误信息" + outputMessage + ";condition:" + JsonHelp.ToString(condition) + ";sheet_no:" + sheet_no + ";isFirst:" + isFirst.ToString() + ";SaleList" + JsonHelp.ToString(SaleList));
                                Flag = false;
                                return Flag;
                            }
                        }
                    }

                    #endregion


                }
                else
                {
                    msg = "当前数据已经发生变化，数据不存在，请刷新数据在处理！";
                    Log.WriteLog(GetType(), "BeAlone:当前数据已经发生变化，数据不存在，请刷新数据在处理！;sql:" + strSql);
                    Flag = false;
                    return Flag;
                }
                Flag = true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                msg = ex.Message;
                Flag = false;
                return Flag;
            }
            finally
            {
                // The desk row opened by OpenDesk is committed in its own transaction before the
                // sale is written, so a failed sale would leave the table open; ReOpenDesk deletes
                // that status row and steps the day's sheet counter back by one. It runs only when
                // this call opened the desk (reOpen), never for fast-food (isKC) orders.
                if (!isKC && reOpen)
                {
                    if (!Flag)
                    {
                        ReOpenDesk(condition);
                    }
                }
            }
            return Flag;
        }


        /// <summary>
        /// Undoes OpenDesk: removes the desk status row and lowers today's max_flow for this
        /// terminal by one, giving back the sheet number taken for the failed sale. Errors are only
        /// logged, so a failed undo is invisible to the caller.
        /// </summary>
        private void ReOpenDesk(WeCharOrderParam condition)
        {
            try
            {
                string sql = string.Format("delete from  bi_deskroom_status where softid={0} and branch_jg=@branch_jg and dr_no=@dr_no", condition.softid);
                DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@branch_jg", condition.BranchNo), Param("@dr_no", condition.desk_no) });
                // The counter row is keyed by the current date from DateTimeEx.GetNowDate; if the
                // date has rolled over since the desk was opened, a different day's counter is
                // decremented.
                sql = string.Format("update pos_sheetno set max_flow=max_flow-1 where softid={0} and branch_no=@branch_no and jh_no=@jh_no and oper_date='{1}'", condition.softid, DateTimeEx.GetNowDate);
                DBHelperMySQL.ExecuteSql(sql, new MySqlParameter[] { Param("@branch_no", condition.BranchNo), Param("@jh_no", condition.jh_no) });
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Opens the desk in its own transaction and returns true only if it committed. deskName is
        /// set only on success. A missing desk row gives a null from GetDeskInfo, and the resulting
        /// exception is rethrown to the caller.
        /// </summary>
        private bool OpenDesk(WeCharOrderParam condition, string sheet_no, int? people_nums, out string deskName)
        {

            bool flag = false;//标示开台结果
            deskName = string.Empty;
            try
            {
                bi_deskroom_statusParam deskStatus = GetDeskInfo(condition.softid, condition.BranchNo, condition.desk_no);
                Log.WriteDebug("扫码点餐：BeAlone 10");

                // The desk is marked BC and locked (dr_lock "1") against the new sheet number,
                // with the people count taken from the order.
                deskStatus.sheet_no = sheet_no;
                deskStatus.man_nums = people_nums;
                deskStatus.desk_date = DateTime.Now;
                deskStatus.main_flag = "0";
                deskStatus.dr_memo = "";
                deskStatus.desk_status = "BC";
                deskStatus.people_nums = people_nums;
                deskStatus.dr_lock = "1";
                deskStatus.oper_txt = DateTimeEx.GetNowDate;
                deskStatus.jh_no = condition.jh_no;
                deskStatus.softid = condition.softid;
                deskStatus.dr_no = condition.desk_no;
                deskStatus.earnest_amt = condition.Earnest_amt;
                bi_sectinfoParam sectInfo = Manager.SectInfo.GetSectModel(deskStatus.softid);
                Log.WriteDebug("扫码点餐：BeAlone 11");
                if (sectInfo != null)
                {
                    deskStatus.sect_no = Utils.ToStringEx(sectInfo.sect_no);
                    deskStatus.sect_name = Utils.ToStringEx(sectInfo.sect_name);
                }
                List<CommandInfo> cmdList = Manager.DeskRoomStatus.WeCharAdd(deskStatus);

                // A null or empty command list leaves flag false, which callers report as an
                // open-desk failure.
                if (cmdList?.Count > 0)
                {
                    flag = DBHelperMySQL.NewExecuteSqlTran(cmdList);
                    if (flag)
                    {
                        deskName = deskStatus.dr_name;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }


        /// <summary>
        /// A null value is sent as an empty string, never as DBNull, so a missing key compares
        /// against '' in the query.
        /// </summary>
        private static MySqlParameter Param(string name, object value)
        {
            return new MySqlParameter(name, value ?? string.Empty);
        }

        private static string BuildIdParams(string ids, List<MySqlParameter> pars)
        {
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string id in ids.Split(','))
                {
                    string name = "@id" + names.Count;
                    names.Add(name);
                    pars.Add(new MySqlParameter(name, id.Trim().Trim('\'')));
                }
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 组装订单
        /// </summary>
        /// <param name="SaleList"></param>
        /// <param name="condition"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private string CombinationOrderInfo(List<PosSaleParam> SaleList, WeCharOrderParam condition, string sheet_no, string dr_name)
        {
            List<OrderDetailedInfo> detailTemp = new List<OrderDetailedInfo>();

            decimal? pay_amt = 0;//找零，先跳过
            bool flag = false;//是否快餐
            //订单
            var temporder = condition.ListOrderInfo.Where(t => t.order_no == condition.order_no).FirstOrDefault();
            PosSaleParam tempPosSale = new PosSaleParam();
            tempPosSale.softid = condition.softid;
            tempPosSale.BranchNo = condition.BranchNo;
            tempPosSale.sheetNo = sheet_no;
            ((IParam)tempPosSale).isNew = true;
            tempPosSale.IsSave = true;
            // The order counts as fast food only when both kc_dr_no and kc_tablet_no are
            // non-blank. Then the sheet's dr_no and tablet_no take the kc values and the order's
            // own desk_no moves into kc_dr_no.
            if (!string.IsNullOrEmpty(temporder.kc_dr_no) && temporder.kc_dr_no.Trim() != "" && (!string.IsNullOrEmpty(temporder.kc_tablet_no) && temporder.kc_tablet_no.Trim() != ""))
            {
                flag = true;
            }

            #region 订单信息（tempPosSale.master）

            pos_saledesk posdesk = new pos_saledesk();
            posdesk.softid = condition.softid;
            posdesk.sheet_no = sheet_no;
            posdesk.dr_no = temporder.desk_no;
            // Convert.ToInt32 turns a null peoplenum into 0.
            posdesk.man_nums = Convert.ToInt32(temporder.peoplenum);
            posdesk.sign_time = condition.dSign_time;

            pos_master tmaster = new pos_master();
            tmaster.softid = condition.softid;
            tmaster.branch_jg = condition.BranchNo;
            tmaster.sheet_no = sheet_no;
            // Sheet type 11 is the value used for these phone order sales.
            tmaster.sheet_type = "11";
            tmaster.oper_date = DateTime.Now;
            tmaster.oper_txt = DateTime.Now.ToString("yyyyMMdd");
            tmaster.oper_id = condition.oper_id;
            tmaster.model = condition.model;
            tmaster.deal_no = Manager.PosDeal.GetDealNo(new pos_deal { softid = condition.softid, branch_no = condition.BranchNo, jh_no = condition.jh_no });
            tmaster.jh_no = condition.jh_no;
            tmaster.vip_no = "-1";
            tmaster.ml_amt = 0;
            tmaster.ret_flag = "0";
            tmaster.appr_flag = "0";
            tmaster.pos_memo = temporder.remark;
            if (flag)
            {
                tmaster.dr_no = temporder.kc_dr_no;
                tmaster.tablet_no = temporder.kc_tablet_no;
                tmaster.kc_dr_no = temporder.desk_no;
            }
            else
            {
                tmaster.dr_no = temporder.desk_no;
            }
            tmaster.cust_addr = string.Empty;
            tmaster.cust_name = string.Empty;
            tmaster.cust_tel = string.Empty;
            tmaster.pay_status = "00";
            tmaster.service_amt = 0;
            tmaster.service_man = string.Empty;
            tmaster.zk_man = string.Empty;
            tmaster.order_no = temporder.order_no;
            tmaster.free_amt = 0;
            tmaster.drsheet_no = string.Empty;
            tmaster.org_sheet = string.Empty;
            tmaster.pos_frm = string.Empty;
            // The sale source is marked WX.
            tmaster.pos_frm = "WX";
            tmaster.oper_name = string.Empty;
            tmaster.dr_name = dr_name;
            tmaster.ret_memo = string.Empty;
            tmaster.jxc_date = DateTime.Now.ToString("yyyy-MM-dd");
            tmaster.jxc_time = DateTime.Now.ToString("HH:mm:ss");
            tmaster.order_amt = condition.Earnest_amt;
            tmaster.sign_time = condition.mSign_time;

            bi_sectinfoParam sectInfo = Manager.SectInfo.GetSectModel(condition.softid);
            if (sectInfo != null)
            {
                tmaster.sect_no = Utils.ToStringEx(sectInfo.sect_no);
            }

            #endregion
            int i = 0;//序号
            // Child and set-item rows are numbered from 10001 upward, so they never clash with
            // main-line sheet_sort values (1, 2, 3 ...). Their tastes use that number as
            // sheet_sort. For example, two lines each with two children give children 10001-10004.
            int j = 10000;//加料筛选数
            List<pos_detail> detailList = new List<pos_detail>();
            List<pos_detailtaste> pos_detailtaste = new List<pos_detailtaste>();
            //菜品
            detailTemp = condition.ListOrderDetailedInfo;

            List<bi_itemtasteParam> tasteList = Manager.ItemTaste.GetAllTasteList(condition.softid);
            if (detailTemp != null && detailTemp.Count > 0)
            {
                for (int z = 0; z < detailTemp.Count; z++)
                {
                    decimal cs_amt = 0;
                    i += 1;
                    List<pos_detailcs> poscs = new List<pos_detailcs>();
                    pos_detail detail = new pos_detail();
                    detail.softid = condition.softid;
                    // The branch number with "01" appended is stored on each detail line, while
                    // the master keeps the plain branch number.
                    detail.branch_no = condition.BranchNo + "01";
                    detail.sheet_no = sheet_no;
                    detail.sheet_sort = i;
                    detail.item_size = detailTemp[z].unit_name;
                    detail.item_id = Utils.ToIntEx(detailTemp[z].item_no);
                    var resultModel = Manager.ItemInfo.WXGetItemModel(condition.softid, Utils.ToStringEx(detailTemp[z].item_no));
                    if (resultModel == null || resultModel.Count < 1)
                    {
                        Log.WriteLog(GetType(), "没找到当前商品，商品id:" + Utils.ToStringEx(detailTemp[z].item_no) + "，softid:" + condition.softid);
                        return "没找到当前商品，商品id:" + Utils.ToStringEx(detailTemp[z].item_no);
                    }
                    var result = resultModel.FirstOrDefault();
                    //餐式
                    detail.item = result;
                    //商品名称
                    detail.item_name = result.item_name;
                    //商品类别
                    detail.cls_no = result.cls_no;
                    detail.input_bar = string.Empty;
                    //销售方式基本菜
                    detail.sell_way = "A";
                    //商品单位类型
                    detail.unit_type = "A";
                    //商品单位号
                    detail.unit_no = result.unit_no;
                    detail.unit_pack = null;
                    //销售数量
                    detail.sub_qty = detailTemp[z].sale_qnty != null ? detailTemp[z].sale_qnty : 0;
                    detail.orgsale_qty = Utils.ToDecimal(detail.sub_qty);
                    //销售单价
                    detail.org_prc = detailTemp[z].org_prc != null ? detailTemp[z].org_prc : 0;
                    detail.real_prc = detailTemp[z].sale_price != null ? Utils.ToDecimal(detailTemp[z].sale_price) : 0.00M;
                    //销售原金额
                    detail.org_amt = detail.org_prc * detail.sub_qty;
                    //毛利
                    detail.ml_amt = detailTemp[z].ml_amt;
                    //实际金额
                    detail.real_amt = detailTemp[z].source_price;
                    detail.isNew = true;
                    detail.org_sort = 0;
                    detail.order_man = condition.oper_id;
                    detail.order_jh = condition.jh_no;
                    // 1 marks an online line.
                    detail.selforder_flag = 1; //快餐2:线下1:线上
                    detail.is_print = result.print_flag;
                    detail.sale_memo = detailTemp[z].fare_num1;
                    //[销售打印单合并类型 0 不是子母菜也不是做法 1 子母菜 2做法]
                    detail.is_itemcs = Utils.ToStringEx(detailTemp[z].item_atribute) == "7" ? "2" : Utils.ToStringEx(detailTemp[z].item_atribute) == "8" ? "1" : "0";
                    if (detail.is_itemcs == "1")
                    {
                        detail.csprn_flag = detailTemp[z].csprn_flag;
                    }
                    // Child rows and tastes are attached only to lines that have a flow number;
                    // lines without one carry no tastes.
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(detailTemp[z].flow_no)))
                    {
                        //做法
                        if (!detail.is_itemcs.Equals("0"))
                        {

                            var tempDetails = condition.ListOrderDetails.Where(s => s.flow_no == detailTemp[z].flow_no &&
                                s.order_no == detailTemp[z].order_no &&
                                s.item_no == detailTemp[z].item_no &&
                                s.group_no == detailTemp[z].group_no &&
                                s.openid == detailTemp[z].openid
                                ).ToList<OrderDetailsInfo>();
                            for (int s = 0; s < tempDetails.Count; s++)
                            {
                                j++;
                                pos_detailcs cs = new pos_detailcs();
                                cs.softid = condition.softid;
                                cs.child_id = Utils.ToIntEx(tempDetails[s].packitem_no);
                                // The child quantity is stored per single parent. For example, 4
                                // children on a parent quantity of 2 store 2.
                                cs.cs_qty = tempDetails[s].sale_qnty / detail.sub_qty;
                                cs.cost_prc = 0;
                                cs.sheet_no = sheet_no;
                                cs.sheet_sort = i;
                                cs.child_sort = j;
                                cs.add_range = tempDetails[s].sale_price;
                                cs.post_flag = "0";
                                cs.post_time = DateTime.Now;
                                cs.item_size = "";
                                cs.child_name = tempDetails[s].item_name;
                                cs.is_print = tempDetails[s].print_flag;
                                cs.org_range = tempDetails[s].sale_price;
                                var tempTList = condition.ListTastes.Where(t => t.flow_no == tempDetails[s].flow_no &&
                                    t.order_no == tempDetails[s].order_no &&
                                    t.packitem_no == tempDetails[s].packitem_no &&
                                    t.item_no == tempDetails[s].item_no &&
                                    t.group_no == tempDetails[s].group_no &&
                                    t.openid == tempDetails[s].openid).ToList<Taste>();
                                for (int h = 0; h < tempTList.Count; h++)
                                {
                                    //加料
                                    //取出加料信息
                                    bi_itemtasteParam taste = new bi_itemtasteParam();
                                    if (tasteList != null && tasteList.Count > 0)
                                    {
                                        // List.Find returns null when the taste code is not in the
                                        // catalogue, and reading taste_name below would then
                                        // throw.
                                        taste = tasteList.Find(x => x.taste_no == Utils.ToStringEx(tempTList[h].cook_no));
                                    }
                                    pos_detailtaste t = new pos_detailtaste();
                                    t.softid = condition.softid;
                                    t.sheet_no = sheet_no;
                                    t.sheet_sort = j;
                                    t.taste_no = Utils.ToStringEx(tempTList[h].cook_no);
                                    t.add_range = tempTList[h].cook_price != null ? Convert.ToDecimal(tempTList[h].cook_price) : 0.00M;
                                    t.teste_txt = Utils.ToStringEx(tempTList[h].cook_name);
                                    t.org_range = tempTList[h].cook_price != null ? Convert.ToDecimal(tempTList[h].cook_price) : 0.00M;
                                    t.taste_type = tempTList[h].cook_type == "1" ? "01" : "02";
                                    t.taste_name = taste.taste_name;
                                    t.qty_dou = taste.qty_dou;
                                    t.add_type = taste.add_type;
                                    t.item_id = cs.child_id;
                                    pos_detailtaste.Add(t);
                                }
                                // cs_amt sums the extra charge of each child and of its tastes for
                                // the actual quantity. It ends up in detail.add_amt together with
                                // the line's own tastes.
                                cs_amt += cs.Countadd_range(detail.Actual_Qty());
                                cs_amt += cs.GetTasteAddRange(pos_detailtaste, detail.Actual_Qty());
                                poscs.Add(cs);
                            }
                        }


                        // Tastes of the main line itself are the ones whose packitem_no equals the
                        // line's own item number. Tastes of children were matched above on the
                        // child's packitem_no.
                        var tasteList_d = condition.ListTastes.Where(t => t.flow_no == detailTemp[z].flow_no &&
                            t.order_no == detailTemp[z].order_no &&
                            t.item_no == detailTemp[z].item_no &&
                            t.packitem_no == detailTemp[z].item_no &&
                            t.group_no == detailTemp[z].group_no &&
                            t.openid == detailTemp[z].openid
                            ).ToList<Taste>();

                        for (int k = 0; k < tasteList_d.Count; k++)
                        {
                            bi_itemtasteParam taste = new bi_itemtasteParam();
                            if (tasteList != null && tasteList.Count > 0)
                            {
                                taste = tasteList.Find(x => x.taste_no == Utils.ToStringEx(tasteList_d[k].cook_no));
                            }
                            pos_detailtaste t = new pos_detailtaste();
                            t.softid = condition.softid;
                            t.sheet_no = sheet_no;
                            t.sheet_sort = i;
                            t.taste_no = Utils.ToStringEx(tasteList_d[k].cook_no);
                            t.add_range = tasteList_d[k].cook_price != null ? Convert.ToDecimal(tasteList_d[k].cook_price) : 0.00M;
                            t.item_id = Utils.ToIntEx(tasteList_d[k].item_no);
                            t.teste_txt = Utils.ToStringEx(tasteList_d[k].cook_name);
                            t.org_range = tasteList_d[k].cook_price != null ? Convert.ToDecimal(tasteList_d[k].cook_price) : 0.00M;
                            t.taste_type = tasteList_d[k].cook_type == "1" ? "01" : "02";
                            t.taste_name = taste.taste_name;
                            t.qty_dou = taste.qty_dou;
                            t.add_type = taste.add_type;
                            pos_detailtaste.Add(t);
                        }
                    }
                    detail.dr_no = tmaster.dr_no;
                    detail.send_flag = string.Empty;
                    detail.send_man = string.Empty;
                    detail.cookprn_flag = "0";
                    detail.cook_man = string.Empty;
                    detail.hasten_nums = 0;
                    detail.post_flag = "0";
                    detail.isEdit = false;
                    detail.ret_memo = string.Empty;
                    detail.ret_qty = 0;
                    detail.itemcs_flag = "0";
                    //2015-09-01优化 快餐无需店格式化
                    detail.oper_date = DateTime.Now;
                    detail.posDetails = poscs;
                    detail.vip_integral = detailTemp[z].vip_integral;
                    detail.zk_flag = result.zk_flag;
                    // GetTasteAddRange receives the whole taste list built so far, including
                    // tastes of earlier lines; how it picks this line's tastes is up to that
                    // method.
                    cs_amt += detail.GetTasteAddRange(pos_detailtaste);
                    detail.add_amt = cs_amt;
                    detailList.Add(detail);
                    // pay_amt is summed here but not used afterwards; the master's pay_amt is
                    // always written as 0.
                    pay_amt += detailTemp[z].item_money;
                }
            }
            tmaster.pay_amt = 0;
            #region 赋值
            tempPosSale.master = tmaster;
            tempPosSale.details = detailList;
            tempPosSale.posTastes = pos_detailtaste;
            tempPosSale.saleDesk = posdesk;
            tempPosSale.sheetNo = sheet_no;
            tempPosSale.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SaleList.Add(tempPosSale);
            #endregion

            return string.Empty;
        }

        /// <summary>
        /// 做折扣
        /// </summary>
        /// <param name="model"></param>
        private void Discount(PosSaleParam param)
        {
            param.master.vip_no = Manager.MasterManager.GetVip_No(param.master.sheet_no, param.master.softid);
            vip_infoParam p_vipMod = null;
            if (!string.IsNullOrEmpty(param.master.vip_no))
            {
                p_vipMod = StaticDelegate._SelectVip(param.master.softid, param.master.vip_no, param.BranchNo);
            }
            //[读取折扣方案]
            if (Manager.Discount.GetModels(param.master.softid, param.master.branch_jg))
            {
                //zk_flag 第一个列头序号
                for (int i = 0; i < param.details.Count; i++)
                {
                    if (param.details[i].zk_flag != "1") continue;
                    var tempmol = Manager.Discount.ItemDis(param.details[i], param.master.discount, p_vipMod, param.posTastes, param.master.branch_jg, true, param.deskStatus);
                    if (tempmol != null)
                    {
                        // A null result from ItemDis leaves the original line unchanged.
                        param.details[i] = tempmol;
                    }
                }
            }
        }
        #endregion
    }
}
