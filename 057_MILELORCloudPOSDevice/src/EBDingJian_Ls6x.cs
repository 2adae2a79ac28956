/*
 * Sends item (PLU) records, and optionally hot-key assignments, to a device through the AclasSDK
 * native library. TraData initializes the SDK and turns each EbObj into a tab-separated row below
 * a header line. It writes PLU.txt and hotKey.txt, passes their paths to LS6XTransferFile, and
 * finalizes the SDK afterwards whatever the outcome. LS6XTransferFile looks up the device by IP
 * and runs a blocking download task for the PLU file; only if that succeeds does it run a second
 * task for the hot-key file. Success is read from the static mess field, which the progress
 * callback OnProgressEvent overwrites. The isNew flag picks between two matching sets of imports
 * that load the DLL from different places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.Net.Sockets;
namespace MILELOR.Cloud.POS.Device
{
     /// <summary>
     /// Instances keep the isNew choice made by the last TraData call, while mess, the callback
     /// result, is static and so is shared by every instance.
     /// </summary>
     public class EBDingJian_Ls6x
    {
         /// <summary>
         /// Codes the SDK passes to the progress callback. OnProgressEvent treats only
         /// ASSDK_Err_Success as a successful transfer.
         /// </summary>
         private const int ASSDK_Err_Success = 0x00000000;
         private const int ASSDK_Err_Progress = 0x00000001;
         private const int ASSDK_Err_Terminate = 0x00000002;

         /// <summary>
         /// ASSDK_ProtocolType_None is the protocol given when asking the SDK for device
         /// information; the transfer itself uses the protocol the SDK returns in TASSDKDeviceInfo.
         /// </summary>
         private const int ASSDK_ProtocolType_None = 0x00000000;
         private const int ASSDK_ProtocolType_Pecr = 0x00000001;
         private const int ASSDK_ProtocolType_Hecr = 0x00000002;
         private const int ASSDK_ProtocolType_TSecr = 0x00000003; 
         /// <summary>
         /// ASSDK_ProcType_Down is the direction used for both transfers in this class.
         /// </summary>
         private const int ASSDK_ProcType_Down = 0x00000000;
         private const int ASSDK_ProcType_UP = 0x00000001;

         /// <summary>
         /// The PLU file is sent as ASSDK_DataType_PLU and the hot-key file as
         /// ASSDK_DataType_HotKey.
         /// </summary>
         private const int ASSDK_DataType_PLU = 0x00000000;
         private const int ASSDK_DataType_HotKey = 0x00000003;
         private const int ASSDK_DataType_Group = 0x00000004;

         /// <summary>
         /// Sequential layout with Pack = 1 places the fields back to back in declaration order, so
         /// the order, each integer width and each SizeConst must match the native structure
         /// exactly; changing any one shifts every later field the SDK writes.
         /// </summary>
         [StructLayout(LayoutKind.Sequential, Pack = 1)]
         public struct TASSDKDeviceInfo
         {
             public uint  ProtocolType; //protocol type
             public uint Addr; //ip address
             public uint Port; //ip port
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
             public byte[] Name; //machine name
             public uint ID; //device  type id
             public uint Version; //hardware version
             public byte Country; //Country Select,Forinstance:TASSDK_COUNTRY_GB
             public byte DepartmentID; //department number
             public byte KeyType; //KeyBoard type,Forinstance:TASSDK_KEY_NewCAS_SM
             public ulong PrinterDot; //Printer Dot
             public Int64 PrnStartDate; //Printer Start Time
             public uint LabelPage; //The number of a label
             public uint PrinterNo; //the number of printted laber
             public ushort PLUStorage; //Max storage of PLU 
             public ushort HotKeyCount; //Max Count of hot key
             public ushort NutritionStorage; //Max of nutrition
             public ushort DiscountStorage; //Max of discount
             public ushort Note1Storage; //Max of note1
             public ushort Note2Storage; //Max of note2
             public ushort Note3Storage; //Max of note3
             public ushort Note4Storage; //Max of note4
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
             public byte[] FirmwareVersion; //firmware in scale
             public byte DefaultProtocol; //default protocol
             public byte LFCodeLen; //The length of the LFCode
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
             public byte[] DeviceId;//Device Flag
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
             public byte[] StockId;//Stock Flag
             [MarshalAs(UnmanagedType.ByValArray, SizeConst = 155)]
             public byte[] Adjunct;
             //end TASSDKDeviceInfo
         }
         //''' <summary>
         //''' Transmission progress callback procedure definition
         //''' </summary>
         //''' <param name="nErrorCode">SDK code</param> 
         //''' <param name="Index">progress value</param> 
         //''' <param name="Total">progress Total</param> 
         //''' <param name="lpUserData">user data</param> 
         [UnmanagedFunctionPointer(CallingConvention.StdCall)]
         public delegate void TASSDKOnProgressEvent(uint nErrorCode, uint Index, uint Total, IntPtr lpUserData);
         /// <summary>
         /// Both import sets bind the same five entry points. This set loads the DLL from an Aclas
         /// subfolder, the set below loads it by plain name through the normal DLL search, and
         /// every call site chooses between them by isNew.
         /// </summary>
         [DllImport("Aclas\\AclasSDK.dll", EntryPoint = "AclasSDK_Initialize")]
         public static extern bool AclasSDK_InitializeNew(Pointer Adjuct = null);
         [DllImport("Aclas\\AclasSDK.dll", EntryPoint = "AclasSDK_Finalize")]
         public static extern void AclasSDK_FinalizeNew();
         [DllImport("Aclas\\AclasSDK.dll", EntryPoint = "AclasSDK_GetDevicesInfo", CharSet = CharSet.Ansi)]
         public static extern bool AclasSDK_GetDevicesInfoNew(UInt32 Addr, UInt32 Port, UInt32 ProtocolType, ref TASSDKDeviceInfo DeviceInfo);
         [DllImport("Aclas\\AclasSDK.dll", EntryPoint = "AclasSDK_ExecTaskA")]
         public static extern IntPtr AclasSDK_ExecTaskANew(UInt32 Addr, UInt32 Port, UInt32 ProtocolType, UInt32 ProcType, UInt32 DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);
         [DllImport("Aclas\\AclasSDK.dll", EntryPoint = "AclasSDK_WaitForTask")]
         public static extern void AclasSDK_WaitForTaskNew(IntPtr TaskHandle);


         [DllImport("AclasSDK.dll", EntryPoint = "AclasSDK_Initialize")]
         public static extern bool AclasSDK_Initialize(Pointer Adjuct = null);
         [DllImport("AclasSDK.dll", EntryPoint = "AclasSDK_Finalize")]
         public static extern void AclasSDK_Finalize();
         [DllImport("AclasSDK.dll", EntryPoint = "AclasSDK_GetDevicesInfo", CharSet = CharSet.Ansi)]
         public static extern bool AclasSDK_GetDevicesInfo(UInt32 Addr, UInt32 Port, UInt32 ProtocolType, ref TASSDKDeviceInfo DeviceInfo);
         [DllImport("AclasSDK.dll", EntryPoint = "AclasSDK_ExecTaskA")]
         public static extern IntPtr AclasSDK_ExecTaskA(UInt32 Addr, UInt32 Port, UInt32 ProtocolType, UInt32 ProcType, UInt32 DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);
         [DllImport("AclasSDK.dll", EntryPoint = "AclasSDK_WaitForTask")]
         public static extern void AclasSDK_WaitForTask(IntPtr TaskHandle);     

         /// <summary>
         /// Set at the start of each TraData call and read by LS6XTransferFile and by TraData's
         /// finally block; a direct LS6XTransferFile call uses the value left by the last TraData
         /// call, or false on a new instance.
         /// </summary>
         private  bool isNew = false;

        /// <summary>
        ///  下发数据
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="listobj">Lsframe相关数据模型</param>
        /// <param name="isDownKey">是否下发热键</param>
        /// <returns></returns>
         public MILELOR.Cloud.POS.Model.Result TraData(string ip, List<EbObj> listobj, bool isDownKey = false, bool _isNew = false)
        {
            // The result starts as failure; only the result from LS6XTransferFile replaces it, and
            // an exception keeps bResult false and sets a generic message.
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result(); result.bResult = false; result.errMsg = "失败";
            try
            {
                    // isNew is set inside the try so that the finally block finalizes the same
                    // import set that is initialized here.
                    isNew = _isNew;
                    if (isNew)
                    {
                        AclasSDK_InitializeNew(null);
                    }
                    else
                    {
                        AclasSDK_Initialize(null);
                    }
                
                string barcodeName = string.Empty;
                string barcode = string.Empty;
                string price = string.Empty;
                string fbFlag = string.Empty;
                string flag = string.Empty;
                string precode = string.Empty;
                string typecode = string.Empty;
                string typemoney = string.Empty;
                string lable_type = "1";
                string validDate = string.Empty;
                // Character 9 is the tab, the column separator in both files; every field is
                // followed by a tab, including the last field of each line.
                char tableCode = (char)9;
                StringBuilder sb;

                List<string> hotKeyList = new List<string>();
                sb = new StringBuilder();
                // The first line of each file is a header naming the columns, and data lines
                // follow in listobj order.
                sb.Append("ButtonIndex" + tableCode.ToString());
                sb.Append("ButtonValue" + tableCode.ToString());
                hotKeyList.Add(sb.ToStringEx());

                List<string> pluList = new List<string>();
                sb = new StringBuilder();
                // The eleven header names are matched to the eleven values of each data row by
                // position only, so adding or removing a value in the loop shifts every later
                // column.
                sb.Append("ID" + tableCode.ToString());
                sb.Append("ItemCode" + tableCode.ToString());
                sb.Append("DepartmentID" + tableCode.ToString());
                sb.Append("GroupID" + tableCode.ToString());
                sb.Append("Name1" + tableCode.ToString());
                sb.Append("Price" + tableCode.ToString());
                sb.Append("UnitID" + tableCode.ToString());
                sb.Append("BarcodeType1" + tableCode.ToString());
                sb.Append("ValidDate" + tableCode.ToString());
                sb.Append("Flag1" + tableCode.ToString());
                sb.Append("Flag2" + tableCode.ToString());
                pluList.Add(sb.ToStringEx());
                foreach (var obg in listobj)
                {
                    sb = new StringBuilder();
                    barcodeName = obg.Item_name;
                    barcode = obg.Item_SubNo;
                    price = UtilityHandler.ToDecimalRound(obg.Item_Price, 2).ToStringEx();
                    flag = obg.Item_Flag;
                    typecode = obg.TypeCode;
                    lable_type = obg.Lable_type;
                    precode = obg.PRCode;
                    // Items flagged "01" take their unit code from Weight_Unit, and every other
                    // item gets unit code 9.
                    if (obg.Item_Flag == "01")
                    {
                        typemoney = obg.Weight_Unit;
                    }
                    else
                    {
                        typemoney = "9";
                    }
                    validDate = obg.ValDate.ToString();

                    // Each item adds one hot-key line of HotKey and the item number, even when hot
                    // keys are not sent; lines keep item order and repeated HotKey values are not
                    // checked.
                    hotKeyList.Add(obg.HotKey + tableCode.ToString() + barcode);//热键索引，商品代码为0,表示无
                    sb.Append(barcode + tableCode.ToString());//商品代码
                    sb.Append(barcode + tableCode.ToString());//商品条码
                    sb.Append(precode + tableCode.ToString());//自定义条码首位数（防伪商品必填）
                    sb.Append("1" + tableCode.ToString());//部门码
                    sb.Append(barcodeName + tableCode.ToString());//商品名称
                    sb.Append(price + tableCode.ToString());//商品单价
                    sb.Append(typemoney + tableCode.ToString());//单位码：9
                    sb.Append(lable_type + tableCode.ToString());//商品类型
                    sb.Append(validDate + tableCode.ToString());//保质期,表示有效期为0
                    // These two fixed values fill the last two header columns, Flag1 and Flag2.
                    sb.Append("60" + tableCode.ToString() + "40" + tableCode.ToString());//证书编码,最大4字节数字,无证书编码时使用

                    pluList.Add(sb.ToStringEx());
                }
                // Default locations under the startup directory, used unless isNew replaces them
                // below.
                string filepath = System.IO.Path.Combine(Application.StartupPath, "PLU.txt");
                string keyfilepath = System.IO.Path.Combine(Application.StartupPath, "hotKey.txt");
                // In isNew mode the files go under the working directory's Aclas folder. Otherwise
                // they go under the startup directory, and the same paths are sent.
                if (isNew)
                {
                    filepath = Environment.CurrentDirectory + @"\Aclas\PLU.txt";
                    keyfilepath = Environment.CurrentDirectory + @"\Aclas\hotKey.txt";
                }
                // Deleting an existing file first means FileOP.WriteLine starts from an empty file
                // on each run. Both files are rewritten on every call, even when the hot-key file
                // will not be sent.
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
                FileOP.WriteLine(filepath, pluList);
                if (File.Exists(keyfilepath))
                {
                    File.Delete(keyfilepath);
                }
                FileOP.WriteLine(keyfilepath, hotKeyList);

                string datFile = string.Empty;
                string keyfile = string.Empty;
                if (isNew)
                {
                    datFile = filepath;
                    keyfile = keyfilepath;
                }
                else
                {
                    string startUpPath = Application.StartupPath;
                    // filepath and keyfilepath are already rooted, and Path.Combine returns its
                    // second argument unchanged when that argument is rooted.
                    datFile = System.IO.Path.Combine(startUpPath, filepath);
                    keyfile = System.IO.Path.Combine(startUpPath, keyfilepath);
                }

                // Passing an empty key file makes LS6XTransferFile skip the hot-key task, so only
                // PLU.txt is sent.
                if (isDownKey)
                {
                    result = LS6XTransferFile(ip, datFile, keyfile);//得到PLU信息,传递PLU数据文件和热键数据文件
                }
                else
                {
                    result = LS6XTransferFile(ip, datFile, "");//得到PLU信息,传递PLU数据文件
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBDingJian), ex);
                result.errMsg = "下发数据异常";
            }
            finally
            {
                // Finalize runs whether the transfer succeeded, failed or threw, pairing with the
                // Initialize call at the start of the try.
                if (isNew)
                {
                    AclasSDK_FinalizeNew();
                }
                else
                {
                    AclasSDK_Finalize();
                }
            }
            return result;
        }

         /// <summary>
         /// Sends exFile as PLU data and, when keyFile is non-empty and the PLU task succeeded,
         /// keyFile as hot-key data. It reports success only when each task it ran ended with a
         /// success callback; a failed device lookup, a failed PLU task or a failed hot-key task
         /// each leave bResult false.
         /// </summary>
         public MILELOR.Cloud.POS.Model.Result LS6XTransferFile(string ip, string exFile, string keyFile = "")
         {
             MILELOR.Cloud.POS.Model.Result result= new MILELOR.Cloud.POS.Model.Result();
             result.bResult = false;result.errMsg = "下发失败";
             try
             {
                 UInt32 type = Convert.ToUInt32(ASSDK_DataType_PLU);
                 // A string that does not split into four parts, or that has a part above 255,
                 // becomes 0; a part that is not a number throws and ends in the catch below.
                 UInt32 address = MakeHostToDWord(ip);
                 UInt32 port = 0;
                 TASSDKDeviceInfo deviceInfo = new TASSDKDeviceInfo();
                 bool bRes=false;
                 if (isNew)
                 {
                     // The SDK fills deviceInfo for the device at that address; when it returns
                     // false no task runs and the initial failure result is returned.
                     bRes = AclasSDK_GetDevicesInfoNew(address, port, ASSDK_ProtocolType_None, ref deviceInfo);
                 }
                 else
                 {
                     bRes = AclasSDK_GetDevicesInfo(address, port, ASSDK_ProtocolType_None, ref deviceInfo);
                 }
                 if (bRes)
                 {
                     // The delegate is held in a local and kept alive until WaitForTask returns, so
                     // it stays alive for the whole task.
                     mess = string.Empty;
                     TASSDKOnProgressEvent event1 = new TASSDKOnProgressEvent(OnProgressEvent);
                     if (isNew)
                     {
                         // ExecTask starts the download and returns a handle that goes straight
                         // into WaitForTask, so this line blocks until the SDK ends the task. The
                         // address, port and protocol come from deviceInfo as the lookup filled
                         // it.
                         AclasSDK_WaitForTaskNew(AclasSDK_ExecTaskANew(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, ASSDK_ProcType_Down, type, exFile, event1, null));
                     }
                     else
                     {
                         AclasSDK_WaitForTask(AclasSDK_ExecTaskA(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, ASSDK_ProcType_Down, type, exFile, event1, null));
                     }
                     GC.KeepAlive(event1);
                     // mess is static and is cleared before each task, so only callbacks from
                     // this task decide the outcome.
                     if (mess.Contains("成功"))//执行成功
                     {
                         //先下发完PLU 再判断是否有hotKey文件 进行下发

                         if (!string.IsNullOrEmpty(keyFile))
                         {
                             // The hot-key file goes out only after the PLU file reported success,
                             // as a second blocking task with its own delegate and a freshly
                             // cleared mess.
                             type = Convert.ToUInt32(ASSDK_DataType_HotKey);
                             mess = string.Empty;
                             TASSDKOnProgressEvent event2 = new TASSDKOnProgressEvent(OnProgressEvent);
                             if (isNew)
                             {
                                 AclasSDK_WaitForTaskNew(AclasSDK_ExecTaskANew(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, ASSDK_ProcType_Down, type, keyFile, event2, null));
                             }
                             else
                             {
                                 AclasSDK_WaitForTask(AclasSDK_ExecTaskA(deviceInfo.Addr, deviceInfo.Port, deviceInfo.ProtocolType, ASSDK_ProcType_Down, type, keyFile, event2, null));
                             }
                             GC.KeepAlive(event2);
                             // A successful hot-key task takes the empty branch and falls through
                             // to the success result below.
                             if (mess.Contains("成功"))
                             {
                             }
                             else
                             {
                                 // This path reports failure in both bResult and errMsg.
                                 result.bResult = false;
                                 result.errMsg = "下发失败";
                                 return result;
                             }
                         }
                         // Reached when the PLU task succeeded and either no hot-key file was
                         // given or its task also succeeded.
                         result.bResult = true;//下发成功
                         result.errMsg = "下发成功";
                         return result;
                     }
                 }
             }
             catch (Exception ex)
             {
                 Log.WriteLog(typeof(EBDingJian), ex);
                 result.errMsg = "下发数据异常!";
             }
             // Returns the initial failure when the lookup failed or the PLU task did not report
             // success, or the exception message set in the catch.
             return result;
         }

        /// <summary>
        /// Each callback overwrites mess, so the code of the last callback before WaitForTask
        /// returns decides the outcome. Code 0 gives the success text that LS6XTransferFile checks
        /// for, and every other code, including 1, gives the failure text. The method is static
        /// because it writes the static mess field.
        /// </summary>
        public static void OnProgressEvent(UInt32 nErrorCode, UInt32 Index, UInt32 Total, IntPtr lpUserData)
        {

            switch (nErrorCode)
            {
                case ASSDK_Err_Success:
                    mess = "下发成功";
                    break;
                case ASSDK_Err_Progress:
                    mess = "下发失败";
                    break;
                case ASSDK_Err_Terminate:
                    mess = "下发失败";
                    break;
                default:
                    mess = "下发失败";
                    break;
            }
        }

        public UInt32 MakeHostToDWord(string sHost)
        {
            int i;
            string[] arr;
            UInt32 dwAddrPort = 0;
            //获取IP地址4个字段的十进制整数值
            arr = sHost.Split('.');
            // Any input that does not split into exactly four parts, such as "10.0.1", yields 0.
            if (arr.Length != 4)
            {
                return dwAddrPort;
            }

            // Convert.ToUInt32 throws on a part that is empty, not numeric, negative or too large
            // for uint, so such input ends in an exception for the caller rather than in 0.
            for (i = 0; i < arr.Length; i++)
            {
                //因为每一位的范围是： 0 - 255;
                if (Convert.ToUInt32(arr[i]) >= 0 && Convert.ToUInt32(arr[i]) <= 255)
                {
                    //左移位算法，得出一个32位的无符号整数值，高位是第一个字段的十进制值，低位是第4个字段的十进制值。
                    dwAddrPort += Convert.ToUInt32(Convert.ToUInt32(arr[i]) << (3 - i) * 8);
                }
                else
                {
                    // An octet above 255 returns 0.
                    return 0;
                }
            }
            return dwAddrPort;
        }

        /// <summary>
        /// Holds the text from the latest progress callback. LS6XTransferFile clears it before each
        /// task and reads it after WaitForTask returns.
        /// </summary>
        private static string mess = string.Empty;



    }
}
