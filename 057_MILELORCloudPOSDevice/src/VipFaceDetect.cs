/*
 * Wraps a native face recognition library through platform invoke, with one public method per
 * native call, each returning a Result. A native return of 0 is the only success; any other value
 * leaves bResult false with a fixed Chinese message. Face_Registe and Face_Detect pass an image
 * file path and put the library's JSON text into oResult on success and into errMsg on failure,
 * while Face_Initi and Face_Uniniti return no library text. Exceptions are caught and their
 * message becomes errMsg.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// The class has no fields; whatever state exists between Face_Initi and Face_Uniniti is held
    /// by the native library.
    /// </summary>
    public class VipFaceDetect
    {

        /// <summary>
        /// 初始化接口
        /// </summary>
        /// <param name="aAcct">通行宝账号</param>
        /// <param name="aPwd">通行宝密码</param>
        /// <param name="aSkin">皮肤标识(当前只提供默认皮肤 默认值:vpayblue.skn)</param>
        /// <param name="pResult">返回结果</param>
        /// <returns>0 成功  负数 错误</returns>
        [DllImport("BWFaceSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
           EntryPoint = "face_init")]
        private static extern int face_init(string aAcct, string aPwd, string aSkin, System.Text.StringBuilder pResult);


        /// <summary>
        /// 释放接口
        /// </summary>
        /// <returns>0 成功  负数 错误</returns>
        [DllImport("BWFaceSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
           EntryPoint = "face_uninit")]
        private static extern int face_uninit();


        /// <summary>
        /// 人像注册接口
        /// </summary>
        /// <param name="aFaceFile">人像图片文件</param>
        /// <param name="aName">姓名</param>
        /// <param name="aPhone">手机号</param>
        /// <param name="pResult">识别结果json</param>
        /// <returns>0 成功  负数 错误 </returns>
        [DllImport("BWFaceSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
           EntryPoint = "face_registe2")]
        private static extern int face_registe2(string aFaceFile, string aName, string aPhone,System.Text.StringBuilder pResult);


        /// <summary>
        /// 抓拍识别人脸
        /// </summary>
        /// <param name="aFaceFile">人像图片文件</param>
        /// <param name="pResult">识别结果json</param>
        [DllImport("BWFaceSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
            EntryPoint = "face_capture2")]
        private static extern int face_capture2(string aFaceFile, System.Text.StringBuilder pResult);
       /// <summary>
       /// 初始化人脸识别接口
       /// </summary>
        public Result Face_Initi(string aAcct, string aPwd, string aSkin)
        {
            Result _r = new Result();
            try
            {
                // bResult and errMsg are set inside the try, so the catch only has to replace
                // errMsg with the exception message.
                _r.bResult = false;
                _r.errMsg = "初始化失败";
                StringBuilder result = new StringBuilder(1024);
               // The text the library writes into result is never read, so callers learn only
               // whether the return code was 0.
               int rt = face_init( aAcct,  aPwd,  aSkin, result);
               if (rt == 0)
               {
                   _r.bResult = true;
                   _r.errMsg = string.Empty;
               }
            }
            catch (Exception ex)
            {
                // An exception such as DllNotFoundException, raised when the library cannot be
                // loaded, ends up here as its message text.
                _r.errMsg = ex.Message;
            }
            return _r;
        }
        /// <summary>
        /// 人像设备接口释放
        /// </summary>

        public Result Face_Uniniti()
        {
            Result _r = new Result();
            try
            {
                _r.bResult = false;
                _r.errMsg = "释放接口失败";
                // The native call takes no buffer, so a failure reports only the fixed message.
                int rt = face_uninit();
                if (rt == 0)
                {
                    _r.bResult = true;
                    _r.errMsg = string.Empty;
                }
            }
            catch (Exception ex)
            {
                _r.errMsg = ex.Message;
            }
            return _r;

        }
        /// <summary>
        /// 人脸注册
        /// </summary>
        public Result Face_Registe(string aFaceFile, string aName, string aPhone)
        {
            Result _r = new Result();
            try
            {
                _r.bResult = false;
                _r.errMsg = "注册失败";
                StringBuilder result = new StringBuilder(1024);
                // The builder gives the library 1024 characters for its JSON reply; the same text
                // is returned as data on success and as the error message on failure.
                int rt = face_registe2(aFaceFile, aName, aPhone, result);
                if (rt == 0)
                {
                     _r.oResult= result.ToString() ;
                    _r.bResult = true;
                    _r.errMsg = string.Empty;
                }
                else
                {
                    // On failure the fixed message is replaced by whatever the library wrote into
                    // the buffer.
                    _r.errMsg = result.ToString();
                 }
            }
            catch (Exception ex)
            {
                _r.errMsg = ex.Message;
            }
            return _r;
        }




        /// <summary>
        /// 人脸识别
        /// </summary>
        public Result Face_Detect(string aFaceFile)
        {
            Result _r = new Result();
            try
            {
                _r.bResult = false;
                _r.errMsg = "识别失败";
                StringBuilder result = new StringBuilder(1024);
                // The JSON written by the library is passed through as text and not parsed here.
                int rt = face_capture2(aFaceFile, result);
                if (rt == 0)
                {
                    _r.oResult = result.ToString();
                    _r.bResult = true;
                    _r.errMsg = string.Empty;
                }
                else
                {
                    _r.errMsg = result.ToString();
                }
            }
            catch (Exception ex)
            {
                _r.errMsg = ex.Message;
            }
            return _r;
        }


    }

}
