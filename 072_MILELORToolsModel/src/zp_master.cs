using System;
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 查询参数
    /// </summary>
    public class ZPOrderParam : Param
    {
        /// <summary>
        /// 配货单号
        /// </summary>
        public string sheetNo { get; set; }
        /// <summary>
        /// 机构代码
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string supName { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? begin { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? end { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int indexPage { get; set; }
        /// <summary>
        /// 页行数
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 配单号
        /// </summary>
        public string mo_sheetNo { get; set; }
        /// <summary>
        /// 店铺机构代码
        /// </summary>
        public string d_branchNo { get; set; }
        /// <summary>
        /// 表名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 制单审核标志
        /// </summary>
        public string approve_flag { get; set; }

        /// <summary>
        /// 配单转成配货单（用于生成配货单号）
        /// </summary>
        public bool IsStock { get; set; } = false;
    }

    /// <summary>
    /// 配货单查询主档实体返回结果
    /// </summary>
    public class ZPOrderMasterResult : Result
    {
        /// <summary>
        /// 主档实体返回列表
        /// </summary>
        public List<zp_masterResult> masterLst { get; set; }
    }

    /// <summary>
    /// 配货单查询明细实体返回结果
    /// </summary>
    public class ZPOrderDetailResult : Result
    {
        /// <summary>
        /// 明细档实体返回列表
        /// </summary>
        public List<zp_detail> detailLst { get; set; }
    }
    /// <summary>
    /// 配货单查询明细实体
    /// </summary>
    public class zp_detail
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品条码编码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 批发价
        /// </summary>
        public decimal vip_prc { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal sub_qty { get; set; }

        /// <summary>
        /// 商品品牌编码
        /// </summary>
        public string brand_no { get; set; }
        /// <summary>
        /// 商品品牌名称
        /// </summary>
        public string brand_name { get; set; }
        /// <summary>
        /// 商品产地
        /// </summary>
        public string item_area { get; set; }
        /// <summary>
        /// 商品库存
        /// </summary>
        private decimal _item_stock;
        /// <summary>
        /// Uses an explicit backing field but behaves exactly like an auto-property, with no
        /// validation or side effects, so it is safe to convert either way. Its default is 0.
        /// </summary>
        public decimal item_stock
        {
            // Returns the stored stock value unchanged.
            get
            {
                return _item_stock;
            }
            // Any value is accepted, including negative stock.
            set
            {
                _item_stock = value;
            }
        }

        /// <summary>
        /// 明细档明细实体返回列表
        /// </summary>
        public List<zp_detailmore> detailmoreLst { get; set; }

        /// <summary>
        /// 文本1
        /// </summary>
        public string str_memo1 { get; set; }
        /// <summary>
        /// 文本2
        /// </summary>
        public string str_memo2 { get; set; }
        /// <summary>
        /// 文本3
        /// </summary>
        public string str_memo3 { get; set; }
        /// <summary>
        /// 数字1
        /// </summary>
        public decimal num_memo1 { get; set; }
        /// <summary>
        /// 数字2
        /// </summary>
        public decimal num_memo2 { get; set; }
        /// <summary>
        /// 数字3
        /// </summary>
        public decimal num_memo3 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string item_memo { get; set; }
        /// <summary>
        /// 大单位零售价
        /// </summary>
        public decimal big_saleprc { get; set; }
        /// <summary>
        /// 大单位批发价
        /// </summary>
        public decimal big_vipprc { get; set; }
        /// <summary>
        /// 进销比
        /// </summary>
        public decimal curr_pack { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string item_sex { get; set; }
        /// <summary>
        /// 季节
        /// </summary>
        public string item_season { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string item_year { get; set; }
        /// <summary>
        /// 分类编码
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 批发价2
        /// </summary>
        public decimal vip_prc2 { get; set; } = 0;
        /// <summary>
        /// 大单位批发价2
        /// </summary>
        public decimal big_vipprc2 { get; set; } = 0;
        /// <summary>
        /// 批发价3
        /// </summary>
        public decimal vip_prc3 { get; set; } = 0;
        /// <summary>
        /// 大单位批发价3
        /// </summary>
        public decimal big_vipprc3 { get; set; } = 0;
        /// <summary>
        /// 商品面料
        /// </summary>
        public string fabric { get; set; }
        /// <summary>
        /// 商品底料
        /// </summary>
        public string base_fabric { get; set; }
    }
    /// <summary>
    /// 配货单明细实体
    /// </summary>
    public class zp_detailmore
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 颜色id
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码组id
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal detail_qty { get; set; }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name { get; set; }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name { get; set; }
        /// <summary>
        /// 颜色尺码条码
        /// </summary>
        public string colorcm_bar { get; set; }
    }


    /// <summary>
    /// 入库单查询主档实体返回结果
    /// </summary>
    public class InStoreMasterResult : Result
    {
        /// <summary>
        /// 主档实体返回列表
        /// </summary>
        public List<pi_masterResult> masterLst { get; set; }
    }

    /// <summary>
    /// 入库单查询明细实体返回结果
    /// </summary>
    public class InStoreDetailResult : Result
    {
        /// <summary>
        /// 明细档实体返回列表
        /// </summary>
        public List<pi_detail> detailLst { get; set; }
    }
    /// <summary>
    /// 入库单查询明细实体
    /// </summary>
    public class pi_detail
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品条码编码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 批发价
        /// </summary>
        public decimal vip_prc { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal sub_qty { get; set; }

        /// <summary>
        /// 商品品牌编码
        /// </summary>
        public string brand_no { get; set; }
        /// <summary>
        /// 商品品牌名称
        /// </summary>
        public string brand_name { get; set; }
        /// <summary>
        /// 商品产地
        /// </summary>
        public string item_area { get; set; }
        /// <summary>
        /// 商品库存
        /// </summary>
        private decimal _item_stock;
        /// <summary>
        /// Same plain pass-through property as zp_detail.item_stock, and it defaults to 0.
        /// </summary>
        public decimal item_stock
        {
            get
            {
                return _item_stock;
            }
            // Any value is accepted, including negative stock.
            set
            {
                _item_stock = value;
            }
        }

        /// <summary>
        /// 明细档明细实体返回列表
        /// </summary>
        public List<pi_detailmore> detailmoreLst { get; set; }

        /// <summary>
        /// 文本1
        /// </summary>
        public string str_memo1 { get; set; }
        /// <summary>
        /// 文本2
        /// </summary>
        public string str_memo2 { get; set; }
        /// <summary>
        /// 文本3
        /// </summary>
        public string str_memo3 { get; set; }
        /// <summary>
        /// 数字1
        /// </summary>
        public decimal num_memo1 { get; set; }
        /// <summary>
        /// 数字2
        /// </summary>
        public decimal num_memo2 { get; set; }
        /// <summary>
        /// 数字3
        /// </summary>
        public decimal num_memo3 { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string item_memo { get; set; }
        /// <summary>
        /// 大单位零售价
        /// </summary>
        public decimal big_saleprc { get; set; }
        /// <summary>
        /// 大单位批发价
        /// </summary>
        public decimal big_vipprc { get; set; }
        /// <summary>
        /// 进销比
        /// </summary>
        public decimal curr_pack { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string item_sex { get; set; }
        /// <summary>
        /// 季节
        /// </summary>
        public string item_season { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string item_year { get; set; }
        /// <summary>
        /// 分类编码
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 批发价2
        /// </summary>
        public decimal vip_prc2 { get; set; } = 0;
        /// <summary>
        /// 大单位批发价2
        /// </summary>
        public decimal big_vipprc2 { get; set; } = 0;
        /// <summary>
        /// 批发价3
        /// </summary>
        public decimal vip_prc3 { get; set; } = 0;
        /// <summary>
        /// 大单位批发价3
        /// </summary>
        public decimal big_vipprc3 { get; set; } = 0;
        /// <summary>
        /// 商品面料
        /// </summary>
        public string fabric { get; set; }
        /// <summary>
        /// 商品底料
        /// </summary>
        public string base_fabric { get; set; }
    }
    /// <summary>
    /// 入库单明细实体
    /// </summary>
    public class pi_detailmore
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 颜色id
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码组id
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal detail_qty { get; set; }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name { get; set; }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name { get; set; }
        /// <summary>
        /// 颜色尺码条码
        /// </summary>
        public string colorcm_bar { get; set; }
    }


    /// <summary>
    /// 配货单查询主档
    /// </summary>
    public class zp_masterResult
    {
        /// <summary>
        /// softid
        /// </summary>
        public Nullable<int> softid { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 配单单号
        /// </summary>
        public string mo_sheet { get; set; }
        /// <summary>
        /// 配出机构
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 配入机构
        /// </summary>
        public string d_branch_no { get; set; }
        /// <summary>
        /// 单据金额
        /// </summary>
        public Nullable<decimal> sheet_amt { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 主管
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 制单时间
        /// </summary>
        public Nullable<System.DateTime> oper_date { get; set; }
        /// <summary>
        /// 结算日期
        /// </summary>
        public Nullable<System.DateTime> pay_date { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public Nullable<System.DateTime> approve_date { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 区标识
        /// </summary>
        public Nullable<int> guid { get; set; }
        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 配入机构名称
        /// </summary>
        public string d_branch_name { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 主管名称
        /// </summary>
        public string deal_man_name { get; set; }
    }

    /// <summary>
    /// Child row of a sheet line, keyed by sheet_no, sheet_sort and child_id. cs_qty and cost_prc
    /// have non-null defaults, so a fresh row is one unit at zero cost.
    /// </summary>
    public class pos_detailcs
    {
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private int _child_id;
        /// <summary>
        /// Starts at 1, not null, so a row created without an explicit quantity still counts as
        /// one. A caller can still set it to null.
        /// </summary>
        private Nullable<decimal> _cs_qty = new Nullable<decimal>(1);
        /// <summary>
        /// Starts at 0 rather than null, so summing cost over fresh rows gives a number instead of
        /// null. For example, three new rows sum to 0.
        /// </summary>
        private Nullable<decimal> _cost_prc = new Nullable<decimal>(0);

        /// <summary>
        /// Plain pass-through accessors. The default of 0 means the row has not been tied to a
        /// softid.
        /// </summary>
        public int softid
        {
            get
            {
                return _softid;
            }
            set
            {
                _softid = value;
            }
        }
        public string sheet_no
        {
            get
            {
                return _sheet_no;
            }
            set
            {
                _sheet_no = value;
            }
        }
        /// <summary>
        /// sheet_sort ties this row to a line of its sheet. It defaults to 0, with no range check.
        /// </summary>
        public int sheet_sort
        {
            get
            {
                return _sheet_sort;
            }
            set
            {
                _sheet_sort = value;
            }
        }
        /// <summary>
        /// child_id defaults to 0, and duplicates within one line are not prevented here.
        /// </summary>
        public int child_id
        {
            get
            {
                return _child_id;
            }
            set
            {
                _child_id = value;
            }
        }
        /// <summary>
        /// Nullable even though it has a default. A reader must still handle null if a caller or a
        /// data mapper has cleared it.
        /// </summary>
        public Nullable<decimal> cs_qty
        {
            get
            {
                return _cs_qty;
            }
            set
            {
                _cs_qty = value;
            }
        }
        /// <summary>
        /// Same null caveat as cs_qty. When set to null, it propagates through lifted decimal
        /// arithmetic, so 2 × null is null.
        /// </summary>
        public Nullable<decimal> cost_prc
        {
            get
            {
                return _cost_prc;
            }
            set
            {
                _cost_prc = value;
            }
        }
        /// <summary>
        /// add_range is a non-nullable auto-property, so it is 0 unless assigned.
        /// </summary>
        public decimal add_range { get; set; }

        private string _item_name;
        /// <summary>
        /// Pass-through property with no trimming or length check, and it is null unless set.
        /// </summary>
        public string item_name
        {
            get
            {
                return _item_name;
            }
            set
            {
                _item_name = value;
            }
        }
    }
}
