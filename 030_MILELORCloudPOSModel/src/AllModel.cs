/*
 * Defines plain data types for the POS: Result bundles an object payload, a boolean flag, error
 * text and code and a count; bi_branch and bi_cls hold branch and category records; bi_item holds
 * one product or sale line; PayInfo carries payment amounts. bi_item is the only type with logic.
 * ActualOriginalPrice picks the base price for a unit type and applies manual price overrides.
 * SalesPrice starts from that price, applies a member pricing rule and then clamps the result.
 * TypePrice picks a price by a one-character type code. None of these methods changes the item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Model
{
     /// <summary>
     /// The members are virtual, so a subclass can override any of the payload, flag or error
     /// properties while TotalCount and IsDataClear stay fixed.
     /// </summary>
     public class Result
     {
         public virtual object oResult { get; set; } 
         public virtual bool bResult { get; set; }
         public virtual string errMsg { get; set; }
         public virtual string sErrCode { get; set; }

         /// <summary>
         /// DefaultValue only describes the default to designers and serializers and does not
         /// assign anything; the property is 0 on a new instance because that is the int default.
         /// </summary>
         [DefaultValue(0)]
         public int TotalCount { get; set; } 

         public bool IsDataClear { get; set; }
     }

    /// <summary>
    /// 机构信息表
    /// </summary>
    [Serializable]
    public class bi_branch 
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string parent_no { get; set; }
        public string branch_addr { get; set; }
        public string branch_zip { get; set; }
        public string branch_tel { get; set; }
        public string branch_fax { get; set; }
        public string branch_man { get; set; }
        public string branch_email { get; set; }
        public string branch_status { get; set; }

        public string branch_type { get; set; }

    }
 
    /// <summary>
    /// 分类表
    /// </summary>
    [Serializable]
    public class bi_cls
    {
        private int _softid;
        private string _cls_no;
        /// <summary>
        /// 软件流水号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// 分类
        /// </summary>
        public string cls_no
        {
            get { return _cls_no; }
            set { _cls_no = value; }
        }
        public string cls_name
        {
            get { return _cls_name; }
            set { _cls_name = value; }
        }
        public string parent_no
        {
            get { return _parent_no; }
            set { _parent_no = value; }
        }
        public string pos_disp
        {
            get { return _pos_disp; }
            set { _pos_disp = value; }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public Nullable<int> cls_sort { get { return _cls_sort; } set { _cls_sort = value; } }

        /// <summary>
        /// These defaults mean a new category has the literal text "NULL" as its name and parent,
        /// not a null reference, so code that checks for null will not see an unset category as
        /// empty; pos_disp starts as "1" and cls_sort starts at 0, not null.
        /// </summary>
        private string _cls_name = "NULL";
        private string _parent_no = "NULL";
        private string _pos_disp = "1";
        private Nullable<int> _cls_sort = 0;
    }
 
    /// <summary>
    /// Besides its many stored fields, this type holds the pricing logic for a sale line. The three
    /// price methods below read its price fields, the unit type and the two nullable overrides
    /// NYJPrice and EditPrice.
    /// </summary>
    [Serializable]
    public class bi_item : IParam
    {
        private int _softid;
        private int _item_id;
        private string _cls_no;
        private string _brand_no;
        private string _item_flag;//商品标识 0 商品 1 主货号 2 子货号 3 组合行
        private string _item_subno;
        private string _item_name;
        private string _item_alias;
        private string _py_code;
        private string _unit_no; //商品单位
        private string _item_size;
        private string _sup_no;
        private string _item_status;// 0 草稿 1正式 9删除
        private decimal _big_inprc;
        private decimal _big_saleprc;
        private decimal _big_vipprc;
        private string _unit_type;//销售单位类型
        private string _sale_memo;

        #region 实体属性
        /// <summary>
        /// 软件流水号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        /// <summary>
        /// 分类编码
        /// </summary>
        public string cls_no
        {
            get { return _cls_no; }
            set { _cls_no = value; }
        }
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string brand_no
        {
            get { return _brand_no; }
            set { _brand_no = value; }
        }
        /// <summary>
        /// 商品标识
        /// </summary>
        public string item_flag
        {
            get { return _item_flag; }
            set
            {
                _item_flag = value;
            }
        }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        /// <summary>
        /// 别名
        /// </summary>
        public string item_alias
        {
            get { return _item_alias; }
            set { _item_alias = value; }
        }
        /// <summary>
        /// 拼音码
        /// </summary>
        public string py_code
        {
            get { return _py_code; }
            set { _py_code = value; }
        }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        /// <summary>
        /// 大单位编码
        /// </summary>
        public string maxunit_no
        {
            get { return _maxunit_no; }
            set { _maxunit_no = value; }
        }
        /// <summary>
        /// 单位换算率
        /// </summary>
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        /// <summary>
        /// 商品尺码
        /// </summary>
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        /// <summary>
        /// 进货价
        /// </summary>
        public decimal in_prc
        {
            get { return _in_prc; }
            set { _in_prc = value; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal sale_prc
        {
            get { return _sale_prc; }
            set { _sale_prc = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }
        /// <summary>
        /// VIP价
        /// </summary>
        public decimal vip_prc
        {
            get { return _vip_prc; }
            set { _vip_prc = value; }
        }
        /// <summary>
        /// 厂商编码
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        /// <summary>
        /// 商品状态
        /// </summary>
        public string item_status
        {
            get { return _item_status; }
            set { _item_status = value; }
        }
        /// <summary>
        /// 积分比例
        /// </summary>
        public decimal integral_rate
        {
            get { return _integral_rate; }
            set { _integral_rate = value; }
        }
        /// <summary>
        /// 销售标志
        /// </summary>
        public string sale_flag
        {
            get { return _sale_flag; }
            set { _sale_flag = value; }
        }
        /// <summary>
        /// 库存标志
        /// </summary>
        public string stock_flag
        {
            get { return _stock_flag; }
            set { _stock_flag = value; }
        }
        /// <summary>
        /// 打折标志
        /// </summary>
        public string zk_flag
        {
            get { return _zk_flag; }
            set { _zk_flag = value; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int item_sort
        {
            get { return _item_sort; }
            set { _item_sort = value; }
        }
        /// <summary>
        /// 销售数量（含子商品) 
        /// </summary>
        public decimal item_qty { get; set; }

        /// <summary>
        /// 大单位进价
        /// </summary>
        public decimal big_inprc
        {
            get { return _big_inprc; }
            set { _big_inprc = value; }
        }

        /// <summary>
        /// 大单位零售价
        /// </summary>
        public decimal big_saleprc
        {
            get { return _big_saleprc; }
            set { _big_saleprc = value; }
        }

        /// <summary>
        /// 大单位VIP价
        /// </summary>
        public decimal big_vipprc
        {
            get { return _big_vipprc; }
            set { _big_vipprc = value; }
        }

        /// <summary>
        /// 批发价（商品）
        /// </summary>
        public decimal togo_prc { get; set; }

        /// <summary>
        /// 大单位批发价（商品）
        /// </summary>
        public decimal big_togoprc { get; set; }

        /// <summary>
        /// 产地
        /// </summary>
        public string item_area { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string item_year { get; set; }
        /// <summary>
        /// 季节
        /// </summary>
        public string item_season { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string item_sex { get; set; }
        /// <summary>
        /// 面料成分
        /// </summary>
        public string fabric { get; set; }
        /// <summary>
        /// 基本面料成分
        /// </summary>
        public string base_fabric { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public int xg_flag { get; set; }

        /// <summary>
        /// 大单位
        /// </summary>
        public string unit_type
        {
            get { return _unit_type; }
            set { _unit_type = value; }
        }

        /// <summary>
        /// A new item starts with an empty barcode and big-unit code and zero prices and factor, so
        /// a price method run on a blank item returns 0 unless an override is set.
        /// </summary>
        private string _item_barcode = "";
        private string _maxunit_no = "";
        private decimal _unit_factor = 0;
        private decimal _in_prc = 0;
        private decimal _sale_prc = 0;
        private decimal _org_prc = 0;
        private decimal _vip_prc = 0;
        private decimal _integral_rate = 0;
        private string _sale_flag = "1";
        private string _stock_flag = "0";
        /// <summary>
        /// zk_flag starts as "1"; when it is "0", SalesPrice ignores any member rule and returns
        /// the original price.
        /// </summary>
        private string _zk_flag = "1";
        private int _item_sort = 0;
        private bool _is_integral = true;
        private string _big_barcode = "";
        private decimal _item_qty = 1;

        /// <summary>
        /// 大单位条码
        /// </summary>
        public string big_barcode
        {
            get { return _big_barcode; }
            set { _big_barcode = value; }
        }

        /// <summary>
        /// 商品销售提示说明
        /// </summary>
        public string sale_memo
        {
            get { return _sale_memo; }
            set { _sale_memo = value; }
        }

        /// <summary>
        /// 组合商品连动表
        /// </summary>
        public string itemcs_flag { get; set; }
        /// <summary>
        /// PACK 带出
        /// </summary>
        public string is_print { get; set; }

        public bool isPrimary { get; set; }

        /// <summary>
        /// 商品小票打印
        /// </summary>
        public string print_flag { get; set; }

        #region 审批方案名细附属表 新增
        /// <summary>
        /// 主表ID
        /// </summary>
        public int main_id { get; set; }

        /// <summary>
        /// 明细表ID
        /// </summary>
        public int child_id { get; set; }

        /// <summary>
        /// 银联宝软件
        /// </summary>
        public string add_pri { get; set; }
        #endregion

        #region 其它信息
        /// <summary>
        /// vip_prc2 and big_vipprc2 are used by SalesPrice for sale way "02", and vip_prc3 and
        /// big_vipprc3 for "03", picked by unit type like vip_prc and big_vipprc.
        /// </summary>
        public decimal vip_prc2 { get; set; }

        public decimal big_vipprc2 { get; set; }

        public decimal vip_prc3 { get; set; }

        public decimal big_vipprc3 { get; set; }

        public int master_id { get; set; }
        #endregion

        #region 子货号详细信息

        /// <summary>
        /// Neither list is created here, so both stay null until a caller assigns them.
        /// </summary>
        public List<pos_detailtaste> detailtaste { get; set; }

        public List<pos_detailcs> detailcs { get; set; }

        #endregion


        #region 其它属性

        #region 颜色尺码
        private int _color_id;
        private int _cm_id;
        private string _color_name;
        private string _cm_name;
        private string _colorcm_bar;


        /// <summary>
        /// 厂商名称
        /// </summary>
        public string sup_name { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public int color_id
        {
            get { return _color_id; }
            set { _color_id = value; }
        }

        /// <summary>
        /// 尺码
        /// </summary>
        public int cm_id
        {
            get { return _cm_id; }
            set { _cm_id = value; }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name
        {
            get { return _color_name; }
            set { _color_name = value; }
        }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name
        {
            get { return _cm_name; }
            set { _cm_name = value; }
        }

        /// <summary>
        /// 颜色尺码货号
        /// </summary>
        public string colorcm_bar
        {
            get { return _colorcm_bar; }
            set { _colorcm_bar = value; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        public string clsName { get; set; }

        #endregion

        #region 农药信息
        /// <summary>
        /// 有毒标志 1 有
        /// </summary>
        private string _poison_flag;


        /// <summary>
        /// 农药编码
        /// </summary>
        private string _nz_no;
        /// <summary>
        /// 准类型
        /// </summary>
        private string _zl_type;
        /// <summary>
        /// 剂型
        /// </summary>
        private string _jx_type;
        /// <summary>
        /// 生产企业
        /// </summary>
        private string _birth_com;

        /// <summary>
        /// 农药来源
        /// </summary>
        private string _sour_bar;

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal saleAmt { get; set; }

        /// <summary>
        /// 有毒标志 1 有
        /// </summary>
        public string poison_flag
        {
            get { return _poison_flag; }
            set { _poison_flag = value; }
        }

        /// <summary>
        /// 农药编码
        /// </summary>
        public string nz_no
        {
            get { return _nz_no; }
            set { _nz_no = value; }
        }
        /// <summary>
        /// 准类型
        /// </summary>
        public string zl_type
        {
            get { return _zl_type; }
            set { _zl_type = value; }
        }
        /// <summary>
        /// 剂型
        /// </summary>
        public string jx_type
        {
            get { return _jx_type; }
            set { _jx_type = value; }
        }
        /// <summary>
        /// 生产企业
        /// </summary>
        public string birth_com
        {
            get { return _birth_com; }
            set { _birth_com = value; }
        }

        /// <summary>
        /// 农药来源
        /// </summary>
        public string sour_bar
        {
            get { return _sour_bar; }
            set { _sour_bar = value; }
        }
        #endregion
        #endregion

        #region 移动支付关键变量
        private decimal _lowsale_prc;

        public decimal lowsale_prc { get { return _lowsale_prc; } set { _lowsale_prc = value; } }

        /// <summary>
        /// 商品颜色尺码表 
        /// </summary>
        public List<bi_itemcolorcm> bi_itemcolorcm { get; set; }

        /// <summary>
        /// 0：无明细 1：有明细
        /// </summary>
        public string cs_flag { get; set; }


        private int _scan_source;

        public int scan_source
        {
            get { return _scan_source; }
            set { _scan_source = value; }
        }

        /// <summary>
        /// 扫描条码
        /// </summary>
        public string scan_barcode { get; set; }

        /// <summary>
        /// 是否更新扫描按键
        /// </summary>
        public bool isUpdateCode { get; set; }

        /// <summary>
        /// 多对比价
        /// </summary>
        public int pic_sort { get; set; }

        /// <summary>
        /// 商品类图片本地路径
        /// </summary>
        public string pic_path { get; set; }

        private bool _have_spec = false;
        /// <summary>
        /// haveSpec starts false and is stored as given; nothing in this type reads it.
        /// </summary>
        public bool haveSpec { get { return _have_spec; } set { _have_spec = value; } }

        //活动抵扣原价
        private decimal _sale_oldPrc;
        public decimal sale_oldPrc { get { return _sale_oldPrc; } set  { _sale_oldPrc = value; } }

        #endregion

        /// <summary>
        /// 获取实际原价
        /// </summary>
        /// <returns></returns>
        public decimal ActualOriginalPrice(string _unitType = "")
        {
            // A null argument is not equal to "", so it falls through to ?? and becomes "A". An
            // empty argument takes unit_type, and a null unit_type also becomes "A". With
            // unit_type "B", passing "" resolves to "B".
            string uType = (_unitType == "" ? this.unit_type : _unitType) ?? "A";
            // Only "A" or a blank code selects the small-unit sale_prc; any other code uses
            // big_saleprc. For example, with sale_prc 10 and big_saleprc 100, "A" gives 10 and "B"
            // gives 100.
            decimal _p = (string.IsNullOrWhiteSpace(uType) || uType == "A") ? this.sale_prc : this.big_saleprc; ;
            // The two overrides are applied in order, so EditPrice wins over NYJPrice whenever
            // both are set. With NYJPrice 90 and EditPrice 95 the base becomes 95. An override of
            // 0 still replaces the unit price because only null is skipped.
            if (this.NYJPrice != null) { _p = Utils.ToDecimal(this.NYJPrice); }
            if (this.EditPrice != null) { _p = Utils.ToDecimal(this.EditPrice); }

            return Static.CommonStatic.FormatPrice(_p);
        }

        #region 获取会员商品会员价
        /// <summary>
        /// 获取会员价
        /// </summary>
        /// <returns>会员价</returns>
        public decimal SalesPrice(vip_typeinfoResult vip_Type = null, bool? IsLmtSpareVipPrc = false, string _unitType = "", decimal salePriceOld = 0, bool IsMoreDiscount = true)
        {
            // _p starts at 0, so a sale_way that matches no case below leaves it at 0, and the
            // check after the switch replaces it with the original price.
            decimal _p = 0;
            string uType = (_unitType == "" ? this.unit_type : _unitType) ?? "A";
            // The already resolved unit type is passed on, so the NYJPrice and EditPrice overrides
            // also shape the member price baseline.
            decimal _v = this.ActualOriginalPrice(uType);
            // With IsMoreDiscount false, the caller's salePriceOld replaces the baseline for every
            // fallback and clamp below. With the default salePriceOld of 0, every fallback yields
            // 0.
            if (!IsMoreDiscount)
                _v = salePriceOld;
            // With no member type or an expired one, the price is the baseline only when the
            // requested unit equals unit_type. Otherwise it is the raw sale_prc or big_saleprc,
            // without the overrides. A null unit_type never equals the resolved "A", so that case
            // takes sale_prc.
            if (vip_Type == null || vip_Type.Is_Expire)
                _p = uType == this.unit_type ? _v : uType == "A" ? this.sale_prc : this.big_saleprc;
            else
            {
                switch (vip_Type.sale_way)
                {
                    // "00" scales the baseline by the member discount: a baseline of 100 and a
                    // discount of 0.9 give 90. The other cases take a stored member price for the
                    // unit and ignore the baseline.
                    case "00": _p = Utils.ToDecimal(_v * vip_Type.discount); break;
                    case "01": _p = uType == "A" ? this.vip_prc : this.big_vipprc; break;
                    case "02": _p = uType == "A" ? this.vip_prc2 : this.big_vipprc2; break;
                    case "03": _p = uType == "A" ? this.vip_prc3 : this.big_vipprc3; break;
                }
            }

            // A member price of zero or less counts as unset. For example, sale way "01" with
            // vip_prc 0 on a baseline of 100 returns 100.
            if (_p <= 0) _p = _v;

            // When IsLmtSpareVipPrc is true, the member price is discarded entirely; null is
            // treated as false.
            if (IsLmtSpareVipPrc.GetValueOrDefault()) _p = _v;

            // A member price above the baseline is capped only when the cached setting
            // allowVipTallSale is exactly "0". Any other value lets a member price of 120 stand
            // over a baseline of 100.
            if (_p > _v && Static.StaticDelegate._GetCacheService("allowVipTallSale") == "0") _p = _v;

            // This check comes last, so an item marked "0" for discounts always sells at the
            // baseline, whatever the member rule produced.
            if (zk_flag == "0") _p = _v;

            return Static.CommonStatic.FormatPrice(_p);
        }

        #endregion

        /// <summary>
        /// Unlike ActualOriginalPrice, this reads neither the unit type nor NYJPrice, and it
        /// returns the result without FormatPrice. "A" here selects the purchase price in_prc.
        /// </summary>
        public decimal TypePrice(string Type)
        {
            decimal _p = 0;
            switch (Type)
            {
                // Codes "7", "8" and "9" all map to vip_prc. Any other code leaves _p at 0, which
                // the next check turns into sale_prc.
                case "A": _p = in_prc; break;
                case "6": _p = sale_prc; break;
                case "7": _p = vip_prc; break;
                case "8": _p = vip_prc; break;
                case "9": _p = vip_prc; break;
            }
            // A zero or negative price for the chosen code falls back to sale_prc. For example,
            // "A" with in_prc 0 and sale_prc 12 returns 12.
            if (_p <= 0)
                _p = sale_prc;
            // EditPrice overrides every code and fallback, and is passed through
            // Utils.ToStringAmtEx with 2 and then back through Utils.ToDecimal. An EditPrice of 0
            // is kept, since only null is skipped.
            if (EditPrice != null)
                _p = Utils.ToDecimal(Utils.ToStringAmtEx(EditPrice, 2));
            return _p;
        }

        public decimal? NAmt { get; set; }
        public decimal? NNum { get; set; }
        public decimal? NPrice { get; set; }
        /// <summary>
        /// 店家编辑后的价格
        /// </summary>
        public decimal? NYJPrice { get; set; }

        public int sort { get; set; }
        /// <summary>
        ///  始终为子货号
        /// </summary>
        private string itemsubno;
        /// <summary>
        /// The getter returns the separately stored value only when it is non-empty. Assigning null
        /// or "" makes the property report item_subno again.
        /// </summary>
        public string ItemSubno
        {
            get { return string.IsNullOrEmpty(itemsubno) ? this.item_subno : itemsubno; }
            set { this.itemsubno = value; }
        }

        /// <summary>
        /// 编辑后的价格
        /// </summary>
        public decimal? EditPrice { get; set; }

        /// <summary>
        /// 会员积分使用    
        /// </summary>
        public decimal VipExchangeSalePrice { get; set; }
        /// <summary>
        /// 会员积分使用    
        /// </summary>
        public decimal VipExchangeNum { get; set; }
        /// <summary>
        /// 会员积分使用    
        /// </summary>
        public decimal VipExchangeIntegral { get; set; }

        /// <summary>
        /// 商品备用文本1
        /// </summary>
        public string str_memo1 { get; set; }
        /// <summary>
        /// 商品备用文本2
        /// </summary>
        public string str_memo2 { get; set; }
        /// <summary>
        /// 商品备用文本3
        /// </summary>
        public string str_memo3 { get; set; }
        
        /// <summary>
        /// 商品备用金额备用1（销售单号）
        /// </summary>
        public decimal num_memo1 { get; set; }
        
        /// <summary>
        /// 商品备用金额备用2（服务数量）
        /// </summary>
        public decimal num_memo2 { get; set; }
        
        /// <summary>
        /// 商品备用金额备用3
        /// </summary>
        public decimal num_memo3 { get; set; }

        /// <summary>
        /// 商品备用1（颜色备注）
        /// </summary>
        public string item_memo { get; set; }

        /// <summary>
        /// 商品备用1（尺寸备注）
        /// </summary>
        public string item_demo { get; set; }

        private bool _isEighteen = false;//十八禁商品
        public bool isEighteen { get { return _isEighteen; } set { _isEighteen = value; } }

        public bool IsTJDBOnlyShowMain { get; set; } = false;

        /// <summary>
        /// AI识别加入的商品 (064 FrmMain marks the line's item)
        /// </summary>
        public bool isAi { get; set; }

        /// <summary>
        /// 辅柜机编码 (055 FrmItemDetail reads the line's stock on that cabinet when it is set)
        /// </summary>
        public string pcNo { get; set; }

        /// <summary>
        /// 批号的生产日期 (055's sale screens: the batch picked in FrmSelPCNo, with pcNo)
        /// </summary>
        public string birthDate { get; set; }

        /// <summary>
        /// 金额条码扫入 (055 FrmMain2: the line came from an amount label)
        /// </summary>
        public bool IsScanAmt { get; set; }

        /// <summary>
        /// 增值税零售价
        /// </summary>
        public decimal zc_sale_prc { get; set; }
        #endregion

        /// <summary>
        /// 有效期
        /// </summary>
        public string valid_days { get; set; }
        /// <summary>
        /// 买赠标志位(0:不允许 1：允许)
        /// </summary>
        public string valid_flag { get; set; }

        /// <summary>
        /// "A" is the unit code that the price methods treat as the small unit. The string flags
        /// below likewise start with fixed text values, not null.
        /// </summary>
        public string cg_unit { get; set; } = "A";

        public string chgprc_flag { get; set; } = "1";

        public string Old_is_integral { get; set; } = "0";

        public string is_integral { get; set; } = "0";

        public string pub_flag3 { get; set; } = "0";

        public string SpecialType { get; set; } = string.Empty;

    }


    
    /// <summary>
    /// Being a struct, a PayInfo is copied on assignment and when passed by value, so changing a
    /// copy's amounts does not affect the original. None of the amounts is computed from the others
    /// here.
    /// </summary>
    public struct PayInfo
    {
        public decimal Payable { get; set; }
        public decimal Change { get; set; }
        public decimal Paid { get; set; }
        public decimal Obligation { get; set; }
        public string PayType { get; set; }
        public string CardNo { get; set; }
        public string PayMemo { get; set; }
    }

}
