namespace MILELOR.Food.Model
{
    /// <summary>
    /// Unlike the other records here, this class is not marked Serializable and gives softid no
    /// default.
    /// </summary>
    public class bi_payinfotmpParam : IParam
    {

        /// <summary>
        /// Auto-property with no initialiser, so it starts at 0 rather than SysParam.softId and
        /// must be set by the caller.
        /// </summary>
        public int softid { get; set; }
        #region Model
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string pay_name { get; set; }
        /// <summary>
        /// 对显示名称
        /// </summary>
        public string display_name { get; set; }
        /// <summary>
        /// 显示标识
        /// </summary>
        public bool display_flag { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public string hot_key { get; set; }
        /// <summary>
        /// 按键位置
        /// </summary>
        public int item_sort { get; set; }
        /// <summary>
        /// 是否内置
        /// </summary>
        public bool is_system { get; set; }
        /// <summary>
        /// 是否默认结算方式
        /// </summary>
        public bool Isdefault { get; set; }
        /// <summary>
        /// 是否Ctrl
        /// </summary>
        public bool isctrl { get; set; } = false;
        /// <summary>
        /// 是否Alt
        /// </summary>
        public bool isalt { get; set; } = false;
        /// <summary>
        /// 是否Shift
        /// </summary>
        public bool isshift { get; set; } = false;
        #endregion Model

    }
}
