namespace MILELOR.Food.POS
{
    /// <summary>
    /// 枚举集合
    /// </summary>
    public class ModelEnumProvider
    {
        /// <summary>
        /// 操作类型(pos_log.oper_type记其名称)
        /// </summary>
        public enum OperationType
        {
            ScanBarcode//扫描商品
        }
    }
}
