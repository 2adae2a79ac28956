/*
 * Keeps a per-sheet working list of payments in pos_pay_temp. Addpos_pay_temp inserts one payment
 * with the next sheet_sort number, Delpos_pay_temp clears all payments of a sheet, and
 * Getpos_pay_temp reads them back as pos_pay objects. GetSheetSort supplies the number by reading
 * the highest stored sheet_sort for the sheet before each insert. The public methods log failures
 * and return false or a list instead of throwing, while GetSheetSort rethrows, so its errors end
 * up in the caller's catch.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据库访问类:pos_pay_temp
    /// </summary>
    public class DalPosPayTemp:BaseCommon, IDalPosPayTemp
    {

        /// <summary>
        /// Returns one more than the highest sheet_sort stored for the sheet, or 1 when the lookup
        /// yields null. With rows numbered 1, 2 and 3, the descending order puts 3 first and the
        /// result is 4.
        /// </summary>
        private int GetSheetSort(int softid, string sheetNo)
        {
            int returnStr = 1;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select sheet_sort from pos_pay_temp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and sheet_no=@sheet_no ");
                strSql.Append(" order by sheet_sort desc");
                SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                object objResult = new DbHelper(softid).GetSingle(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
                // A null result, as for a sheet with no rows yet, leaves the starting value of 1.
                if (objResult != null)
                {
                    returnStr = MILELOR.Utility.Utils.ToIntEx(objResult) + 1;
                }
            }
            catch (Exception ex)
            {
                // Errors go back to the caller; Addpos_pay_temp catches them, logs them and
                // returns false.
                throw ex;
            }
            return returnStr;
        }
        /// <summary>
        /// 增加pos_pay_temp数据记录
        /// </summary>
        public bool Addpos_pay_temp(int softid, pos_pay pos_Pay)
        {
            // Becomes true only if ExecuteSql returns without throwing; the number of affected
            // rows is not checked.
            bool returnBoo = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                #region 加载sql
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
                strSql.Append("refund_flag");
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
                strSql.Append("@refund_flag");
                strSql.Append(")");
                #endregion
                SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@pay_type", SqlDbType.VarChar,2),
					new SqlParameter("@pay_way", SqlDbType.VarChar,3),
					new SqlParameter("@card_no", SqlDbType.VarChar,100),
					new SqlParameter("@pay_amt", SqlDbType.Decimal,13),
					new SqlParameter("@pay_memo", SqlDbType.VarChar,100),
					new SqlParameter("@trade_no", SqlDbType.VarChar,50),
					new SqlParameter("@refund_flag", SqlDbType.VarChar,10)};
                // softid comes from the argument rather than pos_Pay.softid, and the same value
                // selects the database through DbHelper.
                parameters[0].Value = softid;
                parameters[1].Value = pos_Pay.sheet_no;
                // The sequence is looked up with the softid argument, the same one the insert uses.
                // The read and the insert are separate commands, so two concurrent adds can get
                // the same number.
                parameters[2].Value = GetSheetSort(softid, pos_Pay.sheet_no);
                // oper_date is the time of this insert, and any oper_date on pos_Pay is ignored.
                parameters[3].Value = DateTime.Now;
                parameters[4].Value = pos_Pay.pay_type;
                parameters[5].Value = pos_Pay.pay_way;
                parameters[6].Value = pos_Pay.card_no;
                parameters[7].Value = pos_Pay.pay_amt;
                parameters[8].Value = pos_Pay.pay_memo;
                parameters[9].Value = pos_Pay.trade_no;
                // refund_flag is always stored as "0", whatever pos_Pay.refund_flag holds.
                parameters[10].Value = "0";
                new DbHelper(softid).ExecuteSql(strSql.ToString(), parameters);
                returnBoo = true;
            }
            catch (Exception ex)
            {
                // Failures, including those rethrown by GetSheetSort, are logged here and the
                // method returns false.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return returnBoo;
        }

        /// <summary>
        /// 删除pos_pay_temp数据记录
        /// </summary>
        public bool Delpos_pay_temp(int softid, string sheetNo)
        {
            // True means the delete ran without error, which includes the case where no row
            // matched the sheet.
            bool returnBoo = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("delete from pos_pay_temp ");
                strSql.Append("where softid=@softid and sheet_no=@sheet_no ");
                SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                // Removes every temp payment of the sheet in one statement, whatever its sort
                // number.
                new DbHelper(softid).ExecuteSql(strSql.ToString(), parameters);
                returnBoo = true;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return returnBoo;
        }

        /// <summary>
        /// 通过单号查询pos_pay_temp数据记录
        /// </summary>
        public List<pos_pay> Getpos_pay_temp(int softid, string sheetNo)
        {
            // Returned empty when nothing matches or the query fails; a failure during the loop
            // leaves the rows mapped up to that point.
            List<pos_pay> returnList = new List<pos_pay>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select * from pos_pay_temp ");
                strSql.Append("where softid=@softid and sheet_no=@sheet_no ");
                SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                parameters[1].Value = sheetNo;
                DataTable dt =new DbHelper(softid).QueryTable(MILELOR.Utility.Utils.ToStringEx(strSql), parameters);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // refund_flag is not read from the row, so this mapping leaves it unset on
                        // the returned objects.
                        returnList.Add(new pos_pay()
                        {
                            softid = MILELOR.Utility.Utils.ToIntEx(row["softid"]),
                            sheet_no = MILELOR.Utility.Utils.ToStringEx(row["sheet_no"]),
                            sheet_sort = MILELOR.Utility.Utils.ToIntEx(row["sheet_sort"]),
                            oper_date = MILELOR.Utility.Utils.ToDateTimeEx(row["oper_date"]),
                            pay_type = MILELOR.Utility.Utils.ToStringEx(row["pay_type"]),
                            pay_way = MILELOR.Utility.Utils.ToStringEx(row["pay_way"]),
                            card_no = MILELOR.Utility.Utils.ToStringEx(row["card_no"]),
                            pay_amt = MILELOR.Utility.Utils.ToDecimal(row["pay_amt"]),
                            pay_memo = MILELOR.Utility.Utils.ToStringEx(row["pay_memo"]),
                            trade_no = MILELOR.Utility.Utils.ToStringEx(row["trade_no"])
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return returnList;
        }
    }
}
