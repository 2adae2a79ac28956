using System;
using System.Windows.Forms;
using MILELOR.Food.Common;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.Base;
using MILELOR.Food.POS.BLL.Local;
using MILELOR.Food.Tools;
using MILELOR.Pay.MP;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Device;

using HsLib = MILELOR.Pay.HSLibCardAPI;
using QR.ThoughtWorks.QRCode.Codec;
using QRCode = ThoughtWorks.QRCode.Codec;
using QR.Drawing;
using QR;
using System.Windows.Forms.DataVisualization.Charting;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 支付
    /// </summary>
    public partial class UCtrlPay : UserControl
    {
        /// <summary>
        /// Handler type for reporting a refreshed payment; it uses the standard sender and
        /// EventArgs shape, so any EventHandler-compatible method fits.
        /// </summary>
        public delegate void RefreshPay(object sender, EventArgs e);
        /// <summary>
        /// Callback the screen calls to fetch the amount due as a PayInfo.
        /// </summary>
        public delegate PayInfo GetPayAmtDlgt();
        /// <summary>
        /// Callback that supplies the sale's payment details as a PosSaleParam.
        /// </summary>
        public delegate PosSaleParam GetPayInfosDlgt();
    }
}
