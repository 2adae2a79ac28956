/*
 * Fetches store parameter records (bi_branchParam) for a softid and looks up the kitchen stall
 * number for a dish. Each branch query fills a bi_branchParam with softid, an optional branch_no,
 * iPageSize -1 and BranchType.门店, then hands it to one backend. GetSqliteBranchInfo goes to
 * DalBranch, GetMysqlBranchInfo to PosProxy and GetAliBranchInfo to AliSrvProxy, while the
 * GetBranchInfo overloads choose AliSrvProxy when SysParam.IsCloudModel is set and PosProxy
 * otherwise. Caught errors are logged and reported as a null list, a PageQueryResult with bResult
 * false and errMsg set, or the string as it stood.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.POS.BLL
{
    public class BizBranch
    {
        /// <summary>
        /// When authret is true, branch_no is left at its default instead of branchNo, so the query
        /// carries only softid and the branch type.
        /// </summary>
        public List<bi_branchParam> GetSqliteBranchInfo(int softid, string branchNo, bool authret = false)
        {
            try
            {
                bi_branchParam param = new bi_branchParam();
                param.softid = softid;
                if (!authret)
                    param.branch_no = branchNo;
                param.iPageSize = -1;
                param.branchType = BranchType.门店;
                return new DalBranch().Get(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            // Reached only when DalBranch or parameter setup throws; callers must treat null as
            // failure rather than as an empty list.
            return null;
        }

        /// <summary>
        /// Always goes through PosProxy whatever SysParam.IsCloudModel says; GetBranchInfo is the
        /// overload that switches backends.
        /// </summary>
        public PageQueryResult<bi_branchParam> GetMysqlBranchInfo(int softid, string branchNo, bool authret = false)
        {
            PageQueryResult<bi_branchParam> result = new PageQueryResult<bi_branchParam>();
            bi_branchParam param = new bi_branchParam();
            try
            {
                param.bizType = BizType.门店经营参数;
                param.softid = softid;
                if (!authret)
                    param.branch_no = branchNo;
                param.iPageSize = -1;
                param.branchType = BranchType.门店;
                // The proxy's result replaces the one built above, so that object only survives
                // when the call throws before assignment.
                result = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
            }
            catch (Exception ex)
            {
                // The failure is reported both in the returned object and in the two logs, Log and
                // BizLog.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);

                BizLog.WriteLog(typeof(BizBranch), ex, null);
            }
            return result;
        }

        /// <summary>
        /// Same query as GetMysqlBranchInfo, but it always goes through AliSrvProxy.
        /// </summary>
        public PageQueryResult<bi_branchParam> GetAliBranchInfo(int softid, string branchNo, bool authret = false)
        {
            PageQueryResult<bi_branchParam> result = new PageQueryResult <bi_branchParam>();
            bi_branchParam param = new bi_branchParam();
            try
            {
                param.bizType = BizType.门店经营参数;
                param.softid = softid;
                if (!authret)
                    param.branch_no = branchNo;
                param.iPageSize = -1;
                param.branchType = BranchType.门店;
                result = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);

                BizLog.WriteLog(typeof(BizBranch), ex, null);
            }
            return result;
        }

        public PageQueryResult<bi_branchParam> GetBranchInfo(int softid, string branchNo, bool authret = false)
        {
            PageQueryResult<bi_branchParam> result = new PageQueryResult<bi_branchParam>();
            bi_branchParam param = new bi_branchParam();
            try
            {
                param.bizType = BizType.门店经营参数;
                param.softid = softid;
                if (!authret)
                    param.branch_no = branchNo;
                param.iPageSize = -1;
                param.branchType = BranchType.门店;
                // Cloud mode sends the request to AliSrvProxy, otherwise to PosProxy, with the
                // same query model and parameters.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
                }
                else
                    result = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);

                BizLog.WriteLog(typeof(BizBranch), ex, null);
            }
            return result;
        }
        
        /// <summary>
        /// Like the overload above, but softid and the branch number come from SysParam rather than
        /// from the caller.
        /// </summary>
        public PageQueryResult<bi_branchParam> GetBranchInfo(bool authret = false)
        {
            PageQueryResult<bi_branchParam> result = new PageQueryResult<bi_branchParam>();
            bi_branchParam param = new bi_branchParam();
            try
            {
                param.bizType = BizType.门店经营参数;
                param.softid = SysParam.softId;
                    if (!authret)
                    param.branch_no = SysParam.BranchNo;
                param.iPageSize = -1;
                param.branchType = BranchType.门店;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
                }
                else
                    result = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.查询门店经营参数, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);

                BizLog.WriteLog(typeof(BizBranch), ex, null);
            }
            return result;
        }
        /// <summary>
        /// Returns the kitchen stall number for a dish and caches it per itemId. A null itemId
        /// caches it per class number instead.
        /// </summary>
        public static string GetBranchNo(string clsNo, int? itemId)
        {
            string stallsNo = string.Empty;
            // Dish keys and class keys use different prefixes. For example, itemId 12 gives
            // "GetBranchNo12", and a null itemId with clsNo "0101" gives "GetBranchNo_cls_0101".
            string key = itemId.HasValue ? "GetBranchNo" + itemId.ToString() : "GetBranchNo_cls_" + clsNo;
            try
            {
                // Without a POS menu the cache and service are skipped and nothing is cached. For
                // example, BranchNo "0001" gives "000101".
                if (String.IsNullOrWhiteSpace(SysParam.PosMenu))
                {
                    stallsNo = SysParam.BranchNo+"01";
                    return stallsNo;
                }
                stallsNo = Utils.ToStringEx(DataCache.GetCache(key));
                // A missing or blank cached value falls through to the service lookup below.
                if (!string.IsNullOrWhiteSpace(stallsNo))
                {
                    return stallsNo;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);
            }
            // This is a separate try, so a failing cache read is logged and the service is still
            // asked.
            try
            {
                bi_itemParam param = new bi_itemParam();
                param.pos_menu = SysParam.PosMenu;
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                param.item_id = Utils.ToIntEx(itemId);
                param.cls_no = clsNo;
                param.bizType = BizType.条件查询菜品档案信息_档口;
                if (SysParam.IsCloudModel)
                {
                    stallsNo = Utils.ToStringEx(AliSrvProxy.WebRequest(pubQueryModel.条件查询菜品档案信息_菜品档口, param).oResult);
                }
                else
                    stallsNo = Utils.ToStringEx(PosProxy.WebRequest(pubQueryModel.条件查询菜品档案信息_菜品档口, param).oResult);
                // A blank reply falls back to the branch number plus "01". That fallback is cached
                // too, so later calls with the same key skip the service.
                if (String.IsNullOrWhiteSpace(stallsNo))
                    stallsNo = SysParam.BranchNo + "01";
                // If the request throws, nothing is cached and the method returns whatever
                // stallsNo held before, which may be blank.
                DataCache.SetCache(key, stallsNo); 
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return stallsNo;
        }
        /// <summary>
        /// Sends BizType.门店名称 with SysParam.softId and SysParam.BranchNo and returns the service's
        /// oResult as a string, or an empty string when the call throws.
        /// </summary>
        public string GetBranch_name(string branch_no)
        {
            string result = string.Empty;
            bi_branchParam param = new bi_branchParam();
            try
            {
                param.bizType = BizType.门店名称;
                param.softid = SysParam.softId;
                param.branch_no = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = Utils.ToStringEx(AliSrvProxy.WebRequest(pubQueryModel.查询门店经营参数, param).oResult);
                }
                else
                    result = Utils.ToStringEx(PosProxy.WebRequest(pubQueryModel.查询门店经营参数, param).oResult);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizBranch), ex);

                BizLog.WriteLog(typeof(BizBranch), ex, null);
            }
            return result;
        }
    }
}
