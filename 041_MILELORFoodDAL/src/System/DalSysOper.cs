/*
 * Reads and writes operator records in the sys_oper table, checks whether a group, branch,
 * operator or role exists, logs operators in, and copies menu and print-style template rows into a
 * group. Most methods build one parameterized SQL text and pass it to DBHelperMySQL. The existence
 * checks switch on StaticModel.ISaliSrv: when it is set they use SqlClient parameters with a
 * DbHelper built for the softid, otherwise they use MySQL parameters with DBHelperMySQL. The list
 * methods instead build a " and ..." condition string, with text values passed through EscapeSql,
 * and hand it to DalCommand.MySqlGetPageData. ChangedPass must run its check query before its
 * update.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.DAL.System
{
    /// <summary>
    /// 操作员数据访问类:
    /// </summary>
    public class DalSysOper : SysOperCommon, IDalSysOper
    {
        #region 构造及析构

        /// <summary>
        ///  构造函数
        /// </summary>
        public DalSysOper() { }

        #endregion

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <param name="oldpass"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        public bool ChangedPass(int softid, string operId, string oldpass, string pass)
        {
            bool flag = false;
            var strSql = new StringBuilder();
            MySqlParameter[] parameters = null;

            // The count query matches softid, operator id and the old password together, so a
            // wrong old password and an unknown operator give the same result.
            strSql.Append(" select count(1) from sys_oper ");
            strSql.Append(" where softid=@softid ");
            strSql.Append(" and oper_id=@oper_id ");
            strSql.Append(" and oper_pw=@oper_pw ");

            parameters = new[]{
                               new MySqlParameter("@softid",MySqlDbType.Int32),
                               new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
                                new MySqlParameter("@oper_pw",MySqlDbType.VarChar,32)
                           };
            parameters[0].Value = softid;
            parameters[1].Value = operId;
            parameters[2].Value = oldpass;
            try
            {
                // If no row matches, the method throws instead of returning false, so a false
                // return only means the update itself touched no row.
                if (!DBHelperMySQL.Exists(strSql.ToString(), parameters))
                {
                    throw new Exception("用户" + operId + "不存在或原密码错误!");
                }
                // A new builder and a new parameter array are made because the names repeat while
                // @oper_pw now carries the new password rather than the old one.
                strSql = new StringBuilder();
                strSql.Append(" update sys_oper ");
                strSql.Append(" set oper_pw=@oper_pw ");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and oper_id=@oper_id ");
                parameters = new[]{
                               new MySqlParameter("@softid",MySqlDbType.Int32),
                               new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
                                new MySqlParameter("@oper_pw",MySqlDbType.VarChar,32)
                           };
                parameters[0].Value = softid;
                parameters[1].Value = operId;
                parameters[2].Value = pass;
                // The update is keyed only on softid and oper_id, because the old password was
                // already checked above.
                int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
                // Returns true when at least one row was changed; if the row vanished between the
                // check and the update, rows is 0 and the result is false.
                flag = rows > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flag;
        }
        /// <summary>
        /// 集团号是否存在
        /// </summary>
        /// <param name="softId">集团号</param>
        /// <returns></returns>
        public bool ExistsSoftid(int softId)
        {
            // StaticModel.ISaliSrv chooses the data source: SqlClient parameters with a per-softid
            // DbHelper when set, otherwise MySQL through DBHelperMySQL.
            if (StaticModel.ISaliSrv)
            {
                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from bi_branch");
                strSql.Append(@" where softid=@softid ");
                var parameters = new[]{
                               new SqlParameter("@softid", SqlDbType.Int),
			};
                parameters[0].Value = softId;

                // The DbHelper is built from softId, so the connection it uses depends on the
                // group being checked.
                return new DbHelper(softId).Exists(strSql.ToString(), parameters);
            }
            else
            {


                // The MySQL branch runs the same count query; true means at least one bi_branch
                // row carries this softid.
                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from bi_branch");
                strSql.Append(@" where softid=@softid ");
                var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),


			};
                parameters[0].Value = softId;

                return DBHelperMySQL.Exists(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// 门店号号是否存在
        /// </summary>
        /// <param name="softId">集团号</param>
        /// <param name="branchNo">门店号</param>
        /// <returns></returns>
        public bool ExistsBranchNo(int softId, string branchNo)
        {
            // Uses the same two-way switch as ExistsSoftid, but also matches branch_no, so a
            // branch number only counts as existing inside the given group.
            if (StaticModel.ISaliSrv)
            {
                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from bi_branch");
                strSql.Append(@" where softid=@softid and  branch_no=@branch_no ");
                var parameters = new[]{
                               new SqlParameter("@softid", SqlDbType.Int),
                               new SqlParameter("@branch_no", SqlDbType.VarChar,4)
			};
                parameters[0].Value = softId;
                parameters[1].Value = branchNo;
 
                return new DbHelper(softId).Exists(strSql.ToString(), parameters);
            }
            else
            {


                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from bi_branch");
                strSql.Append(@" where softid=@softid and  branch_no=@branch_no ");
                var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                               new MySqlParameter("@branch_no", MySqlDbType.VarChar,4)
			};
                parameters[0].Value = softId;
                parameters[1].Value = branchNo;

                return DBHelperMySQL.Exists(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 新增操作员
        /// </summary> 
        public bool Add(sys_operParam model)
        {
            // Inserts one operator row. All twenty columns are listed, and the parameter array
            // follows the same order, so the index assignments below line up with the SQL column
            // list.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_oper(");
            strSql.Append("softid,oper_id,oper_name,role_id,oper_pw,oper_status,branch_no,oper_sex,oper_tel,oper_mobile,oper_addr,work_date,oper_py,oper_sfz,birth_date,birth_date2,is_yyy,oper_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@oper_id,@oper_name,@role_id,@oper_pw,@oper_status,@branch_no,@oper_sex,@oper_tel,@oper_mobile,@oper_addr,@work_date,@oper_py,@oper_sfz,@birth_date,@birth_date2,@is_yyy,@oper_memo,@last_date,@last_change)");

            var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                new MySqlParameter("@oper_name", MySqlDbType.VarChar,100),
                new MySqlParameter("@role_id", MySqlDbType.Int32,4),
                new MySqlParameter("@oper_pw", MySqlDbType.VarChar,32),
                new MySqlParameter("@oper_status", MySqlDbType.VarChar,2),
                new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
                new MySqlParameter("@oper_sex", MySqlDbType.VarChar,1),
                new MySqlParameter("@oper_tel", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_mobile", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_addr", MySqlDbType.VarChar,100),
               
                new MySqlParameter("@work_date", MySqlDbType.DateTime),
                new MySqlParameter("@oper_py", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_sfz", MySqlDbType.VarChar,20),
                new MySqlParameter("@birth_date", MySqlDbType.DateTime),
                new MySqlParameter("@birth_date2", MySqlDbType.VarChar,10),
                new MySqlParameter("@is_yyy", MySqlDbType.VarChar,1),
                new MySqlParameter("@oper_memo", MySqlDbType.VarChar,100),
                new MySqlParameter("@last_date", MySqlDbType.DateTime),
                new MySqlParameter("@last_change", MySqlDbType.Int32,4)};
            // Indexes 0 to 17 copy fields straight from the model; only last_date and last_change,
            // at 18 and 19, are computed here.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.oper_id;           
            parameters[2].Value = model.oper_name;
            parameters[3].Value = model.role_id;
            parameters[4].Value = model.oper_pw;
 
            parameters[5].Value = model.oper_status;
            parameters[6].Value = model.branch_no;
            parameters[7].Value = model.oper_sex;
            parameters[8].Value = model.oper_tel;
            parameters[9].Value = model.oper_mobile;
            parameters[10].Value = model.oper_addr;
          
            parameters[11].Value = model.work_date;
            parameters[12].Value = model.oper_py;
            parameters[13].Value = model.oper_sfz;
            parameters[14].Value = model.birth_date;
            parameters[15].Value = model.birth_date2;
            parameters[16].Value = model.is_yyy;
            parameters[17].Value = model.oper_memo;
            parameters[18].Value = DateTimeEx.GetNowLongDate; //添加时间写入系统当前时间
            // last_change comes from DalCommand.GetLastChg for this softid and the sys_oper table
            // rather than from the model, so any value the caller sets there is ignored.
            parameters[19].Value =DalCommand.GetLastChg(model.softid,"sys_oper");
            // Returns true when the insert wrote a row; any exception from the database call is
            // not caught here.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {               
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新操作员信息
        /// </summary>
        public bool Update(sys_operParam model)
        {
            // Rewrites every editable column of one operator. softid and oper_id appear only in
            // the WHERE clause, and role_id is not in the SET list, so this method never changes
            // an operator's role or key.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sys_oper set ");
            strSql.Append("oper_name=@oper_name,");
           
            strSql.Append("oper_pw=@oper_pw,");
            strSql.Append("oper_status=@oper_status,");
            strSql.Append("branch_no=@branch_no,");
            strSql.Append("oper_sex=@oper_sex,");
            strSql.Append("oper_tel=@oper_tel,");
            strSql.Append("oper_mobile=@oper_mobile,");
            strSql.Append("oper_addr=@oper_addr,");
           
            strSql.Append("work_date=@work_date,");
            strSql.Append("oper_py=@oper_py,");
            strSql.Append("oper_sfz=@oper_sfz,");
            strSql.Append("birth_date=@birth_date,");
            strSql.Append("birth_date2=@birth_date2,");
            strSql.Append("is_yyy=@is_yyy,");
            strSql.Append("oper_memo=@oper_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            strSql.Append(" where softid=@softid and oper_id=@oper_id ");

            // This array is ordered differently from the SQL text, with softid and oper_id before
            // last_change. MySQL parameters bind by name, so only the index assignments below have
            // to match this array.
            var parameters = new[]{
                               
                new MySqlParameter("@oper_name", MySqlDbType.VarChar,100),
                new MySqlParameter("@oper_pw", MySqlDbType.VarChar,32),
                new MySqlParameter("@oper_status", MySqlDbType.VarChar,2),
                new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
                new MySqlParameter("@oper_sex", MySqlDbType.VarChar,1),
                new MySqlParameter("@oper_tel", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_mobile", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_addr", MySqlDbType.VarChar,100),
                
                new MySqlParameter("@work_date", MySqlDbType.DateTime),
                new MySqlParameter("@oper_py", MySqlDbType.VarChar,60),
                new MySqlParameter("@oper_sfz", MySqlDbType.VarChar,20),
                new MySqlParameter("@birth_date", MySqlDbType.DateTime),
                new MySqlParameter("@birth_date2", MySqlDbType.VarChar,10),
                new MySqlParameter("@is_yyy", MySqlDbType.VarChar,1),
                new MySqlParameter("@oper_memo", MySqlDbType.VarChar,100),
                new MySqlParameter("@last_date", MySqlDbType.DateTime),
                new MySqlParameter("@softid", MySqlDbType.Int32,4),
                new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                new MySqlParameter("@last_change", MySqlDbType.Int32,4)};

            parameters[0].Value = model.oper_name;
            parameters[1].Value = model.oper_pw;
            parameters[2].Value = model.oper_status;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.oper_sex;
            parameters[5].Value = model.oper_tel;
            parameters[6].Value = model.oper_mobile;
            parameters[7].Value = model.oper_addr;
           
            parameters[8].Value = model.work_date;
            parameters[9].Value = model.oper_py;
            parameters[10].Value = model.oper_sfz;
            parameters[11].Value = model.birth_date;
            parameters[12].Value = model.birth_date2;
            parameters[13].Value = model.is_yyy;
            parameters[14].Value = model.oper_memo;
            parameters[15].Value = DateTimeEx.GetNowLongDate;//更新时间写入系统当前时间
            
            // Index 16 is softid and 17 is oper_id, the two WHERE keys; together they pick out a
            // single operator inside one group.
            parameters[16].Value = model.softid;
            parameters[17].Value = model.oper_id;
            // last_change comes from GetLastChg for the sys_oper table of this softid.
            parameters[18].Value = DalCommand.GetLastChg(model.softid, "sys_oper");
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            // Returns false when no operator has this softid and oper_id, because zero rows are
            // affected.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除操作员
        /// </summary>
        public bool Delete(int softId, string oper_id)
        {
            // Deletes by group and operator id; no other table is touched, so any check for
            // related rows has to happen before the call.
            var strSql = new StringBuilder();
            strSql.Append("delete from sys_oper ");
            strSql.Append(" where softid=@softid and oper_id=@oper_id ");

            var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@oper_id", MySqlDbType.VarChar,6)
			};
            parameters[0].Value = softId;
            parameters[1].Value = oper_id;
            // Returns true only if a row was removed; deleting an id that does not exist returns
            // false and does not throw.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 操作员是否存在
        /// </summary>
        public bool ExistsOper(int softId, string oper_id)
        {
            // Same ISaliSrv switch as the other existence checks; oper_id is declared with length
            // 6 here, while ChangedPass uses 4.
            if (StaticModel.ISaliSrv)
            {
                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from sys_oper");
                strSql.Append(@" where softid=@softid and  oper_id=@oper_id ");
                var parameters = new[]{
                               new SqlParameter("@softid", SqlDbType.Int),
                               new SqlParameter("@oper_id", SqlDbType.VarChar,6)
			};
                parameters[0].Value = softId;
                parameters[1].Value = oper_id;
                return new DbHelper(softId).Exists(strSql.ToString(), parameters);
            }
            else
            {


                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from sys_oper");
                strSql.Append(@" where softid=@softid and  oper_id=@oper_id ");
                var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                               new MySqlParameter("@oper_id", MySqlDbType.VarChar,6)
			};
                parameters[0].Value = softId;
                parameters[1].Value = oper_id;
                return DBHelperMySQL.Exists(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 角色是否被使用
        /// </summary>
        public bool ExistsRole(int softid, int roleId)
        {
            // Reads MySQL only, with no ISaliSrv branch. It returns true when any operator of the
            // group still has this role_id.
            var strSql = new StringBuilder();
            strSql.Append(@"select count(1) from sys_oper");
            strSql.Append(@" where softid=@softid and  role_id=@role_id ");
            var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                               new MySqlParameter("@role_id", MySqlDbType.Int32)
			};
            parameters[0].Value = softid;
            parameters[1].Value = roleId;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 系统操作员登陆
        /// </summary>
        public DataTable Login(int softid, string branchNo, string userId, string userPwd)
        {
            // Joins sys_oper to sys_role on softid and role_id, so the returned row carries the
            // role name and pos_grant fields next to the operator. An operator whose role_id has
            // no sys_role row can't log in.
            var strSql = new StringBuilder();
            strSql.Append(@"  select  a.softid,a.oper_id,a.oper_name,a.role_id,a.branch_no,a.oper_pw,b.role_name,b.pos_grant,b.pos_grant_val from  sys_oper a, sys_role b  ");
            strSql.Append(@" where a.softid=b.softid and  a.softid=@softid  ");
            strSql.Append("  and a.role_id=b.role_id ");
            strSql.Append(" and a.oper_id=@oper_id  ");
            strSql.Append(" and oper_pw=@oper_pw ");
            // Only operators whose oper_status is '01' are returned; any other status makes the
            // login query match nothing.
            strSql.Append(" and oper_status='01' ");
            // An operator matches if their branch_no equals the requested branch or is '*'. For
            // example, branchNo "0002" matches operators stored with "0002" and operators stored
            // with "*".
            strSql.Append(" and a.branch_no in(@branch_no,'*') ");
            // softid is declared as VarChar here even though the method receives an int; the int
            // is assigned as the value.
            var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.VarChar,30),
                               new MySqlParameter("@oper_id", MySqlDbType.VarChar,30),
                               new MySqlParameter("@oper_pw", MySqlDbType.VarChar,100),
                               new MySqlParameter("@branch_no",MySqlDbType.VarChar,6)
                               
			};
            parameters[0].Value = softid;
            parameters[1].Value = userId;
            parameters[2].Value = userPwd;
            parameters[3].Value = branchNo;
            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 从模板复制菜单
        /// </summary>
        /// <param name="softid">集团号</param>
        /// <param name="branch_no">门店号</param>
        /// <param name="jh_no">计划序号</param>
        /// <param name="FInd">是否有权限控制</param>
        /// <returns></returns>
        public bool InsertMenu(int softid, string branch_no, string jh_no, bool FInd = false)
        {
            // Copies template menu rows (softid 0, branch '0000', jh_no '00') into the target
            // group, branch and plan. The SELECT swaps in the target key columns and keeps every
            // other column as it is.
            var strSql = new StringBuilder();
            strSql.Append(@"insert into sys_menu_code(softid, branch_no, jh_no, code_no, code_type, code_key,menu_type, code_name, code_value, code_model, code_hotkey, more_flag,code_grant, last_date, last_change) ");
            strSql.Append(@"select  @softid as softid,@branch_no as branch_no, @jh_no as jh_no, code_no, code_type, code_key,menu_type, code_name, code_value, code_model, code_hotkey, more_flag,code_grant, last_date, last_change ");
            // When FInd is true, only template rows with code_type '50' are copied; otherwise
            // every template row is copied.
            if (FInd)
            {
                strSql.Append(" from sys_menu_code  where softid=0 and branch_no='0000' and jh_no='00' and code_type='50' ");//--仅提供权限控制
            }
            else
            {
                strSql.Append(" from sys_menu_code  where softid=0 and branch_no='0000' and jh_no='00' ");
            }
            // Skips code_key values the target already has, so calling this again only adds keys
            // that are still missing.
            strSql.Append(" and code_key not in ( select code_key from  sys_menu_code where softid=@softid and branch_no=@branch_no and jh_no=@jh_no)");
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid",  MySqlDbType.Int32,4),
                new MySqlParameter("@branch_no",  MySqlDbType.VarChar,4),
                new MySqlParameter("@jh_no",  MySqlDbType.VarChar,2),
			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;
            // Returns false when nothing was inserted, which also happens when the target already
            // holds every template key.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 从模板复制打印样式
        /// </summary>
        /// <param name="softid">集团号</param>
        /// <param name="branch_jg">加工中心</param> 
        /// <returns></returns>
        public bool InsertStyle(int softid, string branch_jg)
        {
            // Copies the print-style template rows stored under softid 0 into the given group,
            // with the same skip-if-present rule applied to print_no.
            var strSql = new StringBuilder();
            strSql.Append(@"insert into bi_printinfo(softid, print_no, print_name, print_text, print_status, print_type,print_len, print_memo, last_date, last_change, print_style,cookroom_rule) ");
            strSql.Append(@"select  @softid as softid, print_no, print_name, print_text, print_status, print_type,print_len, print_memo, last_date, last_change, print_style,cookroom_rule ");
            strSql.Append(" from bi_printinfo  where softid=0 ");
            // Running the copy a second time inserts nothing and returns false, because every
            // print_no from softid 0 already exists in the target group.
            strSql.Append(" and print_no not in ( select print_no from  bi_printinfo where softid=@softid)");
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid",  MySqlDbType.Int32,4)               
			};
            parameters[0].Value = softid;
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取操作员信息列表（加上权限判断）
        /// </summary>
        /// <param name="param">集团、加工中心、门店、审核标识、当前页数、每页显示记录数</param> 
        public PageQueryResult GetOperLst(CriteriaParam param)
        {
            // Each fragment starts with " and ", so the filters can be appended in any mix; the
            // text becomes sWhere for the pager.
            var strWhere = new StringBuilder();
            // softid is an int, so it is formatted straight into the text without escaping.
            strWhere.AppendFormat(" and softid={0}", param.softid);//用来区分集团账套

            if (!string.IsNullOrWhiteSpace(param.sKey))
            {
                // The key is escaped and then searched in both the id and the name. For example,
                // sKey "01" adds (oper_id like'%01%' or oper_name like'%01%').
                strWhere.AppendFormat(" and (oper_id like'%{0}%' or oper_name like'%{0}%')", EscapeSql(param.sKey));
            }

            //角色
            if (param.roleId >= 0)
            {
                // Any negative roleId turns the role filter off; 0 and above filter on that exact
                // role.
                strWhere.AppendFormat(" and role_id={0}", param.roleId);
            }
            //看指定的员工
            if (!string.IsNullOrWhiteSpace(param.operId))
            {
                // operId narrows the list to one exact operator id, in addition to any sKey match
                // above.
                strWhere.AppendFormat(" and oper_id='{0}'", EscapeSql(param.operId));
            }

            //是否是销售员
            if (param.saleMan)
            {
                // saleMan only adds the is_yyy='1' filter; when it is false, operators of every
                // is_yyy value are listed.
                strWhere.AppendFormat(" and is_yyy='1'");
            }

            var pageQueryResult = new PageQueryResult();
            try
            {
                // The pager receives the page index and size as given, a fixed column list, the
                // table, and oper_id for both ordering and sOverKey.
                var pageQueryParam = new PageQueryParam();
                pageQueryParam.iPageIndex = param.iPageIndex;
                pageQueryParam.iPageSize = param.iPageSize;
                pageQueryParam.sFiled = "oper_id,oper_name,role_id,oper_pw,oper_status,branch_no,oper_sex,oper_tel,oper_mobile,oper_addr,work_date,oper_py,oper_sfz,birth_date,birth_date2,is_yyy,oper_memo ";//需要显示的字段
                pageQueryParam.sOrderBy = "oper_id";
                pageQueryParam.sTableName = "sys_oper"; //查询表名
                pageQueryParam.sOverKey = "oper_id";
                pageQueryParam.softid = param.softid;
                pageQueryParam.sWhere = Utils.ToStringEx(strWhere); //查询条件

                pageQueryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);
                // bResult is set true only after MySqlGetPageData returns; an exception skips this
                // line and is rethrown to the caller.
                pageQueryResult.bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return pageQueryResult;
        }
        
        /// <summary>
        /// Wraps the paged query and turns its dts table into models with ToModel. iPageSize starts
        /// at 1 and is replaced by the pager's iPageSize when a result comes back.
        /// </summary>
        public List<sys_operParam> GetOperLst(CriteriaParam param, out int iPageSize)
        {
            iPageSize = 1;
            try
            {
                var result = GetOperLst(param);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取操作员信息列表（加上权限判断）
        /// </summary>
        /// <param name="condition">参数</param> 
        public List<sys_operParam> GetPageLst(sys_operParam condition, out int iPageSize)
        {
            //优化sql语句
            try
            {
                var strSql = @"set GLOBAL innodb_flush_log_at_trx_commit=0 ";//1:写入和刷新日志在每次事务提交后都发生。0:写入和刷新日志每秒发生一次。
                // This runs a global MySQL setting on DBHelperMySQL.connectionString before the
                // query. The empty catch ignores any failure here, so the page query below still
                // runs.
                DBHelperMySQL.ExecuteNonQuery(DBHelperMySQL.connectionString, CommandType.Text, strSql);
            }
            catch (Exception ex)
            { 
            }
            // iPageSize stays 0 if the pager returns null, and then the method returns null as
            // well.
            iPageSize = 0;
            try
            {
                var pageQueryParam = new PageQueryParam();
                pageQueryParam.iPageIndex = condition.iPageIndex;
                pageQueryParam.iPageSize = condition.iPageSize;
                var strWhere = new StringBuilder();                
                // The column list spans operator, role and branch tables, so each row also carries
                // branch name, address, phone and menu fields.
                pageQueryParam.sFiled = "  a.softid,a.oper_id,a.oper_name,a.role_id,a.branch_no,a.oper_pw,b.role_name,b.pos_grant,b.pos_grant_val,c.branch_name,c.branch_addr,c.branch_tel,c.menu_no,c.menu_type";
                pageQueryParam.sTableName = "sys_oper a, sys_role b,bi_branch c"; //查询表名               
                // The join conditions go into sWhere instead of the table list, so an operator
                // needs a matching role and a matching branch row in the same softid to be
                // returned.
                strWhere.AppendFormat("  and a.role_id=b.role_id ");
                strWhere.AppendFormat("  and a.softid=b.softid ");
                strWhere.AppendFormat("  and a.softid=c.softid ");
                strWhere.AppendFormat("  and a.branch_no=c.branch_no ");
                strWhere.AppendFormat(" and a.softid={0}", condition.softid);              
                // The oper_id filter is always added; when oper_id is null or empty, EscapeSql
                // returns it unchanged and the clause becomes a.oper_id=''.
                strWhere.AppendFormat(" and a.oper_id='{0}'", EscapeSql(condition.oper_id));              
                // The password filter is added only when oper_pw is not blank, so leaving it empty
                // looks up the operator by id alone.
                if (!string.IsNullOrWhiteSpace(condition.oper_pw))
                {
                    strWhere.AppendFormat(" and oper_pw='{0}'", EscapeSql(condition.oper_pw));
                }
                // As in Login, only operators whose status is '01' are returned.
                strWhere.AppendFormat(" and oper_status='01' ");
                pageQueryParam.sOverKey = "a.oper_id";
                pageQueryParam.softid = condition.softid;
                pageQueryParam.sWhere = Utils.ToStringEx(strWhere); //查询条件                
                var pageQueryResult = DalCommand.MySqlGetPageData(pageQueryParam, false);
                if (pageQueryResult != null)
                {
                    iPageSize = pageQueryResult.iPageSize;
                    return ToModel(pageQueryResult.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取销售员列表
        /// </summary>
        /// <param name="condition">参数</param> 
        public List<sys_operParam> GetSaleMan(sys_operParam condition, out int iPageSize)
        {
            var pageQueryParam = new PageQueryParam();
            new PageQueryResult<sys_operParam>();
            // iPageSize is -1 until a pager result arrives; the pager also receives -1 as its page
            // size.
            iPageSize = -1;
            try
            {
                pageQueryParam.iPageIndex = condition.iPageIndex;
                pageQueryParam.iPageSize = -1;
                var strWhere = new StringBuilder();
                pageQueryParam.sFiled = "  softid,oper_id,oper_name,is_yyy ";
                pageQueryParam.sTableName = "sys_oper "; //查询表名                                              
                strWhere.AppendFormat("  and softid={0}", condition.softid);
                // branch_no is always filtered, so only operators of that one branch are returned;
                // an empty branch_no gives branch_no=''.
                strWhere.AppendFormat(" and branch_no='{0}'", EscapeSql(condition.branch_no));
                if (!string.IsNullOrWhiteSpace(condition.oper_id))
                {
                    // Here condition.oper_id is used as search text over both id and name, not as
                    // an exact match.
                    strWhere.AppendFormat(" and (oper_id like '%{0}%' or oper_name like '%{0}%') ", EscapeSql(condition.oper_id));
                }
                strWhere.AppendFormat(" and oper_status='01' ");
                pageQueryParam.sOverKey = "oper_id";
                pageQueryParam.softid = condition.softid;
                pageQueryParam.sWhere = Utils.ToStringEx(strWhere); //查询条件                
                var result1 = DalCommand.MySqlGetPageData(pageQueryParam, false);
                if (result1 != null)
                {
                    iPageSize = result1.iPageSize; 
                }
                // Rows go through SaleManToModel, which gets only softid, oper_id, oper_name and
                // is_yyy from this query.
                return SaleManToModel(result1.dts);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  使用新增加门店时使用
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool CheckBranchNo(int softId, string branchNo, string userId)
        {
            // True when the given operator id is stored under this group and this exact branch; a
            // '*' branch value only matches when branchNo is '*'.
            if (StaticModel.ISaliSrv)
            {
                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from sys_oper");
                strSql.Append(@" where softid=@softid and  branch_no=@branch_no and oper_id=@oper_id");
                var parameters = new[]{
                               new SqlParameter("@softid", SqlDbType.Int),
                               new SqlParameter("@branch_no", SqlDbType.VarChar,4),
                               new SqlParameter("@oper_id", SqlDbType.VarChar,4)
			};
                parameters[0].Value = softId;
                parameters[1].Value = branchNo;
                parameters[2].Value = userId;
                return new DbHelper(softId).Exists(strSql.ToString(), parameters);
            }
            else
            {


                var strSql = new StringBuilder();
                strSql.Append(@"select count(1) from sys_oper");
                strSql.Append(@" where softid=@softid and  branch_no=@branch_no  and oper_id=@oper_id");
                var parameters = new[]{
                               new MySqlParameter("@softid", MySqlDbType.Int32),
                               new MySqlParameter("@branch_no", MySqlDbType.VarChar,4),
                               new MySqlParameter("@oper_id", MySqlDbType.VarChar,4)
			};
                parameters[0].Value = softId;
                parameters[1].Value = branchNo;
                parameters[2].Value = userId;
                return DBHelperMySQL.Exists(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// 从数据库中取用户列表
        /// </summary>
        /// <param name="softid">集团号</param>
        /// <returns></returns>
        public List<sys_operParam> GetRedisData(int softid)
        {
            // The list starts empty, so a group with no operators, or a failed query, returns an
            // empty list and never null.
            List<sys_operParam> lst = new List<sys_operParam>();
            try
            {
                //从数据库中取数据
                string sql = string.Format("select * from sys_oper where softid={0}", softid);
                // softid is an int formatted into the SQL, and every column is read so that
                // ToModel sees the full row.
                DataTable dt = DBHelperMySQL.QueryTable(sql);
                // The null-conditional checks cover both a null table and a null Rows collection
                // before any conversion.
                if (dt?.Rows?.Count > 0)
                {
                    lst = ToModel(dt);
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log and not rethrown, so callers can't tell a failed
                // read from a group with no operators.
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 转义拼入查询条件的字符串
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null and empty input come back unchanged, which lets callers format them straight
            // into a clause.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // MySqlHelper.EscapeString puts a backslash before quote and backslash characters; for
            // example, a'b becomes a\'b inside the quoted literal.
            return MySqlHelper.EscapeString(value);
        }
    }
}
