using System;
using System.Collections.Generic;

using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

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
        public virtual Result JhAdd(List<jhHXUpdata> models) { throw new NotImplementedException("不存在此接口"); }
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
