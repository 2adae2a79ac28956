/*
 * Drives the native bpaas_api.dll NFC tap SDK for the POS. InitializeTapToConnect reads the enable
 * setting and makes sure a helper process is running, starting it from disk or downloading and
 * installing it first. It then looks for a supported USB reader, checks the DLL's signature and
 * calls InitializeABCP, which calls abcp_init and polls until the static OnFinish callback raises
 * a flag and records status in SysPara.TapToAbcpInitStatus. BpaaSCashierTrigger requires that
 * status, builds a goods list on a background task and calls BPaaSCashier, which serializes the
 * request and blocks in StartServiceAndWait until OnFinishStartService signals an event or the
 * timeout passes. Callback results live in static fields shared by every instance, and each call
 * resets them before starting.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;

using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Management;
using System.Diagnostics;

namespace MILELOR.Cloud.POS.Pay.WPayNew
{
    /// <summary>
    /// Instances hold only the disposed flag and the NFC_OnServiceFinished event; all callback
    /// state and handles are static.
    /// </summary>
    public class NFCAlone : IDisposable
    {
        private bool _disposed = false;
        #region 私有静态变量

        /// <summary>
        /// Cdecl so the native SDK can call it directly. sub_msg arrives as a raw pointer that
        /// IntPtrToString decodes as UTF-8, while sub_code and result are marshalled as ANSI
        /// strings. Both init delegate types share this signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnProcessAbcpInitCallback(IntPtr p_arg, int code, [MarshalAs(UnmanagedType.LPStr)] string sub_code,
                                   IntPtr sub_msg, [MarshalAs(UnmanagedType.LPStr)] string result);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnFinishAbcpInitCallback(IntPtr p_arg, int code, [MarshalAs(UnmanagedType.LPStr)] string sub_code,
                                   IntPtr sub_msg, [MarshalAs(UnmanagedType.LPStr)] string result);
        /// <summary>
        /// Static references keep the delegates reachable while native code holds their function
        /// pointers. If they were collected, a later callback would jump into freed memory.
        /// </summary>
        private static OnProcessAbcpInitCallback _processCallback;
        private static OnFinishAbcpInitCallback _finishCallback;
        /// <summary>
        /// GCHandle.Alloc references to the init delegates, taken in InitializeABCP.
        /// </summary>
        private static GCHandle _gchProcessAbcpInit;
        private static GCHandle _gchFinishAbcpInit;


        // 全局静态变量，用于保存回调函数的返回值 
        private static int abcp_init_code = -1;
        /// <summary>
        /// These fields and abcp_init_code are reset by InitializeABCP before abcp_init and copied
        /// into its BizNFCResult after the wait.
        /// </summary>
        private static string abcp_init_sub_code = string.Empty;
        private static string abcp_init_subMsg = string.Empty;
        private static string abcp_init_result = string.Empty;
        /// <summary>
        /// Filled by OnProcess and OnFinish on the SDK's callback thread and merged into
        /// InitializeABCP's log after the wait.
        /// </summary>
        private static List<string> abcp_init_log = new List<string>();
        /// <summary>
        /// Guards abcp_init_log between the callback thread and InitializeABCP.
        /// </summary>
        private static readonly object abcp_init_log_lock = new object();

        /// <summary>
        /// Only means OnFinish has run, not that it succeeded. The outcome is in
        /// SysPara.TapToAbcpInitStatus. It is written with Volatile.Write and polled with
        /// Volatile.Read so the callback thread's write is seen by the waiting thread.
        /// </summary>
        private static bool abcp_init_success = false; // 标志回调是否已执行完成
        #endregion

        #region 内部Dll方法
        //abcp_init_trigger的回调函数
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnProcessAbcpStartCallback(IntPtr p_arg, int code, [MarshalAs(UnmanagedType.LPStr)] string sub_code,
                                   IntPtr sub_msg, [MarshalAs(UnmanagedType.LPStr)] string result);


        //abcp_init_trigger的回调函数
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void OnFinishAbcpStartCallback(IntPtr p_arg, int code, [MarshalAs(UnmanagedType.LPStr)] string sub_code,
                                   IntPtr sub_msg, [MarshalAs(UnmanagedType.LPStr)] string result);

        /// <summary>
        /// The finish delegate is bound to the instance method OnFinishStartService, so this static
        /// field points at whichever instance last called StartServiceAndWait.
        /// </summary>
        private static OnProcessAbcpStartCallback _processAbcpStartCallback;
        private static OnFinishAbcpStartCallback _finishAbcpStartCallback;
        private static GCHandle _gchProcessAbcpStart;
        private static GCHandle _gchFinishAbcpStart;
        #endregion

        //
        // 摘要: 
        //     验证DLL的数字签名是否有效
        //
        // 参数: 
        //   filePathName:
        //     需要验证的DLL路径
        //
        // 返回结果: 
        //     0 数字证书无效 1 数字证书有效
        /// <summary>
        /// 验证DLL的数字签名是否有效
        /// </summary>
        /// <param name="filePathName">DLL路径</param>
        /// <returns>0：无效 ，1:有效</returns>
        [DllImport("BWTrustLib.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int CheckTrust(string filePathName);


        /// <summary>
        /// Manual-reset event, so it stays signalled until the next Reset. StartServiceAndWait
        /// resets it, OnFinishStartService sets it.
        /// </summary>
        private static ManualResetEvent _serviceCompletedEvent = new ManualResetEvent(initialState: false);
        /// <summary>
        /// The _service* fields are written by OnFinishStartService before it sets the event and
        /// are read by StartServiceAndWait after WaitOne returns.
        /// </summary>
        private static bool _serviceSuccess = false;
        private static string _serviceSubCode = "";
        private static string _serviceSubMsg = "";
        private static string _serviceResult = ""; // 写入回调函数result

        #region 内部动态Dll方法
        //
        // 摘要: 
        //     bpaas 核心sdk初始化
        //
        // 参数: 
        //   p_arg:
        //     调用方自定义参数传入
        //
        //   app_id:
        //     应用ID （需开发者申请）, 鉴权信息
        //   app_version: 
        //     应用版本号 (格式为 :Major.Minor.build , 其中 Major与Minor需开发者申请, build wei当前编译版本号)
        //   _processCallback:
        //      执行过程中的回调
        //   _finishCallback:
        //     执行成功或失败时的回调
        //
        // 返回结果: 
        //     异常退出 -1
        //     准备退出 1
        //     正常退出/already running exit 0
        [DllImport("bpaas_api.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int abcp_init(IntPtr p_arg, string app_id, string app_version, string json_param, OnProcessAbcpInitCallback on_process, OnFinishAbcpInitCallback on_finish);


        //
        // 摘要: 
        //     通过标准方式调用服务
        //
        // 参数: 
        //   p_arg:
        //     调用方自定义参数传入
        //
        //   app_id:
        //     应用ID （需开发者申请）, 鉴权信息
        //   serviceCode: 
        //     建议使用ServiceProtocol.serviceCode定义的servicecode
        //         如果使用第三方服务，则需保证serviceCode真实可用，否则无法正常调用
        //   param: 
        //     调起服务时需要传入的json格式参数字符串，不同服务需要的参数格式可能有不同，
        //     每项字段用双引号标识，序列化 Json字符串时注意使用斜杠 将双引号标识出来
        //     可参考以下传参方式:
        //      param = "{\"page\":\"selectPay\",\"bpaasExecutor\":\"nfc\",\"operateType\":\"show\",
        //      \"params\":\"{\\\"tradeNo\\\": \\\"55915924230772031488067584\\\",\\\"cashierType\\\":\\\"customer\\\",\\\"enableSendHid\\\":true,
        //      \\\"totalFee\\\":\\\"0.01\\\",\\\"subject\\\":\\\"BPaaS TEST SUBJECT\\\",\\\"height\\\":480,\\\"width\\\":320,
        //      \\\"__bpaas_ipc_timeout__\\\":-1,\\\"extInfo\\\":\\\"{useBarcode:true}\\\"}\",\"__bpaas_ipc_timeout__\":-1,\"extInfo\":\"\"}";
        //   _processCallback:
        //      执行过程中的回调
        //   _finishCallback:
        //     执行成功或失败时的回调
        //
        // 返回结果: 
        //      无返回值，执行成功或失败的结果从回调函数返回
        [DllImport("bpaas_api.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void abcp_start_service(System.IntPtr p_arg, string app_id, string service_code, string json_param, OnProcessAbcpStartCallback on_process, OnFinishAbcpStartCallback on_finish);


        #endregion


        #region 公共方法

        #region 初始化碰一碰服务
        /// <summary>
        /// 初始化碰一碰服务
        /// </summary>
        public BizNFCResult InitializeTapToConnect()
        {
            // Starts as failure so every early return below reports bResult false.
            var result = new BizNFCResult();
            result.bResult = false;
            result.errMsg = "初始化碰一碰服务失败";

            // Collected here and written once in the finally block, so early returns are logged
            // too.
            var log = new List<string>();
            // Reused as the out target for each helper's messages.
            List<string> errMsg = new List<string>();

            log.Add("**********************************");
            log.Add("初始化碰一碰服务");

            try
            {
                // A blank setting defaults to "1".
                string tryABCP = SysPara.IsApplyAloneNFC.ToString();
                if (string.IsNullOrWhiteSpace(tryABCP))
                {
                    tryABCP = "1";
                }
                // Stored so BpaaSCashierTrigger can check the mode later.
                SysPara.TapToAbcpeNableMode = tryABCP;

                // "2" stops here and any value other than "0" or "1" stops below. Both "0" and "1"
                // go on to initialize, but BpaaSCashierTrigger later refuses "0", so only "1"
                // allows cashier calls. Example: a blank setting becomes "1" and takes the full
                // path.
                if (string.IsNullOrEmpty(tryABCP) || tryABCP == "2")
                {
                    log.Add($"碰一碰功能未启用（参数1007）");
                    result.bResult = false;
                    result.errMsg = $"碰一碰功能未启用（参数1007）";
                    return result;
                }
                else if (tryABCP != "0" && tryABCP != "1")
                {
                    log.Add("参数1007值无效，禁用碰一碰");
                    result.bResult = false;
                    result.errMsg = $"参数1007值无效，禁用碰一碰";
                    return result;
                }

                // 1. 关键进程检测
                List<string> keyProcesses = new List<string> { "iot_monitor", "iot_service_shell" };

                // True if a process with either name exists, so finding just one skips the start
                // step.
                if (!IsProcessRunning(keyProcesses))
                {
                    log.Add("碰一碰服务未运行，尝试启动或安装...");

                    // Only this fixed location is tried, both before and after installing.
                    List<string> searchPaths = new List<string>
                {
                    @"C:\opt\pos\iotsdk\iot_service_shell.exe"
                };

                    // TryStartFromLocal succeeds as soon as Process.Start returns without
                    // throwing; it does not wait for the service to be up.
                    if (!TryStartFromLocal(searchPaths, out errMsg))
                    {
                        log.AddRange(errMsg);
                        log.Add("本地未找到可执行文件，开始下载安装...");

                        // Downloads from SysPara.nfcDownLoad, requires a valid signature on the
                        // installer, runs it elevated and waits for it to exit.
                        if (!InstallAbcp(out errMsg))
                        {
                            log.Add("安装失败，无法启用碰一碰");
                            result.bResult = false;
                            result.errMsg = "安装失败，无法启用碰一碰";
                            return result;
                        }

                        if (!TryStartFromLocal(searchPaths, out errMsg))
                        {
                            log.AddRange(errMsg);
                            log.Add("下载安装后,重新启动碰一碰服务失败...");
                            result.bResult = false;
                            result.errMsg = "下载安装后,重新启动碰一碰服务失败...";
                            return result;
                        }
                    }
                    else
                    {
                        // On a successful start, errMsg holds the "started" line, so it is logged
                        // too.
                        log.AddRange(errMsg);
                    }
                }
                else
                {
                    log.Add("碰一碰服务已在运行");
                }

                // 2. 详细USB检测

                if (!DetectUsbDevice(out errMsg))
                {
                    // Detection runs only after the helper process step has passed.
                    log.AddRange(errMsg);
                    log.Add("未检测到碰一碰设备，请检查硬件连接");
                    result.bResult = false;
                    result.errMsg = "未检测到碰一碰设备，请检查硬件连接";
                    return result;
                }

                // 3. 安全校验
                if (!VerifyDllIntegrity(out errMsg))
                {
                    // A failed check stops here, before any call into bpaas_api.dll in this
                    // method.
                    log.AddRange(errMsg);
                    log.Add("安全警告：bpaas_api.dll 校验失败，可能被篡改！");
                    result.bResult = false;
                    result.errMsg = "安全警告：bpaas_api.dll 校验失败，可能被篡改！";
                    return result;
                }


                // 4. 初始化
                var param = new {
                    CID = SysPara.bpassSign,
                    pageMode = 0
                };
                // JSON passed to abcp_init as json_param, carrying SysPara.bpassSign as CID and
                // pageMode 0.
                string param1 = MILELOR.Utility.JsonHelp.ToString(param);

                // Blocks until the init callback runs. InitializeABCP writes its own log lines, so
                // the errMsg it returns is not added here.
                var initResult = InitializeABCP(SysPara.appid, SysPara.nfcVerson, param1, out errMsg);
                // Mirrors this method's result; SysPara.TapToAbcpInitStatus is set separately by
                // OnFinish.
                SysPara.TapToConnectInited = initResult.bResult;
                if (!initResult.bResult)
                {
                    log.Add("碰一碰服务初始化失败:" + initResult.errMsg);
                    result.errMsg = "碰一碰服务初始化失败:" + initResult.errMsg;
                    result.bResult = false;
                    return result;
                }
                log.Add($"碰一碰服务初始化成功");

                result.errMsg = $"碰一碰服务初始化成功";
                result.bResult = true;
                return result;
            }
            catch (Exception ex)
            {
                // Falls through to the return after finally.
                log.Add("初始化异常:" + ex.Message);
                result.errMsg = "初始化异常:" + ex.Message;
                result.bResult = false;
            }
            finally
            {
                // The log always holds the two header lines, so it is always written.
                if (log.Count > 0)
                {
                    MILELOR.Utility.Log.WritePayLog(string.Join(Environment.NewLine, log));
                }
            }
            return result;
        }
        #endregion

        #region 收银台消费提示
        /// <summary>
        /// 碰一碰支付 触发消费类型
        /// </summary>
        /// <param name="amtItem"></param>
        /// <param name="operateType"></param>
        /// <returns></returns>
        public BizNFCResult BpaaSCashierTrigger(NfcAmtItem amtItem, string operateType = "show")
        {
            // Failure is the default.
            var bizResult = new BizNFCResult();
            bizResult.bResult = false;
            bizResult.errMsg = $"扫码后调用碰一碰服务失败";
            var logs = new List<string>();

            try
            {
                // 前置条件检查
                if (!SysPara.TapToAbcpInitStatus)
                {
                    // TapToAbcpInitStatus becomes true only when OnFinish sees code 0 or 1000.
                    logs.Add("碰一碰初始化失败,不可调用");
                    bizResult.bResult = false;
                    bizResult.errMsg = "碰一碰初始化失败,不可调用";
                    return bizResult;
                }
                else if (SysPara.TapToAbcpeNableMode == "0")
                {
                    // Mode "0" passes initialization but is refused here.
                    logs.Add("碰一碰服务不可调用");
                    bizResult.bResult = false;
                    bizResult.errMsg = $"碰一碰服务不可调用";
                    return bizResult;
                }

                // 使用Task调用方法
                var task = Task.Factory.StartNew(() =>
                    {
                        // Runs on a thread-pool task, so this caller is not held up by
                        // StartServiceAndWait's wait of up to 30 seconds. The task's BizNFCResult
                        // is never read; the outcome reaches callers through
                        // NFC_OnServiceFinished.
                        try
                        {
                            List<GoodDetail> goodDetailList = new List<GoodDetail>();
                            // Only show and update send goods; other operate types send an empty
                            // list.
                            if (operateType == "show" || operateType == "update")
                            {
                                // A null amtItem or an empty or null SaleDetail turns a show or
                                // update into "pop" with no goods.
                                if (amtItem?.SaleDetail?.Count > 0)
                                {
                                    foreach (var item in amtItem.SaleDetail)
                                    {
                                        // The title falls back from name to barcode to subno,
                                        // taking the first that is not null.
                                        var good = item.item_name ?? item.item_barcode ?? item.item_subno;
                                        var outGoodsId = item.item_id.ToString();
                                        GoodDetail goodDetail = new GoodDetail();
                                        goodDetail.title = good;
                                        // E.g. a real_amt of 3.5 becomes "3.50".
                                        goodDetail.price = item.real_amt.ToDecimal().ToString("0.00");
                                        goodDetail.outGoodsId = outGoodsId;
                                        goodDetail.quantity = item.sub_qty.ToDecimal().ToString("0.00");
                                        goodDetailList.Add(goodDetail);
                                    }
                                }
                                else
                                {
                                    // This assignment changes the captured operateType that is
                                    // passed to BPaaSCashier below.
                                    operateType = "pop";
                                }
                            }

                            var sheet_no = amtItem.SheetNo;
                            // Runs on the task's thread and blocks it until the service answers or
                            // times out.
                            return this.BPaaSCashier(sheet_no, goodDetailList, amtItem.TotalAmt, operateType);
                        }
                        catch (Exception ex)
                        {
                            MILELOR.Utility.Log.WritePayLog($"BpaaSCashierTrigger执行异常:{ex.Message}");
                            var errResult = new BizNFCResult();
                            errResult.bResult = false;
                            errResult.errMsg = $"BpaaSCashierTrigger执行异常:{ex.Message}";
                            return errResult;
                        }
                    });
                // 添加异常处理和资源释放
                task.ContinueWith(t =>
                {
                    // Disposes the task after it completes; any failure while disposing is
                    // ignored.
                    try
                    {
                        t?.Dispose();
                    }
                    catch { }
                }, TaskScheduler.Default);

                // Reached right after the task is queued and before it finishes, so this return
                // value does not reflect the service outcome.
                bizResult.bResult = false;
                bizResult.errMsg = $"扫码后调用碰一碰服务失败";
            }
            catch (Exception ex)
            {
                // Catches only failures that happen while the task is being queued; errors inside
                // the task are handled by its own catch.
                bizResult.errMsg = "扫码后调用碰一碰服务:" + ex.Message;
                bizResult.bResult = false;
            }
            finally
            {
                if (logs.Count > 0)
                {
                    MILELOR.Utility.Log.WritePayLog(string.Join(Environment.NewLine, logs));
                }
            }

            return bizResult;
        }


        /// <summary>
        /// 碰一碰支付
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="goods"></param>
        /// <param name="amount"></param>
        /// <param name="operateType"></param>
        /// <returns></returns>
        public BizNFCResult BPaaSCashier(string sheet_no, List<GoodDetail> goods, decimal amount, string operateType = "show")
        {
            // Failure is the default.
            BizNFCResult bizResult = new BizNFCResult();
            bizResult.bResult = false;
            bizResult.errMsg = $"扫码后调用碰一碰服务失败";
            List<string> logs = new List<string>();

            try
            {
                string appId = SysPara.appid;
                string appVersion = SysPara.nfcVerson;
                ServiceRequest request = new ServiceRequest();
                request.bpaasExecutor = "nfc";
                // -1 for the IPC timeout field, as in the sample request in the abcp_start_service
                // notes.
                request.__bpaas_ipc_timeout__ = -1;
                request.page = "cashier"; // 页面类型
                request.operateType = operateType; // 操作类型，无此字段则默认为show

                // E.g. a softid of 12 gives saasMerchantID "PC12"; a Trade value of 2 with
                // AppVersion "5.1" gives saasVersion "PC25.1".
                var sassInfo = new SassInfo()
                {
                    saasMerchantID = "PC" + SysPara.softid.ToString(),
                    saasVersion = $"PC{(int)SysPara.Trade}{SysPara.AppVersion}",
                    saasTradeStatus = 3,
                    orderID = sheet_no,
                    appID = appId,
                };
                // Amount is formatted to two decimals, e.g. 12.5m becomes "12.50".
                var parm = new ServiceParams
                {
                    amount = amount.ToString("0.00"),// 要求格式固定为%.2f
                    tradeNo = sheet_no,
                    cashierType = "customer", // 收银类型
                    enableSendHid = true, // 是否启用Hid消息,启用后推送HID消息_aliGatewayPayResult
                    saasInfo = sassInfo,
                };
                // May be an empty list, as for "pop".
                parm.goods = goods;
                // 将方法参数序列化到方法参数Params字段中去
                request.@params = JsonHelp.ToString<ServiceParams>(parm);
                request.extInfo = string.Empty;

                string json_param_BPaaSCashier = JsonHelp.ToString<ServiceRequest>(request);

                // The service code handed to abcp_start_service.
                var serviceCode = "BPaaSCashier";
                // 调用
                ServiceResult result = StartServiceAndWait(appId, serviceCode, json_param_BPaaSCashier);

                // Success means OnFinishStartService saw code 0. Timeouts and exceptions give
                // false. SubCode and SubMsg are not carried into bizResult.
                if (result.Success)
                {
                    bizResult.bResult = true;
                    bizResult.errMsg = $"扫码后调用碰一碰服务成功";
                    return bizResult;
                }
                else
                {
                    bizResult.bResult = false;
                    bizResult.errMsg = $"扫码后调用碰一碰服务失败";
                    return bizResult;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a failed result with the message appended.
                bizResult.errMsg = "扫码后调用碰一碰服务:" + ex.Message;
                bizResult.bResult = false;
            }
            finally
            {
                if (logs.Count > 0)
                {
                    MILELOR.Utility.Log.WritePayLog(string.Join(Environment.NewLine, logs));
                }
            }
            return bizResult;
        }


        #endregion

        #region 底层初始化调用+日志
        /// <summary>
        /// Static. Calls abcp_init, then blocks the calling thread, checking every 100 ms until
        /// OnFinish has run; the wait ends only when that callback arrives. Success is read from
        /// SysPara.TapToAbcpInitStatus.
        /// </summary>
        public static BizNFCResult InitializeABCP(string appId, string appVersion,
            string jsonParam, out List<string> logs)
        {
            // Failure is the default; a nonzero abcp_init return leaves it unchanged.
            BizNFCResult bizResult = new BizNFCResult();
            bizResult.bResult = false;
            bizResult.errMsg = "ABCP初始化失败";
            logs = new List<string>();
            // FFFFFFF prints fractional seconds with trailing zeros dropped.
            var key1 = $"[INFO]【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】 appId:{appId},appVersion:{appVersion},jsonParam:{jsonParam}";
            logs.Add(key1);

            try
            {
                // 开启ABCP服务
                _processCallback = OnProcess;
                // Static fields plus GCHandles keep both delegates alive while the SDK holds their
                // pointers.
                _finishCallback = OnFinish;
                _gchProcessAbcpInit = GCHandle.Alloc(_processCallback);
                _gchFinishAbcpInit = GCHandle.Alloc(_finishCallback);

                // 在调用DLL前，重置全局变量 
                abcp_init_code = -1;
                abcp_init_sub_code = string.Empty;
                abcp_init_subMsg = string.Empty;
                abcp_init_result = string.Empty;
                // Cleared before the call so a flag left from an earlier run cannot end this run's
                // wait at once.
                abcp_init_success = false;
                // Set to false so that only this run's OnFinish can report success.
                SysPara.TapToAbcpInitStatus = false;
                abcp_init_log = new List<string>();

                abcp_init_log.Clear();
                // 方法调用
                var key3 = $"【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】abcp_init 开始调用";
                logs.Add(key3);


                // 方法调用
                Stopwatch stopwatch = new Stopwatch();
                // Times the call and the wait for the log lines.
                stopwatch.Restart();
                // Per the abcp_init notes, 0 means a normal start or already running, 1 means
                // preparing to exit and -1 an abnormal exit. Any nonzero return is logged and
                // skips the wait, so bResult stays false and the code fields keep their defaults.
                int result = abcp_init(IntPtr.Zero, appId, appVersion, jsonParam, _processCallback, _finishCallback);
                if (result != 0)
                {
                    stopwatch.Stop();
                    logs.Add($"[ERROR]【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】 abcp_init 调用失败，返回码: {result} [{stopwatch.ElapsedMilliseconds}毫秒]");
                }
                else
                {
                    logs.Add($"[INFO]【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】  abcp_init 调用成功，等待异步回调...");
                    // 等待回调完成
                    while (!Volatile.Read(ref abcp_init_success))
                    {
                        // E.g. if OnFinish runs 350 ms after the call, the loop sees the flag on
                        // its fourth pass, about 400 ms in.
                        Thread.Sleep(100); // 每隔100毫秒检查一次，提高检查灵敏度 
                    }

                    // OnFinish set this before raising abcp_init_success, so the value is final
                    // here.
                    if (SysPara.TapToAbcpInitStatus)
                    {
                        bizResult.bResult = true;
                        bizResult.errMsg = "初始化成功";
                        logs.Add($"[INFO]【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】 abcp_init 初始化成功，[{stopwatch.ElapsedMilliseconds}毫秒]");
                    }
                    else
                    {
                        bizResult.bResult = false;
                        bizResult.errMsg = "初始化失败";
                        stopwatch.Stop();
                        logs.Add($"[ERROR]【{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF")}】 abcp_init 初始化失败，[{stopwatch.ElapsedMilliseconds}毫秒]");
                    }

                    // Copies the abcp_init_* statics as they stand after the wait.
                    bizResult.code = abcp_init_code;
                    bizResult.result = abcp_init_result;
                    bizResult.sub_code = abcp_init_sub_code;
                    bizResult.sub_msg = abcp_init_subMsg;
                    // Locked because OnProcess may still be appending on the callback thread.
                    lock (abcp_init_log_lock)
                    {
                        logs.AddRange(abcp_init_log);
                    }
                }
            }
            catch (DllNotFoundException)
            {
                // Thrown on the first P/Invoke when bpaas_api.dll cannot be loaded.
                logs.Add("[ERROR]【" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF") + "】  找不到 bpaas_api.dll。请确保DLL文件在程序目录下。");
                bizResult.errMsg = "[ERROR] 找不到 bpaas_api.dll。请确保DLL文件在程序目录下。";
                bizResult.bResult = false;
            }
            catch (Exception ex)
            {
                logs.Add("[ERROR]【" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss FFFFFFF") + "】 发生异常: " + ex.Message);
                bizResult.errMsg = "[ERROR] 发生异常: " + ex.Message;
                bizResult.bResult = false;
            }
            finally
            {
                // logs always holds the parameter line, so this always writes.
                if (logs.Count > 0)
                {
                    MILELOR.Utility.Log.WritePayLog(string.Join(Environment.NewLine, logs));
                }
            }

            return bizResult;
        }

        /// <summary>
        /// 初始化接口 bizStatus 执行中的回调函数
        /// </summary>
        /// <param name="p_arg"></param>
        /// <param name="code"></param>
        /// <param name="sub_code"></param>
        /// <param name="sub_msg"></param>
        /// <param name="result"></param>
        private static void OnProcess(IntPtr p_arg, int code, string sub_code, IntPtr sub_msg, string result)
        {
            // Runs on the SDK's thread for progress events; it only logs and does not touch the
            // wait flag.
            lock (abcp_init_log_lock)
            {
                abcp_init_log.Add($"[abcp_init_OnFinish 执行中] code: {code}, sub_code: {sub_code}, string: {IntPtrToString(sub_msg)} result:{result}");
            }
        }

        /// <summary>
        /// 初始化接口 bizStatus 异步回调
        /// </summary>
        /// <param name="p_arg"></param>
        /// <param name="code"></param>
        /// <param name="sub_code"></param>
        /// <param name="sub_msg"></param>
        /// <param name="result"></param>
        private static void OnFinish(IntPtr p_arg, int code, string sub_code, IntPtr sub_msg, string result)
        {
            // 将回调函数的返回值赋给全局静态变量 
            var msg = IntPtrToString(sub_msg);
            // The status and log entry are recorded under the lock before the flag below is
            // raised.
            lock (abcp_init_log_lock)
            {
                abcp_init_log.Add($"[abcp_init_OnFinish 执行完成] code: {code}, subCode: {sub_code}, subMsg: {msg}, result: {result}");
                // Both 0 and 1000 count as success. Any other code leaves TapToAbcpInitStatus false,
                // as InitializeABCP set it before the call.
                if (code == 0 || code == 1000)
                {
                    abcp_init_log.Add("[abcp_init_OnFinish][SUCCESS] ABCP 初始化成功！");
                    SysPara.TapToAbcpInitStatus = true;
                }
                else
                {
                    abcp_init_log.Add($"[abcp_init_FAILURE] ABCP 初始化失败！错误码: {sub_code}, 错误信息: {msg}");
                }
            }
            // Written last with release semantics, so once InitializeABCP reads true,
            // TapToAbcpInitStatus and the log entries are already visible.
            Volatile.Write(ref abcp_init_success, true);
        }


        /// <summary>
        /// abcp_start_service returns nothing. The outcome goes to OnFinishStartService, which
        /// raises NFC_OnServiceFinished. This waits up to timeoutMs for that callback and returns
        /// its result.
        /// </summary>
        public ServiceResult StartServiceAndWait(string appId, string serviceCode, string jsonParam, int timeoutMs = 30000)
        {
            // 重置全局状态
            _serviceCompletedEvent.Reset();
            // Cleared together with the event so that a signal or values left from an earlier call
            // are not taken as this call's result.
            _serviceSuccess = false;
            _serviceSubCode = "";
            _serviceSubMsg = "";
            _serviceResult = "";

            // Written once in the finally block on every path, including the timeout return.
            List<string> logs = new List<string>();
            logs.Add("调用ABCP服务");

            try
            {
                // 调用
                _processAbcpStartCallback = OnProcessStartService;
                // An instance method, so completion raises this instance's NFC_OnServiceFinished.
                _finishAbcpStartCallback = OnFinishStartService;

                // Handles from the previous call are freed before new ones are taken, so repeated
                // calls do not pile up handles.
                if (_gchProcessAbcpStart.IsAllocated)
                    _gchProcessAbcpStart.Free();
                if (_gchFinishAbcpStart.IsAllocated)
                    _gchFinishAbcpStart.Free();
                // Keeps the new delegates reachable while the SDK may still call them.
                _gchProcessAbcpStart = GCHandle.Alloc(_processAbcpStartCallback);
                _gchFinishAbcpStart = GCHandle.Alloc(_finishAbcpStartCallback);

                logs.Add($"[StartServiceAndWait 触发] 服务调用参数: {jsonParam}");
                logs.Add($"[StartServiceAndWait 触发] 服务调用参数: ...");

                // Returns without a result; the outcome comes only through the finish callback.
                abcp_start_service(IntPtr.Zero, appId, serviceCode, jsonParam, _processAbcpStartCallback, _finishAbcpStartCallback);

                logs.Add($"[StartServiceAndWait 触发] 已发起服务调用: {serviceCode}，等待结果...");

                // WaitOne returns false after timeoutMs (30000 by default). A callback that
                // arrives later still sets the fields and the event, and the next call's Reset
                // clears them.
                if (!_serviceCompletedEvent.WaitOne(timeoutMs))
                {
                    logs.Add($"[StartServiceAndWait 超时] {timeoutMs}毫秒内未收到服务结果");
                    return new ServiceResult(false, "TIMEOUT", "等待服务结果超时", "");
                }

                // Safe to read now, because OnFinishStartService wrote these fields before setting
                // the event.
                return new ServiceResult(
                    _serviceSuccess,
                    _serviceSubCode,
                    _serviceSubMsg,
                    _serviceResult
                );
            }
            catch (DllNotFoundException)
            {
                // Raised on the first P/Invoke if bpaas_api.dll cannot be loaded.
                logs.Add("[StartServiceAndWait ERROR] 找不到 bpaas_api.dll。请确保DLL文件在程序目录下。");
                return new ServiceResult(false, "DLL_NOT_FOUND", "找不到 bpaas_api.dll", "");
            }
            catch (Exception ex)
            {
                logs.Add("[StartServiceAndWait ERROR] 发生异常: " + ex.Message);
                return new ServiceResult(false, "EXCEPTION", ex.Message, "");
            }
            finally
            {
                // logs always has entries, so this always writes.
                if (logs.Count > 0)
                {
                    MILELOR.Utility.Log.WritePayLog(string.Join(Environment.NewLine, logs));
                }
            }
        }


        // C#回调函数实现
        private static void OnProcessStartService(IntPtr p_arg, int code, string sub_code, IntPtr sub_msg, string result)
        {
            // 中间进度回调（无需处理，等待完成回调即可）
            var msg = IntPtrToString(sub_msg);
            // Logs only; no shared state changes.
            MILELOR.Utility.Log.WritePayLog($"[OnProcessStartService 执行中]  code: {code}, sub_code: {sub_code}, subMsg: {msg} result:{result}");
        }

        /// <summary>
        /// Completion callback for abcp_start_service. Only code 0 counts as success here, unlike
        /// init, which also accepts 1000. It stores the fields, sets the event and then raises
        /// NFC_OnServiceFinished on whatever thread the SDK calls back on.
        /// </summary>
        private void OnFinishStartService(IntPtr p_arg, int code, string sub_code, IntPtr sub_msg, string result)
        {
            // 最终完成回调：捕获全流程结果
            string subMsg = IntPtrToString(sub_msg);
            MILELOR.Utility.Log.WritePayLog($"[OnProcessStartService 执行完成]  code: {code}, sub_code: {sub_code}, subMsg: {subMsg} result:{result}");

            // E.g. a code of 1000 gives false here.
            _serviceSuccess = code == 0;
            _serviceSubCode = sub_code;
            _serviceSubMsg = subMsg;
            _serviceResult = result;
            // The event is set before subscribers run, so the waiting caller is released even if a
            // handler is slow or throws. The event is also raised after StartServiceAndWait has
            // already returned TIMEOUT.
            _serviceCompletedEvent?.Set();

            //返回支付结果获取
            this.NFC_OnServiceFinished?.Invoke(code, sub_code, subMsg, result);
        }

        #endregion

        #endregion

        #region 检测碰一碰状态
        /// <summary>
        /// Returns true on the first name that has any running process. Names are given without
        /// ".exe", as GetProcessesByName expects.
        /// </summary>
        private bool IsProcessRunning(List<string> ProcessNames)
        {
            // 检查启动模式和运行进程
            foreach (string processName in ProcessNames)
            {
                if (Process.GetProcessesByName(processName).Length > 0)
                    return true; // 服务模式下进程已运行
            }
            return false; // 自动启动模式或进程未运行
        }

        /// <summary>
        /// Tries each existing path in order and returns true on the first Process.Start that does
        /// not throw. Missing files are skipped silently; a start failure is recorded and the next
        /// path is tried.
        /// </summary>
        private bool TryStartFromLocal(List<string> SearchPaths, out List<string> errMsg)
        {
            errMsg = new List<string>();

            foreach (string path in SearchPaths)
            {
                if (File.Exists(path))
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(path)
                        {
                            UseShellExecute = true
                        });
                        errMsg.Add("已启动本地服务: " + path);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        errMsg.Add("启动进程失败: " + ex.Message);
                    }
                }
            }
            // Appended only when no path started.
            errMsg.Add("进程未启动 ");
            return false;
        }

        /// <summary>
        /// Downloads the installer to a fixed temp file name, overwriting any earlier copy. It
        /// requires CheckTrust to return 1, then runs the installer with elevation and returns true
        /// once that process exits.
        /// </summary>
        private bool InstallAbcp(out List<string> logs)
        {
            string downloadUrl = SysPara.nfcDownLoad;

            logs = new List<string>();
            logs.Add("同步下载并安装,下载地址：" + downloadUrl);
            string tempPath = Path.Combine(Path.GetTempPath(), "abcp_release.exe");
            logs.Add("准备下载到本地位置：" + tempPath);

            //步骤1：下载
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    client.DownloadFile(downloadUrl, tempPath);
                }
                logs.Add("下载完成");
            }
            catch (Exception ex)
            {
                logs.Add("下载失败: " + ex.Message);
                return false;
            }

            //步骤1.1：校验安装包数字签名
            try
            {
                // Per the CheckTrust notes, 1 means a valid signature; any other value is treated
                // as failure.
                if (CheckTrust(tempPath) != 1)
                {
                    logs.Add("安装包数字签名验证失败: " + tempPath);
                    try
                    {
                        // A failed delete is ignored; the method still returns false.
                        File.Delete(tempPath);
                    }
                    catch { }
                    return false;
                }
                logs.Add("安装包数字签名验证成功");
            }
            catch (Exception ex)
            {
                logs.Add("安装包数字签名验证异常: " + ex.Message);
                return false;
            }

            //步骤2：安装
            try
            {
                var processInfo = new ProcessStartInfo(tempPath)
                {
                    Arguments = "",
                    UseShellExecute = true,
                    Verb = "runas" // 请求管理员权限
                };
                using (var process = Process.Start(processInfo))
                {
                    // Process.Start can return null under shell execute, hence the
                    // null-conditional.
                    process?.WaitForExit();
                }
                logs.Add("安装完成");
                return true;
            }
            catch (Exception ex)
            {
                logs.Add("安装执行失败: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Queries WMI for PnP entities whose DeviceID contains USB and returns true on the first
        /// one that carries either vendor ID.
        /// </summary>
        private bool DetectUsbDevice(out List<string> logs)
        {
            logs = new List<string>();

            try
            {
                logs.Add("检测碰一碰USB设备");
                using (var searcher = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '%USB%'"))
                {
                    List<string> supportedVids = new List<string> { "VID_248A", "VID_1782" };
                    foreach (ManagementObject device in searcher.Get())
                    {
                        // A null DeviceID becomes "" and matches nothing. Contains is ordinal and
                        // case-sensitive, so the IDs must contain these exact uppercase forms.
                        string deviceId = device["DeviceID"]?.ToString() ?? "";
                        foreach (string vid in supportedVids)
                        {
                            if (deviceId.Contains(vid))
                            {
                                logs.Add($"找到设备: {deviceId}");
                                return true;
                            }
                        }
                    }
                }
                logs.Add("未检测到碰一碰USB设备");
                return false;
            }
            catch (Exception ex)
            {
                logs.Add("USB检测异常: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks bpaas_api.dll in the application base directory; a missing file fails before
        /// CheckTrust is called.
        /// </summary>
        private bool VerifyDllIntegrity(out List<string> logs)
        {
            logs = new List<string>();
            logs.Add("校验DLL完整性");
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;

            string dllPath = Path.Combine(baseDir, "bpaas_api.dll");

            // 验证关键文件存在性
            if (!File.Exists(dllPath))
            {
                logs.Add(dllPath + " 不存在");
                return false;
            }

            // 判断签名真实性
            var tr = CheckTrust(dllPath);

            // Only 1 counts as valid; every other return, including 0, fails.
            if (tr == 1)
            {
                logs.Add("bpaas_api.dll 数字签名验证成功");
                return true;
            }
            else
            {
                logs.Add("bpaas_api.dll 数字签名验证失败");
                return false;
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Decodes a NUL-terminated native string as UTF-8. A zero pointer gives null; a read
        /// failure falls back to ANSI decoding and then to a fixed placeholder.
        /// </summary>
        private static string IntPtrToString(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero) return null;  // 显式返回 null 而非空字符串 
            try
            {
                int length = 0;
                // Counts bytes up to the terminator, e.g. 0x61 0x62 0x00 gives a length of 2 and
                // then "ab".
                while (Marshal.ReadByte(ptr, length) != 0)
                {
                    length++;
                }

                // A pointer straight at a terminator gives "", not null.
                if (length == 0) return "";

                byte[] bytes = new byte[length];
                Marshal.Copy(ptr, bytes, 0, length);
                return Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                // 最终回退方案
                try
                {
                    // Used when reading or decoding the bytes threw.
                    return Marshal.PtrToStringAnsi(ptr);
                }
                catch
                {
                    return "[Invalid String]";
                }
            }
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// 托管资源释放入口
        /// </summary>
        public void Dispose()
        {
            // Runs the shared logic once, then stops the finalizer from repeating it.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 核心释放逻辑
        /// </summary>
        /// <param name="disposing">true表示由用户显式调用Dispose，false表示由终结器调用</param>
        protected virtual void Dispose(bool disposing)
        {
            // After the first run, later Dispose calls and the finalizer do nothing.
            if (!_disposed)
            {
                // 释放非托管资源（总是执行）
                DisposeUnmanagedResources();

                _disposed = true;
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            // Clears this instance's subscribers, then disposes the static event and frees all
            // four static handles. Because these are shared, this affects every instance.
            try
            {
                NFC_OnServiceFinished = null;
                if (_serviceCompletedEvent != null)
                {
                    _serviceCompletedEvent.Dispose();
                    _serviceCompletedEvent = null;
                }
                // 释放GCHandle
                if (_gchProcessAbcpInit.IsAllocated)
                    _gchProcessAbcpInit.Free();

                if (_gchFinishAbcpInit.IsAllocated)
                    _gchFinishAbcpInit.Free();

                if (_gchProcessAbcpStart.IsAllocated)
                    _gchProcessAbcpStart.Free();

                if (_gchFinishAbcpStart.IsAllocated)
                    _gchFinishAbcpStart.Free();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 释放非托管资源
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
        }
        #endregion

        #region Finalizer

        /// <summary>
        /// 终结器实现
        /// </summary>
        ~NFCAlone()
        {
            // Passes false, meaning it was called from the finalizer and not by an explicit
            // Dispose.
            Dispose(false);
        }
        #endregion

        #region 消费通知回调
        /// <summary>
        /// Receives code, sub code, decoded sub message and result from OnFinishStartService, on
        /// the SDK's callback thread.
        /// </summary>
        public event Action<int, string, string, string> NFC_OnServiceFinished;  //nfc支付回调事件 挂订阅
        #endregion


    }
}
