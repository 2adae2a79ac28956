/*
 * Records a refund as a new pos_pay row for a sheet. RefundPay asks Manager.PosPayManager for the
 * sheet_sort to use and stamps oper_date with the current time. It copies the rest of the row from
 * the given pos_pay, including refund_flag.
 */
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.DAL.PosSale
{
    public class DalPosPay : BaseCommon, IDalPosPay
    {
        /// <summary>
        /// Returns true once ExecuteSql finishes without an exception, whatever the affected row
        /// count. Because the catch rethrows, the method either returns true or throws, and never
        /// returns false.
        /// </summary>
        public bool RefundPay(pos_pay pay)
        {
            bool flag = false;
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append(" insert into pos_pay(");
                strSql.Append(" softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way ");
                strSql.Append(" ,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id");
                strSql.Append(" )values(");
                strSql.Append(" @softid,@sheet_no,@sheet_sort,@oper_date,@pay_type,@pay_way");
                strSql.Append(" ,@card_no,@pay_amt,@pay_memo,@trade_no,@refund_flag,@oper_id");
                strSql.Append(" )");

                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@sheet_sort",  MySqlDbType.Int32),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
					new MySqlParameter("@refund_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)
					};
                // The sort number is fetched in a separate call before the insert, keyed by the
                // payment's softid and sheet_no, and is then written to the sheet_sort column.
                int sheet_sort = Manager.PosPayManager.GetSheetSort(pay.softid, pay.sheet_no);

                parameters[0].Value = pay.softid;
                parameters[1].Value = pay.sheet_no;
                parameters[2].Value = sheet_sort;
                parameters[3].Value = DateTime.Now;
                parameters[4].Value = pay.pay_type;
                parameters[5].Value = pay.pay_way;
                parameters[6].Value = pay.card_no;
                parameters[7].Value = pay.pay_amt;
                parameters[8].Value = pay.pay_memo;
                parameters[9].Value = pay.trade_no;
                parameters[10].Value = pay.refund_flag;
                parameters[11].Value = pay.oper_id;
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                flag = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }
    }
}
