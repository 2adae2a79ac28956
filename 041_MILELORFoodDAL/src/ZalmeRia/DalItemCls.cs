/*
 * Reads and writes product categories in bi_cls, plus menu entries in pos_menu_detail and
 * per-branch category sets in bi_clsjh, with every query scoped to one tenant by softid. Methods
 * that run SQL directly create a new DbHelper from the softid they receive, so each call picks its
 * database by that id; this class declares no fields of its own. Single-row reads and writes bind
 * SqlParameters. The paged listings build a WHERE fragment as text, doubling single quotes through
 * ToSqlText, and pass it to SrvCommand.GetPageData. Result tables become model lists through the
 * inherited ToModel, and a bi_clsjh set is replaced by a delete followed by fresh inserts.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
	/// <summary>
	/// 类bi_cls。
	/// 商品类别
	/// </summary>
	public class DalItemCls : ItemClsCommon, IDalItemCls
	{
		#region  BasicMethod

		/// <summary>
		/// 是否已经存在记录
		/// </summary>
		public bool Exists(int softid, string cls_no)
		{
			// Counts the rows that match both tenant and category number, and DbHelper.Exists
			// turns that count into the bool; cls_no is bound as VarChar(15), the same width Add
			// and Delete use.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from bi_cls");
			strSql.Append(" where softid=@softid and cls_no=@cls_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15)};
			parameters[0].Value = softid;
			parameters[1].Value = cls_no;

			return new DbHelper(softid).Exists(strSql.ToString(), parameters);
		}

        /// <summary>
        /// 下一级编号
        /// </summary>
        public int GetMaxClsNo(int softId, string parent_no)
        {
            // Takes the largest cls_no among the children of parent_no and converts it with
            // Utils.ToIntEx. max compares the varchar values as text, so '9' ranks above '10',
            // while equal-width codes such as '0109' and '0110' compare the same as text and as
            // numbers.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("select max(cls_no) from bi_cls");
            strSql.Append(" where softid=@softid and  parent_no=@parent_no ");
            parameters = new SqlParameter[] {
					   new SqlParameter("@softid", SqlDbType.Int),
                       new SqlParameter("@parent_no", SqlDbType.VarChar,6)
                                    };
            parameters[0].Value = softId;
            parameters[1].Value = parent_no;
            return Utils.ToIntEx(new DbHelper(softId).GetSingle(strSql.ToString(), parameters));
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(bi_clsParam model)
		{
			// Inserts all twelve columns of one category; last_date and last_change come from the
			// code below, not from the model.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into bi_cls(");
			strSql.Append("softid,cls_no,cls_name,parent_no,pos_disp,cls_sort,last_date,last_change,cb_no,pad_flag,wx_flag,cls_py)");
			strSql.Append(" values (");
            strSql.Append("@softid,@cls_no,@cls_name,@parent_no,@pos_disp,@cls_sort,@last_date,@last_change,@cb_no,@pad_flag,@wx_flag,@cls_py)");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15),
					new SqlParameter("@cls_name", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,15),
					new SqlParameter("@pos_disp", SqlDbType.VarChar,1),
					new SqlParameter("@cls_sort", SqlDbType.Int),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,4),
                    new SqlParameter("@pad_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@wx_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@cls_py", SqlDbType.VarChar,60)};

			parameters[0].Value = model.softid;
			parameters[1].Value = model.cls_no;
			parameters[2].Value = model.cls_name;
			parameters[3].Value = model.parent_no;
			parameters[4].Value = model.pos_disp;
			parameters[5].Value = model.cls_sort;
			// last_date is stamped with the current time from DateTimeEx, whatever the model
			// holds.
			parameters[6].Value = DateTimeEx.GetNowLongDate;
            // last_change is fetched from SrvCommand.GetLastChg for this tenant and the table name
            // "bi_cls", taken from the enum member's ToString.
            parameters[7].Value = SrvCommand.GetLastChg(model.softid, enFoodTableNames.bi_cls.ToString());
            parameters[8].Value = model.cb_no;
            parameters[9].Value = model.pad_flag;
            parameters[10].Value = model.wx_flag;
            parameters[11].Value = model.cls_py;

            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }

			return false;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(bi_clsParam model)
		{
			// Changes only name, pos_disp, cb_no, pad_flag, wx_flag and last_date. parent_no,
			// cls_sort, cls_py and last_change keep their stored values, and because the row is
			// matched on softid plus cls_no, the category number itself cannot be changed here.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update bi_cls set ");
			strSql.Append("cls_name=@cls_name,");
            strSql.Append("pos_disp=@pos_disp,");
            strSql.Append("cb_no=@cb_no,");
            strSql.Append("pad_flag=@pad_flag,");
            strSql.Append("wx_flag=@wx_flag,");
			strSql.Append("last_date=@last_date");
			strSql.Append(" where softid=@softid and  cls_no=@cls_no ");
			// The array order must match the index assignments below, with the two key parameters
			// last at positions 6 and 7.
			SqlParameter[] parameters = {
					new SqlParameter("@cls_name", SqlDbType.VarChar,60),
					new SqlParameter("@pos_disp", SqlDbType.VarChar,1),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,4),
                    new SqlParameter("@pad_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@wx_flag", SqlDbType.VarChar,1),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15)};
			parameters[0].Value = model.cls_name;
			parameters[1].Value = model.pos_disp;
            parameters[2].Value = model.cb_no;
            parameters[3].Value = model.pad_flag;
            parameters[4].Value = model.wx_flag;
			parameters[5].Value = DateTimeEx.GetNowLongDate;
			parameters[6].Value = model.softid;
			parameters[7].Value = model.cls_no;

            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }

			return false;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int softid, string cls_no)
		{
			
			// Removes one category by tenant and number; rows whose parent_no names it are not
			// touched by this statement.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from bi_cls ");
			strSql.Append(" where cls_no=@cls_no and softid=@softid");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15)			};
			parameters[0].Value = softid;
			parameters[1].Value = cls_no;

            if (new DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }

			return false;
		}
		/// <summary>
		/// Deletes several categories of one tenant from a comma-separated list of numbers, binding
		/// each number as its own parameter.
		/// </summary>
		public bool DeleteList(int softid,string cls_nolist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from bi_cls ");
			List<SqlParameter> parameters = new List<SqlParameter>();
			StringBuilder names = new StringBuilder();
			// A null list is treated as empty, and blank entries such as the gap in "A,,B" are
			// skipped.
			foreach (string item in (cls_nolist ?? string.Empty).Split(','))
			{
				string value = item.Trim();
				if (value.Length == 0) continue;
				// Entries may arrive SQL-quoted; for example "'01','02'" yields the values 01 and
				// 02 once UnquoteSqlText strips the outer quotes.
				value = UnquoteSqlText(value);
				// Names are numbered by the count of parameters so far, giving @cls_no0, @cls_no1
				// and so on, so skipped blanks leave no gaps.
				string name = "@cls_no" + parameters.Count;
				if (names.Length > 0) names.Append(",");
				names.Append(name);
				parameters.Add(new SqlParameter(name, SqlDbType.VarChar, 15) { Value = value });
			}
			// With no usable entries the method returns false before any SQL runs, so an empty
			// list never reaches a delete without a cls_no filter.
			if (parameters.Count == 0)
			{
				return false;
			}
			strSql.Append(" where cls_no in (" + names.ToString() + ")  and softid=@softid");
			// @softid is added only after the loop because adding it earlier would shift the
			// Count-based numbering of the @cls_no names.
			parameters.Add(new SqlParameter("@softid", SqlDbType.Int) { Value = softid });
            if (new DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters.ToArray()) > 0)
            {
                return true;
            }
			return false;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public List<bi_clsParam> Get(bi_clsParam param)
		{
			// Runs the filtered query of GetItemClsInfo and maps the table with ToModel; when
			// cls_no is blank the list can hold many rows.
			return ToModel(GetItemClsInfo(param));
		}
        
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetItemClsInfo(bi_clsParam param)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // softid is an int, so formatting it into the text yields a plain number. Each other
            // filter is added and bound only when it is non-blank.
            strSql.AppendFormat(@"select cls_no, cls_name, parent_no, pos_disp, cls_sort, cb_no, pad_flag, wx_flag from bi_cls where 1=1 and softid={0}", param.softid); //商品类别
            if (!string.IsNullOrWhiteSpace(param.cls_no))
            {
                strSql.Append(@" and cls_no =@cls_no  "); //商品类别编号
                parameters.Add(new SqlParameter("@cls_no", param.cls_no));
            }
            if (!string.IsNullOrWhiteSpace(param.cls_name))
            {
                // One search term is matched against both number and name with % on both sides;
                // for "rice" the bound value is "%rice%".
                strSql.Append(@" and (cls_no like @cls_name or cls_name like @cls_name)"); //查询条件类别名称
                parameters.Add(new SqlParameter("@cls_name", "%" + param.cls_name + "%"));
            }
            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                strSql.Append(@" and parent_no=@parent_no");//条件：上级类别编号
                parameters.Add(new SqlParameter("@parent_no", param.parent_no));
            }

            try
            {
                return new DbHelper(param.softid).QueryTable(strSql.ToStringEx(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The SQL text is logged together with the exception before the exception is
                // passed on to the caller.
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + strSql.ToStringEx());
                throw ex;
            }
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public List<bi_clsParam> GetPageLst(bi_clsParam criteria,out int iPageSize)
		{
            // Collects the paging arguments for SrvCommand.GetPageData; each condition in the
            // WHERE fragment begins with "and".
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            // iPageSize stays 0 unless GetPageData returns data, in which case it takes that
            // result's iPageSize.
            iPageSize = 0;
            pageParam.iPageIndex = criteria.iPageIndex;
            pageParam.iPageSize = criteria.iPageSize;
            pageParam.sFiled = @" softid, cls_no, cls_name, parent_no, pos_disp, cls_sort, cb_no, pad_flag, wx_flag, cls_py ";
            pageParam.sTableName = "bi_cls";
            strWhere.AppendFormat(@" and softid={0}", criteria.softid);
			if(!string.IsNullOrWhiteSpace(criteria.cls_name))
			{
                // Filter values are placed inside quoted literals rather than bound, so each goes
                // through ToSqlText to double its single quotes.
                strWhere.AppendFormat(@" and (cls_name like'%{0}%' or cls_no like'%{0}%') ", ToSqlText(criteria.cls_name));
			}
			if(!string.IsNullOrWhiteSpace(criteria.cls_no))
			{
				// cls_no is a prefix match here: "01" finds 01, 0101 and 0102, unlike the exact
				// match in GetItemClsInfo.
				strWhere.AppendFormat(@" and cls_no like'{0}%' ", ToSqlText(criteria.cls_no));
			}
			if(!string.IsNullOrWhiteSpace(criteria.parent_no))
			{
				strWhere.AppendFormat(@" and parent_no ='{0}' ", ToSqlText(criteria.parent_no));
			}
            if (!string.IsNullOrWhiteSpace(criteria.output_flag))
            {
                strWhere.AppendFormat(@" and output_flag ='{0}' ", ToSqlText(criteria.output_flag));
            }


            //pos菜谱:

            if (!string.IsNullOrWhiteSpace(criteria.pos_menu) && criteria.parent_no == "0")
            {
                // For top-level requests (parent_no "0") that carry a menu number, only categories
                // listed in pos_menu_detail for that menu are kept.
                strWhere.AppendFormat(@"and  cls_no IN(select cls_no from pos_menu_detail where softid={0} and menu_no='{1}')", criteria.softid, ToSqlText(criteria.pos_menu));
            }
            // Without a menu number, a top-level request first checks sys_branchdata for proj_type
            // '01' rows of the branch. Only if such rows exist is the list limited to their
            // data_no values; otherwise all top-level categories pass.
            if (string.IsNullOrEmpty(criteria.pos_menu) && criteria.parent_no == "0")
            {
                string sql2 = @"select * from sys_branchdata where  softid=" + criteria.softid + " and branch_no=@branch_no and proj_type='01'";
                // The branch is bound here, with null sent as DBNull, while the filter below
                // embeds the same value as quoted text.
                DataTable dts = new DbHelper(criteria.softid).QueryTable(sql2, new SqlParameter("@branch_no", (object)criteria.branch_no ?? DBNull.Value));
                if (dts != null && dts.Rows.Count > 0)
                {
                    strWhere.AppendFormat(@" and cls_no in(select data_no from sys_branchdata  where  softid={0} 
                                                                  and branch_no='{1}' and proj_type='01') ", criteria.softid, ToSqlText(criteria.branch_no));
                }
            }

            // Rows are keyed and ordered by cls_no.
            pageParam.sOverKey = "cls_no";
            pageParam.sOrderBy = "cls_no";
            pageParam.softid = criteria.softid;
            pageParam.sWhere = strWhere.ToStringEx();
            try
            {
                var data = SrvCommand.GetPageData(pageParam);
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                // When GetPageData returns null, the caller gets null rather than an empty list.
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
		}

        /// <summary>
        /// 数据获取：POS菜谱设置----
        /// </summary>
        public List<bi_clsParam> GetPosMenuLst(bi_clsParam criteria, out int iPageSize)
        {
            // Pages the categories of one menu, named in criteria.pos_menu, from pos_menu_detail.
            // Unlike GetPageLst, it orders by cls_sort and reads dcb_no instead of cb_no.
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            iPageSize = 0;
            pageParam.iPageIndex = criteria.iPageIndex;
            pageParam.iPageSize = criteria.iPageSize;
            pageParam.sFiled = @" softid, cls_no, cls_name, cls_sort,dcb_no,parent_no";
            pageParam.sTableName = "pos_menu_detail";
            strWhere.AppendFormat(@" and softid={0} and menu_no='{1}'", criteria.softid, ToSqlText(criteria.pos_menu));
            if (!string.IsNullOrWhiteSpace(criteria.parent_no))
            {
                strWhere.AppendFormat(@" and parent_no ='{0}' ", ToSqlText(criteria.parent_no));
            }

            pageParam.sOverKey = "cls_sort";  
            pageParam.sOrderBy = "cls_sort";
            pageParam.softid = criteria.softid;
            pageParam.sWhere = strWhere.ToStringEx();
            try
            {
                var data = SrvCommand.GetPageData(pageParam);
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// 获取商品类别目录树：做费用或处理操作时调用
        /// </summary>
        public List<bi_clsParam> GetClsList(int softid, out int iPageSize)
        {
            // Loads every category of the tenant, ordered by cls_no, with softid as the only
            // filter.
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            iPageSize = 0;
            pageParam.sFiled = @"cls_no,dcb_no,cls_name,parent_no,pos_disp,cls_sort";
            pageParam.sTableName = "bi_cls";
            pageParam.sOverKey = "cls_no";
            pageParam.sOrderBy = "cls_no";
            pageParam.softid = softid;
            // This listing alone passes -1 as the page size and leaves the page index unset.
            pageParam.iPageSize = -1;
            strWhere.AppendFormat(" and softid={0} ", softid);
            pageParam.sWhere = strWhere.ToStringEx();
            try
            {
                var data = SrvCommand.GetPageData(pageParam);
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// 是否父类别获取门店菜谱
        /// </summary>
        public string GetClsFlag(string softid, string menuno,  string cls_no)
        {
            // Reads cls_flag for one category in one menu and returns it as text through
            // Utils.ToStringEx.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            
            strSql.Append("select cls_flag from pos_menu_detail");
            strSql.Append("  where softid=@softid and menu_no=@menu_no and cls_no=@cls_no ");
            parameters = new SqlParameter[] {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@menu_no", SqlDbType.VarChar,6),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15)			
                   };
            // softid arrives as a string and is also converted with Convert.ToInt32 inside the
            // try. Non-numeric text therefore throws there and is logged below, while a null
            // softid converts to 0.
            parameters[0].Value = softid;
            parameters[1].Value = menuno;
            parameters[2].Value = cls_no;
            try
            {
                return Utils.ToStringEx(new DbHelper(Convert.ToInt32(softid)).GetSingle(strSql.ToString(), parameters));
            }
            catch (Exception ex)
            {
                // The three inputs are logged beside the SQL, since the SQL text itself holds only
                // parameter names.
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + strSql.ToStringEx() + ";softid=" + softid +
                    ";menuno=" + menuno + "; cls_no=" + cls_no);
                throw ex;
            }
 
        }

        /// <summary>
        /// 叫号机商品设置
        /// </summary>
        public List<bi_clsParam> GetClsjh(int softid, string branchNo, string jh)
        {
            // softid is formatted into the text as an int, while branch and number are bound
            // through CreateJhParameters. bi_clsjh rows go through the same ToModel as bi_cls
            // rows.
            string strSql = string.Format(" select cls_no,cls_name,parent_no,cls_sort from bi_clsjh where softid={0} and branchNo=@branchNo and jh_no=@jh_no",
                softid);
            DataTable dt = new DbHelper(softid).QueryTable(strSql, CreateJhParameters(branchNo, jh));
            return ToModel(dt);
        }

        /// <summary>
        /// 保存新增的叫号设置数据
        /// </summary>
        public bool AddClsJH(int softid, string branchNo, string jh, List<bi_clsParam> data)
        {
            // The delete is built first because both paths below use it.
            string strSql = string.Format(" delete from bi_clsjh where softid={0} and branchNo=@branchNo and jh_no=@jh_no",
                softid);
            // A null list only clears the existing rows for this branch and number and returns
            // true. An empty list runs the transaction with just the delete, which has the same
            // effect.
            if (data == null)
            {
                new DbHelper(softid).ExecuteSql(strSql, CreateJhParameters(branchNo, jh));
                return true;
            }
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // CreateJhParameters is called once per command because one SqlParameter object cannot
            // belong to two commands' parameter collections.
            cmdList.Add(new CommandInfo(strSql, CreateJhParameters(branchNo, jh)));
            strSql = @"insert into bi_clsjh(softid,branchNo,jh_no,cls_no,cls_name,parent_no,cls_sort)values(@softid,@branchNo,@jh_no,@cls_no,@cls_name,@parent_no,@cls_sort)";
            foreach (var param in data)
            {
                // A fresh array is built for each row for the same reason: the command list keeps
                // each row's parameters until the transaction runs.
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branchNo", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15),
					new SqlParameter("@cls_name", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,15),
					new SqlParameter("@cls_sort", SqlDbType.Int),
					
                    };
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;
                parameters[2].Value = jh;
                parameters[3].Value = param.cls_no;
                parameters[4].Value = param.cls_name;
                parameters[5].Value = param.parent_no;
                parameters[6].Value = param.cls_sort;
                CommandInfo cmd = new CommandInfo(strSql, parameters);
                cmdList.Add(cmd);
            }
            // The delete and all inserts commit or fail together as one transaction.
            new DbHelper(softid).ExecuteSqlTran(cmdList);
            // True is returned whenever ExecuteSqlTran completes without throwing; the number of
            // inserted rows is not checked.
            return true;
        }

        /// <summary>
        /// 删除原来的叫号设置
        /// </summary>
        public bool DeleteClsjh(int softid, string branchNo, string jh)
        {
            // Runs the same delete as AddClsJH on its own and returns true even when no rows
            // matched.
            string strSql = string.Format(" delete from bi_clsjh where softid={0} and branchNo=@branchNo and jh_no=@jh_no",
                softid);
            new DbHelper(softid).ExecuteSql(strSql, CreateJhParameters(branchNo, jh));

            return true;
        }

        /// <summary>
        /// Loads every bi_cls column for the tenant. On any exception it logs the error and returns
        /// the empty list it started with instead of throwing.
        /// </summary>
        public List<bi_clsParam> GetRedisData(int softid)
        {
            List<bi_clsParam> listBdu = new List<bi_clsParam>();
            try
            {
                string sql = string.Format("select * from bi_cls where softid={0}", softid);  
                DataTable dt = new DbHelper(softid).QueryTable(sql);
                listBdu = this.ToModel(dt);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
            }
            return listBdu;
        }

        /// <summary>
        /// This overload reads bi_clsjh rather than bi_cls, filtered by branch with null bound as
        /// DBNull, and handles errors the same way.
        /// </summary>
        public List<bi_clsParam> GetRedisData(int softid, string branch_jg)
        {
            List<bi_clsParam> listBdu = new List<bi_clsParam>();
            try
            {
                string sql = string.Format("select * from bi_clsjh where softid={0} and branchNo=@branchNo", softid); 
                DataTable dt = new DbHelper(softid).QueryTable(sql, new SqlParameter("@branchNo", (object)branch_jg ?? DBNull.Value));
                listBdu = this.ToModel(dt);
            }
            catch (Exception ex)
            {

                Log.WriteLog(this.GetType(), ex);
            }
            return listBdu;
        }
		#endregion  BasicMethod

        private static SqlParameter[] CreateJhParameters(string branchNo, string jh)
        {
            return new SqlParameter[] {
                new SqlParameter("@branchNo", (object)branchNo ?? DBNull.Value),
                new SqlParameter("@jh_no", (object)jh ?? DBNull.Value)};
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted T-SQL literal: it's becomes
        /// it''s, and null stays null.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Undoes quoting for a value wrapped in single quotes, so 'it''s' becomes it's. A value
        /// shorter than two characters or lacking a quote at either end is returned unchanged, so a
        /// lone ' stays as it is.
        /// </summary>
        private static string UnquoteSqlText(string value)
        {
            if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
            {
                return value.Substring(1, value.Length - 2).Replace("''", "'");
            }
            return value;
        }
	}
}
