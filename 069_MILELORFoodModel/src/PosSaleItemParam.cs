using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 推菜入口
    /// </summary>
    public class PosSaleItemParam
    {
        /// <summary>
        /// softid and branch_no default from SysParam. The other fields start at the language
        /// defaults: null, 0 or false.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;

        public bi_itemParam item { get; set; }
        public decimal salePrc { get; set; }
        public string sheetNo { get; set; }
        public string vipType { get; set; }
        public string unitType { get; set; }

        public SellWay sellType { get; set; }
        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal retQty { get; set; }
        public string retMemo { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal giveQty { get; set; }
        public string giveMemo { get; set; }

        public string disMemo { get; set; }
        public string saleMemo { get; set; }
        /// <summary>
        /// 是否选中，默认为true
        /// </summary>
        public bool isClick { get; set; }
        public string sPrimaryId { get; set; }

        /// <summary>
        /// 是否是新菜 即从预点取得新开的菜 赋值为 true
        /// </summary>
        public bool isNew { get; set; }
        /// <summary>
        /// 整单的推菜顺序
        /// </summary>
        public int sheetSort { get; set; }
        /// <summary>
        /// 子菜排序
        /// </summary>
        public int sheetChildSort { get; set; }

        /// <summary>
        /// 原整单的推菜顺序(当不是新菜时，此值不为-1，为新菜时，为-1)
        /// </summary>
        public int orgSort { get; set; }

        /// <summary>
        /// 临时菜型 0为名规范菜，1为临时菜
        /// </summary>
        public string tmpItemFlag { get; set; }

        /// <summary>
        /// 临时菜新增时，输入菜名
        /// </summary>
        public string tmpItemName { get; set; }

        /// <summary>
        /// tastes starts null, not empty, so check it for null before iterating.
        /// </summary>
        List<bi_tasteParam> _tastes = null;
        public List<bi_tasteParam> tastes { get { return _tastes; } set { _tastes = value; } }

        public string item_size { get; set; }

        /// <summary>
        /// isAdd is the only bool here that defaults to true.
        /// </summary>
        bool _isAdd = true;

        public bool isAdd { get { return _isAdd; } set { _isAdd = value; } }
        /// <summary>
        /// 点菜员
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// 7 特殊留样记录按特殊加工单出
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 不含赠送数量
        /// </summary>
        public decimal item_qty { get; set; }
        /// <summary>
        /// 含赠送数量
        /// </summary>
        public decimal sjitem_qty { get; set; }
        /// <summary>
        /// 赠送标记 1赠送 0非赠送
        /// </summary>
        public string post_flag { get; set; }
        public DateTime? post_time { get; set; }
        /// <summary>
        /// 退货标记 1正常 2退货 3改单
        /// </summary>
        public string dr_type { get; set; }
        /// <summary>
        /// 原单价
        /// </summary>
        public decimal orgPrc { get; set; }

        public string Item_Type { get; set; }
        /// <summary>
        /// 上茶时间
        /// </summary>
        public string sign_time { get; set; }
        /// <summary>
        ///  0 推菜 1推菜等菜 2 推菜划菜 3
        /// </summary>
        public int give_flag { get; set; }
        /// <summary>
        /// 单品实际实际金额
        /// </summary>
        public decimal? real_amt { get; set; }
        /// <summary>
        /// 是否为临时菜查询
        /// </summary>
        public bool SaleTmpFind { get; set; }
        /// <summary>
        /// 子菜折扣
        /// </summary>
        public decimal discount { get; set; }
        /// <summary>
        /// 整单折扣
        /// </summary>
        public decimal Sheet_discount { get; set; }
        /// <summary>
        /// 功夫不卖账
        /// </summary>
        public string power_id { get; set; }
        /// <summary>
        /// 成品菜  加工人
        /// </summary>
        public string order_man { get; set; }

        /// <summary>
        /// 加工人姓名
        /// </summary>
        public string order_manname { get; set; }
        /// <summary>
        /// 点菜员姓名 
        /// </summary>
        public string sale_manname { get; set; }
        public decimal orgitemcssalePrc { get; set; }
        /// <summary>
        /// 当菜品特价除以套吃价时，此值为套吃价
        /// </summary>
        public decimal diffPrc { get; set; }
    }
}
