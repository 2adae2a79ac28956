/*
 * Updates order status in wshop_t_order and reads payments from wshop_t_payment, each filtered by
 * softid. The four-argument UpdateOrderState reads the order first and runs the status change at
 * once, while the five-argument overload only builds a CommandInfo and leaves running it to the
 * caller. Getpayment passes its query result to the inherited PaymentToModel.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class WXOrderManager : WxOrderCommon, IWXOrderManager
    {
        public bool UpdateOrderState(int? softid, string branch_no, string order_no, string state)
        {

            var parameters = new[] {
                   new SqlParameter("@order_no",global::System.Data.SqlDbType.VarChar,50),
                   new SqlParameter("@order_status",global::System.Data.SqlDbType.VarChar,1),
                    new SqlParameter("@softid",global::System.Data.SqlDbType.Int),
            new SqlParameter("@branch_no",global::System.Data.SqlDbType.VarChar,6)
                };
            parameters[0].Value = order_no;
            parameters[1].Value = state;
            parameters[2].Value = softid;
            parameters[3].Value = branch_no;
            var StrSql = new StringBuilder();
            // softid must have a value here, since .Value throws InvalidOperationException on
            // null.
            var db = new DbHelper(softid.Value);
            StrSql.Append(" select * from wshop_t_order where order_no=@order_no and softid=@softid and branch_no=@branch_no");
            // The same parameter array serves both this select and the update below.
            var dt = db.QueryTable(StrSql.ToStringEx(), parameters);
            if (dt?.Rows?.Count > 0)
            {
                var dr_no = dt.Rows[0]["kc_dr_no"].ToStringEx();
                var tablet_no = dt.Rows[0]["kc_tablet_no"].ToStringEx();
                dr_no = string.IsNullOrEmpty(dr_no) ? "" : dr_no.Trim();
                tablet_no = string.IsNullOrEmpty(tablet_no) ? "" : tablet_no.Trim();

                StrSql = new StringBuilder();
                // When the order has neither a kc_dr_no nor a kc_tablet_no after trimming,
                // isPrintPay is also set to 1; otherwise only order_status changes. An order that
                // is not found skips the update and the method still returns true.
                if (dr_no != "" || tablet_no != "")
                {
                    StrSql.Append("update wshop_t_order set order_status=@order_status where order_no=@order_no and softid=@softid and branch_no=@branch_no");
                }
                else
                {
                    StrSql.Append("update wshop_t_order set order_status=@order_status,isPrintPay=1 where order_no=@order_no and softid=@softid and branch_no=@branch_no");
                }

                return db.ExecuteSql(StrSql.ToStringEx(), parameters);
            }
            return true;

        }

        /// <summary>
        /// Builds the update without running it; dr_no is bound to desk_no, so the row must match
        /// that desk as well as the order, store and branch.
        /// </summary>
        public CommandInfo UpdateOrderState(int? softid, string branch_no, string order_no, string dr_no, string state)
        {

            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("update wshop_t_order set order_status=@order_status ");
            StrSql.Append("where  softid=@softid and order_no=@order_no  and desk_no=@desk_no and branch_no=@branch_no");

            var parameters = new[] {
                    new SqlParameter("@order_no",global::System.Data.SqlDbType.VarChar,20),//order_no VARCHAR(20)
                    new SqlParameter("@desk_no",global::System.Data.SqlDbType.VarChar,20), //desk_no VARCHAR(20)
            new SqlParameter("@branch_no",global::System.Data.SqlDbType.VarChar,6),     //branch_no VARCHAR(6)
                    new SqlParameter("@softid",global::System.Data.SqlDbType.Int),      //softid int
                    new SqlParameter("@order_status",global::System.Data.SqlDbType.VarChar,1) //order_status VARCHAR(1)
                };
            parameters[0].Value = order_no;
            parameters[1].Value = dr_no;
            parameters[2].Value = branch_no;
            parameters[3].Value = softid;
            parameters[4].Value = state;

            return new CommandInfo(StrSql.ToStringEx(), parameters);
        }

        public wshop_t_order_paymentParam Getpayment(int softid, string order_no)
        {
            string sql = "select  * from  wshop_t_payment where order_no =@order_no and softid=@softid";
            var parameters = new[] {
                    new SqlParameter("@order_no",global::System.Data.SqlDbType.VarChar),
                    new SqlParameter("@softid",global::System.Data.SqlDbType.Int)
                };
            // A null order_no is bound as an empty string, so it matches no payment rows.
            parameters[0].Value = order_no ?? string.Empty;
            parameters[1].Value = softid;
            DbHelper dbHelper = new DbHelper(softid);
            var dt = dbHelper.QueryTable(sql, parameters);
            return PaymentToModel(dt);
        }      
    }
}
