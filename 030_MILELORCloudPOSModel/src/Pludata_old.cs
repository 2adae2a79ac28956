namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品信息
    /// </summary>
    public class Pludata_old
    {
        /// <summary>
        /// 快捷键1-98
        /// </summary>
        public int HotKey { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 电子称商品编号1-9999
        /// </summary>
        public int LFCode { get; set; }
        /// <summary>
        /// 商品条形码 18位，前3位必须为001,以后每增加2位，代表增加一种数据。
        /// 例：编号最后4位是005099, 代表10005号商品的条码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// An int, kept beside the string Code; the two are separate fields.
        /// </summary>
        public int BarCode { get; set; }

        /// <summary>
        /// 商品单价 // 打包时成本单价
        /// </summary>
        public double UnitPrice { get; set; }
        /// <summary>
        /// 单位 KG-0 千克； LB-1 磅； OZ-3 盎司； GE-4 个；PC-5 盒
        /// </summary>
        public int  WeightUnit { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public int  Deptment { get; set; }
        /// <summary>
        /// 明示重量
        /// </summary>
        public double Tare { get; set; }
        /// <summary>
        /// 保质期
        /// </summary>
        public int ShlefTime { get; set; }
        /// <summary>
        /// 包装类型
        /// </summary>
        public int  PackageType { get; set; }
        /// <summary>
        /// 包装类型
        /// </summary>
        public double PackageWeight { get; set; }
        /// <summary>
        /// 误差
        /// </summary>
        public int Tolerance { get; set; }
        /// <summary>
        /// 自定义打印信息
        /// </summary>
        public int Message1 { get; set; }
        /// <summary>
        /// These narrow types must keep their width if the record maps to a fixed byte layout.
        /// </summary>
        public byte Reserved { get; set; }
        public short Reserved1 { get; set; }
        public byte Message2 { get; set; }
        public byte Reserved2 { get; set; }
        public byte MultiLabel { get; set; }
        public byte Rebate { get; set; }
        public int Account { get; set; }
    }
}
