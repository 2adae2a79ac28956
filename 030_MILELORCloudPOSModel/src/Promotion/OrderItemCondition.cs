namespace MILELOR.Cloud.POS.Model.Promotion
{
    /// <summary>
    /// Per-line working state while promotion conditions and gifts are evaluated.
    /// </summary>
    public class OrderItemCondition
    {
        /// <summary>
        /// 满条件
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// Whole-number row references. item_id defaults to 0 when unset.
        /// </summary>
        public int sheet_sort { get; set; }
        public int item_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal num { get; set; }
        /// <summary>
        /// 满赠金额
        /// </summary>
        decimal _AddPrice = 0;

        /// <summary>
        /// Plain wrapper around _AddPrice. It starts at 0 and applies no checks on get or set.
        /// </summary>
        public decimal AddPrice
        {
            get
            {
                return _AddPrice;
            }
            set { _AddPrice = value; }
        }
        /// <summary>
        /// 是否满赠
        /// </summary>
        public bool isGived { get; set; }

        /// <summary>
        /// 老数量
        /// </summary>
        public decimal oldNum { get; set; }
        /// <summary>
        /// Gift quantity, kept apart from num and oldNum.
        /// </summary>
        public decimal GiveQty { get; set; }
        #region 5.3.0结算优化 优化换行处理 2019-12-13

        /// <summary>
        /// 是否满条件
        /// </summary>
        public bool IsCondition { get; set; }

        /// <summary>
        /// 是否能赠送
        /// </summary>
        public bool IsGiveLimit { get; set; }

        /// <summary>
        /// 是否赠送
        /// </summary>
        public bool IsGive { get; set; }

        /// <summary>
        /// 赠送商品GUID
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// 赠送商品金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 该促销是否赠送成功
        /// </summary>
        public bool IsOK { get; set; }
        #endregion
    }
}
