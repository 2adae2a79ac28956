using System;
using System.Collections.Generic;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 多台结账的刷卡/扫码支付(FrmMoreDeskPay)：与单台的 FrmPayScan 相同，只是一次为所选的多个桌台付款，
    /// 扫码支付的单号取第一个所选桌台的账单号。
    /// </summary>
    public class FrmPayScanMoreOrder : FrmPayScan
    {
        /// <summary>
        /// 所选桌台
        /// </summary>
        public List<UCDeskPay> desks = new List<UCDeskPay>();

        public FrmPayScanMoreOrder() : this(string.Empty, string.Empty)
        {
        }

        public FrmPayScanMoreOrder(string cardNo, string pwd) : base(cardNo, pwd)
        {
            Load += new EventHandler(FrmPayScanMoreOrder_Load);
        }

        private void FrmPayScanMoreOrder_Load(object sender, EventArgs e)
        {
            if (desks != null && desks.Count > 0 && desks[0].DeskInfo != null)
                sheetNo = desks[0].DeskInfo.sheet_no;
        }
    }
}
