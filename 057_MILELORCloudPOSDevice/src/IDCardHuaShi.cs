/*
 * Wraps the termb.dll ID-card reader. InitComm probes ports 1001 to 1016 first and then 1 to 4,
 * stops at the first that returns 1, and records the outcomes in two static fields. GetName,
 * GetIDNum and GetAddress each make one field call into a fixed-size byte buffer, decode it as
 * GB2312, remove NUL characters and trim. The getters do not call CVR_Authenticate or
 * CVR_Read_Content, and they do not check native return codes. A call that writes nothing into the
 * fresh zeroed buffer therefore yields an empty string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 华士对外接口
    /// </summary>
    public class IDCardHuaShi
    {
        /// <summary>
        /// These fields are static and shared by every caller. Both start at 0 and are overwritten
        /// by each InitComm run.
        /// </summary>
        private static  int iRetUSB;
        private static int iRetCOM;


        #region protype
        //调用 InitComm as int ( int  iPort , int * iHandle )
        //用法 iRet=CVR_InitComm (1001 ,&iHandle )
        //返回值   正常返回1 出错返回其他 此值作为其他函数的第一个参数
        [DllImport("termb.dll", CharSet = CharSet.Auto )]
        public static extern  int CVR_InitComm(int Port);
            

        [DllImport("termb.dll", CharSet = CharSet.Auto)]
        public static  extern int CVR_Authenticate();


        //读取卡信息( 界面上有三个选项框 只读取姓名时2 姓名和身份证号4 读取全部信息8)
        [DllImport("termb.dll", CharSet = CharSet.Auto)]
        public static extern int CVR_Read_Content(int Active);


        [DllImport("termb.dll", CharSet = CharSet.Auto)]
        public static extern int CVR_CloseComm();
           

        [DllImport("termb.dll", CharSet = CharSet.Ansi)]
        public static extern int GetPeopleName(ref byte strTmp, ref int strLen);
            
        [DllImport("termb.dll", CharSet = CharSet.Ansi)]
        public static extern int GetPeopleNation(ref byte strTmp, ref int strLen);
            

        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetPeopleBirthday(ref byte strTmp, ref int strLen);
           
        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static  extern int GetPeopleAddress(ref byte strTmp, ref int strLen);
            
        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetPeopleIDCode(ref byte strTmp, ref int strLen);
            

        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetDepartment(ref byte strTmp, ref int strLen);
            

        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetStartDate(ref byte strTmp, ref int strLen);
            
        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetEndDate(ref byte strTmp, ref int strLen);
            
        

        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetPeopleSex(ref byte strTmp, ref int strLen);
            
        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int CVR_GetSAMID(ref byte strTmp);
        #endregion

            
        [DllImport("termb.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int GetManuID(ref byte strTmp);
        

        /// <summary>
        /// Returns 1 when any port opened and 0 otherwise; exceptions such as a missing library
        /// also give 0. Example: all sixteen USB ports fail and COM port 2 returns 1, so the COM
        /// loop stops at 2 and the method returns 1.
        /// </summary>
        public static int InitComm()
        {
            try
            {
                //默认打开USB口
                for (int i = 1001; i <= 1016; i++)
                {
                    iRetUSB = CVR_InitComm(i);
                    if (iRetUSB == 1) break;
                }
                // COM ports are tried only when no USB port answered.
                if (iRetUSB != 1)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        iRetCOM = CVR_InitComm(i);
                        if (iRetCOM == 1) break;
                    }
                }
                if (iRetCOM == 1 || iRetUSB == 1)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(IDCardHuaShi),exp);
                return 0;
            }
        }

        public static string GetName()
        {
            string strTmp = "";
                //==设备外业   身份证信息读取

            byte[] bName = new byte[30];

            // The buffer size and the in/out length are both 30 bytes. The length the library
            // writes back is ignored, and the whole buffer is decoded.
            int lenName = 30;
            // Passing the first element by ref gives the library a pointer to the array's storage.
            GetPeopleName(ref bName[0], ref lenName);
            // Replace drops every NUL character, not only trailing padding. GB2312 is built into
            // .NET Framework; on .NET Core and later it needs CodePagesEncodingProvider
            // registered.
            strTmp = System.Text.Encoding.GetEncoding("GB2312").GetString(bName).Replace("\0", "").Trim();
            return strTmp;
        }

        public static string GetIDNum()
        {
            string strTmp="";
                //==设备外业   身份证信息读取

            byte[] IDCode = new byte[36];

            // The ID code gets a 36-byte buffer and length, decoded the same way as the name.
            int lenSex = 36;
            int retult = GetPeopleIDCode(ref IDCode[0], ref lenSex);
            strTmp = System.Text.Encoding.GetEncoding("GB2312").GetString(IDCode).Replace("\0", "").Trim();
            return strTmp;
        }

        public static string GetAddress()
        {
            string strTmp = "";
            //==设备外业   身份证信息读取
            
            byte[] bAddr = new byte[70];

            // The address gets a 70-byte buffer and length, decoded the same way as the name.
            int lenAddr = 70;

            GetPeopleAddress(ref bAddr[0], ref lenAddr);
            strTmp = System.Text.Encoding.GetEncoding("GB2312").GetString(bAddr).Replace("\0", "").Trim();

            return strTmp;         
        }
    }
}
