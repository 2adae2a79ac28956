using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售模式的挂接点, as FrmMainNew calls it after a member is set on a sale that collects
    /// points: SaleAllCancel, when something is attached, gets the sale's lines, the member and the
    /// screen's discount object again (the member activities' coupons are fetched anew).
    /// </summary>
    public class SaleMode
    {
        private static readonly SaleMode instance = new SaleMode();

        public static SaleMode Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 会员活动重新取券
        /// </summary>
        public Action<List<pos_detail>, vip_infoResult, object> SaleAllCancel;
    }
}
