/*
 * Sends a co_t_order_main header with its co_t_order_child rows as one updata upload, plus an
 * is_approve string and a sys_t_imageResult signature.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 补差上传数据对象
    /// </summary>
    public class btUpdata : updata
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


        /// <summary>
        /// master and detail are independent references, so either may be null, and nothing here
        /// requires the child rows to belong to the main record. The list is stored by reference,
        /// not copied.
        /// </summary>
        private co_t_order_main _master;
        private List<co_t_order_child> _detail;


        public co_t_order_main master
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
        public List<co_t_order_child> detail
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
