namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 容大条码秤商品信息(按 JSON 下发)
    /// </summary>
    public class Pludata
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string PluName { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public int LFCode { get; set; }
        /// <summary>
        /// 条码编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 条码类型
        /// </summary>
        public int BarCode { get; set; }
        /// <summary>
        /// 单价(分)
        /// </summary>
        public int UnitPrice { get; set; }
        /// <summary>
        /// 重量单位
        /// </summary>
        public int WeightUnit { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int QtyUnit { get; set; }
        /// <summary>
        /// 部门号
        /// </summary>
        public int Deptment { get; set; }
        /// <summary>
        /// 皮重
        /// </summary>
        public int Tare { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public int ShlefTime { get; set; }
        /// <summary>
        /// 预包装类型
        /// </summary>
        public int PackageType { get; set; }
        /// <summary>
        /// 预包装重量
        /// </summary>
        public int PackageWeight { get; set; }
        /// <summary>
        /// 净重精度
        /// </summary>
        public int Tolerance { get; set; }
        public int Message1 { get; set; }
        public int VAT { get; set; }
        public int Ice { get; set; }
        public int Message2 { get; set; }
        /// <summary>
        /// 标签模板编号
        /// </summary>
        public int LabelId { get; set; }
        /// <summary>
        /// 售价打折
        /// </summary>
        public int Rebate { get; set; }
    }
}
