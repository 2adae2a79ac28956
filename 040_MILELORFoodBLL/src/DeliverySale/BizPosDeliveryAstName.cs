/*
 * Runs a fuzzy lookup of delivery customer names for the POS. Comand sends the customer-list
 * request to Select_WmLastName, which gets a page from a manager picked by StaticModel.ISaliSrv,
 * turns its DataTable into pos_wmlastname objects and copies the page size. Failures are logged
 * and come back as bResult false.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.DeliverySale
{
    public class BizPosDeliveryAstName : IBase<pos_wmlastname, BizResult>
    {
        /// 表头buffer表管理类
        /// <summary>
        /// 表头buffer表管理类
        /// </summary>
        protected DAL.IWmtelManager WmtelManager
        {
            get
            {
                // Each read builds a new manager: the ZalmeRia one when ISaliSrv is true,
                // otherwise the PosSale one.
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.WmtelManager();
                }

                return new DAL.PosSale.WmtelManager();
            }
        }

        #region 业务处理
        /// <summary>
        /// 实现抽象类中执行请求方法  仅当有数据返回且参数中有bizType这个属性时使用，否则重写此方法实现
        /// </summary>
        /// <returns></returns>
        public override object Comand(pos_wmlastname condition)
        {
            // Only the customer-list BizType (070 sends it as Query) is handled here; all others go
            // to the base dispatcher.
            if (condition.bizType == BizType.配送获取客户列表 || condition.bizType == BizType.Query)
            {
                return this.Select_WmLastName(condition);
            }
            else
            {
                return base.Comand(condition);
            }
        }
        #endregion


        /// <summary>
        /// 模糊查询手机客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_wmlastname> Select_WmLastName(pos_wmlastname condition)
        {
            PageQueryResult<pos_wmlastname> result = new PageQueryResult<pos_wmlastname>();
            try
            {
                // The DataTable in dts is mapped to pos_wmlastname objects, and iPageSize is taken
                // from the same query result.
                PageQueryResult list = this.WmtelManager.Select_WmLastName(condition);
                result.LstResult = list.dts.DataTableChangeList<pos_wmlastname>();
                result.iPageSize = list.iPageSize;
                result.bResult = true;
            }

            catch (Exception ex)
            {
                // LstResult stays unset on failure, and the exception is logged under this type.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeliveryAstName), ex);
            }
            return result;
        }

    }
}
