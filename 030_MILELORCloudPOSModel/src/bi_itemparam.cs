namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 下载商品传入实体
    /// </summary>
    public partial class bi_itemparam
    {
        /// <summary>
        /// 请求信息
        /// </summary>
        #region

        /// <summary>
        /// 商户平台编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 分店代码
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 第几页  
        /// </summary>
        /// 
        #endregion

        public int pageIndex { get; set; }

        /// <summary>
        /// 一页长度 
        /// </summary>
        public int pageSize { get; set; }
        /*==============================*/

        /// <summary>
        /// 父级分类 默认0 可以为空
        /// </summary>
        public string itemCls { get; set; }

        /// <summary>
        /// Category filter for pinyin-initial searches, used together with IsPYMSeach.
        /// </summary>
        public string PYMitemCls { get; set; }
        /// <summary>
        /// 条码类型(默认库存品)  'BAGS','SZGL','SZGY','SZJJ','ZH'
        ///  '礼品卡','轮胎','点菜','服务','库存品'
        /// </summary>
        public string item_flag { get; set; }
        /// <summary>
        /// 父级条码 可以为空 查询子条码 = 父级 + '01' 用重用
        /// </summary>
        public string parent_no { get; set; }
        public string Item_Name { get; set; }

        /// <summary>
        /// 条码售价(控制整单)
        /// </summary>
        public decimal salePrice { get; set; }
        /// <summary>
        /// 是否加密
        /// </summary>
        public string sechkey { get; set; } = "";

        /// <summary>
        /// item_id != 0 的情况下为全匹配，默认为零
        /// </summary>
        /// 功能: 查询条码记录
        public int itemId { get; set; } = 0;

        /// <summary>
        /// Default 0.
        /// </summary>
        public int pageSize_old { get; set; } = 0;
        public string itemcs_flag { get; set; }

        // 扫描商品时本地无数据进行在线下载的不同逻辑区分
        QueryType _queryType = QueryType.Like;

        // 这个属性为给扫描时的方式为Like特定使用，其他查询为Like时，返回的结果条数不同，请注意。
        public QueryType queryType
        {
            get { return _queryType; }
            set { _queryType = value; }
        }

        /// <summary>
        /// Starts as FirstQuery for every new parameter object.
        /// </summary>
        ParamType paramType = ParamType.FirstQuery;
        /// <summary>
        /// 查询类型 WWW端使用等价于Like //扫描使用页面刷新是Equal 搜索是Like
        /// </summary>
        public ParamType ParamType
        {
            get { return paramType; }
            set { paramType = value; }
        }

        public bool isBags { get; set; } = false;//没有这个字段
        public bool isScalage { get; set; } = false;//没有这个字段

        /// <summary>
        /// 是否判断是积分支付 默认否(主要是为了显示金额)
        /// </summary>
        public bool isJF { get; set; } = false;

        public bool IsScanAmt { get; set; } = false;

        /// <summary>
        /// Set to 0 in the constructor.
        /// </summary>
        public int scan_source { get; set; }

        /// <summary>
        /// Null means no points amount was scanned.
        /// </summary>
        public decimal? scanJFAmt { set; get; }
        /// <summary>
        /// 是否为拼音查询
        /// </summary>
        public bool IsPYMSeach { set; get; } = false;

        /// <summary>
        /// Each new query takes the current branch from SysPara when it is built, so set branchNo
        /// again afterwards to query another branch.
        /// </summary>
        public bi_itemparam()
        {
            this.branchNo = SysPara.BranchNo;
            this.scan_source = 0;
        }

        /// <summary>
        /// A query by search key (055 FrmMain2 searches again for an item just created).
        /// </summary>
        public bi_itemparam(string sechkey) : this()
        {
            this.sechkey = sechkey;
        }

        // The scale-label settings the weighing edition's sale screens search with (055 FrmMain,
        // FrmMain2, filled by its SechItemHelper from the settings elescalageStart, elenumStart,
        // elebarCodeType, elescalageAmt and elescalageQty), and the scanned text as it came in.
        public string weightStart { get; set; }
        public string numStart { get; set; }
        public string barcodeType { get; set; }
        public int amtPrecision { get; set; }
        public int qtyPrecision { get; set; }
        public string scanBarcode { get; set; } = "";

        /// <summary>
        /// The search key starts with the weight (bWeightStart) or count (bNumStart) label prefix.
        /// </summary>
        public bool bWeightStart { get { return !string.IsNullOrEmpty(weightStart) && sechkey != null && sechkey.StartsWith(weightStart); } }
        public bool bNumStart { get { return !string.IsNullOrEmpty(numStart) && sechkey != null && sechkey.StartsWith(numStart); } }

        /// <summary>
        /// 计份条码数量固定为1; 18位称重条码; 全数字的拼音码查询 (055 FrmMain, FrmMain2)
        /// </summary>
        public bool isJFNumFixOne { get; set; }
        public bool isEighteen { get; set; }
        public bool isPYMAllNum { get; set; }
    }
}
