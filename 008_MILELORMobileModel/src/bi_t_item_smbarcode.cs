/*
 * Holds one row of small-barcode data for an item. Each public property reads and writes its own
 * private field directly, with no validation or conversion, so whatever a caller stores comes back
 * unchanged. Three fields have initial values, so a freshly built instance is not all nulls. The
 * Serializable attribute lets the runtime serializer persist these private fields, along with the
 * hidden field behind old_barcode.
 */
using System;

namespace MILELOR.Mobile.Model
{   
    /// <summary>
    /// 小条码信息BarCodeNetEntity
    /// </summary>
    [Serializable]
    public class bi_t_item_smbarcode
    {
        /// <summary>
        /// The empty constructor only leaves each field at its declared initializer, so nullable
        /// fields without one, such as _s_pskey and _local_date, start as null.
        /// </summary>
        public bi_t_item_smbarcode()
        { }
        #region Model
        private string _item_no;
        private string _item_subno;
        private string _color_no;
        private string _cm_no;
        private string _barcode;
        private int? _color_sort;
        private int? _cm_sort;
        /// <summary>
        /// Starts at 0 rather than null, so reading local_change on a new instance gives 0 until a
        /// caller assigns a value; assigning null is still allowed.
        /// </summary>
        private decimal? _local_change = 0;
        private DateTime? _local_date;
 
        /// <summary>
        /// A new instance reports remote_flag as the string "0" rather than null.
        /// </summary>
        private string _remote_flag = "0";
       
        private string _cm_branch;
        /// <summary>
        /// Like _local_change, this starts at 0, so the getter returns 0, not null, unless null is
        /// set explicitly.
        /// </summary>
        private decimal? _old_change = 0;
        private int? _s_pskey;

        /// <summary>
        /// 货品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 货品子码
        /// </summary>
        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }
        /// <summary>
        /// 颜色编码
        /// </summary>
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        /// <summary>
        /// 尺码编码
        /// </summary>
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }
        /// <summary>
        /// 小条码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 颜色序
        /// </summary>
        public int? color_sort
        {
            set { _color_sort = value; }
            get { return _color_sort; }
        }
        /// <summary>
        /// 尺码序
        /// </summary>
        public int? cm_sort
        {
            set { _cm_sort = value; }
            get { return _cm_sort; }
        }
        /// <summary>
        /// 原成本价
        /// </summary>
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        /// <summary>
        /// 本地修改日期
        /// </summary>
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// 远方修改标识
        /// </summary>
        public string remote_flag
        {
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }

        /// <summary>
        /// 尺码分店
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 原零售价
        /// </summary>
        public decimal? old_change
        {
            set { _old_change = value; }
            get { return _old_change; }
        }
        /// <summary>
        /// 主键（唯一标识）
        /// </summary>
        public int? s_pskey
        {
            set { _s_pskey = value; }
            get { return _s_pskey; }
        }

        #endregion Model

        /// <summary>
        /// Declared outside the Model region as an auto-property with no initializer, so it is null
        /// until set; nothing here ties it to barcode.
        /// </summary>
        public string old_barcode { get; set; }
    }
}
