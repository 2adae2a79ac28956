/*
 * Manages payment records for a sheet on the pos_pay endpoint. It can restore them, add a
 * temporary entry, delete the entries for a sheet number and list them. Every method stamps an
 * operation kind and the software id, then sends the request through the proxy chosen by
 * SysParam.IsCloudModel. The three write methods return the proxy's BizResult, or a failed one
 * carrying the exception message. The read method returns a plain list.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosPay
    {
        #region 单据退菜
        /// <summary>
        /// 单据退菜
        /// </summary>
        /// <returns></returns>
        public BizResult RefundPay(pos_pay condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // RefundPay sends the caller's pos_pay with BizType.还原, so the payment lines to
                // restore are identified by whatever the caller filled, such as sheet_no, which
                // the catch also logs.
                condition.bizType = BizType.还原;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosPay), ex);
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosPay), ex, condition.sheet_no);
            }
            return bizResult;
        }
        #endregion

        #region AddPosPayTemp
        /// <summary>
        /// Adds a temporary payment entry by stamping BizType.添加 and the software id onto the
        /// caller's pos_pay; a failure is logged to the utility log only, with no business log
        /// entry.
        /// </summary>
        public BizResult AddPosPayTemp(pos_pay condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                condition.bizType = BizType.添加;
                condition.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosPay), ex);
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
            }
            return bizResult;
        }
        #endregion

        #region DelPosPayTemp
        public BizResult DelPosPayTemp(string sheetNo)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // A new pos_pay is built so that the delete request carries only the sheet number,
                // the software id and BizType.删除.
                pos_pay condition = new pos_pay();
                condition.bizType = BizType.删除;
                condition.softid = SysParam.softId;
                condition.sheet_no = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.pos_pay, condition);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosPay), ex);
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosPay), ex, sheetNo);
            }
            return bizResult;
        }
        #endregion

        #region GetPosPayTemp
        public List<pos_pay> GetPosPayTemp(string sheetNo)
        {
            // The list starts empty and is replaced only on success, so a failed query, a thrown
            // exception and a query with no rows all return an empty list rather than null.
            List<pos_pay> paylist = new List<pos_pay>();
            PageQueryResult<pos_pay> searchResult = new PageQueryResult<pos_pay>();
            try
            {
                pos_pay condition = new pos_pay();
                condition.bizType = BizType.查询;
                condition.softid = SysParam.softId;
                condition.sheet_no = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    searchResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_pay>(pubQueryModel.pos_pay, condition);
                }
                else
                {
                    searchResult = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_pay>(pubQueryModel.pos_pay, condition);
                }
                if (searchResult.bResult)
                {
                    paylist = searchResult.LstResult;
                    // Maps a successful reply with a null LstResult to an empty list, so callers
                    // can iterate without a null check.
                    if (paylist == null)
                        paylist = new List<pos_pay>();
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizPosPay), ex);
                // The failure flag and message are written into the local searchResult, which is
                // not returned; the only lasting record of the error is in the two logs.
                searchResult.bResult = false;
                searchResult.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizPosPay), ex, sheetNo);
            }
            return paylist;
        }
        #endregion
    }
}
