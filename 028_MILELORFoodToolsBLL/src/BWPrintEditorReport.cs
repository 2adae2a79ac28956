/*
 * Wraps five native functions of BWPrintSDK.dll as static methods that each return a
 * PrintEditorResult instead of a raw status code. Every wrapper follows the same pattern: it
 * allocates a StringBuilder as the output buffer, calls the native function, treats a return value
 * above zero as success and copies whatever text the library wrote into msg. Exceptions from the
 * interop layer, such as a missing DLL or entry point, are logged and turned into a failed result
 * whose msg holds a Chinese prefix plus the exception text, so callers never see a throw. The
 * class keeps no state and checks no call order, so callers must sequence initialisation, template
 * preparation, data loading, printing and release themselves.
 */
using System;
using System.Text;
using MILELOR.Utility;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;

namespace MILELOR.Food.Tools.BLL
{
    public class BWPrintEditorReport
    {
        /// <summary>
        /// The StringBuilder parameters of these imports are marshalled as ANSI character buffers
        /// that the native side fills in. The capacity each wrapper sets is the most text the
        /// library can return.
        /// </summary>
        [DllImport("BWPrintSDK.dll", EntryPoint = "bwp_init", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int bwp_init(System.Text.StringBuilder pResult);

        [DllImport("BWPrintSDK.dll", EntryPoint = "bwp_free", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int bwp_free(StringBuilder pResult);

        [DllImport("BWPrintSDK.dll", EntryPoint = "bwp_ready", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern	int bwp_ready(StringBuilder pResult, String aModFile, int aUseModData);

        [DllImport("BWPrintSDK.dll", EntryPoint = "bwp_load", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern	int bwp_load(StringBuilder pResult, String aRecords, int aDataStyle);

        /// <summary>
        /// Unlike the other imports, this one is public. Code outside the class can call it
        /// directly and bypass the exception handling and buffer sizing in BWPrintExecPrint.
        /// </summary>
        [DllImport("BWPrintSDK.dll", EntryPoint = "bwp_print", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int bwp_print(StringBuilder pResult, string aPrinter, int aMethod, int aCopies, string ImagePath);


        /// <summary>
        /// 初始化插件
        /// </summary>
        /// <returns></returns>
        public static PrintEditorResult BWPrintInit()
        {
            PrintEditorResult result = new PrintEditorResult();
            StringBuilder builder = null;
            try
            {
                builder = new StringBuilder(1024);
                // Any positive status counts as success, while zero and negative codes both give
                // false. In every case the library's message is still copied into msg.
                result.bResult = bwp_init(builder) > 0;
                result.msg = builder.ToString();
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BWPrintEditorReport), Ex);
                result.bResult = false;
                result.msg = "初始化打印异常：" + Ex.ToString();
            }
            finally
            {
                builder = null;
            }

            return result;
        }
        /// <summary>
        /// 准备插件
        /// </summary>
        /// <returns></returns>
        public static PrintEditorResult BWPrintReady(string aModFile, int aUseModData)
        {
            PrintEditorResult result = new PrintEditorResult();
            StringBuilder builder = null;
            try
            {
                builder = new StringBuilder(1024);
                // aModFile and aUseModData are passed straight through without checks, and a null
                // path is marshalled as a null pointer.
                result.bResult = bwp_ready(builder, aModFile, aUseModData) > 0;
                result.msg = builder.ToString();
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BWPrintEditorReport), Ex);
                result.bResult = false;
                result.msg = "准备打印异常：" + Ex.ToString();
            }
            finally
            {
                builder = null;
            }
            return result;
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        public static PrintEditorResult BWPrintLoad(string aRecords, int aDataStyle)
        {
            PrintEditorResult result = new PrintEditorResult();
            StringBuilder builder = null;
            try
            {

                builder = new StringBuilder(1024);
                // aRecords and aDataStyle go through unchanged, and this wrapper does not validate
                // the record text.
                result.bResult = bwp_load(builder, aRecords, aDataStyle) > 0;
                result.msg = builder.ToString();
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BWPrintEditorReport), Ex);
                result.bResult = false;
                result.msg = "加载数据异常：" + Ex.ToString();
            }
            finally
            {
                builder = null;
            }
            return result;
        }

        /// <summary>
        /// 执行打印操作
        /// </summary>
        /// <param name="aPrinter">=null时,表示使用标签的方式打印(打印预览、直接打印)。非null的字符串时,可以是一个文件路径名(可以为bmp、png、gif、jpg)、可以是网络文件</param>
        /// <param name="aMethod">为0打印模式。=1预览模式。=2直接打印到打印机</param>
        /// <param name="aCopies">打印份数</param>
        /// <param name="ImagePath">是图片地址</param>
        /// <returns>如果成功就返回C,字符串格式:“a1;b;f;”;失败就返回!a,字符串格式:“-100;message”。</returns>
        public static PrintEditorResult BWPrintExecPrint(string aPrinter, int aMethod, int aCopies, string ImagePath)
        {

            PrintEditorResult result = new PrintEditorResult();
            StringBuilder builder = null;
            try
            {
                // Preview and direct printing (aMethod 1 or 2) get a 102400-character buffer, and
                // mode 0 gets 10240. Any other non-zero value also takes the larger buffer, and
                // the capacity bounds how much text the library can hand back.
                if (aMethod != 0)
                    builder = new StringBuilder(102400);
                else
                    builder = new StringBuilder(10240);
                result.bResult = bwp_print(builder, aPrinter, aMethod, aCopies, ImagePath) > 0;
                result.msg = builder.ToString();
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BWPrintEditorReport), Ex);
                result.bResult = false;
                result.msg = "执行打印异常：" + Ex.ToString();
            }
            finally
            {
                builder = null;
            }
            return result;
        }
        /// <summary>
        /// 释放系统资源
        /// </summary>
        /// <returns></returns>
        public static PrintEditorResult BWPrintFree()
        {
            PrintEditorResult result = new PrintEditorResult();
            StringBuilder builder = null;
            try
            {
                builder = new StringBuilder(1024);
                // Release also reports through the buffer, so a failed free still leaves the
                // library's explanation in msg.
                result.bResult = bwp_free(builder) > 0;
                result.msg = builder.ToString();
            }
            catch (Exception Ex)
            {
                Log.WriteLog(typeof(BWPrintEditorReport), Ex);
                result.bResult = false;
                result.msg = "释放打印异常：" + Ex.ToString();
            }
            finally
            {
                builder = null;
            }
            return result;
        }




    }

}
