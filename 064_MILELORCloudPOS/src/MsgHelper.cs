using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 提示框, as FrmMainNew shows the message its member repricing left (MainSaleControl.strMes).
    /// </summary>
    public static class MsgHelper
    {
        /// <summary>
        /// 显示提示信息
        /// </summary>
        public static void ShowInfo(string msg)
        {
            MessageBoxEx.Show(msg);
        }
    }
}
