/*
 * Declares the same djosd.dll entry points as DJVideo, bound to the path /djvideo2020/djosd.dll.
 * DJVideo calls these when VideoModel is 迪杰2020, with arguments identical to those of the other
 * model. The class also carries its own copy of the width-counting and padding helpers, which
 * count Chinese ideographs as two columns.
 */
using System;


using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Model;


using MILELOR.Utility;
using System.Text.RegularExpressions;



namespace MILELOR.Cloud.POS.Device
{
    public class DJVideoNew
    {
        #region 动态链接库函数
        /// <summary>
        /// Loaded from the path /djvideo2020/djosd.dll instead of by bare name as in DJVideo.
        /// </summary>
        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "Socket_WSAStartup", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Socket_WSAStartup();


        /// <summary>
        /// DJVideo reads a 0 result from this call as the device being offline.
        /// </summary>
        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "initWfSDK", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int initWfSDK(string szcIP, uint uiPort);

        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "WFOSD_setOsdDisplayLineNum", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_setOsdDisplayLineNum(uint uiLineNum);

        /// <summary>
        /// Same signature as DJVideo.WFOSD_set, so DJVideo passes the same ip, port, bytes, length,
        /// position, color and code for either model.
        /// </summary>
        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "WFOSD_set", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_set(string szcIP, uint uiPort, Byte[] szcOsd, uint iOsdLen, uint iX, uint iY, ushort iColor, string szcCode);

        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "WFOSD_clear", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_clear(string szcIP, uint uiPort, string szcCode);

        [DllImport("/djvideo2020/djosd.dll", EntryPoint = "exitWfSDK", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int exitWfSDK();

        #endregion

        #region 格式化处理 中文占2个字符
        /// <summary>
        /// Width: ideographs in the range 一 to 龥 count as 2 and others as 1, so A单 is 3.
        /// </summary>
        private int GetSubString(string text)
        {
            int sum = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if (Regex.IsMatch(text.Substring(i, 1), "[一-龥]"))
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
        /// Slices from startIndex up to length columns and advances startIndex; an ideograph that
        /// would overshoot starts the next slice. If the text ends first, the whole text comes back
        /// and startIndex does not move.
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
        /// Puts (num minus width) divided by 2 spaces in front and the rest after; text at or over
        /// num is returned unchanged.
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
        /// Appends spaces so the text fills count columns; for example, 单价 in 10 gets 6 spaces.
        /// </summary>
        public string PaddingRight(string text, int count)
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
        /// Counts chars with code 127 or more as 2 columns, a different rule from the centering
        /// count; null or empty text returns max, so the padding becomes count spaces.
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
       
    }
}
