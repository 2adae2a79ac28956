using System;

namespace MILELOR.Food.POS.Device
{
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
    }

    public class EbParam
    {
        
        /// <summary>
        /// 条型码类型  -1不生成条型码 0默认条形码  1允许键值 2不允许键值 3 不使用通用条码（PLU是键值）
        /// </summary>
        public string BarCodeType { get; set; }

        /// <summary>
        /// 是否下双价格 0,只下第一价格 1第1价格下货架价格,第二价格下实时价格
        /// </summary>
        public string IsDouPrice { get; set; }

        /// <summary>
        ///条型码起始号
        /// </summary>
        public string NumStart { get; set; }

        /// <summary>
        /// 键值起始编码
        /// </summary>
        public string CalageStart { get; set; }

        public int ScalageAmt { get; set; }

        public int ScalageQty { get; set; }
    }

    //快捷键
    public class HotKeyObj
    {
        public string key { get; set; }
        public string value { get; set; }
    }


}
