/*
 * Builds document numbers from a template row in sys_sheet_no and a per-date counter in
 * sys_sheet_flow. GetNewSheetNo reads the template, turns its date_format into a date segment, and
 * asks GetSheetFlow for the counter stored under that segment. It then joins sheet_id, branch
 * number, date segment and the zero-padded next counter value from SetFlowNo. Reading never
 * changes the counter: GetSql_sys_sheet_flow_Updata only returns the SQL that increments it, and
 * the caller must run that SQL itself. GetSheetDate_sys repeats the date logic with a fixed
 * item_ver, and IsSheetApprove checks a table's approve_flag.
 */
using System;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ZalmeRia.System
{
    public class BizYunSheetNo
    {
        #region 取单据日期，流水号等

        /// <summary>
        /// Returns an empty sys_sheet_noResult, not null and not an exception, when no template row
        /// matches sheet_id and item_ver; any database exception is logged and rethrown.
        /// </summary>
        public sys_sheet_noResult GetNewSheetNo(sys_sheet_noParam param)
        {
            try
            {
                sys_sheet_noResult oM = new sys_sheet_noResult();
                sys_sheet_noResult oRes = new sys_sheet_noResult();
                
                // The template row is matched with softid=0 in the WHERE clause regardless of
                // param.softid, which only goes to DbHelper; top 1 keeps a single row if several
                // match.
                string sSql = String.Format("select top 1 softid,sheet_id,sheet_name,date_format,flow_num from sys_sheet_no where softid=0 and sheet_id = '{0}' and item_ver='{1}'", SqlText(param.sheet_id), SqlText(param.item_ver));
                DataTable dt = new DbHelper(Convert.ToInt32(param.softid)).QueryTable(sSql);
                if (dt == null || dt.Rows.Count <= 0)
                {
                    return oM;
                }
                else
                {
                    oRes.softid = UtilityHandler.ToInt(dt.Rows[0]["softid"]);
                    oRes.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "").Trim();
                    oRes.sheet_name = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_name"], "").Trim();
                    oRes.date_format = UtilityHandler.GetEmpty(dt.Rows[0]["date_format"], "").Trim();
                    oRes.flow_num = UtilityHandler.ToInt(dt.Rows[0]["flow_num"]);
                }

                if (oRes == null)
                {
                    return oM;
                }

                //处理获取单据日期
                string sheet_date = "顺序流水";
                // Each format is built from the local clock with months and days padded to two
                // digits, so month 3 gives "03". "无" and any unknown format keep the "顺序流水" marker
                // value, which later drops the date segment from the number but is still used as
                // the counter's sheet_date.
                switch (oRes.date_format)
                {
                    case "YYYYMM":
                        sheet_date = DateTime.Now.Year + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString());
                        break;
                    case "YYMMDD":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day : DateTime.Now.Day.ToString());
                        break;
                    case "YYYY":
                        sheet_date = DateTime.Now.Year.ToString();
                        break;
                    case "YYMM":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString());
                        break;
                    case "YYYYMMDD":
                        sheet_date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day : DateTime.Now.Day.ToString());
                        break;
                    case "YY":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2);
                        break;
                    case "无":
                        sheet_date = "顺序流水";
                        break;
                    default:
                        sheet_date = "顺序流水";
                        break;
                }

                //处理获取编号--------- 
                #region 获取网点编码并且判断逻辑
                int? iValue = 1;
                string sbranch_no = param.current_branch_no ;
                // shead_no is the date segment placed in the number: empty when the marker is set,
                // otherwise equal to sheet_date.
                string shead_no = sheet_date == "顺序流水" ? "" : sheet_date;

                sys_sheet_noParam oNoParam = new sys_sheet_noParam();
                oNoParam.softid = param.softid;
                oNoParam.sheet_id = param.sheet_id;
                oNoParam.sheet_date = sheet_date;
                oNoParam.sheet_no_other = oRes.sheet_id.Trim() + sbranch_no + shead_no;
                oNoParam.flow_num = oRes.flow_num;
                // The counter is looked up by softid, sheet_id and sheet_date only, so branches
                // share one counter per document type and date segment. With the marker value,
                // every number of that type draws from a single running counter.
                sys_sheet_flowResult oflowResult = GetSheetFlow(oNoParam);
                if ( oflowResult != null )
                {
                    // A missing row, a null value or a value below 1 all start at 1; otherwise the
                    // next number is the stored value plus 1, so stored 41 gives 42.
                    if ( oflowResult.sheet_value != null && oflowResult.sheet_value >= 1 )
                        iValue = oflowResult.sheet_value + 1;
                }
                string sFlowNo = SetFlowNo(oRes.flow_num, iValue);

                oM.sheet_date = sheet_date;
                oM.current_branch_no = param.current_branch_no;
                // Example: sheet_id "PO", branch "01", a no-date format, next value 42 and
                // flow_num 4 give "PO010042".
                oM.new_sheet_no = oRes.sheet_id.Trim() + sbranch_no + shead_no + sFlowNo;
                oM.sheet_id = oRes.sheet_id.Trim();
                oM.sheet_name = oRes.sheet_name.Trim();
                oM.branch_no = param.current_branch_no;
                oM.date_format = oRes.date_format.Trim();
                // sheet_value holds the counter as read, not the value used in new_sheet_no, which
                // is one higher once a counter row exists.
                oM.sheet_value = oflowResult.sheet_value;
                oM.flow_num = oRes.flow_num;
                #endregion
                return oM;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取单据单据日期顺序流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public sys_sheet_flowResult GetSheetFlow(sys_sheet_noParam param)
        {
            // Returns an object with default fields, rather than null, when the key is incomplete
            // or no row exists; GetNewSheetNo then sees a null sheet_value.
            sys_sheet_flowResult oM = new sys_sheet_flowResult();
            try
            {
                // GetNewSheetNo always passes a non-empty sheet_date, since the marker value
                // stands in when there is no date segment.
                if (string.IsNullOrEmpty(param.sheet_id) || string.IsNullOrEmpty(param.sheet_date))
                {
                    return oM;
                }
                //判断同一天是否已经开始穿单，并获得sheet_value
                string sSql1 = string.Format("select top 1 sheet_id,sheet_date,sheet_value from sys_sheet_flow where softid={0} and sheet_id='{1}' and sheet_date='{2}'", param.softid, SqlText(param.sheet_id), SqlText(param.sheet_date));                       
                DataTable dt = new DbHelper(Convert.ToInt32(param.softid)).QueryTable(sSql1);
                if (dt == null || dt.Rows == null)
                {
                    return oM;
                }
                if (dt.Rows.Count <= 0)
                {
                    return oM;
                }
                oM.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "");
                oM.sheet_date = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_date"], "");
                // GetNewSheetNo reads only sheet_value; the key fields are echoed back as stored.
                oM.sheet_value = UtilityHandler.ToInt(dt.Rows[0]["sheet_value"]);
                return oM;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
        }
        #endregion

        #region 新版C#订货后台,云端走不起,只能将部分方法移到这里来
        /// <summary>
        /// 设置单据流水号
        /// </summary>
        /// <param name="flow_num">显示的流水号位数</param>
        /// <param name="sheet_value">单据流水</param>
        /// <returns>返回按位数补零的流水号</returns>
        string SetFlowNo(int? flow_num, int? sheet_value)
        {
            try
            {
                string sFlowNo = string.Empty;
                // A null flow_num or one below 3 turns padding off: flow_num 2 with value 7 gives
                // "7", while flow_num 4 gives "0007".
                int FlowNum = flow_num == null || flow_num < 3 ? 0 : flow_num.Value;
                // A null or non-positive value is treated as 1.
                int SheetValue = sheet_value == null || sheet_value < 1 ? 1 : sheet_value.Value;
                // Values already as long as flow_num, or longer, are returned unpadded and never
                // truncated, so 12345 with flow_num 4 stays "12345".
                if (SheetValue.ToString().Length < FlowNum)
                {
                    for (int i = 0; i < (flow_num.Value - SheetValue.ToString().Length); i++)
                    {
                        sFlowNo += "0";
                    }
                    sFlowNo += SheetValue.ToString();
                }
                else
                {
                    sFlowNo = SheetValue.ToString();
                }

                return sFlowNo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Computes only the date segment for a sheet_id, using the same formats as GetNewSheetNo.
        /// It throws instead of returning an empty result when sheet_id is blank or no template row
        /// is found.
        /// </summary>
        public string GetSheetDate_sys(int softid, string sheet_id)
        {
            try
            {
                string sheet_date = string.Empty;
                sheet_id = string.IsNullOrEmpty(sheet_id) ? "" : sheet_id.Trim();
                string item_ver = "4"; //总部sheet_id获取规则一致，都从4版获取
                if (string.IsNullOrEmpty(sheet_id))
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：系统代号sheet_id 为空!");
                }
                sys_sheet_noResult oRes = new sys_sheet_noResult();
                // item_ver is fixed to "4" here, unlike GetNewSheetNo, which takes it from the
                // caller; the template is still matched with softid=0 while the softid argument
                // goes to DbHelper.
                string sSql = string.Format("select softid,sheet_id,sheet_name,date_format,flow_num from sys_sheet_no where softid=0 and sheet_id = '{0}' and item_ver='{1}'", SqlText(sheet_id), item_ver);
                DataTable dt = new DbHelper(softid).QueryTable(sSql);
                if (dt == null || dt.Rows == null)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!");
                }
                if (dt.Rows.Count <= 0)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!!");
                }
                else
                {
                    oRes.softid = UtilityHandler.ToInt(dt.Rows[0]["softid"]);
                    oRes.sheet_id = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_id"], "").Trim();
                    oRes.sheet_name = UtilityHandler.GetEmpty(dt.Rows[0]["sheet_name"], "").Trim();
                    oRes.date_format = UtilityHandler.GetEmpty(dt.Rows[0]["date_format"], "").Trim();
                    oRes.flow_num = UtilityHandler.ToInt(dt.Rows[0]["flow_num"]);
                }

                if (oRes == null)
                {
                    throw new Exception("在获取单据日期过程中发生异常，原因：查询无记录!!!");
                }

                //处理获取单据日期
                switch (oRes.date_format)
                {
                    case "YYYYMM":
                        sheet_date = DateTime.Now.Year + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString());
                        break;
                    case "YYMMDD":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day : DateTime.Now.Day.ToString());
                        break;
                    case "YYYY":
                        sheet_date = DateTime.Now.Year.ToString();
                        break;
                    case "YYMM":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2) + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString());
                        break;
                    case "YYYYMMDD":
                        sheet_date = DateTime.Now.Year.ToString() + (DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month : DateTime.Now.Month.ToString()) + (DateTime.Now.Day < 10 ? "0" + DateTime.Now.Day : DateTime.Now.Day.ToString());
                        break;
                    case "YY":
                        sheet_date = DateTime.Now.Year.ToString().Substring(2, 2);
                        break;
                    // No-date and unknown formats yield an empty string here. GetNewSheetNo
                    // instead keys the counter with the marker value in that case, so the two
                    // results differ for such templates.
                    case "无":
                        sheet_date = "";
                        break;
                    default:
                        sheet_date = "";
                        break;
                }

                return sheet_date;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Builds, but does not run, the SQL that advances the counter for softid, sheet_id and
        /// sheet_date. Once it runs, the stored value matches the number GetNewSheetNo computed for
        /// the same key, because a missing row becomes 1 and an existing row gains 1.
        /// </summary>
        public static string GetSql_sys_sheet_flow_Updata(int softid, string sheet_id,string sheet_date)
        {
            try
            {
                //店铺除了自己的单子需要处理外，从总部过来的单据远程inend保存总部的流水信息也需要进行相应的处理，此时的sheet_id=系统代号+总部网店编码
                string sSql = string.Empty;
                if (new DbHelper(softid).GetCount(softid, "sys_sheet_flow", "softid='" + softid + "' and sheet_id ='" + SqlText(sheet_id) + "' AND sheet_date ='" + SqlText(sheet_date) + "'") <= 0)
                {
                    // The insert takes updlock and holdlock on its not-exists check, so concurrent
                    // runs of this SQL cannot both insert; when a row already exists, @@rowcount
                    // is 0 and the same batch falls back to the increment.
                    sSql = string.Format("insert into sys_sheet_flow(softid,sheet_id,sheet_date,sheet_value) select {0},'{1}','{2}',1 where not exists (select 1 from sys_sheet_flow with (updlock, holdlock) where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'); if @@rowcount = 0 update sys_sheet_flow set sheet_value = sheet_value + 1 where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'", softid, SqlText(sheet_id), SqlText(sheet_date));
                }
                else
                {
                    // With a row already present, a plain increment is returned; it adds 1 to
                    // whatever is stored.
                    sSql = string.Format("update sys_sheet_flow set sheet_value = sheet_value + 1 where softid='{0}' and sheet_id = '{1}' and  sheet_date = '{2}'", softid, SqlText(sheet_id), SqlText(sheet_date));
                }
                return sSql;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when a row in tablename has this softid and sheet_no with approve_flag
        /// '1'. A blank sheet_no returns false before tablename is checked, and an empty tablename
        /// then throws.
        /// </summary>
        public static bool IsSheetApprove(int softid, string tablename, string sheet_no)
        {
            bool bRes = false;
            try
            {
                tablename = UtilityHandler.GetEmpty(tablename, "").Trim();
                sheet_no = UtilityHandler.GetEmpty(sheet_no, "").Trim();
                if (string.IsNullOrEmpty(sheet_no))
                {
                    return bRes;
                }

                if (string.IsNullOrEmpty(tablename))
                {
                    throw new Exception("在验证单据是否已审时，发生异常: 表名不能为空!");
                }

                if (new DbHelper(softid).GetCount(softid, tablename, string.Format("softid={0} and sheet_no='{1}' and approve_flag='1'", softid, SqlText(sheet_no))) > 0)
                {
                    bRes = true;
                    return bRes;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizYunSheetNo), ex);
                throw ex;
            }
            return bRes;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubles single quotes so a value stays inside its quoted SQL literal; a null value
            // becomes an empty string through Convert.ToString.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
