/*
 * Sends lines of text to a networked video overlay device through one of two native DLL builds,
 * chosen by the VideoModel string 迪杰 or 迪杰2020. Device settings are copied from SysPara into
 * fields whenever an instance is created. A send puts the type and lines into a dictionary and
 * queues it on the thread pool. The worker takes a shared static lock, connects with initWfSDK,
 * joins the lines in reverse order, encodes them and calls WFOSD_set. For any other model string
 * the switches do nothing, so IsConn reports false and sends are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Model;


using MILELOR.Utility;
using System.Text.RegularExpressions;


namespace MILELOR.Cloud.POS.Device
{
    public class DJVideo
    {
        #region 动态链接库函数
        /// <summary>
        /// Bound to djosd.dll by bare name; DJVideoNew binds the same entry names to the copy under
        /// djvideo2020.
        /// </summary>
        [DllImport("djosd.dll", EntryPoint = "Socket_WSAStartup", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Socket_WSAStartup();


        [DllImport("djosd.dll", EntryPoint = "initWfSDK", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int initWfSDK(string szcIP, uint uiPort);

        [DllImport("djosd.dll", EntryPoint = "WFOSD_setOsdDisplayLineNum", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_setOsdDisplayLineNum(uint uiLineNum);

        /// <summary>
        /// szcOsd carries the encoded text and iOsdLen how many of its bytes to use; iX and iY come
        /// from the VideoX and VideoY settings.
        /// </summary>
        [DllImport("djosd.dll", EntryPoint = "WFOSD_set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_set(string szcIP, uint uiPort,Byte[] szcOsd, uint iOsdLen, uint iX, uint iY, ushort iColor, string szcCode);

        [DllImport("djosd.dll", EntryPoint = "WFOSD_clear", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_clear(string szcIP, uint uiPort, string szcCode);

        [DllImport("djosd.dll", EntryPoint = "exitWfSDK", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int exitWfSDK();

        #endregion

        #region 下面的函数为对界面的格式化处理 中文占2个字符
        /// <summary>
        /// Same width count as DJVFormater, with ideographs 2 and everything else 1, kept here as
        /// an instance method.
        /// </summary>
        private int GetSubString(string text)
        {
            int sum = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i,1), "[一-龥]"))
                {
                    sum += 2;
                }
                else
                {
                    sum++;
                }
            }

            return sum;
        }

        /// <summary>
        /// Same slicing as the DJVFormater overload: ab单c with length 3 returns ab and moves
        /// startIndex to 2.
        /// </summary>
        private string GetSubString(string text, ref int startIndex, int length)
        {
            int sum = 0;
            string leftStr = text;
            int blankLeftCount = 0;
            for (int i = startIndex; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), "[一-龥]"))
                {
                    sum += 2;

                    if (sum == length)
                    {
                        leftStr = text.Substring(startIndex, blankLeftCount + 1);
                        startIndex = startIndex + blankLeftCount + 1;
                        return leftStr;
                    }
                    else if (sum > length)
                    {
                        leftStr = text.Substring(startIndex, blankLeftCount);
                        startIndex = startIndex + blankLeftCount;
                        return leftStr;
                    }
                }
                else
                {
                    sum++;
                    if (sum == length)
                    {
                        leftStr = text.Substring(startIndex, blankLeftCount + 1);
                        startIndex = startIndex + blankLeftCount + 1;
                        return leftStr;
                    }
                }
                blankLeftCount++;
            }
            return leftStr;
        }


        /// <summary>
        /// Smaller half of the missing width goes in front; for example, width 5 in 10 gives 2
        /// spaces before and 3 after.
        /// </summary>
        public string PaddingCenter(string text, int num)
        {
            string result = text;
            int currnum = GetSubString(text);
            if (currnum < num)
            {
                for (int i = 0; i < (num - currnum) / 2; i++)
                {
                    result = " " + result;
                }
                for (int i = (num - currnum) / 2; i < (num - currnum); i++)
                {
                    result += " ";
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the other padding methods, count defaults to 40 here.
        /// </summary>
        public string PaddingRight(string text, int count = 40)
        {
            int diffCount = GetPrintCharDiff(count, text);
            return diffCount > 0 ? string.Format("{0}{1}", text, new string(' ', diffCount)) : text;
        }

        public string PaddingLeft(string text, int count)
        {
            int diffCount = GetPrintCharDiff(count, text);
            return diffCount > 0 ? string.Format("{0}{1}", new string(' ', diffCount), text) : text;
        }

        /// <summary>
        /// Chars with code 127 or more count as 2 here, while PaddingCenter uses the ideograph
        /// range; null or empty text returns max.
        /// </summary>
        private int GetPrintCharDiff(int max, string text)
        {
            if (text != null)
            {
                int chinese = text.Length;
                if (chinese > 0)
                {
                    foreach (char c in text)
                    {
                        if (c >= 127) ++chinese;
                    }
                    return max - chinese;
                }
            }

            return max;
        }

        #endregion

        #region 使用动态链接库发送小票视频显示信息
        /// <summary>
        /// 开启发送信息通道
        /// </summary>
        public void StartVideo()
        {
            // Only the configured model's socket startup is called. Its return value is not
            // checked, and any exception is logged.
            try
            {
                switch (model)
                {
                    case "迪杰":
                        Socket_WSAStartup();
                        break;
                    case "迪杰2020":
                        DJVideoNew.Socket_WSAStartup();
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DJVideo), ex);
            }

        }

        /// <summary>
        /// Field initializers read SysPara on each construction, so every new DJVideo, including
        /// those the static helpers create, picks up the current video settings.
        /// SysPara.Instance.setupVideoSet has to exist by then.
        /// </summary>
        string model = SysPara.Instance.setupVideoSet.VideoModel;
        string ipc = SysPara.Instance.setupVideoSet.VideoIp;
        UInt32 port = (uint)SysPara.Instance.setupVideoSet.VideoPort;
        UInt32 line = (uint)SysPara.Instance.setupVideoSet.VideoLineNum;
        UInt32 x = (uint)SysPara.Instance.setupVideoSet.VideoX;
        UInt32 y = (uint)SysPara.Instance.setupVideoSet.VideoY;
        /// <summary>
        /// Fixed color value passed unchanged to every WFOSD_set call.
        /// </summary>
        ushort iColor = 0xffff;
        /// <summary>
        /// Stays null and is passed as is to WFOSD_set and WFOSD_clear.
        /// </summary>
        string szcCode = null;
        /// <summary>
        /// Static, so sends from every DJVideo instance run one at a time.
        /// </summary>
        public static object videObj = new object();

        /// <summary>
        /// Connects again on every send. It sets the line count from VideoLineNum even when
        /// initWfSDK returned 0, then reports that 0 as offline.
        /// </summary>
        private bool IsConn()
        {
            bool isSuc = false;
            switch (model)
            {
                case "迪杰":
                    if (initWfSDK(ipc, port) == 0)//连接不上返回0
                    {
                        Log.WriteDebug(typeof(DJVideo), ("设备不在线," + model + ",ip:" + ipc + ",port:" + port.ToString()));
                        isSuc = false;
                    }
                    else
                        isSuc = true;
                    WFOSD_setOsdDisplayLineNum(line);
                   
                    break;
                case "迪杰2020":
                    if (DJVideoNew.initWfSDK(ipc, port) == 0)//连接不上返回0
                    {
                        Log.WriteDebug(typeof(DJVideo), ("设备不在线," + model + ",ip:" + ipc + ",port:" + port.ToString()));
                        isSuc = false;
                    }
                    else
                        isSuc = true;
                    DJVideoNew.WFOSD_setOsdDisplayLineNum(line);
                    
                    break;
            }
            return isSuc;
        }

        /// <summary>
        /// Returns at once; the dictionary only carries the single type and lines pair into the
        /// thread-pool callback.
        /// </summary>
        public void SendVideoMsg(string type,List<string> strList)
        {
             Dictionary<string, List<string>> msg = new Dictionary<string, List<string>>();
             msg.Add(type, strList);
            ThreadPool.QueueUserWorkItem(new WaitCallback(doSendVideMsg), msg);
        }

        /// <summary>
        /// 执行发送操作
        /// </summary>
        /// <param name="objParam"></param>
        private void doSendVideMsg(object objParam)
        {
            try
            {
                // Taken inside try, so the finally releases it even on the early return when the
                // device is offline.
                Monitor.Enter(videObj);

                Dictionary<string, List<string>> msg =(Dictionary<string, List<string>>) objParam;

                string key= msg.FirstOrDefault().Key;
                List<string> strList = msg.FirstOrDefault().Value;
               
                #region 过滤
                if (!IsConn())
                {
                    return;
                }
                #endregion

                string sendMsg = string.Empty;

                if (strList != null && strList.Count > 0)
                {
                    // Lines are joined from last to first with no separator, so A, B, C is sent as
                    // CBA.
                    for (int i = strList.Count - 1; i >= 0; i--)
                    {
                        sendMsg += strList[i];
                    }
                }

                // The byte count, not the character count, is what the cap below limits; a Chinese
                // character takes more than one byte under Encoding.Default.
                byte[] byteMsg = Encoding.Default.GetBytes(sendMsg);

                uint iOsdLen = (uint)byteMsg.Length;

                // The device is told to use at most the first 900 bytes, while the full array is
                // still passed.
                if (iOsdLen > 900)
                {
                    iOsdLen = 900;
                }
                
                int result = 0;

                switch (model)
                {
                    case "迪杰":
                        result = WFOSD_set(ipc, port, byteMsg, iOsdLen, x, y, iColor, szcCode); //发送一条屏显信息
                        break;
                    case "迪杰2020":
                        result = DJVideoNew.WFOSD_set(ipc, port, byteMsg, iOsdLen, x, y, iColor, szcCode); 
                        break;
                }
                
                // Zero or less means failure: -1 is logged as a lost connection and any other such
                // value as a failed send. On success each line is logged in its original order.
                if (result <= 0)
                {
                    if (result == -1)
                        Log.WriteDebug(typeof(DJVideo), ("设备连接失败," + model + ",ip:" + ipc + ",port:" + port.ToString()+"\r\n"));
                    else
                        Log.WriteDebug(typeof(DJVideo), ("数据发送失败," + model + ",ip:" + ipc + ",port:" + port.ToString() + "\r\n"));
                }
                else
                {
                    if (strList != null && strList.Count > 0)
                    {
                        foreach (string s in strList)
                        {
                            Log.WriteDebug(typeof(DJVideo), s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a failed cast of objParam, are logged and not rethrown.
                Log.WriteLog(typeof(DJVideo), ex);
            }
            finally
            {
                Monitor.Exit(videObj);
            }
        }

        /// <summary>
        /// One line on the recorder's overlay under a log type (075's screens: login, member,
        /// item and settle lines); queued like the instance send.
        /// </summary>
        public static void SendVideoMsg(LogType type, string msg)
        {
            new DJVideo().SendVideoMsg(((int)type).ToString(), new List<string> { msg });
        }

        /// <summary>
        /// One line under a log type, aligned within maxLength columns (the sale and pay screens
        /// of 003 and 055: exit, cash box, discount, login lines); queued like the instance send.
        /// </summary>
        public static void SendVideoMsg(LogType type, string msg, System.Windows.Forms.VisualStyles.HorizontalAlign align, int maxLength)
        {
            // DJVDirection names the side the padding goes: left-aligned text is padded on the right.
            DJVDirection direction = align == System.Windows.Forms.VisualStyles.HorizontalAlign.Left ? DJVDirection.Right
                : align == System.Windows.Forms.VisualStyles.HorizontalAlign.Right ? DJVDirection.Left : DJVDirection.Center;
            new DJVideo().SendVideoMsg(((int)type).ToString(), new List<DJVText> { new DJVText(msg, direction, maxLength) });
        }

        /// <summary>
        /// On leaving the program (075 FrmMain, FrmMain2): clears the overlay and closes the SDK
        /// of the configured model.
        /// </summary>
        public static void ClearAndExitVideo()
        {
            // ClearVideo catches its own exceptions, so the exit call is still attempted when
            // clearing fails.
            DJVideo video = new DJVideo();
            video.ClearVideo();
            try
            {
                switch (video.model)
                {
                    case "迪杰":
                        exitWfSDK();
                        break;
                    case "迪杰2020":
                        DJVideoNew.exitWfSDK();
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DJVideo), ex);
            }
        }

        /// <summary>
        /// Clears the overlay for the configured model without connecting first, and its result is
        /// not checked.
        /// </summary>
        public void ClearVideo()
        {
            try
            {
                int result = 0;

                switch (model)
                {
                    case "迪杰":
                        result = WFOSD_clear(ipc, port, szcCode);
                        break;
                    case "迪杰2020":
                        DJVideoNew.WFOSD_clear(ipc, port, szcCode);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DJVideo), ex);
            }
        }


        #endregion


        /// <summary>
        /// Each Text is read here on the calling thread, so padding is done before the work is
        /// queued. The loop variable only names the current item, despite sharing the method's
        /// name.
        /// </summary>
        public void SendVideoMsg(string type, List<DJVText> listText)
        {
            List<string> strList = new List<string>();

            foreach (DJVText SendVideoMsg in listText)
            {
                strList.Add(SendVideoMsg.Text);
            }

            Dictionary<string, List<string>> msg = new Dictionary<string, List<string>>();
            msg.Add(type, strList);
            ThreadPool.QueueUserWorkItem(new WaitCallback(doSendVideMsg), msg);
        }
    }
}
