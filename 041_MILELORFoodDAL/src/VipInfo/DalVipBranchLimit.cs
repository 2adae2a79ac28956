/*
 * Reads the branch rules for a VIP area and checks whether a branch is direct-run, each call
 * opening its own DbHelper for the given softid. GetVipBranchMasterLst returns the group-level
 * default row for a softid and viparea_no. GetVipBranchDetsilLst returns the per-branch can_spare
 * and can_integral overrides. IsDirectBranch answers from bi_branch alone. None of the methods
 * depends on another, so they can be called in any order.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.Common;

namespace MILELOR.Food.DAL.VipInfo
{
    public class DalVipBranchLimit : VipBranchLimitCommon,IVipBranchLimit
    {
        /// <summary>
        /// 查询集团的默认分店返回
        /// </summary>
        /// <param name="vipareaNo"></param>
        /// <returns></returns>
        public DataTable GetVipBranchMasterLst(int softid, string vipareaNo)
        {
            StringBuilder strSql = new StringBuilder();

            // branch_all, can_spare and can_integral come back as stored; the caller reads them
            // from the DataTable.
            strSql.Append("select  viparea_no,branch_all,can_spare,can_integral from vip_branchlimit_master ");
            
            strSql.Append(" where softid=@softid and viparea_no=@viparea_no   ");
                
            
            // ADO.NET cuts string values to the declared Size, so a viparea_no longer than 4
            // characters is sent cut down and may match a different row.
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int,11),
                    new SqlParameter("@viparea_no", SqlDbType.VarChar,4) 			             
			};
            parameters[0].Value = softid;
            parameters[1].Value = vipareaNo;
            DbHelper db = new DbHelper(softid);
            return db.QueryTable(strSql.ToStringEx(), parameters); 
            
        }

        /// <summary>
        /// 分店使用的折扣
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="vipareaNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetVipBranchDetsilLst(int softid, string vipareaNo, string branchNo)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select  can_spare,can_integral from vip_branchlimit_detail");

            // The caller's branchNo is matched against branch_jg, not branch_no; an empty table
            // means no override row exists for that branch.
            strSql.Append(" where softid=@softid and viparea_no=@viparea_no and branch_jg=@branch_jg ");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int,11),
                     new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
                      new SqlParameter("@branch_jg", SqlDbType.VarChar,4)
			 
			};
            parameters[0].Value = softid;
            parameters[1].Value = vipareaNo;
            parameters[2].Value = branchNo;
            DbHelper db = new DbHelper(softid);
            return db.QueryTable(strSql.ToStringEx(), parameters); 
        }


        /// <summary>
        /// 判断分店是否是直营店
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool IsDirectBranch(int softid, string branchNo)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select count(1) from bi_branch");
          
            // Only rows with branch_type '1' count, so an unknown branch and a branch of any other
            // type both give false.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and branch_type='1'");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int,11),
                     new SqlParameter("@branch_no", SqlDbType.VarChar,6)
			 
			};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            DbHelper db = new DbHelper(softid);
           
            // A count of 1 or more, for example with duplicate branch rows, still yields true.
            return db.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0;
        }
    }
}
