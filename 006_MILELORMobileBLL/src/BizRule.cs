/*
 * Computes settlement due dates for suppliers and trading partners, and checks whether a document
 * may be approved while stock counts are still pending. SupCustDateRule takes a settlement mode
 * code, a period in days, a settlement day of month and a base date. It returns a date-only value
 * for each listed mode, or the base date untouched for any other code. GetCheckRecord reads a
 * system setting and passes it with the document identifiers to a database function. It reports
 * the verdict in Result.key, while bResult only reports whether the lookups ran.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using MILELOR.Mobile.Model;
namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 业务规则业务类
    /// </summary>
    public  class BizRule
    {
        /// <summary>
        /// 供应商往来单位日期规则类
        /// </summary>
        public DateTime SupCustDateRule(string check_out_flag, int check_out_day, int check_out_date, DateTime dt)
        {   
            //业务规则按照，结账方式(1按天/2月结/5指定日期结/6跨月结)，结账周期， 指定结账日期
             MILELOR.Utility.Log.WriteDebug(this.GetType(), "结账方式：" + check_out_flag + "，结账周期：" + check_out_day + "，指定结账日期：" + check_out_date);
            // dtSup starts as the current time and is replaced in every case below.
            DateTime dtSup=System.DateTime.Now;

            // Every branch except default rebuilds the date from a yyyy-MM-dd or yyyy-MM-01
            // string, so the result falls at midnight and the time of dt is dropped.
            switch (check_out_flag)
            {
                case "1":
                    // Mode 1 adds the period to dt; for example, day 28 of a 30-day month plus 5
                    // days gives day 3 of the next month, and a negative period moves backwards.
                    dtSup = System.DateTime.Parse((dt.AddDays(check_out_day)).ToString("yyyy-MM-dd"));
                    break;
                case "2":
                    // A setting of 99 selects the last day of dt's month: the first of the month,
                    // one month on, then one day back.
                    if (check_out_date == 99)
                        dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(1).AddDays(-1);
                    else {
                        // The day compared is dt's day of month; a setting before that day moves
                        // settlement to next month.
                        if (check_out_date < dt.Day)
                        {
                            // Example: dt on day 20 with a setting of 10 gives day 10 of the next
                            // month.
                            dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(1).AddDays(check_out_date - 1);
                            Utility.Log.WriteDebug(this.GetType(), "结账方式check_out_date:" + check_out_date + "dtSup.Day:" + dtSup.Day);
                        }
                        else {
                            // A setting equal to or after dt's day stays in this month, so day 20
                            // with setting 25 gives day 25. A setting past the month's length
                            // spills over through AddDays, so 31 in a 30-day month gives day 1 of
                            // the next month.
                            dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddDays(check_out_date - 1);
                            Utility.Log.WriteDebug(this.GetType(), "结账方式check_out_date:" + check_out_date + "dtSup.Day:" + dtSup.Day);
                        }
                    }    
                    break;

                case "5":
                    if (check_out_date == 99)
                    {
                        if (dt.Month == 12)
                        {
                            dtSup = System.DateTime.Parse(dt.ToString("yyyy-12-31"));
                        }
                        else
                        {
                            // For months other than December, 99 gives the last day of the
                            // following month: the first of dt's month, two months on, then one
                            // day back.
                            dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(2).AddDays(-1);
                        }

                    }
                    else
                    {
                        // Any other setting lands in the next month whatever dt's day is; for
                        // example, setting 15 gives day 15 of the next month.
                        dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(1).AddDays(check_out_date-1);
                    }

                    break;
                case "6":
                    // Mode 6 counts the period from the first of the next month, so a period of 0
                    // gives day 1 and a period of 5 gives day 6 of that month.
                    dtSup = System.DateTime.Parse(dt.ToString("yyyy-MM-01")).AddMonths(1).AddDays(check_out_day);
                    break;
                default:
                    // Unknown mode codes, null included, return dt as given, time of day included.
                    dtSup = dt;
                    break;
            }
            return dtSup;
        }

        /// <summary>
        /// 获取审核前还没有执行完的盘点单
        /// </summary>
        public Result GetCheckRecord(string sheet_code, string sheet_no) {

            Result res = new Result();
            try
            {
                // The lock setting is read as a string and passed to the database function, and
                // its value also chooses the message below.
                string lock_store = MILELOR.Utility.UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(" select sys_var_value from sys_t_system where sys_var_id='pd_lock_store' "));
                
               // Null sheet identifiers are sent as empty strings so that every parameter carries
               // a value; any positive count blocks approval.
               int is_check_record= MILELOR.Utility.UtilityHandler.ToIntEx( MILELOR.DBUtility.DbHelperSQL.GetSingle("SELECT dbo.get_check_record(@sheet_code,@sheet_no,@lock_store) ",
                   new SqlParameter("@sheet_code", sheet_code ?? string.Empty),
                   new SqlParameter("@sheet_no", sheet_no ?? string.Empty),
                   new SqlParameter("@lock_store", lock_store ?? string.Empty)));
               if (is_check_record > 0)
               {
                   // Both branches set key "1" and differ only in wording. The message names the
                   // store lock when the setting is "1" and the document number otherwise.
                   if (lock_store == "1")
                   {
                       res.key="1";
                       res.errMsg = "该仓库存在还没有审核的盘点单，只能保存，不能进行审核操作";
                   }
                   else {
                       res.key = "1";
                       res.errMsg = "单据[" + sheet_no + "]坐在了盘点前，只能保存，不能进行审核";
                   }
               }
               else { 
                   // Key "0" tells the caller that approval may go ahead.
                   res.key = "0"; 
               }

               
               

                // bResult true only means the lookups ran, so callers must read key for the
                // verdict.
                res.bResult = true;
            }
            catch (Exception ex)
            {
                // On failure key keeps its initial value, and only bResult false and the exception
                // text tell the caller what happened.
                res.errMsg = ex.Message;
                res.bResult = false;
            }
            return res;
        }
    }
}
