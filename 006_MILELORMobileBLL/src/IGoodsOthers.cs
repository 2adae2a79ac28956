/*
 * Declares the goods operations a back end must supply: item lookup, uploading a batch of pmUpdata
 * records, and reading back master and detail records by PosOrderParam, each answered as a Result.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
	public abstract class IGoodsOthers
	{

        #region 获取店只商品信息

        /// <summary>
        /// 获取店只商品信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result GetItemInfo(GoodsOthersParam param);

        #endregion

        #region 用于零售发放的退货单

        /// <summary>
        /// 退货单：需要打印的零售订单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result TiAdd(List<pmUpdata> models);

        #endregion

        #region 查询打印的零售单

        /// <summary>
        /// Master and detail are queried separately, with the same parameter type.
        /// </summary>
        public abstract Result SelectTiMaster(PosOrderParam param);

        public abstract Result SelectTiDetail(PosOrderParam param);
        #endregion

    }

}
