/*
 * Manages pos_deal rows, each a deal identified by deal_no for a softid, jh_no and branch_no,
 * whose end_date stays null while the deal is open. GetDealNo and GetPageLst look only at open
 * deals. Update closes a deal by stamping end_date with the current time. GetDealTable reports
 * only closed deals, together with the summed fini_amt of their pos_dealflow rows. Most queries
 * are parameterized and run through a DbHelper built from softid, but GetPageLst writes literal
 * values into a where fragment for DalCommand.GetPageData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
	/// <summary>
	/// 数据访问类:PosDeal
	/// </summary>
    public class DalPosDeal : PosDealCommon, IDalPosDeal
	{
		
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int? softid,string deal_no)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from pos_deal");
			strSql.Append(" where deal_no=@deal_no ");
			SqlParameter[] parameters = {
					new SqlParameter("@deal_no", SqlDbType.VarChar,20)			};
			parameters[0].Value = deal_no;

			// softid is used only to construct the DbHelper; the where clause tests deal_no alone.
			// A null softid makes .Value throw InvalidOperationException before any query runs.
			return new DBUtility.DbHelper(softid.Value).Exists(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 获取未结束的交易号
        /// </summary>
        public string GetDealNo(pos_deal param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select deal_no from pos_deal");
            // "end_date is null" limits the lookup to the open deal, so once Update has stamped
            // end_date, that deal no longer matches here.
            strSql.Append(" where softid=@softid and jh_no=@jh_no and branch_no=@branch_no and end_date is null");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,20)				
				};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.jh_no;
            parameters[2].Value = param.branch_no;
  
            return new DBUtility.DbHelper(param.softid).GetSingle(strSql.ToString(), parameters).ToStringEx();   
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(MILELOR.Food.Model.pos_deal model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into pos_deal(");
			// Columns and parameters are listed in the same order, and the assignments below fill
			// them by index from 0 to 9.
			strSql.Append("softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date)");
			strSql.Append(" values (");
			strSql.Append("@softid,@deal_no,@jh_no,@branch_no,@oper_id,@start_date,@work_amt,@end_date,@appr_flag,@appr_date)");
			SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,20),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@start_date", SqlDbType.DateTime),
					new SqlParameter("@work_amt", SqlDbType.Decimal,24),
					new SqlParameter("@end_date", SqlDbType.DateTime),
					new SqlParameter("@appr_flag", SqlDbType.VarChar,2),
					new SqlParameter("@appr_date", SqlDbType.DateTime)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.deal_no;
			parameters[2].Value = model.jh_no;
			parameters[3].Value = model.branch_no;
			parameters[4].Value = model.oper_id;
			parameters[5].Value = model.start_date;
			parameters[6].Value = model.work_amt;
			parameters[7].Value = model.end_date;
			parameters[8].Value = model.appr_flag;
			parameters[9].Value = model.appr_date;

            // A count above zero from ExecuteSqlCount is reported as true; zero or less is
            // reported as false.
            if (new DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MILELOR.Food.Model.pos_deal model)
        {
            StringBuilder strSql = new StringBuilder();
            // Only end_date is changed, and it is set from DateTime.Now on this machine's clock,
            // so model.end_date is never read and a second call moves the end time forward.
            strSql.Append("update pos_deal set ");
            strSql.Append("end_date=@end_date");
            strSql.Append(" where softid=@softid and deal_no=@deal_no and jh_no=@jh_no and branch_no=@branch_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@end_date", SqlDbType.DateTime,8),
                    new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20),
                    new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,20)};
            parameters[0].Value = DateTime.Now;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.deal_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.branch_no;            
            // The result is false when the count is zero, for example when deal_no is unknown or
            // the deal belongs to another jh_no or branch.
            if (new DBUtility.DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<pos_deal> GetDealList(pos_deal param)        
        {			
            // Both branches return exactly what ToDealModels produced, so a null from it reaches
            // the caller as null.
            DataTable dt = GetDealTable(param);
            List<pos_deal> list = ToDealModels(dt);
            if (list != null)
            {
                return list;
            }
            else
            {
                return null;
            }
        }

        DataTable GetDealTable(pos_deal param)
        {
            StringBuilder strSql = new StringBuilder();         
            // The inner join drops deals that have no pos_dealflow rows, and sum(b.fini_amt)
            // totals each deal's flow amounts; for example, flow rows of 10 and 5.5 give one deal
            // row with fini_amt 15.5.
            strSql.Append("select a.*,sum(b.fini_amt) as fini_amt ");           
            strSql.Append(" from  pos_deal a");
            strSql.Append(@"
                                        inner join pos_dealflow b
                                        on a.softid=b.softid and a.deal_no=b.deal_no ");
            strSql.Append(" where a.softid=@softid ");                      
            strSql.Append(" and a.jh_no=@jh_no and a.branch_no=@branch_no");
            if(!string.IsNullOrWhiteSpace(param.deal_no))
            {
                strSql.Append(" and a.deal_no=@deal_no ");
            }
            // Only closed deals, with end_date set, are returned here, which is the opposite of
            // GetDealNo and GetPageLst.
            strSql.Append(" and a.end_date is not null ");
            // "select a.*" is valid with this group by only while every pos_deal column is listed
            // here, so a new table column must be added here too. oper_id is qualified with "a."
            // because pos_dealflow also has an oper_id column.
            strSql.Append(" group by a.softid,a.deal_no,jh_no,branch_no,a.oper_id,[start_date],work_amt,end_date,appr_flag,appr_date ");            
            strSql.Append(" order by a.deal_no" );
            SqlParameter[] parameters = {                    
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,20),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20)
                };
            // @deal_no is always supplied but is referenced only when the optional deal_no filter
            // was appended above.
            parameters[0].Value = param.softid;
            parameters[1].Value = param.jh_no;
            parameters[2].Value = param.branch_no;
            parameters[3].Value = param.deal_no;            
            return new DBUtility.DbHelper(param.softid).QueryTable(strSql.ToStringEx(), parameters);	
        }

        public List<pos_deal> GetPageLst(pos_deal condition, out int iPageSize)
        {
            MILELOR.Food.Model.PageQueryParam pageParam = new MILELOR.Food.Model.PageQueryParam();           
            PageQueryResult<pos_deal> result = new PageQueryResult<pos_deal>();           
            iPageSize = 0;
            try
            {
                // Page index and size are copied from the condition object; the out iPageSize is
                // set later from what GetPageData returns.
                pageParam.iPageIndex = condition.iPageIndex;
                pageParam.iPageSize = condition.iPageSize;
                StringBuilder strSql = new StringBuilder();              
                pageParam.sFiled = "  softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date ";
                pageParam.sTableName = "pos_deal";
                // Values are written into the text rather than bound: softid as a number, and each
                // string in quotes with embedded single quotes doubled, so branch_no A'B becomes
                // 'A''B'. Every fragment starts with " and".
                strSql.AppendFormat(" and softid={0}", condition.softid);
                strSql.AppendFormat(" and jh_no='{0}'", condition.jh_no.ToStringEx().Replace("'", "''"));
                strSql.AppendFormat(" and branch_no='{0}'", condition.branch_no.ToStringEx().Replace("'", "''"));
                if (!string.IsNullOrWhiteSpace(condition.deal_no))
                {
                    strSql.AppendFormat(" and deal_no='{0}'", condition.deal_no.Replace("'", "''"));
                }
                // Unlike GetDealTable, only open deals with a null end_date are paged here.
                strSql.AppendFormat(" and end_date is null ");                
                pageParam.sOverKey = "deal_no";
                pageParam.sOrderBy = "deal_no";               
                pageParam.softid = condition.softid;                
                pageParam.sWhere = strSql.ToStringEx();

                // When GetPageData returns null or anything throws, iPageSize stays 0 and the
                // method returns null. Exceptions of any type are logged, not rethrown.
                var queryResult = DalCommand.GetPageData(pageParam, false);
                if (queryResult != null)
                {
                    iPageSize = queryResult.iPageSize;
                    return ToModels(queryResult.dts);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return null;
        }
		#endregion  成员方法
	}
}
