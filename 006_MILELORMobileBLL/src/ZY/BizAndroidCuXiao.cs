namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 促销 (promotions) of this edition. The other classes of this edition only name it as the type their
    /// log lines are written under; its promotion members are not in this project, so BizCommand.Create
    /// gives no IAndroidCuXiao for this edition.
    /// </summary>
    public class BizAndroidCuXiao
    {
    }
}
