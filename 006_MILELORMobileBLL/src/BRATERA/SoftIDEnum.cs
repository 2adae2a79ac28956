namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 企业ID(softid) of this edition; the value BizCommand.SoftID() gives the 宠物轻巧版 group (bw9kbzpro_)
    /// and that the other classes of this edition compare with.
    /// </summary>
    public enum SoftIDEnum
    {
        RaldaVio = -3
    }
}
