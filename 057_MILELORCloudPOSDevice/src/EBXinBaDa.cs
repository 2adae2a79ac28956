/*
 * Sends product data to a networked scale through BLSDrv.dll. TraData turns each item into a
 * tab-separated line and fills a 224-slot hot-key list, then writes both to dingjianData.csv and
 * dingjianData.KEY in the working directory. It passes the two file names to the managed
 * BLSTransferFile, which checks for system.cfg and lfzk.dat, probes the connection, then transfers
 * the PLU file and the key file in that order. NetTraData instead connects, clears the scale's PLU
 * data and sends a fixed sample set through the array and struct imports. The three managed
 * methods report through a Result and log exceptions rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using MILELOR.Cloud.POS.Model;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 新巴达
    /// </summary>
    public class EBXinBaDa
    {
        public struct Data
        {
            public int Num;
            public string strValue;
        }

        #region 运用的dll文件
        /// <summary>
        /// Connects by IP; the code here treats a return of zero or more as success.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern int BLSConnectEx(string IPAddr);
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern int BLSDisConnectEx(string IPAddr);

        /// <summary>
        /// This array form is the one NetTraData uses; the same native entry point is also imported
        /// as BLSTransferPLUCluster1, taking the cluster struct by reference.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern int BLSTransferPLUCluster(TPlu1[] PPC);
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "BLSTransferPLUCluster")]
        public static extern long BLSTransferPLUCluster1(ref PPLUCluster ppc);
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern long BLSTransferHotkey(ref PHotkeyTable HotkeyTable);


        /// <summary>
        /// Native file transfer taking the lfzk.dat and system.cfg paths, the IP, a file type and
        /// the data file. The managed BLSTransferFile overload below calls it with type 0 and no
        /// progress bar.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BLSTransferFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, int FileType, string FileName, bool IsShowBar);
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BLSTransferHotkeyFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, int ATotalKeyCount, string FileName, bool IsShowBar);


        /// <summary>
        /// Takes no address; NetTraData calls it only after BLSConnectEx succeeded.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern int BLSClearPLUData();
        #endregion

        #region 下发数据

        /// <summary>
        /// 下发数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public Result TraData(string ip, List<EbObj> listobj)
        {
            int multi = 100; //乘100后只保留整数
            Result dr = new Result();
            dr.bResult = false;
            dr.errMsg = "失败";
            try
            {
                string name = string.Empty, barcode = string.Empty, price = string.Empty, plu = string.Empty, fixType = string.Empty, specType = string.Empty;
                string shelfLifeUnit = string.Empty, specUnit = string.Empty;
                // 224 is the hot-key count. The loop below fills 224 entries with "-1", matching
                // the 224 keys declared in BLSTransferHotkeyFile.
                int shelfLife = 224;
                // Fields are separated by the tab character (code 9).
                char bt = (char)9;
                StringBuilder sb;
                // A sequence number is written first on each line, counting 1, 2, 3 and so on in
                // list order.
                int m = 1;
                List<string> listhotKey = new List<string>();
                for (int i = 0; i < shelfLife; i++)
                {
                    listhotKey.Add(("-1"));
                }
                List<string> listPLU = new List<string>();
                foreach (EbObj item in listobj)
                {
                    sb = new StringBuilder();
                    name = item.Item_name;
                    barcode = item.Item_SubNo;
                    // The PLU number is the last five characters of the barcode, e.g.
                    // "6901234512345" gives "12345". A barcode that is null or shorter than five
                    // characters throws, which aborts the whole transfer with "下发数据异常".
                    plu = barcode.Substring(barcode.Length - 5, 5);
                    // Price in hundredths, e.g. 3.5 gives 350.
                    price = ((int)(UtilityHandler.ToDecimalRound(item.Item_Price, 2) * multi)).ToStringEx();
                    specType = item.TypeCode;
                    shelfLifeUnit = item.Lable_type;
                    specUnit = item.PRCode;
                    //计重计价标志 1计重 4计价 9计件
                    if (item.Item_Flag == "01")
                    {
                        fixType = "4";//计重
                    }
                    else
                    {
                        fixType = "9";
                    }


                    //热键
                    listhotKey = EBalance.SetHotKey(listhotKey, item.HotKey, barcode);
                    //组合数据
                    sb.Append(m.ToStringEx() + bt.ToString());
                    // Line layout after the sequence number: name, PLU twice, TypeCode, price,
                    // fixType, PRCode, Lable_type, then ten fixed values (1, 0, 0, 5 and six
                    // zeros). The last value has no trailing tab.
                    sb.Append(name + bt.ToString());
                    sb.Append(plu + bt.ToString());
                    sb.Append(plu + bt.ToString());
                    sb.Append(specType + bt.ToString());
                    sb.Append(price + bt.ToString());
                    sb.Append(fixType + bt.ToString());
                    sb.Append(specUnit + bt.ToString());
                    sb.Append(shelfLifeUnit + bt.ToString());
                    sb.Append("1" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("5" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0" + bt.ToString());
                    sb.Append("0");

                    listPLU.Add(sb.ToStringEx());

                    m++;
                }

                // These are relative names, so the files land in the working directory.
                string filetran = "dingjianData.csv";
                string keyfilename = "dingjianData.KEY";

                // Each file is deleted before writing so that it holds only this call's lines.
                if (File.Exists(filetran))
                {
                    File.Delete(filetran);
                }
                FileOP.WriteLine(filetran, listPLU);
                if (File.Exists(keyfilename))
                {
                    File.Delete(keyfilename);
                }
                FileOP.WriteLine(keyfilename, listhotKey);

                Xml.Save(listhotKey, "dingjianData.list");

                // Three arguments select the managed overload below, not the six-argument native
                // import of the same name.
                dr = BLSTransferFile(ip, filetran, keyfilename);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                dr.errMsg = "下发数据异常";
            }



            return dr;
        }

        #endregion

        #region 清除

        /// <summary>
        /// Ignores caller data: it connects, clears the scale's PLU data and sends four hard-coded
        /// sample products. It also sends a hot-key table whose first four slots hold 1 to 4.
        /// </summary>
        public Result NetTraData(string ip)
        {
            long a;
            TPlu1 item1, item2, item3, item4;
            item1 = new TPlu1();
            item2 = new TPlu1();
            item3 = new TPlu1();
            item4 = new TPlu1();

            PPLUCluster aa;
            aa = new PPLUCluster();
            aa.PLU = new TPlu1[4];

            PHotkeyTable bb;
            bb = new PHotkeyTable();
            // Slots not set below stay 0.
            bb.Hotkey = new long[120];

            Result re = new Result();
            re.bResult = false;
            re.errMsg = "失败";
            bool connected = false;
            try
            {
                item1.Name = "样品净菜";
                item1.LFCode = 12345;
                item1.Code = "1234500000";
                // Each item writes its own hot-key slot.
                bb.Hotkey[0] = 1;


                item1.BarCode = 22;


                item2.Name = "样品净菜2";
                item2.LFCode = 12346;
                item2.Code = "1234600000";
                bb.Hotkey[1] = 2;

                item2.BarCode = 23;


                item3.Name = "样品净菜3";
                item3.LFCode = 12347;
                item3.Code = "1234700000";
                bb.Hotkey[2] = 3;

                item3.BarCode = 24;


                item4.Name = "样品净菜4";
                item4.LFCode = 12348;
                item4.Code = "1234800000";
                bb.Hotkey[3] = 4;

                item4.BarCode = 24;


                aa.PLU[0] = item1;
                aa.PLU[1] = item2;
                aa.PLU[2] = item3;
                aa.PLU[3] = item4;

                TPlu1[] plu = new TPlu1[4];
                plu[0] = item1;
                plu[1] = item2;
                plu[2] = item3;
                plu[3] = item4;

                long i = BLSConnectEx(ip);
                connected = i >= 0;

                if (i >= 0)
                {
                    int j = BLSClearPLUData();
                    if (j >= 0)
                    {
                        re.bResult = true;
                        re.errMsg = "清除成功！";
                    }
                    else
                    {
                        re.errMsg = "清除失败";
                    }
                    // Reset so that the clear alone never yields success. The message becomes
                    // "下发失败" only if the clear worked; otherwise "清除失败" stays.
                    re.bResult = false;
                    if (j >= 0) re.errMsg = "下发失败";
                    // The sample products are sent even when the clear failed; success is
                    // reported only when the clear and both transfers succeeded.
                    a = BLSTransferPLUCluster(plu);

                    if (a >= 0)
                    {
                        // The hot-key table is sent only if the PLU transfer returned zero or
                        // more.
                        a = BLSTransferHotkey(ref bb);
                        if (a >= 0 && j >= 0)
                        {
                            re.bResult = true;
                            re.errMsg = "发送成功";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves bResult false with whichever message was set last.
                Log.WriteLog(typeof(EBalance), ex);
            }
            finally
            {
                // The scale is disconnected whenever the connection was opened.
                if (connected)
                {
                    BLSDisConnectEx(ip);
                }
            }
            return re;
        }

        #endregion

        #region 旧的数据下发

        /// <summary>
        /// 下发文件数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="exFile"></param>
        /// <param name="keyFile"></param>
        /// <returns></returns>
        public Result BLSTransferFile(string ip, string exFile, string keyFile = "")
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                // A null or empty IP returns at once without touching the DLL.
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }
                // Both support files are looked up in the working directory and must exist before
                // any connection is made.
                string cfgName = "system.cfg";
                string lfzkName = "lfzk.dat";
                if (!File.Exists(cfgName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }
                if (!File.Exists(lfzkName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }
                if (!File.Exists(exFile))
                {
                    result.errMsg = "导入文件没有找到";
                    return result;
                }
                // The key file is optional: an empty name skips both this check and the hot-key
                // transfer.
                if (!string.IsNullOrEmpty(keyFile))
                {
                    if (!File.Exists(keyFile))
                    {
                        result.errMsg = "热文件没有找到";
                        return result;
                    }
                }
                int i = BLSConnectEx(ip);
                if (i >= 0)
                {
                    // The connection serves only as a reachability check and is closed before the
                    // transfers, which take the IP themselves.
                    long m = BLSDisConnectEx(ip);
                    //传输数据到电子秤 这里是传输工程文件
                    int j = BLSTransferFile(lfzkName, cfgName, ip, 0, exFile, false);
                    if (j >= 0)
                    {
                        //传输热键
                        if (!string.IsNullOrEmpty(keyFile))
                        {
                            // 224 matches the number of key lines TraData writes.
                            int k = BLSTransferHotkeyFile(lfzkName, cfgName, ip, 224, keyFile, false);
                            if (k >= 0)
                            {
                                result.bResult = true;
                                result.errMsg = "下发成功";
                            }
                            else
                            {
                                result.bResult = false;
                                result.errMsg = "下发失败";
                            }
                        }
                        else
                        {
                            result.bResult = true;
                            result.errMsg = "下发成功";
                        }
                    }
                    else
                    {
                        result.errMsg = "下发失败";
                    }

                    // Disconnects again after the transfers, whatever they returned.
                    BLSDisConnectEx(ip);
                }
                else
                {
                    // Includes the native code, e.g. a return of -1 appears in the second
                    // brackets.
                    result.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子", ip, i);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
                result.errMsg = "下发失败";
            }
            return result;
        }

        #endregion
    }
}
