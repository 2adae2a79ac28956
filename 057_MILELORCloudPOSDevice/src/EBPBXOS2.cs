/*
 * Reads the current weight from a scale through a native sensor library. GetWeight calls
 * __GetWeight, logs the raw reply, splits it at commas, and maps the status field to bstate, the
 * third field to weight and any problem to errMsg; a minus in the sign field makes the weight
 * negative. The other imports are declared here but are not called by GetWeight.
 */
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 百斯特斯
    /// </summary>
    public class EBPBXOS2
    {
        #region 百斯特斯
        #region dll 接口函数

        //打开串口、USB
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern bool __Open(string CommName, int BaudRate);
        //关闭设备
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern bool __Close();
        //返回设备型号	
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern bool __Weight(StringBuilder id);
        //获取重量数据，命令返回：out fUnit（整数型），out fStatus（整数型），out fWeight（浮点型）
        //S,+        1.00kg
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern string __GetWeight();
        //设置重量上报，命令返回：out fUnit（整数型），out fStatus（整数型），out fWeight（浮点型）
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern void __SetCallBackFunc(string funcId, StringBuilder funcInfo);

        #endregion
        //切换迈可威协议格式，传0为切换不带校验协议（5字节），传1为切换成带校验协议（7字节）
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern bool __ChangeProtocol(int word);
        //重量清零
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern bool __Zero(string id);
        //手动去皮
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern int __uCleart();
        //添加皮重
        [DllImport("ACLAS/SensorDll.dll", CharSet = CharSet.Ansi)]
        public static extern int __udeTare();

        #endregion

        /// <summary>
        /// The return value only says whether a non-empty reply arrived; bstate is true only for a
        /// stable reading without a minus sign, and weight and errMsg keep the caller's values on
        /// paths that do not set them.
        /// </summary>
        public static bool GetWeight(ref bool bstate, ref decimal weight, ref string errMsg)
        {
            bool bResult = false;
            try
            {
                Log.WriteDebug(typeof(EBPBXOS2), "开始获取重量：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "，线程ID：" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());

                string strWeight = __GetWeight();

                Log.WriteDebug(typeof(EBPBXOS2), "结束接口调用：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                Log.OperLog(string.Format("时间：{0} 获取电子秤返回值为：{1}", DateTime.Now, strWeight));
                string[] arrStatus = null;
                string strTareMemory = string.Empty;

                // An empty or whitespace reply returns false at once with bstate false and weight
                // 0, skipping the final debug log.
                if (!string.IsNullOrWhiteSpace(strWeight))
                {
                    bResult = true;

                    //格式：  K, c, dddd.dd k, PPPPP.pp 
                    arrStatus = strWeight.Split(',');
                    // Fewer than three fields is reported through errMsg, while the method still
                    // returns true.
                    if (arrStatus.Length < 3)
                    {
                        errMsg = "电子秤输出数据格式有误:" + strWeight;
                        bstate = false;

                    }
                    else
                    {
                        // The status checks run in order with Contains, so a field holding both S
                        // and U counts as stable.
                        if (arrStatus[0].Contains("S"))
                        {
                            //状态 S:重量稳定 U:重量不稳定 F:表示重量溢出或没有开机归零 

                            weight = Utils.ToDecimal(arrStatus[2]); //返回公斤的重量  
                            bstate = true; //稳定状态
                        }
                        else if (arrStatus[0].Contains("F"))
                        {
                            // On an F status weight is not assigned and keeps the caller's value.
                            errMsg = "重量溢出或没有开机归零"; //是否报错
                            bstate = false;//不是稳定状态，根据业务需求进行处理
                        }
                        else if (arrStatus[0].Contains("U"))
                        {
                            errMsg = "重量不稳定";
                            // An unstable reading still updates weight, so callers can show it
                            // while bstate is false.
                            weight = Utils.ToDecimal(arrStatus[2]);
                            bstate = false; //不是稳定状态，根据业务需求进行处理
                        }
                        else
                        {
                            errMsg = "电子秤发生未知错误"; //是否报错
                            bstate = false; //不是稳定状态，根据业务需求进行处理
                        }

                        // 输出0.000的时候是负数或者正数
                        if (arrStatus[1].Contains("-"))
                        {
                            // A minus in the second field negates a positive weight and clears
                            // bstate even after an S status; if the weight field converts to 1.25,
                            // the result is -1.25 with bstate false.
                            if (weight > 0)
                                weight = -1 * weight;
                            bstate = false; //不是稳定状态，根据业务需求进行处理
                        }
                    }
                }
                else
                {
                    bstate = false;
                    weight = Convert.ToDecimal(0.000);
                    return bResult;
                }

                Log.WriteDebug(typeof(EBPBXOS2), "获取电子秤信息，返回值为：" + strWeight + "返回结果为：" + errMsg);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the native call, puts its message into errMsg
                // and makes the method return false.
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBPBXOS2), ex);
                bResult = false;
            }
            return bResult;
        }
    }
}
