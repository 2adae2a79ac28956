/*
 * Carries two independent lists, pos_deal rows and pos_dealflow rows, in one updata upload. Unlike
 * the master/detail uploads it has no header, and nothing here links a flow to its deal.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class dealUpdata : updata
    {

        private List<pos_deal> _deals;
        private List<pos_dealflow> _flows;

        public List<pos_deal> deals
        {
            get
            {
                return _deals;
            }
            set
            {
                _deals = value;
            }
        }

        public List<pos_dealflow> flows
        {
            get
            {
                return _flows;
            }
            set
            {
                _flows = value;
            }
        }

    }
}
