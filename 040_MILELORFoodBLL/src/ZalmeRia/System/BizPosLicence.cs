/*
 * Checks whether a site's licence is still valid: GetPageLst gets a token through GetToken, passes
 * it with the same condition to BizLicenceSrv.GetJhInfo, and wraps the record in a
 * PageQueryResult. Failures, including exceptions, come back as bResult=false with errMsg, so
 * callers must check bResult before using Result.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ZalmeRia.System
{
    public class BizPosLicence : IBase<sys_jhParam, BizResult>
    {
        public override PageQueryResult<sys_jhParam> GetPageLst(sys_jhParam condition)
        {
            PageQueryResult<sys_jhParam> oRes = new PageQueryResult<sys_jhParam>();
            try
            {
                //处理获取该站点授权信息
                sys_jhParam oJh = BizLicenceSrv.GetJhInfo(GetToken(condition), condition);
                // Null and expired records fail with different messages; Result is set only when
                // jh_end is not before the local current time.
                if (oJh != null)
                {
                    //处理判断此站点的有效日期是否过期 不过期返回true
                    if (oJh.jh_end < DateTime.Now)
                    {
                        oRes.bResult = false;
                        oRes.errMsg = "授权信息已经过期，请联系经销商进行延期！";
                    }
                    else
                    {
                        oRes.bResult = true;
                        oRes.Result = oJh;
                    }
                }
                else
                {
                    oRes.bResult = false;
                    oRes.errMsg = "无法获取此站点授权信息，请联系经销商确认是否已经授权！";
                }
            }
            catch (Exception ex)
            {
                oRes.bResult = false;
                oRes.errMsg = ex.Message;
            }
            return oRes;
        }

        /// <summary>
        /// On a failed token request this returns an empty string, and GetJhInfo is still called
        /// with it.
        /// </summary>
        private String GetToken(sys_jhParam condition)
        {
            string sToken = string.Empty;
            GettokenResult oRes = BizLicenceSrv.GetToken(condition.softid.ToString(),
                condition.item_id, "0");
            if (oRes.bResult)
            {
                sToken = Utils.ToStringEx(oRes.oResult);
            }
            return sToken;
        }
    }
}
