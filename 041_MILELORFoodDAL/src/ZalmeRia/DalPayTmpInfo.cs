/*
 * Keeps a per-store list of payment methods in the bi_payinfotmp table, keyed by softid and
 * pay_way, with display name, visibility flag, sort position and hot-key flags. Every read first
 * runs FillPayInfoTmp, which copies payment methods from bi_payinfo into bi_payinfotmp when they
 * are missing for that softid, so reads see a complete list. Writes check Exists and IsSystem
 * first: rows with is_system '1' cannot be updated, deleted or given hot keys. The methods ending
 * in AndReurn run one write and then return the refreshed full list from GetAllPay. Each call
 * builds its own DbHelper from the softid, and no state is held between calls.
 */
namespace MILELOR.Food.DAL.ZalmeRia
{
    using MILELOR.DBUtility;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Text;

    /// <summary>
    /// Inherits ToModel and ToSinge from PayTmpInfoCommon and turns DataTables into
    /// bi_payinfotmpParam objects through them. Reads include rows with softid 0 as well as the
    /// given softid, but most updates filter on the given softid alone.
    /// </summary>
    public class DalPayTmpInfo : PayTmpInfoCommon, IDalPayTmpInfo
    {
        /// <summary>
        /// Picks update or insert by checking for an existing (softid, pay_way) row first. A row
        /// that exists and is a system row makes Update throw, and that exception goes to the
        /// caller.
        /// </summary>
        public bool AddOrUpdate(bi_payinfotmpParam param)
        {
            try
            {
                // Two calls can race between this check and the insert. In that case Insert runs
                // its own Exists check again and throws instead of adding a duplicate.
                if (this.Exists(param.softid, param.pay_way))
                {
                    return this.Update(param);
                }
                return this.Insert(param);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Returns true without touching the database when no row matches, so deleting twice is not
        /// an error.
        /// </summary>
        public bool Delete(int softid, string pay_way)
        {
            try
            {
                if (this.Exists(softid, pay_way))
                {
                    // System rows are checked only after Exists, so a missing row never reaches
                    // IsSystem.
                    if (this.IsSystem(softid, pay_way))
                    {
                        throw new Exception("内置付款方式无法删除");
                    }
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append(" delete from bi_payinfotmp ");
                    strSql.Append(" where softid=@softid and pay_way=@pay_way");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                    parameters[0].Value = softid;
                    parameters[1].Value = pay_way;
                    // Deletes only the row for this exact softid. A shared row stored under softid
                    // 0 is not matched.
                    return new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
                }
                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Counts matching rows through DbHelper.GetCount. The filter is written into the SQL text,
        /// with each single quote in pay_way doubled to keep the literal closed.
        /// </summary>
        public bool Exists(int softid, string pay_way)
        {
            try
            {
                return (new DbHelper(softid).GetCount((int?)softid, "bi_payinfotmp", $"softid={softid} and pay_way='{pay_way?.Replace("'", "''")}'") > 0);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Copies into bi_payinfotmp every bi_payinfo method for this softid or softid 0 that the
        /// store does not yet have, leaving out three fixed codes. All errors are logged and
        /// swallowed, so a failed fill never stops the read that called it.
        /// </summary>
        private void FillPayInfoTmp(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            DbHelper dbHelper = new DbHelper(softid);
            SqlParameter[] parameters = null;
            try
            {
                strSql.Append("select softid,pay_way,pay_name ");
                strSql.Append(" from bi_payinfo ");
                strSql.Append(" where ");
                // The subquery checks only bi_payinfotmp rows of this softid. A pay_way that
                // appears only under softid 0 in bi_payinfotmp is still copied for this store.
                strSql.Append(" pay_way not in( ");
                strSql.Append(" select pay_way from bi_payinfotmp where softid=@softid ");
                strSql.Append(" ) ");
                strSql.Append(" and pay_way<>'107'  and pay_way<>'108' and pay_way<>'100' ");
                // Rows from softid 0 are the source rows shared by every store. Their own softid
                // decides is_system in the loop below.
                strSql.Append(" and (softid=@softid or softid=0) ");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int) };
                parameters[0].Value = softid;
                DataTable dataTable = dbHelper.QueryTable(Utils.ToStringEx(strSql), parameters);
                // A null table or zero rows skips the insert step, so nothing is inserted and
                // nothing is thrown.
                if (dataTable?.Rows?.Count > 0)
                {
                    parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3), new SqlParameter("@display_name", SqlDbType.VarChar, 20), new SqlParameter("@is_system", SqlDbType.VarChar, 1), new SqlParameter("@item_sort", SqlDbType.Int) };
                    strSql = new StringBuilder();
                    int tmpSoftid = 0;
                    // New rows are numbered after the highest item_sort across this softid and
                    // softid 0. For example, a current max of 7 with two missing methods gives the
                    // new rows 8 and 9.
                    int itemSort = Utils.ToIntEx(dbHelper.GetSingle(string.Format("select max(item_sort) from bi_payinfotmp where softid={0} or softid=0", softid)));
                    strSql.Append(" insert into bi_payinfotmp(softid,pay_way,display_name,display_flag,item_sort,is_system,Isdefault,isctrl,isalt,isshift)");
                    strSql.Append("values(");
                    strSql.Append("@softid,@pay_way,@display_name,'1',@item_sort,@is_system,'0','0','0','0'");
                    strSql.Append(")");
                    // One parameter array is reused for every row. Each pass overwrites all five
                    // values before it executes, so no value carries over from the row before.
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Every row is inserted under the caller's softid, even when the source
                        // row came from softid 0.
                        tmpSoftid = Utils.ToIntEx(dr["softid"]);
                        parameters[0].Value = softid;
                        parameters[1].Value = Utils.ToStringEx(dr["pay_way"]);
                        parameters[2].Value = Utils.ToStringEx(dr["pay_name"]);
                        parameters[3].Value = tmpSoftid > 0 ? "0" : "1";//tmpSoftid>0 为自己添加的付款方式 非系统方式是自己添加的，否则就是所有门店通用的
                        // The counter goes up before it is assigned, so the first insert gets
                        // max+1 and not max.
                        ++itemSort;
                        parameters[4].Value = itemSort;
                        // Each insert has its own try, so one failing row is logged and the loop
                        // goes on with the next row.
                        try
                        {
                            dbHelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);
                        }
                        catch (Exception exx)
                        {
                            Log.WriteLog(GetType(), exx);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This catches failures of the select or the max query. The fill is then
                // abandoned, and the caller's read goes on over whatever rows already exist.
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Only param.softid is read. The list holds this store's rows plus softid 0 rows, ordered
        /// by item_sort, after the fill has added any missing methods.
        /// </summary>
        public List<bi_payinfotmpParam> GetAllPay(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<bi_payinfotmpParam> list = new List<bi_payinfotmpParam>();
            try
            {
                //先填充一次数据
                FillPayInfoTmp(param.softid);
                // softid is an int, so the interpolated filter can only hold digits and a sign.
                strSql.Append($" select * from bi_payinfotmp where softid={param.softid}  or softid=0 order by item_sort");
                DataTable dt = new DbHelper(param.softid).QueryTable(Utils.ToStringEx(strSql));
                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// Like GetAllPay, but returns only the system rows or only the non-system rows, depending
        /// on param.is_system.
        /// </summary>
        public List<bi_payinfotmpParam> GetPay(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<bi_payinfotmpParam> list = new List<bi_payinfotmpParam>();
            try
            {
                //先填充一次数据
                FillPayInfoTmp(param.softid);
                if (param.is_system)
                {
                    strSql.Append($" select * from bi_payinfotmp where (softid={param.softid}  or softid=0) and is_system='1' order by item_sort");
                }
                else
                {
                    // In SQL, <> '1' is not true for a NULL is_system. Rows with NULL is_system
                    // appear in neither list this method returns.
                    strSql.Append($" select * from bi_payinfotmp where (softid={param.softid}  or softid=0) and is_system<>'1' order by item_sort");
                }
                DataTable dt = new DbHelper(param.softid).QueryTable(Utils.ToStringEx(strSql));
                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// Adds one non-system method at the end of this store's order. It throws if the (softid,
        /// pay_way) row already exists.
        /// </summary>
        public bool Insert(bi_payinfotmpParam param)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            DbHelper dbHelper = new DbHelper(param.softid);
            try
            {
                if (Exists(param.softid, param.pay_way))
                {
                    throw new Exception("付款方式:" + param.display_name + "已经存在，无需写入");
                }
                string display_flag = param.display_flag ? "1" : "0";
                // The max is taken over this softid's rows only, not softid 0 rows. If the store's
                // max item_sort is 4, the new row gets 5.
                int maxSort = Utils.ToIntEx(dbHelper.GetSingle($"select max(item_sort) from bi_payinfotmp where softid={param.softid}"));
                strSql.Append(" insert into bi_payinfotmp(softid,pay_way,display_name,display_flag,hot_key,item_sort,is_system,Isdefault,isctrl,isalt,isshift)");
                strSql.Append("values(");
                // is_system, Isdefault and the three modifier flags are fixed to '0'. A row added
                // here can later be updated and deleted.
                strSql.Append("@softid,@pay_way,@display_name,@display_flag,"
                    + "@hot_key,@item_sort,'0','0','0','0','0'");
                strSql.Append(")");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3), new SqlParameter("@display_name", SqlDbType.VarChar, 20), new SqlParameter("@display_flag", SqlDbType.VarChar, 1), new SqlParameter("@hot_key", SqlDbType.VarChar, 10), new SqlParameter("@item_sort", SqlDbType.Int) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = display_flag;
                parameters[4].Value = param.hot_key;
                parameters[5].Value = maxSort + 1;
                blag = dbHelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Reads is_system for the exact (softid, pay_way) row and treats a value of 1 as a system
        /// row. Delete, Update and SetHotKey use it to refuse changes.
        /// </summary>
        public bool IsSystem(int softid, string pay_way)
        {
            bool blag = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select top 1 is_system from bi_payinfotmp ");
                strSql.Append(" where softid=@softid and pay_way=@pay_way ");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                // top 1 keeps the scalar read well defined if duplicate rows ever exist for the
                // same key.
                blag = Utils.ToIntEx(new DbHelper(softid).GetSingle(Utils.ToStringEx(strSql), parameters)) == 1;//1为系统属性
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Swaps this method's item_sort with the row one position after it. For example, with the
        /// method at 3 and a neighbour at 4, the neighbour becomes 3 and then the method becomes 4.
        /// </summary>
        public bool MoveDown(int softid, string pay_way)
        {
            bool blag = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                DbHelper dbHelper = new DbHelper(softid);
                SqlParameter[] parameters = null;
                strSql.Append(" select item_sort from bi_payinfotmp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                // The current position is read first because both updates below are keyed on it.
                int sort = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(strSql), parameters));
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                // This moves every row of this softid at sort+1 down to sort. For a moment the
                // moved method and its neighbour then share the same item_sort.
                strSql.Append(" softid=@softid and item_sort=@item_sort1 ");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@item_sort1", SqlDbType.Int) };
                parameters[0].Value = softid;
                parameters[1].Value = sort;
                parameters[2].Value = sort + 1;
                // If no row sits at sort+1, this update changes nothing, but the next step still
                // moves the method to sort+1.
                dbHelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                // Filtering on pay_way as well as item_sort is what singles out the moved method.
                // At this point the neighbour shares the same item_sort.
                strSql.Append(" softid=@softid and item_sort=@item_sort1 and pay_way=@pay_way ");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@item_sort1", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = sort + 1;
                parameters[2].Value = sort;
                parameters[3].Value = pay_way;
                // The result reflects only this second update. The outcome of the neighbour update
                // is not returned.
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// The mirror of MoveDown: swaps the method with the row at item_sort one lower. With the
        /// method at 3, the row at 2 becomes 3 and the method becomes 2.
        /// </summary>
        public bool MoveUp(int softid, string pay_way)
        {
            bool blag = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                DbHelper dbHelper = new DbHelper(softid);
                SqlParameter[] parameters = null;
                strSql.Append(" select item_sort from bi_payinfotmp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                int sort = Utils.ToIntEx(dbHelper.GetSingle(Utils.ToStringEx(strSql), parameters));
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and item_sort=@item_sort1 ");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@item_sort1", SqlDbType.Int) };
                parameters[0].Value = softid;
                parameters[1].Value = sort;
                // This targets the row one position above. Calling it on the first item still
                // lowers its item_sort by one, even when no row sits there.
                parameters[2].Value = sort - 1;
                dbHelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                // As in MoveDown, pay_way tells the moved row apart from the neighbour that
                // already holds the same item_sort.
                strSql.Append(" softid=@softid and item_sort=@item_sort1 and pay_way=@pay_way ");
                parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@item_sort1", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = sort - 1;
                parameters[2].Value = sort;
                parameters[3].Value = pay_way;
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Hides every method of the store, then shows the rows marked Isdefault '1' and puts their
        /// item_sort back from default_sort. The order matters, because running the hide step
        /// second would hide the defaults again.
        /// </summary>
        public bool RestoreDefault(int softid)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            DbHelper dbHelper = new DbHelper(softid);
            try
            {
                strSql.Append($"update bi_payinfotmp set display_flag='0' where softid={softid}");
                dbHelper.ExecuteSql(Utils.ToStringEx(strSql));
                strSql = new StringBuilder();
                // Rows with Isdefault other than '1' stay hidden and keep their current item_sort.
                strSql.Append($"update bi_payinfotmp set display_flag='1',item_sort=default_sort where softid={softid} and Isdefault='1'");
                dbHelper.ExecuteSql(Utils.ToStringEx(strSql));
                blag = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Sets display_flag to '1' for one method of this softid. The return value is whatever
        /// ExecuteSql reports.
        /// </summary>
        public bool SetDisplay(int softid, string pay_way)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("update bi_payinfotmp set display_flag='1' where softid=@softid and pay_way=@pay_way");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                // A null pay_way is sent as string.Empty so the parameter always carries a value.
                parameters[1].Value = pay_way ?? string.Empty;
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Sets display_flag to '0' for one method. It is the counterpart of SetDisplay and checks
        /// the parameters the same way.
        /// </summary>
        public bool SetHidden(int softid, string pay_way)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("update bi_payinfotmp set display_flag='0' where softid=@softid and pay_way=@pay_way");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way ?? string.Empty;
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        public bool SetHotKey(bi_payinfotmpParam param)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                //暂时取消系统的快捷键
                if (IsSystem(param.softid, param.pay_way))
                {
                    throw new Exception("系统内置的付款方式无法设置快捷方式");
                }
                // Runs after the IsSystem guard, which throws for system rows before any SQL is
                // built. Only the three modifier flags and hot_key are written.
                strSql.Append(" update bi_payinfotmp ");
                strSql.Append(" set ");
                strSql.Append(" isctrl=@isctrl ");
                strSql.Append(" ,isalt=@isalt ");
                strSql.Append(" ,isshift=@isshift ");
                strSql.Append(" ,hot_key=@hot_key ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way ");
                // The array also holds parameters for columns this statement does not set. Only
                // softid, pay_way, hot_key and the three modifier flags appear in the SQL.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3), new SqlParameter("@display_name", SqlDbType.VarChar, 20), new SqlParameter("@display_flag", SqlDbType.VarChar, 1), new SqlParameter("@hot_key", SqlDbType.VarChar, 10), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@isctrl", SqlDbType.VarChar, 1), new SqlParameter("@isalt", SqlDbType.VarChar, 1), new SqlParameter("@isshift", SqlDbType.VarChar, 1) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = param.display_flag ? "1" : "0";
                parameters[4].Value = param.hot_key;
                parameters[5].Value = param.item_sort;
                parameters[6].Value = param.isctrl ? "1" : "0";
                parameters[7].Value = param.isalt ? "1" : "0";
                parameters[8].Value = param.isshift ? "1" : "0";
                blag = new DbHelper(param.softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Overwrites the editable columns of a non-system row, keyed on (softid, pay_way). pay_way
        /// and softid themselves cannot be changed through this method.
        /// </summary>
        public bool Update(bi_payinfotmpParam param)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Throws for system rows, so AddOrUpdate on an existing system row fails here and
                // nothing is written.
                if (IsSystem(param.softid, param.pay_way))
                {
                    throw new Exception("内置付款方式无法更改");
                }
                strSql.Append("update bi_payinfotmp set ");
                strSql.Append(" display_name=@display_name");
                strSql.Append(" ,display_flag=@display_flag");
                strSql.Append(" ,isctrl=@isctrl");
                strSql.Append(" ,isalt=@isalt");
                strSql.Append(" ,isshift=@isshift");
                strSql.Append(" ,hot_key=@hot_key");
                // item_sort is taken from the caller as given, so two rows can end up with the
                // same position.
                strSql.Append(" ,item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3), new SqlParameter("@display_name", SqlDbType.VarChar, 20), new SqlParameter("@display_flag", SqlDbType.VarChar, 1), new SqlParameter("@hot_key", SqlDbType.VarChar, 10), new SqlParameter("@item_sort", SqlDbType.Int), new SqlParameter("@isctrl", SqlDbType.VarChar, 1), new SqlParameter("@isalt", SqlDbType.VarChar, 1), new SqlParameter("@isshift", SqlDbType.VarChar, 1) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = param.display_flag ? "1" : "0";
                parameters[4].Value = param.hot_key;
                parameters[5].Value = param.item_sort;
                parameters[6].Value = param.isctrl ? "1" : "0";
                parameters[7].Value = param.isalt ? "1" : "0";
                parameters[8].Value = param.isshift ? "1" : "0";
                blag = new DbHelper(param.softid).ExecuteSql(Utils.ToStringEx(strSql), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Shows every method stored under this softid. Shared rows under softid 0 are not changed.
        /// </summary>
        public bool SetDisplay(int softid)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append($"update bi_payinfotmp set display_flag='1' where softid={softid}");
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Hides every method stored under this softid, leaving softid 0 rows as they are.
        /// </summary>
        public bool SetHidden(int softid)
        {
            bool blag = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append($"update bi_payinfotmp set display_flag='0' where softid={softid}");
                blag = new DbHelper(softid).ExecuteSql(Utils.ToStringEx(strSql));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blag;
        }

        /// <summary>
        /// Returns the refreshed full list after the insert. If Insert throws, for example because
        /// the method already exists, no list is returned.
        /// </summary>
        public List<bi_payinfotmpParam> InsertAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                Insert(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Update's result is ignored. A row that did not match still gives back the current list,
        /// but a system row makes it throw.
        /// </summary>
        public List<bi_payinfotmpParam> UpdateAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                Update(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upsert, then reload. The reload also runs FillPayInfoTmp again.
        /// </summary>
        public List<bi_payinfotmpParam> AddOrUpdateAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                AddOrUpdate(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a parameter holding only softid for the reload, since GetAllPay reads nothing
        /// else.
        /// </summary>
        public List<bi_payinfotmpParam> DeleteAndReurn(int softid, string pay_way)
        {
            try
            {
                Delete(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid=softid});
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resets the store's visibility and order to its defaults, then returns the full list
        /// ordered by the restored item_sort values.
        /// </summary>
        public List<bi_payinfotmpParam> RestoreDefaultAndReurn(int softid)
        {
            try
            {
                RestoreDefault(softid);
                return GetAllPay(new bi_payinfotmpParam { softid=softid});
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads one system row, matched by softid, pay_way and is_system '1', and hands the table
        /// to ToSinge. A non-system pay_way matches no row.
        /// </summary>
        private bi_payinfotmpParam GetSinge(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                // The is_system filter means non-system methods never match this query.
                strSql.Append(" select * from bi_payinfotmp where softid=@softid and pay_way=@pay_way and is_system='1'");
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@pay_way", SqlDbType.VarChar, 3) };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pay_way ?? string.Empty;
                DataTable dt = new DbHelper(param.softid).QueryTable(Utils.ToStringEx(strSql), parameters);
                return ToSinge(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SetHotKey throws for system rows, so no list comes back for them.
        /// </summary>
        public List<bi_payinfotmpParam> SetHotKeyAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                SetHotKey(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves the method one position up, then returns the list sorted by the new item_sort
        /// values.
        /// </summary>
        public List<bi_payinfotmpParam> MoveUpAndReurn(int softid, string pay_way)
        {
            try
            {
                MoveUp(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid=softid});
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves the method one position down, then returns the reordered list.
        /// </summary>
        public List<bi_payinfotmpParam> MoveDownAndReurn(int softid, string pay_way)
        {
            try
            {
                MoveDown(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows one method, then returns the full list, which still includes hidden rows with
        /// their display_flag.
        /// </summary>
        public List<bi_payinfotmpParam> SetDisplayAndReurn(int softid, string pay_way)
        {
            try
            {
                SetDisplay(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Shows every method of the softid, then returns the full list.
        /// </summary>
        public List<bi_payinfotmpParam> SetDisplayAndReurn(int softid)
        {
            try
            {
                SetDisplay(softid);
                return GetAllPay(new bi_payinfotmpParam { softid = softid });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hides one method and returns the full list. Hidden rows stay in the list, marked by
        /// display_flag.
        /// </summary>
        public List<bi_payinfotmpParam> SetHiddenAndReurn(int softid, string pay_way)
        {
            try
            {
                SetHidden(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hides every method of the softid and then reloads. The fill step inserts any missing
        /// methods with display_flag '1', so those come back visible.
        /// </summary>
        public List<bi_payinfotmpParam> SetHiddenAndReurn(int softid)
        {
            try
            {
                SetHidden(softid);
                return GetAllPay(new bi_payinfotmpParam { softid = softid });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
