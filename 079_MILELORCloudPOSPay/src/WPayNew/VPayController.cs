/*
 * Runs online payments, refunds, coupon verification, face recognition, openid and group queries
 * and store-binding calls for a point-of-sale client, all through a PayService instance. The short
 * wrapper methods pass their arguments straight to PayService. The higher-level methods take a
 * VPayParam and first run the secure payment init, plus the extension init for face work, when
 * needed. Two static flags record whether each init has been done, and they are cleared when
 * SysPara.OrgBWVPayNo no longer matches param.aVPayId. Each method then builds a VPayRequest,
 * picks intf_type and calls a wrapper, usually with CurProc.Handle. Log lines go into a
 * StringBuilder that a finally block writes to the pay log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Pay;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;

namespace MILELOR.Cloud.POS.Pay.WPayNew
{
    /// <summary>
    /// Holds no state of its own beyond the PayService instance. The two init flags are static, so
    /// every VPayController in the process shares them. AIFaceRegister and AIFacerecognition clear
    /// both flags when the account number changes. The other methods that check the account clear
    /// only _isInit. A flag is set to true only after the matching init call reports success, so a
    /// failed init is retried on the next call.
    /// </summary>
    public class VPayController
    {
        /// <summary>
        /// Every wrapper method in this class delegates to this one instance. Each controller
        /// therefore talks to its own PayService, while the init flags stay shared through the
        /// static fields.
        /// </summary>
        private PayService payService = new PayService();

        /// <summary>
        /// 支付类初始化状态，由于低版本DLL10秒等待风控会超时，导致不能重复设置初始化状态，所以设置为static
        /// </summary>
        private static bool _isInit = false;

        /// <summary>
        /// 人脸识别初始化状态，由于低版本DLL10秒等待风控会超时，导致不能重复设置初始化状态，所以设置为static
        /// </summary>
        private static bool _isFaceInit = false;
        
        #region 防止低版本DLL10秒等待假死第一次连接VPAY_CS v1.0会超时失败
        [DllImport("bpaas_api.dll", EntryPoint = "_abcp_init_without_callback_stdcall@16", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int _abcp_init_without_callback_stdcall(int p_arg, [MarshalAs(UnmanagedType.LPStr)] ref string app_id, [MarshalAs(UnmanagedType.LPStr)] ref string app_version, [MarshalAs(UnmanagedType.LPStr)] ref string json_param);

        [DllImport("bpaas_api.dll", EntryPoint = "_abcp_start_service_without_callback_stdcall@16", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int _abcp_start_service_without_callback_stdcall(int p_arg, [MarshalAs(UnmanagedType.LPStr)] ref string app_id, [MarshalAs(UnmanagedType.LPStr)] ref string service_code, [MarshalAs(UnmanagedType.LPStr)] ref string json_param);
        #endregion

        /// <summary>
        /// The StringBuilder is the output buffer the native function writes into. Its capacity
        /// must be set by the caller before the call, because the marshaler passes a buffer of
        /// exactly that size.
        /// </summary>
        [DllImport("VExtABCPCore.dll", EntryPoint = "zfb_nfc_checkdevice", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int zfb_nfc_checkdevice(string ausbvids, StringBuilder presult);

        #region 支付操作
        #region 支付安全认证初始化
        /// <summary>
        /// 支付安全认证初始化
        /// </summary>
        /// <param name="item_id">item_id</param>
        /// <param name="initializeData">支付安全认证初始化必要数据（封装成JSON数据）</param>
        /// <returns></returns>
        public pRespond ShieldInitialize(string item_id, InitializeData initializeData)
        {
            // Passes the prepared InitializeData through unchanged. The ShieldInitialize overload
            // that takes a window handle builds that data and checks the returned code against 1.
            return payService.ShieldInitialize(item_id, initializeData);
        } 
        #endregion

        #region 搜正 初始化
        public pRespond VPayInit(IntPtr app_hand, VPayInitRequest vPayInitRequest)
        {
            // Overload without out values. Only ExtInit and the face flow go through the other
            // entry points; the secure-payment init in this class uses the overload below.
            return payService.VPayInit(app_hand, vPayInitRequest);
        }

        public pRespond VPayInit(IntPtr app_hand, VPayInitRequest vPayInitRequest, out string json, out string md5Json)
        {
            // Besides the response, returns the request text the service actually sent (json) and
            // a second string (md5Json). VPayInit(VPayParam, ...) writes both into the pay log.
            return payService.VPayInit(app_hand, vPayInitRequest, out json, out md5Json);
        }

        public pRespond ExtInit(IntPtr app_hand, VPayInitRequest vPayInitRequest)
        {
            // Extension init used before face operations. Callers treat a response whose code is
            // not 1 as failure and keep its data as the error text.
            return payService.ExtInit(app_hand, vPayInitRequest);
        }
        #endregion

        #region 人脸准备
        public pRespond ready(IntPtr app_hand, string item_id, FaceParam faceParam, AIFaceVipInfoParam vipInfoParam)
        {
            // Face preparation call. AIFaceReady passes an empty AIFaceVipInfoParam and a
            // FaceParam whose cust_no is blank.
            return payService.ready(app_hand, item_id, faceParam, vipInfoParam);
        }
        #endregion

        #region 人脸注册
        public pRespond register(IntPtr app_hand, string item_id, FaceParam faceParam, AIFaceVipInfoParam vipInfoParam)
        {
            // Face registration call. The vipInfoParam comes straight from the AIFaceRegister
            // caller.
            return payService.register(app_hand, item_id, faceParam, vipInfoParam);
        }
        #endregion

        #region 人脸识别
        public pRespond recognition(IntPtr app_hand, string item_id, FaceParam faceParam)
        {
            // Face recognition call. Unlike ready and register, no vip information is sent.
            return payService.recognition(app_hand, item_id, faceParam);
        }
        #endregion

        #region  关闭初始化对象
        public pRespond FaceClose(string item_id)
        {
            // The only face wrapper that takes no handle or FaceParam. AIFaceClose calls it only
            // while _isFaceInit is true.
            return payService.Close(item_id);
        }

        #endregion
        #region    APP发起支付
        /// <summary>
        /// APP发起支付
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VPayForm(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Used both for face payment in WxFaceVPay and for the payment branch of
            // VPayFormRefund.
            return payService.VPayForm(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region   主扫支付下单
        /// <summary>
        /// 主扫支付下单
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VPayOrder(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Used by VPayOrder(VPayParam, string), which sets intf_type before calling.
            return payService.VPayOrder(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region  抖音券核销支付
        /// <summary>
        ///  抖音券核销支付
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VCouponUse(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Receives a request whose order_no, pay_amt and pay_code were filled by the caller of
            // VCouponUse(VPayParam, ...).
            return payService.VCouponUse(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region   抖音券核销/反核销查询
        /// <summary>
        ///  抖音券核销/反核销查询
        ///  当查询状态位核销成功时，只能做券反核销操作
        ///  当查询状态为未核销成功状态，只能做券核销操作
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VCouponVerify(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Called from the Type 0 branch of VCouponVerifyORCancel. That branch sets pay_status
            // to 10 only when param.isOnlySel is true.
            return payService.VCouponVerify(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region  退货
        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VRefund(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Refund call used by the Type 1 branch of VPayFormRefund. There the request carries
            // both pay_amt and refund_amt.
            return payService.VRefund(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region   抖音券反核销
        /// <summary>
        ///   抖音券反核销
        /// </summary>
        /// <param name="app_hand">控制套接字句柄</param>
        /// <param name="item_id">子项目ID</param>
        /// <param name="vPayRequest">威支付传入参数</param>
        /// <returns></returns>
        public PayResultNew VCouponCancel(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Called from the Type 1 branch of VCouponVerifyORCancel, with refund_amt equal to
            // param.amount.
            return payService.VCouponCancel(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region   查询微信群openid
        public PayResultNew GetVWXOpenId(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // The request's order_date comes from param.operDate rather than from the current
            // time.
            return payService.GetVWXOpenId(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region  查询群上链
        public PayResultNew GetVWXChart(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            // Built exactly like the openid request; only the service call differs.
            return payService.GetVWXChart(app_hand, item_id, vPayRequest);
        }
        #endregion
        #region  帮刻功能
        public PayResultNew BKFunc(IntPtr app_hand, string item_id, VPayRequest vPayRequest, string funid)
        {
            // funid selects the operation. The callers in this class pass "StoreBind",
            // "StoreOnlineState", "StoreOnlineSwitch" or "StoreCall".
            return payService.BKFunc(app_hand, item_id, vPayRequest, funid);
        }
        #endregion
        #region 支付安全认证取消
        /// <summary>
        /// 支付安全认证取消
        /// </summary>
        /// <param name="item_id">子项目ID</param>
        /// <param name="appInfo">程序句柄信息</param>
        /// <returns></returns>
        public pRespond CloseInitialize(string item_id, AppInfo appInfo)
        {
            // Counterpart to ShieldInitialize. The window-handle overload below builds the AppInfo
            // the same way the init does.
            return payService.CloseInitialize(item_id, appInfo);
        }
        #endregion
        /// <summary>
        /// 线上支付初始化
        /// </summary>
        /// <param name="MainintPtr">主程序句柄</param>
        /// <param name="softid">企业ID</param>
        /// <param name="item_id">项目ID</param>
        public void ShieldInitialize(IntPtr MainintPtr,  string softid,string item_id,string vpayVer = "")
        {
            // The log buffer is filled in all paths and written in the finally block, so the pay
            // log gets an entry even when the init throws.
            StringBuilder log = new StringBuilder();
            try
            {
                // form_hand receives the caller's main window handle, while both app_hand fields
                // take CurProc.Handle. Two different handles therefore travel in one request.
                InitializeData data = new InitializeData();
                data.app = new AppInfo();
                data.app.soft_id = softid;//企业ID,联系威富通获取
                data.app.form_hand = MainintPtr;//主程序类句柄
                data.app.app_hand = CurProc.Handle;//主程序模块句柄

                data.lib_list = new LibInfo();
                data.lib_list.app_hand = CurProc.Handle;
                // Only the exact string "2.0" picks the second module name. The default "", "2",
                // "1.0" or any other value all fall to the else branch.
                if (vpayVer == "2.0")
                    data.lib_list.lib_id = "VPayCore2.dll";//支付模块ID
                else//默认销售
                    data.lib_list.lib_id = "VPayCore.dll";//支付模块ID

                data.ui_skin = "VPayBlueSkin";

                log.AppendLine(" ");
                log.AppendLine("线上支付环境初始化提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(JsonHelp.ToString(data));
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // Calls the overload that takes InitializeData; the signatures differ, so this is
                // not recursion.
                pRespond _pRespond = ShieldInitialize(item_id, data);

                if (_pRespond != null)
                {
                    log.AppendLine("线上支付环境初始化返回结果: ");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(_pRespond));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("线上支付环境初始化返回结果为空");
                }

                // Failure is only written to the log. The method returns nothing, so callers
                // cannot tell whether the init succeeded. A null response is logged as empty but
                // not as a failure.
                if (_pRespond != null && _pRespond.code != 1)
                {
                    Log.WriteLog(typeof(VPayController), "线上支付环境初始化失败：" + _pRespond.data);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VPayController), "线上支付环境初始化失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("线上支付环境初始化失败。" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
            }
            finally
            {
                // Always true here, because the buffer received lines before the try body could
                // throw. The check matters only as a pattern shared with the other methods.
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 支付环境释放
        /// </summary>
        /// <param name="MainintPtr">主程序句柄</param>
        /// <param name="softid">企业DI</param>
        /// <param name="item_id">项目ID</param>
        public void CloseInitialize(IntPtr MainintPtr, string softid, string item_id)
        {
            // Same logging pattern as ShieldInitialize. The returned code is written to the pay
            // log but not compared with 1, so no failure entry is ever written to the error log.
            StringBuilder log = new StringBuilder();
            try
            {
               
                // Fills the same three fields the init put into data.app, so the release targets
                // the same soft_id and handles.
                AppInfo data = new AppInfo();
                data.soft_id = softid;//企业ID,联系威富通获取
                data.form_hand = MainintPtr;//主程序类句柄
                data.app_hand = CurProc.Handle;//主程序模块句柄

                log.AppendLine(" ");
                log.AppendLine("支付接口反初始化提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(" soft_id:" + softid);
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // Calls the overload that takes an AppInfo; overload resolution picks it by the
                // argument types.
                pRespond _pRespond = CloseInitialize(item_id, data);
                if (_pRespond != null)
                {
                    log.AppendLine("支付接口反初始化返回结果:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(_pRespond));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("支付接口反初始化返回结果为空");
                }

                
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(VPayController), "支付接口反初始化失败：" + ex.Message);


                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("支付接口反初始化失败。" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 构建初始化参数
        /// </summary>
        public MILELOR.Pay.Model.VPayInitRequest BuildPayInitRequest(VPayParam param)
        {
            // Copies the shared VPayParam fields into a new init request. Both VPayInit and
            // ExtInit start from here, so a field added here reaches both init calls.
            MILELOR.Pay.Model.VPayInitRequest vPayInitRequest = new MILELOR.Pay.Model.VPayInitRequest();
            vPayInitRequest.item_id = param.item_id;
            vPayInitRequest.vpay_id = param.aVPayId;
            // Reads the global SysPara.VPayInfo.bwPayVer, not a parameter. vpay_ver becomes "2"
            // only for "2.0" and is otherwise left at the request's initial value. VPayInit
            // overwrites vpay_ver afterwards, so this choice survives only in ExtInit.
            if (SysPara.VPayInfo.bwPayVer == "2.0")
            {
                vPayInitRequest.vpay_key = param.aVPayKey;
                vPayInitRequest.vpay_ver = "2";
            }
            else
            {
                vPayInitRequest.vpay_key = param.aVPayKey;
            }
            vPayInitRequest.branch_no = param.branchNo;
            vPayInitRequest.branch_name = param.branchName;
            vPayInitRequest.jh_no = param.posNo;
            vPayInitRequest.soft_id = param.aSoftId;//企业ID
            vPayInitRequest.oper_id = param.operId;//操作员Id
            // access_key is sent as an empty string, and ui_style and app_params are fixed.
            // Callers cannot change them through VPayParam.
            vPayInitRequest.access_key = "";//security_key
            vPayInitRequest.ui_style = "1";
            vPayInitRequest.oper_name = param.operName;
            vPayInitRequest.app_params = "pay_hisorder=1";
            return vPayInitRequest;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public bool VPayInit(VPayParam param,string vpayVer, ref string errmsg)
        {
            // Returns true on success and false with errmsg filled on failure. The face and
            // payment methods set _isInit from this result.
            StringBuilder log = new StringBuilder();
            try
            {
                var vPayInitRequest = BuildPayInitRequest(param);
                // Overrides the version picked in BuildPayInitRequest from the vpayVer argument.
                // Example: "2.0" gives "2", while "", "1.0" or null give "0".
                vPayInitRequest.vpay_ver = vpayVer == "2.0" ? "2" : "0";
                // errmsg is cleared only once the request has been built. If BuildPayInitRequest
                // throws, the catch block sets errmsg to the exception message instead.
                errmsg = string.Empty;

                log.AppendLine("安全支付初始化传给威支付");
                log.AppendLine("参数:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                // The key is masked only for the JSON dump and put back before the call. Without
                // the restore line the service would receive "******" as the key.
                var vpayKey = vPayInitRequest.vpay_key;
                vPayInitRequest.vpay_key = "******";
                log.AppendLine(JsonHelp.ToString(vPayInitRequest));
                vPayInitRequest.vpay_key = vpayKey;
                var md5Code = string.Empty; 
                var dataStr=string.Empty;
                // The out arguments fill dataStr and md5Code in that order. The log lines below
                // print dataStr first, then md5Code.
                pRespond _pRespond = VPayInit(CurProc.Handle, vPayInitRequest,out dataStr ,out md5Code);
                log.AppendLine("传到接口的参数：");
                log.AppendLine(dataStr);
                log.AppendLine(" ");
                log.AppendLine(md5Code);
                log.AppendLine("安全支付初始化传给威支付返回结果：");
                log.AppendLine(" ");
                log.AppendLine(JsonHelp.ToString(_pRespond));
                log.AppendLine(" ");
                log.AppendLine("******************************");
                // Success means a null response or a code of 1. Any other code returns false, with
                // the response data as the message.
                if (_pRespond != null && _pRespond.code != 1)
                {
                    errmsg = _pRespond.data;
                    Log.WriteLog(typeof(VPayController), "支付接口初始化失败：" + _pRespond.data);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                Log.WriteLog(typeof(VPayController), "支付接口初始化失败：" + ex.Message);
                return false;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        public bool ExtInit(VPayParam param, ref string errmsg)
        {
            try
            {
                // Uses the request from BuildPayInitRequest as is. vpay_ver therefore depends on
                // SysPara.VPayInfo.bwPayVer here, not on any vpayVer argument.
                var vPayInitRequest = BuildPayInitRequest(param);
                errmsg = string.Empty;
                pRespond _pRespond = ExtInit(CurProc.Handle, vPayInitRequest);
                // Same success rule as VPayInit: only a non-null response with a code other than 1
                // counts as failure. Nothing is written to the pay log here, only to the error
                // log.
                if (_pRespond != null && _pRespond.code != 1)
                {
                    errmsg = _pRespond.data;
                    Log.WriteLog(typeof(VPayController), "扩展接口初始化失败：" + _pRespond.data);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                Log.WriteLog(typeof(VPayController), "扩展接口初始化失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// AI人脸识别准备
        /// </summary>
        public AIFaceResult AIFaceReady(VPayParam param,string vpayVer)
        {
            // Returns an AIFaceResult whose ret_code is "1" only on full success. The failure
            // branches that come from init or an exception set "-1". The branches that come from
            // the service leave ret_code as a new AIFaceResult has it and fill only ret_info.
            AIFaceResult R = new AIFaceResult();
            StringBuilder log = new StringBuilder();
            try
            {
                // Example: if the stored account is "A" and param.aVPayId is "B", the stored value
                // becomes "B" and init runs again. The store happens before init, so if init fails
                // the next call with "B" still retries, because _isInit stays false. Only _isInit
                // is cleared here, not _isFaceInit.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                string errmsg = string.Empty;
                // The secure payment init must come before the extension init. The failure returns
                // below stop the method before ExtInit or ready can run without it.
                if (!_isInit)
                {
                    if (!VPayInit(param,vpayVer, ref errmsg))
                    {
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;
                }
                // Once the extension init succeeds, _isFaceInit stays true for the process until
                // an account change clears it in AIFaceRegister or AIFacerecognition.
                if (!_isFaceInit)
                {
                    if (!ExtInit(param, ref errmsg))
                    {
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isFaceInit = true;
                }
                // cust_no is always blank in this method. The other fields identify branch,
                // account, terminal and operator.
                var faceParam = new FaceParam
                {
                    branch_no = param.branchNo,
                    vpay_id = param.aVPayId,
                    cust_no = "",
                    jh_no = param.posNo,
                    oper_id = param.operId
                };
                var vipInfoParam = new AIFaceVipInfoParam();
                // CurProc.Handle is passed as the control handle. The vip information object is
                // newly created and left empty.
                pRespond _pRespond = ready(CurProc.Handle, param.item_id, faceParam, vipInfoParam);
                Log.WriteDebug("准备结果：" + JsonHelp.ToString(_pRespond));
                // Two levels of status: the outer pRespond.code must be 1, and then the JSON in
                // data must parse with ret_code "1". Example: code 1 with data
                // {"ret_code":"0","ret_info":"x"} yields ret_info "x" and no ret_code.
                if (_pRespond.code == 1)
                {
                    AIFaceResult result = JsonHelp.ToObject<AIFaceResult>(_pRespond.data);
                    if (result != null && result.ret_code == "1")
                    {
                        R.ret_code = result.ret_code;
                        R.ret_info = result.ret_info;
                        R.ret_data = result.ret_data;
                    }
                    else
                    {
                        // If data does not parse, result is null and ret_info is set to null
                        // through the ?. operator.
                        R.ret_info = result?.ret_info;
                    }
                }
                else
                {
                    R.ret_info = _pRespond.data;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while parsing or reading the response,
                // becomes ret_code "-1" with the exception message.
                R.ret_code = "-1";
                R.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), "AI识别失败：" + ex.Message);
                return R;
            }
            return R;
        }


        /// <summary>
        /// AI人脸注册
        /// </summary>
        public AIFaceResult AIFaceRegister(VPayParam param, AIFaceVipInfoParam vipInfoParam,string vpayVer)
        {
            // Runs the same init chain as AIFaceReady, adds a face preparation step, and then
            // registers the face. Both the init lines and the register lines go into one pay log
            // entry in the finally block.
            AIFaceResult R = new AIFaceResult();
            StringBuilder log = new StringBuilder();
            try
            {
                // Clears both flags on an account change, so the extension init and face
                // preparation rerun for the new account. The account field is updated first,
                // exactly as in the other methods.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isFaceInit = false;
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }

                string errmsg = string.Empty;
                // The key itself is never logged here; the line that names it prints a fixed mask.
                if (!_isInit)
                {
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                 
                // Inside this block ExtInit runs, and then AIFaceReady is called for face
                // preparation. _isFaceInit becomes true only when that preparation returns
                // ret_code "1".
                if (!_isFaceInit)
                {
                    log.AppendLine("开始扩展初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                    if (!ExtInit(param, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("扩展初始化失败，" + errmsg);
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }

                    log.AppendLine("扩展初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    log.AppendLine("开始人脸准备提交参数：");
                    log.AppendLine("  branch_no:" + param.branchNo);
                    log.AppendLine("    vpay_id:" + param.aVPayId);
                    log.AppendLine("      jh_no:" + param.posNo);
                    log.AppendLine("    oper_id:" + param.operId);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");


                    // Calls the public preparation method rather than the ready wrapper, so it
                    // gets that method's init checks and its result mapping.
                    AIFaceResult aIFaceResult = AIFaceReady(param, vpayVer);

                    log.AppendLine("人脸准备返回结果：");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(aIFaceResult));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");


                    // Preparation counts as done only for ret_code "1". Any other value, including
                    // "-1" from an exception inside AIFaceReady, aborts the registration with that
                    // ret_info.
                    if (aIFaceResult.ret_code == "1")
                    {
                        _isFaceInit = true;
                        log.AppendLine("人脸准备成功");
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        log.AppendLine(" ");
                        log.AppendLine("人脸准备失败，" + aIFaceResult.ret_info);
                        _isFaceInit = false;
                        R.ret_code = "-1";
                        R.ret_info = aIFaceResult.ret_info;
                        return R;
                    }

                    _isFaceInit = true;
                }
                // Same FaceParam as in AIFaceReady; cust_no stays blank for registration as well.
                var faceParam = new FaceParam
                {
                    branch_no = param.branchNo,
                    vpay_id = param.aVPayId,
                    cust_no = "",
                    jh_no = param.posNo,
                    oper_id = param.operId
                };
               
               
                log.AppendLine(" ");
                log.AppendLine("AI人脸注册提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(" branch_no:" + faceParam.branch_no);
                log.AppendLine("   vpay_id:" + faceParam.vpay_id);
                log.AppendLine("   cust_no:" + faceParam.cust_no);
                log.AppendLine("     jh_no:" + faceParam.jh_no);
                log.AppendLine("   oper_id:" + faceParam.oper_id);
                log.AppendLine("******************************");
                log.AppendLine(" ");
                // The caller's vipInfoParam is passed through unchanged.
                pRespond _pRespond = register(CurProc.Handle, param.item_id, faceParam, vipInfoParam);
                Log.WriteDebug("注册结果：" + JsonHelp.ToString(_pRespond));

                log.AppendLine("AI人脸注册结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(JsonHelp.ToString(_pRespond));
                log.AppendLine(" ");
                log.AppendLine("******************************");

                log.AppendLine(" ");
                log.AppendLine("AI人脸注册解密后结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(_pRespond.data);
                log.AppendLine(" ");
                log.AppendLine("******************************");

                log.AppendLine(" ");
                // Success is accepted for ret_code "1" or "2", a wider set than ready and
                // recognition accept. Both values are copied to R with ret_info and ret_data.
                if (_pRespond.code == 1)
                {
                    AIFaceResult result = JsonHelp.ToObject<AIFaceResult>(_pRespond.data);
                    // Example: code 1 with data {"ret_code":"2","ret_info":"y"} gives R.ret_code
                    // "2" and ret_info "y". A ret_code of "3" would leave R.ret_code unset and
                    // keep only ret_info.
                    if (result != null && (result.ret_code == "1" || result.ret_code == "2"))
                    {
                        R.ret_code = result.ret_code;
                        R.ret_info = result.ret_info;
                        R.ret_data = result.ret_data;
                    }
                    else
                    {
                        R.ret_info = result?.ret_info;
                    }
                }
                else
                {
                    R.ret_info = _pRespond.data;
                }

                log.AppendLine("AI人脸注册最终结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(JsonHelp.ToString(R));
                log.AppendLine(" ");
                log.AppendLine("******************************");
            }
            catch (Exception ex)
            {
                // The exception is logged to both the error log and the pay log buffer, which the
                // finally block then writes.
                R.ret_code = "-1";
                R.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), "AI人脸注册失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("AI人脸注册失败。" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");

                return R;
            }
            finally
            {
                // finally runs even on the early return statements inside try, so the init failure
                // lines logged above are also written.
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
            return R;
        }

        /// <summary>
        /// AI人脸识别
        /// </summary>
        public AIFaceResult AIFacerecognition(VPayParam param,string vpayVer)
        {
            // Same init and preparation chain as AIFaceRegister, followed by the recognition call.
            // Success needs ret_code "1" only.
            AIFaceResult R = new AIFaceResult();
            StringBuilder log = new StringBuilder();
            try
            {
                // Both flags are cleared on an account change, so recognition for a new account
                // redoes the extension init and face preparation.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    _isFaceInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                string errmsg = string.Empty;
                if (!_isInit)
                {
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                // Preparation here mirrors AIFaceRegister. A failed preparation leaves _isFaceInit
                // false, so the next recognition tries the extension init again.
                if (!_isFaceInit)
                {
                    log.AppendLine("开始扩展初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                    if (!ExtInit(param, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("扩展初始化失败，" + errmsg);
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }

                    log.AppendLine("扩展初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    log.AppendLine("开始人脸准备提交参数：");
                    log.AppendLine("  branch_no:" + param.branchNo);
                    log.AppendLine("    vpay_id:" + param.aVPayId);
                    log.AppendLine("      jh_no:" + param.posNo);
                    log.AppendLine("    oper_id:" + param.operId);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                    AIFaceResult aIFaceResult = AIFaceReady(param, vpayVer);

                    log.AppendLine("人脸准备返回结果：");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(aIFaceResult));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                    if (aIFaceResult.ret_code == "1")
                    {
                        _isFaceInit = true;
                        log.AppendLine("人脸准备成功");
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        R.ret_code = "-1";
                        R.ret_info = aIFaceResult.ret_info;
                        log.AppendLine("人脸准备失败:"+ aIFaceResult.ret_info);
                        _isFaceInit = false;
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                        return R;
                    }

                    _isFaceInit = true;
                }
                var faceParam = new FaceParam
                {
                    branch_no = param.branchNo,
                    vpay_id = param.aVPayId,
                    cust_no = "",
                    jh_no = param.posNo,
                    oper_id = param.operId
                };

                log.AppendLine(" ");
                log.AppendLine("AI人脸识别提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(" branch_no:" + faceParam.branch_no);
                log.AppendLine("   vpay_id:" + faceParam.vpay_id);
                log.AppendLine("   cust_no:" + faceParam.cust_no);
                log.AppendLine("     jh_no:" + faceParam.jh_no);
                log.AppendLine("   oper_id:" + faceParam.oper_id);
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // Recognition sends no vip information. The FaceParam matches the one used for
                // preparation.
                pRespond _pRespond = recognition(CurProc.Handle, param.item_id, faceParam);
                Log.WriteDebug("识别结果：" + JsonHelp.ToString(_pRespond));

                log.AppendLine("AI人脸识别结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(JsonHelp.ToString(_pRespond));
                log.AppendLine(" ");
                log.AppendLine("******************************");

                log.AppendLine(" ");
                log.AppendLine("AI人脸识别解密后结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(_pRespond.data);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                // The data is parsed before the code check, so a failed call can still yield a
                // readable message. Parsing failures that throw fall into the catch block.
                AIFaceResult result= JsonHelp.ToObject<AIFaceResult>(_pRespond.data);
                if (_pRespond.code == 1)
                {
                    if (result != null && result.ret_code == "1")
                    {
                        R.ret_code = result.ret_code;
                        R.ret_info = result.ret_info;
                        R.ret_data = result.ret_data;
                    }
                    else
                    {
                        R.ret_info = result?.ret_info;
                    }
                }
                else
                {
                    // Example: code 0 with data {"ret_info":"no face"} gives ret_info "no face".
                    // Code 0 with data that parses to null gives the raw data string.
                    if (result != null)
                    {
                        R.ret_info = result.ret_info;
                    }
                    else
                        R.ret_info = _pRespond.data;
                }

                log.AppendLine("AI人脸识别最终结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(JsonHelp.ToString(R));
                log.AppendLine(" ");
                log.AppendLine("******************************");
            }
            catch (Exception ex)
            {
                // An exception here loses any partial result already copied into R; only "-1" and
                // the message remain.
                R.ret_code = "-1";
                R.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), "AI人脸识别失败：" + ex.Message);


                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("AI人脸识别失败。" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
            return R;
        }


        /// <summary>
        /// AI人脸关闭
        /// </summary>
        public AIFaceResult AIFaceClose(string item_id)
        {
            // Returns ret_code "1" without any service call when the face extension was never
            // initialised. Otherwise it maps the close response the same way as the other face
            // calls.
            AIFaceResult R = new AIFaceResult();
            StringBuilder log = new StringBuilder();
            try
            {
                var faceParam = new FaceParam
                {
                };

               log.AppendLine("AI人脸识别关闭摄像头");
               log.AppendLine("参数:");
               log.AppendLine("******************************");
               log.AppendLine(" ");
               log.AppendLine("  item_id:" + item_id);
               // The flag is static, so a close issued through any controller instance sees
               // preparations done through another.
               if (_isFaceInit)
               {
                    pRespond _pRespond = FaceClose(item_id);

                    Log.WriteDebug("AI人脸识别关闭摄像头结果：" + JsonHelp.ToString(_pRespond));
                    if (_pRespond != null)
                    {
                       log.AppendLine("AI人脸识别关闭摄像头结果:");
                       log.AppendLine("******************************");
                       log.AppendLine(" ");
                       log.AppendLine(JsonHelp.ToString(_pRespond));
                       log.AppendLine(" ");
                       log.AppendLine("******************************");
                    }
                    else
                    {
                       log.AppendLine("AI人脸识别关闭摄像头结果为空");
                    }
                    if (_pRespond.code == 1)
                    {
                       log.AppendLine("AI人脸识别关闭摄像头解密后结果:");
                       log.AppendLine("******************************");
                       log.AppendLine(" ");
                       log.AppendLine(_pRespond.data);
                       log.AppendLine(" ");
                       log.AppendLine("******************************");

                       AIFaceResult result = JsonHelp.ToObject<AIFaceResult>(_pRespond.data);
                        if (result != null && result.ret_code == "1")
                        {
                            R.ret_code = result.ret_code;
                            R.ret_info = result.ret_info;
                            R.ret_data = result.ret_data;
                        }
                        else
                        {
                            R.ret_info = result?.ret_info;
                        }
                    }
                    else
                    {
                        R.ret_info = _pRespond.data;
                    }
               }
               else
               {
                    // Nothing was opened, so closing is reported as a success without contacting
                    // the service.
                    R.ret_code = "1";
               }
               log.AppendLine("AI人脸识别关闭摄像头最终结果:");
               log.AppendLine("******************************");
               log.AppendLine(" ");
               log.AppendLine(JsonHelp.ToString(R));
               log.AppendLine(" ");
               log.AppendLine("******************************");
            }
            catch (Exception ex)
            {
                R.ret_code = "-1";
                R.ret_info = ex.Message;
                Log.WriteLog(typeof(VPayController), "AI人脸识别关闭摄像头失败：" + ex.Message);


                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("AI人脸识别关闭摄像头失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
            return R;
        }


      
        /// <summary>
        ///  新威富通进件支付
        /// </summary>
        public PayResultNew WxFaceVPay(VPayParam param,string vpayVer)
        {
            // Face payment: runs the secure payment init if needed, then sends a VPayRequest with
            // face_flag "1" through VPayForm. Unlike VPayOrder, the request and response are not
            // written to the pay log.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            // Chosen once up front so that the catch block can name payment or refund in the error
            // log. Type 0 means payment and any other value refund.
            string errWords = param.Type == 0 ? "支付" : "退款";
            try
            {
                // Same account check as elsewhere: a blank or different stored account clears
                // _isInit and stores param.aVPayId.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    // 'log' collects init lines here, and the finally block writes it out.
                    string errmsg = string.Empty;

                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");


                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                // intf_type is fixed at 0 for face payment, with no version or tpc_no check.
                var vPayRequest = new VPayRequest();
                vPayRequest.face_flag = "1";
                vPayRequest.pay_type = param.pay_type;
                vPayRequest.intf_type = 0;
                // The order date is the local clock at request time, formatted with a 24-hour hour
                // field, for example "2024-05-01 14:03:09" for a mid-afternoon call.
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Amount rule: payment sends param.amount. A refund sends the original sheet
                // amount when it is not zero. Example: refund of 20 against an original of 50
                // sends 50, while an original of 0 sends 20.
                if (param.Type == 0)
                {
                    vPayRequest.pay_amt = param.amount;
                }
                else
                {
                    if (param.orgSheet_amt != 0)
                    {
                        vPayRequest.pay_amt = param.orgSheet_amt;
                    }
                    else
                    {
                        vPayRequest.pay_amt = param.amount;
                        //原单金额有问题传退款金额也不影响退款
                    }
                }
                vPayRequest.pay_code = param.qRCode;
                vPayRequest.goods_detail = param.goods_detail;
                //期望拆单方式类型，'api'调用方提供拆单数据，支付系统只校验合计率等信息
                if (!string.IsNullOrEmpty(param.business_no))
                {
                    // The split fields are copied only when business_no is present; otherwise they
                    // stay at the request's initial values.
                    vPayRequest.business_no= param.business_no;//中台订单号
                    vPayRequest.total_amt = param.total_amt;// 合计金额(不含用券金额)，单位：元；
                    vPayRequest.orgnl_amt = param.orgnl_amt;//原单应收金额(含用券金额)单位：元；
                    vPayRequest.disct_amt = param.disct_amt;//折扣金额使用 中台折扣金额)单位：元；
                    vPayRequest.payinfo = param.payinfo;//原单支付信息拆单方式类型为“api”时，支付系统根据接口参数进行拆单，拆单金额之和与原单支付金额总和一致
                    vPayRequest.disct_memo = param.disct_memo;//各项折扣说明
                    vPayRequest.vip_no = param.vip_no;//会员卡号，为空时保持原单不变
                    vPayRequest.vip_info = param.vip_info;//会员信息说明(会员积分)，为空时原单不变
                }
                vPayRequest.bus_type = param.bus_type;


                vPayRequest.order_no = param.orderNo; 
                // vpay_ver here is the raw version string, for example "2.0". The init request
                // instead carries "2" or "0".
                vPayRequest.vpay_ver = vpayVer;
                // WriteDebug logs the request only after the call returns, so a throwing call
                // leaves no debug line for it.
                R = VPayForm(CurProc.Handle, param.item_id, vPayRequest);
                Log.WriteDebug("vPayRequest:" + JsonHelp.ToString(vPayRequest));
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.WriteLog(typeof(VPayController), errWords+"失败：" + ex.Message);
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }


        /// <summary>
        ///  2.0码付款
        /// </summary>
        public PayResultNew VPayOrder(VPayParam param, string vpayVer)
        {
            // QR-code payment. intf_type is derived from Type, tpc_no, the version and
            // param.intf_type before the order call is made.
            PayResultNew R;
            
            StringBuilder log = new StringBuilder();
            try
            {
                // Same account check: a blank or changed account forces the secure payment init to
                // run again before ordering.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");


                    if (!VPayInit(param,vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                var vPayRequest = new VPayRequest();
                vPayRequest.vpay_ver = vpayVer;
                // Refund branch. Examples: tpc_no "vp01" with "2.0" gives 2, "vp01" with "" gives
                // 0, and "VP01", "ab01" or null give 1 for any version. StartsWith is
                // case-sensitive, so the prefix must be lowercase.
                if (param.Type == 1)//退款
                {
                    if (!string.IsNullOrEmpty(param.tpc_no) && param.tpc_no.StartsWith("vp"))//字符以vp开头是新威富通进件  走本地小程序
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = 1;//字符不以vp开头是老的威富通进件  走远程
                    }
                }
                else
                {
                    // Payment branch. A param.intf_type of 0 is replaced by 2 for "2.0" or 0
                    // otherwise. Any non-zero value, for example 3, is passed on unchanged.
                    if (param.intf_type == 0)
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = param.intf_type;
                    }
                }
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Same amount rule as WxFaceVPay: refunds prefer orgSheet_amt and fall back to
                // amount when it is 0.
                if (param.Type == 0)
                {
                    vPayRequest.pay_amt = param.amount;
                }
                else
                {
                    if (param.orgSheet_amt != 0)
                    {
                        vPayRequest.pay_amt = param.orgSheet_amt;
                    }
                    else
                    {
                        vPayRequest.pay_amt = param.amount;
                        //原单金额有问题传退款金额也不影响退款
                    }
                } 
                vPayRequest.pay_code = param.qRCode;
                // No goods_detail or split fields are set in this method.
                vPayRequest.bus_type = param.bus_type;

                vPayRequest.order_no = param.orderNo;

                log.AppendLine(" ");
                log.AppendLine("威支付支付提交参数:");
                log.AppendLine("******************************");
                log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                log.AppendLine("    order_no:" + vPayRequest.order_no);
                log.AppendLine("  order_date:" + vPayRequest.order_date);
                log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                log.AppendLine("    bus_type:" + vPayRequest.bus_type);
                log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                log.AppendLine("******************************");
                log.AppendLine(" ");


                // CurProc.Handle is the control handle. A null result is returned to the caller as
                // is; only the log line notes it.
                R = VPayOrder(CurProc.Handle, param.item_id, vPayRequest);
                if (R != null)
                {
                    log.AppendLine("威支付返回结果:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(R));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("威支付返回结果为空");
                }

                Log.WriteDebug("vPayRequest:" + JsonHelp.ToString(vPayRequest));
                return R;
            }
            catch (Exception ex)
            {
                // On an exception the pay log gets the message, and the caller receives ret_code
                // "-1" with the same text.
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.WriteLog(typeof(VPayController), "失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("威支付失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }


        /// <summary>
        /// 2.0统一收款退款
        /// </summary>
        public PayResultNew VPayFormRefund(VPayParam param,string vpayVer = "")
        {
            // Sends payment through VPayForm when Type is 0 and a refund through VRefund
            // otherwise. intf_type and the amounts are chosen with the same rules as in VPayOrder.
            // vpayVer defaults to "", which picks the non-2.0 branches.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            // Example: Type 1 makes the error text say refund in both the error log and the pay
            // log.
            string errWords = param.Type == 0 ? "支付" : "退款";
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                // The intf_type rules below match VPayOrder exactly, so a change to one should be
                // made in both.
                var vPayRequest = new VPayRequest();
                vPayRequest.vpay_ver = vpayVer;
                if (param.Type == 1)//退款
                {
                    if (!string.IsNullOrEmpty(param.tpc_no) && param.tpc_no.StartsWith("vp"))//字符以vp开头是新威富通进件  走本地小程序
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = 1;//字符不以vp开头是老的威富通进件  走远程
                    }
                }
                else
                {
                    if (param.intf_type == 0)
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = param.intf_type;
                    }
                }
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (param.Type == 0)
                {
                    vPayRequest.pay_amt = param.amount;
                }
                else
                {
                    if (param.orgSheet_amt != 0)
                    {
                        vPayRequest.pay_amt = param.orgSheet_amt;
                    }
                    else
                    {
                        vPayRequest.pay_amt = param.amount;
                        //原单金额有问题传退款金额也不影响退款
                    }
                } 
                // goods_detail and the split block are set before the payment or refund branch, so
                // both requests carry them.
                vPayRequest.pay_code = param.qRCode;
                vPayRequest.goods_detail = param.goods_detail;
                //期望拆单方式类型，'api'调用方提供拆单数据，支付系统只校验合计率等信息
                if (!string.IsNullOrEmpty(param.business_no))
                {
                    vPayRequest.business_no = param.business_no;//中台订单号
                    vPayRequest.total_amt = param.total_amt;// 合计金额(不含用券金额)，单位：元；
                    vPayRequest.orgnl_amt = param.orgnl_amt;//原单应收金额(含用券金额)单位：元；
                    vPayRequest.disct_amt = param.disct_amt;//折扣金额使用 中台折扣金额)单位：元；
                    vPayRequest.payinfo = param.payinfo;//原单支付信息拆单方式类型为“api”时，支付系统根据接口参数进行拆单，拆单金额之和与原单支付金额总和一致
                    vPayRequest.disct_memo = param.disct_memo;//各项折扣说明
                    vPayRequest.vip_no = param.vip_no;//会员卡号，为空时保持原单不变
                    vPayRequest.vip_info = param.vip_info;//会员信息说明(会员积分)，为空时原单不变
                }
                vPayRequest.bus_type = param.bus_type;
                // Only payment sets order_no alone. The refund branch below also sets pay_type,
                // refund_amt, tpc_no and pay_no.
                if (param.Type == 0)//支付
                {
                    vPayRequest.order_no = param.orderNo;
                    
                    log.AppendLine(" ");
                    log.AppendLine("威支付支付提交参数:");
                    log.AppendLine("******************************");
                    log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                    log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                    log.AppendLine("    order_no:" + vPayRequest.order_no);
                    log.AppendLine("  order_date:" + vPayRequest.order_date);
                    log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                    log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                    log.AppendLine("    bus_type:" + vPayRequest.bus_type);
                    log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    R = VPayForm(CurProc.Handle, param.item_id, vPayRequest);
                    if (R != null)
                    {
                        log.AppendLine("威支付：" + errWords + "返回结果:");
                        log.AppendLine("******************************");
                        log.AppendLine(" ");
                        log.AppendLine(JsonHelp.ToString(R));
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        log.AppendLine("威支付：" + errWords + "返回结果为空");
                    }
                }
                else//退款
                {
                    // pay_way is converted to an integer by Utils.ToIntEx before it goes into
                    // pay_type.
                    vPayRequest.pay_type = Utils.ToIntEx(param.pay_way);
                    // A refund request carries two amounts. Example: original 100 and refund 30
                    // give pay_amt 100 (through orgSheet_amt) and refund_amt 30. With orgSheet_amt
                    // 0, both would be 30.
                    vPayRequest.refund_amt = param.amount;
                    vPayRequest.order_no = param.orderNo;
                    vPayRequest.tpc_no = param.tpc_no;
                    // The platform order number from the original payment goes into pay_no.
                    vPayRequest.pay_no = param.platorderno;
                    log.AppendLine(" ");
                    log.AppendLine("威支付退款提交参数:");
                    log.AppendLine("******************************");
                    log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                    log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                    log.AppendLine("  order_date:" + vPayRequest.order_date);
                    log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                    log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                    log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                    log.AppendLine("    bus_type:" + vPayRequest.bus_type);
                    log.AppendLine("    pay_type:" + vPayRequest.pay_type);
                    log.AppendLine("  refund_amt:" + vPayRequest.refund_amt);
                    log.AppendLine("    order_no:" + vPayRequest.order_no);
                    log.AppendLine("      tpc_no:" + vPayRequest.tpc_no);
                    log.AppendLine("      pay_no:" + vPayRequest.pay_no);
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                       
                    // Both branches assign R before the shared WriteDebug and return, so R always
                    // holds the service result here.
                    R = VRefund(CurProc.Handle, param.item_id, vPayRequest);
                    if (R != null)
                    {
                        log.AppendLine("威支付：" + errWords + "返回结果:");
                        log.AppendLine("******************************");
                        log.AppendLine(" ");
                        log.AppendLine(JsonHelp.ToString(R));
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        log.AppendLine("威支付：" + errWords + "返回结果为空");
                    }
                }
                Log.WriteDebug("vPayRequest:" + JsonHelp.ToString(vPayRequest));
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.WriteLog(typeof(VPayController),errWords+ "失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("威支付：" + errWords + "失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 抖音券核销
        /// </summary>
        public PayResultNew VCouponUse(VPayParam param,VPayRequest vPayRequest, string vpayVer)
        {
            // Coupon verification using a request the caller already filled. This method sets only
            // vpay_ver, intf_type, order_date and goods_detail. order_no, pay_amt and pay_code are
            // sent as the caller supplied them.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            try
            {
                // Same account check and init as the payment methods. Coupon verification needs
                // only _isInit, not the face flag.
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                vPayRequest.vpay_ver = vpayVer;
                // No Type or tpc_no check here: a param.intf_type of 0 becomes 2 for "2.0" or 0
                // otherwise, and any other value passes through.
                if (param.intf_type == 0)
                {
                    if (vpayVer == "2.0")
                    {
                        vPayRequest.intf_type = 2;
                    }
                    else
                    {
                        vPayRequest.intf_type = 0;
                    }
                }
                else
                {
                    vPayRequest.intf_type = param.intf_type;
                }
                
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                vPayRequest.goods_detail = param.goods_detail;
                log.AppendLine(" ");
                log.AppendLine("抖音券核销提交参数:");
                log.AppendLine("******************************");
                log.AppendLine("    order_no:" + vPayRequest.order_no);
                log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                log.AppendLine("  order_date:" + vPayRequest.order_date);
                log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                log.AppendLine("******************************");
                log.AppendLine(" ");
                // Calls the VCouponUse overload that takes a handle; overload resolution picks it
                // by argument types.
                R = VCouponUse(CurProc.Handle, param.item_id, vPayRequest);
                if (R != null)
                {
                    log.AppendLine("抖音券核销返回结果:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(R));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("抖音券核销返回结果为空");
                }

                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                // The error text says payment failed for any exception, since this method has no
                // refund branch.
                Log.WriteLog(typeof(VPayController), "支付失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("支付失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 抖音券查询核销/反核销
        /// </summary>
        public PayResultNew VCouponVerifyORCancel(VPayParam param,string vpayVer)
        {
            // Queries and verifies a coupon when Type is 0, and cancels the verification
            // otherwise. The request gets pay_status 10 only when isOnlySel is set.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            string errWords = param.Type == 0 ? "支付" : "退款";
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                var vPayRequest = new VPayRequest();
                vPayRequest.vpay_ver = vpayVer;
                // pay_status is set only when isOnlySel is true; otherwise it keeps the request's
                // initial value.
                if (param.isOnlySel)
                {
                    vPayRequest.pay_status = 10;

                }

                // Same intf_type derivation as VPayOrder and VPayFormRefund, including the
                // lowercase "vp" prefix test on tpc_no for refunds.
                if (param.Type == 1)//退款
                {
                    if (!string.IsNullOrEmpty(param.tpc_no) && param.tpc_no.StartsWith("vp"))//字符以vp开头是新威富通进件  走本地小程序
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = 1;//字符不以vp开头是老的威富通进件  走远程
                    }
                }
                else
                {
                    if (param.intf_type == 0)
                    {
                        if (vpayVer == "2.0")
                        {
                            vPayRequest.intf_type = 2;
                        }
                        else
                        {
                            vPayRequest.intf_type = 0;
                        }
                    }
                    else
                    {
                        vPayRequest.intf_type = param.intf_type;
                    }
                }
                vPayRequest.order_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Unlike the payment methods, pay_amt here is always param.amount, with no
                // orgSheet_amt substitution for the cancel path.
                vPayRequest.pay_amt = param.amount;
                vPayRequest.pay_code = param.qRCode;
                vPayRequest.goods_detail = param.goods_detail;
                // Type 0 sets only order_no before the verify call.
                if (param.Type == 0)
                {
                    vPayRequest.order_no = param.orderNo;
                    log.AppendLine(" ");
                    log.AppendLine("抖音券核销提交参数:");
                    log.AppendLine("******************************");
                    log.AppendLine("    order_no:" + vPayRequest.order_no);
                    log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                    log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                    log.AppendLine("  order_date:" + vPayRequest.order_date);
                    log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                    log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                    log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    R = VCouponVerify(CurProc.Handle, param.item_id, vPayRequest);
                    if (R != null)
                    {
                        log.AppendLine("抖音券核销返回结果:");
                        log.AppendLine("******************************");
                        log.AppendLine(" ");
                        log.AppendLine(JsonHelp.ToString(R));
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        log.AppendLine("抖音券核销返回结果为空");
                    }
                }
                else
                {
                    //退款调用
                    vPayRequest.refund_amt = param.amount;
                    // Cancel sends refund_amt equal to pay_amt, both taken from param.amount,
                    // along with the original tpc_no and platform order number.
                    vPayRequest.order_no = param.orderNo;
                    vPayRequest.tpc_no = param.tpc_no;
                    vPayRequest.pay_no = param.platorderno;
                    log.AppendLine(" ");
                    log.AppendLine("抖音券反核销提交参数:");
                    log.AppendLine("******************************");
                    log.AppendLine("    vpay_ver:" + vPayRequest.vpay_ver);
                    log.AppendLine("   intf_type:" + vPayRequest.intf_type);
                    log.AppendLine("  order_date:" + vPayRequest.order_date);
                    log.AppendLine("     pay_amt:" + vPayRequest.pay_amt);
                    log.AppendLine("    pay_code:" + vPayRequest.pay_code);
                    log.AppendLine("  refund_amt:" + vPayRequest.refund_amt);
                    log.AppendLine("    order_no:" + vPayRequest.order_no);
                    log.AppendLine("      tpc_no:" + vPayRequest.tpc_no);
                    log.AppendLine("      pay_no:" + vPayRequest.pay_no);
                    log.AppendLine("goods_detail:" + vPayRequest.goods_detail);
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    // The cancel result is logged under its own heading, but a null result reuses
                    // the verify wording.
                    R = VCouponCancel(CurProc.Handle, param.item_id, vPayRequest);
                    if (R != null)
                    {
                        log.AppendLine("抖音券反核销返回结果:");
                        log.AppendLine("******************************");
                        log.AppendLine(" ");
                        log.AppendLine(JsonHelp.ToString(R));
                        log.AppendLine(" ");
                        log.AppendLine("******************************");
                    }
                    else
                    {
                        log.AppendLine("抖音券核销返回结果为空");
                    }
                }
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.WriteLog(typeof(VPayController), errWords+"失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(errWords + "失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 是否显示支付宝刷脸
        /// </summary>
        public bool IsSFZFVisible(string item_id,ref string vpay_lib)
        {
            return true;
        }

        /// <summary>
        /// 是否显示第三方支付中的快速支付
        /// </summary>
        public bool IsScanfastVisible(string item_id)
        {
            // Asks the service whether quick scan payment is enabled and caches the answer in
            // VPayConfig.ini. The cached value is used whenever the service reports failure or
            // anything throws. Returns false when neither source yields "1".
            bool R = false;
            StringBuilder log = new StringBuilder();
            try
            {
                // Fixed service request text; the values are passed through to GetReqData without
                // interpretation here.
                string srv_param = "{\"srv_id\": \"120\",\"srv_param\": \"\"}";
                // The request code "3001" and item_id select the service call. The response is
                // read from the raw JSON string below rather than from a typed wrapper.
                var reqData = payService.GetReqData<string>("3001", item_id, srv_param);

                log.AppendLine(" ");
                log.AppendLine("是否显示第三方支付中的快速支付提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(JsonHelp.ToString(reqData));
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // The native call writes into this buffer, so a response longer than 1024
                // characters does not fit. The capacity must cover the largest expected reply.
                StringBuilder str_resp = new StringBuilder(1024);
                PayDLL.request(JsonHelp.ToString(reqData), str_resp);

                log.AppendLine("是否显示第三方支付中的快速支付返回结果:");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine(str_resp.ToString());
                log.AppendLine(" ");
                log.AppendLine("******************************");

                //核心返回{"code":1,"data":"{\"status\":0,\"list\":{\"isSFZFEnabled\":0,\"isScanfast\":1}}"}
                pRespond _pRespond = JsonHelp.ToObject<pRespond>(str_resp.ToString());

                // On code 1 the data field is decoded by DES.GetDeBase64 and parsed as a flat
                // string dictionary. Only the key tpc_scanfast is read.
                if (_pRespond.code == 1)
                {
                    string data = DES.GetDeBase64(_pRespond.data);
                    Dictionary<string, string> data_dic = JsonHelp.ToObject<Dictionary<string, string>>(data);
                    if (data_dic?.Count > 0)
                    {
                        log.AppendLine("是否显示第三方支付中的快速支付结果:");
                        log.AppendLine("******************************");
                        log.AppendLine(" ");
                        log.AppendLine(JsonHelp.ToString(data_dic));
                        log.AppendLine(" ");
                    }
                    // Example: {"tpc_scanfast":"1"} gives true, while "0", a missing key or any
                    // other value leave R false.
                    if (data_dic.ContainsKey("tpc_scanfast"))
                    {
                        if (data_dic["tpc_scanfast"] == "1")
                            R = true;
                    }
                    try
                    {
                        // Writes the fresh answer to the cookies section next to the executable,
                        // so a later failed call can fall back to it. Errors while writing are
                        // ignored so that the service answer still stands.
                        string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VPayConfig.ini");
                        IniFile ini = new IniFile(config);
                        ini.IniWriteValue("cookies", "tpc_scanfast", R ? "1" : "0");
                    }
                    catch { }

                    log.AppendLine("是否显示第三方支付中的快速支付结果:" + R.ToString());
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    // Service failure: the last cached value decides. Example: a stored "1" gives
                    // true, and a missing entry gives "" and so false.
                    try
                    {
                        string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VPayConfig.ini");
                        IniFile ini = new IniFile(config);
                        string str = ini.IniReadValue("cookies", "tpc_scanfast", "");
                        R = str == "1" ? true : false;
                    }
                    catch
                    {

                    }
                }

                    
            }
            catch (Exception ex)
            {
                // Same ini fallback for exceptions. The catch around it keeps a missing or
                // unreadable ini file from turning a logged failure into a second exception.
                try
                {
                    string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VPayConfig.ini");
                    IniFile ini = new IniFile(config);
                    string str = ini.IniReadValue("cookies", "tpc_scanfast", "");
                    R = str == "1" ? true : false;
                }
                catch
                {

                }

                Log.WriteLog(typeof(VPayController), "是否显示第三方支付失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("是否显示第三方支付失败。" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
            }
            finally
            {
                // Runs on every exit path, so the debug log always shows the final decision,
                // whether it came from the service or from the cache.
                Log.WriteDebug("是否开启第三方支付中的快速支付:" + R.ToString());

                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
            return R;
        }
        #region 微信相关接口
        /// <summary>
        /// 获取微信openid
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResultNew GetVWXOpenId(VPayParam param,string vpayVer)
        {
            // Requests a WeChat openid for the scanned code after making sure the secure payment
            // init has run.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;

                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");


                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                var vPayRequest = new VPayRequest();
                vPayRequest.vpay_ver = vpayVer;
                // intf_type depends only on the version here: 2 for "2.0", 0 for anything else.
                // param.intf_type is ignored.
                if (vpayVer == "2.0")
                {
                    vPayRequest.intf_type = 2;
                }
                else
                {
                    vPayRequest.intf_type = 0;
                }
                vPayRequest.order_no = param.orderNo;
                // Uses the caller's operDate string as the order date instead of the current time.
                // Whatever format the caller uses is sent as is.
                vPayRequest.order_date = param.operDate;
                vPayRequest.pay_code = param.qRCode;

                log.AppendLine(" ");
                log.AppendLine("获取微信openid提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(" intf_type:" + vPayRequest.intf_type);
                log.AppendLine("  order_no:" + vPayRequest.order_no);
                log.AppendLine("order_date:" + vPayRequest.order_date);
                log.AppendLine("  pay_code:" + vPayRequest.pay_code);
                log.AppendLine("  vpay_ver:" + vPayRequest.vpay_ver);
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // The handle wrapper returns the service result unchanged, and this method returns
                // it to the caller the same way.
                R = GetVWXOpenId(CurProc.Handle, param.item_id, vPayRequest);
                if(R!=null)
                {
                    log.AppendLine("获取微信openid返回结果:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(R));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("获取微信openid返回结果为空");
                }

                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.WriteLog(typeof(VPayController), "获取微信openid失败：" + ex.Message);

                log.AppendLine(" ");
                log.AppendLine("******************************");
                log.AppendLine(" ");
                log.AppendLine("获取微信openid失败：" + ex.Message);
                log.AppendLine(" ");
                log.AppendLine("******************************");
                return R;
            }
            finally
            {
                if (log.Length > 0)
                    Log.WritePayLog(log.ToString());
            }
        }

        /// <summary>
        /// 获取微信群上链查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PayResultNew GetVWXChart(VPayParam param,string vpayVer)
        {
            // Group-list query built exactly like GetVWXOpenId: same init check, same version-only
            // intf_type and the caller's operDate.
            PayResultNew R;
            StringBuilder log = new StringBuilder();
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    log.AppendLine("开始安全支付初始化");
                    log.AppendLine("参数:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine("  item_id:" + param.item_id);
                    log.AppendLine("  威支付账号:" + param.aVPayId);
                    log.AppendLine("  威支付版本:" + vpayVer);
                    log.AppendLine("  威支付密钥:******");
                    log.AppendLine("    门店编码:" + param.branchNo);
                    log.AppendLine("    门店名称:" + param.branchName);
                    log.AppendLine("        机号:" + param.posNo);
                    log.AppendLine("      企业ID:" + param.aSoftId);
                    log.AppendLine("  操作员编码:" + param.operId);
                    log.AppendLine("  操作员名称:" + param.operName);
                    log.AppendLine(" ");
                    log.AppendLine("******************************");

                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        log.AppendLine(" ");
                        log.AppendLine("安全支付初始化失败，" + errmsg);
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;

                    log.AppendLine("安全支付初始化成功");
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }

                var vPayRequest = new VPayRequest();
                vPayRequest.vpay_ver = vpayVer;
                if (vpayVer == "2.0")
                {
                    vPayRequest.intf_type = 2;
                }
                else
                {
                    vPayRequest.intf_type = 0;
                }
                vPayRequest.order_no = param.orderNo;
                // As in the openid query, the date is taken from param.operDate.
                vPayRequest.order_date = param.operDate;
                vPayRequest.pay_code = param.qRCode;

                log.AppendLine(" ");
                log.AppendLine("获取群友价群列表提交参数:");
                log.AppendLine("******************************");
                log.AppendLine(" intf_type:" + vPayRequest.intf_type);
                log.AppendLine("  order_no:" + vPayRequest.order_no);
                log.AppendLine("order_date:" + vPayRequest.order_date);
                log.AppendLine("  pay_code:" + vPayRequest.pay_code);
                log.AppendLine("  vpay_ver:" + vPayRequest.vpay_ver);
                log.AppendLine("******************************");
                log.AppendLine(" ");

                // A null result is returned to the caller as is; only the log buffer notes it.
                R = GetVWXChart(CurProc.Handle, param.item_id, vPayRequest);
                if (R != null)
                {
                    log.AppendLine("获取群友价群列表返回结果:");
                    log.AppendLine("******************************");
                    log.AppendLine(" ");
                    log.AppendLine(JsonHelp.ToString(R));
                    log.AppendLine(" ");
                    log.AppendLine("******************************");
                }
                else
                {
                    log.AppendLine("获取群友价群列表返回结果为空");
                }
                return R;
            }
            catch (Exception ex)
            {
                // Exceptions become ret_code "-1" with the message; this catch writes nothing to
                // the error log.
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                return R;
            }
        }
        #endregion
        #region 帮刻无人值守
        public PayResultNew BKBindBranch(VPayParam param, string vpayVer)
        {
            PayResultNew R;
            try
            {
                // The same account check written with the fully qualified SysPara name. It clears
                // only _isInit before the store-binding call.
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;
                }
                // intf_type and tpc_no are passed through from param with no version mapping,
                // unlike the payment methods. vpay_ver is the raw version string.
                var vPayRequest = new VPayRequest()
                {
                    vpay_ver = vpayVer,
                    order_no = param.orderNo,
                    order_date = param.operDate,
                    intf_type = param.intf_type,
                    tpc_no = param.tpc_no
                };
                // The handle is read once so that the debug line and the call use the same value.
                var handle = CurProc.Handle;
                Log.Debug($"StoreBind req\nhandle:{handle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // "StoreBind" selects the binding operation inside the service call.
                R = BKFunc(handle, param.item_id, vPayRequest, "StoreBind");
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.Error("帮刻无人值守绑定门店失败。", ex);
                return R;
            }
        }

        public PayResultNew BKQueryState(VPayParam param, string vpayVer)
        {
            PayResultNew R;
            try
            {
                // Same init guard as BKBindBranch. Only the funid differs in the call below.
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;
                }
                var vPayRequest = new VPayRequest()
                {
                    vpay_ver = vpayVer,
                    order_no = param.orderNo,
                    order_date = param.operDate,
                    intf_type = param.intf_type,
                    tpc_no = param.tpc_no
                };
                var handle = CurProc.Handle;
                Log.Debug($"StoreOnlineState req\nhandle:{handle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // "StoreOnlineState" selects the state query; the request fields match
                // BKBindBranch.
                R = BKFunc(handle, param.item_id, vPayRequest, "StoreOnlineState");
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.Error("帮刻无人值守状态查询失败。", ex);
                return R;
            }
        }

        /// <summary>
        /// Switches the online state. Beyond the BKBindBranch fields, it also sends pay_type,
        /// converted from param.pay_way.
        /// </summary>
        public PayResultNew BKSwitchState(VPayParam param, string vpayVer)
        {
            PayResultNew R;
            try
            {
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;
                }
                // Example: pay_way "1" gives pay_type 1. What Utils.ToIntEx returns for text that
                // is not a number depends on that helper.
                var vPayRequest = new VPayRequest()
                {
                    vpay_ver = vpayVer,
                    order_no = param.orderNo,
                    order_date = param.operDate,
                    intf_type = param.intf_type,
                    tpc_no = param.tpc_no,
                    pay_type = Utils.ToIntEx(param.pay_way)
                };
                var handle = CurProc.Handle;
                Log.Debug($"StoreOnlineSwitch req\nhandle:{handle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // "StoreOnlineSwitch" selects the switch operation.
                R = BKFunc(handle, param.item_id, vPayRequest, "StoreOnlineSwitch");
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.Error("帮刻无人值守状态切换失败。", ex);
                return R;
            }
        }

        /// <summary>
        /// Calls the service with funid "StoreCall" after the same init guard. The request fields
        /// match BKBindBranch.
        /// </summary>
        public PayResultNew BKStoreCall(VPayParam param, string vpayVer)
        {
            PayResultNew R;
            try
            {
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) ||
                    Utils.ToStringEx(MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo) != param.aVPayId)
                {
                    _isInit = false;
                    MILELOR.Cloud.POS.Model.SysPara.OrgBWVPayNo = param.aVPayId;
                }
                if (!_isInit)
                {
                    string errmsg = string.Empty;
                    if (!VPayInit(param, vpayVer, ref errmsg))
                    {
                        R = new PayResultNew();
                        R.ret_code = "-1";
                        R.ret_info = errmsg;
                        return R;
                    }
                    _isInit = true;
                }
                var vPayRequest = new VPayRequest()
                {
                    vpay_ver = vpayVer,
                    order_no = param.orderNo,
                    order_date = param.operDate,
                    intf_type = param.intf_type,
                    tpc_no = param.tpc_no
                };
                var handle = CurProc.Handle;
                Log.Debug($"StoreCall req\nhandle:{handle} item_id:{param.item_id} ver:{vpayVer}\nreq:{JsonHelp.ToString(vPayRequest)}");
                // Exceptions from this call become ret_code "-1" and are logged through Log.Error
                // in the catch below.
                R = BKFunc(handle, param.item_id, vPayRequest, "StoreCall");
                return R;
            }
            catch (Exception ex)
            {
                R = new PayResultNew
                {
                    ret_code = "-1",
                    ret_info = ex.Message
                };
                Log.Error("帮刻无人值守呼叫客服失败。", ex);
                return R;
            }
        }
        #endregion
        #endregion
    }
}
