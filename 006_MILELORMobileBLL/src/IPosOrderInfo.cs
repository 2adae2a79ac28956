using System;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 订单处理——接待 V5.0
    /// </summary>
    public abstract class IPosOrderInfo
    {
        #region 查询客户商品价客户指导价

        /// <summary>
        /// 查询客户商品价客户指导价
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectCustPrice(biCustUpdataParam param);

        #endregion

        #region 查询

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectSale(biUpdata models);

        #endregion

        #region 零售主单

        /// <summary>
        /// 零售主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectLsLhMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 零售明细

        /// <summary>
        /// 零售明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectLsLhDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 批发主单

        /// <summary>
        /// 批发主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPfLhMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 批发明细

        /// <summary>
        /// 批发明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPfLhDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 订单锁查询

        /// <summary>
        /// 订单锁查询
        /// </summary>
        /// <returns></returns>
        public virtual Result SelectOrderLock(PosOrderLockParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 订单锁新增

        /// <summary>
        /// 订单锁新增
        /// </summary>
        /// <returns></returns>
        public virtual Result InsertOrderLock(PosOrderLockParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 订单锁修改标志和时间

        /// <summary>
        /// 订单锁修改标志和时间
        /// </summary>
        /// <returns></returns>
        public virtual Result UpdateOrderLock(PosOrderLockParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 订单锁删除

        /// <summary>
        /// 订单锁删除
        /// </summary>
        /// <returns></returns>
        public virtual Result DeleteOrderLock(PosOrderLockParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 批发新增查询

        /// <summary>
        /// 批发新增查询
        /// </summary>
        /// <returns></returns>
        public virtual Result SelectPfItemDate(PfItemDateParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion
                
        #region 销售单审核

        /// <summary>
        /// 销售单审核
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result ApproveSheet(ApproveParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion
     

        #region 前台销售统计表(商品)

        /// <summary>
        /// 前台销售统计表(商品)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param);

        #endregion

        #region 销售单审核(批量)

        /// <summary>
        /// 销售单审核
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result ApproveSheetAll(ApproveParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        #region 批审补充

        /// <summary>
        /// 批审补充
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelSignature(ApproveParam param) { throw new NotImplementedException("不存在此接口"); }

        #endregion

        /// <summary>
        /// 提货开始提货
        /// </summary>
        public virtual Result PickSheet(PickParam param) { throw new NotImplementedException("不存在此接口"); }


        /// <summary>
        /// 确认提货
        /// </summary>
        public virtual Result ExecSheetAll(ApproveParam param) { throw new NotImplementedException("不存在此接口"); }

    }
}
