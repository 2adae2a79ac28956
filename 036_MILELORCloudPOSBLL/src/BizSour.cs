/*
 * Makes two static requests to the remote service through PosProxy.NetRequest. One fetches records
 * for a scanned code; the other resolves an item id from brand, nz_no and item size. Both
 * serialise a request object carrying a softid to JSON and pass it through IOEDString.Request with
 * the first eight characters of SysPara.Key. They attach an MD5 of that output and unpack the
 * reply as a Result whose oResult holds the payload. Failures are logged and become a null list or
 * an empty id rather than being thrown.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizSour
    {

        /// <summary>
        /// 返货源码验证处理
        /// </summary>
        /// <param name="qrcode"></param>
        /// <param name="hasitem_size"></param>
        /// <param name="item_size"></param>
        /// <returns></returns>
        public static List<Nz_Sour_NO> GetSourNo(string qrcode, bool hasitem_size, string item_size = "")
        {
            string ObjJson = "";

            try
            {
                Nz_Sour_NO nz_Sour_NO = new Nz_Sour_NO()
                {
                    Nz_No_qrCode = qrcode,
                    SoftId = SysPara.softid,
                };
                // Item size is sent only when requested; otherwise isHasItem_size and Item_Size
                // keep their defaults.
                if (hasitem_size)
                {
                    nz_Sour_NO.isHasItem_size = hasitem_size;
                    nz_Sour_NO.Item_Size = item_size;
                }

                string jsonData = JsonHelp.ToString(nz_Sour_NO);
                // If SysPara.Key is shorter than eight characters, Substring throws and the catch
                // turns that into a null return.
                string desContent = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string md5Value = HashEncode.GetMD5(desContent);
                var retPost = PosProxy.NetRequest(Condition.GetWeiYunNo, desContent, md5Value, SysPara.Key);//获取源码信息
                // Two layers must succeed, first the transport result and then the Result parsed
                // from its oResult; if either fails, the method falls through to null.
                if (retPost.bResult)
                {
                    var res = Convert.ToString(retPost.oResult);
                    Result ret = JsonHelp.ToObject<Result>(res);
                    if (ret.bResult)
                    {
                        ObjJson = Convert.ToString(ret.oResult);
                        // The inner oResult is itself JSON and is deserialised a second time into
                        // the list.
                        List<Nz_Sour_NO> retModel = JsonHelp.ToObject<List<Nz_Sour_NO>>(ObjJson);
                       
                        return retModel;
                    }
                }
            }
            catch (Exception ee)
            {

                Log.WriteLog(typeof(BizSour), ee);
            }
            return null;
        }


        //传入厂商，归属，item_size获取item_id
        public static string GetWeiYunItem_id(int softid, string brandNo, string nz_no, string item_size)
        {
            string item_id = string.Empty;
            try
            {
                // Both isHas flags are set to true, so nz_no and item_size are sent even when
                // empty.
                bi_item_NznoParam param = new bi_item_NznoParam
                {
                    softid = softid,
                    brand_no = brandNo,
                    nz_no = nz_no,
                    isHasnz_no = true,
                    item_size = item_size,
                    isHasItem_size = true
                };
                string jsonData = JsonHelp.ToString(param);
                string desContent = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string md5Value = HashEncode.GetMD5(desContent);
                var retPost = PosProxy.NetRequest(Condition.GetWeiYunItemID, desContent, md5Value, SysPara.Key);//获取item_id
                if (retPost.bResult)
                {
                    var res = Convert.ToString(retPost.oResult);
                    Result ret = JsonHelp.ToObject<Result>(res);
                    if (ret.bResult)
                    {
                        item_id = Convert.ToString(ret.oResult);
                        // Only a reply with visible characters is logged and returned here. A
                        // blank reply falls through unchanged, so a failure gives the caller an
                        // empty or blank string.
                        if (!string.IsNullOrEmpty(item_id) && item_id.Trim() != "")
                        {
                            Log.WriteLog(typeof(BizSour), "从业务库获取Item_id:" + item_id);
                            return item_id;
                        }
                    }
                }
            }
            catch (Exception ee)
            {

                Log.WriteLog(typeof(BizSour), ee);
            }
            return item_id;



        }


    }
}
