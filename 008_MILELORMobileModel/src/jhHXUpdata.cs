using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 进货核销
    /// </summary>
    public class jhHXUpdata : upPosData
    {
        /// <summary>
        /// 是否确认 1确认 2反确认
        /// </summary>
        private string _is_approve;
        /// <summary>
        /// 是否确认 1确认 2反确认
        /// </summary>
        public string is_approve
        {
            get { return _is_approve; }
            set { _is_approve = value; }
        }

        /// <summary>
        /// 签收单图片
        /// </summary>
        private sys_t_imageResult _signature;
        /// <summary>
        /// 签收单图片
        /// </summary>
        public sys_t_imageResult signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        /// <summary>
        /// 进货主单
        /// </summary>
        private MILELOR.Mobile.Model.cg_t_plan_master _master;
        /// <summary>
        /// 进货主单
        /// </summary>
        public MILELOR.Mobile.Model.cg_t_plan_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 进货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.cg_t_plan_detail> _detail;
        /// <summary>
        /// 进货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.cg_t_plan_detail> detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
