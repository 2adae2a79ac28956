/*
 * Packs a bn_master header and its bn_detail rows into one updata upload, together with an
 * is_approve string and a sys_t_imageResult signature. The setters keep the references as passed,
 * so the list is shared with the caller and later edits to it show through detail. Nothing checks
 * that the rows match the header.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 补差差价上传数据对象
    /// </summary>
    public class bnUpdata : updata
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


        private bn_master _master;
        private List<bn_detail> _detail;

        public bn_master master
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
        public List<bn_detail> detail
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
