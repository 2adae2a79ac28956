namespace MILELOR.Cloud.POS.Pub.Common
{
    /// <summary>
    /// 窗体基类（标题栏、关闭、Esc 退出、拖动）：即 FrmBaseNew，供 Pub.Common 下的窗体（FrmDiscountCustom、FrmMoreNew）继承
    /// </summary>
    public class FormBase : FrmBaseNew
    {
    }
}
