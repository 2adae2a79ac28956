/*
 * Packages an mo_master header and its mo_detail rows as one updata upload, plus an is_approve
 * string and a sys_t_imageResult signature. No property validates its value, so the approval flag
 * accepts any text, and the signature, header and rows may each be null.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 数据统一上传
    /// </summary>
    public class moUpdata : updata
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

        private mo_master _master;
        private List<mo_detail> _detail;


        public mo_master master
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
        public List<mo_detail> detail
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
