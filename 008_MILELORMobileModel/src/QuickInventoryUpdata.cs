/*
 * Bundles one ic_t_check_init header and a list of ic_t_check_finish rows into an updata upload,
 * with an is_approve string and a sys_t_imageResult signature beside them. Every setter stores the
 * given reference with no check, so detail may be null, empty or unrelated to master.
 */
using MILELOR.DMSFrame.Entity;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class QuickInventoryUpdata : updata
    {

        // 新增加
        // 是否审核
        private string _is_approve;
        // 电子签名
        private sys_t_imageResult _signature;



        public string is_approve
        {
            get { return _is_approve; }
            set { _is_approve = value; }
        }




        public sys_t_imageResult signature
        {
            get { return _signature; }
            set { _signature = value; }
        }



        private ic_t_check_init _master;
        private List<ic_t_check_finish> _detail;

        public ic_t_check_init master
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
        public List<ic_t_check_finish> detail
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
