namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 支付方式设置
    /// </summary>
    public class PayTypeSetUpEx
    {
        private bool _show = true;
        private string _pay = "0";
        private string _hotKey = "";
        private string _isSystem = "";

        /// <summary>
        /// 卡别名称
        /// </summary>
        public string CardName { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 可用
        /// </summary>
        public bool Show
        {
            get { return _show; }
            set { _show = value; }
        }

        /// <summary>
        /// 是否实付
        /// </summary>
        public string IsPay
        {
            get { return _pay; }
            set { _pay = value; }
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        public string HotKey
        {
            get { return _hotKey; }
            set { _hotKey = value; }
        }

        /// <summary>
        /// 系统固有不能删除
        /// </summary>
        public string IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public int Weight { get; set; }
    }
}
