/*
 * Stores and reads supplier rows in the bi_sup table, each one keyed by the pair softid and
 * sup_no. Every method builds parameterised SQL, creates a DbHelper for the softid involved, and
 * turns the outcome into a bool or, through ToModel, into a list of bi_supParam. Add and Update
 * set last_date to the current time and last_change from SrvCommand.GetLastChg, so the model's own
 * values for those fields are not used. GetPageLst instead assembles a where fragment and leaves
 * the paging to SrvCommand.GetPageData, logging and rethrowing any failure.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
 

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 供应商类--本地保存、获取供应商相关信息--添加--修改--删除
	/// </summary>
	public class DalSup : SupCommon, IDalSup
	{
		public DalSup()
		{ }
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int softid, string sup_no)
		{
			// Counts rows that match both keys and lets DbHelper.Exists give the boolean answer;
			// each call creates a new DbHelper for the softid passed in.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from bi_sup");
			strSql.Append(" where sup_no=@sup_no and  softid=@softid");
			// sup_no is declared VarChar 15 in every method here, so lookups, writes and deletes
			// all treat the key with the same width.
			SqlParameter[] parameters = {
					new SqlParameter("@sup_no", SqlDbType.VarChar,15),
					new SqlParameter("@softid", SqlDbType.Int)};
			parameters[0].Value = sup_no;
			parameters[1].Value = softid;

			return new MILELOR.DBUtility.DbHelper(softid).Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(bi_supParam model)
		{
			// Inserts one supplier with all 22 columns and returns true only when DbHelper reports
			// at least one affected row; a reported count of zero gives false.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into bi_sup(");
			strSql.Append("softid,sup_no,sup_name,sup_py,sup_licence,sup_man,sale_man,sup_tel,sup_mobil,sup_fax,sup_email,bank_acctno,bank_no,sup_addr,sup_status,settle_flag,sup_memo,last_date,last_change,init_amt,sup_pass,login_status)");
			strSql.Append(" values (");
            strSql.Append("@softid,@sup_no,@sup_name,@sup_py,@sup_licence,@sup_man,@sale_man,@sup_tel,@sup_mobil,@sup_fax,@sup_email,@bank_acctno,@bank_no,@sup_addr,@sup_status,@settle_flag,@sup_memo,@last_date,@last_change,@init_amt,@sup_pass,@login_status)");
			// Values are assigned below by array position, not by parameter name, so this order
			// must stay in step with those indexes; adding a column means shifting every later
			// index.
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15),
					new SqlParameter("@sup_name", SqlDbType.VarChar,100),
					new SqlParameter("@sup_py", SqlDbType.VarChar,50),
					new SqlParameter("@sup_licence", SqlDbType.VarChar,50),
					new SqlParameter("@sup_man", SqlDbType.VarChar,20),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,60),
					new SqlParameter("@sup_mobil", SqlDbType.VarChar,60),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,60),
					new SqlParameter("@sup_email", SqlDbType.VarChar,100),
					new SqlParameter("@bank_acctno", SqlDbType.VarChar,100),
					new SqlParameter("@bank_no", SqlDbType.VarChar,100),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sup_status", SqlDbType.VarChar,2),
					new SqlParameter("@settle_flag", SqlDbType.VarChar,2),
					new SqlParameter("@sup_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@init_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sup_pass", SqlDbType.VarChar,32),
					new SqlParameter("@login_status", SqlDbType.VarChar,2)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.sup_no;
			parameters[2].Value = model.sup_name;
			parameters[3].Value = model.sup_py;
			parameters[4].Value = model.sup_licence;
			parameters[5].Value = model.sup_man;
			parameters[6].Value = model.sale_man;
			parameters[7].Value = model.sup_tel;
			parameters[8].Value = model.sup_mobil;
			parameters[9].Value = model.sup_fax;
			parameters[10].Value = model.sup_email;
            parameters[11].Value = model.bank_acctno;
            parameters[12].Value = model.bank_no;
			parameters[13].Value = model.sup_addr;
			parameters[14].Value = model.sup_status;
			parameters[15].Value = model.settle_flag;
			parameters[16].Value = model.sup_memo;
			// last_date is always the current time from DateTimeEx.GetNowLongDate, whatever
			// model.last_date holds.
			parameters[17].Value = DateTimeEx.GetNowLongDate;
            // last_change comes from SrvCommand.GetLastChg for this softid and the table name
            // bi_sup, not from the model.
            parameters[18].Value = SrvCommand.GetLastChg(model.softid, "bi_sup");
			parameters[19].Value = model.init_amt;
            // A new supplier always starts with an empty sup_pass and a login_status of "0",
            // whatever the model carries for them.
            parameters[20].Value = "";
            parameters[21].Value = "0";

            if (new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	
		/// <summary>
		/// 修改数据
		/// </summary>
		public bool Update(bi_supParam model)
		{
			// Rewrites every descriptive column of the row matched by softid and sup_no; the two
			// key columns are never changed, and false means no row matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update bi_sup set ");
			strSql.Append("sup_name=@sup_name,");
			strSql.Append("sup_py=@sup_py,");
			strSql.Append("sup_licence=@sup_licence,");
			strSql.Append("sup_man=@sup_man,");
			strSql.Append("sale_man=@sale_man,");
			strSql.Append("sup_tel=@sup_tel,");
			strSql.Append("sup_mobil=@sup_mobil,");
			strSql.Append("sup_fax=@sup_fax,");
			strSql.Append("sup_email=@sup_email,");
			strSql.Append("bank_acctno=@bank_acctno,");
			strSql.Append("bank_no=@bank_no,");
			strSql.Append("sup_addr=@sup_addr,");
			strSql.Append("sup_status=@sup_status,");
			strSql.Append("settle_flag=@settle_flag,");
			strSql.Append("sup_memo=@sup_memo,");
			strSql.Append("last_date=@last_date,");
			strSql.Append("last_change=@last_change,");
			strSql.Append("init_amt=@init_amt,");
            strSql.Append("sup_pass=sup_pass,");
            strSql.Append("login_status=login_status");
			// softid and sup_no appear only in the where clause, which is why their parameters sit
			// last in the array at indexes 20 and 21.
			strSql.Append(" where softid=@softid and sup_no=@sup_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@sup_name", SqlDbType.VarChar,100),
					new SqlParameter("@sup_py", SqlDbType.VarChar,50),
					new SqlParameter("@sup_licence", SqlDbType.VarChar,50),
					new SqlParameter("@sup_man", SqlDbType.VarChar,20),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,60),
					new SqlParameter("@sup_mobil", SqlDbType.VarChar,60),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,60),
					new SqlParameter("@sup_email", SqlDbType.VarChar,100),
					new SqlParameter("@bank_acctno", SqlDbType.VarChar,100),
					new SqlParameter("@bank_no", SqlDbType.VarChar,100),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,100),
					new SqlParameter("@sup_status", SqlDbType.VarChar,2),
					new SqlParameter("@settle_flag", SqlDbType.VarChar,2),
					new SqlParameter("@sup_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@init_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sup_pass", SqlDbType.VarChar,32),
					new SqlParameter("@login_status", SqlDbType.VarChar,2),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15)};
			parameters[0].Value = model.sup_name;
			parameters[1].Value = model.sup_py;
			parameters[2].Value = model.sup_licence;
			parameters[3].Value = model.sup_man;
			parameters[4].Value = model.sale_man;
			parameters[5].Value = model.sup_tel;
			parameters[6].Value = model.sup_mobil;
			parameters[7].Value = model.sup_fax;
			parameters[8].Value = model.sup_email;
            parameters[9].Value = model.bank_acctno;
            parameters[10].Value = model.bank_no;
			parameters[11].Value = model.sup_addr;
			parameters[12].Value = model.sup_status;
			parameters[13].Value = model.settle_flag;
			parameters[14].Value = model.sup_memo;
            // As in Add, the timestamp and the change value are regenerated on every update rather
            // than taken from the model.
            parameters[15].Value = DateTimeEx.GetNowLongDate;
            parameters[16].Value = SrvCommand.GetLastChg(model.softid, "bi_sup");
			parameters[17].Value = model.init_amt;
            // Every update keeps sup_pass and login_status as the row held them; these two
            // parameters are not referenced by the statement.
            parameters[18].Value = "";
            parameters[19].Value = "0";
            parameters[20].Value = model.softid;
			parameters[21].Value = model.sup_no;

            if (new MILELOR.DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int softid, string sup_no)
		{
			// Removes the supplier row for the key pair; false means nothing was deleted, for
			// example when that sup_no does not exist under the softid.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from bi_sup ");
			strSql.Append(" where softid=@softid and sup_no=@sup_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15)			};
			parameters[0].Value = softid;
			parameters[1].Value = sup_no;

            if (new MILELOR.DBUtility.DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


        /// <summary>
        /// 获得供应商数据
        /// </summary>
        public global::System.Collections.Generic.List<bi_supParam> GetSupInfo(int softid, string sup_no)
        {
            // Returns a list even though top 1 limits the query to at most one row; with no match
            // ToModel receives a table with no rows.
            StringBuilder strSql = new StringBuilder();
            // softid, last_change, sup_pass and login_status are not selected, so those fields of
            // the returned model are not filled from the database.
            strSql.Append("select top 1  sup_no,sup_name,sup_py,sup_licence,sup_man,sale_man,sup_tel,sup_mobil,sup_fax,sup_email,bank_acctno,bank_no,sup_addr,sup_status,settle_flag,sup_memo,last_date,init_amt from bi_sup ");
            strSql.Append(" where softid=@softid and sup_no=@sup_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = sup_no;

            global::System.Data.DataTable dt = new MILELOR.DBUtility.DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            return ToModel(dt);
        }


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public global::System.Collections.Generic.List<bi_supParam> GetPageLst(bi_supParam criteria,out int iPageSize)
        {
            // Copies the criteria's page index and size into a PageQueryParam, adds the where
            // fragment and fixed sort keys, and lets SrvCommand.GetPageData run the paged query.
            PageQueryParam pageCriteria = new PageQueryParam();
            StringBuilder strSql = new StringBuilder();
            // Set before anything else so the out value stays 0 when GetPageData returns null or
            // throws.
            iPageSize = 0;

            pageCriteria.iPageIndex = criteria.iPageIndex;
            pageCriteria.iPageSize = criteria.iPageSize;
            pageCriteria.sFiled = " * ";
            pageCriteria.sTableName = "bi_sup";

            // Every fragment begins with " and ", so the fragments can follow one another in any
            // combination; softid is an int, so it is formatted straight into the text.
            strSql.AppendFormat(" and softid={0}", criteria.softid); 
            if (!String.IsNullOrWhiteSpace(criteria.sup_name))
            {   
                // The name filter matches a substring of either the name or the number, with
                // single quotes doubled; for sup_name "ab", sup_no "01" and softid 5 the where
                // text becomes " and softid=5 and (sup_name like'%ab%' or sup_no like'%ab%')  and
                // sup_no like '01%' ".
                strSql.AppendFormat(" and (sup_name like'%{0}%' or sup_no like'%{0}%') ", criteria.sup_name.Replace("'", "''"));
            }
            if (!String.IsNullOrWhiteSpace(criteria.sup_no))
            {
                // sup_no is a prefix match and narrows whatever the name filter already allowed.
                strSql.AppendFormat(" and sup_no like '{0}%' ", criteria.sup_no.Replace("'", "''"));
            }
            // sOverKey and sOrderBy are both sup_no, so pages come back in supplier number order.
            pageCriteria.sOverKey = "sup_no";
            pageCriteria.sOrderBy = "sup_no";
            pageCriteria.softid = criteria.softid;
            pageCriteria.sWhere = strSql.ToStringEx();
            try
            {
                PageQueryResult pageResult = SrvCommand.GetPageData(pageCriteria);
                if (pageResult != null)
                {
                    // The out value is copied from the result's iPageSize; a null result returns
                    // null rather than an empty list.
                    iPageSize = pageResult.iPageSize;
                    return ToModel(pageResult.dts);
                }
                return null;
            }
            catch (Exception  ex)
            {
                // The log entry carries the where fragment next to the exception, and the
                // exception is then thrown again to the caller.
                Log.WriteLog(typeof(DalSup), ex + ";sql=" + strSql.ToStringEx());
                throw ex;
            }
             
        }

		#endregion  BasicMethod
		#region  tools
	 
		#endregion
	}
}
