/*
 * Holds a pda_t_upload_master header and a list of pda_t_upload_detail rows as an updata upload,
 * with no approval flag or signature. Both properties keep the references handed to them, so
 * changes the caller makes to the list afterwards are visible through detail.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// PDA数据统一上传(FORM)
    /// </summary>
    
    public class pdaUpdata : updata
    {
        private pda_t_upload_master _master;
        private List<pda_t_upload_detail> _detail;

        public pda_t_upload_master master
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
        public List<pda_t_upload_detail> detail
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
