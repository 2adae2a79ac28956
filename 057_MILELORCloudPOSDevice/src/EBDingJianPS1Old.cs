/*
 * Reads the current weight from a serial scale through native exports of PS1DLL.dll. GetStandard
 * takes a static lock, then creates the native communication object and opens the port given in
 * the selected scale settings. Each of those two steps runs only until it succeeds, and the static
 * IsInit and IsOpen flags record that it has. It then queries the library, normalises the returned
 * weight text and fills the ref outputs. Exceptions become false with the message in errMsg.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 电子秤通信类
    /// </summary>
    public class EBDingJianPS1Old : DeviceBase
    {
        /// <summary>
        /// Serialises every GetStandard call, so one caller's setup, port opening and native reads
        /// never interleave with another's.
        /// </summary>
        private static object locker = new object();

        [DllImport("PS1DLL.dll", EntryPoint = "CreateComm")]
        public static extern void CreateComm();

        [DllImport("PS1DLL.dll", EntryPoint = "destoryComm")]
        public static extern void destoryComm();

        [DllImport("PS1DLL.dll", EntryPoint = "closeport")]
        public static extern void closeport();

        [DllImport("PS1DLL.dll", EntryPoint = "openport")]
        public static extern bool openport(string iCom, int iBaud);

        [DllImport("PS1DLL.dll", EntryPoint = "GetWeight")]
        public static extern string GetWeight();

        [DllImport("PS1DLL.dll", EntryPoint = "GetAllValue")]
        public static extern string GetAllValue();

        [DllImport("PS1DLL.dll", EntryPoint = "Peelskin")]
        public static extern bool Peelskin();

        [DllImport("PS1DLL.dll", EntryPoint = "ClearZero")]
        public static extern bool ClearZero();

        [DllImport("PS1DLL.dll", EntryPoint = "SendPrice")]
        public static extern bool SendPrice(double price);

        [DllImport("PS1DLL.dll", EntryPoint = "GetKeyAndWeight")]
        public static extern string GetKeyAndWeight();

        [DllImport("PS1DLL.dll", EntryPoint = "GetTotalValue")]
        public static extern string GetTotalValue();

        /// <summary>
        /// 是否打开串口
        /// </summary>
        public static bool IsOpen { get; set; }

        /// <summary>
        /// 是否初始化称库
        /// </summary>
        public static bool IsInit { get; set; }

        /// <summary>
        /// 读取电子称的数值
        /// </summary>
        /// <param name="bstate">0：不稳定 1：稳定</param>
        /// <param name="weight">称量重量</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public static bool GetStandard(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                lock (locker)
                {

                    // CreateComm runs once per process, because IsInit is never reset here; the
                    // 200 ms wait comes before any port is opened.
                    if (!IsInit)
                    {
                        CreateComm();
                        IsInit = true;
                        Thread.Sleep(200);
                    }
                    if (!IsOpen)
                    {
                        // Port name and baud rate are read from the selected scale settings on
                        // each attempt, so a changed setting is used until a port opens.
                        string comPort = setupSet.SelScaleShow.SerialPort;
                        int baudRate = UtilityHandler.ToIntEx(setupSet.SelScaleShow.BaudRate);
                        // If openport returns false, IsOpen stays false and the reads below still
                        // run on this call; the next call tries to open the port again.
                        IsOpen = openport(comPort, baudRate);
                        Thread.Sleep(200);
                    }

                    string g = GetTotalValue();
                    string w = GetWeight();
                    string v = GetAllValue();

                    Log.Debug("获取电子秤重量GetWeight()：" + w);
                    if (!string.IsNullOrWhiteSpace(w))
                    {
                        success = true;
                        // The comma becomes a decimal point and an upper-case KG suffix is
                        // removed, e.g. "1,250KG" becomes "1.250" before ToDecimal; a lower-case
                        // unit is left in place.
                        w = w.Replace(",", ".").Replace("KG", "");
                        Log.Debug("处理后的重量：" + w);
                        // A reply that held only "KG" ends up empty here: the call still succeeds,
                        // but it reports an unstable reading and leaves weight unchanged.
                        if (w.Length > 0)
                        {
                            weight = UtilityHandler.ToDecimal(w);
                            bstate = true;
                        }
                        else
                        {
                            bstate = false;
                        }
                    }
                    else
                    {
                        // A blank reply still counts as success and keeps the weight the caller
                        // passed in. When the selected scale has IsDouWeight set, a positive value
                        // is halved on each such read, e.g. 3.0 becomes 1.5.
                        if (setupSet.SelScaleShow.IsDouWeight && weight > 0)
                            weight = weight / 2;
                        success = true;
                    }



                    // errMsg is cleared on entry and never set inside this block, so a message
                    // the caller passed in no longer turns the read into a failure.
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        success = false;
                        Log.Debug("获取电子秤信息失败，返回值为" + w + "返回结果为：" + errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.Error(ex);
                success = false;
            }
            return success;
        }
    }
}
