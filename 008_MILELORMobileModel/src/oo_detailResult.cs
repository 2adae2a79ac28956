/*
 * Carries one detail line of a goods document, with item, barcode, pack and quantity counts,
 * prices, amounts, dates and colour and size breakdowns. The class inherits PagingEntity, so each
 * instance also carries whatever that base defines alongside these values. Numeric and date fields
 * are nullable, letting an unset value be told apart from zero. Every setter stores its input as
 * given, so derived values such as prices and amounts stay consistent only if the code that fills
 * them keeps them so.
 */
using System;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class oo_detailResult : PagingEntity
    {
        /// <summary>
        /// 账套ID，数据库标记id
        /// </summary>
        private int? _softid;
        /// <summary>
        /// int? rather than int, so a line with no account set reads as null instead of 0.
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// 单据标识,调拨出库/调拨入库/借货单/送货单/退货单,赠送单,订货单等
        /// </summary>
        private string _sheetNo;
        public string sheet_no
        {
            get { return _sheetNo; }
            set { _sheetNo = value; }
        }
        /// <summary>
        /// 明细行，数量＋1,初始为1
        /// </summary>
        private int? _sheetSort;
        /// <summary>
        /// Nothing here assigns or increments the number; the counting from 1 described above must
        /// be done by the code that builds the lines, and gaps or repeats are not caught.
        /// </summary>
        public int? sheet_sort
        {
            get { return _sheetSort; }
            set { _sheetSort = value; }
        }
        /// <summary>
        /// 货品ID
        /// </summary>
        private int? _itemId;
        public int? item_id
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        /// <summary>
        /// 货品条码
        /// </summary>
        private string _inputBar;
        public string input_bar
        {
            get { return _inputBar; }
            set { _inputBar = value; }
        }
        /// <summary>
        /// 包装数
        /// </summary>
        private decimal? _maxPack;
        /// <summary>
        /// max_pack and curr_pack are separate values; nothing here keeps curr_pack within
        /// max_pack.
        /// </summary>
        public decimal? max_pack
        {
            get { return _maxPack; }
            set { _maxPack = value; }
        }
        /// <summary>
        /// 包装数，当前值
        /// </summary>
        private decimal? _currPack;
        public decimal? curr_pack
        {
            get { return _currPack; }
            set { _currPack = value; }
        }
        /// <summary>
        /// 个数
        /// </summary>
        private decimal? _maxQty;
        public decimal? max_qty
        {
            get { return _maxQty; }
            set { _maxQty = value; }
        }
        /// <summary>
        /// 单位编号
        /// </summary>
        private string _unitNo;
        public string unit_no
        {
            get { return _unitNo; }
            set { _unitNo = value; }
        }
        /// <summary>
        /// 进货量
        /// </summary>
        private decimal? _inQty;
        public decimal? in_qty
        {
            get { return _inQty; }
            set { _inQty = value; }
        }
        /// <summary>
        /// 退货量
        /// </summary>
        private decimal? _subQty;
        public decimal? sub_qty
        {
            get { return _subQty; }
            set { _subQty = value; }
        }
        /// <summary>
        /// 赠送量
        /// </summary>
        private decimal? _giveQty;
        public decimal? give_qty
        {
            get { return _giveQty; }
            set { _giveQty = value; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        private decimal? _orgPrc;
        public decimal? org_prc
        {
            get { return _orgPrc; }
            set { _orgPrc = value; }
        }
        /// <summary>
        /// 零售价*折扣率
        /// </summary>
        private decimal? _realPrc;
        /// <summary>
        /// Not computed from org_prc and zk_rate: if a caller sets org_prc to 10 and later changes
        /// it to 12, real_prc keeps whatever it held before until it is set again.
        /// </summary>
        public decimal? real_prc
        {
            get { return _realPrc; }
            set { _realPrc = value; }
        }
        /// <summary>
        /// 上浮折扣（原来的正折扣）
        /// </summary>
        private decimal? _zkRate;
        public decimal? zk_rate
        {
            get { return _zkRate; }
            set { _zkRate = value; }
        }
        /// <summary>
        /// 进货额
        /// </summary>
        private decimal? _subAmt;
        public decimal? sub_amt
        {
            get { return _subAmt; }
            set { _subAmt = value; }
        }
        /// <summary>
        /// 零售价*数量
        /// </summary>
        private decimal? _orgAmt;
        /// <summary>
        /// Likewise not derived: with org_prc 10 and a quantity of 3 a caller would set 30 here,
        /// but the class never multiplies, so changing either input leaves this amount stale.
        /// </summary>
        public decimal? org_amt
        {
            get { return _orgAmt; }
            set { _orgAmt = value; }
        }
        /// <summary>
        /// 有效日期
        /// </summary>
        private DateTime? _validDate;
        public DateTime? valid_date
        {
            get { return _validDate; }
            set { _validDate = value; }
        }
        /// <summary>
        /// 货品摘要
        /// </summary>
        private string _mMemo;
        public string m_memo
        {
            get { return _mMemo; }
            set { _mMemo = value; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        private string _itemSubno;
        public string item_subno
        {
            get { return _itemSubno; }
            set { _itemSubno = value; }
        }
        /// <summary>
        /// 主条码
        /// </summary>
        private string _itemBarcode;
        public string item_barcode
        {
            get { return _itemBarcode; }
            set { _itemBarcode = value; }
        }
        /// <summary>
        /// 货品名称
        /// </summary>
        private string _itemName;
        public string item_name
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        private string _itemSize;
        public string item_size
        {
            get { return _itemSize; }
            set { _itemSize = value; }
        }
        /// <summary>
        /// 0、下行资料，1、录入资料
        /// </summary>
        private int? _guid;
        /// <summary>
        /// Despite its name this is a nullable int, not a System.Guid, so it holds whole numbers
        /// rather than unique identifiers; null means neither of the two states was set.
        /// </summary>
        public int? guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// 是否导入 1:是 0:否
        /// </summary>
        private int? _isimport;
        public int? isimport
        {
            get { return _isimport; }
            set { _isimport = value; }
        }
        /// <summary>
        /// 多尺码数量 比如：1,1,1,1,1
        /// </summary>
        private string _qtys;
        /// <summary>
        /// Sizes are packed into one comma-separated string. The count of entries is not checked
        /// against anything, and turning "1,1,1,1,1" into five quantities of 1 is left to the
        /// reader.
        /// </summary>
        public string qtys
        {
            get { return _qtys; }
            set { _qtys = value; }
        }
        /// <summary>
        /// 颜色ID
        /// </summary>
        private int? _colorId;
        /// <summary>
        /// color_id and cm_id are stored independently of color_name and cm_name, so an id and its
        /// name can disagree if only one is updated.
        /// </summary>
        public int? color_id
        {
            get { return _colorId; }
            set { _colorId = value; }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        private string _colorName;
        public string color_name
        {
            get { return _colorName; }
            set { _colorName = value; }
        }
        /// <summary>
        /// 尺码ID
        /// </summary>
        private int? _cmId;
        public int? cm_id
        {
            get { return _cmId; }
            set { _cmId = value; }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        private string _cmName;
        public string cm_name
        {
            get { return _cmName; }
            set { _cmName = value; }
        }
        /// <summary>
        /// 颜色尺码明细条码
        /// </summary>
        private string _colorcmBar;
        public string colorcm_bar
        {
            get { return _colorcmBar; }
            set { _colorcmBar = value; }
        }
        /// <summary>
        /// 颜色尺码明细数量
        /// </summary>
        private string _cmQty;
        /// <summary>
        /// Unlike the other properties, this one and the two below start with an underscore in
        /// their public names. The quantity here is a string, not a decimal, so it needs parsing
        /// before any arithmetic.
        /// </summary>
        public string _cm_qty
        {
            get { return _cmQty; }
            set { _cmQty = value; }
        }
        /// <summary>
        /// 其他识别码
        /// </summary>
        private string _cmOther;
        public string _cm_other
        {
            get { return _cmOther; }
            set { _cmOther = value; }
        }
        /// <summary>
        /// 盘点查询时为0或1
        /// </summary>
        private string _cmFlag;
        /// <summary>
        /// A string rather than a number, so the values 0 and 1 arrive as "0" and "1" and must be
        /// compared as text.
        /// </summary>
        public string _cm_flag
        {
            get { return _cmFlag; }
            set { _cmFlag = value; }
        }
    }
}
