namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 企业ID(softid) that the uploads of this edition accept. Mobile is the value BizCommand.SoftID()
    /// gives the 马云云轻巧系列 (bwshopfz_) and that the other classes of this edition compare with;
    /// Posvip is the till's softid that the 前台会员积分 uploads of the other chain editions (ZM, ZY) check.
    /// </summary>
    public enum ESoftId
    {
        Mobile = -5,
        Posvip = -7
    }
}
