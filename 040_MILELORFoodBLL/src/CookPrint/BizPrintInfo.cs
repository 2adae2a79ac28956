/*
 * Handles print-info records for the POS side. Deletes and updates go through Manager.PrintInfo,
 * and when neither throws, a socket message naming the operation and softid is sent to the POS app
 * key. Comand dispatches by bizType: both GetPrintNo and print requests go to the number
 * generator, and add requests go to Update, so adding and updating share one path. Each public
 * method here catches exceptions, logs them and returns a result with bResult false and the
 * message; number generation is the exception and rethrows.
 */
using System;
using System.Reflection;
using System.Threading;

using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizPrintInfo : IBase<bi_printinfoParam, BizResult>
    {
        /// <summary>
        /// Static lock object shared by every instance, held by GetPrintNo around reading the
        /// stored maximum.
        /// </summary>
        public static object getPrintNo = new object();

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(bi_printinfoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.PrintInfo.DelDate(condition);
                // Sent whatever DelDate returned; only an exception skips it. If the send itself
                // throws, the catch reports bResult false even though the delete has already run.
                SendSocketMessage1("BizPrintInfo|Delete", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintInfo), ex);
            }

            return result;
        }
        /// <summary>
        /// 更新方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(bi_printinfoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.PrintInfo.Update(condition);
                // As in Delete, the POS notification follows the Update call regardless of its
                // boolean result.
                SendSocketMessage1("BizPrintInfo|Update", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintInfo), ex);
            }

            return result;
        }
        ///<summary>
        /// 查询分页列表
        ///</summary>
        ///<param name="condition"></param>
        ///<returns></returns>
        public override PageQueryResult<bi_printinfoParam> GetPageLst(bi_printinfoParam condition)
        {
            PageQueryResult<bi_printinfoParam> res = new PageQueryResult<bi_printinfoParam>();
            try
            {
                PageQueryResult pageInfo = null;
                res.LstResult = Manager.PrintInfo.GetPageLst(condition, out pageInfo);//查询数据
                // Only the page size is copied from the paging info. If the manager leaves it
                // null, the result keeps its defaults but still reports success.
                if (pageInfo != null)
                {
                    res.iPageSize = pageInfo.iPageSize;
                }
                res.bResult = true;
            }
            catch (Exception e)
            {
                res.bResult = false;
                res.errMsg = e.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPrintInfo), e.Message);
            }
            return res;
        }

        /// <summary>
        /// 获取最大的打印号
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bi_printinfoResult GetPrintNo(bi_printinfoParam condition)
        {

            // Starting value used when no matching record exists, so the first number handed out
            // is "001".
            Int32 maxnum = 1;

            bi_printinfoResult r = new bi_printinfoResult();

            string printNo = string.Empty;

            try
            {
                // The static lock makes the read of the current maximum and the increment one step
                // for every instance in this process. Nothing is reserved: the number counts as used
                // only once a record with it is saved, so callers that ask before that get the same one.
                Monitor.Enter(getPrintNo);
                // When records match, the next number is one above the stored maximum: a maximum
                // of 7 gives 8, which becomes "008".
                if (Manager.PrintInfo.Exists(condition))
                {
                    maxnum = Manager.PrintInfo.GetMaxNo(condition);
                    maxnum++;
                }

                // PadLeft only widens to three characters and never truncates, so 1000 stays
                // "1000".
                printNo = maxnum.ToStringEx().PadLeft(3, '0');
                r.printNo = printNo;

            }
            catch (Exception e)
            {
                printNo = string.Empty;

                MILELOR.Utility.Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, e);
                // Failures are logged and rethrown wrapped with a retry message, so a Comand
                // caller gets an exception rather than an empty number.
                throw new Exception("单号生成失败,请重试!", e);
            }
            finally
            {
                // Releases the lock on both the success and the failure path, so a failed lookup
                // doesn't block later callers.
                Monitor.Exit(getPrintNo);
            }
            return r;
        }


        public override object Comand(bi_printinfoParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetPrintNo:
                case BizType.print:
                    return GetPrintNo(condition);
                case BizType.add:
                    return Update(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
