/*
 * Drives a networked price scale through the native BLSDrv library. TraData turns the product list
 * into a tab-separated data file and a 224-entry hotkey file, deletes any earlier copies, writes
 * both and saves the hotkey list as XML. It then passes both files to the three-argument
 * BLSTransferFile, which checks that system.cfg, lfzk.dat and the files exist before handing them
 * to the native file-transfer imports. NetTraData is a separate path: it connects, clears the
 * scale's PLU data and pushes four fixed sample products and hotkeys through the struct-based
 * imports, disconnecting in a finally block when the connection opened.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    public class EBXinBaDa
    {
        public struct Data
        {
            public int Num;
            public string strValue;
        }

        /// <summary>
        /// Both methods treat a negative return as a failed connection and any other value as
        /// connected.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 BLSConnectEx(string IPAddr);

        /// <summary>
        /// BLSTransferFile calls this twice per transfer: once right after connecting, and once
        /// after the file transfers.
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 BLSDisConnectEx(string IPAddr);

        /// <summary>
        /// 传送商品数据(传理方秤暂时支持4个,pPC.PluTotal = 4)
        /// </summary>
        /// <param name="PPC"></param>
        /// <returns></returns>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 BLSTransferPLUCluster(TPlu1[] PPC);

        /// <summary>
        /// 送一个或多个商品（根据pPC.PluTotal设置传送商品个数）
        /// </summary>
        /// <param name="ppc"></param>
        /// <returns></returns>
        [DllImport("BLSDrv.dll", EntryPoint = "BLSTransferPLUCluster", CharSet = CharSet.Ansi)]
        public static extern Int64 BLSTransferPLUCluster1(ref PPLUCluster ppc);

        /// <summary>
        /// 快捷键的粘贴和删除
        /// </summary>
        /// <param name="HotkeyTable"></param>
        /// <returns></returns>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern Int64 BLSTransferHotkey(ref PHotkeyTable HotkeyTable);

        /// <summary>
        /// 下载电子称商品ID清单 (返回值iResult1没有报错的话返回0，其他情况未知)
        /// 参数：RefLFZKFileName - 字符串，给出lfzk.dat的绝对路径全名；
        /// RefCFGFileName - 字符串，给出system.cfg的绝对路径全名（包含文件名和扩展名）；
        /// IPAddr - 字符串，输入平称的IP地址；
        /// *FileType – 给出下传0-商品编码文件1-价格文件2-热键数据文件3-切痕文件;
        /// FileName – 下传的文件的绝对路径;
        /// IsShowBar –是否要显示进度条
        /// </summary>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BLSTransferFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr,
            int FileType, string FileName, bool IsShowBar);

        /// <summary>
        /// 下载电子称key商品清单
        /// *RefLFZKFileName – 字符型，给出lfzk.dat的绝对路径全名；
        /// *RefCFGFileName – 字符型，给出system.cfg的绝对路径全名（包含文件名和扩展名）；
        /// IPAddr - 字符串，输入平称的IP地址；
        /// atotalkeycount  现行机型键盘主页总键数，Z3220（224 键）；
        /// *FileName – 下传的文件的绝对路径；
        /// IsShowBar –是否要显示进度条
        /// </summary>
        /// <param name="RefLFZKFileName">字符型，给出lfzk.dat的绝对路径全名；</param>
        /// <param name="RefCFGFileName">– 字符型，给出system.cfg的绝对路径全名（包含文件名和扩展名）</param>
        /// <param name="IPAddr">字符串，输入平称的IP地址</param>
        /// <param name="ATotalKeyCount">键盘总键数，Z7600（224 键）</param>
        /// <param name="FileName">下传的文件的绝对路径</param>
        /// <param name="IsShowBar">不进度条</param>
        /// <returns></returns>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BLSTransferHotkeyFile(string RefLFZKFileName, string RefCFGFileName, string IPAddr,
            int ATotalKeyCount, string FileName, bool IsShowBar);

        /// <summary>
        /// 清除电子秤PLu商品数据 整形（成功返回值与传送商品数量有关）
        /// </summary>
        /// <returns></returns>
        [DllImport("BLSDrv.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 BLSClearPLUData();

        /// <summary>
        /// 信佰农网络电子秤传送商品信息
        /// </summary>
        /// <param name="ip">电子秤ip地址</param>
        /// <param name="listobj">商品集合</param>
        public BizResult TraData(string ip, List<EbObj> listobj)
        {
            // Prices are sent in hundredths. The price is rounded to two decimals and multiplied
            // by PluDiv, so a price rounding to 7.86 is written as 786.
            int PluDiv = 100;  //价格放大系统
            BizResult bres = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                string name = string.Empty;       //商品名称
                string code = string.Empty;       //商品编码
                string price = string.Empty;
                string PLUNo = string.Empty;      //编号
                string classcode = string.Empty;    //部类
                string legth = string.Empty;
                string labelType = string.Empty;
                string PRCode = string.Empty; //生产标签电子秤A_PRINTCODE
                // 224 matches the key count passed to BLSTransferHotkeyFile, so the hotkey file
                // starts with one line per key.
                int statekeylegth = 224;      //快捷键容量
                char sp = '\t';
                StringBuilder sb;
                // index numbers the rows 1, 2, 3… in list order, independent of Item_SubNo.
                int index = 1;
                List<string> list = new List<string>();
                // The list holds 224 entries, each "-1" until a hotkey is assigned.
                for (int i = 0; i < statekeylegth; i++) //快捷键设置
                {
                    list.Add("-1");
                }
                List<string> lsWrite = new List<string>();//写入内容
                foreach (EbObj eb in listobj)
                {
                    sb = new StringBuilder();
                    name = eb.Item_name;
                    code = eb.Item_SubNo;
                    // Only the last five characters of Item_SubNo are sent, so "0012345" becomes
                    // "12345". A code shorter than five characters makes Substring throw, which
                    // the catch reports as '下发数据异常' with no transfer attempted.
                    code = code.Substring(code.Length - 5, 5);
                    price = ((int)(Utils.ToDecimalRound(eb.Item_Price, 2) * PluDiv).Value).ToStringEx();

                    legth = eb.TypeCode;
                    labelType = eb.Lable_type;
                    PRCode = eb.PRCode;

                    //7600工作模式：生鲜模式4;预包模式9
                    if (eb.Item_Flag == "01")
                    {
                        classcode = "4";
                    }
                    else
                    {
                        // Any Item_Flag other than "01", null included, ends here with 9.
                        classcode = "9";
                    }
                    //快捷键设置
                    list = EBalance.SetHotKey(list, eb.HotKey, eb.Item_SubNo);

                    // The hotkey list returned by SetHotKey above is fed into the next product's
                    // call and is finally written as the KEY file. The row itself is
                    // tab-separated, has no tab after its last field, and fills two columns with
                    // the five-character code.
                    sb.Append(index.ToStringEx() + sp); //商品编号
                    sb.Append(name + sp);           //商品名称
                    sb.Append(code + sp);           //商品编码
                    sb.Append(code + sp);
                    sb.Append(legth + sp);
                    sb.Append(price + sp);            //商品单价
                    sb.Append(classcode + sp);
                    sb.Append(PRCode + sp);
                    sb.Append(labelType + sp);
                    sb.Append("1" + sp);  //uOrd
                    sb.Append("0" + sp);  //uWarehouse
                    sb.Append("0" + sp);  //uVendor
                    sb.Append("5" + sp);  //uLabelOrd
                    sb.Append("0" + sp);   //使用天数
                    sb.Append("0" + sp);
                    sb.Append("0" + sp);
                    sb.Append("0" + sp);  //是否打印称量值
                    sb.Append("0" + sp);  //条码类型
                    sb.Append("0");   //是否打印标签上的单价
                    lsWrite.Add(sb.ToStringEx());
                    index++;
                }
                string strFileCsv = "dingjianData.csv";
                string strFileKey = "dingjianData.KEY";
                // Earlier files are deleted first, so the output holds only this call's rows
                // whatever FileOP.WriteLine does with an existing file.
                if (System.IO.File.Exists(strFileCsv))
                {
                    System.IO.File.Delete(strFileCsv);
                }
                FileOP.WriteLine(strFileCsv, lsWrite);  //写入商品数据

                if (System.IO.File.Exists(strFileKey))
                {
                    System.IO.File.Delete(strFileKey);
                }
                FileOP.WriteLine(strFileKey, list);   //写入快捷键数据
                Xml.Save(list, "dingjianData.list");

                // This call resolves to the three-argument instance overload, which validates the
                // files and opens the connection. Its result becomes this method's result.
                bres = BLSTransferFile(ip, strFileCsv, strFileKey);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                bres.errMsg = "下发数据异常";
            }
            return bres;
        }


        /// <summary>
        /// XinBaDa网络版
        /// </summary>
        /// <param name="ip">电子秤ip</param>
        /// <returns></returns>
        public BizResult NetTraData(string ip)
        {
            // Sends four hard-coded sample products and their hotkeys instead of any caller data;
            // only ip comes from the caller.
            long iResult;
            //==========直接传送热键数据============
            PHotkeyTable hotTable = new PHotkeyTable();
            // The hotkey table has 120 slots; only the first four are set and the rest stay 0.
            hotTable.Hotkey = new Int64[120];
            //=======直接传送plu数据========
            TPlu1 Plu = new TPlu1();
            Plu.Name = "示例净菜";
            Plu.LFCode = 12345;
            Plu.Code = "1234500000";
            // Each item writes its own hotkey slot.
            hotTable.Hotkey[0] = 1;
            Plu.BarCode = 22;

            TPlu1 Plu0 = new TPlu1();
            Plu0.Name = "示例净菜2";
            Plu0.LFCode = 12346;
            Plu0.Code = "1234600000";
            hotTable.Hotkey[1] = 2;
            Plu0.BarCode = 23;


            TPlu1 Plu1 = new TPlu1();
            Plu1.Name = "示例净菜3";
            Plu1.LFCode = 12347;
            Plu1.Code = "1234700000";
            hotTable.Hotkey[2] = 3;
            Plu1.BarCode = 24;



            TPlu1 Plu2 = new TPlu1();
            Plu2.Name = "示例净菜4";
            Plu2.LFCode = 12348;
            Plu2.Code = "1234800000";
            hotTable.Hotkey[3] = 4;
            Plu2.BarCode = 24;

            PPLUCluster PCluster = new PPLUCluster();
            PCluster.PLU = new TPlu1[4];
            PCluster.PLU[0] = Plu;
            PCluster.PLU[1] = Plu0;
            PCluster.PLU[2] = Plu1;
            PCluster.PLU[3] = Plu2;
            // endPLU, the array passed to the native cluster transfer, holds the same four structs
            // in the same order as PCluster.PLU.
            TPlu1[] endPLU = new TPlu1[4];
            endPLU[0] = Plu;
            endPLU[1] = Plu0;
            endPLU[2] = Plu1;
            endPLU[3] = Plu2;

            // res starts as a failure. If the connect fails, nothing changes it and no disconnect
            // is made.
            BizResult res = new BizResult { bResult = false, errMsg = "失败" };
            bool connected = false;
            try
            {
                //=================连接秤==============	
                iResult = BLSConnectEx(ip);
                connected = iResult >= 0;
                if (iResult >= 0)
                {
                    // A failed clear only sets the message; the transfer still runs, and success
                    // is reported only when the clear and both transfers succeeded.
                    int result = BLSClearPLUData();

                    if (result >= 0)
                    {
                        res.bResult = true;
                        res.errMsg = "清除成功！";
                    }
                    else
                    {
                        res.errMsg = "清除失败";
                    }

                    // Example: if the clear returns 0 and the cluster transfer returns -1, the
                    // message ends as '下发失败' and bResult is false. If the clear returns -1 and
                    // both transfers succeed, the message stays '清除失败' and bResult is false.
                    res.bResult = false;
                    if (result >= 0) res.errMsg = "下发失败";

                    iResult = BLSTransferPLUCluster(endPLU);

                    if (iResult >= 0)
                    {
                        iResult = BLSTransferHotkey(ref hotTable);
                        if (iResult >= 0 && result >= 0)
                        {
                            res.bResult = true;
                            res.errMsg = "发送成功";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the result keeps whatever flag and message were
                // set before the throw.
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

            return res;
        }
        /// <summary>
        /// 下发商品信息
        /// </summary>
        /// <param name="ip">ip</param>
        /// <param name="exFile">交换文件</param>
        /// <param name="keyFile">快捷键文件</param>
        /// <returns></returns>
        public BizResult BLSTransferFile(string ip, string exFile,string keyFile="")
        {
            // Checks run in this order: IP, system.cfg, lfzk.dat, exFile, then keyFile when one is
            // given. The first failure returns with its own message before any connection is made.
            BizResult bres = new BizResult { bResult = false, errMsg = "失败" };
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    bres.errMsg = "IP不能为空";
                    return bres;
                }
                // Both names are relative, so the files are looked up from the process's current
                // directory.
                string cfgFile = "system.cfg";//配置文件
                string srcFile = "lfzk.dat";//数据存放文件
                if (!System.IO.File.Exists(cfgFile))
                {
                    bres.errMsg = "system.cfg配置文件没有找到";
                    return bres;
                }

                if (!System.IO.File.Exists(srcFile))
                {
                    bres.errMsg = "lfzk.dat配置文件没有找到";
                    return bres;
                }

                if (!System.IO.File.Exists(exFile))
                {
                    bres.errMsg = "导入文件没有找到";
                    return bres;
                }

                // An empty keyFile, the default, skips this check and the hotkey transfer below,
                // so only product data is sent.
                if (!string.IsNullOrEmpty(keyFile))
                {
                    if (!System.IO.File.Exists(keyFile))
                    {
                        bres.errMsg = "热文件没有找到";
                        return bres;
                    }
                }
                int iResult = BLSConnectEx(ip);//连接秤
                if (iResult >= 0)
                {
                    // The connection is closed again straight away. The native file-transfer calls
                    // below take the IP themselves, and the connect result only decides whether
                    // they are attempted.
                    long returnResult2 = BLSDisConnectEx(ip);

                        // This call has six arguments, so it binds to the native import rather
                        // than to this method.
                        iResult = BLSTransferFile(srcFile, cfgFile, ip, 0, exFile, false);//绝对路径，要求配置文件 中的 filesdir 目录要和exe同级；0为商品数据；1为价格数据；3为切痕文件；
                        if (iResult >= 0)
                        {
                            if (!string.IsNullOrEmpty(keyFile))
                            {
                                // 224 is the key count, the same as the number of hotkey lines
                                // TraData starts with.
                                iResult = BLSTransferHotkeyFile(srcFile, cfgFile, ip, 224, keyFile, false);//绝对路径，要求配置文件 中的 filesdir 目录要和exe同级
                                if (iResult >= 0)
                                {
                                    bres.bResult = true;
                                    bres.errMsg = "下发成功";
                                }
                                else
                                {
                                    bres.bResult = false;
                                    bres.errMsg = "下发失败";
                                }
                            }
                            else
                            {
                                // With no keyFile, a successful product transfer alone counts as
                                // success.
                                bres.bResult = true;
                                bres.errMsg = "下发成功";
                            }
                        }
                        else
                        {
                            bres.errMsg = "下发失败";
                        }

                    long returnResult3 = BLSDisConnectEx(ip);//测试后，断开连接
                }
                else
                {
                    // The message embeds both the IP and the native return code.
                    bres.errMsg = string.Format("连接({0})电子秤失败({1})是否继续传输下一台电子", ip, iResult);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBalance), ex);
                bres.errMsg = "下发失败";
            }


            return bres;
        }
    }
}
