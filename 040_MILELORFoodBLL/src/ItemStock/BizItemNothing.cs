/*
 * Runs add, delete, update, paged query and existence check for item-nothing records
 * (bi_itemnothing) through Manager.ItemNothing. Each method catches exceptions and turns them into
 * bResult false with errMsg. Comand handles the existence check itself and passes unlisted types
 * to the base dispatcher.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ItemStock
{
    public class BizItemNothing : IBase<bi_itemnothingParam, BizResult>
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(bi_itemnothingParam condition)
        {
            var result = new BizResult();
            try
            {
                // The bool from Add becomes the result.
                result.bResult = Manager.ItemNothing.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                // Every failure is logged and its message returned, so the caller sees errMsg
                // alongside bResult false.
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizItemNothing), ex);
            }

            return result;
        }

        public override BizResult Delete(bi_itemnothingParam condition)
        {
            var result = new BizResult();
            try
            {
                // The delete is keyed by softid, branch_jg and item_id. IsDelBefore is passed
                // through unchanged to the data layer.
                result.bResult = Manager.ItemNothing.Delete(condition.softid, condition.branch_jg, condition.item_id,
                                                            condition.IsDelBefore);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizItemNothing), ex);
            }

            return result;
        }


        public override BizResult Update(bi_itemnothingParam condition)
        {
            var result = new BizResult();

            try
            {
                // The whole param goes to Update, and its bool becomes the result.
                result.bResult = Manager.ItemNothing.Update(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizItemNothing), ex);
            }

            return result;
        }

        public override PageQueryResult<bi_itemnothingParam> GetPageLst(bi_itemnothingParam condition)
        {
            var result = new PageQueryResult<bi_itemnothingParam>();

            try
            {
                PageQueryResult tm = null;
                // The page info comes back through the out argument. If it is null, iPageSize
                // keeps its default while the list is still returned with bResult true.
                result.LstResult = Manager.ItemNothing.GetPageLst(condition, out tm);
                if (tm != null)
                {
                    result.iPageSize = tm.iPageSize;
                }
                result.bResult = true;
            }

            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizBranch), ex);
            }
            return result;
        }


        public BizResult Exists(int softid, string branch_jg, int item_id)
        {
            var result = new BizResult();
            try
            {
                // bResult carries whether the record exists, so false means both "not found" and
                // "lookup failed". errMsg is set only in the second case.
                result.bResult = Manager.ItemNothing.Exists(softid, branch_jg, item_id);
            }
            catch
                (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof (BizItemNothing), ex);
            }

            return result;
        }


        /// <summary>
        /// The existence check takes softid, branch_jg and item_id from the param. Types not listed
        /// go to base.
        /// </summary>
        public override object Comand(bi_itemnothingParam condition)
        {
            switch (condition.bizType)
            {
                   
                case BizType.查询有效期设置商品是否已存在:
                    {
                        return Exists(condition.softid, condition.branch_jg, condition.item_id);
                    }
                case BizType.禁止调拨商品查询:
                    {
                        return null;
                    }
            }
            return base.Comand(condition);
        }
    }
}
