/*
 * Answers a paged advertisement query either locally or through a relay. When StaticModel.ISaliSrv
 * is set, the list comes straight from Manager.Advertisement and bResult is set to true. Otherwise
 * the whole PageQueryResult is replaced by the one the AliSrvProxy query returns. Any exception is
 * caught and logged, then reported through bResult and errMsg instead of being thrown.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.Advertisement
{
	/// <summary>
	/// BizAdvertisement
	/// </summary>
	public class BizAdvertisement : IBase<add_metaParam, BizResult>
	{
        /// <summary>
        /// 查询广告信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<add_metaParam> GetPageLst(add_metaParam condition)
        {
            PageQueryResult<add_metaParam> result = new PageQueryResult<add_metaParam>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    result.LstResult =Manager.Advertisement.GetPageLst(condition as add_metaParam);
                    result.bResult = true;
                }
                else
                {
                    // The relayed object replaces the local one, so its bResult, errMsg and list
                    // all come from the remote call.
                    result = SrvProxy.AliSrvProxy.WebRequestQuery<add_metaParam>(pubQueryModel.POS_ZalmeRia_BizAdvertisement, condition);
                }
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(typeof(BizAdvertisement), e);
            }
            return result;
        }
    }
}
