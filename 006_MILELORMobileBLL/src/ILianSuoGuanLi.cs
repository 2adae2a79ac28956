/*
 * Defines the base contract that a concrete class must fill in to search and submit several kinds
 * of store order documents. Each document kind has a paired master search and detail search, both
 * driven by a PosOrderParam and both returning a Result. Separate methods take lists of document
 * models, and one looks up an item price from an itemPriceParam. The class holds no fields, so any
 * shared state or call order belongs to the subclasses.
 */
using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// A subclass must override every abstract member, but may leave out the four virtual BT and TQ
    /// searches.
    /// </summary>
    public abstract class ILianSuoGuanLi
    {
        /// <summary>
        /// 验货单 搜索单据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectBnMaster(PosOrderParam param);
        /// <summary>
        /// 验货单 搜索明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectBnDetail(PosOrderParam param);
        /// <summary>
        /// 入库单 搜索单据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectMoMaster(PosOrderParam param);
        /// <summary>
        /// 入库单 搜索明细单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectMoDetail(PosOrderParam param);
        /// <summary>
        /// These Mi and Ic searches are abstract like the Bn and Mo ones, so each concrete subclass
        /// has to supply them too.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectMiMaster(PosOrderParam param);
        public abstract MILELOR.Mobile.Model.Result SelectMiDetail(PosOrderParam param);
        public abstract MILELOR.Mobile.Model.Result SelectIcMaster(PosOrderParam param);
        public abstract MILELOR.Mobile.Model.Result SelectIcDetail(PosOrderParam param);
        /// <summary>
        /// Unless a subclass overrides it, this throws NotImplementedException at run time with the
        /// message "不存在此接口", so callers can only rely on it for subclasses that implement it.
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result SelectBTMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }
        public virtual MILELOR.Mobile.Model.Result SelectBTDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// The TQ pair uses the same throwing default as the BT pair above.
        /// </summary>
        public virtual MILELOR.Mobile.Model.Result SelectTQMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }
        public virtual MILELOR.Mobile.Model.Result SelectTQDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }
        /// <summary>
        /// 保存验货单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectBnMasterAndDetail(List<MILELOR.Mobile.Model.bnUpdata> models);
        /// <summary>
        /// 保存入库单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result SelectMoMasterAndDetail(List<MILELOR.Mobile.Model.moUpdata> models);
        /// <summary>
        /// This one takes icUpdata models, the same model family named by the Ic searches above.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectZpMasterAndDetail(List<MILELOR.Mobile.Model.icUpdata> models);
        /// <summary>
        /// 获取最新的单价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public abstract MILELOR.Mobile.Model.Result GetInfoMaxPrice(itemPriceParam itemNo);
    }
}
