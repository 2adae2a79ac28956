/*
 * Converts DataTable rows from vip queries into model objects. GetList maps every row of a vip
 * table to vip_infoParam and works out is_valid from valid_flag and the start and end dates.
 * GetRuleModel and GetDouModel each read only the first row of their table into a list with at
 * most one entry. The methods share no state and read columns by name: GetList and GetRuleModel
 * expect most of their columns to be present, while GetDouModel checks every column before reading
 * it.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 类VipInfoCommon。
    /// </summary>
    public class VipInfoCommon : BaseCommon
    {

        #region 会员db转model

        /// <summary>
        /// 单条数据转model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        protected virtual List<MILELOR.Food.Model.vip_infoParam> GetList(DataTable dt)
        {
            // One model is added per row, in table order, so an empty table gives an empty list;
            // dt itself must not be null, because dt.Rows is read without a check.
            List<MILELOR.Food.Model.vip_infoParam> lst = new List<MILELOR.Food.Model.vip_infoParam>();
            // Shared across iterations, it holds the current row's end date for the validity test
            // below and is reset to null for rows whose valid_flag is not "1".
            DateTime? now = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];

                MILELOR.Food.Model.vip_infoParam vi = new vip_infoParam();
                // The DataRow indexer returns DBNull rather than null for a missing value and
                // throws for an unknown column. The null checks therefore pass for every row, and
                // each column read this way must exist in dt. Numeric and date fields are also
                // skipped when their string form is empty, which leaves the model's default.
                if (row["softid"] != null && Utils.ToStringEx(row["softid"]) != "")
                {
                    vi.softid = Utils.ToIntEx(row["softid"]);
                }
                if (row["vip_no"] != null)
                {
                    vi.vip_no = Utils.ToStringEx(row["vip_no"]);
                }
                if (row["vipin_id"] != null)
                {
                    vi.vipin_id = Utils.ToStringEx(row["vipin_id"]);
                }
                if (row["vip_pass"] != null)
                {
                    vi.vip_pass = Utils.ToStringEx(row["vip_pass"]);
                }
                if (row["viptype_no"] != null)
                {
                    vi.viptype_no = Utils.ToStringEx(row["viptype_no"]);
                }
                if (row["vip_name"] != null)
                {
                    vi.vip_name = Utils.ToStringEx(row["vip_name"]);
                }
                // py_code and sale_way are read only when the table has these columns, so queries
                // that omit them still map, and the fields keep their defaults.
                if (row.Table.Columns.Contains("py_code"))
                {
                    vi.py_code = Utils.ToStringEx(row["py_code"]);
                }
                if (row.Table.Columns.Contains("sale_way"))
                {
                    vi.sale_way = Utils.ToStringEx(row["sale_way"]);
                }
                if (row["vip_sex"] != null)
                {
                    vi.vip_sex = Utils.ToStringEx(row["vip_sex"]);
                }
                if (row["vip_addr"] != null)
                {
                    vi.vip_addr = Utils.ToStringEx(row["vip_addr"]);
                }
                if (row["vip_zip"] != null)
                {
                    vi.vip_zip = Utils.ToStringEx(row["vip_zip"]);
                }
                if (row["vip_tel"] != null)
                {
                    vi.vip_tel = Utils.ToStringEx(row["vip_tel"]);
                }
                if (row["vip_mobile"] != null)
                {
                    vi.vip_mobile = Utils.ToStringEx(row["vip_mobile"]);
                }
                if (row["vip_fax"] != null)
                {
                    vi.vip_fax = Utils.ToStringEx(row["vip_fax"]);
                }
                if (row["vip_email"] != null)
                {
                    vi.vip_email = Utils.ToStringEx(row["vip_email"]);
                }
                if (row["vip_qq"] != null)
                {
                    vi.vip_qq = Utils.ToStringEx(row["vip_qq"]);
                }
                if (row["vip_wx"] != null)
                {
                    vi.vip_wx = Utils.ToStringEx(row["vip_wx"]);
                }
                // birth_date is converted to a date, while birth_date2 next to it is kept as plain
                // text.
                if (row["birth_date"] != null && Utils.ToStringEx(row["birth_date"]) != "")
                {
                    vi.birth_date = Utils.ToDateTimeEx(row["birth_date"]);
                }
                if (row["birth_date2"] != null)
                {
                    vi.birth_date2 = Utils.ToStringEx(row["birth_date2"]);
                }
                if (row["vip_status"] != null)
                {
                    vi.vip_status = Utils.ToStringEx(row["vip_status"]);
                }
                if (row["valid_flag"] != null)
                {
                    vi.valid_flag = Utils.ToStringEx(row["valid_flag"]);
                }
                if (row["start_date"] != null && Utils.ToStringEx(row["start_date"]) != "")
                {
                    vi.start_date = Utils.ToDateTimeEx(row["start_date"]);
                }
                if (row["end_date"] != null && Utils.ToStringEx(row["end_date"]) != "")
                {
                    vi.end_date = Utils.ToDateTimeEx(row["end_date"]);
                }
                // Amounts and integral values go through Utils.ToDecimal and counts through
                // Utils.ToIntEx, each only after the empty-string check.
                if (row["vip_totamt"] != null && Utils.ToStringEx(row["vip_totamt"]) != "")
                {
                    vi.vip_totamt = Utils.ToDecimal(row["vip_totamt"]);
                }
                if (row["is_integral"] != null)
                {
                    vi.is_integral = Utils.ToStringEx(row["is_integral"]);
                }
                if (row["vip_integral"] != null && Utils.ToStringEx(row["vip_integral"]) != "")
                {
                    vi.vip_integral = Utils.ToDecimal(row["vip_integral"]);
                }
                if (row["sale_nums"] != null && Utils.ToStringEx(row["sale_nums"]) != "")
                {
                    vi.sale_nums = Utils.ToIntEx(row["sale_nums"]);
                }
                if (row["is_spare"] != null)
                {
                    vi.is_spare = Utils.ToStringEx(row["is_spare"]);
                }
                if (row["spare_amt"] != null && Utils.ToStringEx(row["spare_amt"]) != "")
                {
                    vi.spare_amt = Utils.ToDecimal(row["spare_amt"]);
                }
                if (row["totalgive_amt"] != null && Utils.ToStringEx(row["totalgive_amt"]) != "")
                {
                    vi.totalgive_amt = Utils.ToDecimal(row["totalgive_amt"]);
                }
                if (row["credit_amt"] != null && Utils.ToStringEx(row["credit_amt"]) != "")
                {
                    vi.credit_amt = Utils.ToDecimal(row["credit_amt"]);
                }
                if (row["pub_branch"] != null)
                {
                    vi.pub_branch = Utils.ToStringEx(row["pub_branch"]);
                }
                if (row["pub_date"] != null && Utils.ToStringEx(row["pub_date"]) != "")
                {
                    vi.pub_date = Utils.ToDateTimeEx(row["pub_date"]);
                }
                if (row["vip_memo"] != null)
                {
                    vi.vip_memo = Utils.ToStringEx(row["vip_memo"]);
                }
                // viptype_name is optional in the same way as py_code, so tables without that
                // column still map.
                if (row.Table.Columns.Contains("viptype_name"))
                {
                    vi.viptype_name = Utils.ToStringEx(row["viptype_name"]);
                }
                // viparea_no and least_amt are read with no column check and no empty-string
                // guard, so every table passed in must contain them.
                vi.viparea_no = Utils.ToStringEx(row["viparea_no"]);
                vi.least_amt = Utils.ToDecimal(row["least_amt"]);
                // With valid_flag "1" the row is valid only strictly between start_date and
                // end_date. Started yesterday and ending tomorrow gives true; ended an hour ago or
                // starting next week gives false, and a moment equal to either bound also gives
                // false. Any other valid_flag makes it valid regardless of dates.
                if (Utils.ToStringEx(row["valid_flag"]) == "1")
                {
                    // The dates come from the model fields filled above, so a start_date or
                    // end_date skipped for being empty is compared as whatever Utils.ToDateTimeEx
                    // makes of the unset value.
                    now = Utils.ToDateTimeEx(vi.end_date);
                    if (Utils.ToDateTimeEx(vi.start_date) < DateTime.Now && DateTime.Now < now)
                    {
                        vi.is_valid = true;
                    }
                    else
                    {
                        vi.is_valid = false;
                    }
                }
                else
                {
                    now = null;
                    vi.is_valid = true;
                }
                // wx_openid is optional in the same way; when the column is absent, the field
                // stays unset.
                if (row.Table.Columns.Contains("wx_openid") && row["wx_openid"] != null)
                {
                    vi.wx_openid = Utils.ToStringEx(row["wx_openid"]);
                }
                lst.Add(vi);
            }
            return lst;
        }



        /// <summary>
        /// 单条数据转model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Vip_IntegralRule> GetRuleModel(DataTable dt)
        {
            // Only the first row is mapped, so the result holds one rule, or none for a null or
            // empty table; extra rows are ignored.
            List<Vip_IntegralRule> lst = new List<Vip_IntegralRule>();
            if (dt != null && dt.Rows.Count > 0)
            {
                Vip_IntegralRule model = new Vip_IntegralRule();
                // DBNull.ToString() yields an empty string, so a DBNull rule_type or rate_type is
                // stored as "", while empty numeric fields keep their defaults.
                if (dt.Rows[0]["rule_type"] != null)
                {
                    model.rule_type = dt.Rows[0]["rule_type"].ToString();
                }
                if (dt.Rows[0]["integral_rate"] != null && dt.Rows[0]["integral_rate"].ToString() != "")
                {
                    // decimal.Parse uses the current culture and throws FormatException for
                    // non-numeric text, so a value such as "abc" fails the whole call.
                    model.integral_rate = decimal.Parse(dt.Rows[0]["integral_rate"].ToString());
                }
                if (dt.Rows[0]["is_integral"] != null && dt.Rows[0]["is_integral"].ToString() != "")
                {
                    model.is_integral = dt.Rows[0]["is_integral"].ToString();
                }
                if (dt.Rows[0]["rate_type"] != null)
                {
                    model.rate_type = dt.Rows[0]["rate_type"].ToString();
                }
                if (dt.Rows[0]["more_amt"] != null && dt.Rows[0]["more_amt"].ToString() != "")
                {
                    model.more_amt = decimal.Parse(dt.Rows[0]["more_amt"].ToString());
                }
                lst.Add(model);
            }
            return lst;

        }

        /// <summary>
        /// 单条数据转model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<vip_integraldou> GetDouModel(DataTable dt)
        {
            // As with GetRuleModel, only the first row becomes a model, and a null or empty table
            // gives an empty list.
            List<vip_integraldou> lst = new List<vip_integraldou>();
            if (dt != null && dt.Rows.Count > 0)
            {
                vip_integraldou model = new vip_integraldou();
                // Every column is tested with Columns.Contains before it is read, so any subset of
                // these columns can be mapped; a value that is absent, DBNull or empty leaves the
                // field at its default.
                if (dt.Columns.Contains("softid") && dt.Rows[0]["softid"] != null && dt.Rows[0]["softid"].ToString() != "")
                {
                    // softid uses int.Parse and throws on non-integer text, whereas the other
                    // numeric and date fields go through the Utils converters.
                    model.softid = int.Parse(dt.Rows[0]["softid"].ToString());
                }
                if (dt.Columns.Contains("branch_no") && dt.Rows[0]["branch_no"] != null && dt.Rows[0]["branch_no"].ToString() != "")
                {
                    model.branch_no = dt.Rows[0]["branch_no"].ToString();
                }
                if (dt.Columns.Contains("viptype_no") && dt.Rows[0]["viptype_no"] != null && dt.Rows[0]["viptype_no"].ToString() != "")
                {
                    model.viptype_no = dt.Rows[0]["viptype_no"].ToString();
                }
                if (dt.Columns.Contains("dou_id") && dt.Rows[0]["dou_id"] != null && dt.Rows[0]["dou_id"].ToString() != "")
                {
                    model.dou_id = Utils.ToIntEx(dt.Rows[0]["dou_id"]);
                }
                if (dt.Columns.Contains("dou_nums") && dt.Rows[0]["dou_nums"] != null && dt.Rows[0]["dou_nums"].ToString() != "")
                {
                    model.dou_nums = Utils.ToDecimal(dt.Rows[0]["dou_nums"]);
                }
                if (dt.Columns.Contains("dou_type") && dt.Rows[0]["dou_type"] != null && dt.Rows[0]["dou_type"].ToString() != "")
                {
                    model.dou_type = Utils.ToStringEx(dt.Rows[0]["dou_type"]);
                }
                if (dt.Columns.Contains("end_date") && dt.Rows[0]["end_date"] != null && dt.Rows[0]["end_date"].ToString() != "")
                {
                    model.end_date = Utils.ToDateTimeEx(dt.Rows[0]["end_date"]);
                }
                if (dt.Columns.Contains("rate_type") && dt.Rows[0]["rate_type"] != null && dt.Rows[0]["rate_type"].ToString() != "")
                {
                    model.rate_type = Utils.ToStringEx(dt.Rows[0]["rate_type"]);
                }
                if (dt.Columns.Contains("start_date") && dt.Rows[0]["start_date"] != null && dt.Rows[0]["start_date"].ToString() != "")
                {
                    model.start_date = Utils.ToDateTimeEx(dt.Rows[0]["start_date"]);
                }
                // week_str is kept as the raw string from the table and is not parsed.
                if (dt.Columns.Contains("week_str") && dt.Rows[0]["week_str"] != null && dt.Rows[0]["week_str"].ToString() != "")
                {
                    model.week_str = Utils.ToStringEx(dt.Rows[0]["week_str"]);
                }
                if (dt.Columns.Contains("last_date") && dt.Rows[0]["last_date"] != null && dt.Rows[0]["last_date"].ToString() != "")
                {
                    model.last_date = Utils.ToDateTimeEx(dt.Rows[0]["last_date"]);
                }
                if (dt.Columns.Contains("last_change") && dt.Rows[0]["last_change"] != null && dt.Rows[0]["last_change"].ToString() != "")
                {
                    model.last_change = Utils.ToIntEx(dt.Rows[0]["last_change"]);
                }
                // The model is added even when none of the columns was present, which gives a list
                // with one entry holding only default values.
                lst.Add(model);
            }
            return lst;

        }
        #endregion
    }
}
