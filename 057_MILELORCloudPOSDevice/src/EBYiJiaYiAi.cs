/*
 * Pushes PLU, department and hotkey data to a networked label scale through the native SyncSDK
 * library. NetTraData maps each EbObj into a YijiayiPlu and a 300-entry hotkey table, writes
 * department, PLU and hotkey records as tab-separated text files in the working directory through
 * reflection-based formatters, then hands each file to setFilesAction with a data type and an
 * action code. setFilesAction converts the dotted IP to a 32-bit value and confirms the device
 * answers SDK_GetDevicesInfo. It then runs SDK_ExecTaskA and blocks on SDK_WaitForTask while
 * OnProgressEvent_WaitFor records the latest status in the shared DownLoadState field. Both public
 * entry points bracket their work with SDK_Initialize and SDK_Finalize, and ClearData reuses the
 * same path with the delete action.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Data;
namespace MILELOR.Cloud.POS.Device
{
    public class EBYiJiaYiAi
    {

        /*----------------------------------------------------------*/
        // 同步条件
        const int  Sync_Action_DownLoad       = 0;			 // 下载
        const int  Sync_Action_UpLoad         = 1;			 // 上传
        const int  Sync_Action_Delete         = 2;			 // 删除
        /*----------------------------------------------------------*/
        // 通讯协议
        const int  SDK_ProtocolType_None      = 0;
        const int  SDK_ProtocolType_Sttp      = 1;

        /*----------------------------------------------------------*/
        // 数据类型

        const int     Sync_DataType_nil             = 0xFFFF;
       
        /// <summary>
        /// setFilesAction takes these as plain numbers: NetTraData passes 1 for the department
        /// file, 0 for PLU and 3 for hotkeys, and ClearData passes 0 with action code 2, the
        /// Sync_Action_Delete value.
        /// </summary>
        const int     Sync_DataType_PLU             = 0;
        const int     Sync_DataType_Department      = 1;
        const int     Sync_DataType_Unit            = 2;
   
        const int     Sync_DataType_Hotkey          = 3;
        const int     Sync_DataType_CustomBarcode   = 4;
        const int     Sync_DataType_Note1           = 5;
    
        const int     Sync_DataType_Note2           = 6;
        const int     Sync_DataType_Note3           = 7;
    
        const int     Sync_DataType_Note4           = 8;
        const int     Sync_DataType_HeaderInfo      = 9;
    
        const int     Sync_DataType_FooterInfo      = 10;
        const int     Sync_DataType_Advertisement   = 11;
    
        const int     Sync_DataType_SystemOptions   = 12;
        const int     Sync_DataType_Time            = 13; 
    
        const int     Sync_DataType_Font            = 0x1000;
        const int     Sync_DataType_Firmware        = 0x1001;
    
        const int     Sync_DataType_ADModule        = 0x1002;
        const int     Sync_DataType_PrinterModule   = 0x1003;
    
        const int     Sync_DataType_Label           = 0x2000;
        const int     Sync_DataType_LabelBackGround = 0x2001;
  
        const int     Sync_DataType_LabelFile       = 0x2002;
        const int     Sync_DataType_ZipFile		    = 0x3000;

        /*----------------------------------------------------------*/

        /*----------------------------------------------------------*/
        // 执行结果
        const int SDK_Err_Success					    = 0;
        /// <summary>
        /// Codes 0 to 2 reach OnProgressEvent_WaitFor as nErrorCode. That handler names 0, 1, 2,
        /// SDK_Err_CannotOpenInputFile and SDK_Err_CannotConnect and logs every other code as a
        /// generic failure.
        /// </summary>
        const int SDK_Err_Progress				      = 1; // 进度
        const int SDK_Err_Terminate				    = 2; // 异常
        // 公共
        const int SDK_Err_ProtocolTypeNotSupport    =	0x100; // 不支持的通信协议
        const int SDK_Err_DataTypeNotSupport        =	0x101; // 不支持的数据类型
        const int SDK_Err_CannotOpenInputFile       =	0x102; // 无法打开输入文件
        const int SDK_Err_ImportDataFailed          =	0x103; // 导入数据失败
        const int SDK_Err_CommDataFailed            =	0x104; // 通信数据失败
        const int SDK_Err_ParseDataFailed           =	0x105; // 解析数据失败
        const int SDK_Err_CannotCreateOutputFile    =	0x106; // 无法创建输出文件
        const int SDK_Err_ParamError                =	0x107; // 参数错误
        const int SDK_Err_CannotConnect             =	0x108; // 无法连接
        const int SDK_Err_NotHaveThisCommand        = 0x109; // 设备上不具备该命令
        const int SDK_Err_DataOutOfRange            = 0x10A; // 数据越界
        const int SDK_Err_WriteError                = 0x10B; // 写数据错误
        const int SDK_Err_DiskNotEnough             = 0x10C; // 磁盘空间不足
        const int SDK_Err_ReadError                 = 0x10D; // 读文件出错
        const int SDK_Err_PackageNoError            = 0x10E; // 包号不正确
        const int SDK_Err_CommandError              = 0x10F; // 非法指令
        const int SDK_Err_DataError                 = 0x110; // 非法数据
        const int SDK_Err_MissPaper                 = 0x111; // 缺纸
        const int SDK_Err_MD5CheckError             = 0x112; // MD5 校验出错
        const int SDK_Err_ErrorPackageLenError      = 0x113; // DEBUG INFO 长度错误
        const int SDK_Err_PackageLenError           = 0x114; // 包中长度与实际长度不符
        const int SDK_Err_DataErrNotErrCode         = 0x115; // 返回值非错误码
        const int SDK_Err_HaveNoThisLabelNo         = 0x116; // 无该类模板
        const int SDK_Err_MD5WaitTimeOut            = 0x117; // 等待 MD5 结果失败
        const int SDK_Err_DeviceNoRespond			      = 0x118; // 设备发生变化
        const int SDK_Err_FileSizeError				      = 0x119; // 文件大小错误 
        const int SDK_Err_HotkeyNotSupport			    = 0x120; // 热键功能不支持
        const int SDK_Err_FileFormatError			      = 0x121; // 文件格式错误
        const int SDK_Err_FileTooSmaill				      = 0x122; // 文件过小
        const int SDK_Err_FileTooLarge				      = 0x123; // 文件过大
        const int SDK_Err_FileNameErr				        = 0x124; // 文件名错误
        const int SDK_Err_NoThisErrorCode           = 0x1FF; // 无该错误代码

        /*----------------------------------------------------------*/


        const string SDK_DateTimeFormat = @"YYYY-MM-DD HH:mm:SS"; // 时间格式


        /// <summary>
        /// Filled by SDK_GetDevicesInfo. Field order and the ByValArray sizes of 16, 7 and 192
        /// bytes fix the marshalled layout, so reordering, retyping or resizing any field breaks
        /// the mapping to the native structure. setFilesAction uses only Addr from the result.
        /// </summary>
        public struct TASSDKDeviceInfo
        {
            public UInt32   Addr;
            public UInt32   Port;
            public UInt32   ProtocolType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 )]
            public byte[]   DeviceNo;
            public uint   Version;
            public byte   LanguageID;
            public byte   KeyID;
            public UInt16   PLUStorage;
            public UInt16   Note1Storage;
            public UInt16   Note2Storage;
            public UInt16   Note3Storage;
            public UInt16   Note4Storage;
            public byte   BoardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7 )]
            public byte[]   PrintEnableDate;
            public double   PrinterKm;
            public uint   PrinterPaperCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 192 )]
            public byte[]   Reserve;
        } 

        /// <summary>
        /// StdCall callback the SDK invokes during a task with a status code and an Index/Total
        /// progress pair; OnProgressEvent_WaitFor is the handler used here.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void TASSDKOnProgressEvent(uint nErrorCode, UInt32 Index, UInt32 Total, IntPtr lpUserData);

        /// <summary>
        /// SDK 初始化
        /// </summary>
        /// <returns></returns>
        [DllImport("SyncSDK.dll", EntryPoint = "SDK_Initialize")]
        public static extern bool SDK_Initialize(Pointer Adjuct = null);

        /// <summary>
        /// SDK 释放
        /// </summary>
        /// <returns></returns>
        [DllImport("SyncSDK.dll", EntryPoint = "SDK_Finalize")]
        public static extern void SDK_Finalize();

        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="Addr">机器地址(IP/MAC..)</param>
        /// <param name="DeviceInfo"></param>
        /// <returns></returns>
        [DllImport("SyncSDK.dll", EntryPoint = "SDK_GetDevicesInfo", CharSet = CharSet.Ansi)]
        public static extern bool SDK_GetDevicesInfo(UInt32 Addr, ref TASSDKDeviceInfo DeviceInfo);

        /// <summary>
        /// 开始同步任务
        /// </summary>
        /// <param name="Addr">设备地址</param>
        /// <param name="ProcType">执行命令</param>
        /// <param name="DataType">数据类型</param>
        /// <param name="FileName">数据文件名</param>
        /// <param name="OnProgress">进度情况</param>
        /// <param name="lpUserData">用户数据</param>
        /// <returns></returns>
        [DllImport("SyncSDK.dll", EntryPoint = "SDK_ExecTaskA")]
        public static extern IntPtr SDK_ExecTaskA(UInt32 Addr, UInt32 ProcType, UInt32 DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_ExecTaskW")]
        public static extern IntPtr SDK_ExecTaskW(UInt32 Addr, UInt32 ProcType, UInt32 DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_ExecTask", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SDK_ExecTask(UInt32 Addr, UInt32 ProcType, UInt32 DataType, string FileName, TASSDKOnProgressEvent OnProgress, Pointer lpUserData);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_WaitForTask")]
        public static extern void SDK_WaitForTask(IntPtr TaskHandle);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_StopTask")]
        public static extern void SDK_StopTask(IntPtr TaskHandle);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_GetOnePLUA")]
        public static extern int SDK_GetOnePLUA(uint Addr, uint LFCode, string FileName);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_GetOnePLU")]
        public static extern int SDK_GetOnePLU(uint Addr, uint LFCode, string FileName);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_GetGroupPLUA")]
        public static extern int SDK_GetGroupPLUA(uint Addr, string infilename, string outfilename);

        [DllImport("SyncSDK.dll", EntryPoint = "SDK_GetGroupPLU")]
        public static extern int SDK_GetGroupPLU(uint Addr, string infilename, string outfilename);


        public uint MakeHostToDWord(string sHost)
        {
            int i;
            String[] strIP;
            UInt32 iHost = 0;
            strIP = sHost.Split('.');
            if (strIP.Length != 4)
                return iHost;

            for (i = 0; i < strIP.Length; i++)
            {
                if ((Convert.ToUInt32(strIP[i]) < 0) || (Convert.ToUInt32(strIP[i]) > 255))
                {
                    return iHost;
                }
                else
                {
                    // The shift is 24, 16, 8 and 0 for i = 0 to 3.
                    iHost = iHost + Convert.ToUInt32((Convert.ToUInt32(strIP[i]) << (3 - i) * 8));
                }
            }
            return iHost;
        }

        /// <summary>
        ///设置下载
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="listobj"></param>
        /// <returns></returns>
        public Result NetTraData(string ip, List<EbObj> listobj, bool isDownKey = false)
        {

            /*
             * 物品PLU（数据类型=0）,Department部门（数据类型=1），  2.Unit计价单位
                    3.Hotkey热键（数据类型=3）
                    4.CustomBarcode自定义条码（数据类型=4）。
                    5.Note1追加文本1（数据类型=5），6追加文本2, 7追加文本3,8追加文本4,HeaderInfo标题（数据类型=9）,
                    10.FooterInfo页脚（数据类型=10）,11.Advertisement广告（数据类型=11）
             */
            Result res = new Result();
            // bResult ends true whenever no exception is thrown, even when a device transfer
            // fails. The transfer outcome is carried in errMsg, which holds the PLU result or,
            // when hotkeys are sent, the hotkey result.
            res.bResult = false;
            res.errMsg = "失败";
            try
            {
                // Paired with SDK_Finalize in the finally block, so the SDK is released on both
                // the normal and the exception path.
                SDK_Initialize();
                List<HotKey> listkey = new List<HotKey>();
                // Builds a fixed table of 300 hotkeys, Index 0 to 299, all with Value 0; the loop
                // below fills entries for items whose Item_SubNo is at most 300.
                int intKey = 300;
                for (int k = 0; k < intKey; k++)
                {
                    listkey.Add(new HotKey() { Index = k, Value = 0 });
                }
                List<YijiayiPlu> PluList = new List<YijiayiPlu>();
                List<Department> deptList = new List<Department>();
                int PriceUnit = 0;
                string typeCode = "02";
                foreach (EbObj conobj in listobj)
                {
                    // Item_Flag "01" maps to WeightUnit 0 and every other flag maps to 8; the
                    // value is written to the PLU file as is.
                    if (conobj.Item_Flag == "01")
                        PriceUnit = 0;
                    else
                        PriceUnit = 8;

                    // TypeCode "02" keeps barcode type "02"; any other value, including null,
                    // becomes "07".
                    if (conobj.TypeCode == "02")
                    {
                        typeCode = "02";
                    }
                    else
                    {
                        typeCode = "07";
                    }
                    YijiayiPlu plu = new YijiayiPlu();
                    // Item_SubNo supplies both the numeric LFCode and the text ItemCode, so the
                    // PLU number on the scale is the item's sub-number.
                    plu.LFCode = Utils.ToIntEx(conobj.Item_SubNo);
                    plu.ItemCode = conobj.Item_SubNo;
                    plu.Department = Utils.ToIntEx(conobj.PRCode);
                    plu.Name1 = conobj.Item_name;
                    plu.Label1 = 1;//标签1
                    plu.Label2 = 0;//标签2
                    plu.BarcodeType1 = typeCode;
                    plu.BarcodeType2 = 0;
                    plu.UnitPrice = conobj.Item_Price;
                    plu.WeightUnit = PriceUnit;
                    plu.TareWeight = 0;
                    // Negative shelf-life values are clamped to 0 before being written.
                    if (conobj.ValDate < 0)
                    {
                        plu.ValidDays = 0;
                    }
                    else
                        plu.ValidDays = conobj.ValDate;
                    plu.ValidDateCountF = 0;
                    PluList.Add(plu);

                    //热键开启
                    if (Utils.ToIntEx(conobj.Item_SubNo) <= intKey)
                    {
                        foreach (HotKey key in listkey)
                        {
                            if (key.Index == Utils.ToIntEx(conobj.Item_SubNo) - 1)
                            {
                                key.Value = Utils.ToIntEx(conobj.Item_SubNo) - 1;
                                break; ;
                            }
                        }
                    }
                }

                // Departments 1 to 99 are written with an ID only; Name stays null and becomes an
                // empty column in the file.
                for (int i = 1; i <= 99; i++)
                {
                    deptList.Add(new Department() { ID = i });
                }
                // All three files live in the working directory and are deleted and rewritten on
                // each call; ClearData later points the SDK at the same PLU.txt.
                string deptStr = System.IO.Path.Combine(Environment.CurrentDirectory, "Department.txt");
                string pluStr = "PLU.txt";
                string pluPath = System.IO.Path.Combine(Environment.CurrentDirectory, pluStr);
                string keyStr = "hotKey.txt";
                string keyPath = System.IO.Path.Combine(Environment.CurrentDirectory, keyStr);

                //保存txt
                if (File.Exists(deptStr))
                {
                    File.Delete(deptStr);
                }
                // FileOP.WriteLine2 receives one string per line: a header of property names, then
                // one row per record.
                FileOP.WriteLine2(deptStr, FormatDept(deptList));
                //保存txt
                if (File.Exists(pluStr))
                {
                    File.Delete(pluStr);
                }
                FileOP.WriteLine2(pluPath, FormatPLU(PluList));
                //保存txt
                if (File.Exists(keyStr))
                {
                    File.Delete(keyStr);
                }
                FileOP.WriteLine2(keyStr, FormatKey(listkey));

                // The department download result is not checked, and the PLU download runs
                // whatever its outcome.
                setFilesAction(ip, deptStr, 1, 0);

                var restr = setFilesAction(ip, pluPath, 0, 0);
                res.errMsg = "PLU下发" + restr;
                // Hotkeys go out only when the PLU result text contains "成功" and the caller asked
                // for them with isDownKey.
                if (restr.Contains("成功") & isDownKey)
                {
                    var ResKey = setFilesAction(ip, keyPath, 3, 0);
                    res.errMsg = "热键下发" + ResKey;
                }
                res.bResult = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBYiJiaYiAi), ex);
                res.errMsg = "下发数据异常";
            }
            finally
            {
                SDK_Finalize();
            }
            return res;
        }

        /// <summary>
        /// 清除
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public Result ClearData(string ip)
        {
            /*
             * 物品PLU（数据类型=0），Department部门（数据类型=1），  2.Unit计价单位
                    3.Hotkey热键（数据类型=3）
                    4.CustomBarcode自定义条码（数据类型=4）。
                    5.Note1追加文本1（数据类型=5），6追加文本2, 7追加文本3,8追加文本4,HeaderInfo标题（数据类型=9）,
                    10.FooterInfo页脚（数据类型=10）,11.Advertisement广告（数据类型=11）
             */
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "失败";
            try
            {
                SDK_Initialize();
                // This check runs after SDK_Initialize, and the early return still passes through
                // finally, so SDK_Finalize stays paired with it.
                if (string.IsNullOrEmpty(ip))
                {
                    res.errMsg = "IP不能为空";
                    return res;
                }
                string pluStr = "PLU.txt";
                string pluPath = System.IO.Path.Combine(Environment.CurrentDirectory, pluStr);
                // Sends the PLU.txt path with data type 0 and action 2 (Sync_Action_Delete). This
                // method does not write the file itself, so its content is whatever an earlier
                // NetTraData call left there.
                var restr = setFilesAction(ip, pluPath, 0, 2);
                res.errMsg = "清除" + restr;
                res.bResult = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(EBRongDaLabel), ex);
                res.errMsg = "清除失败";
            }
            finally
            {
                SDK_Finalize();
            }
            return res;
        }

        /// <summary>
        /// 连接设备，测试【必备】
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public string setFilesAction(string ip, string sFileName, uint Datatypes, uint Actiontypes)
        {
            // Returns "成功" only when the device answers SDK_GetDevicesInfo and the last status the
            // callback recorded is 0. A device that does not answer returns "失败" without running a
            // task, and any other final code is appended as the error number. Exceptions are
            // rethrown for the caller to handle.
            string result = "失败";
            uint ipdword;

            // This call runs outside the try, so a malformed IP throws straight to the caller; an
            // address that yields 0 is still passed to SDK_GetDevicesInfo.
            ipdword = MakeHostToDWord(ip);

            try
            {
                uint datatypes = Convert.ToUInt32(Datatypes);
                var DeviceInfo1 = new TASSDKDeviceInfo();
                if (SDK_GetDevicesInfo(ipdword, ref DeviceInfo1))
                {
                    TASSDKOnProgressEvent onProgressEvent = new TASSDKOnProgressEvent(OnProgressEvent_WaitFor);
                    // Reset before each task so a code recorded by an earlier call does not decide
                    // this result; if no callback arrives, the value stays 0 and the result reads
                    // as success.
                    DownLoadState = 0;
                    // SDK_ExecTaskA starts the task with the Addr reported back in DeviceInfo1
                    // rather than ipdword. SDK_WaitForTask blocks until the task ends, so
                    // DownLoadState is read only after the callback's last update.
                    SDK_WaitForTask(SDK_ExecTaskA(DeviceInfo1.Addr, Actiontypes, datatypes, sFileName, onProgressEvent, null));
                    switch (DownLoadState)
                    {
                        case 0:
                            result = "成功";
                            break;
                        default:
                            result = "失败！错误号:" + DownLoadState.ToString();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Shared between OnProgressEvent_WaitFor, which overwrites it on every callback, and
        /// setFilesAction, which reads it after the wait. It holds only the most recent code, so
        /// the last callback of a task decides its result.
        /// </summary>
        uint DownLoadState = 0;
        /// <summary>
        /// 方法【必备】
        /// </summary>
        /// <param name="nErrorCode"></param>
        /// <param name="Index"></param>
        /// <param name="Total"></param>
        /// <param name="lpUserData"></param>
        public void OnProgressEvent_WaitFor(uint nErrorCode, UInt32 Index, UInt32 Total, IntPtr lpUserData)
        {
            var strInfo = "";
            // Stored before the switch, so codes without a message of their own are kept too. A
            // task whose final callback is SDK_Err_Progress (1) is therefore reported as failing
            // with number 1.
            DownLoadState = nErrorCode;
            switch (nErrorCode)
            {
                case SDK_Err_Success:
                    strInfo = string.Format("下发完成, 共下发: {0}条", Total);
                    break;
                case SDK_Err_Progress:
                    strInfo = string.Format("下发进度: {0}/{1}", Index, Total);
                    break;
                case SDK_Err_Terminate:
                    strInfo = "下发终止!";
                    break;
                case SDK_Err_CannotOpenInputFile:
                    strInfo = "无法打开输入文件";
                    break;
                case SDK_Err_CannotConnect:
                    strInfo = "无法连接";
                    break;
                default:
                    strInfo = "下发失败!";
                    break;
            }
            // Every callback, progress included, is logged through Log.WriteLog.
            Log.WriteLog(typeof(EBYiJiaYiAi), strInfo);
        }

        /// <summary>
        /// Builds tab-separated lines: a header of Department property names, then one row per
        /// department, with null values written as empty text. Each line ends with a trailing tab,
        /// for example header "ID\tName\t" and row "1\t\t". Header and rows both take GetProperties
        /// from the same type, so the columns line up.
        /// </summary>
        private List<string> FormatDept(List<Department> dept)
        {
            var listmsg = new List<string>();
            try
            {
                var strC = "";
                foreach (var item in typeof(Department).GetProperties())
                {
                    strC = strC + item.Name + "\t";
                }
                listmsg.Add(strC);
                foreach (var objrow in dept)
                {
                    strC = "";
                    foreach (PropertyInfo pi in objrow.GetType().GetProperties())
                    {
                        var q = pi.GetValue(objrow, null);
                        string strpi = "";
                        if (q != null)
                        {
                            strpi = Convert.ToString(q);
                        }
                        strC = strC + strpi + "\t";
                    }
                    listmsg.Add(strC);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listmsg;
        }

        /// <summary>
        /// Same layout as FormatDept for the hotkey table: the header "Index\tValue\t" followed by
        /// 300 rows such as "4\t4\t".
        /// </summary>
        private List<string> FormatKey(List<HotKey> listKey)
        {
            var listmsg = new List<string>();
            try
            {
                var strC = "";
                foreach (var item in typeof(HotKey).GetProperties())
                {
                    strC = strC + item.Name + "\t";
                }
                listmsg.Add(strC);
                foreach (var objrow in listKey)
                {
                    strC = "";
                    foreach (PropertyInfo pi in objrow.GetType().GetProperties())
                    {
                        var q = pi.GetValue(objrow, null);
                        string strpi = "";
                        if (q != null)
                        {
                            strpi = Convert.ToString(q);
                        }
                        strC = strC + strpi + "\t";
                    }
                    listmsg.Add(strC);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listmsg;
        }

        /// <summary>
        /// Same reflection-based layout for PLU records. Column order comes from the YijiayiPlu
        /// property order; unset int fields print as 0 and unset strings print as empty.
        /// </summary>
        private List<string> FormatPLU(List<YijiayiPlu> listCon)
        {
            var listmsg = new List<string>();
            try
            {
                var strC = "";
                foreach (var item in typeof(YijiayiPlu).GetProperties())
                {
                    strC = strC + item.Name + "\t";
                }
                listmsg.Add(strC);
                foreach (var objrow in listCon)
                {
                    strC = "";
                    foreach (PropertyInfo pi in objrow.GetType().GetProperties())
                    {
                        var q = pi.GetValue(objrow, null);
                        string strpi = "";
                        if (q != null)
                        {
                            strpi = Convert.ToString(q);
                        }
                        strC = strC + strpi + "\t";
                    }
                    listmsg.Add(strC);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listmsg;
        }

        /// <summary>
        /// One row of Department.txt; its two properties become the file's two columns.
        /// </summary>
        public class Department
        {

            /// <summary>
            /// 部门ID 1<=ID<=99
            /// </summary>
            public int ID
            { get; set; }
            /// <summary>
            /// 名称[长度限制48]	(Name = Department<ID>)
            /// </summary>
            public string Name
            { get; set; }
        }
        /// <summary>
        /// One row of hotKey.txt, of which NetTraData fills 300.
        /// </summary>
        public class HotKey
        {
            /// <summary>
            /// 热键索引
            /// </summary>
            public int Index
            { get; set; }
            /// <summary>
            /// 数值
            /// </summary>
            public int Value
            { get; set; }
        }
        /// <summary>
        /// One row of PLU.txt. Property names form the header and their declaration order fixes the
        /// columns, so adding, removing or reordering a property changes the file layout sent to
        /// the scale.
        /// </summary>
        public class YijiayiPlu
        {
            public int LFCode
            { get; set; }
            public string ItemCode
            { get; set; }
            public int Department
            { get; set; }

            public string Name1
            { get; set; }

            public string Name2
            { get; set; }

            public string Name3
            { get; set; }

            public int Label1
            { get; set; }

            public int Label2
            { get; set; }

            /// <summary>
            /// Held as text: NetTraData writes "02" or "07" here, while BarcodeType2 stays the
            /// integer 0.
            /// </summary>
            public string BarcodeType1
            { get; set; }

            public int BarcodeType2
            { get; set; }

            public decimal UnitPrice
            { get; set; }

            public int WeightUnit
            { get; set; }

            public int TareWeight
            { get; set; }

            public string ProducedDateTime
            { get; set; }

            public int PackageDate
            { get; set; }

            public int PackageTime
            { get; set; }

            public int ValidDays
            { get; set; }

            public int FreshDays
            { get; set; }

            public int ValidDateCountF
            { get; set; }

            public int ProducedDateF
            { get; set; }

            public int PackageDateF
            { get; set; }

            public int ValidDateF
            { get; set; }

            public int FreshDateF
            { get; set; }

            public int DiscountFlag
            { get; set; }

            public decimal DiscountUnitPrice
            { get; set; }

            public string DiscountStartDateTime
            { get; set; }

            public string DiscountEndDateTime
            { get; set; }
        }
    }
}
