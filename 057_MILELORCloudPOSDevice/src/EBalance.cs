using System;
using System.Collections.Generic;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class EBalance
    {
        /// <summary>
        /// 热键：键值 1-224 对应 listkey 的 0-223 位置，填入条码
        /// </summary>
        public static List<string> SetHotKey(List<string> listkey, string key, string barCode)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                {
                    return listkey;
                }
                int Ikey = Utils.ToIntEx(key);
                if (Ikey >= 1
                    && Ikey <= 224)
                {
                    listkey[Ikey - 1] = barCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
            }
            return listkey;
        }
    }
}
