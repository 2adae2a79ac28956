/*
 * Sends item records to a scale through the native FBx.dll. TraData derives a number from the last
 * octet of the IP, builds one comma-separated row of 17 fields for each EbObj, writes the rows to
 * plu.txt, and calls PBusTransferFile. PBusTransferFile checks that the IP is given and that the
 * files exist, then calls DownAllPLU once and treats any positive return value as success. Every
 * failure, exceptions included, comes back as a Result with bResult false and a message in errMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Net.Sockets;
namespace MILELOR.Cloud.POS.Device
{
     public class EBFbx
    {
         //int	DownAllPLU(HANDLE apphandle,int chenhao,String128 addr,String128 fileName,int comStyle,char flag,int sm,int iFB); 
        [DllImport("FBx.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int DownAllPLU(IntPtr apphandle, int chenhao, string addr, string fileName, int comStyle, char flag, int sm, int iFB);
        
        /// <summary>
        ///  下发数据
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="listobj">太航相关数据模型</param>
        /// <param name="apphandle">句柄</param>
        /// <param name="isDownKey">是否下发热键</param>
         public MILELOR.Cloud.POS.Model.Result TraData(string ip, List<EbObj> listobj, IntPtr apphandle, bool isDownKey = false)
        {
            // The result starts as failure. An exception anywhere, including in GetPortFromIP,
            // keeps bResult false and sets a generic message.
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result(); result.bResult = false; result.errMsg = "失败";
            try
            {
                int nPort=GetPortFromIP(ip);//chenhao
                string barcodeName = string.Empty;
                string barcode = string.Empty;
                string barcode_2 = string.Empty;
                string price = string.Empty;
                string fbFlag = string.Empty;
                string flag = string.Empty;
                string precode = string.Empty;
                string typecode = string.Empty;
                string typemoney = string.Empty;
                string lable_type = "1";
                int n = 224;
                // Character 44 is the comma, which is also the value passed as DownAllPLU's flag
                // argument. Fields are not quoted, so the item name must not contain a comma or it
                // would split into two fields.
                char tableCode=(char)44;
                StringBuilder sb;
                List<string> hotKeyList = new List<string>();
                // The loop runs for i from 1 to 223, so the list starts with 223 entries of "-1".
                for (int i = 1; i < n; i++)
                {
                    hotKeyList.Add("-1");
                }

                List<string> pluList = new List<string>();
                foreach (var obg in listobj)
                {
                    sb = new StringBuilder();
                    barcodeName = obg.Item_name;
                    barcode = obg.Item_SubNo;
                    // Only the last 5 characters of the item number are used as both code and
                    // barcode. For example, "2001234567" becomes "34567". Numbers shorter than 5
                    // characters are used whole.
                    barcode_2 = barcode.Length >= 5 ? barcode.Substring(barcode.Length - 5, 5) : barcode;
                    price = UtilityHandler.ToDecimalRound(obg.Item_Price, 2).ToStringEx();
                    flag = obg.Item_Flag;
                    typecode = obg.TypeCode;
                    lable_type = obg.Lable_type;
                    precode = obg.PRCode;
                    // typemoney is the unit code written to the unit column. lable_type is
                    // assigned ValDate below.
                    if (obg.Item_Flag == "01")//01称重
                    {
                        typemoney = "4";//传值
                    }
                    else
                    {
                        typemoney = "9";//不传值,给默认9
                    }
                    lable_type = obg.ValDate.ToString();
                    // EBalance.SetHotKey receives the full item number, not the five-character
                    // form written to the file.
                    hotKeyList = EBalance.SetHotKey(hotKeyList, obg.HotKey, barcode);//热键索引，商品代码为0,表示无

                    // Each row holds 17 comma-separated fields: the code and barcode columns both
                    // get the shortened number, and most other columns are fixed values.
                    sb.Append(barcode_2 + tableCode.ToString());//商品代码
                    sb.Append(barcode_2 + tableCode.ToString());//商品条码
                    sb.Append(barcodeName + tableCode.ToString());//商品名称
                    sb.Append(price + tableCode.ToString());//商品单价
                    sb.Append("0" + tableCode.ToString());//成本单价字段
                    sb.Append("4" + tableCode.ToString());//部门码
                    sb.Append(typemoney + tableCode.ToString());//单位码：9
                    sb.Append("0" + tableCode.ToString());//生产日期
                    sb.Append("0" + tableCode.ToString());//保质期,表示有效期为0
                    sb.Append(precode + tableCode.ToString());//自定义条码首位数（防伪商品必填）
                    sb.Append("0" + tableCode.ToString());//门店Id（LaRun2得第二版二代秤不存在，第二版三代税需要传入值）
                    sb.Append("0" + tableCode.ToString());//专柜ID 暂填0 LaRun2得第二版二代秤不存在，第二版三代税需要传入值）
                    sb.Append("0" + tableCode.ToString() + "0" + tableCode.ToString() + "2" + tableCode.ToString());//工作标志 重量系数不设置数据直接传入 二代秤得状态为2;
                    // The last two fields are appended without a trailing comma, so each row ends
                    // on a value.
                    sb.Append("0" + tableCode.ToString() + "0");

                    pluList.Add(sb.ToStringEx());
                }
                // A relative name, so File.Exists, File.Delete and FileOP.WriteLine resolve it
                // against the current working directory.
                string datFile = "plu.txt";
                if (File.Exists(datFile))
                {
                    File.Delete(datFile);
                }
                FileOP.WriteLine(datFile, pluList);
                // Only the PLU file is sent, and the empty keyFile skips the hot-key file check.
                result = PBusTransferFile(ip, datFile, nPort, apphandle, "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBFbx), ex);
                result.errMsg = "下发数据异常";
            }
            return result;
        }

        /// <summary>
        /// 调用接口上传
        /// </summary>
        /// <param name="datFile">文件为DAT格式</param>
        /// <param name="keyFile">key文件为DAT格式</param>
         public MILELOR.Cloud.POS.Model.Result PBusTransferFile(string ip, string datFile, int chenhao, IntPtr apphandle, string keyFile = "")
        {
            // The checks run in order (IP, then data file, then key file if one is given), and the
            // first failure returns at once without calling the DLL.
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result(); result.bResult = false; result.errMsg = "失败";
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }
                else
                {
                    if (!File.Exists(datFile))
                    {
                        result.errMsg = "导入文件没有找到";
                        return result;
                    }
                    // keyFile is only checked for existence; DownAllPLU receives datFile alone.
                    if (!string.IsNullOrEmpty(keyFile))
                    {
                        if (!File.Exists(keyFile))
                        {
                            result.errMsg = "热键文件没有找到";
                            return result;
                        }
                    }
                }
               // comStyle 0, the comma flag, sm 0 and iFB 1 are the same on every call; only the
               // handle, chenhao, ip and datFile vary.
               int Res= DownAllPLU(apphandle, chenhao, ip, datFile, 0, ',', 0, 1);
               // Zero and negative returns both count as failure and are logged with the raw
               // value, which errMsg also carries.
               if (Res > 0)
               {
                   result.bResult = true;
                   result.errMsg = "下发成功";
               }
               else
               {
                   Log.WriteLog(typeof(EBFbx), "太航返回的数据:" + Res);
                   result.errMsg = string.Format("下发失败,返回结果为{0}", Res);
               }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBFbx), ex);
                result.errMsg = "下发数据异常!";
            }
            return result;
        }

         ///  <summary>
        ///  IP获取端口
        ///  </summary>
         private int GetPortFromIP(string szIPAddr)
        {
            // Returns the fourth dot-separated part as an int. Fewer than four parts gives 0, and
            // a non-numeric fourth part makes int.Parse throw. Parts after the fourth are ignored,
            // so "1.2.3.4.5" gives 4.
            string[] split = szIPAddr.Split('.');
            if (split != null && split.Length >= 4)
            {
                return int.Parse(split[3]);
            }
            return 0;
        }

    }
}
