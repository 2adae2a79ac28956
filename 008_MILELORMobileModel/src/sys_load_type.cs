namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 单据生成方式 (1-自动生成，2-手工生成)
    /// </summary>
    public enum sys_load_type
    {
        Manual = 2
    }
}
