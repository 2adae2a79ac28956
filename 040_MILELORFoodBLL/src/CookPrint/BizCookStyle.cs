/*
 * Exposes one paged query over kitchen-style records. It passes the condition straight to the
 * cook-style manager and copies the rows and page size into the result. Any exception is logged
 * and reported through bResult and errMsg.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizCookStyle : IBase<bi_cbstyleParam, BizResult>
    {
        #region 实现基础接口，新增，修改，删除，审核等
        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_cbstyleParam> GetPageLst(bi_cbstyleParam condition)
        {
            PageQueryResult<bi_cbstyleParam> biz = new PageQueryResult<bi_cbstyleParam>();
            try
            {
                PageQueryResult list;
                // The out parameter carries the paging figures, and its page size is copied across
                // as returned.
                var lst = Manager.CookStyle.GetPageLst(condition, out list);
                biz.LstResult = lst;
                biz.iPageSize = list.iPageSize;
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookStyle), ex);
            }
            return biz;
        }
        #endregion
    }
}
