/*
 * Groups a vip_tksale master record with lists of vip_tksale_ck and vip_tkpay rows, on top of
 * updata's members.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Model类
    /// </summary>
    public class saleVIPTaoKa : updata
    {
        private vip_tksale _master;
        /// <summary>
        /// Here detail is a list, while in saleVIPCiKa detail is a single record. Both lists start
        /// null and must be assigned before use.
        /// </summary>
        private List<vip_tksale_ck> _detail;
        private List<vip_tkpay> _pay;

        public vip_tksale master
        {
            set { _master = value; }
            get { return _master; }
        }
        public List<vip_tksale_ck> detail
        {
            set { _detail = value; }
            get { return _detail; }
        }
        public List<vip_tkpay> pay
        {
            set { _pay = value; }
            get { return _pay; }
        }
    } //end Class
} //end namespace
