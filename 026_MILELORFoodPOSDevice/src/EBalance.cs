/*
 * Static entry points that choose a scale driver by EbType and forward the call to it.
 * DownDataToEB sends items to a scale at an IP, ExportData writes them to a file, ClaerDataEB
 * clears a scale, and SetHotKey puts a barcode into a hot-key slot list. Each dispatcher starts
 * from a failed BizResult and replaces it with the driver's result. An EbType with no matching
 * case therefore comes back as a failure rather than an exception.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 下电子秤数据
    /// </summary>
    public class EBalance
    {
        /// <summary>
        /// 下发保存的数据
        /// </summary>
        /// <param name="dbtype"></param>
        /// <param name="ip"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        public static BizResult DownDataToEB(EbType dbtype, string ip, List<EbObj> listObj)
        {
            // EbType values without a case here, such as the SiGang types, keep this default
            // failure. A driver exception is logged before the assignment happens, so it also ends
            // with this result.
            BizResult result = new BizResult() { bResult = false, errMsg = "下发失败" };
            try
            {
                switch (dbtype)
                {
                    case EbType.DingJian:
                        EBDingJian dj = new EBDingJian();
                        result = dj.TraData(ip, listObj);
                        break;
                    case EbType.DaHua_TMA07:
                        EBDaHua dh = new EBDaHua();
                        result = dh.TraData(ip, listObj);
                        break;
                    case EbType.TuoLiDuo:
                        EBTuoliduo tld = new EBTuoliduo();
                        result = tld.TraData(ip, listObj);
                        break;
                    case EbType.YouSheng:
                        EBYouSheng ys = new EBYouSheng();
                        result = ys.TraData(ip, listObj);
                        break;
                    case EbType.ShuHeng_BCS100:
                        EBShuHeng sh = new EBShuHeng();
                        result = sh.TraData(ip, listObj);
                        break;
                    case EbType.XinBaDa_PLS30:
                        EBXinBaDa xbdpls30 = new EBXinBaDa();
                        // The XinBaDa driver gets only the IP, and listObj is not passed to it.
                        result = xbdpls30.NetTraData(ip);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
            }

            return result;
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="dbtype"></param>
        /// <param name="fileName"></param>
        /// <param name="listObj"></param>
        /// <returns></returns>
        public static BizResult ExportData(EbType dbtype, string fileName, List<EbObj> listObj)
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "导出失败" };
            try
            {
                switch (dbtype)
                {
                    case EbType.DingJian:
                        EBDingJian dj = new EBDingJian();
                        result = dj.ExportData(fileName, listObj);
                        break;
                    case EbType.DaHua_TMA07:
                        EBDaHua dh = new EBDaHua();
                        result = dh.ExportData(fileName, listObj);
                        break;
                    case EbType.TuoLiDuo:
                        EBTuoliduo tld = new EBTuoliduo();
                        result = tld.ExportData(fileName, listObj);
                        break;
                    case EbType.SiGangHappy2000:
                        EBSiGang sg2000 = new EBSiGang();
                        result = sg2000.ExportDataHappy2000(fileName, listObj);
                        break;
                    case EbType.SiGangTop2000:
                        EBSiGang top2000 = new EBSiGang();
                        result = top2000.ExportDataTop2000(fileName, listObj);
                        break;
                    default:
                        // Unlike DownDataToEB, an unsupported type here gets an explicit
                        // "此电子秤不支持导出文件" message instead of the generic failure.
                        result = new BizResult() { bResult = false, errMsg = "此电子秤不支持导出文件" };
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
            }
            return result;
        }
        /// <summary>
        /// 清除电子秤数据
        /// </summary>
        /// <param name="dbtype"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static BizResult ClaerDataEB(EbType dbtype, string ip)
        {
            // This method has no try/catch, so a driver exception reaches the caller. DaHua_TMA07,
            // and every type other than DingJian, returns this default failure.
            BizResult result = new BizResult() { bResult = false, errMsg = "清除失败" };
            switch (dbtype)
            {
                case EbType.DingJian:
                    EBDingJian dj = new EBDingJian();
                    result = dj.ClearData(ip);
                   break;
                case EbType.DaHua_TMA07:
                   break;
            }
            return result;
        }
        /// <summary>
        /// 取出快捷键
        /// </summary>
        /// <param name="listkey"></param>
        /// <param name="key"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public static List<string> SetHotKey(List<string> listkey, string key, string barCode)
        {
            try
            {
                // A null or empty key leaves the list untouched. In every case the list is changed
                // in place and the same instance is returned.
                if (string.IsNullOrEmpty(key))
                {
                    return listkey;
                }
                int Ikey = Utils.ToIntEx(key);
                // Keys 1 to 224 map to zero-based slots: key "12" writes barCode into listkey[11],
                // and other numbers are ignored. The list must already hold at least Ikey entries.
                // Otherwise the index error is caught and logged, and the list comes back
                // unchanged.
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
