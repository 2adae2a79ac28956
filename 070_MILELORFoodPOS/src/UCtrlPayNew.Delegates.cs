/*
 * Declares delegate types nested in UCtrlPayNew for fetching sale and payment data and refreshing
 * payment.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {
        public delegate PosSaleParam GetPayInfosDlgt();//获取支付列表
        public delegate PayInfo GetPayAmtDlgt();//获取各支付方式金额
        /// <summary>
        /// Same signature as EventHandler, so standard event-handler methods fit it.
        /// </summary>
        public delegate void RefreshPay(object sender, EventArgs e);

    }
}
