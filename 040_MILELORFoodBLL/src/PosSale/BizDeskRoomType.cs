/*
 * Business layer for room-type records. Insert, Delete, Update and GetPageLst pass their calls to
 * Manager.DeskRoomType inside try/catch blocks, so an exception becomes bResult false, errMsg and
 * a log entry instead of reaching the caller. GetModel reuses GetPageLst and keeps the first row.
 * GetMaxNo derives the next zero-padded number from the table maximum. GetPageDataTable bypasses
 * Manager and queries the table through DalCommand. Comand sends a GetDeskAmt request to
 * GetDeskAmt and every other bizType to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 包厢类型
    /// </summary>
    public class BizDeskRoomType : IBase<bi_deskroom_typeParam, BizResult>
    {
        public override BizResult Insert(bi_deskroom_typeParam criteria)
        {
            // Each method builds a fresh result object, and callers check bResult rather than
            // catching exceptions.
            BizResult result = new BizResult();
            try
            {
                //插入包厢类型类型
                Manager.DeskRoomType.Add(criteria);
                // bResult becomes true only when Add does not throw; any value Add returns is not
                // inspected.
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomType), ex);
            }
            return result;
        }

        public override BizResult Delete(bi_deskroom_typeParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The row is identified by softid, branch_jg and drtype_no together, so all three
                // must be set on the criteria; no other field is passed.
                Manager.DeskRoomType.Delete(criteria.softid, criteria.branch_jg, criteria.drtype_no);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomType), ex);
            }
            return result;
        }

        public override BizResult Update(bi_deskroom_typeParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The whole criteria object is handed over, so the manager decides which fields
                // identify the row and which are written.
                Manager.DeskRoomType.Update(criteria);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomType), ex);
            }
            return result;
        }

        public override PageQueryResult<bi_deskroom_typeParam> GetPageLst(bi_deskroom_typeParam param)
        {
            PageQueryResult<bi_deskroom_typeParam> result = new PageQueryResult<bi_deskroom_typeParam>();
            // This value is replaced by the out parameter once the manager call returns.
            int iPageSize = -1;
            try
            {
                //查询数据
                List<bi_deskroom_typeParam> models = Manager.DeskRoomType.GetPageLst(param, out iPageSize);
                // When the manager returns null, LstResult stays unset and bResult is never set to
                // true, so GetModel then returns null.
                if (models != null)
                {
                    result.LstResult = models;
                    result.iPageSize = iPageSize;
                    result.bResult = true;
                }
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
        /// The next number is the table maximum of drtype_no for this softid plus one, left-padded
        /// with zeros to four characters: a maximum of 12 gives "0013". PadLeft never truncates, so
        /// a maximum of 9999 gives "10000".
        /// </summary>
        public string GetMaxNo(int softid)
        {
            // The empty string is what comes back when the lookup throws, so callers must treat ""
            // as a failure.
            string maxNo = string.Empty;
            try
            {
                //最大编号
                maxNo = Utils.ToStringEx(DalCommand.GetTableMax(softid, "bi_deskroom_type", "drtype_no") + 1).PadLeft(4, '0');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return maxNo;
        }

        public bool Exists(int softid, string drtype_no)
        {
            // This is a direct pass-through with no try/catch, so exceptions from the manager
            // reach the caller.
            return Manager.DeskRoomType.Exists(softid, drtype_no);
        }

        public bi_deskroom_typeParam GetModel(int softid,string drtype_no)
        {
            // Only softid and drtype_no are set, with iPageSize -1 as in the unpaged
            // GetPageDataTable query. Errors are absorbed by GetPageLst, which leaves LstResult
            // unset and makes this method return null.
            PageQueryResult<bi_deskroom_typeParam> rs = GetPageLst(new bi_deskroom_typeParam { softid = softid, drtype_no = drtype_no, iPageSize = -1 });
            if (rs.LstResult != null)
                return rs.LstResult.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// 不分页获取列表数据
        /// </summary>
        /// <param name="bi_deskroom_typeParam"></param>
        /// <returns></returns>
        public global::System.Data.DataTable GetPageDataTable(bi_deskroom_typeParam bi_deskroom_typeParam)
        {
            // Builds a query description for DalCommand.GetPageData instead of going through
            // Manager.
            Food.Model.PageQueryParam pageQueryPage = new PageQueryParam()
            {
                sFiled = " drtype_no, drtype_name ",   //查询字段
                sTableName = "bi_deskroom_type",//表名
                sWhere = string.Format(" and softid={0}", bi_deskroom_typeParam.softid),
                sOverKey = "drtype_no",
                softid = bi_deskroom_typeParam.softid,
                iPageSize = -1,
            };
            // Only the DataTable part of the DAL result is returned, and there is no try/catch
            // here.
            return DalCommand.GetPageData(pageQueryPage, false).dts;
        }

        /// <summary>
        /// 获取包厢类型最低金额
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_typeParam> GetDeskAmt(bi_deskroom_typeParam condition)
        {
            PageQueryResult<bi_deskroom_typeParam> rs = new PageQueryResult<bi_deskroom_typeParam>();
            try
            {
                // The amount goes into Result, the single-object slot, not into LstResult.
                rs.Result = Manager.DeskRoomType.GetDeskAmt(condition.softid, condition.branch_jg, condition.drtype_no);
                rs.bResult = true;
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                Log.WriteLog(typeof(BizDeskRoomType), ex);
            }
            return rs;
        }

        /// <summary>
        /// 最低金额的业务扩展
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(bi_deskroom_typeParam condition)
        {
            // Only GetDeskAmt is handled here; any other bizType falls through to the base
            // implementation.
            if (condition.bizType == BizType.GetDeskAmt)
                return GetDeskAmt(condition);
            return base.Comand(condition);
        }
    }
}
