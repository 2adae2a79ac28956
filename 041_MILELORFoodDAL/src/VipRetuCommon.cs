/*
 * Converts each row of a vip_retu table into a vip_retuParam, reading its five columns by name.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
	/// <summary>
	/// 类vip_retu。
	/// </summary>
	public class VipRetuCommon:BaseCommon
    {
        #region vip_retuParam转换
        /// <summary>
        /// 单条数据转model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual List<vip_retuParam> ToModel(DataTable dt)
        {
            // Rows map one to one in table order; an empty table gives an empty list, and dt must
            // not be null, since dt.Rows is read directly.
            List<vip_retuParam> lstVip = new List<vip_retuParam>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                MILELOR.Food.Model.vip_retuParam model = new vip_retuParam();

                // Each of the five columns must exist in dt, or the DataRow indexer throws; a
                // value whose string form is empty is skipped, so the field keeps its default.
                if (dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr["start_integral"] != null && Utils.ToStringEx(dr["start_integral"]) != "")
                {
                    model.start_integral = Utils.ToDecimal(dr["start_integral"]);
                }
                if (dr["retu_type"] != null && Utils.ToStringEx(dr["retu_type"]) != "")
                {
                    // The text columns are copied with ToString, while softid and the decimals go
                    // through the Utils converters.
                    model.retu_type = dr["retu_type"].ToString();
                }
                if (dr["viptype_no"] != null && Utils.ToStringEx(dr["viptype_no"]) != "")
                {
                    model.viptype_no = dr["viptype_no"].ToString();
                }
                if (dr["retu_rate"] != null && Utils.ToStringEx(dr["retu_rate"]) != "")
                {
                    model.retu_rate = Utils.ToDecimal(dr["retu_rate"]);
                }
                lstVip.Add(model);
            }
            return lstVip;
        }
        #endregion
	}
}
