/*
 * Carries one ic_t_dist_inout_master record and its ic_t_dist_inout_detail rows as an updata
 * upload, with an is_approve string and a sys_t_imageResult signature. The properties only store
 * and return references, so the header and rows are not checked against each other and may be
 * null.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据统一上传
    /// </summary>
    public class icUpdata : updata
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


        private ic_t_dist_inout_master _master;
        private List<ic_t_dist_inout_detail> _detail;

        public ic_t_dist_inout_master master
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
        public List<ic_t_dist_inout_detail> detail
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
