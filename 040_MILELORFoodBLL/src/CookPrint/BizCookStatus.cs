/*
 * Serves kitchen-status records for one tenant (softid): it adds and updates them, pages through
 * them with a pending-order count filled in per row, and fetches kitchen entries from the
 * cook-status or counter-info managers. Comand routes each request by condition.bizType to one of
 * these methods, so the caller chooses the operation by setting that field. Each write pushes a
 * short notice over the socket channel to POS clients after the data call. Every method catches
 * its own exceptions, logs them and reports them through bResult and errMsg instead of throwing.
 */
using System;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizCookStatus : IBase<bi_cookroomParam, BizResult>
    {
        #region 实现基础接口，新增，修改，删除，审核等
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(bi_cookroomParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                biz.bResult = Manager.CookStatus.Add(condition);
                // Sent after Add whatever its boolean result; if Add throws, control jumps to the
                // catch and no notice goes out. The tag names the class and the operation, so an
                // insert can be told apart from an update.
                SendSocketMessage1("BizCookStatus|Insert", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookStatus), ex);
            }
            return biz;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(bi_cookroomParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                biz.bResult = Manager.CookStatus.Update(condition);
                // Same notice pattern as Insert, tagged as an update and sent even when Update
                // returns false.
                SendSocketMessage1("BizCookStatus|Update", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookStatus), ex);
            }
            return biz;
        }

        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_cookroomParam> GetPageLst(bi_cookroomParam condition)
        {
            PageQueryResult<bi_cookroomParam> biz = new PageQueryResult<bi_cookroomParam>();
            try
            {
                PageQueryResult list;
                // The manager fills the page rows and hands back paging data through the out
                // parameter, which may be null; that is why it is checked further down.
                var lst = Manager.CookStatus.GetPageLst(condition, out list);
                // Each row costs two more count queries through GetOrderCount. A null or empty
                // page skips the loop and is returned as it is.
                if (lst != null && lst.Count > 0)
                {
                    foreach (var m in lst)
                    {
                        //补充数量信息
                        m.orderNum = GetOrderCount(m.softid.ToIntEx(), m.cb_no, m.cookroom_rule);
                    }
                }
                biz.LstResult = lst;
                if (list != null)
                {
                    biz.iPageSize = list.iPageSize;
                }
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return biz;
        }

        /// <summary>
        /// Counts pending orders for one kitchen: the orders matched by the print rule plus the
        /// change-desk orders, e.g. 5 + 2 = 7. Errors are logged and swallowed, so a row still gets
        /// a number. If the second query throws, the first count alone is returned (5 here); if the
        /// first throws, the result is 0.
        /// </summary>
        public int GetOrderCount(int softId, string cbNo, string printRule)
        {
            int i = 0;
            try
            {
                i = Manager.CookStatus.GetOrderCount(softId, cbNo, printRule);
                i += Manager.CookStatus.GetChangeDeskOrderCount(softId, cbNo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCookStatus), ex);
            }
            return i;
        }
        /// <summary>
        /// 获取厨房类型
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_cookroomParam> GetCookroomLst(bi_cookroomParam condition)
        {
            PageQueryResult<bi_cookroomParam> biz = new PageQueryResult<bi_cookroomParam>();
            try
            {
                // bResult is set before the query, so an exception from it flips the flag back to
                // false in the catch.
                biz.bResult = true;
                // This list comes from the counter-info manager, not the cook-status manager used
                // elsewhere in this class.
                biz.LstResult = Manager.CbInfoManager.Get(condition);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookStatus), ex);
            }
            return biz;
        }

        public PageQueryResult<bi_cookroomParam> GetCookroom(bi_cookroomParam condition)
        {
            PageQueryResult<bi_cookroomParam> biz = new PageQueryResult<bi_cookroomParam>();
            try
            {
                biz.bResult = true;
                // Unlike GetCookroomLst, a single entity goes in Result and LstResult is left
                // unset.
                biz.Result = Manager.CookStatus.GetCookroom(condition);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizCookStatus), ex);
            }
            return biz;
        }

        /// <summary>
        /// 统一调用方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(bi_cookroomParam condition)
        {
            BizType biztype = condition.bizType;

            // Three kinds of request share the single-kitchen lookup. save maps to Insert and add
            // maps to Update, and any other bizType is handed to the base class implementation.
            switch (biztype)
            {
                case BizType.ToCookRoomType:
                case BizType.single_query:
                case BizType.oper:
                    return GetCookroom(condition);
                case BizType.Food:
                    return GetPageLst(condition);
                case BizType.save:
                    return Insert(condition);
                case BizType.add:
                    return Update(condition);
                case BizType.ToCookRoomType_Select:
                    return GetCookroomLst(condition);

                default:
                    return base.Comand(condition);
            }
        }

        #endregion
    }
}
