/*
 * Prints a list of labels on a USB label printer by calling a native DLL through P/Invoke. The
 * constants and structs mirror that DLL's interface: integer codes pick a port kind or a print
 * item, and each item struct is marshaled into unmanaged memory before it is passed by pointer.
 * Print opens the port once and keeps its handle in the static m_hClassUSB, which every later DLL
 * call reads. For each label it runs setup, which sets base parameters, paper length and output
 * position and then enters label mode. It then adds one TrueType text or barcode item per label
 * object and ends with Prt_EndLabelAndPrint. Results travel back as a Result whose bResult turns
 * false on the first failure and whose errMsg holds the latest message.
 */
using System;
using System.Text;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System.Runtime.InteropServices;

namespace MILELOR.Tools.Device
{
    /// <summary>
    /// All members are static, so the whole process shares one port handle, m_hClassUSB, which
    /// starts at -1 for "not open". Open, Close, OpenClassUSBPort and every print call read or
    /// write it, so calls from several threads would act on the same device handle.
    /// </summary>
    public class PrintBeiYang_L520
    {
        //***************************************************************/
        //***（1）常数定义
        //**************************************************************/

        //端口类型宏
        public const int PORT_SERIAL = 1;
        public const int PORT_PARALLEL = 2;
        /// <summary>
        /// OpenClassUSBPort passes this value to Comm_OpenPort together with a USBPara block; it is
        /// the only port kind the methods here open.
        /// </summary>
        public const int PORT_USBDEVICE = 3;
        public const int PORT_ETHERNET = 4;
        public const int PORT_DRIVER = 5;

        //DLL函数返回
        public const int SDK_SUCCESS = 0;
        /// <summary>
        /// Every failure code is negative and SDK_SUCCESS is 0. The callers compare other DLL
        /// results against SDK_SUCCESS, so any nonzero value counts as failure. Comm_OpenPort is
        /// the exception: its result is kept as a handle when it is not negative.
        /// </summary>
        public const int ERR_HANDLE = -1;
        public const int ERR_PARAMETER = -2;
        public const int ERR_APIFUNCTION = -3;
        public const int ERR_TIMEOUT = -4;
        public const int ERR_OPENFILE = -5;
        public const int ERR_READFILE = -6;
        public const int ERR_WRITEFILE = -7;
        public const int ERR_OUTBOUND = -8;
        public const int ERR_LOADDLLFILE = -9;
        public const int ERR_LOADDLLFUNCTION = -10;
        public const int ERR_DOWNLOADFILECLASH = -11;
        public const int ERR_DOWNLOADFILE = -12;
        public const int ERR_NOFLASH = -13;
        public const int ERR_NORAM = -14;
        public const int ERR_IMAGETYPE = -15;
        public const int ERR_BARCODE_PERCENTAGE = -16;
        public const int ERR_BARCODE_CHARACTEROUT = -17;
        public const int ERR_NOTSUPPORT = -18;
        public const int ERR_NOFILENAME = -19;
        public const int ERR_BUFFERERROR = -20;

        //打印项目常量
        public const int PRINT_LINE = 1;
        /// <summary>
        /// These values are the iSettingCommand argument of Prt_LabelPrintSetting and choose which
        /// struct layout the DLL reads from vParaSetting. Print uses PRINT_TREUTYPE with
        /// TruetypePrintPara, and PRINT_CODE_39, PRINT_CODE_128, PRINT_CODE_ENA13 and
        /// PRINT_CODE_ENA8 with their matching structs.
        /// </summary>
        public const int PRINT_BOX = 2;
        public const int PRINT_CIRCLE = 3;
        public const int PRINT_INNERFONT = 4;
        public const int PRINT_DOWNLOADINGFONT = 5;
        public const int PRINT_MIXFONT = 6;
        public const int PRINT_CODE_39 = 7;
        public const int PRINT_CODE_UPCA = 8;
        public const int PRINT_CODE_UPCE = 9;
        public const int PRINT_CODE_NOVERIFY25 = 10;
        public const int PRINT_CODE_128 = 11;
        public const int PRINT_CODE_ENA13 = 12;
        public const int PRINT_CODE_ENA8 = 13;
        public const int PRINT_CODE_HBIC = 14;
        public const int PRINT_CODE_CODABAR = 15;
        public const int PRINT_CODE_VERIFY25 = 16;
        public const int PRINT_CODE_INDUSTRY25 = 17;
        public const int PRINT_CODE_TRANSPORT = 18;
        public const int PRINT_CODE_UPC2 = 19;
        public const int PRINT_CODE_UPC5 = 20;
        public const int PRINT_CODE_93 = 21;
        public const int PRINT_CODE_POSTNET = 22;
        public const int PRINT_CODE_UCCENA = 23;
        public const int PRINT_CODE_EUROPE25 = 24;
        public const int PRINT_CODE_JAPAN25 = 25;
        public const int PRINT_CODE_CHINA25 = 26;
        public const int PRINT_PDF = 27;
        public const int PRINT_QR = 28;
        public const int PRINT_MAXI = 29;
        public const int PRINT_IMAGE = 30;
        public const int PRINT_DOWNLOADINGIMAGE = 31;
        public const int PRINT_GRAYIMAGE = 32;
        public const int PRINT_TREUTYPE = 33;
        public const int PRINT_GM = 34;

        //***************************************************************/
        //***（2）数据结构体定义
        //**************************************************************/

        //基本参数
        public struct BasePara
        {
            /// <summary>
            /// C# structs default to sequential layout, so these fields reach the DLL in
            /// declaration order and must not be reordered or resized. setup fills only iDPI,
            /// iOutMode, iPaperType and iPrintMode; the other fields stay 0 from the struct
            /// initializer.
            /// </summary>
            public Int32 iDPI;
            public Int32 iUnit;
            public Int32 iOutMode;
            public Int32 iPaperType;
            public Int32 iPrintMode;
            public Int32 iAllRotateMode;
            public Int32 iAllMirror;
        };

        //USB参数
        public struct USBPara
        {
            /// <summary>
            /// OpenClassUSBPort sets this to 1 and does not set iDevID, so iDevID stays 0.
            /// </summary>
            public Int32 iUSBMode;
            public Int32 iDevID;					//设备ID号

            /// <summary>
            /// ByValTStr stores the name inline as a fixed array of 64 ANSI characters, the
            /// struct's default CharSet. A longer device name is cut to 63 characters plus a
            /// terminator, and the struct's size does not depend on the string.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string cDevName;					//设备名称
        };

        //LPT参数
        public struct LPTPara
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string cPortName;				//端口名称
        };

        //COM参数
        public struct COMPara
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string cPortName;				//端口名称
            /// <summary>
            /// Like the other port structs, this block is sized with Marshal.SizeOf and passed to
            /// Comm_OpenPort by pointer, together with a port type.
            /// </summary>
            public Int32 iBaudrate;					//波特率
            public Int32 iDataBits;					//数据位
            public Int32 iStopBits;					//停止位
            public Int32 iParity;					//校验位
            public Int32 iFlowControl;				//流控制
            public Int32 iCheckEnable;				//状态查询开关：0禁用；1允许
            public Int32 iCheckTimeout;				//状态查询超时：0~65535，以10ms为单位
        };

        //NET参数
        public struct NetPara
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string cIPAddr;					//端口IP地址
            public Int32 iNetPort;					//端口号
        };

        //模块安装路径参数
        public struct DrvPara
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string cDrvName;					//目录名称
        };

        //直线打印项目参数
        public struct LinePrintPara
        {
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iEndX;
            public Int32 iEndY;
            public Int32 iLineWidth;
        };

        //方框打印项目参数
        public struct BoxPrintPara
        {
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iWidth;
            public Int32 iHeight;
            public Int32 iHorizontal;
            public Int32 iVertical;
        };

        //圆形打印项目参数
        public struct CirclePrintPara
        {
            public Int32 iCenterX;
            public Int32 iCenterY;
            public Int32 iRadius;
            public Int32 iLineWidth;
        };

        //内置字体打印项目参数
        public struct InnerFontPrintPara
        {
            /// <summary>
            /// The struct carries only the address of an unmanaged, NUL-terminated text buffer that
            /// the caller allocates. That buffer must stay alive until the DLL call returns, which
            /// is why the callers free it only after Prt_LabelPrintSetting.
            /// </summary>
            public IntPtr cTextData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iFontType;
            public Int32 iWidthMultiple;
            public Int32 iHeightMultiple;
            public Int32 iSpace;
            public Int32 iMirrorEnable;
        };

        //中英混合字体打印项目参数
        public struct MixFontPrintPara
        {
            /// <summary>
            /// Two of the fields here are pointers and the font names are inline fixed arrays, so
            /// the size from Marshal.SizeOf includes 20 characters for each name but not the text
            /// itself.
            /// </summary>
            public IntPtr cText;
            public Int32 iStartX;
            public Int32 iCN_StartY;
            public Int32 iXY_Adjust;
            public Int32 iRotate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cEN_FontType;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cCN_FontName;
            public Int32 iWidthMultiple;
            public Int32 iHeightMultiple;
            public Int32 iSpace;
            public Int32 iMirrorEnable;
        };

        //下载字库字体打印项目参数
        public struct DownloadingFontPrintPara
        {
            public IntPtr cText;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string cFontName;
            public Int32 iWidthMultiple;
            public Int32 iHeightMultiple;
            public Int32 iSpace;
            public Int32 iMirrorEnable;
        };

        //TRUETYPE打印项目参数
        public struct TruetypePrintPara
        {
            /// <summary>
            /// Print and PrintTrueType fill this struct. cText points to UTF-8 bytes ending in a
            /// NUL, allocated with AllocHGlobal and freed right after Prt_LabelPrintSetting
            /// returns.
            /// </summary>
            public IntPtr cText;
            public Int32 iStartX;
            public Int32 iStartY;

            /// <summary>
            /// Names up to 99 characters fit with their terminator. Print passes "Arial" and
            /// PrintTrueType passes "B10".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string cFontName;
            public Int32 iFontHeight;
            public Int32 iFontWidth;
            public Int32 iRotate;
            public Int32 iBold;
            public Int32 iItalic;
            public Int32 iUnderline;
            public Int32 iCharSet;
        };

        //代码39打印项目参数
        public struct Code39PrintPara
        {
            /// <summary>
            /// Print's Code 39 branch sets iNumber to 2 and iNumberBase to 1, fixes iHeight at 50
            /// and iRotate at 1, and points cCodeData at Encoding.Default bytes followed by a NUL.
            /// </summary>
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //UPC-A打印项目参数
        public struct CodeUPCAPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //UPC-E打印项目参数
        public struct CodeUPCEPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //非校验交插25打印项目参数
        public struct NoVerify25CodePrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //Code128打印项目参数
        public struct Code128PrintPara
        {
            /// <summary>
            /// Print's Code 128 branch uses iNumberBase 1, and PrintBarcode uses 2 with the same
            /// layout. Both set height 50 and rotation 1.
            /// </summary>
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //ENA13打印项目参数
        public struct CodeEna13PrintPara
        {
            /// <summary>
            /// Used for PRINT_CODE_ENA13. Print sets iNumberBase to 2 for it, and GetStrCodeType
            /// routes UPC-A codes and unrecognized codes here too.
            /// </summary>
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //ENA8打印项目参数
        public struct CodeEna8PrintPara
        {
            /// <summary>
            /// Used for PRINT_CODE_ENA8. Print sets iNumberBase to 3 for it.
            /// </summary>
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //HBIC打印项目参数
        public struct CodeHBICPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //CodaBar打印项目参数
        public struct CodaBarPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //校验交插25打印项目参数
        public struct CodeVerify25PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //Ind25打印项目参数
        public struct CodeIndustry25PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //Transport25打印项目参数
        public struct CodeTransportPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //UPC2打印项目参数
        public struct CodeUPC2PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //UPC5打印项目参数
        public struct CodeUPC5PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //Code93打印项目参数
        public struct Code93PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //POSTNET打印项目参数
        public struct CodePOSTNETPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //UCC/EAN打印项目参数
        public struct CodeUCCENAPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumberBase;
        };

        //Europe25打印项目参数
        public struct CodeEurope25PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //Japan25打印项目参数
        public struct CodeJapan25PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //China25打印项目参数
        public struct CodeChina25PrintPara
        {
            public IntPtr cCodeData;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iType;
            public Int32 iHeight;
            public Int32 iNumber;
            public Int32 iNumberBase;
        };

        //PDF打印项目参数
        public struct PDFPrintPara
        {
            /// <summary>
            /// Unlike the linear barcode structs, the two-dimensional ones (PDF, QR, MAXI, GM)
            /// carry an explicit iDataLen next to the data pointer.
            /// </summary>
            public IntPtr cCodeData;
            public Int32 iDataLen;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iBaseWidth;
            public Int32 iBaseHeight;
            public Int32 iScaleWidth;
            public Int32 iScaleHeight;
            public Int32 iRow;
            public Int32 iColumn;
            public Int32 iCutMode;
            public Int32 iLeve;
            public Int32 iDataMode;
        };

        //QR打印项目参数
        public struct QRPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iDataLen;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iWeigth;
            public Int32 iSymbolType;
            public Int32 iLanguageMode;
        };

        //MAXI打印项目参数
        public struct MAXIPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iDataLen;
            public Int32 iStartX;
            public Int32 iStartY;
        };

        //GM打印项目参数
        public struct GMPrintPara
        {
            public IntPtr cCodeData;
            public Int32 iDataLen;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iRotate;
            public Int32 iLevel;
            public Int32 iWeigth;
            public Int32 iHeight;
        };

        //图片打印项目参数
        public struct ImagePrintPara
        {
            /// <summary>
            /// The image path is stored inline, so a path longer than 255 characters is cut to fit
            /// with its terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string cImageName;
            public Int32 iStartX;
            public Int32 iStartY;
        };

        //下载图片打印项目参数
        public struct DownLoadingImagePrintPara
        {
            /// <summary>
            /// Only 8 characters are reserved inline, so a name can hold at most 7 characters plus
            /// the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string cImageName;
            public Int32 iStartX;
            public Int32 iStartY;
            public Int32 iPointWidth;
            public Int32 iPointHeight;
        };

        //灰度图打印项目参数
        public struct GrayImagePrintPara
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string cImageFileName;
            public Int32 iGrayMode;
        };


        //***************************************************************/
        //***（3）函数声明
        //**************************************************************/

        //1.函数
        [DllImport("BPLADLLL520.dll")]
        public static extern int Enum_DeviceNameList(Int32 iOperationType, String cDevNameBuf,
            Int32 iBufLen, ref Int32 iNumber, String cFilterInfor);

        /// <summary>
        /// Returns the handle that the hDev parameters below take, or a negative ERR_ code.
        /// vPortPara must point to an unmanaged port struct of iPortParaStructLen bytes that
        /// matches iPortType, and String arguments are marshaled as ANSI by the default CharSet.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_OpenPort(Int32 iPortType, IntPtr vPortPara, Int32 iPortParaStructLen,
            Int32 iSaveFileEnable, String cFileName);
        /// <summary>
        /// Close calls this and resets m_hClassUSB to -1 only when it returns SDK_SUCCESS.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_ClosePort(Int32 hDev);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_WritePort(Int32 hDev, Byte[] cBuf,
            Int32 iBufLen, ref Int32 iReturnLen);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_ReadPort(Int32 hDev, Byte[] cBuf,
            Int32 iBufLen, ref Int32 iReturnLen);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_SetPortTimeout(Int32 hDev, Int32 iWriteTimeout, Int32 iReadTimeout);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_SendFile(Int32 hDev, String cFileName);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Comm_DrvDocOperation(Int32 hDev, Int32 iOperation);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Ctrl_DevControl(Int32 hDev, Int32 iOperationID);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Ctrl_DownLoadImage(Int32 hDev, String cImageName,
            Int32 iImageType, Int32 iModuleType, String cFileName, Int32 iCheckTimeout);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Ctrl_EraseModuleAndFile(Int32 hDev, Int32 iEraseMode,
            Int32 iModuleType, Int32 iFileType, String cFileName, Int32 iWaitTimeout);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Ctrl_FeedAndBack(Int32 hDev, Int32 iDistance, Int32 iDelayTime);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Get_VersionInfo(Int32 hDev, String cVersionInfo, Int32 iInfoLength,
            ref Int32 iInfoTrueLen, Int32 iCheckTimeout);
        [DllImport("BPLADLLL520.dll")]
        public static extern int Get_StatusData(Int32 hDev, Byte[] cStatusBuf,
            Int32 iStatusBufLen, ref Int32 iStatusDataLen, Int32 iTimeout);

        /// <summary>
        /// ref passes the address of the caller's struct directly. setup passes Marshal.SizeOf of
        /// it as iStructLen.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Set_BasePara(Int32 hDev, ref BasePara sBasePara, Int32 iStructLen);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Set_OutPosition(Int32 hDev, Int32 iPosition);
        /// <summary>
        /// setup passes (LableHeight + LableUpMargin) * 10 here.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Set_PaperLength(Int32 hDev, Int32 iContinueLength);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Set_WaterMarkMode(Int32 hDev, Int32 iLayoutMode, String cFileName,
            Int32 iCheckTimeout);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Set_HorizontalCopy(Int32 hDev, Int32 iPieces, Int32 iGap);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_LabelToMemory(Int32 hDev);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_MemoryLabel(Int32 hDev, Int32 iPieces);

        /// <summary>
        /// Starts a label. Items sent with Prt_LabelPrintSetting after this call belong to it until
        /// Prt_EndLabelAndPrint, and setup enters this mode once for each label.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_EnterLabelMode(Int32 hDev, Int32 iGrayModeEnable,
            Int32 iWidth, Int32 iColumn, Int32 iRow, Int32 iSpeed, Int32 iDarkness);

        /// <summary>
        /// Print passes 1 for iTotalNum, iSameNum and iOutUnit after every label, so each pass
        /// through its loop prints one label.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_EndLabelAndPrint(Int32 hDev, Int32 iTotalNum, Int32 iSameNum, Int32 iOutUnit);

        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_LastFieldSetting(Int32 hDev, IntPtr cDataBuf, Int32 iDataLength,
            String cFileEnter, Int32 iFieldStartPoint, Int32 iFieldLength);

        /// <summary>
        /// vParaSetting points to the item struct chosen by iSettingCommand, and iStructLen is its
        /// Marshal.SizeOf. Every call here passes 0 for iBitMode.
        /// </summary>
        [DllImport("BPLADLLL520.dll")]
        public static extern int Prt_LabelPrintSetting(Int32 hDev, Int32 iSettingCommand,
            IntPtr vParaSetting, Int32 iStructLen, Int32 iBitMode);


        //USB类
        public static int m_hClassUSB = -1;


        /// <summary>
        /// Opens the port if it is not already open, then runs one full cycle for each label:
        /// setup, one Prt_LabelPrintSetting per item, then Prt_EndLabelAndPrint. A failure in Open,
        /// setup or a TrueType item returns at once. Barcode and end-of-label failures only mark
        /// the result false and let the loop go on, so a false result can still follow labels that
        /// printed. Any exception is logged and yields bResult false with a generic message.
        /// </summary>
        public static Result Print(PrintObj pobj)
        {

            Result re = new Result();
            re.bResult = false;
            re.errMsg = "打印标签失败";
            int index = 0;

            string bootCodeType = string.Empty;
            try
            {
                // re is replaced by Open's result, whose bResult is true on success. Open skips
                // reopening while m_hClassUSB is above 0, so the port stays open across calls to
                // Print.
                re = Open(pobj.PrintName);

                if (!re.bResult)
                {
                    return re;
                }
                // With a null or empty label list, the successful Open result is returned and
                // nothing is sent to the printer.
                if (pobj.ListPlabel != null && pobj.ListPlabel.Count > 0)
                {
                    int upMargin = pobj.LableUpMargin;
                    int height = pobj.LableHeight;
                    foreach (PLabel label in pobj.ListPlabel)
                    {

                        //Setup
                        Result run = new Result();
                        // setup runs again for each label because it ends by entering label mode.
                        // If it fails partway, labels already printed stay printed and the rest
                        // are skipped.
                        run = setup(pobj);
                        if (!run.bResult)
                        {
                            return run;
                        }

                        //Print
                        int Y = 0;
                        // Y keeps its starting value of 0 here, so each item is placed at exactly
                        // its own X and Y. Items are sent in list order, and only PWinfont and
                        // PBarCode objects produce output; any other type is passed over.
                        foreach (var s in label.ListPobj)
                        {
                            // These locals are reset for each item. Each branch allocates cData
                            // for the text and tCinfo for the struct, and frees both right after
                            // its DLL call.
                            Byte[] bufferTem = null;
                            int iBufferTemLen = 0;
                            IntPtr cData = IntPtr.Zero;
                            int datalen = 0;

                            IntPtr tCinfo = IntPtr.Zero;

                            if (s is PWinfont)
                            {
                                PWinfont pwinfront = (PWinfont)s;
                                Log.WriteDebug(typeof(PrintBeiYang_L520), pwinfront.content);
                                // The NUL is part of the encoded string, so the byte count
                                // includes it. For "AB" that gives 3 bytes, 4 allocated and 3
                                // copied, and the terminator is the third byte.
                                bufferTem = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(pwinfront.content + "\0");
                                iBufferTemLen = System.Text.Encoding.GetEncoding("UTF-8").GetByteCount(pwinfront.content + "\0");
                                cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
                                Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);

                                TruetypePrintPara tObject;
                                tObject.cText = cData;
                                tObject.iStartX = pwinfront.X;
                                tObject.iStartY = Y + pwinfront.Y;



                                // iFontWidth is 0 and only the height comes from the label object.
                                // iRotate 1 means 90 degrees by the rotation table written in the
                                // Code 39 branch.
                                tObject.cFontName = "Arial";
                                tObject.iFontHeight = pwinfront.fontheight;
                                tObject.iFontWidth = 0;
                                tObject.iBold = 1;

                                tObject.iItalic = 0;
                                tObject.iUnderline = 0;
                                tObject.iRotate = 1;
                                tObject.iCharSet = 1;

                                // SizeOf covers the pointer, the integers and the 100-character
                                // inline font name, not the text bytes that cText points to.
                                datalen = Marshal.SizeOf(tObject);
                                tCinfo = Marshal.AllocHGlobal(datalen);
                                Marshal.StructureToPtr(tObject, tCinfo, true);
                                // The DLL reads both unmanaged blocks during this call, and they
                                // are freed right after it returns whatever the result.
                                int iret2 = Prt_LabelPrintSetting(m_hClassUSB, PRINT_TREUTYPE, tCinfo, datalen, 0);
                                Marshal.FreeHGlobal(cData);

                                Marshal.FreeHGlobal(tCinfo);
                                // Unlike a barcode failure, a TrueType failure returns at once.
                                // The current label never reaches Prt_EndLabelAndPrint and later
                                // labels are not started.
                                if (iret2 != SDK_SUCCESS)
                                {
                                    re.errMsg = "Info: Set TRUETYPE error";
                                    re.bResult = false;
                                    return re;
                                }

                            }
                            else if (s is PBarCode)
                            {
                                // tempType and eBit begin as Code 128 with base 1. The EAN
                                // branches overwrite both, and the Code 39 and Code 128 branches
                                // keep eBit at 1.
                                PBarCode pBarCode = (PBarCode)s;
                                bootCodeType = GetStrCodeType(pBarCode.code);
                                int tempType = PRINT_CODE_128;
                                int eBit = 1;
                                // GetStrCodeType returns only "0", "4", "5" or "6". "5" covers
                                // EAN-13, UPC-A and any unrecognized code, so UPC-A data is
                                // printed with the EAN-13 command.
                                if (Utils.ToIntEx(bootCodeType) == 5)
                                {
                                    eBit = 2;
                                    tempType = PRINT_CODE_ENA13;
                                    // Only the EAN-13 branch adds a NUL to the data before
                                    // encoding. The other barcode branches copy the code's bytes
                                    // into a buffer one byte longer and write the NUL there.
                                    bufferTem = System.Text.Encoding.Default.GetBytes(pBarCode.code + "\0");
                                    iBufferTemLen = System.Text.Encoding.Default.GetByteCount(pBarCode.code + "\0");
                                    cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
                                    Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
                                    CodeEna13PrintPara tObjectEna13;
                                    tObjectEna13.cCodeData = cData;
                                    tObjectEna13.iStartX = pBarCode.X;
                                    tObjectEna13.iStartY = Y + pBarCode.Y;
                                    tObjectEna13.iType = 1;
                                    tObjectEna13.iHeight = 50;
                                    tObjectEna13.iNumberBase = eBit;
                                    tObjectEna13.iRotate = 1;
                                    datalen = Marshal.SizeOf(tObjectEna13);
                                    tCinfo = Marshal.AllocHGlobal(datalen);
                                    Marshal.StructureToPtr(tObjectEna13, tCinfo, true);
                                    int iret12_5 = Prt_LabelPrintSetting(m_hClassUSB, tempType, tCinfo, datalen, 0);
                                    Marshal.FreeHGlobal(cData);
                                    Marshal.FreeHGlobal(tCinfo);
                                    // A barcode failure only flags the result. The remaining items
                                    // are still added, the label is still printed, and errMsg
                                    // keeps the message of the latest failure.
                                    if (iret12_5 != SDK_SUCCESS)
                                    {
                                        re.errMsg = "Info: Set code ENA13 error";
                                        re.bResult = false;
                                    }
                                }
                                else if (Utils.ToIntEx(bootCodeType) == 6)
                                {
                                    eBit = 3;
                                    tempType = PRINT_CODE_ENA8;
                                    // Encoding.Default gives the system's default encoding. For
                                    // "1234567" that is 7 bytes, so 8 are allocated and the NUL is
                                    // written at offset 7 by WriteByte.
                                    bufferTem = System.Text.Encoding.Default.GetBytes(pBarCode.code);
                                    iBufferTemLen = System.Text.Encoding.Default.GetByteCount(pBarCode.code);
                                    cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
                                    Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
                                    Marshal.WriteByte(cData, iBufferTemLen, 0);
                                    CodeEna8PrintPara tObjectEna8;
                                    tObjectEna8.cCodeData = cData;
                                    tObjectEna8.iStartX = pBarCode.X;
                                    tObjectEna8.iStartY = Y + pBarCode.Y;
                                    tObjectEna8.iType = 1;
                                    tObjectEna8.iHeight = 50;
                                    tObjectEna8.iNumberBase = eBit;
                                    tObjectEna8.iRotate = 1;
                                    datalen = Marshal.SizeOf(tObjectEna8);
                                    tCinfo = Marshal.AllocHGlobal(datalen);
                                    Marshal.StructureToPtr(tObjectEna8, tCinfo, true);
                                    int iret13 = Prt_LabelPrintSetting(m_hClassUSB, tempType, tCinfo, datalen, 0);
                                    Marshal.FreeHGlobal(cData);
                                    Marshal.FreeHGlobal(tCinfo);
                                    if (iret13 != SDK_SUCCESS)
                                    {
                                        re.errMsg = "Info: Set code ENA8 error";
                                        re.bResult = false;
                                    }
                                }
                                else if (Utils.ToIntEx(bootCodeType) == 0)
                                {
                                    tempType = PRINT_CODE_39;
                                    bufferTem = System.Text.Encoding.Default.GetBytes(pBarCode.code);
                                    iBufferTemLen = System.Text.Encoding.Default.GetByteCount(pBarCode.code);
                                    cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
                                    Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
                                    Marshal.WriteByte(cData, iBufferTemLen, 0);
                                    Code39PrintPara tObject;
                                    tObject.cCodeData = cData;
                                    tObject.iStartX = pBarCode.X;
                                    tObject.iStartY = Y + pBarCode.Y;
                                    tObject.iType = 1;
                                    // The same per-call pattern as the other branches: allocate,
                                    // copy the code bytes, write a trailing NUL, fill the struct,
                                    // call, then free both blocks.
                                    tObject.iHeight = 50;//设置条码高度，单位：点;
                                    tObject.iNumberBase = eBit;
                                    tObject.iRotate = 1;//设置条码旋转方向：0：表示初始方向旋转0度1：表示初始方向表示旋转90度2：表示初始方向旋转180度3： 表示初始方向旋转270度
                                    tObject.iNumber = 2;
                                    datalen = Marshal.SizeOf(tObject);
                                    tCinfo = Marshal.AllocHGlobal(datalen);
                                    Marshal.StructureToPtr(tObject, tCinfo, true);
                                    int iret12 = Prt_LabelPrintSetting(m_hClassUSB, tempType, tCinfo, datalen, 0);
                                    Marshal.FreeHGlobal(cData);
                                    Marshal.FreeHGlobal(tCinfo);
                                    if (iret12 != SDK_SUCCESS)
                                    {
                                        re.errMsg = "Info: Set code 39 error";
                                        re.bResult = false;
                                    }
                                }
                                else if (Utils.ToIntEx(bootCodeType) == 4)
                                {
                                    tempType = PRINT_CODE_128;
                                    bufferTem = System.Text.Encoding.Default.GetBytes(pBarCode.code);
                                    iBufferTemLen = System.Text.Encoding.Default.GetByteCount(pBarCode.code);
                                    cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
                                    Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
                                    Marshal.WriteByte(cData, iBufferTemLen, 0);
                                    Code128PrintPara tObject;
                                    tObject.cCodeData = cData;
                                    tObject.iStartX = pBarCode.X;
                                    tObject.iStartY = Y + pBarCode.Y;
                                    tObject.iType = 1;
                                    tObject.iHeight = 50;
                                    tObject.iNumberBase = eBit;
                                    tObject.iRotate = 1;
                                    datalen = Marshal.SizeOf(tObject);
                                    tCinfo = Marshal.AllocHGlobal(datalen);
                                    Marshal.StructureToPtr(tObject, tCinfo, true);
                                    int iret11 = Prt_LabelPrintSetting(m_hClassUSB, tempType, tCinfo, datalen, 0);
                                    Marshal.FreeHGlobal(cData);
                                    Marshal.FreeHGlobal(tCinfo);
                                    if (iret11 != SDK_SUCCESS)
                                    {
                                        re.errMsg = "Info: Set code 128 error";
                                        re.bResult = false;
                                    }
                                }

                            }
                        }

                        // Ends label mode and prints the label built since setup. A failure is
                        // recorded but does not stop the loop, so the next label still goes
                        // through setup.
                        int iret1_2 = (int)Prt_EndLabelAndPrint(m_hClassUSB, 1, 1, 1);
                        if (iret1_2 != SDK_SUCCESS)
                        {
                            re.errMsg = "Info: End label mode and print error";
                            re.bResult = false;
                        }
                        index++;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions inside the loop end the whole run: labels already printed stay
                // printed, and the returned message is the generic one, not the last DLL message.
                Log.WriteLog(typeof(PrintBeiYang_L520), ex);
                re.errMsg = "打印标签错误";
                re.bResult = false;
            }
            return re;

        }

        /// <summary>
        /// Builds the same TrueType item as Print's inline branch. The differences are that the
        /// text is encoded without an embedded NUL, the font name is "B10", and Y is not offset.
        /// Like the inline branch, it needs an open port and an active label mode from setup.
        /// </summary>
        private static Result PrintTrueType(PWinfont pwinfron)
        {
            Result re = new Result();
            re.bResult = true;
            TruetypePrintPara tObject;


            // The text is encoded without an added NUL. The buffer has one extra byte beyond the
            // encoded text, which holds the NUL.
            byte[] bufferTem = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(pwinfron.content);
            int iBufferTemLen = System.Text.Encoding.GetEncoding("UTF-8").GetByteCount(pwinfron.content);
            IntPtr cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
            Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
            Marshal.WriteByte(cData, iBufferTemLen, 0);
            tObject.cText = cData;
            tObject.iStartX = pwinfron.X;
            tObject.iStartY = pwinfron.Y;
            tObject.cFontName = "B10";
            tObject.iFontHeight = pwinfron.fontheight;
            tObject.iFontWidth = 0;
            tObject.iBold = 1;
            tObject.iItalic = 0;
            tObject.iUnderline = 0;
            tObject.iRotate = 1;
            tObject.iCharSet = 1;
            int datalen = Marshal.SizeOf(tObject);
            IntPtr tCinfo = Marshal.AllocHGlobal(datalen);
            Marshal.StructureToPtr(tObject, tCinfo, true);



            int iret2 = Prt_LabelPrintSetting(m_hClassUSB, PRINT_TREUTYPE, tCinfo, datalen, 0);
            Marshal.FreeHGlobal(cData);
            Marshal.FreeHGlobal(tCinfo);
            if (iret2 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Set TRUETYPE error";
                re.bResult = false;
            }
            return re;
        }

        /// <summary>
        /// Always sends a Code 128 item with iNumberBase 2, height 50 and rotation 1. X and Y are
        /// taken as given, and the label mode must already be active.
        /// </summary>
        private static Result PrintBarcode(PBarCode pObj)
        {
            Result re = new Result();
            re.bResult = true;
            Code128PrintPara tObject;
            byte[] bufferTem = System.Text.Encoding.Default.GetBytes(pObj.code);
            int iBufferTemLen = System.Text.Encoding.Default.GetByteCount(pObj.code);
            IntPtr cData = Marshal.AllocHGlobal(iBufferTemLen + 1);
            Marshal.Copy(bufferTem, 0, cData, iBufferTemLen);
            Marshal.WriteByte(cData, iBufferTemLen, 0);
            tObject.cCodeData = cData;
            tObject.iStartX = pObj.X;
            tObject.iStartY = pObj.Y;
            tObject.iType = 1;
            tObject.iHeight = 50;
            tObject.iNumberBase = 2;
            tObject.iRotate = 1;
            int datalen = Marshal.SizeOf(tObject);
            IntPtr tCinfo = Marshal.AllocHGlobal(datalen);
            Marshal.StructureToPtr(tObject, tCinfo, true);
            int iret11 = Prt_LabelPrintSetting(m_hClassUSB, PRINT_CODE_128, tCinfo, datalen, 0);
            Marshal.FreeHGlobal(cData);
            Marshal.FreeHGlobal(tCinfo);
            if (iret11 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Set code 128 error";
                re.bResult = false;
            }
            return re;
        }

        /// <summary>
        /// Returns success without touching the device while m_hClassUSB is above 0. Otherwise it
        /// calls OpenClassUSBPort and maps its 1/0 result onto a Result.
        /// </summary>
        private static Result Open(string cDeviceName)
        {
            int iReturnValue = 0;
            Result re = new Result();
            re.bResult = true;


            //打开端口
            if (m_hClassUSB > 0)
            {
                return re;
            }
            // OpenClassUSBPort writes m_hClassUSB itself, so after a failure the field holds the
            // DLL's negative error code, not -1.
            iReturnValue = OpenClassUSBPort(cDeviceName);

            //判断是否正常
            if (iReturnValue != 1)
            {
                // The message ends with that code. If Comm_OpenPort returned -1, the text reads
                // "打开端口失败-1", which corresponds to ERR_HANDLE.
                re.errMsg = "打开端口失败" + m_hClassUSB.ToString();
                re.bResult = false;
                return re;
            }


            return re;
        }

        //关闭端口
        private static Result Close()
        {
            // A handle below 0 counts as not open, which covers both the initial -1 and an error
            // code left by a failed open.
            int iReturnValue = 0;
            Result re = new Result();
            re.bResult = true;
            //判断端口状态
            if (m_hClassUSB < 0)
            {
                re.errMsg = "端口未打开" + m_hClassUSB.ToString();
                re.bResult = false;
                return re;
            }

            //关闭端口
            iReturnValue = Comm_ClosePort(m_hClassUSB);
            // On failure the handle is kept, so Open still treats the port as open and later
            // prints reuse it.
            if (iReturnValue != SDK_SUCCESS)
            {
                re.errMsg = "关闭端口失败" + m_hClassUSB.ToString();
                re.bResult = false;
                return re;
            }
            else
            {
                // Resetting to -1 makes the next Open call go through OpenClassUSBPort again.
                m_hClassUSB = -1;
            }

            return re;
        }


        /// <summary>
        /// Stores the DLL's result in m_hClassUSB and turns it into 1 for a handle of 0 or more and
        /// 0 for a negative error code.
        /// </summary>
        public static int OpenClassUSBPort(string cDeviceName)
        {
            USBPara sUSBPara;


            int iSaveFileEnable;
            // The file name is passed to Comm_OpenPort, but iSaveFileEnable is 0.
            String cFileName = "c:\\BPLADLLDemo.dat";

            sUSBPara = new USBPara();
            iSaveFileEnable = 0;
            sUSBPara.iUSBMode = 1;
            sUSBPara.cDevName = cDeviceName;

            // Two Int32 fields plus the 64-character ANSI inline name give 4 + 4 + 64 = 72 bytes,
            // and that size goes to the DLL as iPortParaStructLen.
            int iStructLen = Marshal.SizeOf(sUSBPara);

            IntPtr vPortPara = Marshal.AllocHGlobal(iStructLen);
            // The struct is copied into unmanaged memory because Comm_OpenPort takes a pointer.
            // The memory is freed right after the call, so the DLL must not keep the pointer.
            Marshal.StructureToPtr(sUSBPara, vPortPara, true);
            // The result is stored before it is checked, so every caller sees the new handle or
            // error code through m_hClassUSB.
            m_hClassUSB = Comm_OpenPort(PORT_USBDEVICE, vPortPara, iStructLen, iSaveFileEnable, cFileName);
            Marshal.FreeHGlobal(vPortPara);

            if (m_hClassUSB < 0)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Sends the base parameters, paper length and output position, then enters label mode,
        /// stopping at the first call that does not return SDK_SUCCESS. Print calls it before every
        /// label, and the items it sends afterwards rely on label mode being active.
        /// </summary>
        private static Result setup(PrintObj pobj)
        {
            int iret1 = SDK_SUCCESS;
            Result re = new Result();
            re.bResult = true;

            //设置打印机基本参数
            PrintBeiYang_L520.BasePara sBasePara = new PrintBeiYang_L520.BasePara();
            // These are fixed numeric settings for output mode, paper type, print mode and 200
            // DPI. The remaining BasePara fields go as 0.
            sBasePara.iOutMode = 0x04;
            sBasePara.iPaperType = 0x03;
            sBasePara.iPrintMode = 1;
            sBasePara.iDPI = 200;
            iret1 = Set_BasePara(PrintBeiYang_L520.m_hClassUSB, ref sBasePara, Marshal.SizeOf(sBasePara));
            if (iret1 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Set base parameter error";
                re.bResult = false;
                return re;
            }

            //设置打印长度
            int iLength = (pobj.LableHeight + pobj.LableUpMargin) * 10;
            // The length is the label height plus its top margin, times 10. For LableHeight 30 and
            // LableUpMargin 2 that is 320.
            iret1 = Set_PaperLength(m_hClassUSB, iLength);

            if (iret1 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Set paper length error";
                re.bResult = false;
                return re;
            }


            //设置出纸位置
            iret1 = Set_OutPosition(m_hClassUSB, 112);
            // Output position is fixed at 112.
            if (iret1 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Set out position error";
                re.bResult = false;
                return re;
            }

            //进入标签打印模式
            iret1 = Prt_EnterLabelMode(m_hClassUSB, 0, 1000, 0, 0, 0, PrintBeiYang_L520.PRINT_CODE_UPC5);
            // The call above enters label mode with width 1000, column, row and speed all 0 and
            // grayscale off. Its last parameter, declared iDarkness, receives the value of
            // PRINT_CODE_UPC5, which is 20.
            if (iret1 != SDK_SUCCESS)
            {
                re.errMsg = "Info: Enter label mode error";
                re.bResult = false;
                return re;
            }

            return re;
        }

        /// <summary>
        /// Maps the type that DeCommon.GetBarcodeType reports to the string code Print branches on:
        /// Code 128 to "4", Code 39 to "0", EAN-8 to "6", and everything else to "5".
        /// </summary>
        private static string GetStrCodeType(string code)
        {
            // "5" is also the result for any type without its own case, so such codes go to
            // Print's EAN-13 branch.
            string bootCodeType = "5";
            EnumCode eCodeType = DeCommon.GetBarcodeType(code);
            switch (eCodeType)
            {
                case EnumCode.CODE128:
                    bootCodeType = "4";
                    break;
                case EnumCode.CODE39:
                    bootCodeType = "0";
                    break;
                // UPC-A maps to the same "5" as EAN-13, so it is printed with the EAN-13 command.
                case EnumCode.UPCA:
                    bootCodeType = "5";
                    break;
                case EnumCode.EAN8:
                    bootCodeType = "6";
                    break;
                default:
                    break;
            }
            return bootCodeType;
        }



    }
}
