/*
 * 类描述：收银-预订-业务类
 * */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// Delete, GetPageLst, Insert and Update each wrap a Manager.PosDepositTmp call in try/catch.
    /// Callers see a failure as bResult false with the exception message and a log entry against
    /// this type, not as a thrown exception.
    /// </summary>
    public class BizPosDepositTmp : IBase<pos_deposit, BizResult>
    {
        public override BizResult Approve(pos_deposit condition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(pos_deposit condition)
        {
            var result = new BizResult();
            try
            {                
               // oResult carries whatever the manager's Delete returns; its meaning is left to the
               // caller.
               var lstData= Manager.PosDepositTmp.Delete(condition);

               result.bResult = true;
               result.oResult = lstData;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDepositTmp), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取单个条件(返回是否预订的记录)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<pos_deposit> GetPageLst(pos_deposit condition)
        {
            var result = new PageQueryResult<pos_deposit>();
            try
            {
                // The whole result is replaced by the manager's own paged result, so its flags and
                // list come from there. The object created above survives only when the call
                // throws, and then it carries the failure flags set in the catch.
                result = Manager.PosDepositTmp.GetListPos_Deposit(condition);
            }
            catch (Exception ex)
            {                
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDepositTmp), ex);
            }
            return result;
        }

        /// <summary>
        /// 插入订金
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(pos_deposit condition)
        {
            var result = new BizResult();
            try
            {
                // Insert and Update both go through InsertOrUpdate, so the two entry points take
                // the same path and return the same kind of value in oResult.
                var lstData = Manager.PosDepositTmp.InsertOrUpdate(condition);

                result.bResult = true;
                result.oResult = lstData;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDepositTmp), ex);
            }
            return result;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(pos_deposit condition)
        {
            var result = new BizResult();
            try
            {
                var lstData = Manager.PosDepositTmp.InsertOrUpdate(condition);
                result.bResult = true;
                result.oResult = lstData;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDepositTmp), ex);
            }
            return result;
        }
    }
}
