/*
 * Wraps an ss_master header with its ss_detail rows as an updata upload, adding an is_approve
 * string, a sys_t_imageResult signature and a print_flag string. Each property simply stores and
 * returns its field.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据统一上传
    /// </summary>
    public class ssUpdata : updata
    {
        // 新增加
        // 是否审核
        private string _is_approve;
        // 电子签名
        private sys_t_imageResult _signature;

        // 打印标志
        private string _print_flag;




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


        /// <summary>
        /// Stores any text for print_flag without interpreting it; an unset flag reads as null, not
        /// as an empty string.
        /// </summary>
        public string print_flag
        {
            get { return _print_flag; }
            set { _print_flag = value; }
        }




        /// <summary>
        /// The detail list is kept by reference, so the caller and this object share one list, and
        /// edits made through either are seen by both.
        /// </summary>
        private ss_master _master;
        private List<ss_detail> _detail;


        public ss_master master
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
        public List<ss_detail> detail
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
