/*
 * Drives a label scale through rtslabelscale.dll using a connection handle kept in the Connid
 * field. ConnectScale opens the connection by IP and stores the handle; ClearData and NetTraData
 * then pass that handle to every native call. NetTraData turns each EbObj into a JSON PLU record,
 * sends the records in groups of up to four with rtscaleDownLoadPLU, and assigns hotkey slots in
 * the order of successful sends. When isDownKey is true, SendHotKey builds three hotkey tables of
 * 84, 84 and 56 slots and sends each one with rtscaleDownLoadHotkey. Outcomes return as a Result
 * with bResult and a user-facing errMsg.
 */
#region

using System; 
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Diagnostics;
using TalriFen;
using System.Xml.Linq;

#endregion

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 容大6421海螺款
    /// </summary>
    public class EBRongDaLabel2
    {



        /// <summary>
        /// rtscaleConnect writes the connection handle through the ref argument; ConnectScale
        /// treats a zero return as success.
        /// </summary>
        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleConnect", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleConnect(String Addr, int BaudRate, ref int Connid);

        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleGetFontCharset", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern bool rtscaleGetFontCharset(String sFontName, ref int iCharset);

        /// <summary>
        /// 该函数用于读取配置文件,如system.cfg
        /// </summary>
        /// <param name="cfgFileName"></param>
        /// <returns></returns>
        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleLoadIniFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleLoadIniFile(String cfgFileName);

        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleGetScaleType", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleGetScaleType(Int32 Connid, byte[] sRetJson, int len);

        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleDownLoadData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleDownLoadData(Int32 Connid, byte[] Data, int len);

        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleClearPLUData", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleClearPLUData(Int32 Connid);

        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleDownLoadPLU", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleDownLoadPLU(Int32 Connid, String PluJson, int ipack);

        /// <summary>
        /// Hotkey tables are passed as 64-bit integer arrays; SendHotKey passes table indexes 0, 1
        /// and 2.
        /// </summary>
        [DllImport("rtslabelscale.dll", EntryPoint = "rtscaleDownLoadHotkey", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, BestFitMapping = false)]
        public static extern int rtscaleDownLoadHotkey(Int32 Connid, Int64[] HotkeyTable, int TableIndex);

        /// <summary>
        /// ConnectScale fills in this handle, and every later native call on this instance uses it.
        /// Those calls must therefore follow a successful ConnectScale, and a later ConnectScale
        /// replaces the handle.
        /// </summary>
        private int Connid = 0;

        /// <summary>
        /// 标签秤连接
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private bool ConnectScale(string ip)
        {
            int BaudRate = 0;
            int rr = rtscaleConnect(ip, BaudRate, ref Connid);
            return rr == 0;
        }

        /// <summary>
        /// 清空标签秤内存
        /// </summary>
        /// <returns></returns>
        public Result ClearData(string ip)
        {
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
                bool bl = ConnectScale(ip);
                if (bl)
                {
                    // A non-negative return is shown to the user as the number of records cleared.
                    int rr = rtscaleClearPLUData(Connid);
                    if (rr >= 0)
                    {
                        result.bResult = true;
                        result.errMsg = "清除成功！清除条数：" + rr;
                    }
                    else
                    {
                        result.errMsg = "清除失败";
                    }
                }
                else
                {
                    result.errMsg = "无法连接电子秤";
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBRongDaLabel), ex);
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
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    ret.errMsg = "IP不能为空";
                    return ret;
                }
                bool bl = ConnectScale(ip);

                if (bl)
                {
                    string serialnoStr = string.Empty;
                    int priceUnit = 0;
                    int weightUnit = 4;
                    // There are 224 slots preset to "-1"; the index overload of SetHotKey writes
                    // into them.
                    int SendHotKeyNumber = 224;
                    List<string> listHotKey = new List<string>();
                    for (int i = 0; i < SendHotKeyNumber; i++)
                    {
                        listHotKey.Add("-1");
                    }
                    // linqnum counts the records the scale accepted. It is passed both as the
                    // ipack argument and as the hotkey slot index, so each record's slot follows
                    // the order of successful sends.
                    var linqnum = 0;
                    // A failed record is noted but does not stop the loop, so the later records
                    // are still sent.
                    bool pluFailed = false;
                    for (int i = 0; i <= listobj.Count; i += 4)
                    {       
                        // Skip and Take give the next group of up to four items. A list of 10
                        // gives groups of 4, 4 and 2; a list of 8 also reaches i = 8 and gets an
                        // empty group, which sends nothing.
                        var iEnumerable = listobj.Skip(i).Take(4);
                        if (iEnumerable == null)
                        {
                            break;
                        }
                        JArray ojarrary=new JArray();
                        foreach (var it in iEnumerable)
                        {
                            // Item_Flag "01" selects weight unit 4 and any other value selects 9.
                            if (it.Item_Flag == "01") weightUnit = 4;
                                else weightUnit = 9;
                        serialnoStr = it.Item_SubNo;
                        // The price is rounded to two decimals and scaled to cents, so 12.30
                        // becomes 1230.
                        priceUnit = (MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.UtilityHandler.ToDecimalRound(it.Item_Price, 2)) * 100).ToIntEx();
                        Pludata plu1 = new Pludata();
                        plu1.PluName = it.Item_name;
                        plu1.LFCode = serialnoStr.ToIntEx();   //商品编号
                        plu1.Code = serialnoStr;  //条码编号
                        plu1.BarCode = 12;  //条码类型
                        plu1.UnitPrice = priceUnit;  //原价//以分为单位
                        plu1.WeightUnit = weightUnit;  //重量为单位
                        plu1.QtyUnit = 1;   //数量
                        plu1.Deptment = it.PRCode.ToIntEx();  //部门号
                        plu1.Tare = 0;  //皮重
                        plu1.ShlefTime = it.ValDate;   //保质期
                        plu1.PackageType = 0;//无预包装类型
                        plu1.PackageWeight = 0;//无预包装重量
                        plu1.Tolerance = 5;   //净重精度
                        plu1.Message1 = 0;//无长留言
                        plu1.VAT = 0;
                        plu1.Ice = 0;
                        plu1.Message2 = 1;   
                        plu1.LabelId = 0; //标签模板编号
                        plu1.Rebate = 0;  //售价打折
                        // Serializing and then re-parsing turns the Pludata into a JObject that
                        // carries its serialized property names.
                        String PluString = JsonConvert.SerializeObject(plu1);
                        JObject json = (JObject)JsonConvert.DeserializeObject(PluString);
                        ojarrary.Add(json);
                        // This is called before the send, using the current count. A record that
                        // fails therefore leaves its code in a slot that the next record
                        // overwrites.
                        listHotKey = SetHotKey(listHotKey, serialnoStr, linqnum);  
                        string str=ojarrary.ToString();
                         int rr = rtscaleDownLoadPLU(Connid,str, linqnum);
                         if (rr != 0)
                         {
                             Log.WriteLog(typeof(EBRongDaLabel), str);
                             ret.errMsg = "下发失败";
                             pluFailed = true;
                         }
                         else linqnum++;
                        }
                    }
                    // Hotkeys are sent only when at least one record was accepted and isDownKey is
                    // true.
                    if (linqnum>0 & isDownKey)
                    {
                        bool hotbl = SendHotKey(listHotKey);
                        if (!hotbl)
                        {
                            ret.errMsg = "下发热键失败";
                            return ret;
                        }
                        System.Diagnostics.Debug.WriteLine("下发热键");
                    }
                    // Success requires that no record failed; a hotkey failure has already
                    // returned with its own message.
                    if (!pluFailed)
                    {
                        ret.bResult = true;
                        ret.errMsg = "下发成功";
                    }
                }
                else
                {
                    ret.errMsg = "容大电子称连接失败";
                    return ret;
                }

            }
            catch (Exception ex)
            {
                ret.errMsg = "下发数据异常";
                MILELOR.Utility.Log.WriteLog(typeof(EBRongDaLabel), ex);
            }
            return ret;
        }

        /// <summary>
        /// Writes key at the given position when index is from 0 to 223 and ignores any other
        /// index; the same list instance is modified and returned.
        /// </summary>
        public List<string> SetHotKey(List<string> listkey, string key,int index)
        {
            if (index >= 0 && index <= 223)
            {
                listkey[index] = key;
            }
            return listkey;
        }

        /// <summary>
        /// Stores key at position key-1 when it parses to a number from 1 to 224, so "37" goes to
        /// slot 36. Empty or out-of-range keys leave the list unchanged, and exceptions are logged
        /// rather than thrown.
        /// </summary>
        public static List<string> SetHotKey(List<string> listkey, string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key))
                    return listkey;
                var iteminc = MILELOR.Utility.Utils.ToIntEx(key);
                if (iteminc >= 1 && iteminc <= 224)
                    listkey[iteminc - 1] = key;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(EBRongDaLabel), ex.Message);
            }
            return listkey;
        }

        /// <summary>
        /// Reads list entries into 84-entry tables while removing them from the list, and sends the
        /// tables as 0, 1 and 2. Any nonzero device return stops the method with false.
        /// </summary>
        private bool SendHotKey_old(List<string> listKey)
        {
            var hotkeyNumber = 84;
            long[] rHotKey = new long[hotkeyNumber]; 
            int hotIndex = 0;
                for (int j = 0; j < listKey.Count; j++)
                {
                    hotIndex++;
                    rHotKey[j] = listKey[j].ToIntEx();
                    listKey.Remove(listKey[j]);
                    if (hotIndex == hotkeyNumber)
                    {
                        break;
                    }
                }
                if (rtscaleDownLoadHotkey(Connid, rHotKey, 0) != 0)
                    return false;
                hotIndex = 0;

                for (int j = 0; j < listKey.Count; j++)
                {
                    hotIndex++;
                    rHotKey[j] = listKey[j].ToIntEx();
                    listKey.Remove(listKey[j]);
                    if (hotIndex == hotkeyNumber)
                    {
                        break;
                    }
                }
                if (rtscaleDownLoadHotkey(Connid, rHotKey, 1) != 0)
                    return false;
                hotIndex = 0;

                for (int j = 0; j < listKey.Count; j++)
                {
                    hotIndex++;
                    rHotKey[j] = listKey[j].ToIntEx();
                    listKey.Remove(listKey[j]);
                    if (hotIndex == hotkeyNumber)
                    {
                        break;
                    }
                }
                if (rtscaleDownLoadHotkey(Connid, rHotKey, 2) != 0)
                    return false;
                return true;

        }

        /// <summary>
        /// Returns key itself when any list entry parses to that number, and -1 otherwise.
        /// Exceptions during the scan are swallowed and also give -1. Each call scans the whole
        /// list.
        /// </summary>
        private int LinqHotKey(List<string> listKey,int key)
        {
            int linqkey = -1;
            IEnumerable<string> varray;
            try
            {
                varray = listKey.Where(p => MILELOR.Utility.Utils.ToIntEx(p) ==key);
                if(varray!=null && varray.Count()>0)
                {
                    linqkey = key;
                }
            }
            catch 
            {

            }
            return linqkey;
        }


        /// <summary>
        /// The table entries are hotkey numbers, not list contents. Position j of table 0 holds j+1
        /// if some entry equals j+1; table 1 covers 85 to 168 and table 2 covers 169 to 224. For
        /// example, if an entry is "90", position 5 of table 1 holds 90, and any unmatched position
        /// holds -1.
        /// </summary>
        private bool SendHotKey(List<string> listKey)
        {
            var hotkeyNumber = 84;
            Int64[] rHotKey = new Int64[hotkeyNumber];
            for (int j =0; j<=hotkeyNumber-1; j++)
            {
                rHotKey[j] = LinqHotKey(listKey, j+1);
            }
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 0) != 0)
                return false;
           
            for (int j = 0; j <= hotkeyNumber - 1; j++)
            {
                rHotKey[j] = LinqHotKey(listKey, j+85);
            }
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 1) != 0)
                return false;

            // The array is cleared because only 56 positions are refilled, so positions 56 to 83
            // of the last table are sent as zero.
            Array.Clear(rHotKey, 0, rHotKey.Length);
            for (int j = 0; j <=56-1; j++)
            {
                rHotKey[j] = LinqHotKey(listKey, j+169);
            }
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 2) != 0)
                return false;
            return true;

        }

        /// <summary>
        /// Copies the array by position: entries 0 to 83 go to table 0, entries 84 to 167 to table
        /// 1, and entries 168 to 223 into the first 56 positions of table 2. The array therefore
        /// needs at least 224 entries, or the indexing throws.
        /// </summary>
        private bool SendHotKey(string[] listKey)
        {
            var hotkeyNumber = 84;
            long[] rHotKey = new long[hotkeyNumber];
            int hotIndex = 0;
            for (int j = 0; j <= 83; j++)
            {
     
                rHotKey[j] = listKey[j].ToIntEx(); 
            }
            System.Diagnostics.Debug.WriteLine(string.Join(",", rHotKey));  
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 0) != 0)
                return false;
            for (int j = 0; j <= 83; j++)
            {
                rHotKey[j] = listKey[84+j].ToIntEx(); 
            }
            System.Diagnostics.Debug.WriteLine(string.Join(",", rHotKey));            
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 1) != 0)
                return false;
            hotIndex = 0;
    
            for (int j = 0; j <= 55; j++)
            {
                rHotKey[j] = listKey[168+j].ToIntEx(); 
              
            }
            if (rtscaleDownLoadHotkey(Connid, rHotKey, 2) != 0)
                return false;
            return true;

        }
    }


}
