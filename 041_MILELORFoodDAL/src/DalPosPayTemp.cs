/*
 * Keeps a working table of a sale's payment lines in pos_pay_temp, where each line is keyed by
 * softid and sheet_no and numbered by sheet_sort. Adding a line first asks GetSheetSort for the
 * next sort number of that sale and then inserts the row with the server's current time. Reading
 * returns every line of the sale as pos_pay models, and deleting removes all of them in one
 * statement. The public methods catch and log their own errors and return false or the list built
 * so far. The private lookup rethrows instead, so a failed lookup shows up as a false result from
 * the add.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// pos_pay_temp数据访问类
    /// </summary>
    public class DalPosPayTemp : BaseCommon, IDalPosPayTemp
    {
        /// <summary>
        /// 得到ID
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private int GetSheetSort(int softid, string sheetNo)
        {
            // The count starts at 1, so the first payment line of a sale gets sort number 1 when
            // the lookup finds nothing.
            int result = 1;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select sheet_sort from pos_pay_temp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and sheet_no=@sheet_no ");
                // The descending order puts the largest sort number in the first row, and the
                // single-value read below relies on that; for example, lines numbered 1, 2 and 3
                // give 3, so the next line becomes 4.
                strSql.Append(" order by sheet_sort desc");
                MySqlParameter[] parameters = {                            
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)
				};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;

                object counter = DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters);
                // A null result means the sale has no lines yet, so the starting value of 1 is
                // kept.
                if (counter != null)
                {
                    result = counter.ToIntEx() + 1;
                }
            }
            catch (Exception ex)
            {
                // The error goes back to Addpos_pay_temp, whose catch logs it and returns false
                // instead of inserting a row without a computed sort number.
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Addpos_pay_temp(int softid, pos_pay pos_Pay)
        {
            // flag becomes true only after the insert ran without throwing; any failure, including
            // a null pos_Pay or a failed sort lookup, leaves it false.
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("insert into pos_pay_temp(");
                strSql.Append("softid,");
                strSql.Append("sheet_no,");
                strSql.Append("sheet_sort,");
                strSql.Append("oper_date,");
                strSql.Append("pay_type,");
                strSql.Append("pay_way,");
                strSql.Append("card_no,");
                strSql.Append("pay_amt,");
                strSql.Append("pay_memo,");
                strSql.Append("trade_no,");
                strSql.Append("refund_flag,");
                strSql.Append("oper_id");
                strSql.Append(")values(");

                strSql.Append("@softid,");
                strSql.Append("@sheet_no,");
                strSql.Append("@sheet_sort,");
                strSql.Append("@oper_date,");
                strSql.Append("@pay_type,");
                strSql.Append("@pay_way,");
                strSql.Append("@card_no,");
                strSql.Append("@pay_amt,");
                strSql.Append("@pay_memo,");
                strSql.Append("@trade_no,");
                strSql.Append("@refund_flag,");
                strSql.Append("@oper_id");
                strSql.Append(")");
                MySqlParameter[] parameters = {                            
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					new MySqlParameter("@card_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@pay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@trade_no", MySqlDbType.VarChar,50),
					new MySqlParameter("@refund_flag", MySqlDbType.VarChar,10),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)};
                // The row's softid comes from the argument, not from pos_Pay.softid, which this
                // method never reads.
                parameters[0].Value = softid;
                parameters[1].Value = pos_Pay.sheet_no;
                // The sort number is looked up with the same softid argument the row is stored
                // with. The lookup and the insert are separate statements, so two inserts at once
                // on the same sale can get the same number.
                parameters[2].Value = GetSheetSort(softid, pos_Pay.sheet_no);
                // The operation time is the application clock at insert time, so any oper_date
                // already set on pos_Pay is ignored.
                parameters[3].Value = DateTime.Now;
                parameters[4].Value = pos_Pay.pay_type;
                parameters[5].Value = pos_Pay.pay_way;
                parameters[6].Value = pos_Pay.card_no;
                parameters[7].Value = pos_Pay.pay_amt;
                parameters[8].Value = pos_Pay.pay_memo;
                parameters[9].Value = pos_Pay.trade_no;
                // Every new line is stored with refund_flag "0", and Getpos_pay_temp does not map
                // this column back onto the model.
                parameters[10].Value = "0";
                parameters[11].Value = pos_Pay.oper_id;
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                flag = true;
            }
            catch (Exception EX)
            {
                // Errors are logged and swallowed, so callers see only false and cannot tell which
                // step failed.
                Log.WriteLog(GetType(), EX);
            }
            return flag;

        }

        /// <summary>
        /// 删除
        /// </summary>
        public bool Delpos_pay_temp(int softid, string sheetNo)
        {
            bool flag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // The delete covers every line of the sale at once; there is no way here to remove
                // a single sheet_sort.
                strSql.Append("delete from pos_pay_temp ");
                strSql.Append("where softid=@softid and sheet_no=@sheet_no ");
              
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                    DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                // true means only that the statement ran without error, including when no row
                // matched, because the affected-row count is not checked.
                flag = true;
            }
            catch (Exception EX)
            {
                Log.WriteLog(GetType(), EX);
            }
            return flag;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<pos_pay> Getpos_pay_temp(int softid, string sheetNo)
        {
            List<pos_pay> modelList = new List<pos_pay>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                // The query has no ORDER BY, so lines come back in whatever order the database
                // returns, not necessarily by sheet_sort.
                strSql.Append("select * ");
                strSql.Append("from pos_pay_temp ");
                strSql.Append("where softid=@softid and sheet_no=@sheet_no ");
              
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);

                // A null or empty table leaves the list empty, which is how a sale with no lines
                // is reported.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        pos_pay model = new pos_pay();
                        model.softid = row["softid"].ToIntEx();
                        model.sheet_no = row["sheet_no"].ToStringEx();
                        model.sheet_sort = row["sheet_sort"].ToIntEx();
                        model.oper_date = row["oper_date"].ToDateTimeEx();
                        model.pay_type = row["pay_type"].ToStringEx();
                        model.pay_way = row["pay_way"].ToStringEx();
                        model.card_no = row["card_no"].ToStringEx();
                        model.pay_amt = row["pay_amt"].ToDecimal();
                        model.pay_memo = row["pay_memo"].ToStringEx();
                        model.trade_no = row["trade_no"].ToStringEx();
                        model.oper_id = row["oper_id"].ToStringEx();

                        modelList.Add(model);
                    }
                }

            }
            catch (Exception EX)
            {
                // A failure partway through returns the models added so far, so a short or empty
                // list can also mean an error that was only logged.
                Log.WriteLog(GetType(), EX);
            }
            return modelList;

        }

    }
}
