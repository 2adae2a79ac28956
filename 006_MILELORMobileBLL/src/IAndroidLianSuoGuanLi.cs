using MILELOR.Mobile.Model;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidLianSuoGuanLi
    {


        /// <summary>
        /// 销售单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectBnMaster(PosOrderParam param);

        /// <summary>
        /// 销售单详情
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectBnDetail(PosOrderParam param);

        /// <summary>
        /// 销售退货单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectMoMaster(PosOrderParam param);

        /// <summary>
        /// 销售退货单详情
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectMoDetail(PosOrderParam param);

        /// <summary>
        /// 缴款单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectIcMaster(PosOrderParam param);

        /// <summary>
        /// 缴款单详情
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectIcDetail(PosOrderParam param);

        /// <summary>
        /// 上传销售单详情
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectBnPrice(List<bnHXUpdata> models);
        /// <summary>
        /// 上传销售退货单详情
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectMoPrice(List<moHXUpdata> models);
        /// <summary>
        /// 条码货号查询最高价
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public abstract Result GetInfoMaxPrice(itemPriceParam itemNo);

    }
}
