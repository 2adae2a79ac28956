/*
 * Drives a reader through SynIDCardAPI.dll. InitComm asks the library to locate a reader and
 * stores the returned port number in the static iport, which Read_Content and ClosePort then
 * reuse, so the reader found by InitComm is the one later opened. Read_Content opens that port,
 * sets the RF transfer size, finds and selects a card, and reads it into the packed IDCardData
 * struct. It then copies the text fields into an ICardMsg wrapped in a BizResultPlus. A failure at
 * any stage leaves bResult false, and Read_Content never closes the port itself; that is left to
 * ClosePort.
 */
using System;
using System.Runtime.InteropServices;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 星中星身份证读取
    /// </summary>
    public class IDCardXingZhongXing
    {
        /// <summary>
        /// 端口
        /// </summary>
        static int iport;

        /// <summary>
        /// All imports use ANSI strings. Parameters declared as ref byte receive element 0 of a
        /// caller array, so the library writes straight into that array.
        /// </summary>
        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetMaxRFByte(int iPort, Byte ucByte, int iIfOpen);//for Tyep-B，设置射频通讯最大速率

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_GetCOMBaud(int iPort, ref uint puiBaudRate);//for Type-B，获取串口波特率

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetCOMBaud(int iPort, UInt32 uiCurrBaud, UInt32 uiSetBaud);//for Type-B，设置串口波特率

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_OpenPort(int iPort);//打开端口

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ClosePort(int iPort);//关闭端口

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ResetSAM(int iPort, int iIfOpen);	//for Type-B，SAM模块复位

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_GetSAMStatus(int iPort, int iIfOpen);		//for Type-B，查询SAM模块状态

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_GetSAMID(int iPort, ref byte pucSAMID, int iIfOpen);	//for Type-B，获取SAM模块ID

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_GetSAMIDToStr(int iPort, ref byte pcSAMID, int iIfOpen); //for Type-B，获取SAM模块ID字符串

        /// <summary>
        /// Read_Content passes a 4-byte buffer here and an 8-byte buffer to Syn_SelectIDCard.
        /// </summary>
        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_StartFindIDCard(int iPort, ref byte pucIIN, int iIfOpen);//寻卡

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SelectIDCard(int iPort, ref byte pucSN, int iIfOpen);//选卡

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadBaseMsg(int iPort, ref byte pucCHMsg, ref uint puiCHMsgLen, ref byte pucPHMsg, ref uint puiPHMsgLen, int iIfOpen);//读卡文本和图像信息

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadIINSNDN(int iPort, ref byte pucIINSNDN, int iIfOpen);//读取卡IIN号（4字节）和设备编号（8字节）

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadBaseMsgToFile(int iPort, ref byte pcCHMsgFileName, ref uint puiCHMsgFileLen, ref byte pcPHMsgFileName, ref uint puiPHMsgFileLen, int iIfOpen);  //	一枝笔版本

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadIINSNDNToASCII(int iPort, ref byte pucIINSNDN, int iIfOpen);  //	一枝笔版本

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadNewAppMsg(int iPort, ref byte pucAppMsg, ref uint puiAppMsgLen, int iIfOpen);//读取证卡新照信息扩展

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_GetBmp(int iPort, ref byte Wlt_File);  //	一枝笔版本

        /*----------------------读卡器标准设备口函数声明--------------------------*/
        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_ReadMsg(int iPortID, int iIfOpen, ref IDCardData pIDCardData);//读卡器标准设备口函数声明-*/

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_FindReader();		//查找并打开读卡器

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetPhotoPath(int iOption, ref byte cPhotoPath);		//设置照片文件的存储路径

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetPhotoType(int iType);		//设置照片文件类型

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetPhotoName(int iType);		//设置照片文件名是证件号还是姓名

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetSexType(int iType);		//设置性别文字的格式

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetNationType(int iType);		//设置民族文字的格式

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetBornType(int iType);		//设置出生日期文字的格式

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetUserLifeBType(int iType);	//设置证件起始日期文字的格式

        [DllImport("SynIDCardAPI.dll", CharSet = CharSet.Ansi)]
        public static extern int Syn_SetUserLifeEType(int iType, int iOption);	//设置证件结束日期文字的格式
        /*---------------------读卡器标准设备口结构体------------------------*/
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IDCardData
        {
            /// <summary>
            /// Pack = 1 and the fixed ByValTStr sizes give an exact byte layout in field order:
            /// 32+6+20+18+72+38+32+18+18+38+255 = 547 bytes. Changing any size or the order shifts
            /// every later field that Syn_ReadMsg writes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Name;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string Sex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string Nation;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string Born;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 72)]
            public string Address;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string IDCardNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string GrantDept;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string UserLifeBegin;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string UserLifeEnd;
            /// <summary>
            /// reserved is marshaled to keep the layout in step but is not copied into ICardMsg.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 38)]
            public string reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string PhotoFileName;
        }

        /// <summary>
        /// 打开端口
        /// </summary>
        /// <returns></returns>
        public static int InitComm()
        {
            try
            {
                string sRead;
                int iret, iBaudRet;
                // A one-element array provides the ref uint target that Syn_GetCOMBaud writes the
                // baud rate into.
                UInt32[] uiBaudRate = new uint[1];

                /*声明设备Usb口*/
                iret = Syn_FindReader();
                // Any positive return is a port number; 0 or below is treated as no reader found.
                if (iret > 0)  //	Usb口或者COM1~COM16
                {
                    /*设置成功后，确认设备端口号*/
                    iport = iret;
                    // Values over 1000, such as 1001, are taken as USB. Values from 1 to 1000 go
                    // to the COM branch, which reads the baud rate only for the log; its status in
                    // iBaudRet is not checked.
                    if (iret > 1000)//如果端口大于1000则为USB
                    {
                        sRead = Convert.ToString(iret);
                        iport = iret;
                        Log.WriteDebug("读卡器连接在USB " + sRead);
                    }
                    else
                    {
                        iBaudRet = Syn_GetCOMBaud(iret, ref uiBaudRate[0]);
                        sRead = Convert.ToString(iret);
                        Log.WriteDebug("  读卡器连接在COM " + sRead + ";当前波特率为 " + Convert.ToString(uiBaudRate[0]));
                    }
                    // Returns 1 for either kind of port; the port number itself is only available
                    // through iport.
                    return 1;
                }
                else//没有找到读卡器
                {
                    Log.WriteDebug("没有找到读卡器");
                    return 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardXingZhongXing), ex);
                return 0;
            }
        }

        /// <summary>
        /// 读取身份证信息（姓名，年龄等）存在返回的ICardMsg里
        /// </summary>
        /// <returns></returns>
        public static BizResultPlus<ICardMsg> Read_Content()
        {
            // The result starts as a failure with a generic message. Each failed stage below
            // replaces errMsg, and only the full success path sets Single and bResult true.
            var res = new BizResultPlus<ICardMsg>()
            {
                bResult = false,
                errMsg = "读取身份证失败"
            };
            try
            {
                int iret;
                IDCardData pIDCardData = new IDCardData();
                var msg = new ICardMsg();
                Byte[] pucIIN = new Byte[4];
                Byte[] pucSN = new Byte[8];

                //打开读卡器串口
                iret = Syn_OpenPort(iport);
                // Each native step here counts 0 as success, and the nesting stops at the first
                // non-zero result.
                if (iret == 0)
                {
                    // If this step fails there is no else branch, so errMsg keeps the generic
                    // initial text.
                    iret = Syn_SetMaxRFByte(iport, 0x50, 0);
                    if (iret == 0)
                    {
                        /*找卡*/
                        iret = Syn_StartFindIDCard(iport, ref pucIIN[0], 0);
                        if (iret == 0)
                        {
                            /*再次选卡，以便后续读卡操作*/
                            iret = Syn_SelectIDCard(iport, ref pucSN[0], 0);
                            if (iret == 0)
                            {
                                /*调用读卡器（USB,或者 COM口）设备口读取证件信息和照片信息接口*/
                                iret = Syn_ReadMsg(iport, 0, ref pIDCardData);
                                if (iret == 0)
                                {
                                    // Ten fields are copied one by one; reserved is left out.
                                    msg.Name = pIDCardData.Name;
                                    msg.Sex = pIDCardData.Sex;
                                    msg.Nation = pIDCardData.Nation;
                                    msg.Born = pIDCardData.Born;
                                    msg.Address = pIDCardData.Address;
                                    msg.IDCardNo = pIDCardData.IDCardNo;
                                    msg.GrantDept = pIDCardData.GrantDept;
                                    msg.UserLifeBegin = pIDCardData.UserLifeBegin;
                                    msg.UserLifeEnd = pIDCardData.UserLifeEnd;
                                    msg.PhotoFileName = pIDCardData.PhotoFileName;
                                    res.Single = msg;
                                    res.bResult = true;

                                }
                                else
                                {
                                    res.errMsg = "读取身份证信息错误";
                                }
                            }
                            else
                            {
                                res.errMsg = "选卡失败";
                            }
                        }
                        else
                        {
                            res.errMsg = "找卡失败";
                        }
                    }
                }
                else
                {
                    res.errMsg = "打开端口失败";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IDCardXingZhongXing), ex);
                // A managed exception, such as a failed DLL load, puts the exception's message in
                // errMsg while bResult stays false.
                res.errMsg = ex.Message;
            }
            // The result object is returned on every path and is never null.
            return res;
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public static void ClosePort()
        {
            try
            {
                // The close status is discarded and any exception is swallowed, so ClosePort never
                // reports failure.
                Syn_ClosePort(iport);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// 身份证详情信息
    /// </summary>
    public class ICardMsg
    {
        /// <summary>
        /// Holds the text copied from IDCardData; each value keeps whatever format the library
        /// produced.
        /// </summary>
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Nation { get; set; }
        public string Born { get; set; }
        public string Address { get; set; }
        public string IDCardNo { get; set; }
        public string GrantDept { get; set; }
        public string UserLifeBegin { get; set; }
        public string UserLifeEnd { get; set; }
        public string PhotoFileName { get; set; }
    }
}
