/*
 * Runs add, delete, update and paged query for stock records (jxc_stock) through Manager.JxcStock.
 * Each method returns a BizResult or PageQueryResult, turning any exception into bResult false
 * with its message and writing it to the log. No Comand override is present, so BizType dispatch
 * is left to the base class.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ItemStock
{
    public class BizJxcStock : IBase<jxc_stockParam, BizResult>
    {
        #region 增

        /// <summary>
        /// 增
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(jxc_stockParam condition)
        {
            var result = new BizResult();
            try
            {
                // bResult is the bool Add returns. A false from Add and a caught exception both
                // give false, and only the exception sets errMsg.
                result.bResult = Manager.JxcStock.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Each method logs under this type before returning.
                Log.WriteLog(typeof (BizJxcStock), ex);
            }
            return result;
        }
        #endregion

        #region 删

        /// <summary>
        /// 删
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(jxc_stockParam condition)
        {
            var result = new BizResult();

            try
            {
                // Stock rows are deleted by softid, branch_no and item_id. Other fields of the
                // param are ignored.
                result.bResult = Manager.JxcStock.Delete(condition.softid, condition.branch_no, condition.item_id);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizJxcStock), ex);
            }
            return result;
        }

        #endregion

        #region 改

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(jxc_stockParam condition)
        {
            var result = new BizResult();

            try
            {
                // The whole param is passed to Update, and its bool becomes the result.
                result.bResult = Manager.JxcStock.Update(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizJxcStock), ex);
            }

            return result;
        }

        #endregion

        #region 查

        /// <summary>
        /// 查
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override PageQueryResult<jxc_stockParam> GetPageLst(jxc_stockParam param)
        {
            var result = new PageQueryResult<jxc_stockParam>();
            try
            {
                PageQueryResult tm = null;
                // The page info comes through the out argument and may be null, in which case
                // iPageSize is left at its default.
                result.LstResult = Manager.JxcStock.GetPageLst(param, out tm);
                if (tm != null)
                {
                    // Only the page size is copied from the page info. The list itself comes from
                    // the return value.
                    result.iPageSize = tm.iPageSize;
                }
                result.bResult = true;
            }

            catch (Exception ex)
            {
                // The failure path sets bResult to false; the success path sets it to true.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizJxcStock), ex);
            }

            return result;
        }

        #endregion
    }
}
