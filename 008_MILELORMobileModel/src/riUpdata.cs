/*
 * Bundles an ri_master header and its ri_detail rows into an updata upload, with three extra
 * values: an is_approve string, a print_flag string and a sys_t_imageResult signature. All of them
 * are plain stored values without checks.
 */
using MILELOR.DMSFrame.Entity;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 退货数据统一上传(FORM)
    /// </summary>
    public class riUpdata : updata
    {

        // 新增加
        // 是否审核
        private string _is_approve;

        // 打印标志
        private string _print_flag;

        // 电子签名
        private sys_t_imageResult _signature;
        public string is_approve
        {
            get { return _is_approve; }
            set { _is_approve = value; }
        }
        /// <summary>
        /// print_flag is free text like is_approve, so any value, null included, is kept, and this
        /// class does not act on it.
        /// </summary>
        public string print_flag
        {
            get { return _print_flag; }
            set { _print_flag = value; }
        }
        public sys_t_imageResult signature
        {
            get { return _signature; }
            set { _signature = value; }
        }


        private ri_master _master;
        private List<ri_detail> _detail;


        public ri_master master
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
        public List<ri_detail> detail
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
