using MILELOR.Cloud.POS.Model.Item;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Promotion
{
    /// <summary>
    /// T is the order-line type. Datas and AutoSplits start as empty lists, so callers can add
    /// items without a null check; the other lists start null.
    /// </summary>
    public class PromotionComputingCenter<T>
    { 
        public string VipTypeNo { get; set; }

        /// <summary>
        /// Unlike Datas and AutoSplits, OldDatas is not initialised and stays null until it is
        /// assigned.
        /// </summary>
        public List<T> OldDatas { get; set; }

        /// <summary>
        /// 赠送促销
        /// </summary>
        public SpecGiveResult SpecGiveResult { get; set; }

        /// <summary>
        /// 常规打包
        /// </summary>
        public List<BizSaleMoreModel> SaleMoreAddList { get; set; }

        /// <summary>
        /// A定价赠送A,A促销打八折，赠A送A货品一。(自动拆分)赠一级：自动拆分一拆一送一 赠不级：不拆分赠送一件
        /// </summary>
        public SpecGiveResult SpecAGiveAResult { get; set; }

        /// <summary>
        /// X-Y促销
        /// </summary>
        public List<PosSpecX_Y> SpecXYs { get; set; }

        /// <summary>
        /// N件套优惠
        /// </summary>
        public List<PosSpecMorePQ> PosSpecMorePQs { get; set; }

        /// <summary>
        /// 逻辑结算
        /// </summary>
        public bool IsSettleAccounts { get; set; } = false;

        /// <summary>
        /// 单品促销
        /// </summary>
        public bool IsSingleItemPromotion { get; set; } = false;

        /// <summary>
        /// 多条数据 (用于送条件性质)
        /// </summary>
        public List<T> Datas { get; set; } = new List<T>();

        /// <summary>
        /// 子项,附属，需要在价格计算后做。（数据不改，只做合算）
        /// </summary>
        public List<T> AutoSplits { get; set; } = new List<T>();

        /// <summary>
        /// The single line under calculation; for a reference-type T it stays null until set.
        /// </summary>
        public T Item { get; set; }
    }
}
