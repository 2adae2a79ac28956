namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 库存 (stock) of this edition. The other classes of this edition only name it as the type their log
    /// lines are written under; its stock members are not in this project, so BizCommand.Create gives no
    /// IStock for this edition.
    /// </summary>
    public class BizStock
    {
    }
}
