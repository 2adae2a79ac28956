namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 企业ID(softid) of this edition's mobile clients; the value BizCommand.SoftID() gives the
    /// 马云云轻巧系列 (bwshopfz_) and that the other classes of this edition compare with.
    /// </summary>
    public enum EnumMobileSoftID
    {
        金软通云手机小票单 = -5
    }
}
