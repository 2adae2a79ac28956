/*
 * Pairs one pd_master header with its pd_detail rows as an updata upload. Unlike most uploads here
 * it has no approval flag or signature, just the two references, stored as given.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 盘点回传对象
    /// </summary>
    public class pdUpdata : updata
    {
        private pd_master _master;
        private List<pd_detail> _detail;

        public pd_master master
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

        public List<pd_detail> detail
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
