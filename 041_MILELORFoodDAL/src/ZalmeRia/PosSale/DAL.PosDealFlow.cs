/*
 * Returns the pos_dealflow rows of one deal, with each row's pay_way code replaced by a display
 * name. GetDealDetail calls the private GetDealTable for the rows and returns whatever
 * ToDealModels builds from them.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 数据访问类:PosDealFlow
    /// </summary>
    public class DalPosDealFlow : PosDealFlowCommon, MILELOR.Food.DAL.IDalPosDealFlow
    {
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<MILELOR.Food.Model.pos_dealflow> GetDealDetail(pos_dealflow param)
        {
            DataTable dt = GetDealTable(param);
            List<MILELOR.Food.Model.pos_dealflow> list = ToDealModels(dt);
            if (list != null)
            {
                return list;
            }
            else
            {
                return null;
            }
        }
        DataTable GetDealTable(pos_dealflow param)
        {
            StringBuilder strSql = new StringBuilder();
            // The correlated subquery picks one name per flow row by name_ord. When no source has
            // the row's code, it yields NULL and pay_way comes back NULL.
            strSql.Append("select (select top 1 pay_name ");
            strSql.Append(" from (select pay_way,pay_name,1 as name_ord from bi_payinfo where softid=@softid ");
            // Union removes exact duplicates only; when one code has several names, this softid's
            // name is taken first, then the fixed cash top-up name, then the softid 0 name.
            strSql.Append(" union select pay_way,pay_name,3 as name_ord from bi_payinfo where softid=0 ");
            // This branch supplies the fixed name for code '001' only when this softid has at
            // least one '001' flow row.
            strSql.Append(" union select pay_way ,'现金充值' as pay_name,2 as name_ord from pos_dealflow where softid=@softid and pay_way='001'");
            //增加现金充值           
            strSql.Append(" ) b where b.pay_way=a.pay_way order by b.name_ord) pay_way");
            strSql.Append(" ,softid,deal_no,app_type,branch_jg,jh,work_no,oper_id,start_time,end_time,coin_rate,fini_amt,up_amt,up_flag,jxc_date from pos_dealflow a ");
            strSql.Append(" where softid=@softid");
            // Both softid and deal_no are required, so the result holds the flow rows of a single
            // deal, and the same deal_no under another softid is not returned.
            strSql.Append(" and deal_no=@deal_no");            
            strSql.Append(" order by deal_no");
            SqlParameter[] parameters = {                    
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@deal_no", SqlDbType.VarChar,20)
                };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.deal_no;
            return new DBUtility.DbHelper(param.softid).QueryTable(strSql.ToStringEx(), parameters);
        }      
	}
}
