/*
 * Wraps native SCI_COM.dll card-reader functions behind two static operations: pay_request reads
 * the card balance into a 4-byte buffer and decodes it with CharHelper.bytes2int, and pay_result
 * debits an amount. Both start from a failed PayResult, set status true only when the native call
 * returns 0, and turn the other return codes into user messages. Exceptions are caught and logged,
 * so callers always get a PayResult back. Neither method opens or closes the device, so callers
 * must manage its lifetime.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.Cache;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pay.YiKaTong
{
    /// <summary>
    ///  一卡通 芝加哥接口
    /// </summary>
    public static class BwYiKaTongPay
    {
        /// <summary>
        /// 打开一卡通设备
        /// </summary>
        /// <param name="ComPort"></param>
        /// <returns></returns>
        /// 
         [DllImport("SCI_COM.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SCI_OpenCanDevice(int ComPort) ;

        /// <summary>
        /// Counterpart to SCI_OpenCanDevice; no method in this class calls either of them.
        /// </summary>
        [DllImport("SCI_COM.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SCI_CloseCanDevice();

        /// <summary>
        /// pay_request treats a return of 0 as success and -1 as no card found; the native code
        /// fills the caller's buffer.
        /// </summary>
        [DllImport("SCI_COM.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SCI_GetBalance(byte[] value);
        /// <summary>
        /// pay_result treats a return of 0 as success, -1 as no card and -2 as a failed balance
        /// query.
        /// </summary>
        [DllImport("SCI_COM.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SCI_Consum(int value);
        [DllImport("SCI_COM.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SCI_beep();

        #region 一卡通咪表接口


        #region 一卡通芝加哥接口
        /// <summary>
        /// 一卡通卡查询接口
        /// </summary>
        public static PayResult pay_request()
        {
            PayResult payResult = new PayResult();
            // Starts as failure so the exception path returns status false without setting it
            // again.
            payResult.status = false;
            try
            {               
                int query = -1;
                // Four bytes, which is exactly what bytes2int reads.
                byte[] value = new byte[4];
                query = SCI_GetBalance(value);
                if (query == 0)
                {
                    payResult.status = true;
                    // The balance is returned as decimal text in msg; bytes 00 00 01 F4 give 256 +
                    // 244 = 500, so msg is "500".
                    payResult.msg = CharHelper.bytes2int(value).ToString();                    
                    return payResult;
                }
                else if (query == -1)
                {
                    payResult.status = false;
                    payResult.msg = "未寻到卡！";                    
                    return payResult;
                }
                else
                {
                    payResult.status = false;
                    payResult.msg = "查询账户余额失败！";
                    // Only unexpected codes are logged with their value; the no-card case is not
                    // logged.
                    PayLog.Error("一卡通自助售货卡查询余额失败:", query.ToString());
                    return payResult;
                }
            }
            catch (Exception ex)
            {
                payResult.msg = "余额查询异常!";
                PayLog.Error("一卡通自助售货卡查询余额失败:", ex.Message);
            }
            return payResult;
        }
        #endregion

        #region 一卡通支付接口
        /// <summary>
        /// 一卡通支付接口
        /// </summary>
        /// <param name="amount">消费金额</param>
        public static PayResult pay_result(int amount)
        {
            PayResult payResult = new PayResult();
            payResult.status = false;
            try
            {            
                int query;
                // The amount is passed through unchanged, with no check of its sign or size.
                query = SCI_Consum(amount);             
                if (query == 0)
                {
                    payResult.status = true;
                    payResult.msg = "";
                    return payResult; 
                }
                else if (query == -1)
                {
                    payResult.status = false;
                    payResult.msg = "未寻到卡！";
                    return payResult;
                }
                else if (query == -2)
                {
                    payResult.status = false;
                    payResult.msg = "查询账户余额失败！";
                    return payResult;
                }
                else
                {
                    // Any other nonzero code lands here; unlike pay_request, it is not logged.
                    payResult.status = false;
                    payResult.msg = "消费失败！";
                    return payResult;
                }
            }
            catch (Exception ex)
            {
                payResult.msg = "消费异常！";
                PayLog.Error("一卡通自助售货卡支付失败:", ex.Message);
            }
            return payResult;
        }
        #endregion

        #endregion
    }

    #region 字符串处理
    class CharHelper
    {
        /// <summary>
        /// 4字节字节数组转整型
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static int bytes2int(byte[] bytes)
        {
            // A shorter input is right-aligned and zero-padded, so {0x01, 0xF4} is copied to
            // offset 2 and becomes 00 00 01 F4. A longer input uses only its first four bytes.
            byte[] aa = new byte[4];
            if (bytes.Length < 4)
            {
                bytes.CopyTo(aa, 4 - bytes.Length);
            }
            else
                Array.Copy(bytes, 0, aa, 0, 4);

            // Big-endian: aa[0] is the most significant byte. A first byte of 0x80 or more sets
            // the sign bit, so the result is negative.
            int a = aa[3] | aa[2] << 8 | aa[1] << 16 | aa[0] << 24;
            return a;
        }
        /// <summary>
        ///  16进制字符串转换字节组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static byte[] str2Bytes(string str)
        {
            // An odd-length string drops its last character, so "0A1" gives {0x0A}. Any pair that
            // is not hex makes Convert.ToByte throw.
            int iLength = str.Length / 2;
            byte[] bytes = new byte[iLength];
            for (int i = 0; i < iLength; i++)
            {
                bytes[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }

    #endregion
}
