using System;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 下传电子秤的商品(PLU)
    /// </summary>
    public class EbObj
    {
        public string TypeCode { get; set; }

        public string PRCode { get; set; }

        public string HotKey { get; set; }

        public string Item_name { get; set; }

        public string Item_SubNo { get; set; }

        public decimal Item_Price { get; set; }

        public string Item_Flag { get; set; }
        /// <summary>
        /// 0:普通PLU  1:店内码 2:快捷键
        /// </summary>
        public string Lable_type { get; set; }

        /// <summary>
        /// 保质期(天)
        /// </summary>
        public int ValDate { get; set; }

        /// <summary>
        /// 称重商品的单位码
        /// </summary>
        public string Weight_Unit { get; set; }
    }
}
