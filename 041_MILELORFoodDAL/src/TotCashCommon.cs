/*
 * Maps report rows to RptTotCashResult objects, one per row, with pay_amt as a decimal and the
 * other five fields as strings.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class TotCashCommon
    {
        protected List<RptTotCashResult> ToCash(DataTable dt)
        {
            List<RptTotCashResult> ls = new List<RptTotCashResult>();

            // The null-conditional chain makes a null table or null Rows yield null, and null > 0
            // is false, so both cases, like an empty table, return the empty list.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow item in dt.Rows)
                {
                    ls.Add(new RptTotCashResult
                    {
                        oper_id= Utils.ToStringEx(item["oper_id"]),
                        oper_name=Utils.ToStringEx(item["oper_name"]),
                        pay_type= Utils.ToStringEx(item["pay_type"]),
                        pay_way=Utils.ToStringEx(item["pay_way"]),
                        pay_name= Utils.ToStringEx(item["pay_name"]),
                        pay_amt=Utils.ToDecimal(item["pay_amt"])
                    });
                }
            }

            return ls;
        }
    }
}
