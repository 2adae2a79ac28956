/*
 * Forwards bi_payinfoParam insert, delete, update, paging and existence checks to Manager.PayInfo
 * and packs each outcome into a BizResult or PageQueryResult. Exceptions are caught, logged and
 * turned into bResult = false with errMsg. Exists instead returns false, so a failed lookup and a
 * missing row look the same to its callers.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizPayInfo : IBase<bi_payinfoParam, BizResult>
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(bi_payinfoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // bResult mirrors the bool from PayInfo.Add, so false can mean the add reported
                // failure with no exception and no errMsg.
                result.bResult = Manager.PayInfo.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(bi_payinfoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The pair softid and pay_way identifies the row; no other field of condition is
                // passed on.
                result.bResult = Manager.PayInfo.Delete(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(bi_payinfoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.PayInfo.Update(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取支付方式表信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_payinfoParam> GetPageLst(bi_payinfoParam condition)
        {
            PageQueryResult<bi_payinfoParam> result = new PageQueryResult<bi_payinfoParam>();

            try
            {
                int totalCount = -1;
                // totalCount starts at -1 and is overwritten through the out parameter. iPageSize
                // ends up holding the total row count, not a page size.
                var data = Manager.PayInfo.GetPageLst(condition, out totalCount);
                result.LstResult = data;
                result.iPageSize = totalCount;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPayInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// Takes plain arguments and returns a bare bool, unlike the wrapper results of the other
        /// methods.
        /// </summary>
        public bool Exists(int softid, string pay_way)
        {
            bool result = false;
            try
            {
                result = Manager.PayInfo.Exists(softid, pay_way);
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false, the same answer as a missing row.
                result = false;
                Log.WriteLog(typeof(BizPayInfo), ex);
            }
            return result;
        }
    }
}
