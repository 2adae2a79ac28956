/*
 * Inserts an oo_master record through DalVipIntegralExChange and leaves the other operations to
 * the base class, since Comand adds no cases of its own.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;
using MILELOR.Food.DAL.ZalmeRia.VipIntegralChange;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.ZalmeRia.VipIntegralChange
{
    public class Bizoo_master : IBase<oo_masterParam, BizResult>
    {
        DalVipIntegralExChange DalVipIntegral = new DalVipIntegralExChange();

        public override BizResult Insert(oo_masterParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // bResult is the data layer's own return value. An exception instead gives false
                // with its message and a log entry.
                result.bResult = DalVipIntegral.InsertOo_Master(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(DalVipIntegralExChange), ex);
            }
            return result;
        }

        /// <summary>
        /// 重写基类的业务的 统一业务调用接口的方法。
        /// </summary>
        public override object Comand(oo_masterParam condition)
        {
            return base.Comand(condition);
        }
    }
}
