/*
 * Sends product (PLU) data to a networked label scale through native functions in scsdll.dll, and
 * can clear that data again. TraData first probes the scale with TestConnect. It then joins one
 * comma-separated record per item into a single string and sends it in one native call, where a
 * return of zero or more counts as success. ClearData calls the delete function directly, without
 * a connection probe, and counts only a return of exactly 1 as success.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 电子秤图优力
    /// </summary>
    public class EBST_BC8000L1
    {

        [DllImport("scsdll.dll", CharSet = CharSet.Ansi, EntryPoint = "scTestConnectAstra", CallingConvention = CallingConvention.StdCall)]
        public static extern double scTestConnectAstra(string IpAddress, double PortNo);
        //下发PLU资料
        [DllImport("scsdll.dll", CharSet = CharSet.Ansi, EntryPoint = "scSendPluAstra", CallingConvention = CallingConvention.StdCall)]
        public static extern double scSendPluAstra(string PluData, string IpAddress, double PortNo);
        //下发热键
        [DllImport("scsdll.dll", CharSet = CharSet.Ansi, EntryPoint = "scSendKeyAstra", CallingConvention = CallingConvention.StdCall)]
        public static extern double scSendKeyAstra(string KeyData, string IpAddress, double PortNo);
        //清除 PLU资料
        [DllImport("scsdll.dll", CharSet = CharSet.Ansi, EntryPoint = "scDeleteAllDataAstra", CallingConvention = CallingConvention.StdCall)]
        public static extern double scDeleteAllDataAstra(string IpAddress, double PortNo);

        /// <summary>
        /// 测试连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool TestConnect(string ip, double port)
        {
            // Any exception from the native call is logged and leaves this false, so to the caller
            // a missing DLL looks the same as an unreachable scale.
            bool bResult = false;
            try
            {
                // The probe goes to the same port that TraData sends to.
                double aa = scTestConnectAstra(ip, port);
                bResult = aa >= 0 ? true : false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBST_BC8000L1), ex);
            }
            return bResult;
        }

        /// <summary>
        /// 下发数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public Result TraData(string ip, double port, List<EbObj> listobj, bool isDownKey = false)
        {
            int multi = 100; //乘100后只保留整数
            Result dr = new Result();
            dr.bResult = false;
            dr.errMsg = "失败";
            // Starts at -1 so that the finally block reports failure whenever the send was never
            // reached, for instance after a failed probe or an exception while building records.
            double result = -1;
            try
            {
                string itemPrice = string.Empty, bt = string.Empty, plu = string.Empty, hotkeyflag = "22", Pludata = "";
                if (TestConnect(ip, port))
                {
                    foreach (EbObj item in listobj)
                    {
                        // Price in hundredths: 12.5 becomes 12.50, times 100 gives 1250, which is
                        // padded to "0000001250" and cut to the last six characters "001250". A
                        // price of 10000 or more gives seven digits, of which only the last six
                        // are kept.
                        itemPrice = ((int)(UtilityHandler.ToDecimalRound(item.Item_Price, 2) * multi)).ToStringEx();
                        itemPrice = "000000" + itemPrice;
                        itemPrice = itemPrice.Substring(itemPrice.Length - 6, 6);
                        // Only the flag "01" selects weighing; any other value, including null,
                        // selects counting.
                        if (item.Item_Flag == "01")
                        {
                            bt = "0"; //计重
                        }
                        else
                        {
                            bt = "1";//计件
                        }
                        plu = bt;
                        // PRCode goes into field 11. A blank or whitespace code becomes empty, so
                        // the initial "22" is never sent.
                        hotkeyflag = string.IsNullOrWhiteSpace(item.PRCode) ? "" : item.PRCode;
                        // Each field ends with a comma from MachineString. The name is appended
                        // last without one and is followed by a space and a newline, so every item
                        // becomes one line of the combined string.
                        Pludata = Pludata + MachineString(item.HotKey)//0热键  1.说明格式1 2.说明格式2 3.说明格式3 4.说明格式4 5.说明格式5 6.PLU号码 7. 
                                    + MachineString(bt)     //1: 0计重 1计件
                                    + MachineString(itemPrice)     //2: 价格 0为时候计重要称重
                                    + MachineString("0") + MachineString("0") + MachineString("1")  //3 4 5 备用 6-保质期 7-保鲜时间 8-单位大写 9-子标签库
                                    + MachineString(item.ValDate.ToString()) + MachineString("0") //6保质期 7保存时间
                                    + MachineString("0") + MachineString("0") + MachineString("0") //8 9 10 备用
                                    //11 12 13 BTN2 BTN3 IMAGE
                                    + MachineString(hotkeyflag) + MachineString(item.Item_SubNo) + MachineString("0") //11,12,和13
                            //14 定点称重
                                    + MachineString(plu)   //  
                                    + MachineString("0")    //15皮重
                                    +MachineString("2")+ item.Item_name + " \n";
                        //16 名称
                    }
                    // All lines go in one call; an empty list sends an empty string.
                    result = scSendPluAstra(Pludata, ip, port);
                }
                else
                {
                    Log.WriteLog(typeof(EBST_BC8000L1), "连接失败!");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBST_BC8000L1), ex);
                dr.errMsg = "下发数据异常";
            }
            finally
            {
                // Success is decided here from the native return alone; while result is still -1
                // the Result keeps its failure message.
                if (result >= 0)
                {
                    dr.bResult = true;
                    dr.errMsg = "下发成功";
                }
                Log.WriteDebug("下发电子称:" + result.ToString());
            }
            return dr;
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public Result ClearData(string ip, double port = 7061)
        {
            Result re = new Result();
            // There is no try/catch here, so an exception from the native call, such as a missing
            // DLL, reaches the caller. The port defaults to 7061.
            re.bResult = scDeleteAllDataAstra(ip, port) == 1;
            re.errMsg = re.bResult ? "清除成功" : "清除失败";
            return re;
        }

        /// <summary>
        /// Appends the comma separator; a null argument yields just ",", since string concatenation
        /// treats null as empty.
        /// </summary>
        private string MachineString(string date)
        {
            return date + ",";
        }
    }
}
