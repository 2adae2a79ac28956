/*
 * Sends items, and optionally preset keys, to a scale over a socket through SMScaleAPI.dll, and
 * clears the scale's PLU and key data by running the digicon command-line tool. TraData derives
 * the port from the last part of the IP and connects. For each EbObj it fills a PluFIle record,
 * sends it with SendLabelPLU and, when isDownKey is true, sends a PresetKey. A return other than 6
 * stops the loop, and the socket is closed in a finally block. ClearData instead writes a batch
 * file of digicon commands, runs it hidden and reads digicon's result log for success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using System.IO;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class EBSM_110New
    {
        [DllImport("SMScaleAPI.dll", EntryPoint = "ConnectScale", CallingConvention = CallingConvention.StdCall)]
        public static extern int Connect(string IPAddr, int Port);

        [DllImport("SMScaleAPI.dll", EntryPoint = "CloseConnect", CallingConvention = CallingConvention.StdCall)]
        public static extern int Disconnect(int sock);

        /// <summary>
        /// 下发PLU信息
        /// </summary>
        /// <param name="sock"></param>
        /// <param name="PLUData"></param>
        /// <returns></returns>
        [DllImport("SMScaleAPI.dll", EntryPoint = "SendLPlu", CallingConvention = CallingConvention.StdCall)]
        public static extern int SendLabelPLU(int sock, ref PluFIle PLUData);

        /// <summary>
        /// 下发快捷键信息
        /// </summary>
        /// <param name="sock"></param>
        /// <param name="pskdata"></param>
        /// <returns></returns>
        [DllImport("SMScaleAPI.dll", EntryPoint = "SendPresetKey", CallingConvention = CallingConvention.StdCall)]
        public static extern int SendPresetKey(int sock, ref PresetKey pskdata);


        public Result TraData(string ip, List<EbObj> listobj, bool isDownKey = false)
        {
            // Multiplier that turns a price into cents.
            int osc = 100;
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "失败";
            // rr starts at 0, so an empty list or a failed connection ends as failure because no 6
            // was ever returned.
            int rr = 0;
            int rrKey = 0;
            // Set once the item loop exits without an exception; the outer finally checks it
            // together with the last return codes.
            bool allSent = false;
            try
            {
                PluFIle plufile;
                PresetKey presetKey;

                //1 连接
                int port = GetPortFromIP(ip);
                // A positive value is treated as an open socket; zero or negative means the
                // connection failed and nothing is sent.
                int sock = Connect(ip, port);
                string itemName = string.Empty;
                int itemnumber = 0;
                string priceUnit = string.Empty;
                string itemHotKey = string.Empty;
                string itemflag = string.Empty;
                string itemvaldate = "1";
                string itemtypecode = "25";
                if (sock > 0)
                {
                    try
                    {
                    foreach (var it in listobj)
                    {
                        // The price is converted to cents and padded to six digits: 12.30 becomes
                        // 1230, then "0000001230", then "001230". Longer values keep only their
                        // last six digits.
                        var unitoce = UtilityHandler.ToDecimalRound(it.Item_Price, 2) * osc;
                        priceUnit = Utils.ToStringEx((int)unitoce, false);
                        priceUnit = "000000" + priceUnit;
                        priceUnit = priceUnit.Substring(priceUnit.Length - 6, 6);

                        itemnumber = it.Item_SubNo.ToIntEx();
                        itemName = it.Item_name;
                        itemvaldate = it.ValDate.ToString();
                        // Item_Flag "01" maps to weight unit 0 and any other value to 1.
                        if (it.Item_Flag == "01")
                            itemflag = "0";
                        else
                            itemflag = "1";
                        itemtypecode = it.TypeCode;
                        // TypeCode "02" selects bar format 5 and right-side data 0, and any other
                        // value selects 25 and 1. A null TypeCode throws here, and the catch block
                        // reports it.
                        if (itemtypecode.Equals("02"))
                            itemtypecode = "5";
                        else
                            itemtypecode = "25";
                        plufile = new PluFIle();   // 初始化商品数据
                        plufile.Initialize();      // 初始化商品数据
                        plufile.PLUNo = itemnumber;
                        plufile.WeightUnit = itemflag.ToIntEx();
                        plufile.UPriceOverride = 1;
                        plufile.UPrice = priceUnit.ToIntEx();
                        plufile.MG = 997;
                        plufile.LabelFormat1 = 17;
                        plufile.BarFormat = itemtypecode.ToIntEx();
                        plufile.EANFlags = it.PRCode.ToIntEx();
                        // The item code is right-padded with zeros to ten characters, so "123"
                        // becomes "1230000000". Longer codes pass through unchanged, and SetBytes
                        // truncates them to the field size.
                        string str = string.Format("{0}", it.Item_SubNo);
                        if (str.Length < 10)
                            str = str + new string('0', 10 - str.Length);
                        SetBytes(plufile.EAN_Data.ItemCode, str);
                        plufile.EAN_Data.BarCodeType = 0;
                        plufile.EAN_Data.BarRightData = (it.TypeCode == "02" ? 0 : 1);
                        plufile.UBDate = itemvaldate.ToIntEx();
                        plufile.Commodity[0].TwsFontSize = 14;
                        Log.WriteDebug("下发品名:" + itemName);
                        // The name is written after the prefix in the format string, and SetBytes
                        // truncates the result to the field length.
                        SetBytes(plufile.Commodity[0].TxtValue, string.Format("Itemi{0}", itemName));
                        //发送商品数据并确认应答
                        rr = SendLabelPLU(sock, ref plufile);
                        // Only a return of 6 counts as accepted. Any other value ends the loop
                        // with rr holding that value, which the outer finally reports as failure.
                        if (rr != 6)
                            break;
                        // This value is provisional; the outer finally sets the final bResult.
                        ret.bResult = true;
                        if (isDownKey)
                        {
                            presetKey = new PresetKey();
                            presetKey.RecordNo = 1;
                            presetKey.PageNo = 0;
                            presetKey.KeyNo = it.HotKey.ToIntEx();
                            // The key is linked to the item through its PLU number.
                            presetKey.KeySwitchNo = itemnumber;
                            presetKey.Status = 0;
                            rrKey = SendPresetKey(sock, ref presetKey);
                            if (rrKey != 6)
                                break;
                        }
                    }
                    allSent = true;
                    }
                    finally
                    {
                        // The socket is closed here on normal exit, on break and on exceptions.
                        Disconnect(sock);
                    }
                }
                else
                {
                    Log.WriteLog(typeof(EBSM_110New), "连接失败!");
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBSM_110New), ex);
                ret.errMsg = "下发数据异常";
            }
            finally
            {
                // Success is reported only when every record was sent and the last SendLabelPLU
                // call, and the last SendPresetKey call when keys are sent, returned 6.
                if (rr == 6 && allSent && (!isDownKey || rrKey == 6))
                {
                    ret.bResult = true;
                    ret.errMsg = "下发成功";
                }
                else
                {
                    ret.bResult = false;
                }
                Log.WriteDebug("下发电子称:" + rr + " 下发快捷键:" + rrKey);

            }
            return ret;
        }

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
                // Only letters, digits, dots and hyphens pass, which keeps any other character out
                // of the batch file command lines built below.
                if (!Regex.IsMatch(ip, @"^[A-Za-z0-9.\-]+$"))
                {
                    result.errMsg = "IP格式不正确";
                    return result;
                }
                //1.准备配置目录
                string BasePath = Application.StartupPath;
                string FPath = Path.Combine(BasePath, "digicon", "110_clear.bat");
                string FDir = Path.Combine(BasePath, "digicon\\");
                // Any previous batch file is removed before the new commands are written.
                if (File.Exists(FPath))
                    File.Delete(FPath);
                List<string> listcontent = new List<string>();
                // Each line is one digicon invocation, with the -d values Plu and Kas
                // respectively.
                listcontent.Add(string.Format("digicon -s {0}:sm110 -d Plu", ip));
                listcontent.Add(string.Format("digicon -s {0}:sm110 -d Kas", ip));
                //添加批处理命令
                FileOP.WriteLine(FPath, listcontent);
                //2调用批处理修改配置
                Process proc = new Process();
                proc.StartInfo.WorkingDirectory = FDir;
                proc.StartInfo.FileName = "110_clear.bat";
                proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                proc.Start();
                // Blocks until the batch file exits, so the log is read only after digicon has
                // run.
                proc.WaitForExit();
                //3读取返回日志
                string FResultPath = Path.Combine(BasePath, "digicon\\" + "digicon_result.log");
                string retLog = FileOP.ReadTxt(FResultPath);

                // Success depends only on the text "Successfully" appearing in the log.
                if (retLog.Contains("Successfully"))
                {
                    result.bResult = true;
                    result.errMsg = "清除成功！";

                }
                else
                {
                    result.errMsg = "清除失败！";
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                result.errMsg = "清除失败";
            }
            return result;
        }

        private void SetBytes(byte[] dstbyt, string srcstr)
        {
            byte[] srcByte = Encoding.Default.GetBytes(srcstr);
            // Copies the Encoding.Default bytes into the start of the fixed buffer, truncated to
            // its length; bytes past the end of the string are left as they were.
            Buffer.BlockCopy(srcByte, 0, dstbyt, 0, Math.Min(srcByte.Length, dstbyt.Length));
        }

        /// <summary>
        /// 根据IP获取端口
        /// </summary>
        /// <param name="szIPAddr"></param>
        /// <returns></returns>
        private int GetPortFromIP(string szIPAddr)
        {
            // Needs at least four dot-separated parts, and adds the fourth part to 2000, so an
            // address ending in .25 gives port 2025. Fewer parts give 0, and a non-numeric fourth
            // part makes int.Parse throw.
            string[] szBuf = szIPAddr.Split('.');
            if (szBuf != null && szBuf.Length >= 4)
            {
                return 2000 + int.Parse(szBuf[3]);
            }

            return 0;
        }
    }
}
