/*
 * Updates WeChat shop order status in wshop_t_order and reads payment rows from wshop_t_payment.
 * One overload runs its update at once after first reading the order; the other only returns a
 * parameterised CommandInfo for the caller to execute. Payment rows are turned into a model by
 * PaymentToModel from the WxOrderCommon base class.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Utility;
using System;
using System.Data;
using System.Linq;
using System.Text;

using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.PosSale
{
    public class WXOrderManager : WxOrderCommon, IWXOrderManager
    {
        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="order_no"></param>
        /// <param name="state"></param>
        public bool UpdateOrderState(int? softid, string branch_no, string order_no, string state)
        {
            StringBuilder strSql = new StringBuilder();
            // The same parameter array serves the lookup and the update, so @order_status is
            // supplied early even though the SELECT does not use it.
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@order_no", MySqlDbType.VarChar,50),
					new MySqlParameter("@order_status", MySqlDbType.VarChar,1)                                               };
            parameters[0].Value = order_no;
            parameters[1].Value = state;
            strSql.Append(@" select * from wshop_t_order where order_no=@order_no");

            DataTable dt = DBHelperMySQL.QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                string dr_no = MILELOR.Utility.Utils.ToStringEx(dt.Rows[0]["kc_dr_no"]);
                string tb_no = MILELOR.Utility.Utils.ToStringEx(dt.Rows[0]["kc_tablet_no"]);


                // Trimming makes a value of only spaces count as empty in the test below.
                dr_no = string.IsNullOrEmpty(dr_no) ? "" : dr_no.Trim();
                tb_no = string.IsNullOrEmpty(tb_no) ? "" : tb_no.Trim();

                strSql = new StringBuilder();

                if (dr_no != "" || tb_no != "")
                {
                    strSql.Append("update wshop_t_order set order_status=@order_status where order_no=@order_no");
                }
                else
                {
                    strSql.Append("update wshop_t_order set order_status=@order_status,isPrintPay=1 where order_no=@order_no");
                }
                return MILELOR.Utility.Utils.ToIntEx(DBHelperMySQL.ExecuteSql(MILELOR.Utility.Utils.ToStringEx(strSql), parameters)) > 0;
            }
            return true;
        }

        /// <summary>
        /// 获取更新微信状态语句
        /// </summary>
        /// <param name="branch_no">门店编码</param>
        /// <param name="order_no">订单编码</param>
        /// <param name="dr_no">桌台编码</param>
        /// <param name="state">状态</param>
        /// <returns>更新语句</returns>
        public CommandInfo UpdateOrderState(int? softid, string branch_no, string order_no, string dr_no, string state)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update wshop_t_order set order_status=@order_status ");
            strSql.Append("where  order_no=@order_no  and desk_no=@desk_no and branch_no=@branch_no");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@order_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@desk_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@branch_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@order_status", MySqlDbType.VarChar,1)                                               };
            parameters[0].Value = order_no;
            parameters[1].Value = dr_no;
            parameters[2].Value = branch_no;
            parameters[3].Value = state;
            return new CommandInfo(parameters, MILELOR.Utility.Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// 支付信息
        /// </summary>
        /// <returns>wshop_t_order_paymentParam</returns>
        public wshop_t_order_paymentParam Getpayment(int softid, string order_no)
        {
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@order_no", MySqlDbType.VarChar,50)};
            parameters[0].Value = order_no;
            DataTable dt = DBHelperMySQL.QueryTable(@"select  * from  wshop_t_payment where order_no =@order_no", parameters);
            return PaymentToModel(dt);
        }
    }
}
