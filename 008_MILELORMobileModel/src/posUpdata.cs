/*
 * Pairs one pos_t_saleorder_master with its pos_t_sale_dj rows as an updata upload and adds
 * nothing else. The two references are stored as given, so detail is null until assigned.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据上传
    /// </summary>
    public class posUpdata : updata
    {


        private pos_t_saleorder_master _master;
        private List<pos_t_sale_dj> _detail;
        public pos_t_saleorder_master master
        {
            get
            {
                return _master;
            }
            set
            {
                _master = value;
            }
        }

        public List<pos_t_sale_dj> detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
            }
        }
    }
}
