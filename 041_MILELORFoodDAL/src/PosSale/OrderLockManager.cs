/*
 * Manages per-order lock rows in the pos_orderlock table, each keyed by sheet number and carrying
 * the terminal number that holds it and an ismanual flag. Add, Delete, DeleteAll, Exist and Get
 * issue the raw SQL. OrderLock, OrderLock_Del, OrderLock_DelAll and IsOrderLock call Exist first
 * and then act, turning database exceptions into a false result plus a message. Manual locks
 * (ismanual = 1) and ordinary locks (any other value) are treated as two separate sets, so one
 * sheet can hold both kinds at once. Every query matches rows by sheet_no alone, and softid and
 * branchNo never reach the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ConvertToModel;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    public class OrderLockManager : OrderLockCommon, IOrderLockManager
	{
        #region 接口实现　
        /// <summary>
        /// 往订单锁定表中添加数据
        /// </summary>
        /// <param name="sheet_no">订单 号</param>
        /// <param name="jh_no">机号 -1 表示手动操作锁定的机号</param>
        /// <returns></returns>
        public bool Add(int softid, String branchNo, string sheet_no, string jh_no, Int32 ismanual, ref string message)
        {
            // Any value other than 1 is stored as 0, so rows written here hold only 0 or 1 and the
            // ismanual<>1 filters used elsewhere match exactly the ordinary locks.
            if (ismanual != 1)
            {
                ismanual = 0;
            }
            try
            {
                // The insert's affected-row count decides the result: a count of 0 gives false
                // with a failure message, while a database error propagates to the caller instead
                // of becoming a message.
                if (DBHelperMySQL.ExecuteSql("insert into pos_orderlock(sheet_no,jh_no,ismanual)values('" + Escape(sheet_no) + "','" + Escape(jh_no) + "'," + ismanual.ToString() + ")") > 0)
                {
                    message = "锁定成功！";
                    return true;
                }
                else
                {
                    message = "锁定失败,数据插入失败！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 从锁定表中删除数据
        /// </summary>
        /// <param name="sheet_no">订单 号</param>
        /// <returns></returns>
        public bool Delete(int softid, String branchNo, string sheet_no, ref string message,Int32 ismanual=0)
        {
            try
            {
                // By default only ordinary locks are removed, and ismanual = 1 switches to
                // removing only manual locks, so neither call clears the other kind. When no row
                // matches, the result is false and message is left unchanged.
                string sql = "delete from pos_orderlock where sheet_no='" + Escape(sheet_no) + "'  and ismanual<>1";
                if (ismanual==1)
                {
                    sql = "delete from pos_orderlock where sheet_no='" + Escape(sheet_no) + "'  and ismanual=1 ";
                }
                if (DBHelperMySQL.ExecuteSql(sql) > 0)
                {
                    message = "解锁成功！";
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        /// <summary>
        /// 删除锁定表中所有的数据
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool DeleteAll(int softid, String branchNo, string sheet_no, ref string message)
        {
            try
            {
                // Removes every lock row for the sheet whatever its ismanual value; for example, a
                // sheet holding one manual and one ordinary lock loses both rows and the call
                // returns true.
                if (DBHelperMySQL.ExecuteSql("delete from pos_orderlock where sheet_no='" + Escape(sheet_no) + "' ") > 0)
                {
                    message = "解锁成功！";
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断当前单号是否锁定
        /// </summary>
        /// <param name="sheet_no">当前单号</param>
        /// <param name="jh_no">当前机号</param>
        /// <returns>true:锁定   false:未锁定</returns>
        public bool Exist(int softid, String branchNo, string sheet_no, out string jh_no,Int32 ismanual=0)
        {
            // jh_no is cleared first so it has a defined value when nothing matches; when several
            // rows match, the terminal number from the first returned row is reported.
            jh_no = String.Empty;
            string sql = "select jh_no from pos_orderlock where sheet_no='" + Escape(sheet_no) + "' and ismanual<>1";
            if (ismanual == 1)
            {
                sql = "select jh_no from pos_orderlock where sheet_no='" + Escape(sheet_no) + "' and ismanual=1";
            }
            try
            {
                DataTable ds = DBHelperMySQL.QueryTable(sql);
                if (ds != null && ds.Rows.Count > 0)
                {
                    jh_no = Utils.ToStringEx(ds.Rows[0]["jh_no"]);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 通过当前单号获取锁定信息
        /// </summary>
        /// <param name="sheet_no">单号</param>
        public List<pos_orderlock> Get(int softid, String branchNo, string sheet_no)
        {
            // Returns all lock rows for the sheet, of both kinds, mapped through the inherited
            // ToModel.
            string sql = "select * from pos_orderlock where sheet_no='" + Escape(sheet_no) + "'";
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(sql);
                return ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 判断订单是否已被锁定
        /// </summary>
        /// <returns>true:锁定   false:未锁定</returns>
        public bool IsOrderLock(int softid, String sheet_no, String branchNo, String jh_no, ref String message)
        {
            try
            {
                // Manual locks are checked first and take precedence: if one exists the method
                // returns true at once with a message naming its terminal, and ordinary locks are
                // not examined.
                bool flag = false;
                string existJhno = string.Empty;
                message = string.Empty;
                if (Exist(softid, branchNo, sheet_no, out existJhno, 1))
                {
                    flag = true;
                    message = "当前订单已经被" + existJhno + "机号手动锁定，只允许结账操作!";
                    return flag;
                }
                if (Exist(softid, branchNo, sheet_no, out existJhno, 0))
                {
                    flag = true;
                    // An ordinary lock always makes the result true, but message is only set when
                    // the holder is "-1" or differs from jh_no. When the caller's own terminal
                    // holds the lock, the result is true with an empty message, so only message
                    // tells that case apart.
                    if (existJhno == "-1")
                    {
                        message = "当前订单已经被微信号锁定，不允许其他机号进行操作！";
                    }
                    else if (existJhno != jh_no)
                    {
                        message = "当前订单已经被" + existJhno + "机号锁定，不允许其他机号进行操作!";
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                // A failed query is reported as not locked (false), with the error text in message
                // and a log entry, rather than as an exception.
                message = "订单是否锁定查询失败，错误原因：" + ex.Message;
                Log.WriteLog(GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// 订单锁定
        /// </summary>
        /// <returns></returns>
        public bool OrderLock(int softid, String branchNo, String sheet_no, String jh_no, Int32 ismanual, ref String message)
        {
            try
            {
                bool flag = false;
                string existJhno = string.Empty;
                // The existence check uses the same ismanual value as the requested lock. A manual
                // lock can therefore be added beside an existing ordinary lock and vice versa, and
                // only a second lock of the same kind is refused.
                bool exist = Exist(softid, branchNo, sheet_no, out existJhno,ismanual);
                if (ismanual == 1)
                {
                    if (exist)
                    {
                        message = "锁定失败，当前订单已经手动锁定！";
                    }
                    else
                    {
                        // Add receives a literal 1 here and 0 below, so the stored flag follows
                        // the branch taken rather than the raw ismanual argument.
                        flag = Add(softid, branchNo, sheet_no, jh_no, 1,ref message);
                    }
                    return flag;
                }
                
                if (exist)
                {
                    message = "锁定失败，当前订单已经被" + existJhno + "机号锁定！";
                }
                else
                {
                    flag = Add(softid, branchNo, sheet_no, jh_no, 0, ref message);
                }
                return flag;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 订单解锁 -只是解除除了“-1”标记的标记的锁定
        /// </summary>
        /// <returns></returns>
		public bool OrderLock_Del(int softid, String branchNo, String sheet_no, ref String message, Int32 ismanual=0)
        {
          
            try
            {
                bool flag = false;
                string existJhno = string.Empty;
                // The check and the delete both use ismanual, so only the kind the caller names is
                // looked for and removed. If none exists, message is set and false is returned
                // without touching the table.
                if (Exist(softid, branchNo, sheet_no, out existJhno,ismanual))
                {
                    flag = Delete(softid, branchNo, sheet_no, ref message,ismanual);
                  
                }
                else
                {
                    message = "当前订单未被手动锁定！";

                }
                return flag;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 订单解锁 - 解除所有标记的锁定
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="sheet_no"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool OrderLock_DelAll(int softid, String branchNo, String sheet_no, ref String message)
        {

            try
            {
                bool flag = false;
                string existJhno = string.Empty;
                // Both kinds are checked and DeleteAll runs if either exists. The second call
                // overwrites existJhno, which is not read afterwards.
                bool noSale = Exist(softid, branchNo, sheet_no, out existJhno, 0);
                bool hasSale = Exist(softid, branchNo, sheet_no, out existJhno, 1);
                if (noSale || hasSale)
                {
                    flag = DeleteAll(softid, branchNo, sheet_no, ref message);

                }
                else
                {
                    message = "当前订单未被手动锁定！";

                }
                return flag;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                message = ex.Message;
                return false;
            }
           
        }
        #endregion

        /// <summary>
        /// Null becomes an empty string, then MySqlHelper.EscapeString escapes quote and backslash
        /// characters so the value stays inside the single-quoted SQL literal it is concatenated
        /// into.
        /// </summary>
        private static string Escape(string value)
        {
            return MySqlHelper.EscapeString(value ?? string.Empty);
        }
    }
}
