namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 选进货单中的商品入参
    /// </summary>
    public class selPactStockParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int? softid { get; set; }

        /// <summary>
        /// 店铺类型1-直营店，2-加盟店
        /// </summary>
        public string branch_type { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 快速搜索
        /// </summary>
        public string sech_key { get; set; }

        /// <summary>
        /// 色码条码
        /// </summary>
        public string colorcm_barcode { get; set; }

        /// <summary>
        /// 商品类型，手机端不用传
        /// </summary>
        public string item_clsno { get; set; }

        /// <summary>
        /// 商品品牌，手机端不用传
        /// </summary>
        public string item_brand { get; set; }

        /// <summary>
        /// 供应商编号
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 限销商品，0-显示，1-不显示
        /// </summary>
        public string sale_no { get; set; }

        /// <summary>
        /// 销售停用，0-显示，1-不显示
        /// </summary>
        public string item_display_flag { get; set; }

        /// <summary>
        /// 必须有库存，0-显示，1-不显示
        /// </summary>
        public string item_stock { get; set; }

        /// <summary>
        /// 必须上柜，0-显示，1-不显示
        /// </summary>
        public string item_sale_no { get; set; }

        /// <summary>
        /// 是否仅显示商品编号，0-不仅显示，1-仅显示；另外商品编号多个时，用，隔开
        /// </summary>
        public string item_nos { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int pageIndex { get; set; }

        /// <summary>
        /// 页码数
        /// </summary>
        public int page_count { get; set; }
    }

    /// <summary>
    /// 选进货单中的商品出参
    /// </summary>
    public class selPactStockResult
    {
        /// <summary>
        /// 软件id
        /// </summary>
        public int? softid { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public long rowNum { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string pact_no { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string pact_status { get; set; }

        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 机构结构
        /// </summary>
        public string branch_jg { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 副条码
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 副名称
        /// </summary>
        public string item_subname { get; set; }

        /// <summary>
        /// 主条码
        /// </summary>
        public string item_barcode { get; set; }

        /// <summary>
        /// 类别编码
        /// </summary>
        public string item_clsno { get; set; }

        /// <summary>
        /// 品牌编码
        /// </summary>
        public string item_brand { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public string item_brandname { get; set; }

        /// <summary>
        /// 计量单位编码
        /// </summary>
        public string item_unit_no { get; set; }

        /// <summary>
        /// 尺码
        /// </summary>
        public string item_size { get; set; }

        /// <summary>
        /// 商品地点
        /// </summary>
        public string item_product_area { get; set; }


        /// <summary>
        /// 售价
        /// </summary>
        public decimal item_price { get; set; }

        /// <summary>
        /// 基本售价
        /// </summary>
        public decimal item_base_price { get; set; }

        /// <summary>
        /// 商品促价
        /// </summary>
        public decimal item_sale_price { get; set; }

        /// <summary>
        /// 会员促销打折价（当天有效）
        /// </summary>
        public decimal item_vip_price { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string item_sup_no { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 前台类别编码
        /// </summary>
        public string item_counter_code { get; set; }

        /// <summary>
        /// 组合商品标记
        /// </summary>
        public string item_combine_sta { get; set; }

        /// <summary>
        /// 入进税率
        /// </summary>
        public decimal item_in_tax { get; set; }

        /// <summary>
        /// 出销税率
        /// </summary>
        public decimal item_out_tax { get; set; }

        /// <summary>
        /// 门店库存，品牌版无该字段，在根据门店和商品ID查询，返回当前门店该商品总库存
        /// </summary>
        public decimal stock_qty { get; set; }

        /// <summary>
        /// 商品成本价，品牌版无该字段
        /// </summary>
        public decimal cost_price { get; set; }

        /// <summary>
        /// 商品成本金额，品牌版无该字段
        /// </summary>
        public decimal stock_amt { get; set; }

        /// <summary>
        /// 基本售价2
        /// </summary>
        public decimal item_base_price2 { get; set; }

        /// <summary>
        /// 基本售价3
        /// </summary>
        public decimal item_base_price3 { get; set; }

        /// <summary>
        /// 基本售价4
        /// </summary>
        public decimal item_base_price4 { get; set; }

        /// <summary>
        /// 基本售价5
        /// </summary>
        public decimal item_base_price5 { get; set; }

        /// <summary>
        /// 折扣价2
        /// </summary>
        public decimal item_vip_price2 { get; set; }

        /// <summary>
        /// 折扣价3
        /// </summary>
        public decimal item_vip_price3 { get; set; }

        /// <summary>
        /// 分成率
        /// </summary>
        public decimal item_num1 { get; set; }

        /// <summary>	
        /// 扣率	
        /// </summary>	
        public decimal item_num2 { get; set; }

        /// <summary>	
        /// 加价率	
        /// </summary>	
        public decimal item_num3 { get; set; }

        /// <summary>	
        /// 商品的有效天数，整数	
        /// </summary>	
        public decimal item_valid_day { get; set; }

        /// <summary>	
        /// 加油扣率	
        /// </summary>	
        public decimal item_ly_kl { get; set; }

        /// <summary>	
        /// 加油扣率（2015-06-09增加）	
        /// </summary>	
        public decimal ly_kl { get; set; }

        /// <summary>	
        /// 商品的最大库存	
        /// </summary>	
        public decimal max_qty { get; set; }

        /// <summary>	
        /// 商品的最小库存	
        /// </summary>	
        public decimal min_qty { get; set; }

        /// <summary>	
        /// 是否允许进/销售：0-可进销售、1-不允许进/销售 	
        /// </summary>	
        public string item_display_flag { get; set; }

        /// <summary>	
        /// 是否必须有库存才可进货	
        /// </summary>	
        public string item_have_stock { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string storage_name { get; set; }

        /// <summary>	
        /// 贸易标记（ABC企业逻辑）	
        /// </summary>	
        public string item_abc { get; set; }

        /// <summary>	
        /// 串号原始类型（1-ABC企业逻辑）	
        /// </summary>	
        public string item_sn_flag { get; set; }

        /// <summary>	
        /// 必须上柜才可进销售（0-不必须、1-必须）	
        /// </summary>	
        public string item_sale_no { get; set; }

        /// <summary>	
        /// 积分许可类型	
        /// </summary>	
        public string item_integral_type { get; set; }

        /// <summary>
        /// 色码条码
        /// </summary>
        public string colorcm_barcode { get; set; }
        /// <summary>
        /// 颜色编号
        /// </summary>
        public string color_no { get; set; }
        /// <summary>
        /// 尺寸编号
        /// </summary>
        public string cm_no { get; set; }
        /// <summary>
        /// 页码数
        /// </summary>
        public int page_count { get; set; }
    }
}
