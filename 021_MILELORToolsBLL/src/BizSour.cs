/*
 * Looks up source-number records for a QR code on the remote service and returns them
 * deserialized, or null when the lookup does not succeed.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Tools.BLL;
using MILELOR.Tools.DAL;

namespace MILELOR.Tools.BLL
{
    public class BizSour
    {
        /// <summary>
        /// 查询源单号
        /// </summary>
        /// <param name="qrcode"></param>
        /// <returns></returns>
        public static List<Nz_Sour_NO> GetSourNo(string qrcode,bool hasitem_size, string item_size = "")
        {
            String ret = string.Empty;
            try
            {
                Nz_Sour_NO nz = new Nz_Sour_NO();
                nz.Nz_No_qrCode = qrcode;
                nz.SoftId = SysPara.softid;
                // Item size fields are set only when hasitem_size is true; otherwise item_size is
                // ignored and those fields keep their defaults.
                if (hasitem_size)
                {
                    nz.isHasItem_size = hasitem_size;
                    nz.Item_Size = item_size;
                }
                string jsonParam = JsonHelp.ToString(nz);
                // SysPara.Key must hold at least eight characters, or Substring throws into the
                // catch and null is returned.
                String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                Result ret1 = PosProxy.NetRequest(Condition.GetNZSourNo, senddata, md5,SysPara.Key);
                // The list is returned only when both the transport and the server Result succeed.
                // Every other path, including exceptions, falls through to null, so callers must
                // check for null rather than an empty list.
                if (ret1.bResult)
                {
                    string oStr = Convert.ToString(ret1.oResult);
                    Result netret = JsonHelp.ToObject<Result>(oStr);
                    if (netret.bResult)
                    {
                        string str = Convert.ToString(netret.oResult);
                        List<MILELOR.Tools.Model.Nz_Sour_NO> nzSelect = JsonHelp.ToObject<List<MILELOR.Tools.Model.Nz_Sour_NO>>(str);
                        return nzSelect;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSour), ex);
            }
            return null;
        }
    }
}
