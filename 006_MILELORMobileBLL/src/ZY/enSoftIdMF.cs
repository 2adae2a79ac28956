namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 企业ID(softid)，值与 BizCommand.SoftID() 对新作pos系列 (bwposwit_) 返回的值相同
    /// </summary>
    public static class enSoftIdMF
    {
        public const int ItemPos = -7;
    }
}
