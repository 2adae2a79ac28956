/*
 * Wraps the native ReadRfid.dll reader functions in static methods that never let an exception
 * escape. Each wrapper calls one native entry point and reports through a ReaderEditorResult. A
 * non-negative int return maps to bResult true; the read wrapper instead counts any return without
 * an exception as success. On an exception, bResult is false and msg holds a fixed prefix plus the
 * exception text. The wrappers keep no state of their own, so the sequence of configure, connect,
 * read, write and release is left to the caller.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS.BLL
{
    public class BWReaderEditor
    {
        /// <summary>
        /// A missing DLL or entry point surfaces as DllNotFoundException or
        /// EntryPointNotFoundException on the first call, which the wrappers below catch and report
        /// through msg.
        /// </summary>
        [DllImport("ReadRfid.dll")]
        private static extern int InitRFIDTagConfig(int secno, int blkno, int BlkLen, int verifylen, int verifybklno, bool ifencrypt);   

        [DllImport("ReadRfid.dll")]
        private static extern int InitRFIDConn(int optype, string ip, string port, string com, string rate, string opframe);  

        [DllImport("ReadRfid.dll")]
        private static extern string TryReadRFTag();
        [DllImport("ReadRfid.dll")]
        private static extern int TryWriteRFTag(string Dishstr);  
        /// <summary>
        /// Dis_pose is public, so callers can also reach it directly and get the raw int instead of
        /// a ReaderEditorResult.
        /// </summary>
        [DllImport("ReadRfid.dll")]
        public static extern int Dis_pose();
        /// <summary>
        /// 初始化读写器
        /// </summary>
        /// <returns></returns>
        public static ReaderEditorResult BWInitRFIDTagConfig()
        {
            ReaderEditorResult eResult = new ReaderEditorResult();
            try
            {
                System.Text.StringBuilder MyeBlockData = new System.Text.StringBuilder(1024 * 10);

                // Fixed configuration: secno 0, blkno 2, BlkLen 3, verifylen 4, verifybklno 4,
                // ifencrypt false. A return of 0 or more counts as success, so for example -1
                // gives bResult false.
                int nRet = InitRFIDTagConfig(0, 2, 3, 4, 4, false);
                eResult.bResult = (nRet >= 0) ? true : false;
                eResult.msg = MyeBlockData.ToString();

            }
            catch (System.Exception e)
            {
                eResult.bResult = false;
                eResult.msg = "初始化读写器异常：" + e.ToString();
            }
            return eResult;
        }
        /// <summary>
        /// 连接采集器
        /// </summary>
        /// <param name="optype">1:串口；2：网口</param>
        /// <param name="ip">网口IP</param>
        /// <param name="port">网口端口</param>
        /// <param name="com">通信端口</param>
        /// <param name="rate">通信波特率</param>
        /// <param name="opframe">睡眠或唤醒RF操作帧</param>
        /// <returns></returns>
        public static ReaderEditorResult BWInitRFIDConn(int optype, string ip, string port, string com, string rate, string opframe)
        {
            ReaderEditorResult eResult = new ReaderEditorResult();
            try
            {
                System.Text.StringBuilder MyeBlockData = new System.Text.StringBuilder(1024 * 10);
                // All six arguments are passed through unchanged; nothing here checks optype or
                // the strings, so any validation happens on the native side.
                eResult.bResult = (InitRFIDConn(optype, ip, port, com, rate, opframe) >= 0) ? true : false;
                eResult.msg = MyeBlockData.ToString();
            }
            catch (System.Exception e)
            {
                eResult.bResult = false;
                eResult.msg = "连接采集器异常：" + e.ToString();
            }
            return eResult;
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        public static ReaderEditorResult BWTryReadRFTag()
        {
            ReaderEditorResult eResult = new ReaderEditorResult();
            try
            {
                // Success is judged only by the absence of an exception, and whatever string the
                // native call returns becomes msg with bResult true.
                string pareDishStr = TryReadRFTag();
                eResult.bResult = true;
                eResult.msg = pareDishStr;
            }
            catch (System.Exception e)
            {
                eResult.bResult = false;
                eResult.msg = "读取数据异常：" + e.ToString();
            }
            return eResult;
        }
        /// <summary>
        /// 执行写入卡片
        /// </summary>
        /// <param name="Dishstr"></param>
        /// <returns></returns>
        public static ReaderEditorResult BWTryWriteRFTag(string Dishstr)
        {
            ReaderEditorResult eResult = new ReaderEditorResult();
            try
            {
                // msg is set only on exception, so after a normal return it stays at its default
                // null whether the write succeeded or not.
                eResult.bResult = (TryWriteRFTag(Dishstr) >= 0) ? true : false;
            }
            catch (System.Exception e)
            {
                eResult.bResult = false;
                eResult.msg = "执行写入卡片异常：" + e.ToString();

            }
            return eResult;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        public static ReaderEditorResult BWDis_pose()
        {
            ReaderEditorResult eResult = new ReaderEditorResult();
            try
            {
                eResult.bResult = (Dis_pose() >= 0) ? true : false;
            }
            catch (System.Exception e)
            {
                eResult.bResult = false;
                eResult.msg = "释放资源异常：" + e.ToString();

            }
            return eResult;
        }

    }

    /// <summary>
    /// Carries a wrapper's outcome: bResult is the success flag, and msg holds read data or an
    /// error description.
    /// </summary>
    public class ReaderEditorResult
    {
        public bool bResult { set; get; }
        public string msg { set; get; }
    }
}
