/*
 * Keeps lock rows in pos_orderlock that tie an order (softid, branchNo, sheet_no) to a terminal
 * number jh_no, with ismanual marking the row as a manual (1) or automatic (0) lock. Add, Delete,
 * DeleteAll, Exist and Get each build one SQL string with escaped text values, run it through a
 * DbHelper created for the softid, and let exceptions propagate. OrderLock, OrderLock_Del,
 * OrderLock_DelAll and IsOrderLock first call Exist and then Add or Delete; they catch errors, log
 * them and return false with the error in message. Manual and automatic rows are checked and
 * deleted separately, so one order can hold one of each.
 */
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 订单锁定相关的方法
    /// </summary>
    public class OrderLockManager : OrderLockCommon, IOrderLockManager
    {
        /// <summary>
        /// Null stays null, and concatenating null into a quoted literal gives an empty value: "'"
        /// + null + "'" becomes ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// 添加订单锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="jh_no">机号</param>
        /// <param name="ismanual">是否手动锁定 0否 1是</param>
        /// <param name="message">输出的消息</param>
        /// <returns>true 成功,false 失败</returns>
        public bool Add(int softid, string branchNo, string sheet_no, string jh_no, int ismanual, ref string message)
        {
            // Any value other than 1 (for example 2 or -1) is stored as 0, so rows written here
            // hold only 0 or 1 in ismanual.
            if (ismanual != 1)//防止传错
            {
                ismanual = 0;
            }
            try
            {
                // softid and ismanual are ints and go into the text unquoted; the three string
                // values are escaped and wrapped in single quotes.
                string sql = "insert into pos_orderlock(softid,branchNo,sheet_no,jh_no,ismanual)values("
                             + softid + ",'" + Escape(branchNo) + "','" + Escape(sheet_no) + "','" + Escape(jh_no) + "'," + ismanual + ")";

                // A new DbHelper is created per call for this softid, and success means at least
                // one affected row.
                if (new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlCount(sql) > 0)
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
                // Errors are not handled here; the wrapper methods such as OrderLock catch, log
                // and turn them into a false result.
                throw ex;
            }
        }

        /// <summary>
        /// 删除订单锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="message">输出消息</param>
        /// <param name="ismanual">是否手动</param>
        /// <returns>true 成功,false 失败</returns>
        public bool Delete(int softid, string branchNo, string sheet_no, ref string message, int ismanual = 0)
        {
            try
            {
                // Default filter removes only automatic rows, so any ismanual other than 1 leaves
                // manual locks in place.
                string sql = "delete from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "'  and ismanual<>1";
                if (ismanual == 1)
                {
                    // With ismanual 1 only manual rows are removed and automatic locks stay.
                    sql = "delete from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "'  and ismanual=1 ";
                }
                // When nothing is deleted, message is not assigned and keeps whatever value the
                // caller passed in.
                if (new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlCount(sql) > 0)//执行出来的行数应该小于等于1，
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
        /// 删除订单锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="message">输出消息</param>        
        /// <returns>true 成功,false 失败</returns>
        public bool DeleteAll(int softid, string branchNo, string sheet_no, ref string message)
        {
            try
            {
                // No ismanual filter, so manual and automatic rows for the order are removed in
                // one statement.
                string sql = "delete from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "' ";
                if (new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlCount(sql) > 0)//执行出来的行数应该小于等于1，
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
        /// 订单单据是否已经锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="jh_no">机号</param>
        /// <param name="ismanual">是否手动</param>
        /// <returns>true 已锁定,false 未锁定</returns>
        public bool Exist(int softid, string branchNo, string sheet_no, out string jh_no, int ismanual = 0)
        {
            // Assigned first so the out value is empty when no row matches or the query throws.
            jh_no = string.Empty;
            // Same filter split as Delete: ismanual 1 looks only at manual rows, any other value
            // only at automatic ones.
            string sql = "select jh_no from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "' and ismanual<>1";
            if (ismanual == 1)
            {
                sql = "select jh_no from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "' and ismanual=1";
            }
            try
            {
                global::System.Data.DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first returned row is read; the query sets no order, so with
                    // several matches which jh_no comes back is not fixed.
                    jh_no = Utils.ToStringEx(dt.Rows[0]["jh_no"]);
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
        /// 查询订单锁定的数据列表
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单号</param>
        /// <returns>pos_orderlock实体</returns>
        public List<pos_orderlock> Get(int softid, string branchNo, string sheet_no)
        {
            string sql = "select * from pos_orderlock where softid=" + softid + " and branchNo='" + Escape(branchNo) + "'  and sheet_no='" + Escape(sheet_no) + "'";
            try
            {
                global::System.Data.DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(sql);
                // Every row for the order is returned, manual and automatic, converted by the
                // inherited ToModel.
                return ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 是否已锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="sheet_no">单号</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="jh_no">机号</param>
        /// <param name="message">输出消息</param>
        /// <returns>true 成功,false 失败</returns>
        public bool IsOrderLock(int softid, string sheet_no, string branchNo, string jh_no, ref string message)
        {
            try
            {
                bool exist = false;
                string jh = string.Empty;
                message = string.Empty;
                // A manual lock is checked first and wins for every caller, including the terminal
                // that holds it; the message says only checkout is allowed.
                if (this.Exist(softid, branchNo, sheet_no, out jh, 1)) //手动锁定的判断
                {
                    exist = true;
                    message = "当前订单已经被" + jh + "机号手动锁定，只允许结账操作!";
                    jh_no = jh;
                    return exist;
                }
                else
                {
                    // The automatic check runs only when no manual lock exists.
                    if (this.Exist(softid, branchNo, sheet_no, out jh)) //判断机号锁定
                    {
                        exist = true;
                        // A jh value of "-1" gets a message naming WeChat instead of a terminal
                        // number.
                        if (jh == "-1")
                        {
                            message = "当前订单已经被微信号锁定，不允许其他机号进行操作！";
                        }
                        else if (jh != jh_no)
                        {
                            message = "当前订单已经被" + jh + "机号锁定，不允许其他机号进行操作!";
                        }
                        return exist;
                    }
                    return exist;
                }
            }
            catch (Exception ex)
            {
                // A failed lookup reports false (not locked) together with the error text and logs
                // the exception.
                message = "订单是否锁定查询失败，错误原因：" + ex.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// 使订单锁定
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="jh_no">机号</param>
        /// <param name="ismanual">是否手动锁定 0否 1是</param>
        /// <param name="message">输出消息</param>
        /// <returns>true 成功,false 失败</returns>
        public bool OrderLock(int softid, string branchNo, string sheet_no, string jh_no, int ismanual, ref string message)
        {
            try
            {
                bool flag = false;
                string jh = string.Empty;
                // Exist uses the same flag, so a manual request sees only manual rows and any
                // other value sees only automatic rows; with ismanual 2, for example, the
                // automatic path runs and Add stores 0.
                bool exist = this.Exist(softid, branchNo, sheet_no, out jh, ismanual);
                if (ismanual == 1)
                {
                    if (exist)
                    {
                        // Existing lock: no insert, flag stays false and only message explains
                        // why.
                        message = "锁定失败，当前订单已经手动锁定！";
                    }
                    else
                    {
                        flag = this.Add(softid, branchNo, sheet_no, jh_no, 1, ref message);
                    }
                }
                else
                {
                    if (exist)
                    {
                        message = "锁定失败，当前订单已经被" + jh + "机号锁定！";
                    }
                    else
                    {
                        flag = this.Add(softid, branchNo, sheet_no, jh_no, 0, ref message);
                    }
                }
                // True only when Add inserted a row.
                return flag;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 手动解锁
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="message">输出消息</param>
        /// <param name="ismanual">是否手动锁定 0否 1是</param>
        /// <returns>true 成功,false 失败</returns>
        public bool OrderLock_Del(int softid, string branchNo, string sheet_no, ref string message, int ismanual = 0)
        {
            try
            {
                bool flag = false;
                string jh;
                // Only rows of the requested kind are checked and deleted; with ismanual 0 an
                // automatic lock is removed and a manual one stays.
                if (this.Exist(softid, branchNo, sheet_no, out jh, ismanual))
                {
                    flag = this.Delete(softid, branchNo, sheet_no, ref message, ismanual);
                }
                else
                {
                    // The same text is used whether the manual or the automatic lookup found
                    // nothing.
                    message = "当前订单未被手动锁定！";
                }
                return flag;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                message = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 手动解锁
        /// </summary>
        /// <param name="softid">店内码</param>
        /// <param name="branchNo">门店机构</param>
        /// <param name="sheet_no">订单单号</param>
        /// <param name="message">输出消息</param>        
        /// <returns>true 成功,false 失败</returns>
        public bool OrderLock_DelAll(int softid, string branchNo, string sheet_no, ref string message)
        {

            try
            {
                bool flag = false;
                string jh;
                // The non-short-circuit | runs both Exist queries, so the delete proceeds if
                // either kind of lock is present.
                if (this.Exist(softid, branchNo, sheet_no, out jh, 0) | this.Exist(softid, branchNo, sheet_no, out jh, 1))
                {
                    // DeleteAll clears both kinds at once, even if only one of them was found.
                    flag = this.DeleteAll(softid, branchNo, sheet_no, ref message);
                }
                else
                {
                    message = "当前订单未被手动锁定！";
                }
                return flag;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                message = ex.Message;
                return false;
            }
        }
    }
}
