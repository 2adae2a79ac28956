/*
 * Loads a tenant's payment-gift rules from the vip_fullgive table, ordered by full_amt ascending,
 * and maps each row to a vip_sparegive model.
 */
namespace MILELOR.Food.DAL.VipInfo
{
    using MILELOR.DBUtility;
    using MILELOR.Food.DAL.Interface;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Text;

    /// <summary>
    /// 付款赠送
    /// </summary>
    public class DalVipSpareGive : VipSpareGiveCommon, IVipSpareGive
    {
        /// <summary>
        /// 获取付款赠送
        /// </summary>
        /// <returns></returns>
        public List<vip_sparegive> GetSpareGive(int softid)
        {
            DataTable disData;

            StringBuilder builder = new StringBuilder();
            // 参数值
            SqlParameter[] parameters = {
					        new SqlParameter("@softid", SqlDbType.Int,4)			};
            parameters[0].Value = softid;
            builder.Append("select * from vip_fullgive");
            builder.Append(" where softid=@softid order by full_amt");
            disData = new DbHelper(softid).QueryTable(Utils.ToStringEx(builder), parameters);
            List<vip_sparegive> lsdis = new List<vip_sparegive>();
            vip_sparegive vipSpareGive = new vip_sparegive();

            // A null table yields null rather than an empty list, while a table with no rows
            // yields an empty list, so callers must handle both.
            if (disData == null)
            {
                return null;
            }
            foreach (DataRow dr in disData.Rows)
            {
                // A fresh instance per row is needed because the list stores references, and
                // reusing one object would leave every entry equal to the last row. The column
                // names differ from the model: full_id becomes give_id and full_name becomes
                // give_name.
                vipSpareGive = new vip_sparegive();
                vipSpareGive.give_id = Utils.ToIntEx(dr["full_id"]);
                vipSpareGive.give_name = Utils.ToStringEx(dr["full_name"]);
                vipSpareGive.full_amt = Utils.ToDecimal(dr["full_amt"]);
                vipSpareGive.give_amt = Utils.ToDecimal(dr["give_amt"]);
                vipSpareGive.dou_flag = Utils.ToStringEx(dr["dou_flag"]); 
                lsdis.Add(vipSpareGive);
            }
            return lsdis;
        }

    }
}
