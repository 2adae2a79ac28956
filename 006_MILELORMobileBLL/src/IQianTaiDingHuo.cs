/*
 * Declares the abstract contract for POS upload and POS return handling; every member is abstract,
 * so a concrete subclass must implement all seven. PosAdd returns SaveReturnResult, while the
 * other members take a parameter model and return Result.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 签台业务接口
    /// </summary>
    public abstract class IQianTaiDingHuo
    {
        #region POS上传
        /// <summary>
        /// POS上传
        /// </summary>
        /// <param name="models">日结数据</param>
        /// <returns>入库结果</returns>
        public abstract SaveReturnResult PosAdd(List<posUpdata> models);
        #endregion
        
        /// <summary>
        /// 查询POS退货主档
        /// </summary>
        public abstract Result SelectPosMaster(PosOrderParam param);

        /// <summary>
        /// 查询POS退货明细
        /// </summary>
        public abstract Result SelectPosSale(PosOrderParam param);

        /// <summary>
        /// The only member here that takes an ApproveParam; the others take a PosOrderParam or a
        /// list.
        /// </summary>
        public abstract Result UpPosMaster(ApproveParam param);

        public abstract Result SelectPosSaleFlow(PosOrderParam param);

        public abstract Result SelectRetPosSaleFlow(PosOrderParam param);

        public abstract Result ExecSaleRetflow(PosOrderParam param);

    }
}
