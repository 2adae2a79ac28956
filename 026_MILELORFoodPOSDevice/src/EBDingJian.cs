/*
 * Sends product data to a networked label scale through the native PBusDrv.dll, or writes the same
 * data to a file. Most of the instance methods first check that system.cfg and lfzk.dat exist in
 * the current working directory, then open a connection to the given IP with PBusConnectEx, make
 * one transfer or clear call, and close it with PBusDisConnectEx. TraData turns a list of EbObj
 * items into a tab-separated product file and a hotkey list, writes them under fixed names and
 * hands them to the three-string PBusTransferFile wrapper. ExportData writes the same rows
 * comma-separated to a file the caller chooses, and never contacts a scale. Each instance method
 * reports its outcome in a BizResult whose bResult starts false and whose errMsg holds a Chinese
 * status text; exceptions from their work are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.IO;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// The class has no fields, so calls on one instance share nothing except the files in the
    /// working directory and whatever PBusDrv.dll keeps between calls. PBusClearPLUData,
    /// PBusTransferPLUCluster and PBusTransferHotkey take no IP, so the methods that use them call
    /// them between a PBusConnectEx and a PBusDisConnectEx for the same address.
    /// </summary>
    public class EBDingJian
    {

        #region DLL函数
        /// <summary>
        /// 电子秤连接,加载配置文件
        /// </summary>
        /// <param name="RefLFZKFileName">lfzk.dat文件路径</param>
        /// <param name="RefCFGFileName">system.cfg文件路径</param>
        /// <param name="SerialNO">lfzk.dat的流水号</param>
        /// <param name="CommName">串口号(关心用)</param>
        /// <param name="BaudRate">收发波特率(关心用)</param>
        /// <returns>电子秤的流水号</returns>
        [DllImport("PBusDrv.dll",
     CharSet = CharSet.Ansi, EntryPoint = "PBusConnect")]
        public static extern long PBusConnect(string RefLFZKFileName, string RefCFGFileName, uint SerialNO,
            string CommName, int BaudRate);
        /// <summary>
        /// 电子秤连接,加载配置文件
        /// </summary>
        /// <param name="RefLFZKFileName">lfzk.dat文件路径</param>
        /// <param name="RefCFGFileName">system.cfg文件路径</param>
        /// <param name="IPAddr">电子秤IP地址</param>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusConnectEx")]
        public static extern int PBusConnectEx(string RefLFZKFileName, string RefCFGFileName, string IPAddr); 

        /// <summary>
        /// 电子秤断开
        /// </summary>
        /// <param name="SerialNO">lfzk.dat的流水号</param>
        [DllImport("PBusDrv.dll",
            CharSet = CharSet.Ansi, EntryPoint = "PBusDisConnect")]
        public static extern long PBusDisConnect(uint SerialNO, string RefCFGFileName,string IPAddr, string CommName, int BaudRate);

        /// <summary>
        /// 电子秤断开
        /// </summary>
        /// <param name="IPAddr">电子秤IP地址</param>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusDisConnectEx")]
        public static extern int PBusDisConnectEx(string IPAddr) ;

        /// <summary>
        /// 电子秤数据传输的函数
        /// </summary>
        /// <param name="PPC">四个商品的结构体(PLU表示商品)</param>
        [DllImport("PBusDrv.dll",
            CharSet = CharSet.Ansi, EntryPoint = "PBusTransferPLUCluster")]
        public static extern long PBusTransferPLUCluster(TPLUCluster PPC);

        /// <summary>
        /// 电子秤数据传输的函数
        /// </summary>
        /// <param name="PPC">四个商品的结构体(PLU表示商品)</param>
        [DllImport("PBusDrv.dll",
            CharSet = CharSet.Ansi, EntryPoint = "PBusTransferPLUCluster1")]
        public static extern long PBusTransferPLUCluster1(TPlu[] PPC);
        /// <summary>
        /// 物价快捷键
        /// </summary>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusTransferHotkey")]
        public static extern long PBusTransferHotkey(THotkeyTable HotkeyTable, long TableIndex);

        /// <summary>
        /// 电子小票
        /// </summary>
        /// <param name="id">小票行号</param>
        /// <param name="PMessage">自定义小票醒目行</param>
        /// <param name="DataLen">传输</param>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusTransferMessage")]
        public static extern long PBusTransferMessage(int id, char PMessage, int DataLen);

        /// <summary>
        /// 将结构体转为字符串
        /// </summary>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusPLUToStr")]
        public static extern long PBusPLUToStr(TPlu LPPLU, string LPStr);

        /// <summary>
        /// 将字符串转为结构体
        /// </summary>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusStrToPLU")]
        public static extern long PBusStrToPLU(string LPStr, TPlu LPPLU);

        /// <summary>
        /// 传文件到电子秤
        /// </summary>
        /// <param name="FileType">类型值为3，整数</param>
        /// <param name="IsShowBar">传输时是否显示进度条，true显示，false不显示 </param>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "PBusTransferFile")]
        public static extern int PBusTransferFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, Int32 FileType, string FileName, Boolean IsShowBar);

        /// <summary>
        /// 传文件到电子秤快捷键
        /// </summary>
        /// <param name="ATotalKeyCount">快捷键总数</param>
        /// <param name="IsShowBar">传输时是否显示进度条，true显示，false不显示 </param>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall, EntryPoint = "PBusTransferHotkeyFile")]
        public static extern int PBusTransferHotkeyFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, Int32 ATotalKeyCount, string FileName, Boolean IsShowBar);

        /// <summary>
        /// 清除电子秤商品数据
        /// </summary>
        [DllImport("PBusDrv.dll", CharSet = CharSet.Ansi, EntryPoint = "PBusClearPLUData")]
        public static extern int PBusClearPLUData();
        #endregion







        /// <summary>
        /// Only tries the connection. A negative return from PBusConnectEx counts as failure and
        /// its code goes into errMsg; zero or any positive value counts as success. The method does
        /// not call PBusDisConnectEx, so it leaves the connection open whether or not the connect
        /// worked.
        /// </summary>
        public BizResult Connect(string ip)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            // This message stays in place if an exception is thrown, so a caller cannot tell an
            // exception from a plain connect failure.
            result.errMsg = "连接失败";

            try
            {
                string RefCFGFileName = "system.cfg"; //电子秤配置文件，程序启动时自动加载
                string RefLFZKFileName = "lfzk.dat"; //商品文件，程序启动时自动加载

                // File.Exists with a bare file name looks in the current working directory, which
                // is not always the folder of the executable.
                if (!File.Exists(RefCFGFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }

                if (!File.Exists(RefLFZKFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }


                // The driver returns an int, and it is widened to long here. The file names are
                // passed exactly as written above.
                long model = PBusConnectEx(RefLFZKFileName, RefCFGFileName, ip);

                if (model < 0)
                {
                    // The message names the IP and the driver's code, and asks whether to go on to
                    // the next scale. This suggests callers loop over several scales and show this
                    // text to the user.
                    result.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子", ip, model);
                }
                else
                {
                    result.bResult = true;
                    result.errMsg = "成功";
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and bResult stays false, with the initial
                // connect-failure message.
                Log.WriteLog(typeof(EBalance), ex);
            }
            return result;
        }

        /// <summary>
        /// Sends the product file exFile to the scale at ip and, when keyFile is given, the hotkey
        /// file after it. The checks run in this order: IP, system.cfg, lfzk.dat, exFile, keyFile.
        /// The first check that fails returns at once with its own message. A call with three
        /// strings binds to this overload, not to the six-argument DLL import of the same name.
        /// </summary>
        public BizResult PBusTransferFile(string ip, string exFile, string keyFile = "")
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";

            try
            {
                // Only an empty or null IP is rejected here. The format of the address is not
                // checked.
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }

                string RefCFGFileName = "system.cfg"; //电子秤配置文件，程序启动时自动加载
                string RefLFZKFileName = "lfzk.dat"; //商品文件，程序启动时自动加载

                if (!File.Exists(RefCFGFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }

                if (!File.Exists(RefLFZKFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }

                // The exFile path is checked as given, so a relative name is resolved against the
                // working directory.
                if (!File.Exists(exFile))
                {
                    result.errMsg = "导入文件没有找到";
                    return result;
                }

                // An empty keyFile means no hotkey file is sent. A non-empty name must point to an
                // existing file.
                if (!string.IsNullOrEmpty(keyFile) && !File.Exists(keyFile))
                {
                    result.errMsg = "热文件没有找到";
                    return result;
                }

                // If the connect returns a negative code, both transfers are skipped and the
                // failure is reported with the IP and the code.
                int model = PBusConnectEx(RefLFZKFileName, RefCFGFileName, ip);

                if (model >= 0)
                {
                    // The connection is closed again before the transfer, and its return code is
                    // not checked. PBusTransferFile and PBusTransferHotkeyFile each get the config
                    // paths and the IP directly.
                    long dismodel = PBusDisConnectEx(ip);
                    // FileType 0 is passed. IsShowBar is false, so the driver is asked not to show
                    // a progress bar while it sends.
                    int transModel = PBusTransferFile(RefLFZKFileName, RefCFGFileName, ip, 0, exFile, false);
                    if (transModel >= 0)
                    {
                        if (!string.IsNullOrEmpty(keyFile))
                        {
                            // The hotkey file is sent only after the product file has succeeded.
                            // 224 is passed as ATotalKeyCount, the same value as HotKeyLen in
                            // TraData. If this step fails, the whole call reports 下发失败 even though
                            // the products were already sent.
                            int keyModel = PBusTransferHotkeyFile(RefLFZKFileName, RefCFGFileName, ip, 224, keyFile, false);
                            if (keyModel >= 0)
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
                        // The product transfer failed, so the hotkey file is never sent.
                        result.errMsg = "下发失败";
                    }

                    // The disconnect runs after any transfer outcome, but not if one of the driver
                    // calls throws, because control then jumps to the catch.
                    PBusDisConnectEx(ip);
                }
                else
                {
                    result.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子", ip, model);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the call with 下发失败. The connection is not closed on this
                // path.
                Log.WriteLog(typeof(EBalance), ex);
                result.errMsg = "下发失败";
            }
            return result;

        }

        /// <summary>
        /// Sends only a hotkey file to ip. It runs the same checks as PBusTransferFile, without the
        /// key-file check. It does not call PBusConnectEx before the transfer.
        /// </summary>
        public BizResult PBusTransferHotkeyFile(string ip, string exFile)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";

            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }

                string RefCFGFileName = "system.cfg"; //电子秤配置文件，程序启动时自动加载
                string RefLFZKFileName = "lfzk.dat"; //商品文件，程序启动时自动加载

                if (!File.Exists(RefCFGFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }

                if (!File.Exists(RefLFZKFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }

                if (!File.Exists(exFile))
                {
                    result.errMsg = "导入的文件没有找到";
                    return result;
                }

                // With six arguments this call binds to the DLL import, not back to this
                // two-argument method. 224 is passed as the hotkey count, as in PBusTransferFile.
                int transModel = PBusTransferHotkeyFile(RefLFZKFileName, RefCFGFileName, ip, 224, exFile, false);
                if (transModel >= 0)
                {
                    result.bResult = true;
                    result.errMsg = "下发成功";
                }
                else
                {
                    result.errMsg = "下发失败";
                }

                // PBusDisConnectEx runs whatever the transfer returned, and its own return code is
                // ignored.
                PBusDisConnectEx(ip);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
                result.errMsg = "下发失败";
            }
            return result;

        }


        /// <summary>
        /// 清除数据
        /// </summary>
        public BizResult ClearData(string ip)
        {
            // Connects, asks the driver to erase all product data with PBusClearPLUData, then
            // disconnects. The clear call has no address, so the connect just before it is what
            // ties it to this scale.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";

            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }

                string RefCFGFileName = "system.cfg"; //电子秤配置文件，程序启动时自动加载
                string RefLFZKFileName = "lfzk.dat"; //商品文件，程序启动时自动加载

                if (!File.Exists(RefCFGFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }

                if (!File.Exists(RefLFZKFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }

                // Zero or more means connected. Only then are the clear and the disconnect
                // attempted.
                long model = PBusConnectEx(RefLFZKFileName, RefCFGFileName, ip);

                if (model >= 0)
                {
                    //清空数据
                    int tempModel = PBusClearPLUData();
                    // A negative code from the clear gives 清除失败, but the disconnect below still
                    // runs.
                    if (tempModel >= 0)
                    {
                        result.bResult = true;
                        result.errMsg = "清除成功！";
                    }
                    else
                    {
                        result.errMsg = "清除失败";
                    }
                    // The disconnect code is kept in a local and not checked, so it never affects
                    // the result.
                    int tempModel1 = PBusDisConnectEx(ip);
                }
                else
                {
                    // The connect failed, so neither the clear nor the disconnect is called.
                    result.errMsg = "无法连接电子秤";
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                // Any exception is reported as 清除失败, and no disconnect is attempted.
                result.errMsg = "清除失败";
            }
            return result;

        }


        /// <summary>
        /// Sends four fixed sample products and a matching hotkey table, not caller data. It
        /// connects with lfzkfull.dat instead of lfzk.dat, sends the PLU cluster, then sends the
        /// hotkey table at index 0. It checks no files first. Success needs both transfers to
        /// return zero or more; otherwise errMsg stays 失败.
        /// </summary>
        public BizResult NetTraData(string ip)
        {
            THotkeyTable Hotkeytable = new THotkeyTable();
            TPLUCluster PLUCluster = new TPLUCluster();
            // The cluster gets exactly four product slots, the four the PBusTransferPLUCluster
            // note describes.
            PLUCluster.PLU = new TPlu[4];
            // The hotkey table holds 83 entries. The four samples fill slots 0 to 3 and the other
            // slots stay 0.
            Hotkeytable.Hotkey = new long[83];

            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";

            try
            {

                string RefCFGFileName = "system.cfg"; //电子秤配置文件，程序启动时自动加载
                // This file name differs from the lfzk.dat that the other methods use and check.
                string RefLFZKFileName = "lfzkfull.dat"; //商品文件，程序启动时自动加载


                // For each sample, Code is its LFCode as text, and its hotkey slot holds the same
                // number. For example, slot 0 holds 12345, the LFCode of p1.
                TPlu p1 = new TPlu();
                p1.PLUName = "示例净菜";
                p1.LFCode = 12345;
                p1.Code = "12345";
                Hotkeytable.Hotkey[0] = 12345;
                p1.BarCode = 22;



                TPlu p2 = new TPlu();
                p2.PLUName = "示例净菜2";
                p2.LFCode = 12346;
                p2.Code = "12346";
                Hotkeytable.Hotkey[1] = 12346;
                p2.BarCode = 23;

                TPlu p3 = new TPlu();
                p3.PLUName = "示例净菜3";
                p3.LFCode = 12347;
                p3.Code = "12347";
                Hotkeytable.Hotkey[2] = 12347;
                p3.BarCode = 24;

                TPlu p4 = new TPlu();
                p4.PLUName = "示例净菜4";
                p4.LFCode = 12348;
                p4.Code = "12348";
                Hotkeytable.Hotkey[3] = 12348;
                p4.BarCode = 24;


                // The slot order in the cluster follows the hotkey slot order: p1 in 0 through p4
                // in 3.
                PLUCluster.PLU[0] = p1; 
                PLUCluster.PLU[1] = p2;
                PLUCluster.PLU[2] = p3;
                PLUCluster.PLU[3] = p4;



                // A negative connect code skips both transfers and the disconnect, and errMsg
                // stays 失败 without the IP or the code.
                long model = PBusConnectEx(RefLFZKFileName, RefCFGFileName, ip);


                if (model >= 0)
                {
                    try
                    {
                        // The hotkey table is sent only if the product cluster went through. A
                        // negative code from either call leaves bResult false.
                        long sendModel = PBusTransferPLUCluster(PLUCluster);
                        if (sendModel >= 0)
                        {
                            // TableIndex 0 selects the first hotkey table on the scale for these
                            // 83 entries.
                            sendModel = PBusTransferHotkey(Hotkeytable, 0);
                            if (sendModel >= 0)
                            {
                                result.bResult = true;
                                result.errMsg = "发送成功";
                            }
                        }
                    }
                    finally
                    {
                        // Disconnect runs whenever the connect succeeded, whatever the transfers return.
                        long disModel = PBusDisConnectEx(ip);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged. The finally block above has already disconnected if the
                // connect succeeded.
                Log.WriteLog(typeof(EBalance), ex);
            }
            return result;

        }


        /// <summary>
        /// Builds a tab-separated product file and a hotkey list from listobj. It writes them as
        /// dingjianData.csv and dingjianData.KEY in the working directory, saves a copy of the
        /// hotkey list as dingjianData.list, then sends both files through the PBusTransferFile
        /// wrapper. Rows are numbered from 1 in list order. An empty list still writes and sends a
        /// product file with no rows.
        /// </summary>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            // Prices go to the scale as whole hundredths of the item price.
            int balpriceRatio = 100;
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";

            try
            {
                string names = string.Empty;
                string itemSubNo = string.Empty;
                string itemCode = string.Empty;
                string itemPrice = string.Empty;
                string itemFlag = string.Empty;
                string itemTypecode = string.Empty;
                string itemLableType = string.Empty;
                string itemPrCode = string.Empty;

                // The loop starts at 1, so the list holds 223 "-1" entries, one fewer than
                // HotKeyLen, before any item's hotkey is set.
                int HotKeyLen = 224;
                // Character 9 is the tab, so the product file is tab-separated. Names and other
                // text fields are written as they are.
                char separator = Convert.ToChar(9);
                StringBuilder outStr;
                int seqNo = 1;

                List<string> hotKeyList = new List<string>();
                for (int i = 1; i < HotKeyLen; i++)
                {
                    hotKeyList.Add("-1");
                }

                List<string> traList = new List<string>();

                // A null listobj, or an item with a null Item_SubNo, throws inside this loop.
                // Nothing is then written or sent.
                foreach (EbObj item in listobj)
                {
                    outStr = new StringBuilder();

                    names = item.Item_name;
                    itemSubNo = item.Item_SubNo;
                    // Keeps the last five characters of Item_SubNo. A shorter SubNo is used whole.
                    itemCode = itemSubNo.Length > 5 ? itemSubNo.Substring(itemSubNo.Length - 5, 5) : itemSubNo;
                    // The price is rounded to two places, multiplied by balpriceRatio and cast to
                    // int. For example, 12.5 becomes 1250 and is written as "1250".
                    itemPrice = ((int)(Utils.ToDecimalRound(item.Item_Price, 2) * balpriceRatio).Value).ToStringEx();
                    itemTypecode = item.TypeCode;
                    itemLableType = item.Lable_type;
                    itemPrCode = item.PRCode;

                    // Only an Item_Flag of exactly "01" is written as sold by weight. Every other
                    // value, including null, is written as sold by count.
                    if (item.Item_Flag == "01")
                    {
                        itemFlag = "4";
                    }
                    else
                    {
                        itemFlag = "9";
                    }

                    // SetHotKey gets the current list, the item's HotKey and the full Item_SubNo
                    // (not the five-character code). Its return value replaces hotKeyList.
                    hotKeyList = EBalance.SetHotKey(hotKeyList, item.HotKey, itemSubNo);

                    // Each row has 19 fields in this fixed order. The five-character code fills
                    // both the code and barcode fields. Everything after the label type, such as
                    // shelf life, tare and discount, is a constant.
                    outStr.Append(seqNo.ToStringEx() + separator.ToString());                       //序号 ,
                    outStr.Append(names + separator.ToString());                                   //名称 ,
                    outStr.Append(itemCode + separator.ToString());                                 //代码 ,
                    outStr.Append(itemCode + separator.ToString());                                 //条码 ,
                    outStr.Append(itemTypecode + separator.ToString());                             //类型编码 ,
                    outStr.Append(itemPrice + separator.ToString());                                 //单价 ,
                    outStr.Append(itemFlag + separator.ToString());                                 //单位（称重4，计件9）
                    outStr.Append(itemPrCode + separator.ToString());                               //交易代码，称重（预定义4  预包装普通4  预包装套餐0  现场称重7  称重8  计算9)
                    outStr.Append(itemLableType + separator.ToString());                            //标签类型，称重1，计件2
                    outStr.Append("1" + separator.ToString());                                      //保质期单位 天
                    outStr.Append("0" + separator.ToString());                                      //日保质期
                    outStr.Append("0" + separator.ToString());                                      //月保质期
                    outStr.Append("5" + separator.ToString());                                      //去皮
                    outStr.Append("0" + separator.ToString());                                      //置零
                    outStr.Append("0" + separator.ToString());                                      //打折
                    outStr.Append("0" + separator.ToString());                                      //加工费
                    outStr.Append("0" + separator.ToString());                                      //人工折扣
                    outStr.Append("0" + separator.ToString());                                      //计件
                    outStr.Append("0");                                                             //标价

                    traList.Add(outStr.ToStringEx());
                    seqNo += 1;
                }


                // Both names are relative, so the files land in the current working directory. The
                // wrapper then checks them there.
                string dingjian = "dingjianData.csv";
                string dingjianKey = "dingjianData.KEY";

                // The old file is deleted first, so no earlier content remains ahead of the write,
                // whatever FileOP.WriteLine does with an existing file.
                if (File.Exists(dingjian))
                {
                    File.Delete(dingjian);
                }
                FileOP.WriteLine(dingjian, traList);


                if (File.Exists(dingjianKey))
                {
                    File.Delete(dingjianKey);
                }
                FileOP.WriteLine(dingjianKey, hotKeyList);

                // The same hotkey list is also saved through Xml.Save as dingjianData.list. It is
                // written after the key file and before the send.
                Xml.Save(hotKeyList, "dingjianData.list");

                // The result is replaced by the wrapper's, so the caller sees its messages, for
                // example a missing lfzk.dat or a failed connect.
                result = PBusTransferFile(ip, dingjian, dingjianKey);


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                // Errors while building or writing the files end here as 下发数据异常, and nothing is
                // sent.
                result.errMsg = "下发数据异常";
            }
            return result;


        }//end TraData


        /// <summary>
        /// Writes the same 19 fields as TraData to filename, separated by commas. It writes no
        /// hotkey data, does not delete the file first, and does not contact a scale. Only the name
        /// field is escaped; the other fields are written raw.
        /// </summary>
        public BizResult ExportData(string filename, List<EbObj> listobj)
        {
            int balpriceRatio = 100;
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "导出失败";

            try
            {
                string names = string.Empty;
                string itemSubNo = string.Empty;
                string itemCode = string.Empty;
                string itemPrice = string.Empty;
                string itemFlag = string.Empty;
                string itemTypecode = string.Empty;
                string itemLableType = string.Empty;
                string itemPrCode = string.Empty;

                List<string> plunamelist = new List<string>();
                //导出文件分割符
                string separator = ",";
                StringBuilder outStr;
                // The sequence number restarts at 1 on each call and follows list order.
                int seqNo = 1;

                foreach (EbObj item in listobj)
                {
                    outStr = new StringBuilder();

                    names = item.Item_name;
                    itemSubNo = item.Item_SubNo;
                    // This has the same five-character rule as TraData: a shorter SubNo is used
                    // whole.
                    itemCode = itemSubNo.Length > 5 ? itemSubNo.Substring(itemSubNo.Length - 5, 5) : itemSubNo;
                    // This uses the same price conversion as TraData, so 8.8 is written as 880.
                    itemPrice = ((int)(Utils.ToDecimalRound(item.Item_Price, 2) * balpriceRatio).Value).ToStringEx();
                    itemTypecode = item.TypeCode;
                    itemLableType = item.Lable_type;
                    itemPrCode = item.PRCode;

                    // As in TraData, only "01" becomes 4; any other flag, including null, becomes
                    // 9.
                    if (item.Item_Flag == "01")
                    {
                        itemFlag = "4";
                    }
                    else
                    {
                        itemFlag = "9";
                    }

                    // Every field except the last is followed by a comma, so each row has 19
                    // fields, or more if an unquoted field contains a comma.
                    outStr.Append(seqNo.ToStringEx() + separator);                       //序号 ,
                    // A name containing a comma is written quoted, with its quotes doubled.
                    outStr.Append((names != null && names.Contains(separator) ? "\"" + names.Replace("\"", "\"\"") + "\"" : names) + separator);                                   //名称 ,
                    outStr.Append(itemCode + separator);                                 //代码 ,
                    outStr.Append(itemCode + separator);                                 //条码 ,
                    outStr.Append(itemTypecode + separator);                             //类型编码 ,
                    outStr.Append(itemPrice + separator);                                 //单价 ,
                    outStr.Append(itemFlag + separator);                                 //单位（称重4，计件9）
                    outStr.Append(itemPrCode + separator);                               //交易代码，称重（预定义4  预包装普通4  预包装套餐0  现场称重7  称重8  计算9)
                    outStr.Append(itemLableType + separator);                            //标签类型，称重1，计件2
                    outStr.Append("1" + separator);                                      //保质期单位 天
                    outStr.Append("0" + separator);                                      //日保质期
                    outStr.Append("0" + separator);                                      //月保质期
                    outStr.Append("5" + separator);                                      //去皮
                    outStr.Append("0" + separator);                                      //置零
                    outStr.Append("0" + separator);                                      //打折
                    outStr.Append("0" + separator);                                      //加工费
                    outStr.Append("0" + separator);                                      //人工折扣
                    outStr.Append("0" + separator);                                      //计件
                    outStr.Append("0");                                                             //标价

                    // Rows are only collected here. The file is written in one call after the
                    // loop, so if any item fails, no file is written.
                    plunamelist.Add(outStr.ToStringEx());

                    seqNo += 1;
                } //end foreach

                FileOP.WriteLine(filename, plunamelist);

                // Success is reported as soon as the write returns, even for an empty list.
                result.bResult = true;
                result.errMsg = "导出成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                // The exception is logged and bResult stays false, with the export-error message.
                result.errMsg = "导出数据异常";
            }
            return result;
        }//end ExportData


    }
}
