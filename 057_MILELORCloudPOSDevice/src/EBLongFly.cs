/*
 * Wraps the native lf_pos_dll.dll for zeroing the scale and reading weight, and declares its
 * printer and cash-drawer entry points. ClearTocZero calls send_zero and logs any exception.
 * GetWeight and GetWeightNew both call read_standard into a 1024-character buffer and treat return
 * code 240 as a reading. They take stability from the first character and the weight from the next
 * seven, and they map the negative codes -2 to -5 to messages. A weight at or below zero is
 * reported as failure.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using System.Drawing.Printing;
using MILELOR.Cloud.POS.Model;
using System.Net.Sockets;
namespace MILELOR.Cloud.POS.Device
{
    public class EBLongFly
    {
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenPrinter();
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(string str, int FontSize);
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint();
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ClosePrinterEx();
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int send_zero();
        /// <summary>
        /// read_standard is declared Cdecl while the other imports are StdCall; each convention
        /// must match how the DLL exports that function.
        /// </summary>
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int read_standard(StringBuilder buf);
        [DllImport("lf_pos_dll.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int OpenCashDrawerEx();

        /// <summary>
        /// 执行称重清零操作
        /// </summary>
        public static void ClearTocZero()
        {
            // Any exception from the native call, for example when the DLL cannot be loaded, is
            // logged and not rethrown. The return value of send_zero is not read.
            try
            {
                send_zero();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBLongFly), "执行清零操作失败：" + ex.ToStringEx());
            }
        }
        /// <summary>
        /// 获取重量
        /// </summary>
        public static bool GetWeight(ref bool state, ref decimal weight, ref string errMsg)
        {
            // errMsg is not cleared on entry and is written only for a code other than 240 or for
            // an exception. weight is not reset either, so a reading that is never parsed is
            // judged by the caller's previous weight.
            bool bResult = false;
            try
            {
                // The StringBuilder capacity is what the driver gets to write into, so it is
                // sized well above the length of a reading.
                StringBuilder buf = new StringBuilder(1024);
                int ret = read_standard(buf);
                // 240 means the driver returned a reading; state starts as true and is then
                // refined from the first character.
                if (ret == 240)
                {

                    state = true;//设置为稳定称重之后才可以加入
                    string str = buf.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // The string is known to be non-blank here, so it has at least one
                        // character to take.
                        string t1 = str.ToStringEx().Substring(0, 1);//t1,t2,t3,t4  t1显示ET落差，t2显示状态符号，t3显示小数点位置,t4显示单位
                        if (!string.IsNullOrWhiteSpace(t1) && t1.Length > 0)
                        {
                            // The odd digits 1, 3, 5 and 7 mark a stable reading and any other
                            // character marks it unstable; a blank first character leaves state at
                            // true.
                            if (t1 == "1" || t1 == "3" || t1 == "5" || t1 == "7")
                            {
                                state = true;//设置为稳定称重之后才可以加入
                            }
                            else
                            {
                                state = false;//设置为稳定称重之后才可以加入
                            }
                        }
                        try
                        {
                            str = str.ToLower();
                            if (str.IndexOf("p") != -1)
                            {
                                // The weight text is the seven characters after the first. A
                                // reading shorter than eight characters makes Substring throw
                                // ArgumentOutOfRangeException, which the inner catch logs, leaving
                                // weight unchanged.
                                weight = Utils.ToDecimal(str.Split('P')[0].Substring(1, 7));
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(EBLongFly), ex);
                        }
                    }
                    // A zero or negative weight, including one left over from the caller, becomes
                    // 0 with state false and a false result, and no error message is set.
                    if (weight <= 0)
                    {
                        weight = 0;
                        state = false;
                    }
                    else
                    {
                        bResult = true;
                    }
                }
                else
                {
                    // Codes -2 to -5 have fixed messages, any other code gets a message carrying
                    // the raw value, and every failing code is logged.
                    switch (ret)
                    {
                        case -2:
                            errMsg = "超载";
                            break;
                        case -3:
                            errMsg = "0点末标定";
                            break;
                        case -4:
                            errMsg = "任一点未标定";
                            break;
                        case -5:
                            errMsg = "开机自动清零失败！";
                            break;
                        default:
                            errMsg = "获取重量失败：返回参数（int）：" + ret;
                            break;
                    }
                    Log.WriteLog(typeof(EBLongFly), "获取重量失败：返回参数（int）：" + ret);

                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBLongFly), ex);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 获取重量
        /// </summary>
        public static bool GetWeightNew(ref bool state, ref decimal weight, ref string errMsg)
        {
            // Reads, parses and maps errors the same way as GetWeight. Here the parse exception is
            // logged under EBYingTai, and the outer catch leaves bResult at its initial false.
            bool bResult = false;
            try
            {
                StringBuilder buf = new StringBuilder(1024);
                int ret = read_standard(buf);
                if (ret == 240)
                {

                    state = true;//设置为稳定称重之后才可以加入
                    string str = buf.ToStringEx();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        string t1 = str.ToStringEx().Substring(0, 1);//t1,t2,t3,t4  t1显示ET落差，t2显示状态符号，t3显示小数点位置,t4显示单位
                        if (!string.IsNullOrWhiteSpace(t1) && t1.Length > 0)
                        {
                            if (t1 == "1" || t1 == "3" || t1 == "5" || t1 == "7")
                            {
                                state = true;//设置为稳定称重之后才可以加入
                            }
                            else
                            {
                                state = false;//设置为稳定称重之后才可以加入
                            }
                        }
                        try
                        {
                            str = str.ToLower();
                            if (str.IndexOf("p") != -1)
                            {
                                // As in GetWeight, a reading shorter than eight characters throws
                                // inside the inner try and leaves weight as the caller passed it.
                                weight = Utils.ToDecimal(str.Split('P')[0].Substring(1, 7));
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(EBYingTai), ex);
                        }
                    }
                    if (weight <= 0)
                    {
                        weight = 0;
                        state = false;
                    }
                    else
                    {
                        bResult = true;
                    }
                }
                else
                {
                    switch (ret)
                    {
                        case -2:
                            errMsg = "超载";
                            break;
                        case -3:
                            errMsg = "0点末标定";
                            break;
                        case -4:
                            errMsg = "任一点未标定";
                            break;
                        case -5:
                            errMsg = "开机自动清零失败！";
                            break;
                        default:
                            errMsg = "获取重量失败：返回参数（int）：" + ret;
                            break;
                    }
                    Log.WriteLog(typeof(EBLongFly), "获取重量失败：返回参数（int）：" + ret);

                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                Log.WriteLog(typeof(EBLongFly), ex);
            }
            finally
            {
            }

            return bResult;
        }
    }
}
