/*
 * Keeps per-software payment-method display settings in the MySQL table bi_payinfotmp. Rows with
 * softid 0 act as shared entries, and a software's own row overrides the shared one that has the
 * same pay_way. Before listing, the read methods first copy any new methods from bi_payinfo into
 * bi_payinfotmp. They then merge the software's rows with the shared rows it does not override,
 * ordered by item_sort. Single-row writes use Exists to pick the software's own row, or fall back
 * to the softid 0 row, and each "AndReurn" variant runs one write and then returns the freshly
 * merged list. Exceptions go back to the caller, except inside FillPayInfoTmp, which only logs
 * them.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using System.Data;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Implements IDalPayTmpInfo over bi_payinfotmp. Every method issues its statements one at a
    /// time through DBHelperMySQL, and none opens a transaction, so a check followed by a write is
    /// two separate round trips.
    /// </summary>
    public class DalPayTmpInfo : PayTmpInfoCommon, IDalPayTmpInfo
    {
        /// <summary>
        /// Chooses the write from the current state: an existing (softid, pay_way) row goes to
        /// Update and a missing one goes to Insert. For example, softid 5 with pay_way "201" and no
        /// row for it is inserted after softid 5's highest item_sort. An existing row for softid 0
        /// or a built-in row makes Update throw instead.
        /// </summary>
        public bool AddOrUpdate(bi_payinfotmpParam param)
        {
            try
            {
                if (Exists(param.softid, param.pay_way))
                {
                    return Update(param);
                }
                else
                {
                    return Insert(param);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Removes one row of this software. A row that does not exist counts as success and
        /// returns true without touching the table. Rows that exist but belong to softid 0 or
        /// below, or are built in, cause an exception rather than a false result.
        /// </summary>
        public bool Delete(int softid, string pay_way)
        {
            try
            {
                if (Exists(softid, pay_way))
                {
                    // The || stops at the softid test, so a softid of 0 or less is rejected
                    // without the extra IsSystem query. This also means shared default rows can
                    // never be deleted through this method.
                    if (softid <= 0||IsSystem(softid, pay_way))
                    {
                        throw new Exception("内置付款方式无法删除");
                    }
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append(" delete from bi_payinfotmp ");
                    strSql.Append(" where softid=@softid and pay_way=@pay_way");

                    MySqlParameter[] parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3) 
                    };
                    parameters[0].Value = softid;
                    parameters[1].Value = pay_way;
                    // Returns true only when the delete reports at least one affected row.
                    return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// 检查付款方式是否已经存储
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        public bool Exists(int softid, string pay_way)
        {
            try
            {
                // Counts matching rows instead of fetching one. The answer is true for one or more
                // rows, so duplicate (softid, pay_way) rows still read as a plain "exists".
                MySqlParameter[] parameters = new MySqlParameter[] {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar)
                    };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                return Utils.ToIntEx(DBHelperMySQL.GetSingle("select count(1) from bi_payinfotmp where softid=@softid and pay_way=@pay_way", parameters)) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将指定的软件编号数据填入bi_payinfotmp
        /// </summary>
        /// <param name="softid"></param>
        private void FillPayInfoTmp(int softid)
        {
            // Copies payment methods from bi_payinfo into bi_payinfotmp so that the read methods
            // see newly added methods. The softid argument is used only for the visibility count
            // and the starting item_sort. The copied rows keep the softid from bi_payinfo, so rows
            // with softid 0 there become shared built-in entries.
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select softid,pay_way,pay_name  from bi_payinfo ");
                strSql.Append(" where ");
                // The subquery looks at every softid in bi_payinfotmp. Once a pay_way has a row
                // for any software, it is never copied again, so repeated calls add only methods
                // that are new to bi_payinfo. RTRIM on the temp side lets stored values with
                // trailing spaces still match.
                strSql.Append(" pay_way not in( ");
                strSql.Append(" select DISTINCT RTRIM(pay_way) as pay_way from bi_payinfotmp ");
                strSql.Append(" ) ");
                // These three pay_way codes are never copied by this method, whatever bi_payinfo
                // holds.
                strSql.Append(" and pay_way<>'107' and pay_way<>'108' and pay_way<>'100'");
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx());
                // The null-conditional chain makes a null table or an empty result skip all
                // inserts, because a null count compared with 0 is false.
                if (dt?.Rows?.Count > 0)
                {
                    // One parameter array is built once and reused for every row. Each row
                    // overwrites all seven values before the insert runs, so no value leaks from
                    // the previous row.
                    MySqlParameter[] parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
                    new MySqlParameter("@display_name",MySqlDbType.VarChar,20),
                    new MySqlParameter("@is_system",MySqlDbType.VarChar,1),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@Isdefault",MySqlDbType.VarChar,1) ,
                    new MySqlParameter("@display_flag",MySqlDbType.VarChar,1) 
                    };
                    bool isShow = false;     //是否已经显示
                    strSql = new StringBuilder();
                    // Counts the built-in rows that are already visible for this software or for
                    // softid 0. This count limits how many new built-in rows arrive visible.
                    int count = DBHelperMySQL.GetCount("bi_payinfotmp", string.Format("is_system='1' and (softid={0} or softid=0) and display_flag='1'", softid));
                    // Seven or more visible built-in entries make new built-in rows arrive hidden.
                    // The check is repeated inside the loop because count grows with each built-in
                    // insert, and once isShow turns true it stays true for the remaining rows.
                    if (count >= 7)
                    {
                        isShow = true;
                    }
                    int sotfidOld = 0;
                    // New rows are numbered after the highest item_sort shared by this software
                    // and softid 0. For example, with a maximum of 12, the copied rows get 13, 14
                    // and so on, in the order bi_payinfo returned them.
                    int itemSortOld = Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select max(item_sort) from bi_payinfotmp where softid={0} or softid=0", softid)));
                    strSql = new StringBuilder();
                    // New rows start with all three modifier flags set to '0'. hot_key and
                    // default_sort are not supplied here.
                    strSql.Append(" insert into bi_payinfotmp(softid,pay_way,display_name,display_flag,item_sort,is_system,Isdefault,isctrl,isalt,isshift)");
                    strSql.Append("values(");
                    strSql.Append("@softid,@pay_way,@display_name,@display_flag,@item_sort,@is_system,@Isdefault,'0','0','0'");
                    strSql.Append(")");
                    bool isSys = false;
                    foreach (DataRow dr in dt.Rows)
                    {
                        sotfidOld = Utils.ToIntEx(dr["softid"]);
                        // isSys is decided afresh for each row, so only softid 0 rows take the
                        // built-in branch.
                        isSys = false;
                        if (sotfidOld == 0)
                        {
                            isSys = true;
                        }
                        // Built-in rows get is_system '1' and Isdefault '0', and their
                        // display_flag follows the visibility limit. Trace: with count 6, the
                        // first built-in row sees count below 7 and is inserted visible, and count
                        // becomes 7. The next built-in row sets isShow and is inserted hidden.
                        if (isSys)
                        {
                            if (count >= 7)
                            {
                                isShow = true;
                            }
                            parameters[0].Value = sotfidOld;
                            parameters[1].Value = Utils.ToStringEx(dr["pay_way"]);
                            parameters[2].Value = Utils.ToStringEx(dr["pay_name"]);
                            parameters[3].Value = isSys ? "1" : "0";
                            itemSortOld = itemSortOld+1;
                            parameters[4].Value =itemSortOld;
                            parameters[5].Value = "0";
                            if (isShow)
                            {
                                parameters[6].Value = "0";
                            }
                            else
                            {
                                parameters[6].Value = "1";
                            }
                            count = count + 1;
                        }
                        else
                        {
                            // Rows that are not built in get is_system '0', Isdefault '1' and
                            // display_flag '1', so they always arrive visible. They do not add to
                            // the visible built-in count. Because Isdefault is '1', RestoreDefault
                            // will show them.
                            parameters[0].Value = sotfidOld;
                            parameters[1].Value = Utils.ToStringEx(dr["pay_way"]);
                            parameters[2].Value = Utils.ToStringEx(dr["pay_name"]);
                            parameters[3].Value = isSys ? "1" : "0";
                            itemSortOld = itemSortOld + 1;
                            parameters[4].Value = itemSortOld;
                            parameters[5].Value = "1";
                            parameters[6].Value = "1";
                        }

                        // Each insert has its own try, so one failing row is logged and the loop
                        // moves on. The failed row has already used up its item_sort number. For
                        // example, if the row numbered 14 fails, the next row still gets 15.
                        try
                        {
                            DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), ex);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors in the source query or the set-up are logged and swallowed. The calling
                // read method then goes on with whatever bi_payinfotmp already holds.
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Returns every payment method for param.softid, after first refreshing the table with
        /// FillPayInfoTmp. Only param.softid is read from the argument. For example, if softid 5
        /// has "201" and softid 0 has "201" and "202", the result is softid 5's "201" plus softid
        /// 0's "202", ordered by item_sort.
        /// </summary>
        public List<bi_payinfotmpParam> GetAllPay(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<bi_payinfotmpParam> list = new List<bi_payinfotmpParam>();
            try
            {
                FillPayInfoTmp(param.softid);//更新付款方式数据表
                strSql.Append("SELECT * from ");
                strSql.Append("( ");
                strSql.Append(" select ");
                strSql.Append(" softid, pay_way,display_name,display_flag ");
                strSql.Append(" ,isctrl,isalt,isshift,hot_key");
                strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                strSql.Append(" from  ");
                strSql.Append(" bi_payinfotmp ");
                strSql.Append(string.Format(" where softid={0} ",param.softid));
                strSql.Append(" union ALL ");
                strSql.Append(" select ");
                strSql.Append(" softid, pay_way,display_name,display_flag ");
                strSql.Append(" ,isctrl,isalt,isshift,hot_key");
                strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                strSql.Append(" from  ");
                strSql.Append(" bi_payinfotmp ");
                strSql.Append(" where softid=0 ");
                // A shared row is left out when the software has its own row with the same
                // pay_way. This makes the software's row an override rather than a duplicate in
                // the list.
                strSql.Append(string.Format(" and pay_way not in(select pay_way from bi_payinfotmp where softid={0}) ",param.softid));
                strSql.Append(" )a  ");
                // Sorting happens after the union, so the software's rows and the shared rows are
                // interleaved by their item_sort values.
                strSql.Append(" ORDER BY item_sort  ");
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx());
                list = ToModel(dt);
            }
            catch (Exception ex)
            {
                

                throw ex;
            }
            return list;
        }

        /// <summary>
        /// Works like GetAllPay but keeps only built-in rows when param.is_system is true, and only
        /// other rows otherwise. The override subquery uses the same filter, so an override applies
        /// only within the same kind. For example, a non-built-in "201" for softid 5 does not hide
        /// softid 0's built-in "201" from the built-in list.
        /// </summary>
        public List<bi_payinfotmpParam> GetPay(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<bi_payinfotmpParam> list = new List<bi_payinfotmpParam>();
            try
            {
                // The refresh runs before the query, so newly added bi_payinfo methods appear in
                // the very first result.
                FillPayInfoTmp(param.softid);//更新付款方式数据表
                if (param.is_system)
                {
                    strSql.Append(" SELECT * FROM ");
                    strSql.Append(" ( ");
                    strSql.Append(" SELECT ");
                    strSql.Append(" softid,pay_way,display_name,display_flag");
                    strSql.Append(",isctrl,isalt,isshift,hot_key ");
                    strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                    strSql.Append(" from ");
                    strSql.Append(" bi_payinfotmp ");
                    strSql.Append(" WHERE ");
                    strSql.Append(string.Format(" softid={0} and is_system='1'  ",param.softid));
                    strSql.Append(" UNION ALL ");
                    strSql.Append(" SELECT ");
                    strSql.Append(" softid,pay_way,display_name,display_flag");
                    strSql.Append(",isctrl,isalt,isshift,hot_key ");
                    strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                    strSql.Append(" from ");
                    strSql.Append(" bi_payinfotmp ");
                    strSql.Append(" WHERE ");
                    strSql.Append(" softid=0 and is_system='1' ");
                    strSql.Append(" and pay_way NOT in( ");
                    strSql.Append(" select pay_way FROM bi_payinfotmp  ");
                    strSql.Append(string.Format(" WHERE softid={0} and is_system='1' ) ",param.softid));
                    strSql.Append(" )a  order by item_sort ");
                }
                else
                {
                    strSql.Append(" SELECT * FROM ");
                    strSql.Append(" ( ");
                    strSql.Append(" SELECT ");
                    strSql.Append(" softid,pay_way,display_name,display_flag");
                    strSql.Append(",isctrl,isalt,isshift,hot_key ");
                    strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                    strSql.Append(" from ");
                    strSql.Append(" bi_payinfotmp ");
                    strSql.Append(" WHERE ");
                    strSql.Append(string.Format(" softid={0} and is_system<>'1'  ",param.softid));
                    strSql.Append(" UNION ALL ");
                    strSql.Append(" SELECT ");
                    strSql.Append(" softid,pay_way,display_name,display_flag");
                    strSql.Append(",isctrl,isalt,isshift,hot_key ");
                    strSql.Append(",default_sort,item_sort,is_system,Isdefault ");
                    strSql.Append(" from ");
                    strSql.Append(" bi_payinfotmp ");
                    strSql.Append(" WHERE ");
                    strSql.Append(" softid=0 and is_system<>'1' ");
                    strSql.Append(" and pay_way NOT in( ");
                    strSql.Append(" select pay_way FROM bi_payinfotmp  ");
                    strSql.Append(string.Format(" WHERE softid={0} and is_system<>'1' ) ", param.softid));
                    strSql.Append(" )a  order by item_sort ");
                }

                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx());

                list = ToModel(dt);
            }
            catch (Exception ex)
            {


                throw ex;
            }
            return list;
        }

        /// <summary>
        /// Adds a custom payment method for param.softid and throws if the row already exists. The
        /// new row is never built in: is_system, Isdefault and the three modifier flags are stored
        /// as '0'.
        /// </summary>
        public bool Insert(bi_payinfotmpParam param)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (Exists(param.softid, param.pay_way))
                {
                    throw new Exception("付款方式:" + param.display_name + "已经存在，无需写入");
                }
                string isFlag = param.display_flag ? "1" : "0";
                // Only this software's own rows set the next number here, unlike FillPayInfoTmp,
                // which also counts softid 0. For example, if softid 5's highest item_sort is 9,
                // the new row gets 10 even if shared rows go higher.
                int itemSort = Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select max(item_sort) from bi_payinfotmp where softid={0}", param.softid)));
                strSql.Append(" insert into bi_payinfotmp(softid,pay_way,display_name,display_flag,hot_key,item_sort,is_system,Isdefault,isctrl,isalt,isshift)");
                strSql.Append("values(");
                strSql.Append("@softid,@pay_way,@display_name,@display_flag,@hot_key,@item_sort,'0','0','0','0','0'");
                strSql.Append(")");
                MySqlParameter[] parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
                    new MySqlParameter("@display_name",MySqlDbType.VarChar,20),
                    new MySqlParameter("@display_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@hot_key",MySqlDbType.VarChar,10),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32)
                    };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = isFlag;
                parameters[4].Value = param.hot_key;
                // The new row takes the next position after the current maximum.
                parameters[5].Value = itemSort+1;
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Reports whether the effective row for (softid, pay_way) is built in. It uses the
        /// software's own row when there is one, otherwise the softid 0 row with that pay_way. Only
        /// a stored value that converts to 1 yields true.
        /// </summary>
        public bool IsSystem(int softid, string pay_way)
        {
            bool isSys = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select is_system from bi_payinfotmp ");
                strSql.Append(" where softid=@softid and pay_way=@pay_way");

                MySqlParameter[] parameters = new MySqlParameter[] {
			     new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@pay_way",MySqlDbType.VarChar,3) 
                };
                // This fallback mirrors the merged list, where a missing own row means the shared
                // row is the one shown.
                if (Exists(softid, pay_way))
                {
                    parameters[0].Value = softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = pay_way;
                isSys = Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters)) == 1;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return isSys;
        }

        /// <summary>
        /// Swaps the row with the one whose item_sort is one higher, using two updates within the
        /// same softid group (own or softid 0, as Exists decides). Trace: if A is at 4 and B is at
        /// 5, the first update moves B to 4, and the second picks A by pay_way and moves it to 5.
        /// The second update must come last, because after the first both rows sit at 4 and only
        /// pay_way tells them apart.
        /// </summary>
        public bool MoveDown(int softid, string pay_way)
        {
            bool res = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                MySqlParameter[] parameters = null;
                bool isExist = Exists(softid, pay_way);

                strSql.Append(" select item_sort from bi_payinfotmp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way");
                parameters = new MySqlParameter[]{
                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@pay_way",MySqlDbType.VarChar,3)
                };
                if (isExist)
                {
                    parameters[0].Value = softid;//当前软件编号
                }
                else
                {
                    parameters[0].Value = 0;
                }

                parameters[1].Value = pay_way;
                // Reads the current position from the same row that the later updates will target.
                int itemSort = Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters));
                //群更新
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                // Only rows with the same softid value are moved. A shared row that sits next to
                // the target in the merged list is not changed when the target is one of the
                // software's own rows.
                strSql.Append(" softid=@softid and item_sort=@item_sort1 ");
                parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@item_sort1",MySqlDbType.Int32) 
                    };
                if (isExist)
                {
                    parameters[0].Value = softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = itemSort;//先将下一位的item_sort设为当前的
                parameters[2].Value = itemSort + 1;
                // If no row sits at the next position, this update changes nothing. The target is
                // still moved up by one in the following step.
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                //单条更新
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and item_sort=@item_sort1 and pay_way=@pay_way ");
                parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@item_sort1",MySqlDbType.Int32),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3) 
                    };
                if (isExist)
                {
                    parameters[0].Value = softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = itemSort + 1;
                parameters[2].Value = itemSort;
                parameters[3].Value = pay_way;
                // The return value reflects only this second update, that is, whether the target
                // row itself moved.
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Mirror of MoveDown: swaps the row with the one whose item_sort is one lower. Trace: if A
        /// is at 4 and B is at 3, the first update moves B to 4, and the second picks A by pay_way
        /// and moves it to 3. The same update order and same-softid rule apply.
        /// </summary>
        public bool MoveUp(int softid, string pay_way)
        {
            bool res = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                MySqlParameter[] parameters = null;
                bool isExist = Exists(softid, pay_way);

                strSql.Append(" select item_sort from bi_payinfotmp ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way");
                parameters = new MySqlParameter[]{
                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@pay_way",MySqlDbType.VarChar,3)
                };
                if (isExist)
                {
                    parameters[0].Value = softid;//当前软件编号
                }
                else
                {
                    parameters[0].Value = 0;
                }

                parameters[1].Value = pay_way;
                // This is the position the target row holds before the swap, as read from the
                // chosen group.
                int itemSort = Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters));
                //群更新
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and item_sort=@item_sort1 ");
                parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@item_sort1",MySqlDbType.Int32) 
                    };
                if (isExist)
                {
                    parameters[0].Value = softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = itemSort;//先将上一位的item_sort设为当前的
                parameters[2].Value = itemSort - 1;
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters);
                //单条更新
                strSql = new StringBuilder();
                strSql.Append(" update bi_payinfotmp set item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and item_sort=@item_sort1 and pay_way=@pay_way ");
                parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@item_sort1",MySqlDbType.Int32),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3) 
                    };
                if (isExist)
                {
                    parameters[0].Value = softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = itemSort-1;
                parameters[2].Value = itemSort;
                parameters[3].Value = pay_way;
                // True only when the target row itself received the lower item_sort.
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Resets visibility and order for this software and the shared rows. Every row is hidden
        /// first, then only rows with Isdefault '1' are shown again and get item_sort back from
        /// default_sort. Running the hide step first ensures that non-default rows end up hidden.
        /// </summary>
        public bool RestoreDefault(int softid)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(string.Format("update bi_payinfotmp set display_flag='0' where (softid={0} or softid=0)", softid));
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx());
                strSql = new StringBuilder();
                strSql.Append(string.Format("update bi_payinfotmp set display_flag='1',item_sort=default_sort where (softid={0} or softid=0) and Isdefault='1'", softid));
                DBHelperMySQL.ExecuteSql(strSql.ToStringEx());
                // The result is true whenever both statements run without an exception, even if
                // they changed no rows.
                res = true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Shows one payment method, using the software's own row when it exists or otherwise the
        /// softid 0 row. Showing the shared row affects every software that has no own row for that
        /// pay_way, because they all read softid 0 entries.
        /// </summary>
        public bool SetDisplay(int softid, string pay_way)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (Exists(softid, pay_way))
                {
                    strSql.Append("update bi_payinfotmp set display_flag='1' where softid=@softid and pay_way=@pay_way");
                }
                else
                {
                    strSql.Append("update bi_payinfotmp set display_flag='1' where softid=0 and pay_way=@pay_way");
                }
                MySqlParameter[] parameters = new MySqlParameter[] {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar)
                    };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                // True when at least one row was updated.
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Hides one payment method with the same own-or-shared choice as SetDisplay. Hiding a
        /// shared row therefore hides it for every software that lacks its own row for that
        /// pay_way.
        /// </summary>
        public bool SetHidden(int softid, string pay_way)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                if (Exists(softid, pay_way))
                {
                    strSql.Append("update bi_payinfotmp set display_flag='0' where softid=@softid and pay_way=@pay_way");
                }
                else
                {
                    strSql.Append("update bi_payinfotmp set display_flag='0' where softid=0 and pay_way=@pay_way");
                }
                MySqlParameter[] parameters = new MySqlParameter[] {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar)
                    };
                parameters[0].Value = softid;
                parameters[1].Value = pay_way;
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }



        /// <summary>
        /// Changes only the hot key and the ctrl, alt and shift flags of the effective row.
        /// Built-in methods throw before any update. The target is the software's own row, or the
        /// softid 0 row when there is no own row.
        /// </summary>
        public bool SetHotKey(bi_payinfotmpParam param)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // IsSystem resolves own-or-shared the same way as the softid choice below, so the
                // check and the update look at the same row.
                if (IsSystem(param.softid,param.pay_way))
                {
                    throw new Exception("系统内置的付款方式无法设置快捷方式");
                }
                strSql.Append(" update bi_payinfotmp ");
                strSql.Append(" set ");
                strSql.Append(" isctrl=@isctrl ");
                strSql.Append(" ,isalt=@isalt ");
                strSql.Append(" ,isshift=@isshift ");
                strSql.Append(" ,hot_key=@hot_key ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid and pay_way=@pay_way ");

                MySqlParameter[] parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
                    new MySqlParameter("@display_name",MySqlDbType.VarChar,20),
                    new MySqlParameter("@display_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@hot_key",MySqlDbType.VarChar,10),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@isctrl",MySqlDbType.VarChar,1),
                    new MySqlParameter("@isalt",MySqlDbType.VarChar,1),
                    new MySqlParameter("@isshift",MySqlDbType.VarChar,1)
                    };
                if (Exists(param.softid, param.pay_way))
                {
                    parameters[0].Value = param.softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }

                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = param.display_flag ? "1" : "0";
                parameters[4].Value = param.hot_key;
                parameters[5].Value = param.item_sort;
                // Boolean flags are stored as '1' or '0' strings, matching the one-character
                // columns.
                parameters[6].Value = param.isctrl?"1":"0";
                parameters[7].Value = param.isalt ? "1" : "0";
                parameters[8].Value = param.isshift ? "1" : "0";
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Overwrites the name, visibility, modifier flags, hot key and item_sort of the effective
        /// row. Callers must pass a full param, because every listed column is replaced.
        /// </summary>
        public bool Update(bi_payinfotmpParam param)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Because softid 0 or less is rejected here, the only way to write a softid 0 row
                // is the fallback below. For example, softid 5 editing "202" that exists only as a
                // non-built-in softid 0 row updates that shared row for all software.
                if (param.softid <= 0||IsSystem(param.softid,param.pay_way))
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
                strSql.Append(" ,item_sort=@item_sort ");
                strSql.Append(" where ");
                strSql.Append(" softid=@softid  and pay_way=@pay_way");
                MySqlParameter[] parameters = new MySqlParameter[] {
			        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@pay_way",MySqlDbType.VarChar,3),
                    new MySqlParameter("@display_name",MySqlDbType.VarChar,20),
                    new MySqlParameter("@display_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@hot_key",MySqlDbType.VarChar,10),
                    new MySqlParameter("@item_sort",MySqlDbType.Int32),
                    new MySqlParameter("@isctrl",MySqlDbType.VarChar,1),
                    new MySqlParameter("@isalt",MySqlDbType.VarChar,1),
                    new MySqlParameter("@isshift",MySqlDbType.VarChar,1)
                    };
                if (Exists(param.softid, param.pay_way))
                {
                    parameters[0].Value = param.softid;
                }
                else
                {
                    parameters[0].Value = 0;
                }
                parameters[1].Value = param.pay_way;
                parameters[2].Value = param.display_name;
                parameters[3].Value = param.display_flag ? "1" : "0";
                parameters[4].Value = param.hot_key;
                parameters[5].Value = param.item_sort;
                parameters[6].Value = param.isctrl ? "1" : "0";
                parameters[7].Value = param.isalt ? "1" : "0";
                parameters[8].Value = param.isshift ? "1" : "0";
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Shows every row of this software and every shared row at once. True when at least one
        /// row reports a change.
        /// </summary>
        public bool SetDisplay(int softid)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(string.Format("update bi_payinfotmp set display_flag='1' where softid={0} or softid=0", softid));
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx()) > 0;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// Hides every row of this software and every shared row at once. True when at least one
        /// row reports a change.
        /// </summary>
        public bool SetHidden(int softid)
        {
            bool res = false;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(string.Format("update bi_payinfotmp set display_flag='0' where softid={0} or softid=0", softid));
                res = DBHelperMySQL.ExecuteSql(strSql.ToStringEx()) > 0;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            return res;
        }

        /// <summary>
        /// 新增付款方式后，返回新的付款方式列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_payinfotmpParam> InsertAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                // Insert's boolean result is ignored. An existing row makes Insert throw, so no
                // list is returned in that case.
                Insert(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 更改付款方式后，返回最新的付款方式列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_payinfotmpParam> UpdateAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                // Update throws for built-in rows and for softid 0 or below, and then no list is
                // returned.
                Update(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> AddOrUpdateAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                // The list is built after the write, so it already includes the inserted or
                // changed row.
                AddOrUpdate(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> DeleteAndReurn(int softid, string pay_way)
        {
            try
            {
                Delete(softid, pay_way);
                // A param carrying only softid is enough, because GetAllPay reads nothing else
                // from it.
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> RestoreDefaultAndReurn(int softid)
        {
            try
            {
                // The returned list reflects the restored default_sort order and visibility.
                RestoreDefault(softid);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Reads the built-in row for param.softid and pay_way. pay_way is passed through
        /// MySqlHelper.EscapeString before being placed in the quoted literal, with null treated as
        /// an empty string.
        /// </summary>
        private bi_payinfotmpParam GetSinge(bi_payinfotmpParam param)
        {
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(string.Format(" select * from bi_payinfotmp where softid={0} and pay_way='{1}' and is_system='1'",param.softid,MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.pay_way ?? "")));
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx());

                return ToSinge(dt);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> SetHotKeyAndReurn(bi_payinfotmpParam param)
        {
            try
            {
                // A built-in method makes SetHotKey throw, so no list is returned in that case.
                SetHotKey(param);
                return GetAllPay(param);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> MoveUpAndReurn(int softid, string pay_way)
        {
            try
            {
                // The list is rebuilt after the swap so callers see the new order.
                MoveUp(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> MoveDownAndReurn(int softid, string pay_way)
        {
            try
            {
                // The list is rebuilt after the swap so callers see the new order.
                MoveDown(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> SetDisplayAndReurn(int softid, string pay_way)
        {
            try
            {
                // Shows one method, then returns the refreshed merged list.
                SetDisplay(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> SetDisplayAndReurn(int softid)
        {
            try
            {
                // Shows all methods of this software and all shared ones, then returns the
                // refreshed list.
                SetDisplay(softid);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> SetHiddenAndReurn(int softid, string pay_way)
        {
            try
            {
                // Hides one method, then returns the refreshed merged list.
                SetHidden(softid, pay_way);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<bi_payinfotmpParam> SetHiddenAndReurn(int softid)
        {
            try
            {
                // Hides all methods of this software and all shared ones, then returns the
                // refreshed list.
                SetHidden(softid);
                return GetAllPay(new bi_payinfotmpParam { softid = softid});
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
