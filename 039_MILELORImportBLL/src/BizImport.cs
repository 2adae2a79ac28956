/*
 * Sends import data and point-of-sale setup data to the remote import service. Each method
 * serializes its argument to JSON, transforms it with IOEDString.Request using the first eight
 * characters of SysPara.Key, hashes the transformed text with MD5 and passes all three to
 * ImportProxy.NetRequest. The reply's oResult carries the server's own Result as JSON, which is
 * deserialized and returned.
 */
using System.Collections.Generic;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;
using MILELOR.Utility;
using MILELOR.Import.BLL.ImportSvr;

namespace MILELOR.Import.BLL
{
    public class BizImport
    {
        public Result ImportData(List<kc_importParam> ImportInfoLst)
        {
            string md5 = string.Empty;
            string Json = string.Empty;
            Result iResult = new Result();
            Json = JsonHelp.ToString<List<kc_importParam>>(ImportInfoLst);
            // Substring throws if SysPara.Key has fewer than eight characters, and nothing in this
            // method catches it.
            Json = IOEDString.Request(Json, SysPara.Key.Substring(0, 8));
            md5 = HashEncode.GetMD5(Json);
            iResult = ImportProxy.NetRequest(Condition.ImportData, Json, md5, SysPara.Key);
            if (iResult.bResult)
            {
                // A reply that does not deserialize yields a failed Result instead of null.
                iResult = JsonHelp.ToObject<Result>(iResult.oResult.ToStringEx()) ?? new Result { bResult = false, errMsg = "服务连接失败！" };
            }
            else
            {
                // The proxy's specific error text is replaced here by the fixed connection-failure
                // message.
                iResult.errMsg = "服务连接失败！";

            }
            return iResult;


        }

        public Result CreatePosData(pos_importParam PosInfo)
        {
            string md5 = string.Empty;
            string Json = string.Empty;
            Result iResult = new Result();
            Json = JsonHelp.ToString<pos_importParam>(PosInfo);
            Json = IOEDString.Request(Json, SysPara.Key.Substring(0, 8));
            md5 = HashEncode.GetMD5(Json);
            iResult = ImportProxy.NetRequest(Condition.CreatePosData, Json, md5, SysPara.Key);
            if (iResult.bResult)
            {
                iResult = JsonHelp.ToObject<Result>(iResult.oResult.ToStringEx()) ?? new Result { bResult = false, errMsg = "服务连接失败！" };
            }
            else
            {
                iResult.errMsg = "服务连接失败！";

            }
            return iResult;


        }
    }
}
