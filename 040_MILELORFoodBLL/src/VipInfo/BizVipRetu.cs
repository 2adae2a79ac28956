/*
 * Handles VIP stored-value refunds. Queries go directly to a DalVipRetu instance that each handler
 * creates for itself. Comand recognises two refund business types and sends all others to the base
 * handler.
 */
using MILELOR.Food.DAL.VipInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
namespace MILELOR.Food.BLL.VipInfo
{
    /// <summary>
    /// 会员储值退款业务逻辑类
    /// </summary>

	public class BizVipRetu : BLL.IBase<vip_retuParam,BizResult>
	{
        private DAL.VipInfo.DalVipRetu dal = new DAL.VipInfo.DalVipRetu();
        /// <summary>
        /// 查询
        /// </summary>
        override public PageQueryResult<vip_retuParam> GetPageLst(vip_retuParam condition)
        {
            PageQueryResult<vip_retuParam> result = new PageQueryResult<vip_retuParam>();
            try
            {
                // The data layer's result is returned as it is. The local result is used only when
                // an exception occurs, in which case it carries bResult false and the exception
                // message.
                return dal.Select(condition);                
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        override public object Comand(vip_retuParam condition)
        {
            switch (condition.bizType)
            {
                // The refund query and refund operation types both return null without doing any
                // work here.
                case BizType.Server_VRet_Query: return null;
                case BizType.Server_VRet_Oper: return null;
                default:
                    return base.Comand(condition);
            }
        }
	}
}
