namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// 销售数据导入（自动升级模块）
    /// </summary>
    public class ImportParam : UPBaseParam
    {
        /// <summary>
        /// 销售信息json
        /// </summary>
        public string JsonInfo { get; set; }
    }
    /// <summary>
    /// 此对象对应销售数据的JSON对象
    /// </summary>
    public class JsonInfo
    {
        /// <summary>
        /// 账套编号
        /// </summary>
        public string zg_id { get; set; }
        /// <summary>
        /// 账套秘匙
        /// </summary>
        public string zg_key { get; set; }
        /// <summary>
        /// 上传时间 
        /// </summary>
        public string upload_date { get; set; }
        /// <summary>
        /// 设备 
        /// </summary>
        public string device_id { get; set; }
        /// <summary>
        /// 销售份数 
        /// </summary>
        public decimal sale_cnt { get; set; }
        /// <summary>
        /// 销售金额 
        /// </summary>
        public decimal sale_amount { get; set; }
        /// <summary>
        /// 覆盖标识，为0时，将不会覆盖已有的订单。为1时，会覆盖。
        /// </summary>
        public string cover_flag { get; set; }
        /// <summary>
        /// 销售 
        /// </summary>
        public System.Collections.Generic.List<saleitem> saleitems { get; set; }
        /// <summary>
        /// 支付 
        /// </summary>
        public System.Collections.Generic.List<salepay> salepays { get; set; }
    }
    /// <summary>
    /// 销售
    /// </summary>
    public class saleitem
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 单品金额
        /// </summary>
        public decimal sale_amount { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>
        public string shop_sheetno { get; set; }
    }
    /// <summary>
    /// 支付
    /// </summary>
    public class salepay
    {
        /// <summary>
        /// 营业日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amount { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>
        public string shop_sheetno { get; set; }
    }
}
