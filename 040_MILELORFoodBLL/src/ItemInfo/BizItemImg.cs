/*
 * Wraps the manager's paged picture query in a PageQueryResult, so a failure comes back as bResult
 * false with the exception message instead of being thrown.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.ItemInfo
{
    /// <summary>
    /// 图片管理
    /// </summary>
    public class BizItemImg : IBase<bi_picParam, BizResult>
    {
        public override PageQueryResult<bi_picParam> GetPageLst(bi_picParam condition)
        {
            PageQueryResult<bi_picParam> res = new PageQueryResult<bi_picParam>();
            try
            {
                PageQueryResult base_res = null;
                // The manager returns the rows and reports paging through base_res; iPageSize is
                // copied only when base_res comes back non-null.
                res.LstResult = Manager.ItemImg.GetPageLst(condition, out base_res);
                if (null != base_res)
                {
                    res.iPageSize = base_res.iPageSize;
                }
                // Success is set even when LstResult is null, because only an exception marks
                // failure here.
                res.bResult = true;
            }
            catch (Exception ex)
            {
                res.bResult = false;
                res.errMsg = ex.Message;
            }
            return res;
        }

        public override object Comand(bi_picParam condition)
        {
            return base.Comand(condition);
        }
    }
}
