/*
 * Exposes goods-data downloads that turn a request into a JSON envelope string. Download1 and
 * GetLastChange first check the request JSON against its MD5 and key with BLUitils.ChkRequestData
 * and take the payload from r.oResult. GetCashierLastChange and CashierDownload take the payload
 * JSON and key directly. Each method then looks up the login by key, requires its iSoftid to equal
 * BizCommand.SoftID(), passes the deserialized parameters to the IGoods object from GetInstance,
 * and packs the returned rows and the out list of delete SQL into the envelope. Failures leave the
 * success flag false with a message, and exceptions also set error code 1013.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MILELOR.Mobile.Model;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.Command
{

    public class BLGoods
    {
        /// <summary>
        /// Returns a serialized DownPathReult whose bData is itself a serialized row list, so
        /// callers decode JSON twice; the delete SQL list travels beside it in delSqlList.
        /// </summary>
        public string Download1(RequestParam param)
        {
            DownPathReult res = new DownPathReult();
            // The envelope starts as a failure, so any path that doesn't reach the success branch
            // reports 下载失败 unless a later step overwrites the message.
            res.boolReturn = false;
            res.errMsg = "下载失败";
            string strRes = string.Empty;
            try
            {
                // On success r.oResult carries the payload JSON parsed below; on failure r.errMsg
                // is passed back unchanged.
                Result r = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (r.bResult)
                {
                    LoginUserParam login = BLUitils.GetLoginInfo(param.key);
                    // A null login or a soft id different from BizCommand.SoftID() gives the
                    // version-mismatch message and no data.
                    if (login != null && login.iSoftid == BizCommand.SoftID())
                    {
                        string json = r.oResult.ToString();

                        NewDownTabParam tabParam = JsonHelp.ToObject<NewDownTabParam>(json);

                        List<string> sqlLits = null;

                        // strRes is passed by ref so the download can set a status message, which
                        // becomes errMsg; the finally block later overwrites strRes with the whole
                        // envelope.
                        List<NewDwTabDataInfo> byList = this.GetInstance().NewDownloadTxtPage(login, tabParam, ref strRes, out sqlLits);

                        var retVal = JsonHelp.ToString(byList);

                        res.errMsg = strRes;
                        res.boolReturn = true;
                        res.bData = retVal;
                        res.delSqlList = sqlLits;
                        
                    }
                    else
                    {
                        res.errMsg = "当前运行版本不一致！";
                    }
                }
                else
                {
                    res.errMsg = r.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                res.errMsg = "下载数据异常";
                // Only the exception path sets sErrCode, and all four methods here use the same
                // code.
                res.sErrCode = UtilityHandler.ToStringEx(1013);
            }
            finally
            {
                // This runs after the catch too, so the returned string is the serialized envelope
                // rather than the message the ref argument received.
                strRes = JsonHelp.ToString(res);
            }
            return strRes;
        }

        /// <summary>
        ///  获取 商品最新数据 料号/机构/客户/条码
        /// </summary>
        /// <param name="param">请求参数</param>
        public string GetLastChange(RequestParam param)
        {
            DownPathReult res = new DownPathReult();
            res.boolReturn = false;
            res.errMsg = "下载失败";
            string strRes = string.Empty;

            try
            {
                Result r = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (r.bResult)
                {
                    LoginUserParam login = BLUitils.GetLoginInfo(param.key);
                    if (login != null && login.iSoftid == BizCommand.SoftID())
                    {
                        string json = r.oResult.ToString();
                        List<DownTabParam> tabParam = JsonHelp.ToObject<List<DownTabParam>>(json);
                        List<string> sqlList = null;

                        // Takes a list of table parameters, unlike Download1's single
                        // NewDownTabParam, and reports a fixed 成功 message instead of one returned
                        // by the call.
                        List<DwTabDataInfo> byList = this.GetInstance().GetLastChange(login, tabParam, out sqlList);
                        res.errMsg = "成功";
                        res.boolReturn = true;
                        res.bData = JsonHelp.ToString(byList);
                        res.delSqlList = sqlList;
                    }
                    else
                    {
                        res.errMsg = "当前运行版本不一致！";
                    }
                }
                else
                {
                    res.errMsg = r.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                res.errMsg = "下载数据异常";
                res.sErrCode = UtilityHandler.ToStringEx(1013);
            }
            finally
            {
                strRes = JsonHelp.ToString(res);
            }
            return strRes;
        }

        /// <summary>
        /// 重新登录后 下载所有最新数据
        /// </summary>
        public string GetCashierLastChange(string json, string key)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "下载失败";
            string strRes = string.Empty;
            try
            {
                LoginUserParam login = BLUitils.GetLoginInfo(key);
                if (login != null && login.iSoftid == BizCommand.SoftID())
                {
                    List<DownTabParam> tabParam = JsonHelp.ToObject<List<DownTabParam>>(json);
                    List<string> sqlList = null;

                    List<DwTabDataInfo> byList = this.GetInstance().GetLastChange(login, tabParam, out sqlList);

                    DwTabDataList dataList = new DwTabDataList();
                    dataList.dtDataList = byList;
                    dataList.delSqlList = sqlList;
                    res.errMsg = "成功";
                    res.bResult = true;
                    res.oResult = JsonHelp.ToString(dataList);

                }
                else
                {
                    res.errMsg = "当前运行版本不一致！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                res.errMsg = "下载数据异常";
                res.sErrCode = UtilityHandler.ToStringEx(1013);
            }
            finally
            {
                strRes = JsonHelp.ToString(res);
            }
            return strRes;
        }

        /// <summary>
        /// 重新登录后 下载所有最新数据
        /// </summary>
        public string CashierDownload(string json, string key)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "下载失败";
            string strRes = string.Empty;
            try
            {
                LoginUserParam login = BLUitils.GetLoginInfo(key);
                if (login != null && login.iSoftid == BizCommand.SoftID())
                {

                    NewDownTabParam tabParam = JsonHelp.ToObject<NewDownTabParam>(json);

                    List<string> sqlLits = null;

                    // strRes receives the status message used as errMsg; finally replaces it with
                    // the envelope.
                    List<NewDwTabDataInfo> byList = this.GetInstance().NewDownloadTxtPage(login, tabParam, ref strRes, out sqlLits);

                    NewDwTabDataList dataList = new NewDwTabDataList();
                    dataList.dtDataList = byList;
                    dataList.delSqlList = sqlLits;

                    res.errMsg = strRes;
                    res.bResult = true;
                    res.oResult = JsonHelp.ToString(dataList);

                }
                else
                {
                    res.errMsg = "当前运行版本不一致！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoods), ex);
                res.errMsg = "下载数据异常";
                res.sErrCode = UtilityHandler.ToStringEx(1013);
            }
            finally
            {
                strRes = JsonHelp.ToString(res);
            }
            return strRes;
        }

        /// <summary>
        /// Resolves the business object by the name BizGoods and casts it to IGoods. Every caller
        /// invokes it inside its try, so a failed creation or cast is logged and reported as the
        /// 1013 download error.
        /// </summary>
        private IGoods GetInstance()
        {
            return (IGoods)BizCommand.Create("BizGoods");
        }

    }
}
