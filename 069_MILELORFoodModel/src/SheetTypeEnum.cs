namespace MILELOR.Food.Model
{
    /// <summary>
    /// 单据类型（pos_master.sheet_type）
    /// </summary>
    public enum SheetTypeEnum
    {
        /// <summary>
        /// 外卖
        /// </summary>
        WM
    }
}
