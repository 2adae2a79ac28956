/*
 * Reads taste lines for order details and a quantity figure from the print-detail-taste manager.
 * GetPageLst returns every matching taste line for one sheet position without paging. Comand sends
 * three bizTypes to GetQtyDou and anything else to the base class.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizPrintDetailTaste : IBase<pos_detailtaste, BizResult>
    {
        #region 实现基础接口，新增，修改，删除，审核等
        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<pos_detailtaste> GetPageLst(pos_detailtaste condition)
        {
            PageQueryResult<pos_detailtaste> biz = new PageQueryResult<pos_detailtaste>();
            try
            {
                biz.bResult = true;
                // Selection uses softid, sheet_no and sheet_sort only, and iPageSize is not set
                // here.
                biz.LstResult = Manager.PrintDetailTaste.GetPrintDetailTaste(condition.softid, condition.sheet_no, condition.sheet_sort);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintDetailTaste), ex);
            }
            return biz;
        }

        public BizResult GetQtyDou(pos_detailtaste condition)
        {
            BizResult biz = new BizResult();
            try
            {
                biz.bResult = true;
                // The whole condition goes to the manager, and its return value is stored as it is
                // in oResult.
                biz.oResult = Manager.PrintDetailTaste.GetQtyDou(condition);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintDetail), ex);
            }
            return biz;
        }

        /// <summary>
        /// 统一调用方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(pos_detailtaste condition)
        {
            // GetQtyDou, queryOrder and oper all give the same answer.
            switch (condition.bizType)
            {
                case BizType.GetQtyDou:
                case BizType.queryOrder:
                case BizType.oper:
                    return GetQtyDou(condition);

                default:
                    return base.Comand(condition);
            }
        }

        #endregion
    }
}
