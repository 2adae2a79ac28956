namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员商品暂存: the name 064's menu (FrmMoreControll) and the storage screens' logs use for the
    /// member storage-in screen, which is FrmVipStorInsNew.
    /// </summary>
    public class FrmVipStorIns : FrmVipStorInsNew
    {
    }
}
