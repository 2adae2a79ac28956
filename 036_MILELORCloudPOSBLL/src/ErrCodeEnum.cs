namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 错误代码
    /// </summary>
    public enum ErrCodeEnum
    {
        UserError
    }
}
