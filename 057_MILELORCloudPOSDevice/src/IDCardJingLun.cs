/*
 * Drives an ID card reader through the native sdtapi.dll. InitComm probes ports until the library
 * accepts one. ReadBaseInfosPhoto then has the library fill fixed byte buffers and turns three of
 * them into strings. Port results are kept in two static fields, so probing state is shared by
 * every caller in the process. Both wrappers log any managed exception and return 0 instead of
 * throwing.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 精伦身份证读卡器
    /// </summary>
    public class IDCardJingLun
    {
        /// <summary>
        /// USB初始端口
        /// </summary>
        static int iRetUSB = 0;
        /// <summary>
        /// COM初始端口
        /// </summary>
        static int iRetCOM = 0;

        [DllImport("sdtapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitComm(int Port);
        //探测端口

        [DllImport("sdtapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CloseComm(); //关闭端口

        [DllImport("sdtapi.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int Authenticate();//验证SAM模块是否连续同时读卡。

        [DllImport("sdtapi.dll", CallingConvention = CallingConvention.StdCall)]

        public static extern int ReadBaseInfosPhoto(ref byte Name, ref byte Gender,
            ref byte Folk, ref byte BirthDay, ref byte Code,
            ref byte Address, ref byte Agency,
            ref byte ExpireStart, ref byte ExpireEnd,

            string directory);
     

        /// <summary>
        /// 方法5：打开设备
        /// </summary>
        /// <returns></returns>
        public static int InitComm()
        {
            try
            {
                // USB ports are tried first as 1001 to 1016, and the loop stops at the first call
                // that returns 1. COM ports 1 to 4 are tried only when no USB port returned 1.
                int i = 1;
                for (; i <= 16; i++)//USB端口探测
                {
                    iRetUSB = InitComm(1000 + i);
                    if (iRetUSB == 1)
                    {
                        break;
                    }
                }
                if (iRetUSB != 1)
                {
                    for (i = 1; i <= 4; i++)//COM端口探测
                    {
                        iRetCOM = InitComm(i);
                        if (iRetCOM == 1)
                        {
                            break;
                        }
                    }
                }
                // Success from either probe counts; the method reports only 1 or 0, not which port
                // answered.
                if (iRetCOM == 1 || iRetUSB == 1)
                {

                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardJingLun), ex);
                return 0;
            }
        }

        /// <summary>
        /// 方式6：进行相关读取设备
        /// </summary>
        /// <param name="name"></param>
        /// <param name="address"></param>
        /// <param name="idCode"></param>
        /// <returns></returns>
        public static int ReadBaseInfosPhoto(ref string name, ref string address, ref string idCode)
        {
            try
            {
                int intRet = 0;
                // Each field gets its own fixed-size buffer that the native call writes into.
                // Passing ref to element 0 hands the library the address of the array's first
                // byte.
                byte[] byName = new byte[31];
                byte[] byGender = new byte[3];
                byte[] byFolk = new byte[10];
                byte[] byBirthDay = new byte[16];
                byte[] byCode = new byte[19];
                byte[] byAddress = new byte[71];
                byte[] byAgency = new byte[31];
                byte[] byExpireStart = new byte[16];
                byte[] byExpireEnd = new byte[16];
                // The directory is the application's start folder with a trailing backslash,
                // passed to the native call as is.
                string directory = Application.StartupPath + "\\";
                intRet = ReadBaseInfosPhoto(ref byName[0], ref byGender[0], ref byFolk[0], ref byBirthDay[0],
                        ref byCode[0], ref byAddress[0], ref byAgency[0],
                        ref byExpireStart[0], ref byExpireEnd[0], directory);

                // Only name, address and ID number go back to the caller; the other six buffers
                // are filled and then dropped. Each is decoded as GB2312, stripped of NULs and
                // trimmed. The native result code is returned unchanged, whatever its value.
                name = System.Text.Encoding.GetEncoding("GB2312").GetString(byName).Replace("\0", "").Trim();
                address = System.Text.Encoding.GetEncoding("GB2312").GetString(byAddress).Replace("\0", "").Trim();
                idCode = System.Text.Encoding.GetEncoding("GB2312").GetString(byCode).Replace("\0", "").Trim();
                return intRet;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(IDCardJingLun), e);

                return 0;
            }

        }
    }
}
