/*
 * Business layer for system operators: it updates operator records, checks that an enterprise ID,
 * a branch number and an operator ID exist, and pages one operator's details joined with role and
 * branch data. GetPageLst runs CheckData first. Only when every check passes does it build a
 * select list, table list and where-fragment, pass them to SrvCommand.GetPageData, and map the
 * returned DataTable through ToModel. Update and CheckData report failure through bResult and
 * errMsg rather than by throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.DAL.ZalmeRia.System;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL.System;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 系统操作
    /// </summary>
    public class BizAliSysOper : IBase<sys_operParam, BizResult>
    {
        /// <summary>
        /// One DAL instance per business object, used only by Update. Exists and CheckData instead
        /// create a DalSysOper from the MILELOR.Food.DAL.System namespace on each call.
        /// </summary>
        MILELOR.Food.DAL.ZalmeRia.System.DalSystemOper dalSysOper = new MILELOR.Food.DAL.ZalmeRia.System.DalSystemOper();

        /// <summary>
        /// Passes the parameter straight to the DAL. Any exception becomes bResult false with the
        /// exception message and is logged, so callers never see it thrown.
        /// </summary>
        public override BizResult Update(sys_operParam condition)
        {
            BizResult result = new BizResult();
            try
            {
               
                dalSysOper.Update(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizAliSysOper), ex);
            }
            return result;
        }

        public bool Exists(int softid,string operId)
        {
            // Uses the same operator existence check that CheckData runs as its last step, with a
            // fresh DAL object per call.
            return new MILELOR.Food.DAL.System.DalSysOper().ExistsOper(softid, operId);
        }

        /// <summary>
        /// Checks in a fixed order: enterprise, then branch within that enterprise, then operator
        /// within that enterprise. It returns at the first failure, so errMsg names only the first
        /// problem; for example, an unknown softid gives the enterprise message even if the branch
        /// is also bad.
        /// </summary>
        public BizResult CheckData(int softid, string branchNo,string operId)
        {
            BizResult result = new BizResult();
            result.bResult = true;
            MILELOR.Food.DAL.System.DalSysOper BaseInfo = new MILELOR.Food.DAL.System.DalSysOper();
            if (!BaseInfo.ExistsSoftid(softid))
            {
                result.bResult = false;
                result.errMsg = "企业ID无效";
                return result;
            }
            if (!BaseInfo.ExistsBranchNo(softid,branchNo))
            {
                result.bResult = false;
                result.errMsg = "机构编号无效";
                return result;
            }
            if (!BaseInfo.ExistsOper(softid, operId))
            {
                result.bResult = false;
                result.errMsg = "操作员无效";
                return result;
            }
            return result;
        }

        public override PageQueryResult<sys_operParam> GetPageLst(sys_operParam condition)
        {
            PageQueryResult<sys_operParam> oResult = new PageQueryResult<sys_operParam>();
            // The operator must pass all three existence checks before any query is built;
            // otherwise only the validation message is returned.
            BizResult vResult = CheckData(condition.softid, condition.branch_no,condition.oper_id);
            if (vResult.bResult)
            {
                PageQueryParam oP = new PageQueryParam();
                oP.iPageIndex = condition.iPageIndex;
                oP.iPageSize = condition.iPageSize;

                StringBuilder sb = new StringBuilder();

                // ToModel reads these columns by name, so removing one here makes ToModel's row
                // lookup throw for that column.
                oP.sFiled = @"  a.softid,a.oper_id,a.oper_name,a.role_id,a.branch_no,a.oper_pw,b.role_name,b.pos_grant,b.pos_grant_val,c.branch_name,c.branch_addr,c.use_flag,c.use_guid ";
                oP.sTableName = "sys_oper a, sys_role b,bi_branch c";
                
                // Join conditions: operator to role on role_id and softid, and operator to branch
                // on softid and branch_no. Every fragment starts with "and".
                sb.AppendFormat(@"  and a.role_id=b.role_id ");
                sb.AppendFormat(@"  and a.softid=b.softid ");
                sb.AppendFormat(@"  and a.softid=c.softid ");
                sb.AppendFormat(@"  and a.branch_no=c.branch_no ");
                sb.AppendFormat(@" and a.softid={0}", condition.softid);
                // A null oper_id becomes an empty string, and single quotes are doubled before the
                // value is embedded in the quoted literal.
                sb.AppendFormat(" and a.oper_id='{0}'", (condition.oper_id ?? string.Empty).Replace("'", "''"));
                sb.AppendFormat(" and oper_status='01' ");
                oP.sOverKey = "a.oper_id";
                oP.softid = condition.softid;
                oP.sWhere = sb.ToStringEx();
                // Page index and size come from the condition, but only the page size is copied
                // back into the result; exceptions from here are not caught.
                PageQueryResult plst = MILELOR.Food.DAL.SrvCommand.GetPageData(oP);
                oResult.bResult = true;
                oResult.iPageSize = plst.iPageSize;
                oResult.LstResult = ToModel(plst.dts);
                return oResult;
            }
            else
            {
                oResult.bResult = false;
                oResult.errMsg = vResult.errMsg;
                return oResult;
            }
        }

        /// <summary>
        /// Returns an empty list for a null table; otherwise it builds one new model per row, with
        /// pos_grant and pos_grant_val stored in sGrant and sGrantValue.
        /// </summary>
        public List<sys_operParam> ToModel(DataTable dts)
        {
            List<sys_operParam> lst = new List<sys_operParam>();
            sys_operParam oModel = new sys_operParam();
            if (dts == null)
                return lst;
            foreach (DataRow row in dts.Rows)
            {
                oModel = new sys_operParam();
                oModel.softid = row["softid"].ToIntEx();
                oModel.oper_id = row["oper_id"].ToStringEx();
                oModel.oper_name = row["oper_name"].ToStringEx();
                oModel.role_id = row["role_id"].ToIntEx();
                oModel.oper_pw = row["oper_pw"].ToStringEx();
                oModel.branch_no = row["branch_no"].ToStringEx();
                oModel.sGrant = row["pos_grant"].ToStringEx();
                oModel.sGrantValue = row["pos_grant_val"].ToStringEx();
                oModel.branch_name = row["branch_name"].ToStringEx();
                oModel.branch_addr = row["branch_addr"].ToStringEx();
                oModel.use_flag = row["use_flag"].ToStringEx();
                oModel.use_guid = row["use_guid"].ToStringEx();
                lst.Add(oModel);
            }
            return lst;
        }

    }
}
