/*
 * Loads finished deal records for one softid, jh_no and branch_no. GetDealTable runs a
 * parameterised query through DbHelper, and GetDealList turns the resulting table into pos_deal
 * objects with the inherited ToModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class DalDeal : DealCommon, Interface.IDalDeal
    {

        public List<pos_deal> GetDealList(pos_deal param)
        {
            DataTable dt = GetDealTable(param);
            var dataModel = ToModel(dt);
            if (dataModel == null)
            {
                return null;
            }
            return dataModel;
        }
        private DataTable GetDealTable(pos_deal param)
        {
            var sb = new StringBuilder();
            // Each pos_deal row is returned with fini_amt summed over its pos_dealflow rows, and
            // the inner join drops deals that have no flow rows.
            sb.Append("select a.*,sum(b.fini_amt) as fini_amt ");
            sb.Append(@" from  pos_deal a
                                        inner join pos_dealflow b
                                        on a.softid=b.softid and a.deal_no=b.deal_no ");
            sb.Append(" where a.softid=@softid ");
            sb.Append(" and a.jh_no=@jh_no and a.branch_no=@branch_no" );
            if (!string.IsNullOrWhiteSpace(param.deal_no))
            {
                sb.Append(" and a.deal_no=@deal_no ");
            }
            // Only deals that have an end_date are returned.
            sb.Append(" and a.end_date is not null ");
            // Because the select uses a.* alongside an aggregate, SQL Server requires every
            // pos_deal column to appear in this group by, so a column added to pos_deal must be
            // added here as well.
            sb.Append(" group by a.softid,a.deal_no,jh_no,branch_no,a.oper_id,[start_date],work_amt,end_date,appr_flag,appr_date ");
            sb.Append(" order by a.deal_no");
            SqlParameter[] parameters = {
			        new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@branch_no", SqlDbType.VarChar,20),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.jh_no;
            parameters[2].Value = param.branch_no;
            parameters[3].Value = param.deal_no;
            DbHelper dhelp = new DbHelper(param.softid);
            return dhelp.QueryTable(Utils.ToStringEx(sb), parameters);
        }
        
    }
}
