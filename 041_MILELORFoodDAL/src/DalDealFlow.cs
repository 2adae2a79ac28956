/*
 * Fetches the pos_dealflow rows of one deal within a softid and maps them to pos_dealflow objects
 * via the inherited ToModel. The payment code is replaced by a display name on the way.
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
    public class DalDealFlow : DealFlowCommon, Interface.IDalDealFlow
    {

        public List<pos_dealflow> GetDealDetail(pos_dealflow param)
        {
            var dt = GetDealTable(param);
            var dataModel = ToModel(dt);
            if (dataModel == null)
            {
                return null;
            }
            return dataModel;
        }
        private DataTable GetDealTable(pos_dealflow param)
        {
            var sb = new StringBuilder();
            // The pay_way output column holds a name, not the code, because the subquery takes the
            // match with the lowest pri. A tenant's own bi_payinfo entry (1) beats the fixed
            // '现金充值' label for code '001' (2), which beats the softid 0 entries (3). With no match
            // at all, the column is NULL.
            sb.Append(@"select (select top 1 pay_name from (select pay_way,pay_name,1 as pri from bi_payinfo where softid=@softid ");
            sb.Append(" union select pay_way,pay_name,3 as pri from bi_payinfo where softid=0 ");
            sb.Append(" union select pay_way ,'现金充值' as pay_name,2 as pri from pos_dealflow where softid=@softid and pay_way='001'");
            sb.Append(" ) b where b.pay_way=a.pay_way order by b.pri) pay_way");
            sb.Append(" ,softid,deal_no,app_type,branch_jg,jh,work_no,oper_id,start_time,end_time,coin_rate,fini_amt,up_amt,up_flag,jxc_date from pos_dealflow a ");
            sb.Append(" where softid=@softid");
            sb.Append(" and deal_no=@deal_no");
            sb.Append(" order by deal_no");
            SqlParameter[] parameters = {
			        new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@deal_no", SqlDbType.VarChar,20)
			        };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.deal_no;

            DbHelper dhelp = new DbHelper(param.softid);
            return dhelp.QueryTable(Utils.ToStringEx(sb), parameters);
        }
    }
}
