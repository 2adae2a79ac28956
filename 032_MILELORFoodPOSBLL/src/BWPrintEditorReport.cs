/*
 * Wraps the native BWPrintSDK.dll print functions so that callers get a PrintEditorResult instead
 * of a raw return code. Each wrapper follows the same steps. It creates a StringBuilder that the
 * native side writes its message text into, and calls one export. A positive return code counts as
 * success, and the buffer text is copied into msg. Any exception, such as the DLL or an entry
 * point failing to load, is logged and becomes a failed result whose msg has a prefix and the
 * exception text. The wrappers do not enforce an order. The native comments describe ready as
 * connecting and configuring the printer from a template file, load as matching data to that
 * configured template, and free as releasing what printing allocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BWPrintEditorReport
    {
        #region 打印编辑器报表

            #region 打印控件调用
            /// <summary>
            /// Every import takes a StringBuilder for output text, so the capacity each wrapper
            /// chooses limits how much message text can come back.
            /// </summary>
            [DllImport("BWPrintSDK.dll")]
            private static extern int bwp_init(StringBuilder pResult);
            /// <summary>
            /// 用于释放打印时分配的资源
            /// </summary>
            /// <param name="pResult"></param>
            /// <returns></returns>
            [DllImport("BWPrintSDK.dll")]
            private static extern int bwp_free(StringBuilder pResult);
            /// <summary>
            /// 根据参数信息进行打印设备连接、打印配置读取、打印机初始化，预打印。
            /// </summary>
            /// <param name="pResult"></param>
            /// <param name="aModFile"></param>
            /// <param name="aUseModData"></param>
            /// <returns></returns>
            [DllImport("BWPrintSDK.dll")]
            private static extern int bwp_ready(StringBuilder pResult, string aModFile, int aUseModData);
            /// <summary>
            /// 加载数据并与已配置的模板文件匹配
            /// </summary>
            /// <param name="pResult"></param>
            /// <param name="aRecords"></param>
            /// <param name="aDataStyle"></param>
            /// <returns></returns>
            [DllImport("BWPrintSDK.dll")]
            private static extern int bwp_load(StringBuilder pResult, string aRecords, int aDataStyle); 
            /// <summary>
            /// 开始打印数
            /// </summary>
            /// <param name="pResult"></param>
            /// <param name="aPrinter"></param>
            /// <param name="aMethod"></param>
            /// <param name="aCopies"></param>
            /// <param name="ImagePath"></param>
            /// <returns></returns>
            [DllImport("BWPrintSDK.dll")]
            public static extern int bwp_print(StringBuilder pResult, string aPrinter, int aMethod, int aCopies, string ImagePath);

            /// <summary>
            /// Success means bwp_init returned a value greater than zero. Zero or a negative value
            /// gives bResult false, but msg still carries whatever text the library wrote.
            /// </summary>
            public static PrintEditorResult BWPrintInit()
            {
                PrintEditorResult result = new PrintEditorResult();
                StringBuilder aResult = null;
                try
                {
                    aResult = new StringBuilder(1024);
                    result.bResult = bwp_init(aResult) > 0;
                    result.msg = aResult.ToString();
                }
                catch (Exception ex)
                {
                    // Reached when the managed call itself throws, for example
                    // DllNotFoundException or EntryPointNotFoundException. The native failure
                    // codes do not land here.
                    Log.WriteLog(typeof(BizPrintBarcode), ex);
                    result.bResult = false;
                    result.msg = "初始化打印异常：" + ex.ToString();
                }
                finally
                {
                    // Clearing the local only drops this method's reference. The message has
                    // already been copied into result.msg.
                    aResult = null;
                }
                return result;
            }

            /// <summary>
            /// Passes the template file path and the use-template-data flag through unchanged.
            /// Success again means a return value above zero.
            /// </summary>
            public static PrintEditorResult BWPrintReady(string aModFile, int aUseModData)
            {
                PrintEditorResult result = new PrintEditorResult();
                StringBuilder aResult = null;
                try
                {
                    aResult = new StringBuilder(1024);
                    result.bResult = bwp_ready(aResult, aModFile, aUseModData) > 0;
                    result.msg = aResult.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizPrintBarcode), ex);
                    result.bResult = false;
                    result.msg = "准备打印异常：" + ex.ToString();
                }
                finally
                {
                    aResult = null;
                }
                return result;
            }

            /// <summary>
            /// Sends the record text and its data style flag to the library. The text is passed as
            /// given, with no check here for null or empty input.
            /// </summary>
            public static PrintEditorResult BWPrintLoad(string aRecords, int aDataStyle)
            {
                PrintEditorResult result = new PrintEditorResult();
                StringBuilder aResult = null;
                try
                {
                    aResult = new StringBuilder(1024);
                    result.bResult = bwp_load(aResult, aRecords, aDataStyle) > 0;
                    result.msg = aResult.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizPrintBarcode), ex);
                    result.bResult = false;
                    result.msg = "加载数据异常：" + ex.ToString();
                }
                finally
                {
                    aResult = null;
                }
                return result;
            }

            /// <summary>
            /// Runs the actual print job through the same wrapper pattern, choosing a larger output
            /// buffer for non-default methods.
            /// </summary>
            public static PrintEditorResult BWPrintExecPrint(string aPrinter, int aMethod, int aCopies, string ImagePath)
            {
                PrintEditorResult result = new PrintEditorResult();
                StringBuilder pResult = null;
                try
                {
                    // Any nonzero aMethod gets a 102400-character buffer, and aMethod 0 gets
                    // 10240. For example, aMethod 1 allows ten times as much returned text as
                    // aMethod 0.
                    if (aMethod != 0)
                        pResult = new StringBuilder(102400);
                    else
                        pResult = new StringBuilder(10240);
                    result.bResult = bwp_print(pResult, aPrinter, aMethod, aCopies, ImagePath) > 0;
                    result.msg = pResult.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizPrintBarcode), ex);
                    result.bResult = false;
                    result.msg = "执行打印异常：" + ex.ToString();
                }
                finally
                {
                    pResult = null;
                }
                return result;
            }

            /// <summary>
            /// Releases the print resources through bwp_free and reports the outcome the same way
            /// as the other wrappers.
            /// </summary>
            public static PrintEditorResult BWPrintFree()
            {
                PrintEditorResult result = new PrintEditorResult();
                StringBuilder pResult = null;
                try
                {
                    pResult = new StringBuilder(1024);
                    result.bResult = bwp_free(pResult) > 0;
                    result.msg = pResult.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(BizPrintBarcode), ex);
                    result.bResult = false;
                    result.msg = "释放打印异常：" + ex.ToString();
                }
                finally
                {
                    pResult = null;
                }
                return result;
            }
            #endregion
        #endregion
    }

    /// <summary>
    /// Carries a wrapper's outcome. bResult is true only when the native call returned a positive
    /// value. msg holds either the library's text or a localized prefix followed by the exception
    /// text.
    /// </summary>
    public class PrintEditorResult
    {
        public bool bResult {get;set;}
        public string msg { get; set; }
    }
}
