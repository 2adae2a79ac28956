/*
 * Keeps the point-of-sale settings as one process-wide PosConfig loaded from Config.xml. The
 * static constructor performs the first load when PosConfig is first used. Check then replaces a
 * null instance and every null settings section with a default object, so callers can dereference
 * any section without null tests. Refresh reloads the file and applies the same defaults to a new
 * instance. PrintStyleConfig holds the big, middle and small font tiers for order printing, each
 * with a name, a size, a style string and two integer values.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// The thirteen section properties have no defaults of their own; Check and Refresh fill in the
    /// null ones.
    /// </summary>
    public class PosConfig
    {
        /// <summary>
        /// Holds the loaded settings. If loading throws (the Food POS server's folder holds its own
        /// Config.xml, 069 Config), the exception is logged and the defaults are used. PosSaleParam
        /// reads PrintSetup from here during construction.
        /// </summary>
        public static PosConfig PosInstance = null;
        /// <summary>
        /// Runs once per process, before the first access to any PosConfig member; the null field
        /// initializer runs before it. Check is called outside the try, so a file that loads but
        /// omits sections, and a load that throws, both end with a fully populated instance.
        /// </summary>
        static PosConfig()
        {
            try
            {
                PosInstance = MILELOR.Utility.Xml.LoadCoinfig<PosConfig>("Config.xml");
            }
            catch (Exception ex)
            {
                // Logs against the PosConfig type and swallows the exception, so a failed load
                // alone does not fail type initialization.
                MILELOR.Utility.Log.WriteLog(typeof(PosConfig), ex);
            }
            Check(ref PosInstance);
        }
        /// <summary>
        /// Takes the reference by ref so that a null variable can be replaced with a new PosConfig
        /// in the caller's own variable. Sections already present are kept untouched, and only null
        /// ones get new default objects. For example, a Config.xml that defines only deskSetup
        /// keeps that loaded section and receives defaults for the other twelve.
        /// </summary>
        public static void Check(ref PosConfig pos)
        {
            if (pos == null)
            {
                pos = new PosConfig();
            }
            // The checks are independent of one another, so their order does not matter; a new
            // section property needs a matching line here and in Refresh.
            if (pos.deskSetup == null) pos.deskSetup = new DeskSetup();
            if (pos.itemSetup == null) pos.itemSetup = new ItemSetup();
            if (pos.tasteSetup == null) pos.tasteSetup = new TasteSetup();
            if (pos.adSetup == null) pos.adSetup = new ADSetup();
            if (pos.PrintStyle == null) pos.PrintStyle = new SetupPrintPageSet();
            if (pos.PrintSetup == null) pos.PrintSetup = new SetupPrintSet();
            if (pos.SelScaleShow == null) pos.SelScaleShow = new SelScaleSet();
            if (pos.LabelSet == null) pos.LabelSet = new LabelPrinSet();
            if (pos.MoneyBox == null) pos.MoneyBox = new SetupMoneyBox();
            // A missing list becomes an empty list, while a loaded empty list is left as it is.
            if (pos.DbInfoList == null) pos.DbInfoList = new List<DbInfo>();
            if (pos.setupOpSet == null) pos.setupOpSet = new SetupOpSet();
            if (pos.PrintStyleConfig == null) pos.PrintStyleConfig = new PrintStyleConfig();
            if (pos.SetupTDPrintSet == null) pos.SetupTDPrintSet = new SetupTDPrintSet();
        }
        /// <summary>
        /// 点餐桌台设置
        /// </summary>
        public DeskSetup deskSetup { get; set; }

        /// <summary>
        /// 菜式布局设置 
        /// </summary>
        public ItemSetup itemSetup { get; set; }

        /// <summary>
        /// 口味布局设置 
        /// </summary> 
        public TasteSetup tasteSetup { get; set; }

        /// <summary>
        /// 广告显示设置
        /// </summary>
        public ADSetup adSetup { get; set; }

        /// <summary>
        /// 页面默认设置
        /// </summary>
        public SetupPrintPageSet PrintStyle { get; set; }

        /// <summary>
        /// 票据默认设置
        /// </summary>
        public SetupPrintSet PrintSetup { get; set; }

        /// <summary>
        /// 钱箱设置
        /// </summary>
        public SetupMoneyBox MoneyBox { get; set; }

        /// <summary>
        /// 电子称设置
        /// </summary>
        public LabelPrinSet LabelSet { get; set; }

        /// <summary>
        /// 数据库设置
        /// </summary>
        public List<DbInfo> DbInfoList { get; set; }

        /// <summary>
        /// 操作设置
        /// </summary>
        public SetupOpSet setupOpSet { get; set; }

        /// <summary>
        /// 菜单查看
        /// </summary>
        public SelScaleSet SelScaleShow { get; set; }

        /// <summary>
        /// 小票打印样式设置
        /// </summary>
        public PrintStyleConfig PrintStyleConfig { get; set; }

        /// <summary>
        /// 填写订单打印设置
        /// </summary>
        public SetupTDPrintSet SetupTDPrintSet { get; set; }

        /// <summary>
        /// Reloads Config.xml into a new PosConfig and assigns it to PosInstance, so code still
        /// holding the previous instance or one of its sections keeps the old values. If the load
        /// throws, PosInstance keeps its previous instance. The section defaults below are the same
        /// thirteen that Check applies.
        /// </summary>
        public static void Refresh()
        {
            try
            {
                PosInstance = MILELOR.Utility.Xml.LoadCoinfig<PosConfig>("Config.xml");
                // A null load result is replaced before the sections are filled, as in the first
                // branch of Check.
                if (PosInstance == null)
                {
                    PosInstance = new PosConfig();
                }
                if (PosInstance.deskSetup == null) PosInstance.deskSetup = new DeskSetup();
                if (PosInstance.itemSetup == null) PosInstance.itemSetup = new ItemSetup();
                if (PosInstance.tasteSetup == null) PosInstance.tasteSetup = new TasteSetup();
                if (PosInstance.adSetup == null) PosInstance.adSetup = new ADSetup();
                if (PosInstance.PrintStyle == null) PosInstance.PrintStyle = new SetupPrintPageSet();
                if (PosInstance.PrintSetup == null) PosInstance.PrintSetup = new SetupPrintSet();
                if (PosInstance.SelScaleShow == null) PosInstance.SelScaleShow = new SelScaleSet();
                if (PosInstance.LabelSet == null) PosInstance.LabelSet = new LabelPrinSet();
                if (PosInstance.MoneyBox == null) PosInstance.MoneyBox = new SetupMoneyBox();
                if (PosInstance.DbInfoList == null) PosInstance.DbInfoList = new List<DbInfo>();
                if (PosInstance.setupOpSet == null) PosInstance.setupOpSet = new SetupOpSet();
                if (PosInstance.PrintStyleConfig == null) PosInstance.PrintStyleConfig = new PrintStyleConfig();
                if (PosInstance.SetupTDPrintSet == null) PosInstance.SetupTDPrintSet = new SetupTDPrintSet();
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so callers of Refresh get no signal that the reload
                // failed.
                MILELOR.Utility.Log.WriteLog(typeof(PosConfig), ex);
            }
        }
    }
    /// <summary>
    /// 点菜打印字体样式设置
    /// </summary>
    public class PrintStyleConfig
    {
        /// <summary>
        /// All three tiers start with the same family name and the Regular style and differ only in
        /// size: 15.75 for big, 14.25 for middle and 10.5 for small.
        /// </summary>
        private string _fontBigName = "宋体";

        /// <summary>
        /// 字体名称
        /// </summary>
        public string fontBigName
        {
            get
            {
                return _fontBigName;
            }

            set
            {
                _fontBigName = value;
            }
        }

        private float _fontBigSize = 15.75f;

        /// <summary>
        /// 字体大小
        /// </summary>
        public float fontBigSize
        {
            get
            {
                return _fontBigSize;
            }

            set
            {
                _fontBigSize = value;
            }
        }

        /// <summary>
        /// Stored as the FontStyle member name, "Regular" by default, not as the enum value.
        /// </summary>
        private string _fontBigStyle = System.Drawing.FontStyle.Regular.ToString();

        /// <summary>
        /// 字体样式
        /// </summary>
        public string fontBigStyle
        {
            get
            {
                return _fontBigStyle;
            }

            set
            {
                _fontBigStyle = value;
            }
        }
        private string _fontMidName = "宋体";

        /// <summary>
        /// 字体名称
        /// </summary>
        public string fontMidName
        {
            get
            {
                return _fontMidName;
            }

            set
            {
                _fontMidName = value;
            }
        }

        private float _fontMidSize = 14.25f;

        /// <summary>
        /// 字体大小
        /// </summary>
        public float fontMidSize
        {
            get
            {
                return _fontMidSize;
            }

            set
            {
                _fontMidSize = value;
            }
        }

        private string _fontMidStyle = System.Drawing.FontStyle.Regular.ToString();

        /// <summary>
        /// 字体样式
        /// </summary>
        public string fontMidStyle
        {
            get
            {
                return _fontMidStyle;
            }

            set
            {
                _fontMidStyle = value;
            }
        }

        private string _fontSmallName = "宋体";

        /// <summary>
        /// 字体名称
        /// </summary>
        public string fontSmallName
        {
            get
            {
                return _fontSmallName;
            }

            set
            {
                _fontSmallName = value;
            }
        }

        private float _fontSmallSize = 10.5f;

        /// <summary>
        /// 字体大小
        /// </summary>
        public float fontSmallSize
        {
            get
            {
                return _fontSmallSize;
            }

            set
            {
                _fontSmallSize = value;
            }
        }

        private string _fontSmallStyle = System.Drawing.FontStyle.Regular.ToString();

        /// <summary>
        /// 字体样式
        /// </summary>
        public string fontSmallStyle
        {
            get
            {
                return _fontSmallStyle;
            }

            set
            {
                _fontSmallStyle = value;
            }
        }

        /// <summary>
        /// Width and height are plain integers kept apart from the font sizes and not derived from
        /// them; their defaults step down by tier, 2 and 2 for big, 1 and 1 for middle, 0 and 0 for
        /// small.
        /// </summary>
        private int _fontBigWidth = 2;
        public int fontBigWidth
        {
            get
            {
                return _fontBigWidth;
            }
            set
            {
                _fontBigWidth = value;
            }
        }
        private int _fontBigHeight = 2;
        public int fontBigHeight
        {
            get
            {
                return _fontBigHeight;
            }
            set
            {
                _fontBigHeight = value;
            }
        }

        private int _fontMidWidth = 1;
        public int fontMidWidth
        {
            get
            {
                return _fontMidWidth;
            }
            set
            {
                _fontMidWidth = value;
            }
        }
        private int _fontMidHeight = 1;
        public int fontMidHeight
        {
            get
            {
                return _fontMidHeight;
            }
            set
            {
                _fontMidHeight = value;
            }
        }

        private int _fontSmallWidth = 0;
        public int fontSmallWidth
        {
            get
            {
                return _fontSmallWidth;
            }
            set
            {
                _fontSmallWidth = value;
            }
        }

        private int _fontSmallHeight = 0;
        public int fontSmallHeight
        {
            get
            {
                return _fontSmallHeight;
            }
            set
            {
                _fontSmallHeight = value;
            }
        }
    }

}
