/*
 * Wraps the native RdCard.dll reader library. Four instance methods each send a one-byte command
 * letter, A, B, C or D, through UCommand1 with the same three one-element argument arrays, and
 * return its result. The SSN_ getters ask the library for the name, ID number, address and photo
 * path into fixed buffers and decode them with the system's default ANSI code page. The getters
 * never call UCommand1, so they return whatever the library currently holds. Every command wrapper
 * logs a managed exception and returns 0.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 神思身份证读取
    /// </summary>
    public class IDCardShenSiNew
    {
        /// <summary>
        /// This extern taking a port is not called by the parameterless instance InitComm below,
        /// which goes through UCommand1 instead.
        /// </summary>
        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitComm(int port);//初始化

        /// <summary>
        /// Each int argument is passed as an array, so the native side receives a pointer to its
        /// first element.
        /// </summary>
        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int UCommand1(byte[] pCmd, int[] parg0, int[] parg1, int[] parg2);//命令参数全的读卡命令

        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetName(byte[] buf);//返回姓名

        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetIDNum(byte[] buf);//返回身份证号码

        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetAddr(byte[] buf);//返回住址

        [DllImport("RdCard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int GetBmpPath(byte[] buf);//返回照片地址

        public int InitComm()//初始化
        {
            try
            {
                // Command 'A' with the shared arguments 0, 8811 and 9986. The value returned by
                // UCommand1 is passed back without interpretation.
                byte[] pCmd = new byte[1];

                pCmd[0] = (byte)'A';

                int[] parg0 = new int[1];
                parg0[0] = 0;

                int[] parg1 = new int[1];
                parg1[0] = 8811;

                int[] parg2 = new int[1];
                parg2[0] = 9986;
                int iRet = UCommand1(pCmd, parg0, parg1, parg2);
                return iRet;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardShenSiNew), ex);
                return 0;
            }
        }

        public int CloseComm()//关闭端口
        {
            try
            {

                byte[] pCmd = new byte[1];

                // Same call shape as InitComm, with command letter 'B'.
                pCmd[0] = (byte)'B';

                int[] parg0 = new int[1];
                parg0[0] = 0;

                int[] parg1 = new int[1];
                parg1[0] = 8811;

                int[] parg2 = new int[1];
                parg2[0] = 9986;

                int iRet = UCommand1(pCmd, parg0, parg1, parg2);
                return iRet;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardShenSiNew), ex);
                return 0;
            }
        }

        public int Authenticate()//验证SAM模块是否连续同时读卡
        {
            try
            {
                byte[] pCmd = new byte[1];

                // Command letter 'C' with the same three arguments; the native result is returned
                // as is.
                pCmd[0] = (byte)'C';

                int[] parg0 = new int[1];
                parg0[0] = 0;

                int[] parg1 = new int[1];
                parg1[0] = 8811;

                int[] parg2 = new int[1];
                parg2[0] = 9986;

                int iRet = UCommand1(pCmd, parg0, parg1, parg2);

                return iRet;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardShenSiNew), ex);
                return 0;
            }
        }


        public int Read_Content()
        {
            try
            {
                byte[] pCmd = new byte[1];

                // Command letter 'D'. Only the status code comes back from this method; no card
                // text is returned here.
                pCmd[0] = (byte)'D';

                int[] parg0 = new int[1];
                parg0[0] = 0;

                int[] parg1 = new int[1];
                parg1[0] = 8811;

                int[] parg2 = new int[1];
                parg2[0] = 9986;

                int iRet = UCommand1(pCmd, parg0, parg1, parg2);

                return iRet;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardShenSiNew), ex);
                return 0;
            }
        }

        public string SSN_GetName()
        {
            string strName = "";
            byte[] pCmd = new byte[30];
            int iRet = GetName(pCmd);

            // The whole 30-byte buffer is decoded and its trailing NULs removed; the native
            // return code is ignored, and a failed call gives an empty string.
            strName = System.Text.Encoding.Default.GetString(pCmd, 0, pCmd.Length).Replace("\0", "");
            return strName;
        }

        public string SSN_GetIDNum()
        {
            string strName = "";
            // The ID number buffer is 36 bytes, and like the name it is returned with padding NULs
            // removed.
            byte[] pCmd = new byte[36];
            int iRet = GetIDNum(pCmd);

            strName = System.Text.Encoding.Default.GetString(pCmd, 0, pCmd.Length).Replace("\0", "");
            return strName;
        }

        public string SSN_GetAddr()
        {
            string strName = "";
            // The address buffer is 70 bytes; as with the other getters, the status from GetAddr
            // is not checked.
            byte[] pCmd = new byte[70];
            int iRet = GetAddr(pCmd);

            strName = System.Text.Encoding.Default.GetString(pCmd, 0, pCmd.Length).Replace("\0", "");
            return strName;
        }

        public string SSN_GetBmpPath()
        {
            string strName = "";
            // 120 bytes are reserved for the photo path, the largest of the four getter buffers.
            byte[] pCmd = new byte[120];
            int iRet = GetBmpPath(pCmd);

            // The photo path has its NULs removed, so it can be used as a file path.
            strName = System.Text.Encoding.Default.GetString(pCmd, 0, pCmd.Length).Replace("\0", "");
            return strName;
        }

    }
}
