/*
 * Checks a report query's date range from JSON, then delegates the query to a business object
 * created by name, always answering with serialized Result JSON.
 */
using System;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLQianTaiReport
    {
        public string SelectJinXiaoReport(string param)
        {
            Result rst = new Result();
            rst.bResult = false;
            string retStr = string.Empty;

            try
            {
                Log.WriteInfo(typeof(BLQianTaiReport), "进销日报 = " + param);

                var modle = JsonHelp.ToObject<JinXiaoReportParam>(param);

                // Early returns inside try still run the finally, but the value they return is
                // computed first and matches what finally produces.
                if (null == modle || string.IsNullOrWhiteSpace(modle.start_date))
                {
                    rst.errMsg = "开始日期不能为空";
                    return JsonHelp.ToString(rst);
                }

                if (string.IsNullOrWhiteSpace(modle.end_date))
                {
                    rst.errMsg = "结束日期不能为空";
                    return JsonHelp.ToString(rst);
                }

                // An unparseable date throws in Convert.ToDateTime and is reported through the
                // catch. Equal start and end dates pass this check.
                if (Convert.ToDateTime(modle.start_date.Trim()) > Convert.ToDateTime(modle.end_date.Trim()))
                {
                    rst.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    retStr = JsonHelp.ToString(rst);
                    return retStr;
                }
                rst = GetInstance().SelectJinXiaoReport(modle);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidShouYing), ex);
                rst.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.smt_fail_others);
                rst.errMsg = ((int)ErrorCode.smt_fail_others).ToString();
                rst.sErrCodeMsg = ex.Message;
            }
            finally
            {
                retStr = JsonHelp.ToString(rst);
            }

            return retStr;
        }

        /// <summary>
        /// If the object created by name does not implement IBizQianTaiReport, the cast throws, and
        /// the caller's catch handles it.
        /// </summary>
        private IBizQianTaiReport GetInstance()
        {
            return (IBizQianTaiReport)BizCommand.Create("BizQianTaiReport");
        }
    }
}
