/*
 * Runs a fuzzy lookup of delivery addresses by phone for the POS. Comand sends the phone-list
 * request to Select_Wmaddr, which gets a page from the chosen manager, turns its DataTable into
 * pos_wmaddr objects and copies the page size. Exceptions are logged and come back as bResult
 * false.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.DeliverySale
{
    public class BizPosDeliveryAddr : IBase<pos_wmaddr, BizResult>
    {
        /// 表头buffer表管理类
        /// <summary>
        /// 表头buffer表管理类
        /// </summary>
        protected DAL.IWmtelManager WmtelManager
        {
            get
            {
                // Each read of this property builds a new manager. StaticModel.ISaliSrv picks the
                // ZalmeRia implementation when true and the PosSale one otherwise, so the flag's
                // value at call time decides the data source.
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
        public override object Comand(pos_wmaddr condition)
        {
            // Only the phone-list BizType (070 sends it as Query) is handled here; all others go to
            // the base dispatcher.
            if (condition.bizType == BizType.配送获取手机号码列表 || condition.bizType == BizType.Query)
            {
                return this.Select_Wmaddr(condition);
            }
            else
            {
                return base.Comand(condition);
            }
        }
        #endregion


        /// <summary>
        /// 模糊查询手机详细地址
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_wmaddr> Select_Wmaddr(pos_wmaddr condition)
        {
            PageQueryResult<pos_wmaddr> result = new PageQueryResult<pos_wmaddr>();
            try
            {
                // The manager is picked once here, then dts is turned into pos_wmaddr rows.
                PageQueryResult list = this.WmtelManager.Select_Wmaddr(condition);
                result.LstResult = list.dts.DataTableChangeList<pos_wmaddr>();
                result.iPageSize = list.iPageSize;
                result.bResult = true;
            }

            catch (Exception ex)
            {
                // LstResult stays unset on failure, and the exception is logged under this type.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDeliveryAddr), ex);
            }
            return result;
        }

    }
}
