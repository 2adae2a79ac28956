/*
 * Groups an mi_master header with its mi_detail list as an updata upload, adding an is_approve
 * string and a sys_t_imageResult signature. Assignments store references unchanged, so the list
 * may be empty or null. Nothing here tells those two cases apart or matches rows to the header.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据统一上传
    /// </summary>
    public class miUpdata : updata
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



        private mi_master _master;
        private List<mi_detail> _detail;

        public mi_master master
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
        public List<mi_detail> detail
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
