/*
 * Drives a label scale through the native rtscaledrv.dll. Each public operation checks that
 * system.cfg and lfzk.dat exist, connects to the scale at the given IP with rtscaleConnectEx, does
 * its work and disconnects with rtscaleDisConnectEx. ClearData wipes the PLU records stored on the
 * scale. NetTraData turns each EbObj into a JSON PLU record and sends it, while SetHotKey builds a
 * 224-slot hotkey list; when isDownKey is true, SendHotKey splits that list into three tables for
 * rtscaleTransferHotkey. Every outcome comes back as a Result, with bResult for success and errMsg
 * for a message shown to the user.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

#endregion

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 容大6421海螺款
    /// </summary>
    public class EBRongDaLabel
    {
        /// <summary>
        /// The methods below treat a negative return from connect, clear and PLU transfer as
        /// failure, and any nonzero return from the hotkey transfer as failure.
        /// </summary>
        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleConnectEx")]

        public static extern int rtscaleConnectEx(String RefLFZKFileName, String RefCFGFileName, String IPAddr);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleDisConnectEx")]

        public static extern int rtscaleDisConnectEx(String IPAddr);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleConnect")]

        public static extern int rtscaleConnect(String RefLFZKFileName, String RefCFGFileName, int SerialNO, String CommName, int BaudRate);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleDisConnect")]

        public static extern int rtscaleDisConnect(int SerialNO);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferPLUCluster")]

        public static extern int rtscaleTransferPLUCluster(PLU[] plu);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferPLUByJson")]

        public static extern int rtscaleTransferPLUByJson(String PluJson);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleClearPLUData")]

        public static extern int rtscaleClearPLUData();

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferMessage")]

        public static extern int rtscaleTransferMessage(int id, String PMessage, int DataLen);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleGetPluWeight")]
        public static extern int rtscaleGetPluWeight(ref Double dWeight);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleTransferHotkey")]
        public static extern int rtscaleTransferHotkey(int[] HotkeyTable, int TableIndex);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscalePLUToStr")]
        public static extern int rtscalePLUToStr(PLU[] LPPLU, StringBuilder ptr);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleUploadSaleDataEx", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]

        public static extern int rtscaleUploadSaleDataEx(bool AIsClear, IntPtr p);


        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleUploadSaleData", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]

        public static extern int rtscaleUploadSaleData(bool AIsClear, IntPtr p);


        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleUploadPluData", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]

        public static extern int rtscaleUploadPluData(IntPtr p);

        [DllImport("rtscaledrv.dll", EntryPoint = "rtscaleUploadMessage", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]

        public static extern int rtscaleUploadMessage(IntPtr p);



        /// <summary>
        /// 清空标签秤内存
        /// </summary>
        /// <returns></returns>
        public Result ClearData(string ip)
        {
            // The result starts as a failure, so every early return carries bResult false with its
            // own errMsg.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }
                // Both paths are relative, so they resolve against the process's current directory
                // rather than the executable's folder. They are checked first because the native
                // connect call takes them as arguments.
                string cfgpath = "system.cfg";
                string lfzkpath = "lfzk.dat";
                if (!File.Exists(cfgpath))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }
                if (!File.Exists(lfzkpath))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }
                // A negative return means the connection failed; zero or more is treated as
                // connected.
                long n = rtscaleConnectEx(lfzkpath, cfgpath, ip);
                if (n >= 0)
                {
                    // Clears the PLU data on the connected scale; a negative return is reported as
                    // failure.
                    int rr = rtscaleClearPLUData();
                    if (rr >= 0)
                    {
                        result.bResult = true;
                        result.errMsg = "清除成功！";
                    }
                    else
                    {
                        result.errMsg = "清除失败";
                    }
                    // Disconnect runs only on this branch, after the clear attempt, whether or not
                    // the clear succeeded.
                    int s = rtscaleDisConnectEx(ip);
                }
                else
                {
                    result.errMsg = "无法连接电子秤";
                }

            }
            catch (Exception ex)
            {
                // Any exception from the file checks or native calls is logged and reported as a
                // clear failure.
                MILELOR.Utility.Log.WriteLog(typeof(EBRongDaLabel), ex);
                result.errMsg = "清除失败";
            }
            return result;
        }

        /// <summary>
        /// 网络下发标签秤数据
        /// </summary>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public Result NetTraData(string ip, List<EbObj> listobj, bool isDownKey = false)
        {
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "失败";
            // n stays -1 until the connect call returns. The finally block therefore disconnects
            // only when a connection was made, including after early returns and exceptions.
            long n = -1;
            try
            {
                string cfgpath = ".\\system.cfg";
                string lfzkpath = ".\\lfzk.dat";
                if (!File.Exists(cfgpath))
                {
                    ret.errMsg = "system.cfg配置文件没有找到";
                    return ret;
                }
                if (!File.Exists(lfzkpath))
                {
                    ret.errMsg = "lfzk.dat配置文件没有找到";
                    return ret;
                }
                string serialnoStr = string.Empty;
                int priceUnit = 0;
                int weightUnit = 4;
                n = rtscaleConnectEx(lfzkpath, cfgpath, ip);
                if (n < 0)
                {
                    ret.errMsg = "容大电子称连接失败";
                    return ret;
                }
                // There are 224 slots, all set to "-1", one per hotkey. SendHotKey later sends
                // them as tables of 84, 84 and 56 entries.
                int SendHotKeyNumber = 224;
                List<string> listHotKey = new List<string>();
                for (int i = 0; i < SendHotKeyNumber; i++)
                {
                    listHotKey.Add("-1");
                }
                for (int i = 0; i < listobj.Count; i++)
                {
                    // Item_Flag "01" selects weight unit 4 and any other value selects 9; the unit
                    // is recomputed for every item.
                    if (listobj[i].Item_Flag == "01") weightUnit = 4;
                    else weightUnit = 9;
                    serialnoStr = listobj[i].Item_SubNo;
                    // The price is rounded to two decimals and scaled to cents, so a price of
                    // 12.30 becomes 1230.
                    priceUnit = (MILELOR.Utility.UtilityHandler.ToDecimalRound(listobj[i].Item_Price, 2).ToDecimal() * 100).ToIntEx();

                    JArray jarray = new JArray();
                    // The inner loop adds four copies of the same record to the array sent for
                    // this item.
                    for (int y = 0; y < 4; y++)
                    {
                        Pludata_old plu1 = new Pludata_old();
                        plu1.Name = listobj[i].Item_name;
                        plu1.LFCode = serialnoStr.ToIntEx();   //商品编号
                        plu1.Code = serialnoStr;  //条码编号
                        plu1.BarCode = 12;  //条码类型
                        plu1.UnitPrice = priceUnit;  //原价//以分为单位
                        plu1.WeightUnit = weightUnit;  //重量为单位
                        plu1.Deptment = listobj[i].PRCode.ToIntEx();  //部门号
                        plu1.Tare = 0;  //皮重
                        plu1.ShlefTime = listobj[i].ValDate;   //保质期
                        plu1.PackageType = 0;//无预包装类型
                        plu1.PackageWeight = 0;//无预包装重量
                        plu1.Tolerance = 5;   //净重精度
                        plu1.Message1 = 0;//无长留言
                        plu1.Reserved = 0;//保留
                        plu1.Reserved1 = 0;
                        plu1.Message2 = 1;   //短留言
                        plu1.Reserved2 = 0;//保留
                        plu1.MultiLabel = 0; //多标打印
                        plu1.Rebate = 0;  //售价打折
                        plu1.Account = 0;
                        // Serializing and then re-parsing turns the object into a JObject that
                        // carries its serialized property names, so the array text matches the
                        // object's JSON form.
                        String PluString = JsonConvert.SerializeObject(plu1);
                        JObject json = (JObject)JsonConvert.DeserializeObject(PluString);
                        jarray.Add(json);

                    }
                    // The item's sub-number also decides its hotkey slot (see SetHotKey).
                    listHotKey = SetHotKey(listHotKey, serialnoStr);
                    // There is one transfer per item. The first negative return ends the method
                    // with "下发失败", after the earlier items have already been transferred.
                    int rr = rtscaleTransferPLUByJson(jarray.ToString());

                    if (rr < 0)
                    {
                        ret.errMsg = "下发失败";
                        return ret;
                    }
                }
                // Hotkeys are sent only after every item has transferred, and only when isDownKey
                // is true.
                if (isDownKey)
                {
                    bool hotbl = SendHotKey(listHotKey);
                    if (!hotbl)
                    {
                        ret.errMsg = "下发热键失败";
                        return ret;
                    }
                }
                ret.bResult = true;
                ret.errMsg = "下发成功";
            }
            catch (Exception ex)
            {
                ret.errMsg = "下发数据异常";
                MILELOR.Utility.Log.WriteLog(typeof(EBRongDaLabel), ex);
            }
            finally
            {
                if (n >= 0)
                    rtscaleDisConnectEx(ip);
            }
            return ret;
        }


        /// <summary>
        /// Stores key at position key-1 when key parses to a number from 1 to 224, so "37" lands in
        /// slot 36. Empty keys and numbers outside that range leave the list unchanged. The same
        /// list instance is modified and returned, and exceptions are logged rather than thrown.
        /// </summary>
        public static List<string> SetHotKey(List<string> listkey, string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                    return listkey;
                var itemincre = MILELOR.Utility.Utils.ToIntEx(key);
                if (itemincre >= 1 && itemincre <= 224)
                    listkey[itemincre - 1] = key; 
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(EBRongDaLabel), ex.Message);
            }
            return listkey;
        }


        /// <summary>
        /// Consumes listKey from the front: the first 84 entries go to table 0, the next 84 to
        /// table 1 and up to 56 remaining entries to table 2, so a 224-entry list is empty
        /// afterwards. Each table is sent with rtscaleTransferHotkey, and the first nonzero return
        /// stops the method with false.
        /// </summary>
        private bool SendHotKey(List<string> listKey)
        {
            var hotkeyNumber = 84;
            int[] rHotKey = new int[hotkeyNumber];
            int hotIndex = 0;
            for (int j = 0; listKey.Count > 0; j++)
            {
                hotIndex++;
                rHotKey[j] = listKey[0].ToIntEx();
                listKey.RemoveAt(0);
                if (hotIndex == hotkeyNumber)
                {
                    break;
                }
            }
            if (rtscaleTransferHotkey(rHotKey, 0) != 0)
                return false;
            hotIndex = 0;

            for (int j = 0; listKey.Count > 0; j++)
            {
                hotIndex++;
                rHotKey[j] = listKey[0].ToIntEx();
                listKey.RemoveAt(0);
                if (hotIndex == hotkeyNumber)
                {
                    break;
                }
            }
            if (rtscaleTransferHotkey(rHotKey, 1) != 0)
                return false;
            hotIndex = 0;
            // The array is cleared before the last table because only 56 entries remain from a
            // 224-slot list, which leaves positions 56 to 83 at zero.
            Array.Clear(rHotKey, 0, rHotKey.Length);

            for (int j = 0; listKey.Count > 0; j++)
            {
                hotIndex++;
                rHotKey[j] = listKey[0].ToIntEx();
                listKey.RemoveAt(0);
                if (hotIndex == hotkeyNumber)
                {
                    break;
                }
            }
            if (rtscaleTransferHotkey(rHotKey, 2) != 0)
                return false;
            return true;

        }
    }
}
