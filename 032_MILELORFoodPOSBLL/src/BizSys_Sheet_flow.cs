/*
 * Asks the us_sheet endpoint for the highest sheet number for a given sheet type and today's date,
 * and returns the first row of the reply or null. It always goes through AliSrvProxy, whatever
 * IsCloudModel says.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizSys_Sheet_flow
    {
        /// <summary>
        /// 获取新单据号
        /// </summary>
        /// <param name="sheet_flowParam"></param>
        /// <returns></returns>
        public static sys_sheet_flowParam GetNewSys_sheet_flowParam(sys_sheet_flowParam sheet_flowParam)
        {
            PageQueryResult<sys_sheet_flowParam> result = new PageQueryResult<sys_sheet_flowParam>();
            sys_sheet_flowParam param = new sys_sheet_flowParam();
            try
            {
                param.bizType = BizType.PageQueryMaxNO;
                param.softid = SysParam.softId;
                param.sheet_id = sheet_flowParam.sheet_id;
                // The date key uses the local clock as six digits: two-digit year, month and day.
                param.sheet_date = DateTime.Now.ToString("yyMMdd");
                result = AliSrvProxy.WebRequestQuery<sys_sheet_flowParam>(pubQueryModel.us_sheet, param);
                // null comes back for a failed call and for a missing or empty list alike, and the
                // catch below also ends in null, so callers cannot tell these cases apart and must
                // check for null.
                if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                    return result.LstResult[0];
                else
                    return null;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return null;
        }


    }
}
