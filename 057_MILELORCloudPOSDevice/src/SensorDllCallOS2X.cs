/*
 * Wraps the native SensorDllOS2X.dll scale library through P/Invoke and adds one helper that turns
 * its text weight reply into typed values. The native entry points cover opening and closing a
 * serial port, choosing serial or USB mode, listing and selecting USB-HID devices, and switching
 * protocols. They also cover zero, tare and weigh commands, whose Id argument must be a fixed,
 * case-sensitive word. Callbacks registered through __SetCallBackFunc use the two delegate shapes
 * declared here. GetWeight reads the reply through __GetWeightEx and splits it on commas.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO.Ports;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class SensorDllCallOS2X
    {
        /// <summary>
        /// Callback shape for the id Is1 in __SetCallBackFunc; a delegate handed to native code
        /// must stay referenced from managed code while the library may call it, or the garbage
        /// collector can reclaim it.
        /// </summary>
        public delegate void IS1Info(string status, string sign, string Weight, string fUnit, int flag);
        /// <summary>
        /// Callback shape for the id Sensor, delivering net, tare and gross weight plus mode,
        /// decimal digits, unit and four AD values as separate arguments.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);

        #region 打开串口
        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="CommName"></param>
        /// <param name="BaudRate"></param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, int BaudRate);
        #endregion

        #region 关闭串口
        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Close();
        #endregion

        #region 获取重量
        /// <summary>
        /// 获取重量
        /// </summary>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern string __GetWeight();

        /// <summary>
        /// 获取重量
        /// </summary>
        /// <param name="ret"></param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __GetWeightEx(ref StringBuilder ret);
        #endregion

        #region 称重
        /// <summary>
        /// 称重
        /// </summary>
        /// <param name="Id">需为Weight，大小写敏感</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __Weight(string Id);
        #endregion

        #region 设置重量单位
        /// <summary>
        /// 设置重量单位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __SetUnitValue(ushort value, string Id);
        #endregion

        #region 归零
        /// <summary>
        /// 归零
        /// </summary>
        /// <param name="Id">需为Zero，大小写敏感</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __Zero(string Id);
        #endregion

        #region 去皮
        /// <summary>
        /// 去皮
        /// </summary>
        /// <param name="Id">需为Tare，大小写敏感</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __Tare(string Id);
        #endregion

        #region 设置回调函数
        /// <summary>
        /// 设置回调函数
        /// </summary>
        /// <param name="funcId">设置回调函数ID,电子秤回调函数ID为Sensor,隔重回调函数ID为Is1.</param>
        /// <param name="funcInfo">回调函数</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern void __SetCallBackFunc(string funcId, Delegate funcInfo);
        #endregion

        #region 协议切换
        /// <summary>
        /// 协议切换
        /// </summary>
        /// <param name="value">协议对应值   0—REX02协议,1—ACS协议,2—Rino v.2.09 协议,3—Avery v 2.02 协议,4—Avery集成协议,5—Pioneer协议,6—METTLER TOLEDO ICS协议,7—Gaoxin GX-802协议,8—Dostar DF-II协议,9—Mettler集成协议(MI)</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __ChangeProtocol(ushort value);
        #endregion

        #region 枚举USB-HID秤设备
        /// <summary>
        /// 枚举USB-HID秤设备
        /// </summary>
        /// <param name="devs">每个枚举到的USB-HID设备,以";"间隔</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __EnumUsbDeviceStr(ref StringBuilder devs);
        #endregion

        #region 串口/HID选择
        /// <summary>
        /// 串口/HID选择
        /// </summary>
        /// <param name="iMode">0-串口,1-USB</param>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __SetCommMode(ushort iMode);
        #endregion

        #region 连接指定USB/HID设备
        /// <summary>
        /// 连接指定USB/HID设备
        /// </summary>
        /// <param name="sDev">USB-HID设备信息</param>
        /// <returns>ture-成功;false-失败</returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern bool __SetUsbDeviceStr(string sDev);
        #endregion

        #region 电子秤唛头结果返回
        /// <summary>
        /// 电子秤唛头结果返回
        /// </summary>
        /// <returns></returns>
        [DllImport("SensorDllOS2X.dll")]
        public static extern string __udeWeight();
        #endregion

        /// <summary>
        /// The return value only tells whether a reply was read and handled without an exception;
        /// bstate flags a usable reading, and weight and errMsg change only on the paths that
        /// assign them.
        /// </summary>
        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            try
            {
                // A 256-character buffer receives the reply; the native call's own bool result is
                // not consulted, only the text.
                StringBuilder weightsb = new StringBuilder(256);
                var isSuccess = SensorDllCallOS2X.__GetWeightEx(ref weightsb);
                // An empty or blank reply returns false with weight and errMsg unchanged.
                if (string.IsNullOrWhiteSpace(weightsb.ToStringEx()))
                {
                    bstate = false;
                    return false;
                }
                // Example: the reply S,a,1.235 splits into three fields and weight is set from
                // 1.235; a reply whose first field is S but has fewer than three fields throws on
                // aryMsg[2] and ends in the catch block.
                string[] aryMsg = weightsb.ToStringEx().Split(',');
                if (aryMsg[0] == "S")
                {
                    weight = aryMsg[2].ToDecimal();
                    bstate = true;
                }
                else if (aryMsg[0] == "F")
                {
                    // An F reply leaves weight at its previous value.
                    errMsg = "重量溢出或没有开机归零";
                    bstate = false;
                }
                else
                {
                    // Any other first field still returns true, with errMsg left as the caller
                    // passed it.
                    bstate = false;
                }
                // The logged errMsg may be the caller's earlier text, since only the F path
                // assigns it.
                Utility.Log.Debug("获取电子秤信息，返回值为：" + weightsb + "返回结果为：" + errMsg);
                return true;
            }
            catch (Exception ex)
            {
                // The exception text goes to errMsg and false is returned; bstate keeps whatever
                // it held.
                errMsg = ex.Message;
                Utility.Log.Error(ex);
                return false;
            }
        }
    }
}
