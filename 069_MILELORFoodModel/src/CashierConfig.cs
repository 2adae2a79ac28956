/*
 * Holds the cashier screen's layout settings for desks, dishes and tastes, each with grid row and
 * column counts that start at fixed defaults and are not range-checked. DeskSetup also maps desk
 * states to colors. Its deskBackColors getter seeds four default entries, stored as HTML color
 * strings, whenever its list is null or empty. GetBakColor reads through that getter and parses
 * the matching string back into a Color. Font settings are kept as plain name, size and style-name
 * values.
 */
using MILELOR.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Plain value type that pairs integer coordinates with a flag; copies are independent, and
    /// default(PointEx) is (0, 0, false).
    /// </summary>
    public struct PointEx
    {
        public int x;
        public int y;
        public bool isOdd;

        public PointEx(int x, int y, bool isOdd)
        {
            this.x = x;
            this.y = y;
            this.isOdd = isOdd;
        }
    }

    /// <summary>
    /// 点餐桌台设置
    /// </summary>
    public class DeskSetup
    {
        /// <summary>
        /// Grid defaults are 5 by 5; any int, including zero or a negative value, is accepted and
        /// stored as given.
        /// </summary>
        private int _irow = 5;
        private int _icol = 5;

        /// <summary>
        /// 横向显示桌台数量
        /// </summary>
        public int iRow
        {
            get { return _irow; }
            set { _irow = value; }
        }
        /// <summary>
        /// 纵向显示桌台数量
        /// </summary>
        public int iCol
        {
            get { return _icol; }
            set { _icol = value; }
        }

        /// <summary>
        /// Backing list; it stays null until first read or assignment, so the getter's defaults are
        /// applied lazily.
        /// </summary>
        private List<DictionaryEx> _deskBackColors;
        /// <summary>
        /// 桌台状态颜色 NONE 空桌台 颜色
        /// </summary>
        public List<DictionaryEx> deskBackColors
        {
            get
            {
                // An assigned empty list is treated like null and replaced with the defaults on
                // the next read, so the getter never returns an empty list; null entries inside a
                // non-empty list are not checked.
                if (this._deskBackColors == null || this._deskBackColors?.Count == 0)
                {
                    this._deskBackColors = new List<DictionaryEx>();
                    // Each key is the DeskState member's name and each value is ToHtml of an RGB
                    // color; for example, Sale's (104, 164, 245) is stored as "#68A4F5", which
                    // GetBakColor turns back into the same color.
                    this._deskBackColors.Add(new DictionaryEx { key = DeskState.None.ToString(), value = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(233, 233, 233)) });
                    this._deskBackColors.Add(new DictionaryEx { key = DeskState.Order.ToString(), value = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(185, 140, 80)) });
                    this._deskBackColors.Add(new DictionaryEx { key = DeskState.Sale.ToString(), value = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(104, 164, 245)) });
                    this._deskBackColors.Add(new DictionaryEx { key = DeskState.Pay.ToString(), value = System.Drawing.ColorTranslator.ToHtml(Color.FromArgb(44, 193, 110)) });
                }
                return this._deskBackColors;
            }
            set { _deskBackColors = value; }
        }

        /// <summary>
        /// 获得桌台状态颜色
        /// </summary>
        /// <param name="sKey">桌台状态</param>
        public Color GetBakColor(string sKey)
        {
            // While the field is null or empty, reading deskBackColors fills in the defaults first. If no
            // entry matches sKey, FirstOrDefault returns null and FromHtml(null) gives Color.Empty.
            if (this._deskBackColors == null)
            {
                // Keys are compared with ordinal, case-sensitive ==, so "sale" finds nothing and
                // yields Color.Empty; when keys are duplicated, the first entry in list order
                // wins.
                return System.Drawing.ColorTranslator.FromHtml(deskBackColors.Where(p => p.key == sKey).FirstOrDefault()?.value);
            }
            else
            {
                return System.Drawing.ColorTranslator.FromHtml(deskBackColors.Where(p => p.key == sKey).FirstOrDefault()?.value);
            }
        }

        private string _fontDeskName = "微软雅黑";

        /// <summary>
        /// 显示桌位 字体名称
        /// </summary>
        public string fontDeskName
        {
            get
            {
                return _fontDeskName;
            }

            set
            {
                _fontDeskName = value;
            }
        }

        private float _fontDeskSize = 10.5f;

        /// <summary>
        /// 显示桌位 字体大小
        /// </summary>
        public float fontDeskSize
        {
            get
            {
                return _fontDeskSize;
            }

            set
            {
                _fontDeskSize = value;
            }
        }

        /// <summary>
        /// The style is kept as the FontStyle member name, "Regular" by default, rather than as the
        /// enum value.
        /// </summary>
        private string _fontDeskStyle = System.Drawing.FontStyle.Regular.ToString();

        /// <summary>
        /// 显示桌位 字体样式
        /// </summary>
        public string fontDeskStyle
        {
            get
            {
                return _fontDeskStyle;
            }

            set
            {
                _fontDeskStyle = value;
            }
        }

        /// <summary>
        /// Has no default, so it stays null unless assigned.
        /// </summary>
        public PosTrade posTrade { get; set; }

    }

    /// <summary>
    /// 菜式设置
    /// </summary>
    public class ItemSetup
    {
        /// <summary>
        /// 是否启用新版收银UI
        /// </summary>
        public bool NewUI { get => _NewUI; set => _NewUI = value; }

        /// <summary>
        /// Backing field for NewUI; a new ItemSetup starts with NewUI true, while the dish grid
        /// defaults to 7 by 12.
        /// </summary>
        private bool _NewUI = true;

        private int _irow = 7;
        private int _icol = 12;
        /// <summary>
        /// Fixed default code applied to each new ItemSetup and kept until overwritten.
        /// </summary>
        public string stock { get; set; } = "000001";


        /// <summary>
        /// 横向显示菜式数量
        /// </summary>
        public int iRow
        {
            get { return _irow; }
            set { _irow = value; }
        }
        /// <summary>
        /// 纵向显示菜式数量
        /// </summary>
        public int iCol
        {
            get { return _icol; }
            set { _icol = value; }
        }
        private bool _Prep = false;

        /// <summary>
        /// 是否是备餐
        /// </summary>
        public bool PrepPay
        {
            get { return _Prep; }
            set { _Prep = value; }
        }

        public bool isTaste { get; set; }
        public bool isSize { get; set; }
        public bool isBar { get; set; }

        /// <summary>
        /// 价格级别
        /// </summary>
        public string branch_jg { get; set; }

        /// <summary>
        /// 默认菜单
        /// </summary>
        public string menu_no { get; set; }

        /// <summary>
        /// 是否开启菜单切换
        /// </summary>
        public bool IsPosMenu { get; set; }
        /// <summary>
        /// 是否在头商品不显示后面的菜式
        /// </summary>
        public string ItemNothingSale { get; set; }
        /// <summary>
        /// 菜名字体
        /// </summary>
        public string ItemNameFontName { get; set; }
        /// <summary>
        /// 菜名字体大小
        /// </summary>
        public float ItemNameFontSize { get; set; }
        /// <summary>
        /// 菜名字体样式
        /// </summary>
        public string ItemNameFontStyle { get; set; }
    }

    /// <summary>
    /// 口味设置
    /// </summary>
    public class TasteSetup
    {
        /// <summary>
        /// The taste grid defaults to 3 by 4, with no range checks.
        /// </summary>
        private int _irow = 3;
        private int _icol = 4;

        /// <summary>
        /// 横向显示口味数量
        /// </summary>
        public int iRow
        {
            get { return _irow; }
            set { _irow = value; }
        }
        /// <summary>
        /// 纵向显示口味数量
        /// </summary>
        public int iCol
        {
            get { return _icol; }
            set { _icol = value; }
        }
    }
}
