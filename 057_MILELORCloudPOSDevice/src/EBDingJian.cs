/*
 * Drives a networked label scale through the PBusDrv.dll native library and turns product lists
 * into the files that library uploads. Each device method first checks that system.cfg and
 * lfzk.dat exist in the working directory. The exception is the sample upload, which uses
 * lfzkfull.dat and checks neither file. Every driver call takes the lfzk file as its first file
 * argument and system.cfg as its second. TraData builds a tab-separated PLU file and a hotkey
 * file, then hands them to the PBusTransferFile instance method, which connects, disconnects and
 * calls the driver's file transfer, optionally followed by the hotkey file transfer. ExportData
 * writes a comma-separated variant to a caller-chosen path without touching the device, and every
 * public method reports through a Result whose bResult starts false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Text;
using System.Runtime.InteropServices;

namespace  MILELOR.Cloud.POS.Device
{
    //鼎建电子秤
    public class EBDingJian
    {
        /// <summary>
        /// The driver's entry points are bound by name with ANSI string marshalling; the methods
        /// below treat a negative status from them as failure and zero or above as success.
        /// </summary>
        [DllImport("PBusDrv.dll", EntryPoint = "PBusConnect", CharSet = CharSet.Ansi)]
        public static extern long PBusConnect(string RefLFZKFileName, string RefCFGFileName, uint SerialNO, string CommName, int BaudRate);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusConnectEx", CharSet = CharSet.Ansi)]
        public static extern int PBusConnectEx(string RefLFZKFileName, string RefCFGFileName, string IPAddr);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusDisConnect", CharSet = CharSet.Ansi)]
        public static extern long PBusDisConnect(uint SerialNO, string RefCFGFileName, string IPAddr, string CommName, int BaudRate);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusDisConnectEx", CharSet = CharSet.Ansi)]
        public static extern int PBusDisConnectEx(string IPAddr);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferPLUCluster", CharSet = CharSet.Ansi)]
        public static extern long PBusTransferPLUCluster(TPLUCluster PPC);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferPLUCluster1", CharSet = CharSet.Ansi)]
        public static extern long PBusTransferPLUCluster1(TPlu[] PPC);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferHotkey", CharSet = CharSet.Ansi)]
        public static extern long PBusTransferHotkey(THotkeyTable HotkeyTable, long TableIndex);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferMessage", CharSet = CharSet.Ansi)]
        public static extern long PBusTransferMessage(int id, char PMessage, int DataLen);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusPLUToStr", CharSet = CharSet.Ansi)]
        public static extern long PBusPLUToStr(TPlu LPPLU, string LPStr);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusStrToPLU", CharSet = CharSet.Ansi)]
        public static extern long PBusStrToPLU(string LPStr, TPlu LPPLU);
        /// <summary>
        /// This six-argument extern shares its name with the three-argument instance method further
        /// down; C# overload resolution picks this one wherever six arguments are passed, and the
        /// instance method wherever three are.
        /// </summary>
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PBusTransferFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, int FileType, string FileName, bool IsShowBar);
        /// <summary>
        /// ATotalKeyCount receives 224 from both callers in this class, the same figure TraData
        /// uses as pluMaxIndex.
        /// </summary>
        [DllImport("PBusDrv.dll", EntryPoint = "PBusTransferHotkeyFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PBusTransferHotkeyFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr, int ATotalKeyCount, string FileName, bool IsShowBar);
        [DllImport("PBusDrv.dll", EntryPoint = "PBusClearPLUData", CharSet = CharSet.Ansi)]
        public static extern int PBusClearPLUData();

       /// <summary>
        /// 连接
        /// </summary>
        /// <param name="ip"></param>
        public Result Connect(string ip)
        {
            // The link to the scale at ip is opened and left open; nothing in this method calls
            // PBusDisConnectEx, so closing it falls to whoever calls Connect.
            Result result = new Result();
            // Starting as a failure means every early return and the catch path report failure;
            // only the end of the try block turns bResult true.
            result.bResult = false;
            result.errMsg = "连接失败";
            try
            {
                string str_FZKFileName = "system.cfg";
                string str_CFGFileName = "lfzk.dat";
                // Both names are relative, so they resolve against the process working directory;
                // a missing file there ends the call before the driver is touched.
                if (!File.Exists(str_FZKFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }


                if (!File.Exists(str_CFGFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }
                // A status of zero or above counts as connected; a negative one is returned to the
                // caller inside the message, next to the ip.
                long result1= PBusConnectEx(str_CFGFileName, str_FZKFileName, ip);
                if (result1 < 0)
                {
                    result.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子",
                            ip,result1);
                    return result;
                }
                result.bResult = true;
                result.errMsg = "成功";
               
            }
            catch (Exception ex)
            {
               // An exception is logged and the method still returns the initial 连接失败 message with
               // bResult false.
               Log.WriteLog(typeof(EBalance),ex);
            }
            return result;
        }
       /// <summary>
       /// 传送文件
       /// </summary>
       /// <param name="ip"></param>
       /// <param name="exFile"></param>
       /// <param name="keyFile"></param>
       /// <returns></returns>
        public Result PBusTransferFile(string ip, string exFile, string keyFile = "")
        {
            // Uploads a PLU file and, when keyFile is non-empty, a hotkey file; the chain stops at
            // the first negative driver status, and bResult ends true only when every requested
            // transfer returned zero or above.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                // Each precondition returns its own message: an empty ip, a missing system.cfg or
                // lfzk.dat, a missing exFile, or a keyFile that is named but absent. An empty
                // keyFile skips only that last check.
                if (string.IsNullOrEmpty(ip))
                {
                    result.errMsg = "IP不能为空";
                    return result;
                }
                string str_FZKFileName = "system.cfg";
                string str_CFGFileName = "lfzk.dat";
                if (!File.Exists(str_FZKFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }
                if (!File.Exists(str_CFGFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }
                if (!File.Exists(exFile))
                {
                    result.errMsg = "导入文件没有找到";
                    return result;
                }
                if (!string.IsNullOrEmpty(keyFile) && !File.Exists(keyFile))
                {
                    result.errMsg = "热键文件没有找到";
                    return result;
                }
                // The connect status decides whether any transfer is attempted; a negative value
                // ends the method with the connection-failure message carrying ip and status.
                int ConSta = PBusConnectEx(str_CFGFileName, str_FZKFileName, ip);
                if (ConSta >=0)
                {
                    // The connection is closed right after it opens and before the transfers; the
                    // file-transfer calls receive the ip and both configuration names themselves.
                    long ConEx = PBusDisConnectEx(ip);//断开网口连接
                    // FileType 0 and IsShowBar false go to the driver; the raw status is logged
                    // before it is tested.
                    int result1 = PBusTransferFile(str_CFGFileName, str_FZKFileName, ip,0,exFile,false);//传输PLU数据
                    Log.WriteDebug("PBusTransferFile:" + result1);
                    if (result1 >= 0)
                    {
                        if (!string.IsNullOrEmpty(keyFile))
                        {
                            // The hotkey file is sent only after the PLU file succeeded, so a
                            // hotkey failure turns the whole call into 下发失败 even though the PLU
                            // data already went out.
                            int result2 = PBusTransferHotkeyFile(str_CFGFileName, str_FZKFileName, ip, 224, keyFile, false);
                            Log.WriteDebug("PBusTransferHotkeyFile2:" + result2);
                            if (result2 >= 0)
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
                  
                }
                else
                {
                    result.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子", ip, ConSta);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from loading or calling the native library, is
                // logged and reported as 下发数据异常!
                Log.WriteLog(typeof(EBDingJian),ex);
                result.errMsg = "下发数据异常!";
            }
            return result;
        }
        
       /// <summary>
       /// 配合PBusTransferFile()函数使用，用于参数操作完之后，将外键状态复原。
       /// </summary>
       /// <returns></returns>
        public Result PBusTransferHotkeyFile(string ip,string exFile)
        {
            // Sends only a hotkey file to ip without calling PBusConnectEx first, then calls
            // PBusDisConnectEx for that ip.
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
                string str_FZKFileName = "system.cfg";
                string str_CFGFileName = "lfzk.dat";
                if (!File.Exists(str_FZKFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }
                if (!File.Exists(str_CFGFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }
                if (!File.Exists(exFile))
                {
                    result.errMsg = "导入的文件没有找到";
                    return result;
                }
                  // Six arguments make this resolve to the extern, not to this method; the key
                  // count is 224 as in PBusTransferFile.
                  int result1 = PBusTransferHotkeyFile(str_CFGFileName, str_FZKFileName, ip, 224, exFile, false);
                    if (result1 >= 0)
                    {
                        result.bResult = true;
                        result.errMsg = "下发成功";
                    }
                    else
                    {
                        result.errMsg = "下发失败";
                    }
                    // The disconnect sits after both branches, so it runs on success and on
                    // failure, but not when an exception was thrown earlier in the try block.
                    int ConEx = PBusDisConnectEx(ip);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
                result.errMsg = "下发失败";
            }
            return result;
        }
       /// <summary>
       /// 清除单台设备的数据
       /// </summary>
       /// <param name="ip"></param>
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
                string str_FZKFileName = "system.cfg";
                string str_CFGFileName = "lfzk.dat";
                if (!File.Exists(str_FZKFileName))
                {
                    result.errMsg = "system.cfg配置文件没有找到";
                    return result;
                }
                if (!File.Exists(str_CFGFileName))
                {
                    result.errMsg = "lfzk.dat配置文件没有找到";
                    return result;
                }



                // PBusClearPLUData takes no device argument, so it is only called between this
                // successful connect and the disconnect below.
                long ConSta = PBusConnectEx(str_CFGFileName, str_FZKFileName, ip);

                if (ConSta >= 0)
                {
                    int result1 = PBusClearPLUData();
                    if (result1 >= 0)
                    {
                        result.bResult = true;
                        result.errMsg = "清除成功！";
                    }
                    else
                    {
                        result.errMsg = "清除失败";
                    }
                    // The disconnect runs only in the connected branch, whatever the clear
                    // returned.
                    int ConEx = PBusDisConnectEx(ip);
                }
                else
                {
                    // A failed connect gets a fixed message that, unlike the transfer methods,
                    // omits the ip and the driver's status.
                    result.errMsg = "无法连接电子秤";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                result.errMsg = "清除失败";
            }
            return result;
        }
        #region 网络下发
        //传输到电子秤要到保证下列文件正各保存
        //1.系统数据文件(system.cfg)，
        //2.电子秤配置数据文件(lfzk.dat)
        public Result NetTraData(string ip)
        {
            // Sends four hard-coded sample products and a hotkey table through the structure-based
            // driver calls instead of files, reading lfzkfull.dat rather than lfzk.dat and
            // checking neither file's presence.
            long result = 0;
            TPlu PLU0 = new TPlu();
            TPlu PLU1 = new TPlu();
            TPlu PLU2 = new TPlu();
            TPlu PLU3 = new TPlu();
            THotkeyTable HotkeyTable = new THotkeyTable();
            TPLUCluster PC = new TPLUCluster();
            // The cluster carries exactly four PLU slots, filled in order from PLU0 to PLU3 below.
            PC.PLU = new TPlu[4];
            // The hotkey table holds 83 entries. The four sample products fill slots 0 to 3 and
            // the other slots stay 0.
            HotkeyTable.Hotkey = new long[83];

            Result result1 = new Result();
            result1.bResult = false;
            result1.errMsg = "失败";
            try
            {
                string str_FZKFileName = "system.cfg";
                string str_CFGFileName = "lfzkfull.dat";

                PLU0.PLUName = "测试商品";
                PLU0.LFCode = 12345;
                PLU0.Code = "12345";
                // Each product's hotkey entry holds its LFCode, so hotkey slot n refers to the
                // product placed in cluster slot n.
                HotkeyTable.Hotkey[0] = 12345;
                PLU0.BarCode = 22;

                PLU1.PLUName = "测试商品2";
                PLU1.LFCode = 12346;
                PLU1.Code = "12346";
                HotkeyTable.Hotkey[1] = 12346;

                PLU1.BarCode = 23;

                PLU2.PLUName = "测试商品3";
                PLU2.LFCode = 12347;
                PLU2.Code = "12347";
                HotkeyTable.Hotkey[2] = 12347;
                PLU2.BarCode = 24;

                PLU3.PLUName = "测试商品4";
                PLU3.LFCode = 12348;
                PLU3.Code = "12348";
                HotkeyTable.Hotkey[3] = 12348;
                PLU3.BarCode = 24;


                PC.PLU[0] = PLU0;
                PC.PLU[1] = PLU1;
                PC.PLU[2] = PLU2;
                PC.PLU[3] = PLU3;

                // If the connect fails nothing is sent and result1 keeps its initial 失败 message;
                // the outer catch also leaves it unchanged.
                long ConSta = PBusConnectEx(str_CFGFileName, str_FZKFileName, ip);
                if (ConSta >= 0)
                {
                    try
                    {
                        result = PBusTransferPLUCluster(PC);
                        if (result >= 0)
                        {
                            // The hotkey table goes out with table index 0 only after the cluster
                            // succeeded; a negative status at either step leaves bResult false
                            // with no step-specific message.
                            result = PBusTransferHotkey(HotkeyTable, 0);
                            if (result >= 0)
                            {
                                result1.bResult = true;
                                result1.errMsg = "发送成功";
                            }
                        }
                    }
                    finally
                    {
                        // Disconnect runs whenever the connect succeeded, whatever the transfers return.
                        long ConEx = PBusDisConnectEx(ip);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
            }
            return result1;
        }
        public Result TraData(string ip, List<EbObj> listobj, bool isDownKey = false)
        {
            // myrate scales prices to whole hundredths: a price that is 12.34 after
            // ToDecimalRound(2) becomes 1234, and the int cast drops any remaining fraction.
            int myrate = 100;
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            try
            {
                string name = string.Empty;
                string code = string.Empty;
                string unitprice = string.Empty;
                string itembarcode = string.Empty;
                string status = string.Empty;
                string lablecode = string.Empty;
                string classcode = string.Empty;
                string labletype = string.Empty;
                string stock = "1";
                // The loop below runs i from 1 to 223, so listKey starts with 223 entries of -1;
                // each product then passes it through EBalance.SetHotKey, whose return replaces
                // it.
                int pluMaxIndex = 224;
                char m_chSplitChar = '\t';
                StringBuilder builder;
                // pluIndex numbers the rows from 1 in list order and becomes each row's first
                // field.
                int pluIndex = 1;
                List<string> listKey = new List<string>();
                for (int i = 1; i < pluMaxIndex; i++)
                {
                    listKey.Add("-1");
                }
                List<string> listText = new List<string>();
                // A null Item_SubNo throws at the Length check; the exception is caught below and
                // reported as 下发数据异常.
                foreach (EbObj obj in listobj)
                {
                    builder = new StringBuilder();
                    name = obj.Item_name;
                    // Item_SubNo feeds the five-character code on the next line: 1234567 becomes
                    // 34567, while 123 is kept as it is.
                    code = obj.Item_SubNo;
                    //电子秤只支持5位数代码，取后5位
                    itembarcode = code.Length > 5 ? code.Substring(code.Length - 5, 5) : code;
                    // The price text is in hundredths, per myrate: 8.5 gives 850.
                    unitprice = Utils.ToStringEx((int)(((decimal?)obj.Item_Price).ToDecimalRound(2) * myrate));
                    lablecode = obj.TypeCode;
                    labletype = obj.Lable_type;
                    classcode = obj.PRCode;
                    // Only Item_Flag 01 gives sale mode 4; any other value, null included, gives
                    // 9.
                    if (obj.Item_Flag == "01")//普通商品
                    {
                        status = "4";
                    }
                    else
                    {
                        status = "9";
                    }
                    // Concatenating with an empty string turns a null ValDate into an empty field
                    // instead of throwing.
                    stock = obj.ValDate + "";


                    /*关键点：判断对应热键位置是否已经被填充，没有填充则用htstockcode===，如果填充有则不用等于-1*/
                    listKey = EBalance.SetHotKey(listKey, obj.HotKey, code);
                    
                    #region   20140918 修改流程，数据写入改为：
                    // Each row has 19 tab-separated fields: the ten item fields, the fixed 0, 0
                    // and 5, then stockcode and five zeros, with no tab after the last one.
                    builder.Append(pluIndex.ToString() + m_chSplitChar);////顺序号
                    builder.Append(name + m_chSplitChar);////产品名称
                    builder.Append(itembarcode + m_chSplitChar);////快捷码
                    builder.Append(itembarcode + m_chSplitChar);////条码nItemCode 目前同快捷码
                    builder.Append(lablecode + m_chSplitChar);////标签类别 00XXXX
                    builder.Append(unitprice + m_chSplitChar);////单价
                    builder.Append(status + m_chSplitChar); ////销售方式
                    builder.Append(classcode + m_chSplitChar); // 产区代码
                    builder.Append(labletype + m_chSplitChar);//标签类型
                    builder.Append(stock +  m_chSplitChar); //保质期
                    string tmp = "0" + m_chSplitChar + "0" + m_chSplitChar + "5" + m_chSplitChar;
                    builder.Append(tmp);
                    // stockcode is itembarcode passed through Utils.ToIntEx and back to text, so
                    // when that parses a numeric code such as 00123 the field holds the integer's
                    // text rather than the original string.
                    string stockcode =  Utils.ToStringEx(Utils.ToIntEx(itembarcode));
                    string myappend = stockcode + m_chSplitChar + "0" + m_chSplitChar + "0" + m_chSplitChar + "0" + m_chSplitChar + "0" + m_chSplitChar + "0";
                    builder.Append(myappend);
                    listText.Add(Utils.ToStringEx(builder));
                    pluIndex++;


                    #endregion
                }
                // Both output files have fixed names relative to the working directory and are
                // deleted first, so each call replaces the files left by the previous one.
                string fname = "dingjianData.csv";
                string fkey = "dingjianData.KEY";
                if (File.Exists(fname)) File.Delete(fname);
                FileOP.WriteLine(fname, listText);
                if (File.Exists(fkey)) File.Delete(fkey);
                FileOP.WriteLine(fkey, listKey);
                // The key list is also saved as dingjianData.list through Xml.Save, whether or not
                // keys are sent.
                Xml.Save(listKey, "dingjianData.list");
                // isDownKey only decides whether the key file's path reaches the upload; the key
                // file is written either way.
                if (isDownKey)
                {
                    // This calls the three-argument instance method, whose Result replaces the
                    // local one entirely.
                    result = PBusTransferFile(ip, fname, fkey);
                }
                else
                {
                    result = PBusTransferFile(ip, fname, "");
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                result.errMsg = "下发数据异常";
            }
            return result;
        }
      
        #endregion
        public Result ExportData(string filename,List<EbObj> listobj)
        {
            // Writes the same products as a comma-separated file at filename with no device call;
            // bResult turns true once FileOP.WriteLine returns without throwing.
            int myrate = 100;
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "导出失败";
            try
            {
                string name = string.Empty;
                string code = string.Empty;
                string unitprice = string.Empty;
                string itembarcode = string.Empty;
                string labletype = string.Empty;
                string lablecode = string.Empty;
                string classcode = string.Empty;
                string Weight = string.Empty;
                List<string> listText = new List<string>();
                string splitCh = ",";
                StringBuilder builder;
                int pluIndex = 1;
                foreach (EbObj obj in listobj)
                {

                    builder = new StringBuilder();
                    name = obj.Item_name;
                    code = obj.Item_SubNo;
                    //电子秤只支持5位数代码，取后5位
                    itembarcode = code.Length > 5 ? code.Substring(code.Length - 5, 5) : code;
                    // The price is in hundredths as in TraData: 3.99 gives 399.
                    unitprice = Utils.ToStringEx((int)(((decimal?)obj.Item_Price).ToDecimalRound(2) * myrate));
                    lablecode = obj.TypeCode;
                    labletype = obj.Lable_type;
                    classcode = obj.PRCode;
                    // Weight_Unit fills the sale-mode column here, where TraData derives that
                    // column from Item_Flag.
                    Weight = obj.Weight_Unit;
                    builder.Append(Utils.ToStringEx(pluIndex) + splitCh);////顺序号
                    // A name containing a comma is written quoted, with its quotes doubled.
                    builder.Append((name != null && name.Contains(splitCh) ? "\"" + name.Replace("\"", "\"\"") + "\"" : name) + splitCh);//商品名称
                    builder.Append(itembarcode + splitCh);//////项目编号
                    builder.Append(itembarcode + splitCh);//////快捷码
                    builder.Append(lablecode + splitCh);//////标签类型
                    builder.Append(unitprice + splitCh);//////单价
                    builder.Append(Weight + splitCh); ////销售方式
                    builder.Append(classcode + splitCh); ////产区代码
                    builder.Append(labletype + splitCh);
                    // The ten trailing constants close the row, giving 19 fields with no comma
                    // after the last.
                    builder.Append("1" + splitCh + "0" + splitCh + "0" + splitCh + "5" + splitCh + "0" + splitCh + "0" + splitCh + "0" + splitCh + "0" + splitCh + "0" + splitCh + "0"); //自由数
                    listText.Add(Utils.ToStringEx(builder));
                    pluIndex++;
                }
                FileOP.WriteLine(filename, listText);
                result.bResult = true;
                result.errMsg = "导出成功";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                result.errMsg = "导出数据异常";
            }
            return result;
        }
       
    }
}
