/*
 * Wraps a native advertising library through platform invoke and turns each native return code
 * into a Result whose bResult and errMsg the caller reads. Each wrapper allocates a 1024-character
 * StringBuilder that the native call fills with text, and on failure that text is appended to the
 * Chinese error message. BindDevid runs ad_init and then ad_ui_screen_bind; AdRequest calls
 * InitSDK before every ad_request and hands back the ad file and request id through ref
 * parameters; AdStartPlay and AdFinishPlay report playback for a request id. Any exception is
 * logged and returned as a failed Result instead of being thrown.
 */
using MILELOR.Cloud.POS.Model;


using MILELOR.Utility;
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// The class has no fields, so any state kept between calls lives in the native library.
    /// </summary>
    public class ThirdAdDisPlay
    {

        /// <summary>
        /// 初始化
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_init", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_init(string aCustId, string aCustKey, string aBranchNo, string aJhNo, int aXPixel, int aYPixel, string aUISkin, System.Text.StringBuilder pResult);
        /// <summary>
        /// 2. 广告屏幕绑定,只需要进程初始化的时候调用一次（ad_init正确返回情况下调用），若需要重新绑定需要重新启动
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_ui_screen_bind", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_ui_screen_bind(System.Text.StringBuilder pResult);


        /// <summary>
        /// 3. 准备广告，在设备初始化成功后方可请求准备新广告
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_ready", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_ready(ref string pResult);

        /// <summary>
        /// 请求广告
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_request", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_request(System.Text.StringBuilder pRequestId, int aPlayStart, System.Text.StringBuilder pAdFile, System.Text.StringBuilder pResult);

        /// <summary>
        /// 4. 采播分离开始[ ad_request 少采多播可回告预开始 ad_play_start ]
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_play_start", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_play_start(string aRequestId, System.Text.StringBuilder pResult);

        /// <summary>
        /// 5. 广告播放完成[ ad_request 采播一体回告 ad_play_finished ; 采播分离回告一次（由 ad_play_start 预约的请求) ]
        /// </summary>
        [DllImport("BWAdPlatSDK.dll", EntryPoint = "ad_play_finished", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int ad_play_finished(string aRequestId, System.Text.StringBuilder pResult);


        /// <summary>
        /// Succeeds only when ad_init and then ad_ui_screen_bind both return a positive value, and
        /// the bind is not attempted when init fails. Here any positive init code counts as
        /// success, while InitSDK accepts only 1.
        /// </summary>
        public Result BindDevid(string aCustId, string aCustKey, string aBranchNo, string aJhNo, int aXPixel, int aYPixel)
        {
            // The Result starts as a failure so that every early return and the catch block report
            // bResult false without setting it again.
            Result _r = new Result();
            _r.bResult = false;
            _r.errMsg = "设备绑定失败";
            try
            {
                // The marshaller hands the native side a buffer sized by the builder's capacity,
                // so library text longer than 1024 characters does not come back.
                System.Text.StringBuilder pResult = new System.Text.StringBuilder(1024);
                int nResult = ad_init(aCustId, aCustKey, aBranchNo, aJhNo, aXPixel, aYPixel, "vpayblue", pResult);
                if (nResult <= 0) 
                {
                    // Concatenating the StringBuilder appends its current text, so the message
                    // carries the library's own reason after the fixed prefix.
                    _r.errMsg = "设备绑定初始化失败" + pResult;
                    return _r;
                }
                // A new builder keeps the bind call's text from being mixed with what ad_init
                // wrote.
                pResult = new System.Text.StringBuilder(1024);
                nResult = ad_ui_screen_bind(pResult);
                if (nResult <= 0) 
                {
                    _r.errMsg = "设备绑定失败" + pResult;
                    return _r;
                 }
                _r.bResult = true;
                _r.errMsg = "设设备绑定成功";
            }
            catch (Exception ex)
            {
                // Also catches failures of the call itself, such as DllNotFoundException or
                // EntryPointNotFoundException when the library cannot be loaded; only the log
                // keeps the exception details.
                Log.WriteLog(typeof(ThirdAdDisPlay), ex);
                _r.errMsg = "设备绑定异常";
            }
            return _r;
        }

        /// <summary>
        /// Reports that playback for the given request id has ended; only a native return of
        /// exactly 1 counts as success, and any other value yields the failure message plus the
        /// library text.
        /// </summary>
        public Result AdFinishPlay(string pReqId)
        {
            Result _r = new Result();
            _r.bResult = false;
            _r.errMsg = "结束播放失败";
            try
            {
                System.Text.StringBuilder pResult = new System.Text.StringBuilder(1024);
                int nResult = ad_play_finished(pReqId, pResult);
                if (nResult == 1) 
                {
                    _r.bResult = true;
                    _r.errMsg = "结束播放成功";
                }
                else
                {
                    _r.bResult = false;
                    _r.errMsg = "结束播放失败" + pResult;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ThirdAdDisPlay), ex);
                _r.errMsg = "结束播放异常";
            }
            return _r;
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public Result InitSDK(string aCustId, string aCustKey, string aBranchNo, string aJhNo, int aXPixel, int aYPixel)
        {
            // Runs ad_init with the same fixed skin name as BindDevid but without the screen bind;
            // only a return of 1 is success, and the success message also carries the library
            // text.
            Result _r = new Result();
            _r.bResult = false;
            _r.errMsg = "接口初始化失败";
            try
            {
                System.Text.StringBuilder pResult = new System.Text.StringBuilder(1024);
                int nResult = ad_init(aCustId, aCustKey, aBranchNo, aJhNo, aXPixel, aYPixel, "vpayblue", pResult);
                if (nResult == 1) 
                {
                    _r.bResult = true;
                    _r.errMsg = "接口初始化成功" + pResult;
                }

                else
                    _r.errMsg = "设备绑定初始化失败" + pResult;
            }
            catch (Exception ex)
            {
                // Unlike the other wrappers, the catch keeps the initial failure message and adds
                // no exception text.
                Log.WriteLog(typeof(ThirdAdDisPlay), ex);
            }
            return _r;
        }





        /// <summary>
        /// 请求广告
        /// </summary>
        public Result AdRequest(string ad_user, string ad_pwd, string brachNo, string jh, int aXPixel, int aYPixel, ref string pAdFile, ref string pReqId)
        {
            Result _r = new Result();
            _r.bResult = false;
            _r.errMsg = "广告请求失败";
            try
            {
                // The Result of InitSDK is discarded, so the request is sent even after a failed
                // init and only ad_request's own return code decides the outcome.
                InitSDK(ad_user, ad_pwd, brachNo, jh, aXPixel, aYPixel);

                System.Text.StringBuilder pResult = new System.Text.StringBuilder(1024);
                System.Text.StringBuilder pAdFileT = new System.Text.StringBuilder(1024);
                System.Text.StringBuilder pReqIdT = new System.Text.StringBuilder(1024);

                int nResult = ad_request(pReqIdT, 0, pAdFileT, pResult);
                if (nResult == 1)
                {
                    // The ref outputs are written only on this path; on failure or exception they
                    // keep whatever the caller passed in.
                    pAdFile = Utils.ToStringEx(pAdFileT, false);
                    pReqId = Utils.ToStringEx(pReqIdT, false);
                    _r.bResult = true;
                    _r.errMsg = "广告请求成功";
                }
                else
                {
                    _r.bResult = false;
                    _r.errMsg = "广告请求失败" + pResult;

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ThirdAdDisPlay), ex);
                _r.errMsg = "广告请求异常";
            }

            return _r;
        }



        /// <summary>
        /// Reports the start of playback for a request id, such as the one AdRequest hands back;
        /// only a native return of 1 is success, and failures append the library text.
        /// </summary>
        public Result AdStartPlay(string pReqId)
        {
            Result _r = new Result();
            _r.bResult = false;
            _r.errMsg = "开始播放失败";
            try
            {
                System.Text.StringBuilder pResult = new System.Text.StringBuilder(1024);
                int nResult = ad_play_start(pReqId, pResult);
                if (nResult == 1)
                {
                    _r.bResult = true;
                    _r.errMsg = "开始播放成功";
                }
                else
                {
                    _r.bResult = false;
                    _r.errMsg = "开始播放失败" + pResult;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ThirdAdDisPlay), ex);
                _r.errMsg = "开始播放异常";
            }
            return _r;
        }
    }



}
