/*
 * Serves item picture lookups and paged picture lists through Manager.ItemImg, wrapping each
 * outcome in a result object with a success flag and message instead of letting exceptions escape.
 * Comand is the entry point for typed requests: a GetItemImg request is routed to GetItemImg, and
 * any other type is handed to the base class.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.DownData
{
    public class BizDownItemImg : IBase<bi_picParam, BizResult>
    {
        public override BizResult Insert(bi_picParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(bi_picParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(bi_picParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(bi_picParam condition)
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// Converts the software id and item id with ToIntEx and passes them with the picture sort
        /// value. If pic_sort is null, .Value throws, and the catch turns that into a failed result
        /// with the fixed failure message and a log entry.
        /// </summary>
        public virtual BizResult GetItemImg(bi_picParam condition)
        {
            var result = new BizResult();
            try
            {
                result.oResult = Manager.ItemImg.GetItemImg(condition.softid.ToIntEx(), condition.item_id.ToIntEx(), condition.pic_sort.Value);

                result.bResult = true;
                result.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = "获取失败";
                Log.WriteLog(typeof(BizDownItemImg), ex);
            }
            return result;
        }
       

        public override PageQueryResult<bi_picParam> GetPageLst(bi_picParam condition)
        {
            var result = new PageQueryResult<bi_picParam>();
            try
            {
                PageQueryResult page = null;
                // Only the page size is copied from the out page info. When the manager leaves
                // page null, iPageSize keeps its default.
                result.LstResult = Manager.ItemImg.GetPageLst(condition, out page);
                if (page != null)
                {
                    result.iPageSize = page.iPageSize;
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // Here the raw exception message is returned, and nothing is logged.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override object Comand(bi_picParam condition)
        {
            if (condition.bizType == BizType.GetItemImg)
            {
                return GetItemImg(condition);
            }
            return base.Comand(condition);

        }
    }
}
