/*
 * Maps one integral-rule DataRow to a Vip_IntegralRule, parsing the numeric columns and copying
 * the text columns.
 */
using System.Data;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 类VipIntegral。
    /// </summary>
    public class VipIntegralCommon:BaseCommon
    {
        /// <summary>
        /// A null row gives a new model with default values rather than null. Otherwise every
        /// listed column must exist in the row's table, and empty numeric values are skipped.
        /// softid and the decimals are parsed with int.Parse and decimal.Parse, which throw on
        /// non-numeric text.
        /// </summary>
        public Vip_IntegralRule ToModel(DataRow row)
        {
            Vip_IntegralRule model = new Vip_IntegralRule();
            if (row != null)
            {
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // A DBNull rule_type or rate_type is stored as an empty string.
                if (row["rule_type"] != null)
                {
                    model.rule_type = row["rule_type"].ToString();
                }
                if (row["integral_rate"] != null && row["integral_rate"].ToString() != "")
                {
                    model.integral_rate = decimal.Parse(row["integral_rate"].ToString());
                }
                if (row["is_integral"] != null && row["is_integral"].ToString() != "")
                {
                    model.is_integral = row["is_integral"].ToString();
                }
                if (row["rate_type"] != null)
                {
                    model.rate_type = row["rate_type"].ToString();
                }
                if (row["more_amt"] != null && row["more_amt"].ToString() != "")
                {
                    model.more_amt = decimal.Parse(row["more_amt"].ToString());
                }
            }
            return model;
        }
    }
}
