using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class ICaiGouUpload
    {
        /// <summary>
        /// 新增收获数据
        /// </summary>
        public abstract Result JhAdd(List<jhHXUpdata> models);

        /// <summary>
        /// 新增送货数据
        /// </summary>
        public abstract Result PoAdd(List<poUpdata> models);

        /// <summary>
        /// 新增随货通知单数据
        /// </summary>
        public virtual Result TzAdd(List<piUpdata> models) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 新增gsp数据
        /// </summary>
        public virtual Result GspAdd(List<piUpdata> models) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 新增批录入
        /// </summary>
        public abstract Result PiAdd(List<piUpdata> models);

        /// <summary>
        /// 新增验证数据
        /// </summary>
        public abstract Result RoAdd(List<roUpdata> models);

        /// <summary>
        /// 新增验收数据
        /// </summary>
        public abstract Result JaAdd(List<JaUpdata> models);

        /// <summary>
        /// 新增待验区数据
        /// </summary>
        public virtual Result DMQZZAdd(List<DMQZZUpdata> models) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 新增温度异常数据
        /// </summary>
        public abstract Result TJBCAdd(List<TJBCUpdata> models);

        /// <summary>
        /// 新增冷藏异常数据
        /// </summary>
        public abstract Result LYBCAdd(List<TJBCUpdata> models);
    }
}
