/*
 * Sends check-data requests to the server through PosProxy and turns the replies into lists,
 * counts or a Result. Each method follows the same path: serialize the parameter to JSON, encrypt
 * it with IOEDString using the first 8 characters of SysPara.Key, take the MD5 of the ciphertext,
 * and send it with a Condition code. The reply has two layers: an outer Result for the transport
 * call and an inner Result, parsed from its oResult, for the server's own answer. Any exception is
 * logged and the method returns its default value, so an empty list, 0 or a blank Result can also
 * mean failure.
 */
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// Holds no state of its own; every method reads SysPara.Key when it is called, so the key must
    /// be set before any call.
    /// </summary>
    public class BizCheckData
    {
        /// <summary>
        /// 取盘点数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<CheckDown> GetCheckData(PosDownCheckParam param)
        {

            List<CheckDown> lresult = new List<CheckDown>();
            Result r = new Result();

            try
            {
                // Only this method checks the key first: with an empty key no request is sent and
                // the empty list made above is returned.
                if (Utils.ToStringEx(SysPara.Key, true) != "")
                {
                    string json = JsonHelp.ToString(param);
                    // The first 8 characters of the key feed the encryption, while the full key is
                    // passed to NetRequest. A key shorter than 8 characters makes Substring throw;
                    // the catch below logs it and the default result is returned.
                    string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                    // The hash is taken over the encrypted text, not the plain JSON.
                    string md5 = HashEncode.GetMD5(sEncrypt);
                    r = PosProxy.NetRequest(Condition.DownCheckData, sEncrypt, md5, SysPara.Key);

                    // r only says whether the transport call worked; its oResult is JSON for a
                    // second Result that carries the server's verdict and payload.
                    if (r.bResult)
                    {
                        Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                        if (rr.bResult)
                        {
                            // For example, an inner oResult of "[{...},{...}]" becomes a
                            // two-element list; if either bResult is false, lresult stays the
                            // empty list.
                            lresult = JsonHelp.ToObject<List<CheckDown>>(Utils.ToStringEx(rr.oResult, false));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go only to the log, so a caller cannot tell a failed call from a
                // genuinely empty result.
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return lresult;
        }

        /// <summary>
        /// 盘点数据回传
        /// </summary>
        /// <param name="param"></param>
        public Result UploadCheckData(List<CheckUpParam> param)
        {
            // rr is what gets returned: if the transport call fails, the caller receives this
            // fresh Result, not r.
            Result rr = new Result();
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                r = PosProxy.NetRequest(Condition.UpCheckData, sEncrypt, md5, SysPara.Key);
                if (r.bResult)
                {
                    // The inner Result is returned whether its bResult is true or false, so
                    // callers must check it themselves.
                    rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return rr;
        }


        /// <summary>
        /// 取战区盘点数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<CheckDown> GetCheckDataFZ(PosDownCheckParam param)
        {
            List<CheckDown> lresult = new List<CheckDown>();
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                // Same flow as GetCheckData with the DownCheckDataFZ code, but there is no
                // empty-key check; a missing or short key throws at Substring above and is only
                // logged.
                r = PosProxy.NetRequest(Condition.DownCheckDataFZ, sEncrypt, md5, SysPara.Key);

                if (r.bResult)
                {
                    Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                    if (rr.bResult)
                    {
                        lresult = JsonHelp.ToObject<List<CheckDown>>(Utils.ToStringEx(rr.oResult, false));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return lresult;
        }
        /// <summary>
        /// 取盘点数据数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetCheckDataQty(PosDownCheckParam param)
        {
            int iResult = 0;
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                r = PosProxy.NetRequest(Condition.DownCheckDataQty, sEncrypt, md5, SysPara.Key);

                if (r.bResult)
                {
                    Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                    if (rr.bResult)
                    {
                        // The inner oResult is converted to an int; because iResult starts at 0, a
                        // zero count and a failed call return the same value.
                        iResult = Utils.ToIntEx(rr.oResult);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return iResult;
        }

        /// <summary>
        /// 取战区盘点数据数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetCheckDataFZQty(PosDownCheckParam param)
        {
            int iResult = 0;
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                // Same as GetCheckDataQty except for the DownCheckDataFZQty condition code.
                r = PosProxy.NetRequest(Condition.DownCheckDataFZQty, sEncrypt, md5, SysPara.Key);

                if (r.bResult)
                {
                    Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                    if (rr.bResult)
                    {
                        iResult = Utils.ToIntEx(rr.oResult);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return iResult;
        }



        /// <summary>
        /// 根据盘点类型取盘点线信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_item> GetSelItemInfo(PosDownCheckParam param)
        {
            List<bi_item> lresult = new List<bi_item>();
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                r = PosProxy.NetRequest(Condition.GetSelItemInfo, sEncrypt, md5, SysPara.Key);

                if (r.bResult)
                {
                    Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                    if (rr.bResult)
                    {
                        // The payload is read as bi_item records rather than CheckDown.
                        lresult = JsonHelp.ToObject<List<bi_item>>(Utils.ToStringEx(rr.oResult, false));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return lresult;
        }


        /// <summary>
        /// 取盘点线数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int GetSelItemInfoQty(PosDownCheckParam param)
        {
            int iResult = 0;
            Result r = new Result();

            try
            {
                string json = JsonHelp.ToString(param);
                string sEncrypt = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sEncrypt);
                r = PosProxy.NetRequest(Condition.GetSelItemInfoQty, sEncrypt, md5, SysPara.Key);

                if (r.bResult)
                {
                    Result rr = JsonHelp.ToObject<Result>(Utils.ToStringEx(r.oResult, false));
                    if (rr.bResult)
                    {
                        // As in the other count methods, 0 is returned both for a real zero and
                        // for any failure along the way.
                        iResult = Utils.ToIntEx(rr.oResult);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCheckData), ex);
            }

            return iResult;
        }


    }
}
