/*
 * Reads the integral rule for one softid, limited to the row whose rule_type is '00', through a
 * parameterized query, and maps the result into a Vip_IntegralRule with ToModel, returning null
 * when nothing is found.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia.VipInfo
{
	/// <summary>
	/// 数据访问类:Vip积分规则
	/// </summary>
    public class DalVipIntegral: VipIntegralCommon, IVipIntegral
    {
        public Vip_IntegralRule GetModel(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dataTable = null;
            strSql.Append(" select softid,rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid " +
                          " and  rule_type='00'"
                            );
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4)
			};
            parameters[0].Value = softid;               
            dataTable = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            // If several rows match, only the first is mapped; a null table or zero rows gives
            // null, so callers must handle a missing rule.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return ToModel(dataTable.Rows[0]);
            }
            return null;
        }
    }
}
