/*
 * Reads and writes operator records in sys_oper, keyed by softid and oper_id, and copies template
 * menu and print rows from softid 0 / branch '0000' into a tenant. Each method builds its SQL in a
 * StringBuilder, binds SqlParameter values or formats a WHERE fragment, then runs it through a
 * DbHelper created from the call's softid, so no connection or state is kept between calls. The
 * list methods put clauses that each start with " and " into sWhere, set the field list, table and
 * sort key on a PageQueryParam, and hand it to SrvCommand.GetPageData or DalCommand.GetPageData.
 * Their rows go to ToModel or SaleManToModel, and any text value quoted inside those fragments
 * first goes through EscapeSqlValue.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.Utility;
using System.Collections.Generic;


namespace MILELOR.Food.DAL.ZalmeRia.System
{

	/// <summary>
	/// 数据访问类:sys_oper
	/// </summary>
    public class DalSysOper : SysOperCommon, IDalSysOper
	{
		#region  BasicMethod

		/// <summary>
		/// Sets oper_pw to pass on the one row matching softid and operId, and returns whatever
		/// dbHelper.ExecuteSql reports; any exception reaches the caller through the catch block.
		/// </summary>
		public bool ChangedPass(Int32 softid,string operId,string oldpass,string pass)
		{
			bool result = false;
			StringBuilder strSql=new StringBuilder();
			SqlParameter[] parameters = null;
			try
			{
				DbHelper dbHelper = new DbHelper(softid);

				strSql = new StringBuilder();
				strSql.Append(" update sys_oper ");
				strSql.Append(" set oper_pw=@oper_pw ");
				strSql.Append(" where softid=@softid ");
				strSql.Append(" and oper_id=@oper_id ");


				// Values are bound by parameter name, so the order here may differ from the SQL
				// text; only the index-to-value assignments below must match this array.
				parameters = new SqlParameter[] {					
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_pw", SqlDbType.VarChar,32)};
				parameters[0].Value = softid;
				parameters[1].Value = operId;
				parameters[2].Value = pass;
				result = dbHelper.ExecuteSql(Utils.ToStringEx(strSql), parameters);

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		
		}

        /// <summary>
        /// Looks in bi_branch, not sys_oper, so a softid counts as present once it has at least one
        /// branch row; the count(1) query is passed to dbHelper.Exists for the boolean.
        /// </summary>
        public bool ExistsSoftid(Int32 softId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_branch");
            strSql.Append(" where softid=@softid ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = softId;

            DbHelper dbHelper = new DbHelper(softId);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

		/// <summary>
		/// Same bi_branch check as ExistsSoftid, narrowed to one branch_no within the tenant.
		/// </summary>
		public bool ExistsBranchNo(Int32 softId,string branchNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from bi_branch");
			strSql.Append(" where softid=@softid and  branch_no=@branch_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,4)};
			parameters[0].Value = softId;
			parameters[1].Value = branchNo;

            DbHelper dbHelper = new DbHelper(softId);
            return dbHelper.Exists(strSql.ToString(), parameters);
		}

        /// <summary>
        /// Checks whether the pair softid and oper_id already has a row in sys_oper, through the
        /// same count(1) and dbHelper.Exists pattern.
        /// </summary>
        public bool ExistsOper(Int32 softId,string oper_id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sys_oper");
			strSql.Append(" where softid=@softid and  oper_id=@oper_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6)};
			parameters[0].Value = softId;
			parameters[1].Value = oper_id;

            DbHelper dbHelper = new DbHelper(softId);
            return dbHelper.Exists(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(sys_operParam model)
		{
			// Inserts one operator row with all twenty columns; the caller supplies every column
			// except last_date and last_change, which are filled in here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sys_oper(");
			strSql.Append("softid,oper_id,oper_name,role_id,oper_pw,oper_status,branch_no,oper_sex,oper_tel,oper_mobile,oper_addr,work_date,oper_py,oper_sfz,birth_date,birth_date2,is_yyy,oper_memo,last_date,last_change)");
			strSql.Append(" values (");
			strSql.Append("@softid,@oper_id,@oper_name,@role_id,@oper_pw,@oper_status,@branch_no,@oper_sex,@oper_tel,@oper_mobile,@oper_addr,@work_date,@oper_py,@oper_sfz,@birth_date,@birth_date2,@is_yyy,@oper_memo,@last_date,@last_change)");
			// Twenty parameters in the same order as the column list; the assignments below use
			// indexes 0 to 19, so a column added here needs a matching index below.
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_name", SqlDbType.VarChar,100),
					new SqlParameter("@role_id", SqlDbType.Int,4),
					new SqlParameter("@oper_pw", SqlDbType.VarChar,32),
					new SqlParameter("@oper_status", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_sex", SqlDbType.VarChar,1),
					new SqlParameter("@oper_tel", SqlDbType.VarChar,60),
					new SqlParameter("@oper_mobile", SqlDbType.VarChar,60),
					new SqlParameter("@oper_addr", SqlDbType.VarChar,100),
					new SqlParameter("@work_date", SqlDbType.DateTime,8),
					new SqlParameter("@oper_py", SqlDbType.VarChar,60),
					new SqlParameter("@oper_sfz", SqlDbType.VarChar,20),
					new SqlParameter("@birth_date", SqlDbType.DateTime,8),
					new SqlParameter("@birth_date2", SqlDbType.VarChar,10),
					new SqlParameter("@is_yyy", SqlDbType.VarChar,1),
					new SqlParameter("@oper_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime,8),
					new SqlParameter("@last_change", SqlDbType.Int,4)};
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
            // last_date ignores the model and takes the current time from
            // DateTimeEx.GetNowLongDate.
            parameters[18].Value = DateTimeEx.GetNowLongDate;
            // last_change is asked of SrvCommand.GetLastChg for this tenant and the sys_oper table
            // instead of being read from the model.
            parameters[19].Value = SrvCommand.GetLastChg(model.softid,"sys_oper");

			DbHelper dbHelper = new DbHelper(model.softid);
			// Any positive row count means success; a count of zero returns false without an
			// exception.
			if (dbHelper.ExecuteSqlCount( Utils.ToStringEx(strSql), parameters) > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(sys_operParam model)
		{
			// Rewrites every non-key column except role_id, which is absent from the SET list, so
			// this method leaves an operator's role unchanged.
			StringBuilder strSql=new StringBuilder();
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
			// Here the two key parameters sit at indexes 16 and 17 and last_change comes after
			// them at 18, so the assignments below follow this array's order, not the SQL's.
			SqlParameter[] parameters = {
					new SqlParameter("@oper_name", SqlDbType.VarChar,100),
					new SqlParameter("@oper_pw", SqlDbType.VarChar,32),
					new SqlParameter("@oper_status", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_sex", SqlDbType.VarChar,1),
					new SqlParameter("@oper_tel", SqlDbType.VarChar,60),
					new SqlParameter("@oper_mobile", SqlDbType.VarChar,60),
					new SqlParameter("@oper_addr", SqlDbType.VarChar,100),
					new SqlParameter("@work_date", SqlDbType.DateTime,8),
					new SqlParameter("@oper_py", SqlDbType.VarChar,60),
					new SqlParameter("@oper_sfz", SqlDbType.VarChar,20),
					new SqlParameter("@birth_date", SqlDbType.DateTime,8),
					new SqlParameter("@birth_date2", SqlDbType.VarChar,10),
					new SqlParameter("@is_yyy", SqlDbType.VarChar,1),
					new SqlParameter("@oper_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime,8),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@last_change", SqlDbType.Int,4)};
			// The model's password value is written as given, so a caller that leaves oper_pw
			// blank stores a blank password.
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
            parameters[15].Value = DateTimeEx.GetNowLongDate;
			parameters[16].Value = model.softid;
			parameters[17].Value = model.oper_id;
			// last_change comes from SrvCommand.GetLastChg for the sys_oper table.
			parameters[18].Value = SrvCommand.GetLastChg(model.softid, "sys_oper");
            DbHelper dbHelper = new DbHelper(model.softid);
			// When no row matches softid and oper_id, the count is zero and the method returns
			// false.
			if (dbHelper.ExecuteSqlCount( Utils.ToStringEx(strSql), parameters) > 0)
			{
				return true;
			}
			return false;
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Int32 softId,string  oper_id)
		{
			
			// Removes the row for softid and oper_id, and returns true only when at least one row
			// was deleted.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from sys_oper " );
			strSql.Append(" where softid=@softid and oper_id=@oper_id " );
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6)			};
			parameters[0].Value = softId;
			parameters[1].Value = oper_id;

            DbHelper dbHelper = new DbHelper(softId);
			if (dbHelper.ExecuteSqlCount( Utils.ToStringEx(strSql), parameters) > 0)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Checks sys_oper, not sys_role: true when at least one operator in the tenant is assigned
        /// roleId.
        /// </summary>
        public bool ExistsRole(Int32 softid,Int32 roleId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_oper");
            strSql.Append(" where softid=@softid and  role_id=@role_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@role_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = roleId;

            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        public DataTable Login(Int32 softid, string branchNo, string userId, string userPwd)
        {
            // Joins sys_oper to sys_role on softid and role_id, so an operator whose role_id has
            // no sys_role row cannot log in.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("  select  a.softid,a.oper_id,a.oper_name,a.role_id,a.branch_no,a.oper_pw,b.role_name,b.pos_grant,b.pos_grant_val from  sys_oper a, sys_role b  ");
            strSql.Append(" where a.softid=b.softid and  a.softid=@softid  ");
            strSql.Append("  and a.role_id=b.role_id ");
            strSql.Append(" and a.oper_id=@oper_id  ");
            // The password is compared as given, so callers must pass it in the same form that Add
            // or ChangedPass stored.
            strSql.Append(" and oper_pw=@oper_pw ");
            // Only rows whose oper_status is exactly '01' pass; any other status value excludes
            // the operator.
            strSql.Append(" and oper_status='01' ");
            // A stored branch_no of '*' matches any requested branch: an operator saved with '*'
            // is returned for '0001' and '0002', while one saved with '0001' is returned only for
            // '0001'.
            strSql.Append(" and a.branch_no in(@branch_no,'*') ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.VarChar,30),
					new SqlParameter("@oper_id", SqlDbType.VarChar,30),
					new SqlParameter("@oper_pw", SqlDbType.VarChar,100),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)
            };
            parameters[0].Value = softid;
            parameters[1].Value = userId; 
            parameters[2].Value = userPwd;
            parameters[3].Value = branchNo;

            DbHelper dbHelper = new DbHelper(softid);
            // A failed match is not an error; the caller gets a table with no rows.
            return dbHelper.QueryTable(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加操作员菜单
        /// </summary>
        public bool InsertMenu(Int32 softid, string branch_no, string jh_no, bool FInd=false)
        {
            // Copies menu rows from the template set (softid 0, branch '0000', jh_no '00') into
            // the target softid, branch and jh_no, keeping every other column as the template has
            // it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_menu_code(softid, branch_no, jh_no, code_no, code_type, code_key,menu_type, code_name, code_value, code_model, code_hotkey, more_flag,code_grant, last_date, last_change) ");
            strSql.Append("select  @softid as softid,@branch_no as branch_no, @jh_no as jh_no, code_no, code_type, code_key,menu_type, code_name, code_value, code_model, code_hotkey, more_flag,code_grant, last_date, last_change ");
            // With FInd set, only template rows whose code_type is '50' are copied; otherwise the
            // whole template menu is copied.
            if (FInd)
            {
                strSql.Append(" from sys_menu_code  where softid=0 and branch_no='0000' and jh_no='00' and code_type='50' ");
            }
            else
            {
                strSql.Append(" from sys_menu_code  where softid=0 and branch_no='0000' and jh_no='00' ");
            }
            // Template rows whose code_key the target already has are skipped. For example, with
            // template keys A, B, C and a target that has B, the insert adds A and C and returns
            // true; a second run inserts nothing and returns false.
            strSql.Append(" and code_key not in ( select code_key from  sys_menu_code where softid=@softid and branch_no=@branch_no and jh_no=@jh_no)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)
            };
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;

            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.ExecuteSqlCount(Utils.ToStringEx(strSql), parameters) > 0;
            
        }

        /// <summary>
        /// 增加打印
        /// </summary>
        public bool InsertStyle(Int32 softid,string branch_jg)
        {
            // Works in two steps: first read the template print rows the target branch lacks, then
            // insert them one by one through a transaction list.
            DbHelper client = new DbHelper(softid); 
            StringBuilder strSql = new StringBuilder();
            // The template set is softid 0 with branch_jg '0000'; @softid is selected only as a
            // column, and the loop below builds each insert from the individual fields.
            strSql.Append("select  @softid as softid, print_no, print_name, print_text, print_status, print_type,print_len, print_memo, last_date, last_change, print_style,cookroom_rule,printbealoneoper,itemgroup,itemnamenolinefeed,printdetail,printkcordertablet_no,printkcorderrealdrname ");
            strSql.Append(" from bi_printinfo_mysql  where softid=0 and branch_jg='0000'");
            // A print_no that the target branch already has is skipped, so running this again only
            // adds print styles that are still missing.
            strSql.Append(" and print_no not in ( select print_no from  bi_printinfo_mysql where softid=@softid and branch_jg=@branch_jg)");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6)
            };
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            DataTable dt = client.QueryTable(Utils.ToStringEx(strSql), parameters);

            // One insert statement is shared by every row; only the parameter values change from
            // row to row.
            StringBuilder addSql = new StringBuilder();
            addSql.Append("insert into bi_printinfo_mysql(softid,branch_jg, print_no, print_name, print_text, print_status, print_type,print_len, print_memo, last_date, last_change, print_style,cookroom_rule,printbealoneoper,itemgroup,itemnamenolinefeed,printdetail,printkcordertablet_no,printkcorderrealdrname) ");
            addSql.Append("values(@softid,@branch_jg, @print_no, @print_name, @print_text, @print_status, @print_type,@print_len, @print_memo, @last_date, @last_change, @print_style,@cookroom_rule,@printbealoneoper,@itemgroup,@itemnamenolinefeed,@printdetail,@printkcordertablet_no,@printkcorderrealdrname) ");
            var para = new List<CommandInfo>();
            // The null-conditional chain skips the loop when the query returns a null table or
            // null Rows.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                { 
                    // Each row gets new SqlParameter objects, because a SqlParameter can belong to
                    // only one parameter collection at a time.
                    SqlParameter[] o = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@print_no", SqlDbType.VarChar,3),
					new SqlParameter("@print_name", SqlDbType.VarChar,100),
					new SqlParameter("@print_text", SqlDbType.VarChar,-1),
					new SqlParameter("@print_status", SqlDbType.VarChar,2),
					new SqlParameter("@print_type", SqlDbType.VarChar,10),
					new SqlParameter("@print_len", SqlDbType.Int),
					new SqlParameter("@print_memo", SqlDbType.VarChar,200),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@print_style", SqlDbType.VarChar,2),
					new SqlParameter("@cookroom_rule", SqlDbType.VarChar,2),
					new SqlParameter("@printbealoneoper", SqlDbType.VarChar,1),
					new SqlParameter("@itemgroup", SqlDbType.VarChar,1),
					new SqlParameter("@itemnamenolinefeed", SqlDbType.VarChar,1),
					new SqlParameter("@printdetail", SqlDbType.VarChar,1),
					new SqlParameter("@printkcordertablet_no", SqlDbType.VarChar,1),
					new SqlParameter("@printkcorderrealdrname", SqlDbType.VarChar,1)
            };
                    o[0].Value = softid;
                    o[1].Value = branch_jg;
                    o[2].Value = Utils.ToStringEx(dr["print_no"]);
                    o[3].Value = Utils.ToStringEx(dr["print_name"]);
                    o[4].Value = Utils.ToStringEx(dr["print_text"]);
                    o[5].Value = Utils.ToStringEx(dr["print_status"]);
                    o[6].Value = Utils.ToStringEx(dr["print_type"]);
                    // print_len goes through Utils.ToIntEx because its parameter is Int; the other
                    // template columns are converted with Utils.ToStringEx.
                    o[7].Value = Utils.ToIntEx(dr["print_len"]);
                    o[8].Value = Utils.ToStringEx(dr["print_memo"]);
                    // Copied rows get the current time as last_date and a fixed last_change of 1,
                    // not the template's own values.
                    o[9].Value = DateTime.Now;
                    o[10].Value =1;
                    o[11].Value =Utils.ToStringEx(dr["print_style"]);
                    o[12].Value = Utils.ToStringEx(dr["cookroom_rule"]);
                    o[13].Value = Utils.ToStringEx(dr["printbealoneoper"]);
                    o[14].Value = Utils.ToStringEx(dr["itemgroup"]);
                    o[15].Value =Utils.ToStringEx(dr["itemnamenolinefeed"]);
                    o[16].Value = Utils.ToStringEx(dr["printdetail"]);
                    o[17].Value = Utils.ToStringEx(dr["printkcordertablet_no"]);
                    o[18].Value = Utils.ToStringEx(dr["printkcorderrealdrname"]);
                    para.Add(new CommandInfo(Utils.ToStringEx(addSql), o));
                }
            }
            if (para.Count<0)
            {
                return true;
            }
            // All queued inserts go to ExecuteSqlTran in one call, and a positive result counts as
            // success.
            return client.ExecuteSqlTran(para) > 0;
        }

        #endregion  BasicMethod


        public MILELOR.Food.Model.PageQueryResult GetOperLst(MILELOR.Food.Model.CriteriaParam param)
        {

            // Each clause starts with " and ", so any mix of the optional filters below joins up
            // the same way.
            StringBuilder criteria = new StringBuilder();
            criteria.AppendFormat(" and softid={0}", param.softid);
            if (!string.IsNullOrWhiteSpace(param.sKey))
            {
                // The key is wrapped in % on both sides, so it matches anywhere in oper_id or
                // oper_name: for example, "01" matches id "0012" and any name containing "01".
                criteria.AppendFormat(" and (oper_id like'%{0}%' or oper_name like'%{0}%')", EscapeSqlValue(param.sKey));
            } 
            // A negative roleId applies no role filter; for example, -1 lists all roles and 0
            // lists only role_id 0.
            if (param.roleId >= 0)
            {
                criteria.AppendFormat(" and role_id={0}", param.roleId);
            } 
            //精确查找
            if (!string.IsNullOrWhiteSpace(param.operId))
            {
                // operId is an exact match and can be combined with sKey; both filters must then
                // hold.
                criteria.AppendFormat(" and oper_id='{0}'", EscapeSqlValue(param.operId));
            }
          
            if (param.saleMan)
            {
                // The saleMan flag limits the list to rows whose is_yyy is '1'.
                criteria.AppendFormat(" and is_yyy='1'");
            }
            PageQueryResult result = new PageQueryResult();
            try
            {
                PageQueryParam pageParam = new PageQueryParam();
                pageParam.iPageIndex = param.iPageIndex;
                pageParam.iPageSize = param.iPageSize;
                // The column list leaves out softid, since softid is passed separately to the
                // paging helper.
                pageParam.sFiled = "oper_id,oper_name,role_id,oper_pw,oper_status,branch_no,oper_sex,oper_tel,oper_mobile,oper_addr,work_date,oper_py,oper_sfz,birth_date,birth_date2,is_yyy,oper_memo ";
                // Rows are sorted and keyed for paging by oper_id.
                pageParam.sOrderBy = "oper_id";
                pageParam.sTableName = "sys_oper";
                pageParam.sOverKey = "oper_id";
                pageParam.softid = param.softid;
                pageParam.sWhere = Utils.ToStringEx(criteria);
                result = SrvCommand.GetPageData(pageParam);
                // bResult is set only when GetPageData returns without throwing; an exception is
                // rethrown and no result is returned.
                result.bResult = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        public List<sys_operParam> GetOperLst(CriteriaParam param, out int iPageSize)
        {
            // iPageSize stays 1 when the paged query returns null, and the method then returns
            // null instead of an empty list.
            iPageSize = 1;
            try
            {
                // Reuses the filter logic of the other overload; its iPageSize and its rows,
                // mapped through ToModel, are passed back.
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
        public List<sys_operParam> GetPageLst(sys_operParam condition, out int iPageSize)
        {
            // Loads one operator with role and branch details by joining sys_oper, sys_role and
            // bi_branch; iPageSize stays 0 and null is returned when the paged query gives nothing
            // back.
            iPageSize = 0;
            try
            {
                PageQueryParam param = new PageQueryParam();
                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;

                StringBuilder strWhere = new StringBuilder();
                param.sFiled = "  a.softid,a.oper_id,a.oper_name,a.role_id,a.branch_no,a.oper_pw,b.role_name,b.pos_grant,b.pos_grant_val,c.branch_name,c.branch_addr,c.branch_tel,c.menu_no,c.menu_type";
                param.sTableName = "sys_oper a, sys_role b,bi_branch c";
                // The table list is comma-separated, so the join conditions must go in the WHERE
                // fragment; dropping one of them would produce a cross join.
                strWhere.AppendFormat("  and a.role_id=b.role_id ");
                strWhere.AppendFormat("  and a.softid=b.softid ");
                strWhere.AppendFormat("  and a.softid=c.softid ");
                strWhere.AppendFormat("  and a.branch_no=c.branch_no ");
                strWhere.AppendFormat(" and a.softid={0}", condition.softid);
                // The oper_id filter is always applied; a null id goes through EscapeSqlValue
                // unchanged and string.Format writes it as an empty string, so it compares with
                // ''.
                strWhere.AppendFormat(" and a.oper_id='{0}'", EscapeSqlValue(condition.oper_id));
                // The password clause is added only when oper_pw is non-blank, so a blank password
                // looks up the operator by id alone.
                if (!string.IsNullOrWhiteSpace(condition.oper_pw))
                {
                    strWhere.AppendFormat(" and oper_pw='{0}'", EscapeSqlValue(condition.oper_pw));
                }
                strWhere.AppendFormat(" and oper_status='01' ");
                param.sOverKey = "a.oper_id";
                param.softid = condition.softid;
                param.sWhere = Utils.ToStringEx(strWhere);
                PageQueryResult result = SrvCommand.GetPageData(param);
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

        public List<sys_operParam> GetSaleMan(sys_operParam condition, out int iPageSize)
        {

            // Lists active operators of one branch for choosing a salesperson, mapped through
            // SaleManToModel to softid, oper_id, oper_name and is_yyy.
            PageQueryParam param = new PageQueryParam();
            PageQueryResult<sys_operParam> result = new PageQueryResult<sys_operParam>();
            iPageSize = -1;
            try
            {
                param.iPageIndex = condition.iPageIndex;
                // The page size is fixed at -1 whatever the caller passes, and it goes to
                // DalCommand.GetPageData with false as the second argument.
                param.iPageSize = -1;

                StringBuilder strWhere = new StringBuilder();
                param.sFiled = "  softid,oper_id,oper_name,is_yyy ";
                param.sTableName = "sys_oper ";
                strWhere.AppendFormat("  and softid={0}", condition.softid);
                strWhere.AppendFormat(" and branch_no='{0}'", EscapeSqlValue(condition.branch_no));
                // condition.oper_id is used here as a search key and is matched anywhere in either
                // oper_id or oper_name.
                if (!string.IsNullOrWhiteSpace(condition.oper_id))
                {
                    strWhere.AppendFormat(" and (oper_id like '%{0}%' or oper_name like '%{0}%') ", EscapeSqlValue(condition.oper_id));
                }
                strWhere.AppendFormat(" and oper_status='01' ");
                param.sOverKey = "oper_id";
                param.softid = condition.softid;
                param.sWhere = Utils.ToStringEx(strWhere);
                PageQueryResult kk = DalCommand.GetPageData(param, false);
                if (kk != null)
                {
                    // iPageSize keeps its starting value of -1 unless the paging call returns a
                    // result.
                    iPageSize = kk.iPageSize;
                }
                return SaleManToModel(kk.dts);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckBranchNo(int softId,string branchNo,string userId)
        {
            // Checks for exactly this branchNo: unlike Login, '*' gets no special treatment here,
            // so an operator saved with branch_no '*' returns false for '0001'.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_oper");
            strSql.Append(" where softid=@softid and  branch_no=@branch_no and oper_id=@oper_id");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,4),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4)};
            parameters[0].Value = softId;
            parameters[1].Value = branchNo;
            parameters[2].Value = userId;
            DbHelper dbHelper = new DbHelper(softId);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

       
        public List<sys_operParam> GetRedisData(int softid)
        {
            // Starts with an empty list, so the method never returns null: no rows or a logged
            // failure both give back an empty list.
            var result = new List<sys_operParam>();
            try
            {
                // softid is an int, so formatting it into the SQL text can only insert digits.
                string sql = string.Format("select * from sys_oper where softid={0}", softid);
                DataTable dt = new DbHelper(softid).QueryTable(sql);
                if (dt?.Rows?.Count > 0)
                {
                    result = ToModel(dt);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the log and not rethrown, so callers cannot tell a
                // failed query from a tenant with no operators.
                Log.WriteLog(this.GetType(), ex);
            }

            return result;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal
        /// built with string.Format. Null passes through unchanged, and the caller then formats it
        /// as an empty string inside the quotes.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            // For example, O'Neil becomes O''Neil, which SQL Server reads back as O'Neil inside a
            // quoted literal.
            return value.Replace("'", "''");
        }
    }
}
