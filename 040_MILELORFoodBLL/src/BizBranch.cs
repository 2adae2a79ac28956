/*
 * Business layer for branch records. Each operation forwards to Manager.Branch. Writes and paged
 * queries wrap the outcome in a BizResult or PageQueryResult, so an exception becomes bResult
 * false, with the message in errMsg and a log entry. The read helpers return data-layer results
 * directly and let exceptions propagate. GetMaxBranchNo builds the next code from the current
 * maximum under a parent, and Comand routes requests by bizType before falling back to the base
 * dispatch.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// bi_branch
    /// </summary>
    public class BizBranch : IBase<bi_branchParam, BizResult>
    {
        #region IBase 成员

        /// <summary>
        /// The success flag is whatever Manager.Branch.Add returns, and a thrown exception yields
        /// false with its message, so callers check bResult and errMsg instead of catching.
        /// </summary>
        public override BizResult Insert(bi_branchParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                rlt.bResult = Manager.Branch.Add(master);
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        public override BizResult Delete(bi_branchParam param)
        {
            BizResult rlt = new BizResult();
            try
            {
                // Rows are identified by the pair softid and branch_no; no other field of param is
                // used here.
                rlt.bResult = Manager.Branch.Delete(param.softid, param.branch_no);
            }
            catch (Exception ex)             
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        public override BizResult Update(bi_branchParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                rlt.bResult = Manager.Branch.Update(master);
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        /// <summary>
        /// 双击弹出主菜单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_branchParam> QueryMaster(bi_branchParam param)
        {
            // param acts as the filter for Manager.Branch.Get, and exceptions reach the caller.
            return Manager.Branch.Get(param);
        }

        public PageQueryResult<bi_branchParam> GetMaster(bi_branchParam param)
        {
            PageQueryResult<bi_branchParam> rlt = new PageQueryResult<bi_branchParam>();
            rlt.LstResult = Manager.Branch.Get(param);
            // bResult is set to true once Get returns, so an empty list still reports success.
            rlt.bResult = true;
            return rlt;
        }

        public DataTable GetBranchInfo(bi_branchParam param)
        {
            return Manager.Branch.GetBranchInfo(param);
        }

        public bool Exists(string clsNo)
        {
            // The softid comes from the static SysParam.softId, not from a parameter.
            return Manager.Branch.Exists(SysParam.softId, clsNo);
        }
        /// <summary>
        /// 根据输入的父编号取得自动生成的编码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="parent_no"></param>
        /// <returns></returns>
        public string GetMaxBranchNo(int softid, string parent_no)
        {
            string rString = string.Empty;
            try
            {
                // The next code is the current maximum plus one, left-padded with zeros to four
                // characters: a maximum of 7 gives 8 and then "0008". PadLeft never shortens, so a
                // value of five or more digits keeps its full length.
                rString = (Manager.Branch.GetMaxClsNo(softid, parent_no) + 1).ToStringEx().PadLeft(4, '0');
                if (!string.IsNullOrWhiteSpace(parent_no))
                {
                    // With a parent, the parent code is prefixed and the whole is padded to six.
                    // Parent "01" with "0008" gives "010008", and parent "1" gives "10008", which
                    // is padded to "010008".
                    rString = (parent_no + rString.ToStringEx()).PadLeft(6, '0');
                }
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and an empty string is returned, so callers
                // must treat empty as "no code generated".
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rString;
        }

        public override BizResult Approve(bi_branchParam param)
        {
            throw new NotImplementedException();
        }

        public bi_branchParam GetModel(int softid, string strKey)
        {
            List<bi_branchParam> lstBranch = Manager.Branch.Get(
                new bi_branchParam { 
                    branch_no = strKey,
                    softid = softid
                });

            // The lookup uses only softid and branch_no. When several rows match, the first in
            // Get's order is returned, and null means no match.
            if (lstBranch != null && lstBranch.Count > 0)
            {
                return lstBranch.FirstOrDefault();
            }

            return null;
        }

        public override PageQueryResult<bi_branchParam> GetPageLst(bi_branchParam criteria)
        {
            var rlt2 = new PageQueryResult<bi_branchParam>();
            try
            {
                int pageSize = -1;
                // The data layer reports the page size through the out parameter, and it is copied
                // into iPageSize alongside the list.
                var Lst = Manager.Branch.GetPageLst(criteria, out pageSize);
                rlt2.LstResult = Lst;
                rlt2.iPageSize = pageSize;
                rlt2.bResult = true;
            }
            catch (Exception ex)
            {
                rlt2.bResult = false;
                rlt2.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt2;
        }

        public BizResult GetBranch_Name(int? softid, string branch_no)
        {
            BizResult rlt = new BizResult();
            // bResult stays false unless the table has a row; then oResult gets the first row's
            // branch_name. Exceptions from the data layer are not caught here.
            rlt.bResult = false;
            DataTable dt = Manager.Branch.GetBranch_Name(softid, branch_no);
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rlt.bResult = true;
                rlt.oResult = dt.Rows[0]["branch_name"].ToStringEx();
            }

            return rlt;
        }

        public override object Comand(bi_branchParam condition)
        {
            // Get_Branch_Name returns a BizResult and Get_Branch_Info_PageLst returns a
            // PageQueryResult. Any other bizType goes to the base implementation.
            switch (condition.bizType)
            {
                case BizType.Get_Branch_Name:
                    return GetBranch_Name(condition.softid, condition.branch_no);
                case BizType.Get_Branch_Info_PageLst:
                    return GetMaster(condition);
                default:
                    return base.Comand(condition);
            }
        }
        #endregion IBase 成员
    }
}
