/*
 * Fetches stock figures from the remote point-of-sale service, and reads item color and size rows
 * through the local data layer. Each remote call fills a jxc_stockmoreParam and serializes it to
 * JSON. The JSON is passed through IOEDString.Request with the first eight characters of
 * SysPara.Key and hashed with HashEncode.GetMD5. Both values go to PosProxy.NetRequest under a
 * Condition code. The transport reply's oResult holds a JSON Result from the server, which is
 * unwrapped before use, and exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using MILELOR.Tools.DAL;

namespace MILELOR.Tools.BLL
{
    public class BizStock
    {
        /// <summary>
        /// Used only by SelectColorCm; the remote methods do not touch it.
        /// </summary>
        DalStock dalColorCm = new DalStock();

        /// <summary>
        /// 获取颜色尺码库存
        /// </summary>
        public Result GetSerStockNumFZ(int item_id, int color_id, int cm_id)
        {
            // These defaults are returned when the transport call fails or an exception is thrown.
            // A successful transport reply replaces the whole object, message included.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取库存失败！";
            try
            {
                jxc_stockmoreParam param = new jxc_stockmoreParam();
                param.softid = SysPara.softid;
                // Sends SysPara.StockNo as the branch, whereas GetSerStockFZ sends
                // SysPara.BranchNo.
                param.branch_no = SysPara.StockNo;
                param.item_id = item_id;
                param.color_id = color_id;
                param.cm_id = cm_id;

                string JsonStr = JsonHelp.ToString(param);
                // Substring(0, 8) throws if SysPara.Key has fewer than eight characters, and the
                // catch below then returns the default failure result.
                string findata = IOEDString.Request(JsonStr, SysPara.Key.Substring(0, 8));
                string sqlUtily = HashEncode.GetMD5(findata);

                Result _result = PosProxy.NetRequest(Condition.SelectStockNumFZ, findata, sqlUtily, SysPara.Key);
                if (_result.bResult)
                {
                    // The server's own Result is returned unchanged, so its bResult decides
                    // success even after the transport call succeeded.
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(_result.oResult, false));
                }
                else
                {
                    // Only the transport error message is carried over; bResult stays false.
                    result.errMsg = _result.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStock), ex);
            }
            return result;
        }

        /// <summary>
        /// 从本地读取商品颜色尺码
        /// </summary>
        public DataTable SelectColorCm(int softid, int itemid)
        {
            return dalColorCm.SelectColorCm(softid, itemid);
        }

        /// <summary>
        /// 获取颜色尺码
        /// </summary>
        /// <param name="item_id">款号</param>
        public List<jxc_stockmoreResult> GetSerStockFZ(int item_id)
        {
            // Stays empty unless both the transport result and the inner server result report
            // success.
            List<jxc_stockmoreResult> resultLst = new List<jxc_stockmoreResult>();
            Result result = new Result();
            try
            {
                jxc_stockmoreParam param = new jxc_stockmoreParam();
                param.softid = SysPara.softid;
                param.branch_no = SysPara.BranchNo;
                param.item_id = item_id;

                string JsonStr = JsonHelp.ToString(param);
                string findata = IOEDString.Request(JsonStr, SysPara.Key.Substring(0, 8));
                string sqlUtily = HashEncode.GetMD5(findata);

                result = PosProxy.NetRequest(Condition.SelectStockNowNumFZ, findata, sqlUtily, SysPara.Key);
                if (result.bResult)
                {
                    Result _result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult, false));
                    if (_result.bResult)
                    {
                        // The inner oResult is itself JSON text for the stock list.
                        resultLst = JsonHelp.ToObject<List<jxc_stockmoreResult>>(Utils.ToStringEx(_result.oResult, false));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizStock), ex);
            }
            return resultLst;
        }
    }
}
