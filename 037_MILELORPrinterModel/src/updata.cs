using System.Collections.Generic;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// Empty base type with no members. It only gives the different upload payload kinds a shared
    /// type.
    /// </summary>
    public abstract class updata
    {
    }

    /// <summary>
    /// Sales upload made of a header, line items, payments and tastes. The three lists start out
    /// null, so a missing list and an empty one are different states.
    /// </summary>
    public class saleUpdata : updata
    {
        /// <summary>
        /// 主表
        /// </summary>
        public pos_master master { get; set; }
        /// <summary>
        /// 销售明细
        /// </summary>
        public List<pos_detail> detail { get; set; }
        /// <summary>
        /// 支付明细
        /// </summary>
        public List<pos_pay> pay { get; set; }
        /// <summary>
        /// 商品口味明细
        /// </summary>
        public List<pos_detailtaste> tastes { get; set; }

    }
}
