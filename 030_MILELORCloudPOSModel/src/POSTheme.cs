/*
 * Provides the POS color scheme. ThemeHelper.Instance reads a Theme from Theme.json under
 * Xml.AppPath once and caches it. When the file is missing or parses to null, it builds two
 * built-in schemes and writes them back to that file. A Theme is a list of named ThemeItem
 * entries, each wrapping a POSTheme with a title scheme and a keyboard scheme, and the keyboard
 * scheme nests a tools scheme. Every color is a ColorParam of alpha, red, green and blue ints, and
 * RefreshSetup drops the cache so the next Instance read goes back to the file.
 */
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MILELOR.Cloud.POS.Model
{
    public class ThemeHelper
    {
        /// <summary>
        /// Cached result shared by all callers; null means the file has not been read since start
        /// or since the last RefreshSetup.
        /// </summary>
        private static Theme _instance;
        public static Theme Instance
        {
            get
            {
                if (_instance == null)
                {
                    string path = System.IO.Path.Combine(Xml.AppPath, "Theme.json");
                    // A file that exists and parses to a non-null Theme is used as it stands and
                    // is not rewritten here.
                    if (File.Exists(path))
                    {
                        string json = File.ReadAllText(path);
                        _instance = JsonHelp.ToObject<Theme>(json);
                        // Content that yields null is replaced by the defaults, and the file is
                        // overwritten with them as indented UTF-8 JSON.
                        if (_instance ==null)
                        {
                            _instance = DefaultTheme();
                            // A failed write is logged and swallowed; the in-memory defaults are
                            // still cached and returned for this run.
                            try
                            {
                                var str = JsonConvert.SerializeObject(_instance, Newtonsoft.Json.Formatting.Indented);
                                File.WriteAllText(path, str, Encoding.UTF8);
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(typeof(POSTheme), e);
                            }
                        }
                    }
                    else
                    {
                        _instance = DefaultTheme();
                        try
                        {
                            var str = JsonConvert.SerializeObject(_instance, Newtonsoft.Json.Formatting.Indented);
                            File.WriteAllText(path, str, Encoding.UTF8);
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(typeof(POSTheme), e);
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Only clears the cache; nothing is read until Instance is next accessed.
        /// </summary>
        public static void RefreshSetup()
        {
            _instance = null;
        }


        #region 样式

        /// <summary>
        /// 默认样式
        /// </summary>
        /// <returns></returns>
        private static Theme DefaultTheme()
        {
            // Builds two items in this order, the 90,157,224 scheme first and the gray-white one
            // second; IsDefault is left false on both.
            Theme theme = new Theme();
            List<ThemeItem> themes = new List<ThemeItem>();

            var item = new ThemeItem();
            var posItem = new POSTheme();
            posItem.Title = DefaultTitleTheme();
            posItem.KeyBoard = DefaultKeyBoardTheme();
            item.Theme = posItem;
            item.Name = "默认样式";
            themes.Add(item);

            item = new ThemeItem();
            posItem = new POSTheme();
            posItem.Title = GrayWhiteTitleTheme();
            posItem.KeyBoard = GrayWhiteKeyBoardTheme();
            item.Theme = posItem;
            item.Name = "灰底白字样式";
            themes.Add(item);

            theme.Themes = themes;
            return theme;
        }

        /// <summary>
        /// Title BackColor and GotColor are both 90,157,224 with white ForeColor.
        /// </summary>
        private static TitleTheme DefaultTitleTheme()
        {
            TitleTheme theme = new TitleTheme();
            // Alpha is set to 255 explicitly, as in the gray-white theme.
            theme.ForeColor = new ColorParam(255, 255, 255, 255);
            theme.BackColor = new ColorParam(255, 90, 157, 224);
            theme.GotColor = new ColorParam(255, 90, 157, 224);
            return theme;
        }

        /// <summary>
        /// Tools GotColor 12,56,99 differs from BackColor 90,157,224, the only scheme built here
        /// where those two colors are not equal.
        /// </summary>
        private static ToolsTheme DefaultToolsTheme()
        {
            ToolsTheme theme = new ToolsTheme();
            theme.ForeColor = new ColorParam(255, 255, 255, 255);
            theme.BackColor = new ColorParam(255, 90, 157, 224);
            theme.GotColor = new ColorParam(255, 12, 56, 99);
            return theme;
        }

        /// <summary>
        /// The keyboard bottom background uses the same 90,157,224 as the tools BackColor.
        /// </summary>
        private static KeyBoardTheme DefaultKeyBoardTheme()
        {
            KeyBoardTheme theme = new KeyBoardTheme();
            theme.Tools = DefaultToolsTheme();
            theme.BottomBackColor = new ColorParam(255, 90, 157, 224);
            return theme;
        }

        private static TitleTheme GrayWhiteTitleTheme()
        {
            TitleTheme theme = new TitleTheme();
            theme.ForeColor = new ColorParam(255, 255, 255, 255);
            theme.BackColor = new ColorParam(255, 112, 146, 190);
            theme.GotColor = new ColorParam(255, 112, 146, 190);
            return theme;
        }

        private static ToolsTheme GrayWhiteToolsTheme()
        {
            ToolsTheme theme = new ToolsTheme();
            theme.ForeColor = new ColorParam(255, 255, 255, 255);
            theme.BackColor = new ColorParam(255, 112, 146, 190);
            theme.GotColor = new ColorParam(255, 112, 146, 190);
            return theme;
        }

        /// <summary>
        /// Every color in the gray-white scheme other than the white ForeColor values is
        /// 112,146,190.
        /// </summary>
        private static KeyBoardTheme GrayWhiteKeyBoardTheme()
        {
            KeyBoardTheme theme = new KeyBoardTheme();
            theme.Tools = GrayWhiteToolsTheme();
            theme.BottomBackColor = new ColorParam(255, 112, 146, 190);
            return theme;
        }
        #endregion
    }

    public class Theme
    {
        public List<ThemeItem> Themes { get; set; }
    }
    
    public class ThemeItem
    {
        public string Name { get; set; }
        public bool IsDefault { get; set; }

        public POSTheme Theme { get; set; }
    }
    
    public class POSTheme
    {
        public TitleTheme Title { get; set; }
        public KeyBoardTheme KeyBoard { get; set; }
    }

    public class TitleTheme
    {
        public ColorParam ForeColor { get; set; }
        public ColorParam BackColor { get; set; }
        public ColorParam GotColor { get; set; }
    }

    public class KeyBoardTheme
    {
        public ToolsTheme Tools { get; set; }
        public ColorParam BottomBackColor { get; set; }
    }

    public class ToolsTheme
    {
        public ColorParam ForeColor { get; set; }
        public ColorParam BackColor { get; set; }
        public ColorParam GotColor { get; set; }
    }

    public class DataGridTheme
    { 
        public ColorParam ForeColor { get; set; }
        public ColorParam BackColor { get; set; }
    }

    /// <summary>
    /// Channels are plain ints with no range check. The parameterless constructor lets
    /// Newtonsoft.Json create the object from Theme.json and then set each property.
    /// </summary>
    public class ColorParam
    {
        //初始化参数
        public ColorParam() { }

        /// <summary>
        /// Leaves alpha at 0, so a color made this way has alpha 0 unless alpha is assigned
        /// afterwards.
        /// </summary>
        public ColorParam(int _red, int _green, int _blue)
        {
            red = _red;
            green = _green;
            blue = _blue;
        }

        /// <summary>
        /// Runs the three-argument constructor first, then sets alpha; for example (255, 90, 157,
        /// 224) gives alpha 255, red 90, green 157, blue 224.
        /// </summary>
        public ColorParam(int _alpha, int _red, int _green, int _blue)
            : this(_red, _green, _blue)
        {
            this.alpha = _alpha;
        }

        public int alpha { get; set; }
        public int red { get; set; }
        public int green { get; set; }
        public int blue { get; set; }
    }
}
