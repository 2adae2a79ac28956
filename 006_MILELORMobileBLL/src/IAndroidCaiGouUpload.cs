using System.Collections.Generic;

using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.WebService;

using MILELOR.Mobile.Model.Cm;
using MILELOR.Mobile.Interface;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidCaiGouUpload
    {
        /// <summary>
        /// 到货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result JhAdd(List<jhHXUpdata> models);
        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result PoAdd(List<poHXUpdata> models);
        /// <summary>
        /// 退货出库
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result PiAdd(List<piHXUpdata> models);
        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result RoAdd(List<roHXUpdata> models);
    }
}
