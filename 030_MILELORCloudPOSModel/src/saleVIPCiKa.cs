/*
 * Groups one vip_ck_sale record with a list of vip_ck_pay rows, on top of the members of updata.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP销售-VIP次卡销售Model类
    /// </summary>
    public class saleVIPCiKa : updata
    {
        /// <summary>
        /// Both fields start null, so pay must be given a list before rows are added to it.
        /// </summary>
        private vip_ck_sale _detail;
        private List<vip_ck_pay> _pay;

        public vip_ck_sale detail
        {
            set { _detail = value; }
            get { return _detail; }
        }
        public List<vip_ck_pay> pay
        {
            set { _pay = value; }
            get { return _pay; }
        }
    } //end Class
} //end namespace
