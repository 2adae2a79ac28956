/*
 * Sends a list of items to a networked scale by writing two text files and passing them to the
 * native JHScale_TxDevice call. TraData first calls WriteFile. WriteFile writes one tab-separated
 * PLU line per item to JHScaleT.txt and a key=value settings file, JHScale.ini, that carries the
 * target IP. Only when the writes succeed does TraData call the library with the IP and the
 * JHScaleT.txt name, then map its return code to a message. Both methods return a Result that
 * starts as a failure and switches to success only at the end of the successful path. The file
 * names are relative, so they resolve against the process working directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 友升电子台秤
    /// </summary>
    public class EBYouSheng
    {
        [DllImport("JHScale.dll", CharSet = CharSet.Ansi)]
        static extern int JHScale_TxDevice(string ip, string file);

        public Result TraData(string ip, List<EbObj> listobj)
        {
            Result rt = new Result();
            rt.bResult = false;
            rt.errMsg = "下发失败";
            try
            {
                // The files have to be written before the transfer, because the library is given
                // only their names.
                Result wteRt = WriteFile(listobj, ip);
                if (wteRt.bResult)
                {
                    int results = JHScale_TxDevice(ip, "JHScaleT.txt");
                    if (results == 0)
                    {
                        rt.bResult = true;
                        rt.errMsg = "下发成功";
                    }
                    else if (results == 1)
                    {
                        rt.errMsg = "连接错误";
                    }
                    else if (results == 2)
                    {
                        rt.errMsg = "传输文件错误";

                    }
                    else
                    {
                        rt.errMsg = "未知错误";
                    }
                }
                else
                {
                    // On a write failure, the caller gets WriteFile's own Result with the message
                    // "写入失败".
                    rt = wteRt;
                }
            }
            catch (Exception exp)
            {
                // The exception is only logged, so the caller gets the initial "下发失败" result.
                Log.WriteLog(typeof(EBTuoliduo), exp);
            }
            return rt;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="listobj"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        private Result WriteFile(List<EbObj> listobj, string ip)
        {
            Result rt = new Result();
            rt.bResult = false;
            rt.errMsg = "写入失败";
            try
            {
                StringBuilder sb;
                List<string> list = new List<string>();
                char spc = '\t';
                string flag = "1";
                string itemname = string.Empty;
                string itemCode = string.Empty;
                int mount = 1;
                foreach (EbObj eb in listobj)
                {
                    // Names longer than five characters keep only their first five. A null name
                    // throws, and WriteFile then returns its failure Result.
                    itemname = eb.Item_name.Length > 5 ? eb.Item_name.Substring(0, 5) : eb.Item_name;
                    Log.WriteDebug(typeof(EBYouSheng), "商品名称:" + itemname);
                    // Example: Item_SubNo "42" becomes "0000042", and the last five characters
                    // give "00042". "1234567" would keep "34567".
                    itemCode = "00000" + eb.Item_SubNo;
                    itemCode = itemCode.Substring(itemCode.Length - 5, 5);
                    // Only "01" maps to "1"; every other value maps to "2".
                    flag = eb.Item_Flag == "01" ? "1" : "2";
                    sb = new StringBuilder();
                    sb.Append("PLU" + spc);
                    sb.Append(eb.HotKey + spc);
                    sb.Append(itemCode + spc);
                    // Every line carries the same fixed barcode text.
                    sb.Append("1234567890123" + spc);//条码
                    sb.Append(itemname + spc);
                    sb.Append(eb.Item_Price.ToString("0.00") + spc);
                    sb.Append(flag + spc);
                    sb.Append("0" + spc);//折扣
                    sb.Append("1" + spc);//包装件数
                    sb.Append("0," + eb.HotKey);//保鲜期天数
                    list.Add(sb.ToStringEx());
                    mount++;
                }
                FileOP.WriteLine("JHScaleT.txt", list);
                list = new List<string>();
                list.Add(@"TxFile=JHScaleT.txt");
                list.Add(@"RxFile=JHScaleR.txt");
                list.Add(@"ResultFile=JHScaleE.txt");
                // This format line is written verbatim and is not built from the items.
                list.Add(@"TxFormat=FILE_PLU#S#DPLU#S#@Number#S#@ItemCode#S#@Index#S#@Name#S#f0.2#@Price#S#@Unit#S#f1#@PS_ShelfDate#S#f1#@PC_ShelfDate#_SCP#S#DPLU#S#@PLU#S#S#S#S#S#S#S#S#@PageID"); ;
                list.Add(@"RxFormat=");
                list.Add(@"UDPSearch=5000");
                list.Add(@"TCPList=");
                // The caller's IP is the only value in this settings file that changes between
                // calls.
                list.Add(string.Format("TCPDevice={0}", ip));
                list.Add(@"ASKCMD=");
                list.Add(@"AutoClose=0");
                FileOP.WriteLine("JHScale.ini", list);
                rt.bResult = true;
                rt.errMsg = "写文件成功";
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(EBYouSheng), exp);
            }
            return rt;
        }
    }
}
