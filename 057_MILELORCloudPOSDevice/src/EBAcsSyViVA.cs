using System;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 交采溯衡VA秤
    /// </summary>
    public class EBAcsSyViVA
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="port">串口值</param>
        /// <param name="baudRate">波特率，推荐值 9600</param>
        /// <param name="dataBits">数据位，推荐值 7</param>
        /// <param name="stopBit">停止位，推荐值 1</param>
        /// <param name="Parity">奇偶校验，推荐值 2 偶校验</param>
        /// <returns>
        /// <para>>0 正常 </para>
        /// <para>==0 异常</para>
        /// </returns>
        [DllImport("MtArivaComm.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtArivaComm_Init(int port, int baudRate, int dataBits, int stopBit, int Parity);

        /// <summary>
        /// 获取称重数据
        /// </summary>
        [DllImport("MtArivaProtocol.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int MtProtocol_GetWgtInfoData(ref int pStatus, ref int pWgt, ref int pTare);

        /// <summary>
        /// 释放资源
        /// </summary>
        [DllImport("MtArivaComm.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MtArivaComm_Cleanup();

        /// <summary>
        /// 读取称重
        /// </summary>
        /// <param name="s_port">端口</param>
        /// <param name="s_baudRate">波特率</param>
        /// <param name="bstate">是否稳定</param>
        /// <param name="weight">重量值</param>
        /// <param name="errMsg">错误提示</param>
        /// <returns>是否读取成功</returns>
        public static bool GetStandard(int s_port, int s_baudRate,ref bool bstate, ref decimal weight, ref string errMsg)
        {
            // Only set by the weight read; the init-failure path logs the init return value.
            int result=0 ;
            bool state = false;
            errMsg = string.Empty;
            try
            {
                int nWgt = 0;
                // Starts outside the driver's status codes, so an untouched value is not mistaken
                // for "stable" (0).
                int iStatus = -1;
                int iTare =0;

                // 读取前必须释放数据
                MtArivaComm_Cleanup();

                // 初始化
                int initResult = MtArivaComm_Init(s_port, s_baudRate, 7, 1, 2);

                // Only exactly 1 counts as opened; any other value goes to the "open port failed"
                // branch.
                if (initResult == 1)     // 打开串口成功
                {
                    result = MtProtocol_GetWgtInfoData(ref iStatus, ref nWgt, ref iTare);

                    MILELOR.Utility.Log.WriteDebug("获取电子秤信息，返回值为" + result.ToString());

                    // Only 1 means the status, weight and tare were filled in; every other value
                    // takes the default branch.
                    switch (result)
                    {
                        case 1:   //获取成功

                            state = true;
                            // A status other than 0, 31, 32 or 34 clears bstate but leaves errMsg
                            // unchanged, so the call still returns true.
                            switch (iStatus)
                            {
                                /// <summary>
                                /// 0 重量数据有效，并且目前稳定
                                /// </summary>
                                case 0:
                                    bstate = true;
                                    break;
                                /// <summary>
                                /// 31 重量欠载
                                /// </summary>
                                case 31:
                                    errMsg = "失败,重量欠载";
                                    bstate = false;
                                    break;

                                /// <summary>
                                /// 32 重量超载
                                /// </summary>
                                case 32:
                                    errMsg = "失败,重量超载";
                                    bstate = false;
                                    break;

                                /// <summary>
                                /// 34 重量数据无效
                                /// </summary>
                                case 34:
                                    errMsg = "失败,重量数据无效";
                                    bstate = false;
                                    break;
                                default:
                                    bstate = false;
                                    break;
                                    

                            };
                     

                            // Weight is copied even for underload, overload or invalid data, so
                            // callers must check the return value before using it.
                            weight = nWgt;

                            break;
                        default:
                            errMsg = "失败,无有效数据返回";
                            break;
                    }

                    // errMsg is cleared on entry, so only a message set during this read forces
                    // a false return.
                    if (!string.IsNullOrEmpty(errMsg)) state = false;

                    MILELOR.Utility.Log.WriteDebug("获取电子秤信息失败，返回值为" + result.ToString() + "返回结果为：" + errMsg+"状态:"+iStatus.ToString());
                }
                else
                {
                    errMsg = "打开串口失败,请确认!";
                    state = false;

                    MILELOR.Utility.Log.WriteDebug("初始化串口失败，返回值为" + initResult.ToString() + "返回结果为：" + errMsg);
                }
            }
            catch (Exception e)
            {
                // Failures from the native calls also land here, including a driver DLL that
                // cannot be loaded.
                errMsg = e.Message;
                MILELOR.Utility.Log.WriteLog(typeof(EBAcsSyViVA), e);
                state = false;
            }
            
            return state;
        }
    }
}
