/*
 * Sends voucher requests from the POS. Each method fills a vip_trading_stampParam with the
 * software id, a BizType value and, where needed, branch, operator or date fields, then passes it
 * through AliSrvProxy to the BizSrv.电子兑换券 service. Query methods use WebRequestQuery and return a
 * PageQueryResult; the others use WebRequest and return a BizResult. Every method catches
 * exceptions, logs them under the BizLog type and returns a result with bResult false and the
 * exception message.
 */
using System;
using System.Data;


using MILELOR.Utility;
using MILELOR.Food.Model;


using MILELOR.SrvProxy;

using MILELOR.Food.Model.GiftVoucher;

namespace MILELOR.Food.POS.BLL
{
    public class BizGiftVoucher
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="card_status">卡状态</param>
        /// <param name="vip_no">会员名称</param>
        /// <param name="card_id">面额</param>
        /// <returns></returns>
        public PageQueryResult<vip_trading_stampParam> GetSale(string card_status, string vip_no, string card_id)
        {
            // The result starts as an empty object so that the catch block has something to mark
            // as failed.
            var result = new PageQueryResult<vip_trading_stampParam>();

            string con = string.Empty;
            string pags = string.Empty;
            var param = new vip_trading_stampParam();

            try
            {
                // The three filter arguments are passed through unchanged, and the branch is
                // always the current SysParam.BranchNo.
                param.bizType = BizType.电子兑换券查询;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.card_status = card_status;
                param.vip_no = vip_no;
                param.card_id = card_id;

                result = AliSrvProxy.WebRequestQuery<vip_trading_stampParam>((pubQueryModel)(int)BizSrv.电子兑换券, param);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizLog), ex);
            }
            return result;
        }

        public BizResult UpdateIssueVip_no(vip_trading_stampParam param)
        {
            var result = new BizResult();
            try
            {
                // The initial values 0 and 30 are overwritten straight away by the LQstartdate and
                // LQenddate settings.
                int iStart = 0;
                int iEnd = 30;
                iStart = Utils.ToIntEx(BizSystem.GetValue("LQstartdate", false));
                iEnd = Utils.ToIntEx(BizSystem.GetValue("LQenddate", false));
                // Both dates default to the date from BizSale.GetDate. Convert.ToDateTime throws
                // on text it cannot parse, which ends in the catch block with a failed result.
                DateTime date = Convert.ToDateTime(new BizSale().GetDate());
                DateTime endDate = date;
                DateTime startDate = date;

                // A positive setting replaces the default with the local clock plus that many
                // days. For example, LQstartdate 0 and LQenddate 30 give a start equal to the
                // GetDate value and an end of DateTime.Now plus 30 days. A zero or negative
                // setting keeps the GetDate value.
                if (iStart > 0)
                {
                    startDate = DateTime.Now.AddDays(iStart);
                }
                if (iEnd > 0)
                {
                    endDate = DateTime.Now.AddDays(iEnd);
                }
                // The caller's param is changed in place, so afterwards it also carries the
                // issuing branch, operator and dates.
                param.softid = SysParam.softId;
                param.publish_branch = SysParam.BranchNo;
                param.pub_man = SysParam.operId;
                param.bizType = BizType.领取兑换券;
                param.start_date = startDate;
                param.end_date = endDate;

                result = AliSrvProxy.WebRequest((pubQueryModel)(int)BizSrv.电子兑换券, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizLog), ex);
            }
            return result;
        }
        /// <summary>
        /// 兑换联数减一
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult TradingPay(vip_trading_stampParam param)
        {
            var result = new BizResult();
            try
            {
                // Only softid and bizType are set here; the rest of the request is the caller's
                // param as given.
                param.softid = SysParam.softId;
                param.bizType = BizType.使用兑换券;

                result = AliSrvProxy.WebRequest((pubQueryModel)(int)BizSrv.电子兑换券, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizLog), ex);
            }
            return result;
        }
        /// <summary>
        /// 兑换联数加
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult ReverTradingPay(vip_trading_stampParam param)
        {
            var result = new BizResult();
            try
            {
                // This builds the same request shape as TradingPay, differing only in the BizType
                // sent.
                param.softid = SysParam.softId;
                param.bizType = BizType.兑换券退单;

                result = AliSrvProxy.WebRequest((pubQueryModel)(int)BizSrv.电子兑换券, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizLog), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取补打兑换券列表
        /// </summary>
        /// <param name="vip_tradingparam"></param>
        /// <returns></returns>
        public PageQueryResult<vip_trading_stampParam> GetListNoNumTrading(vip_trading_stampParam vip_tradingparam)
        {
            var result = new PageQueryResult<vip_trading_stampParam>();

            string con = string.Empty;
            string pags = string.Empty;
            // A fresh parameter object is sent, carrying only the type, software id and branch.
            var param = new vip_trading_stampParam();

            try
            {
                param.bizType = BizType.打印兑换券;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;

                result = AliSrvProxy.WebRequestQuery<vip_trading_stampParam>((pubQueryModel)(int)BizSrv.电子兑换券, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizLog), ex);
            }
            return result;
        }

    }
}
