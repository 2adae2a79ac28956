using System;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    /// <summary>
    /// Font, size and line-length settings of the printer config (Config.xml) for the ticket layouts.
    /// </summary>
    public class BizCommand
    {
        #region 字体

        public System.Drawing.Font GetFont(string fontSize = "小号字体", System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular)
        {
            System.Drawing.Font font = new System.Drawing.Font("宋体", 9, fontStyle);
            try
            {
                System.Drawing.Font fontBig = new System.Drawing.Font("宋体", 15, fontStyle);
                System.Drawing.Font fontMid = new System.Drawing.Font("宋体", 12, fontStyle);
                System.Drawing.Font fontSmall = new System.Drawing.Font("宋体", 9, fontStyle);

                PrintConfig config = PrintConfig.PrintInstance;
                if (config != null)
                {
                    fontBig.Dispose();
                    fontMid.Dispose();
                    fontSmall.Dispose();
                    fontBig = new System.Drawing.Font(config.fontBigName, config.fontBigSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontBigStyle));
                    fontMid = new System.Drawing.Font(config.fontMidName, config.fontMidSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontMidStyle));
                    fontSmall = new System.Drawing.Font(config.fontSmallName, config.fontSmallSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), config.fontSmallStyle));
                }

                font.Dispose();
                switch (fontSize)
                {
                    case "小号字体":
                        font = fontSmall;
                        break;
                    case "大号字体":
                        font = fontBig;
                        break;
                    case "中号字体":
                        font = fontMid;
                        break;
                    default:
                        font = fontSmall;
                        break;
                }
                if (fontBig != font) fontBig.Dispose();
                if (fontMid != font) fontMid.Dispose();
                if (fontSmall != font) fontSmall.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return font;
        }

        /// <summary>
        /// 换行长度
        /// </summary>
        public int GetFlowLength()
        {
            int flowLength = 5;
            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                flowLength = config.setFlowLength;
            }

            return flowLength;
        }
        #endregion

        #region 宽度

        public int GetWidth(string fontSize = "小号字体")
        {
            int width = 0;
            int fontBigWidth = 2;
            int fontMidWidth = 1;
            int fontSmallWidth = 0;

            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                fontBigWidth = config.fontBigWidth;
                fontMidWidth = config.fontMidWidth;
                fontSmallWidth = config.fontSmallWidth;
            }

            switch (fontSize)
            {
                case "小号字体":
                    width = fontSmallWidth;
                    break;
                case "大号字体":
                    width = fontBigWidth;
                    break;
                case "中号字体":
                    width = fontMidWidth;
                    break;
                default:
                    width = fontSmallWidth;
                    break;
            }

            return width;
        }

        #endregion

        #region 高度

        public int GetHeight(string fontSize = "小号字体")
        {
            int height = 0;
            int fontBigHeight = 2;
            int fontMidHeight = 1;
            int fontSmallHeight = 0;

            PrintConfig config = PrintConfig.PrintInstance;
            if (config != null)
            {
                fontBigHeight = config.fontBigHeight;
                fontMidHeight = config.fontMidHeight;
                fontSmallHeight = config.fontSmallHeight;
            }

            switch (fontSize)
            {
                case "小号字体":
                    height = fontSmallHeight;
                    break;
                case "大号字体":
                    height = fontBigHeight;
                    break;
                case "中号字体":
                    height = fontMidHeight;
                    break;
                default:
                    height = fontSmallHeight;
                    break;
            }

            return height;
        }
        #endregion

        #region 字符宽度

        public int GetCharWidth(int charWidth, string fontSize = "小号字体")
        {
            int charWidthResult = charWidth;
            switch (fontSize)
            {
                case "小号字体":
                    charWidthResult = charWidth;
                    break;
                case "大号字体":
                    charWidthResult = charWidth * 2;
                    break;
                case "中号字体":
                    charWidthResult = charWidth;
                    break;
                default:
                    charWidthResult = charWidth;
                    break;
            }

            return charWidthResult;
        }
        #endregion


        #region 打印
        public int GetLength(int temp_len, string fontSize = "小号字体")
        {
            int charWidthResult = temp_len;

            switch (fontSize)
            {
                case "小号字体":
                    charWidthResult = temp_len;
                    break;
                case "大号字体":
                    charWidthResult = temp_len / 2;
                    break;
                case "中号字体":
                    charWidthResult = temp_len;
                    break;
                default:
                    charWidthResult = temp_len;
                    break;
            }

            return charWidthResult;
        }
        #endregion
    }
}
