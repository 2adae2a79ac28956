/*
 * Reads and updates kitchen printer settings in bi_cookroom and print templates in bi_printinfo,
 * and works out which kitchen prints each order line. Every method is static and opens its own
 * DbHelperSQLite on DbOperate.DB_DOWN inside a using block. All values are bound as SQLite
 * parameters, so the methods share no state and can be called in any order. Lookups return a
 * DataTable and saves return a bool, and every method logs exceptions through Log.WriteLog and
 * does not rethrow them. The two methods that take a DataTable fill routing columns into the
 * caller's rows in place. SelectCookroom(DataTable) walks each item's class code from its longest
 * prefix to its shortest, and SelectCookroom_no2 follows each row's cookroom_no2 to the kitchen it
 * names.
 */
using MILELOR.DBUtility;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;


namespace MILELOR.Printer.DAL
{
    public class DalCookroom
    {
        #region bi_cookroom 操作
        /// <summary>
        /// 查询厨房
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectCookroom(int softid, string branchno)
        {
            // Starts as a table with no columns or rows. It is returned unchanged when the query
            // throws, so a zero row count can mean either a failure or a branch with no kitchens.
            var result = new DataTable();
            try
            {
                using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    var sql = new StringBuilder();
                    sql.Append("select cookroom_no,cookroom_name");
                    sql.Append(" from bi_cookroom");
                    // Only kitchens matching both the softid and the branch_no passed in are
                    // listed, and only their code and name are read.
                    sql.Append(" where softid=@softid and branch_no=@branch_no");

                    SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,4),
                        new SQLiteParameter("@branch_no",System.Data.DbType.String,4)};
                    s1[0].Value = softid;
                    s1[1].Value = branchno;
                    result = data.ExecuteDataTable(sql.ToStringEx(), s1);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, and the empty table from above is
                // returned.
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return result;
        }

        /// <summary>
        /// Loads the full printer setup of one kitchen. The fifteen columns read are exactly the
        /// fifteen that SaveCookroom sets.
        /// </summary>
        public static DataTable SelectCookroom(int softid, string branchno, string cookroom_no)
        {
            var result = new DataTable();
            try
            {
                using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    var sql = new StringBuilder();
                    sql.Append("select cookroom_name,print_no,cookroom_rule,print_num,");
                    sql.Append(" cookroom_no2,print_line,print_type,cut_cmd,print_name,print_id,print_port,");
                    sql.Append(" baud_rate,databits,stopbits,print_model");
                    sql.Append(" from bi_cookroom");
                    // cookroom_no itself is not selected because the caller already supplies it.
                    // Every record matching the three keys comes back as a row.
                    sql.Append(" where softid=@softid and branch_no=@branch_no and cookroom_no=@cookroom_no");

                    SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,4),
                        new SQLiteParameter("@branch_no",System.Data.DbType.String,4),
                        new SQLiteParameter("@cookroom_no",System.Data.DbType.String,20)};
                    s1[0].Value = softid;
                    s1[1].Value = branchno;
                    s1[2].Value = cookroom_no;
                    result = data.ExecuteDataTable(sql.ToStringEx(), s1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询厨房(排除自身厨房)
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectCookroom2(int softid, string branchno, string cookroom_no)
        {
            var result = new DataTable();
            try
            {
                using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    var sql = new StringBuilder();
                    sql.Append("select cookroom_no,cookroom_name");
                    sql.Append(" from bi_cookroom");
                    // The != test follows SQL NULL rules, so rows whose cookroom_no is NULL are
                    // never listed alongside the other kitchens.
                    sql.Append(" where softid=@softid and branch_no=@branch_no and cookroom_no !=@cookroom_no");

                    SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,4),
                        new SQLiteParameter("@branch_no",System.Data.DbType.String,4),
                        new SQLiteParameter("@cookroom_no",System.Data.DbType.String,20)};
                    s1[0].Value = softid;
                    s1[1].Value = branchno;
                    s1[2].Value = cookroom_no;
                    result = data.ExecuteDataTable(sql.ToStringEx(), s1);
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed like the other lookups, so the caller gets a table with no
                // columns.
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return result;
        }
        #endregion


        #region bi_printinfo 操作
        /// <summary>
        /// 查询打印样式编码
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectPrintStyle(int softid)
        {
            var result = new DataTable();
            try
            {
                using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    var sql = new StringBuilder();
                    sql.Append("select print_no,print_name");
                    sql.Append(" from bi_printinfo");
                    // Only softid filters here, so print styles are shared by every branch of a
                    // softid. The kitchen queries, by contrast, also require branch_no.
                    sql.Append(" where softid=@softid");

                    SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,4)};
                    s1[0].Value = softid;
                    result = data.ExecuteDataTable(sql.ToStringEx(), s1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询打印格式
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectPrintStyle(int softid, string print_no)
        {
            var result = new DataTable();
            try
            {
                using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    var sql = new StringBuilder();
                    // Adds the template body, its type and its length. SavePrintFormat writes back
                    // print_text and temp_len but not temp_type.
                    sql.Append("select print_no,print_name,print_text,temp_type,temp_len");
                    sql.Append(" from bi_printinfo");
                    sql.Append(" where softid=@softid and print_no=@print_no");

                    SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,4),
                        new SQLiteParameter("@print_no",System.Data.DbType.String,20)};
                    s1[0].Value = softid;
                    s1[1].Value = print_no;
                    result = data.ExecuteDataTable(sql.ToStringEx(), s1);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return result;
        }
        #endregion


        #region 保存模型

        /// <summary>
        /// 保存厨房
        /// </summary>
        /// <returns>bool</returns>
        public static bool SaveCookroom(bi_cookroomParam model)
        {
            // Stays false when the update throws or changes no row.
            bool success = false;

            try
            {
                //SQL
                StringBuilder sbSql = new StringBuilder();
                // Only an update is issued, so a kitchen with no existing row for these keys gives
                // false rather than a new row.
                sbSql.Append("update bi_cookroom set ");
                sbSql.Append("cookroom_name=@cookroom_name,");
                sbSql.Append("print_no=@print_no,");
                sbSql.Append("cookroom_rule=@cookroom_rule,");
                sbSql.Append("print_num=@print_num,");
                sbSql.Append("cookroom_no2=@cookroom_no2,");
                sbSql.Append("print_line=@print_line,");
                sbSql.Append("print_type=@print_type,");
                sbSql.Append("cut_cmd=@cut_cmd,");
                sbSql.Append("print_name=@print_name,");
                sbSql.Append("print_id=@print_id,");
                sbSql.Append("print_port=@print_port,");
                sbSql.Append("baud_rate=@baud_rate,");
                sbSql.Append("databits=@databits,");
                sbSql.Append("stopbits=@stopbits,");
                sbSql.Append("print_model=@print_model");
                // The match is on softid, cookroom_no and the current branch_no, so only this
                // branch's kitchen is updated.
                sbSql.Append(" where softid=@softid and cookroom_no=@cookroom_no and branch_no=@branch_no ");

                // Parameter order must match the positions assigned below, not the order in the
                // SQL: softid and cookroom_no sit at 14 and 15, print_model at 16 and branch_no last at 17.
                SQLiteParameter[] parameters = {
						new SQLiteParameter("@cookroom_name", DbType.String,100), //厨房名称
						new SQLiteParameter("@print_no", DbType.String,3), //打印格式
						new SQLiteParameter("@cookroom_rule", DbType.String,2), //厨打规则
						new SQLiteParameter("@print_num", DbType.Int32,11), //打印份数
						new SQLiteParameter("@cookroom_no2", DbType.String,3), //发送厨房
						new SQLiteParameter("@print_line", DbType.Int32,11), //打印行数
						new SQLiteParameter("@print_type", DbType.String,2), //打印方式
						new SQLiteParameter("@cut_cmd", DbType.String,20), //切纸指令
						new SQLiteParameter("@print_name", DbType.String,50), //打印机名称
						new SQLiteParameter("@print_id", DbType.String,50), //机器ID
                        new SQLiteParameter("@print_port", DbType.String,10), //打印机端口
                        new SQLiteParameter("@baud_rate", DbType.String,10), //波特率
                        new SQLiteParameter("@databits", DbType.Int32,11), //数据位
                        new SQLiteParameter("@stopbits", DbType.Int32,11), //停止位
						new SQLiteParameter("@softid", DbType.Int32,11),
						new SQLiteParameter("@cookroom_no", DbType.String,3), //厨房编号
                        new SQLiteParameter("@print_model", DbType.String,50), //打印机类型
                        new SQLiteParameter("@branch_no", DbType.String,4)};
                parameters[0].Value = model.cookroom_name;
                parameters[1].Value = model.print_no;
                parameters[2].Value = model.cookroom_rule;
                parameters[3].Value = model.print_num;
                parameters[4].Value = model.cookroom_no2;
                parameters[5].Value = model.print_line;
                parameters[6].Value = model.print_type;
                parameters[7].Value = model.cut_cmd;
                parameters[8].Value = model.print_name;
                parameters[9].Value = model.print_id;
                parameters[10].Value = model.print_port;
                parameters[11].Value = model.baud_rate;
                parameters[12].Value = model.databits;
                parameters[13].Value = model.stopbits;
                parameters[14].Value = model.softid;
                parameters[15].Value = model.cookroom_no;
                parameters[16].Value = model.print_model;
                // The branch comes from SysPara.BranchNo cut to its first four characters, not
                // from the model. A BranchNo shorter than four characters makes Substring throw,
                // which the catch below logs, and false is returned.
                parameters[17].Value = SysPara.BranchNo.Substring(0, 4);
                //执行
                using (DbHelperSQLite helperSqlite = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    int imode = helperSqlite.ExecuteNonQuery(sbSql.ToString(), parameters);

                    // imode is the affected row count, so any match at all gives true, including
                    // several rows with the same keys.
                    if (imode > 0)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCookroom), ex);
            }

            return success;
        }

        /// <summary>
        /// 保存打印样式
        /// </summary>
        /// <returns>bool</returns>
        public static bool SavePrintFormat(bi_printinfoParam model)
        {
            bool success = false;

            try
            {
                //SQL
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("update bi_printinfo set ");
                sbSql.Append("print_text=@print_text,");
                sbSql.Append("temp_len=@temp_len");
                // Only print_text and temp_len change. The row is found by softid and print_no
                // with no branch condition, the same keys SelectPrintStyle reads by.
                sbSql.Append(" where softid=@softid and print_no=@print_no ");
                //参数
                SQLiteParameter[] parameters = {
						new SQLiteParameter("@print_text", DbType.String,8000), //打印格式
						new SQLiteParameter("@temp_len", DbType.Int32,11), //模板长度
                        new SQLiteParameter("@softid", DbType.Int32,11),
						new SQLiteParameter("@print_no", DbType.String,3)}; //打印编码
                parameters[0].Value = model.print_text;
                parameters[1].Value = model.temp_len;
                parameters[2].Value = model.softid;
                parameters[3].Value = model.print_no;

                //执行
                using (DbHelperSQLite helperSqlite = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                    int imode = helperSqlite.ExecuteNonQuery(sbSql.ToString(), parameters);

                    // False when no bi_printinfo row has this softid and print_no, since no insert
                    // is tried.
                    if (imode > 0)
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so success is still false here.
                Log.WriteLog(typeof(DalCookroom), ex);
            }

            return success;
        }
        #endregion


        #region 新增厨打规则组合

        /// <summary>
        /// 查询厨房，补偿设备编号可能有多个厨打规则
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectCookroom(DataTable dt)
        {
            // Works in place. For each row of dt it finds the kitchen set up for the item's class,
            // copies that kitchen's settings into the row, and returns the same dt instance. Each
            // row must carry softid and item_id, the fifteen routing columns and cls_no. A missing
            // column throws and is caught below.
            try
            {
                string strNo = string.Empty;
                // cc is how many class-code levels are tried for the current row.
                int cc = 1;
                // temp is declared once but reassigned on every pass of the inner loop. That loop
                // runs at least once per row, so a result from an earlier row never carries over
                // to the next.
                DataTable temp = null;
                DalItem dal = new DalItem();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A new DbHelperSQLite is created and disposed for each row, not once for the
                    // whole table.
                    using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                    {
                        var sql = new StringBuilder();

                        strNo = dal.GetItemClsNo(dt.Rows[i]["softid"].ToIntEx(), dt.Rows[i]["item_id"].ToIntEx());//根据菜品编号查询所属类别编号
                        string clsNo = strNo;
                        cc = 1;
                        // Class codes are treated as two characters per level. A code longer than
                        // two gives Length/2 tries, so "010203" gives cc = 3. A blank code, or one
                        // of two characters or fewer, gives a single try with the code as it is.
                        if (!string.IsNullOrWhiteSpace(strNo) && strNo.Length > 2)
                            cc = strNo.Length / 2;

                        for (int j = 0; j < cc; j++)
                        {
                            sql = new StringBuilder();
                            // Each pass drops two more characters from the end. For "010203" the
                            // tries are "010203", "0102" and "01". For an odd length such as
                            // "01020", cc is 2 and the tries are "01020" and "010". If
                            // GetItemClsNo returned null, this Substring throws on the first pass.
                            strNo = clsNo.Substring(0, (clsNo.Length - j * 2));
                            sql.Append("select cookroom_no,cookroom_name,print_no,cookroom_rule,print_num,cookroom_no2,print_line,print_type,");
                            sql.Append("cut_cmd,print_name,print_id,print_port,baud_rate,databits,stopbits,print_model from bi_cookroom where softid=@softid and ");
                            // A kitchen qualifies when bi_cookroom_setup maps it to this exact
                            // class code for the softid and it also belongs to the current branch.
                            sql.Append("cookroom_no in (select cookroom_no from bi_cookroom_setup where softid=@softid and cls_no=@cls_no) and branch_no=@branch_no");
                            //添加筛选条件 补充菜品所属类别1,2,3以及厨房号
                            SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,11),
                        new SQLiteParameter("@item_id",System.Data.DbType.Int32,11),
                        new SQLiteParameter("@cls_no",System.Data.DbType.String,50),
                        new SQLiteParameter("@branch_no",System.Data.DbType.String,4)};
                            s1[0].Value = dt.Rows[i]["softid"].ToStringEx();
                            s1[1].Value = dt.Rows[i]["item_id"].ToStringEx();
                            s1[2].Value = strNo;
                            // softid comes from each row, while the branch always comes from
                            // SysPara.BranchNo cut to four characters, as in SaveCookroom.
                            s1[3].Value = SysPara.BranchNo.Substring(0, 4);
                            temp = data.ExecuteDataTable(sql.ToStringEx(), s1);
                            // The first match wins, so the most specific class level that has a
                            // kitchen is used and broader levels are not queried.
                            if (temp != null && temp.Rows.Count > 0)
                                break;
                        }

                        if (temp != null && temp.Rows.Count > 0)
                        {
                            // Only the first returned kitchen is copied, even if the class is
                            // mapped to several. cookroom_name is selected but not copied into the
                            // row.
                            dt.Rows[i]["cookroom_no"] = temp.Rows[0]["cookroom_no"];
                            dt.Rows[i]["print_no"] = temp.Rows[0]["print_no"];
                            dt.Rows[i]["cookroom_rule"] = temp.Rows[0]["cookroom_rule"];
                            dt.Rows[i]["print_num"] = temp.Rows[0]["print_num"];
                            dt.Rows[i]["cookroom_no2"] = temp.Rows[0]["cookroom_no2"];
                            dt.Rows[i]["print_line"] = temp.Rows[0]["print_line"];
                            dt.Rows[i]["print_type"] = temp.Rows[0]["print_type"];
                            dt.Rows[i]["cut_cmd"] = temp.Rows[0]["cut_cmd"];
                            dt.Rows[i]["print_name"] = temp.Rows[0]["print_name"];
                            dt.Rows[i]["print_id"] = temp.Rows[0]["print_id"];
                            dt.Rows[i]["print_port"] = temp.Rows[0]["print_port"];
                            dt.Rows[i]["baud_rate"] = temp.Rows[0]["baud_rate"];
                            dt.Rows[i]["databits"] = temp.Rows[0]["databits"];
                            dt.Rows[i]["stopbits"] = temp.Rows[0]["stopbits"];
                            dt.Rows[i]["print_model"] = temp.Rows[0]["print_model"];
                            // cls_no records the prefix that matched, not necessarily the item's
                            // full class code. Rows with no match keep their cls_no and routing
                            // values unchanged.
                            dt.Rows[i]["cls_no"] = strNo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop for all remaining rows. Rows already processed keep
                // their new values, and dt is still returned.
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return dt;
        }


        /// <summary>
        /// 查询厨房，补偿设备编号可能有多个厨打规则
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectCookroom_no2(DataTable dt)
        {
            // Works in place like SelectCookroom(DataTable), but finds the kitchen through each
            // row's own cookroom_no2 instead of through the item's class.
            try
            {
                DalItem dal = new DalItem();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    using (var data = new DbHelperSQLite(DbOperate.DB_DOWN))
                    {
                        // The class code is fetched only to be written into cls_no below. It is
                        // the full code, not a trimmed prefix as in SelectCookroom(DataTable).
                        string strNo = dal.GetItemClsNo(dt.Rows[i]["softid"].ToIntEx(), dt.Rows[i]["item_id"].ToIntEx());//根据菜品编号查询所属类别编号
                        var sql = new StringBuilder();
                        sql.Append("select cookroom_no,cookroom_name,print_no,cookroom_rule,print_num,cookroom_no2,print_line,print_type,");
                        sql.Append("cut_cmd,print_name,print_id,print_port,baud_rate,databits,stopbits,print_model from bi_cookroom where softid=@softid and ");
                        // The match is on softid and cookroom_no only, with no branch_no
                        // condition, so a kitchen row with that code from any branch can be the
                        // one copied.
                        sql.Append("cookroom_no =@cookroom_no2 and softid=@softid");
                        //添加筛选条件 补充菜品所属类别1,2,3以及厨房号
                        SQLiteParameter[] s1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@softid",System.Data.DbType.Int32,11),
                        new SQLiteParameter("@cookroom_no2",System.Data.DbType.String,10)};
                        s1[0].Value = dt.Rows[i]["softid"].ToStringEx();
                        s1[1].Value = dt.Rows[i]["cookroom_no2"].ToStringEx();

                        DataTable temp = data.ExecuteDataTable(sql.ToStringEx(), s1);
                        if (temp != null && temp.Rows.Count > 0)
                        {
                            // The row is re-pointed at the target kitchen. cookroom_no becomes the
                            // target's code and cookroom_no2 becomes the target's own
                            // cookroom_no2, so each call moves one step along such a chain.
                            dt.Rows[i]["cookroom_no"] = temp.Rows[0]["cookroom_no"];
                            dt.Rows[i]["print_no"] = temp.Rows[0]["print_no"];
                            dt.Rows[i]["cookroom_rule"] = temp.Rows[0]["cookroom_rule"];
                            dt.Rows[i]["print_num"] = temp.Rows[0]["print_num"];
                            dt.Rows[i]["cookroom_no2"] = temp.Rows[0]["cookroom_no2"];
                            dt.Rows[i]["print_line"] = temp.Rows[0]["print_line"];
                            dt.Rows[i]["print_type"] = temp.Rows[0]["print_type"];
                            dt.Rows[i]["cut_cmd"] = temp.Rows[0]["cut_cmd"];
                            dt.Rows[i]["print_name"] = temp.Rows[0]["print_name"];
                            dt.Rows[i]["print_id"] = temp.Rows[0]["print_id"];
                            dt.Rows[i]["print_port"] = temp.Rows[0]["print_port"];
                            dt.Rows[i]["baud_rate"] = temp.Rows[0]["baud_rate"];
                            dt.Rows[i]["databits"] = temp.Rows[0]["databits"];
                            dt.Rows[i]["stopbits"] = temp.Rows[0]["stopbits"];
                            dt.Rows[i]["print_model"] = temp.Rows[0]["print_model"];
                            dt.Rows[i]["cls_no"] = strNo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As above, an exception stops the loop and the partly updated dt is returned.
                Log.WriteLog(typeof(DalCookroom), ex);
            }
            return dt;
        }
        #endregion
    }
}
