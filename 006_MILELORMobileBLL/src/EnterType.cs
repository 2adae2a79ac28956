namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 企业ID(softid)，值与 BizCommand.SoftID() 对各版本返回的值相同
    /// </summary>
    public enum EnterType
    {
        /// <summary>商城定制版 (bwshopmall_)</summary>
        ZD = -8,
        /// <summary>药店云升级版 (bw9kyypro_)</summary>
        V6YY = -32
    }
}
