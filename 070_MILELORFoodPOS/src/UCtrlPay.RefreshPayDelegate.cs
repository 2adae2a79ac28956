/*
 * Adds to the partial UCtrlPay control a nested delegate type shaped like the standard event
 * handler, taking a sender and EventArgs.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Device;

using System.Windows.Forms.DataVisualization.Charting;
using QRCode = ThoughtWorks.QRCode.Codec;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 支付
    /// </summary>
    public partial class UCtrlPay : UserControl
    {
        /// <summary>
        /// Code outside the control names this type UCtrlPay.RefreshPay, and any void method taking
        /// an object and an EventArgs can be assigned to it.
        /// </summary>
        public delegate void RefreshPay(object sender, EventArgs e);
    }
}
