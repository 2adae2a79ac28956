/*
 * Wraps DalDeskRoomType and DalCommand to add, delete, update, page, number and look up amounts
 * for desk room type records. The class holds no fields: each call either creates a fresh
 * DalDeskRoomType or uses static DalCommand methods, so calls share no state. Insert, Delete,
 * Update and GetPageLst turn any exception into a BizResult with bResult false, the exception
 * message and a log entry. Exists lets exceptions reach the caller, and GetMaxNo returns an empty
 * string on failure. GetModel reuses GetPageLst with a softid and drtype_no filter and takes the
 * first match.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.PosSale;
using System;
using System.Data;
using System.Linq;

using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 桌台房型表
    /// </summary>
    public class BizDeskRoomType
    {
        #region 新增一条数据

        /// <summary>
        /// 新增一条数据
        /// </summary>
        public BizResult Insert(bi_deskroom_typeParam criteria)
        {
            // The outcome reaches the caller only through the returned BizResult. Success sets
            // bResult true. Any exception sets it false, copies the message to errMsg and logs it,
            // so callers must test bResult rather than catch.
            BizResult result = new BizResult();
            try
            {
                new DalDeskRoomType().Add(criteria);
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
        #endregion

        #region 删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public BizResult Delete(bi_deskroom_typeParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The record is identified by softid, branch_jg and drtype_no together; no other
                // field of criteria is passed to the DAL.
                new DalDeskRoomType().Delete(criteria.softid, criteria.branch_jg,criteria.drtype_no);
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
        #endregion

        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public BizResult Update(bi_deskroom_typeParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                new DalDeskRoomType().Update(criteria);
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

        #endregion

        #region 分页查询

        /// <summary>
        /// 分页查询
        /// </summary>
        public PageQueryResult<bi_deskroom_typeParam> GetPageLst(bi_deskroom_typeParam param)
        {
            PageQueryResult<bi_deskroom_typeParam> result = new PageQueryResult<bi_deskroom_typeParam>();
            // pageSize is filled by the DAL's out parameter. It is copied to iPageSize only when
            // the returned list is non-null; a null list leaves LstResult, iPageSize and bResult
            // as the new result object holds them.
            int pageSize = -1;
            try
            {
                var lstResult = new DalDeskRoomType().GetPageLst(param, out pageSize);
                if (lstResult != null)
                {
                    result.LstResult = lstResult;
                    result.iPageSize = pageSize;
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
        #endregion

        #region 房型编号

        /// <summary>
        /// 获取下一个房型编号
        /// </summary>
        /// <param name="softid">当前用户</param>
        public string GetMaxNo(int softid)
        {
            int num = 1;
            string sNo = string.Empty;
            try
            {
                // Example: if the largest drtype_no stored for this softid is 12, num becomes 13
                // and sNo "0013". Numbers of five or more digits get no padding. Any failure is
                // logged and the empty sNo is returned, so callers should test for it.
                num = DalCommand.GetTableMax(softid, "bi_deskroom_type", "drtype_no");
                num++;
                sNo = num.ToStringEx().PadLeft(4, '0');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return sNo;
        }

        #endregion

        #region 判断是否存在该编码
        /// <summary>
        /// 是否存在该编码
        /// </summary>
        /// <param name="drtype_no">编码</param>
        public bool Exists(int softid, string drtype_no)
        {
            // There is no try/catch here, so DAL exceptions reach the caller.
            return new DalDeskRoomType().Exists(softid, drtype_no);
        }
        #endregion

        #region 根据房型编号查询

        /// <summary>
        /// 根据房型编号查询
        /// </summary>
        /// <param name="drtype_no">编号</param>
        /// <returns></returns>
        public bi_deskroom_typeParam GetModel(int softid, string drtype_no)
        {
            // Only softid and drtype_no are set, with the same -1 page size that GetPageDataTable
            // uses. The first row of the list is returned, or null when the list is empty or
            // missing.
            bi_deskroom_typeParam condition = new bi_deskroom_typeParam(){ softid = softid, drtype_no = drtype_no};
            condition.iPageSize = -1;
            var pageResult = this.GetPageLst(condition);
            if (pageResult.LstResult != null) return pageResult.LstResult.FirstOrDefault();

            return null;
        }
        #endregion

        #region 获取分页数据
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetPageDataTable(bi_deskroom_typeParam bi_deskroom_typeParam)
        {
            PageQueryParam param = new PageQueryParam();
            param.sFiled = " drtype_no, drtype_name ";
            param.sOverKey = "drtype_no";
            param.iPageSize = -1;
            param.sTableName = "bi_deskroom_type";
            // Only softid from the argument is used as a filter; the query selects the drtype_no
            // and drtype_name columns of bi_deskroom_type.
            param.sWhere = string.Format(" and softid={0}", bi_deskroom_typeParam.softid);
            param.softid = bi_deskroom_typeParam.softid;
            return DalCommand.GetPageData(param, false).dts;
        }
        #endregion

        #region 根据房型编码获取有折扣的桌位金额
        /// <summary>
        /// 获取桌位金额
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_typeParam> GetDeskAmt(bi_deskroom_typeParam condition)
        {
            PageQueryResult<bi_deskroom_typeParam> result = new PageQueryResult<bi_deskroom_typeParam>();

            try
            {
                // The amount lookup uses softid, branch_jg and drtype_no. On failure bResult is
                // set false and the exception is logged, but errMsg is not filled here.
                result.Result = new DalDeskRoomType().GetDeskAmt(condition.softid, condition.branch_jg, condition.drtype_no);
                result.bResult = true;

            }
            catch (Exception ex)
            {
                result.bResult = false; 
                Log.WriteLog(typeof(BizDeskRoomType), ex);
            }

            return result;
        }
        #endregion
    }
}
