/*
 * Pads text to a fixed column width, counting a Chinese character as two columns, for lines shown
 * on the receipt video overlay. DJVFormater measures widths and adds the spaces. DJVText stores
 * one message with its direction and width and pads it again each time Text is read. DJVList
 * builds such objects through a shorter Add, and DJVideo reads Text from each item when it sends a
 * list.
 */
using System.Collections.Generic;


using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Model;


using MILELOR.Utility;
using System.Text.RegularExpressions;

namespace MILELOR.Cloud.POS.Device
{
    public static class DJVFormater
    {
       
        #region 格式化处理 中文占2个字符
        /// <summary>
        /// Counts display width: characters in the range 一 to 龥 count as 2 and all others as 1, so
        /// 单价A gives 5.
        /// </summary>
        private static int GetSubString(string text)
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
        /// Walks from startIndex until the width reaches length, returns that slice and moves
        /// startIndex past it; an ideograph that would overshoot is left for the next slice. For
        /// example, ab单c with length 3 returns ab and sets startIndex to 2. If the text runs out
        /// first, the whole text is returned and startIndex is unchanged.
        /// </summary>
        private static string GetSubString(string text, ref int startIndex, int length)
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
        /// Splits the missing width with the smaller half on the left, so AB at width 7 gets 2
        /// spaces before and 3 after. Text already at or over num is returned unchanged.
        /// </summary>
        public static string PaddingCenter(string text, int num)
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
        /// Appends spaces up to count columns; for example, 单价 at 10 measures 4 and gets 6 spaces.
        /// Text at or over count is returned as is.
        /// </summary>
        public static string PaddingRight(string text, int count)
        {
            int diffCount = GetPrintCharDiff(count, text);
            return diffCount > 0 ? text + new string(' ', diffCount) : text;
        }

        public static string PaddingLeft(string text, int count)
        {
            int diffCount = GetPrintCharDiff(count, text);
            return diffCount > 0 ? new string(' ', diffCount) + text : text;
        }

        /// <summary>
        /// Counts every char with code 127 or more as 2 columns. This is a broader test than the
        /// ideograph range used for centering, so full-width punctuation such as ， pads differently
        /// on the two paths. Null or empty text yields max, so the padding methods return count
        /// spaces.
        /// </summary>
        private static int GetPrintCharDiff(int max, string text)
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

    /// <summary>
    /// 小票视频显示信息对象 
    /// 可以进行对齐方式的设置
    /// </summary>
    public class DJVText
    {
        string text;


        /// <summary>
        /// Chooses which padding call Text makes; Left pads in front and Right pads behind. Any
        /// other value makes Text an empty string.
        /// </summary>
        DJVDirection Direction
        {
            get;
            set;
        }
        /// <summary>
        /// 格式化之后的文本
        /// </summary>
        public string Text
        {
            get
            {

                string msg = string.Empty;

                if (Direction == DJVDirection.Left)
                {
                    msg = DJVFormater.PaddingLeft(text, MaxLength);
                }
                else if (Direction == DJVDirection.Center)
                {
                    msg = DJVFormater.PaddingCenter(text, MaxLength);
                }
                else if (Direction == DJVDirection.Right)
                {
                    msg = DJVFormater.PaddingRight(text, MaxLength);
                }

                return msg;
            }
        }
        /// <summary>
        /// 文本最大长度
        /// </summary>
        int MaxLength
        {
            get;
            set;
        }

        /// <summary>
        /// 创建显示文本
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="direction">对齐类型</param>
        public DJVText(string msg, DJVDirection direction = DJVDirection.Right, int maxLength = 40)
        {
            // Only stores the inputs; the padding is computed each time Text is read.
            this.text = msg;
            this.Direction = direction;
            this.MaxLength = maxLength;
        }

    }

    /// <summary>
    /// 重写列表
    /// </summary>
    public class DJVList : List<DJVText>
    {
        /// <summary>
        /// 添加格式化对象
        /// </summary>
        /// <param name="text"></param>
        /// <param name="direction"></param>
        public new void Add(string text, DJVDirection direction = DJVDirection.Right, int maxLength = 40)
        {
            // Declared with new, so this hides List.Add rather than overriding it. Code that holds
            // the object as a List<DJVText> calls the base Add, which takes a DJVText.
            base.Add(new DJVText(text, direction, maxLength));
        }
    }
}
