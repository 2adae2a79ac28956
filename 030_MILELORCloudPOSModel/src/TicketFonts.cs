/*
 * Supplies the title and content fonts for printed tickets as static values shared by all callers.
 * Each getter builds a bold 宋体 default on first read if nothing was assigned. Load replaces both
 * fonts from TicketStyle.json next to the executable, choosing the small, middle or big font that
 * the SetupSet print page settings name.
 */
using MILELOR.Utility;
using System;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.IO;





namespace MILELOR.Cloud.POS.Model
{
    public class TicketFonts
    {
        protected static SetupSet setupSet => SetupSet.Instance;

        static Font titleFont;
        static Font contentFont;
        public static Font TitleFont
        {
            // Creates the font only while none is held, so assigning null makes the next read
            // build the default again.
            get => titleFont ?? (titleFont = new Font("宋体", 12, FontStyle.Bold));
            set => titleFont = value;
        }

        public static Font ContentFont
        {
            get => contentFont ?? (contentFont = new Font("宋体",5+3.8f, FontStyle.Bold));
            set => contentFont = value;
        }

        public static void Load()
        {
            string currDir = CurProc.ExeName;
            string startDir = currDir.Substring(0, currDir.LastIndexOf("\\"));//获取可执行文件的路径
            string path = Path.Combine(startDir, "TicketStyle.json");
            // Without the file, Load returns early and leaves both fonts as they were, so the
            // defaults or earlier values still apply.
            if (!File.Exists(path))
                return;
            var font = JsonHelp.ToObject<TicketFont>(File.ReadAllText(path));
            if (font == null)
                font = new TicketFont();

            // 小票标题字体
            var setStr = string.IsNullOrEmpty(setupSet.setupPrintPageSet.TicketTitleFont) ? "中号字体" : setupSet.setupPrintPageSet.TicketTitleFont.Trim();
            // An empty title setting counts as the middle size, and any text matching no case also
            // lands on the middle font.
            switch (setStr)
            {
                case "小号字体":
                    titleFont = font.SmallFont;
                    break;
                case "大号字体":
                    titleFont = font.BigFont;
                    break;
                default:
                    titleFont = font.MiddleFont;
                    break;
            }
            // 小票内容字体
            setStr = string.IsNullOrEmpty(setupSet.setupPrintPageSet.TicketContentFont) ? "小号字体" : setupSet.setupPrintPageSet.TicketContentFont.Trim();
            // Content falls back to the small font both when the setting is empty and when it
            // matches no case.
            switch (setStr)
            {
                case "大号字体":
                    contentFont = font.BigFont;
                    break;
                case "中号字体":
                    contentFont = font.MiddleFont;
                    break;
                default:
                    contentFont = font.SmallFont;
                    break;
            }
        }
    }
}
