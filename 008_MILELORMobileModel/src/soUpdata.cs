/*
 * Sends an so_master header and its so_detail rows as one updata upload, carrying an is_approve
 * string, a print_flag string and a sys_t_imageResult signature beside them.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据统一上传
    /// </summary>
    public class soUpdata : updata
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

        /// <summary>
        /// Header and rows are separate references with no link enforced here, so detail can be
        /// null, empty, or hold rows for a different header.
        /// </summary>
        private so_master _master;
        private List<so_detail> _detail;


        public so_master master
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
        public List<so_detail> detail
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
