namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 企业ID (softid) of this edition. BizAndroidGoods checks param.softid against gdzn where the
    /// other classes of this edition compare with -8.
    /// </summary>
    public enum SoftID
    {
        gdzn = -8
    }
}
