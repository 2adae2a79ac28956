namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// Every decimal here defaults to 0, so a zero Weight cannot be told apart from no reading.
    /// Weight and ScaleWeight share one description but are separate values.
    /// </summary>
    public class ElectronicScaleControlModel
    {
        /// <summary>
        /// 是否是双屏称
        /// </summary>
        public bool IsDoubleWeight { get; set; }

        /// <summary>
        /// 跟新类型： 0： 更新最后重量文件; 1: 不需要更新
        /// </summary>
        public int UpdateType { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal ScaleWeight { get; set; }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 商品明细-本次称重单价
        /// </summary>
        public decimal ItemPrice{ get; set; }

        /// <summary>
        /// 商品明细-本次称重商品名称
        /// </summary>
        public string ItemName { get; set; }
 
        /// <summary>
        /// 商品明细-本次称重总额
        /// </summary>
        public decimal TotalMoney{ get; set; }

        /// <summary>
        /// 最后一次称重的重量
        /// </summary>
        public decimal LastWeight { get; set; } 

        /// <summary>
        /// These four flags have no description, and all default to false until set.
        /// </summary>
        public bool RoundSteadily{ get; set; }
 
        public bool RoundSuttle{ get; set; }

        public bool RoundZero{ get; set; }

        public bool RoundContinues{ get; set; }
    }
}
