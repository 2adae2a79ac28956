/*
 * Wraps Manager.Taste for taste records. Insert and Update return the manager's bool, GetPageLst
 * and GetTasteList return lists with a total count, and GetAllTasteInfo returns a store's full
 * list. Comand routes three bizType cases to GetTaste, GetTasteList and GetAllTasteInfo and hands
 * every other type to the base implementation. GetTaste reuses GetPageLst with a fresh condition
 * and returns the first match or null.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Linq;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizTaste : IBase<bi_tasteParam, BizResult>
    {

        public override BizResult Insert(bi_tasteParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.Taste.Add(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizTaste), ex);
            }
            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public override BizResult Update(bi_tasteParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // bResult mirrors Taste.Update's bool, so false can come without any errMsg.
                result.bResult = Manager.Taste.Update(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询口味 分页(目前没有条件)
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_tasteParam> GetPageLst(bi_tasteParam criteria)
        {
            PageQueryResult<bi_tasteParam> result = new PageQueryResult<bi_tasteParam>();
            try
            {
                int totalCount = -1;
                var data = Manager.Taste.GetPageLst(criteria, out totalCount);
                // When Taste.GetPageLst returns null without throwing, result keeps its defaults,
                // so bResult is not set to true.
                if (data != null)
                {
                    result.iPageSize = totalCount;
                    result.LstResult = data;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Only ex.Message is passed to the log here, not the exception object.
                Log.WriteLog(typeof(BizTaste), ex.Message);
            }
            return result;

        }

        /// <summary>
        /// 获取所有口味信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_tasteParam> GetAllTasteInfo(int softid)
        {
            PageQueryResult<bi_tasteParam> result = new PageQueryResult<bi_tasteParam>();
            // There is no try/catch, so exceptions reach the caller. iPageSize is taken from
            // LstResult.Count, so 12 tastes give iPageSize 12; this needs a non-null list.
            var data = Manager.Taste.GetAllTasteList(softid);
            result.LstResult = data;
            result.iPageSize = result.LstResult.Count;
            result.bResult = true;
            return result;
        }

        public override object Comand(bi_tasteParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.口味:
                    // This case returns a bi_tasteParam or null instead of a result wrapper, so
                    // callers get a different object type for it.
                    return GetTaste(condition.softid, condition.taste_no);
                case BizType.口味集合:
                    return GetTasteList(condition.softid);
                case BizType.口味表全部更新:
                    return GetAllTasteInfo(condition.softid);
                default:
                    break;
            }
            // Cases that hit the default break, and every unlisted bizType, end up here.
            return base.Comand(condition);
        }
        /// <summary>
        /// 查询口味 不分页
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private PageQueryResult<bi_tasteParam> GetTasteList(int softid)
        {
            PageQueryResult<bi_tasteParam> result = new PageQueryResult<bi_tasteParam>();
            try
            {
                int totalCount = -1;
                // Null handling is the same as in GetPageLst, but an exception here is not logged;
                // only errMsg records it.
                var data = Manager.Taste.GetTasteList(softid, out totalCount);
                if (data != null)
                {
                    result.iPageSize = totalCount;
                    result.LstResult = data;
                    result.bResult = true;
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

            }
            return result;
        }

        public bi_tasteParam GetTaste(int softid, string tasteNo)
        {
            try
            {
                // The fresh condition carries only softid, taste_no and iPageSize -1, and all
                // three pass through GetPageLst unchanged.
                var pageResult = GetPageLst(new bi_tasteParam
                {
                    softid = softid,
                    taste_no = tasteNo,
                    iPageSize = -1
                });
                if (pageResult.LstResult != null)
                {
                    // FirstOrDefault gives null when nothing matches; when several rows match,
                    // only the first is returned.
                    return pageResult.LstResult.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and end in the same null return as no match.
                Log.WriteLog(typeof(BizTaste), ex);
            }
            return null;
        }
    }
}
