/*
 * Handles operators: creation, update, deletion, lookup, login, password change, and per-company
 * menu and style setup. Writes go through Manager.SysOper, and once a write returns, a socket
 * message keyed by softid goes to the POS app. Login decodes the password and stores the matched
 * operator in the static SysParam fields. GetPageLst first validates company, branch and operator
 * with CheckData and only then queries. Comand dispatches incoming requests by bizType to these
 * methods or to BizAliSysOper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.DAL;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.System
{
    public class BizSysOper : IBase<sys_operParam, BizResult>
    {
        public override BizResult Insert(sys_operParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                Manager.SysOper.Add(criteria);
                result.bResult = true;
                // The push sits inside the try, so an exception thrown by SendSocketMessage1 sets
                // bResult back to false and is logged even though Add has already run. A failed
                // Add sends no message.
                SendSocketMessage1("BizSysOper|Insert", criteria.softid.ToStringEx(), SocketAppKey.POS);// 推送总控服务，所有收银机收到通讯包，需要实时更新
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

        /// <summary>
        /// Only softid and oper_id identify the operator to delete; the POS push follows as in
        /// Insert.
        /// </summary>
        public override BizResult Delete(sys_operParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                Manager.SysOper.Delete(criteria.softid,criteria.oper_id);
                result.bResult = true;
                SendSocketMessage1("BizSysOper|Delete", criteria.softid.ToStringEx(), SocketAppKey.POS);// 推送总控服务，所有收银机收到通讯包，需要实时更新
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        public override BizResult Update(sys_operParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                Manager.SysOper.Update(criteria);
                result.bResult = true;
                SendSocketMessage1("BizSysOper|Update", criteria.softid.ToStringEx(), SocketAppKey.POS);// 推送总控服务，所有收银机收到通讯包，需要实时更新
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

        public sys_operParam GetModel(int softid, string operId)
        {
            // Page index 1 and size 1 with operId set fetch at most one operator. FirstOrDefault
            // gives null for an empty list, and a null list also returns null.
            int iTotal = -1;
            CriteriaParam param = new CriteriaParam()
            {
                softid = softid,
                iPageIndex = 1,
                iPageSize = 1,
                operId = operId,
                roleId = -1
            };
            List<sys_operParam> list = Manager.SysOper.GetOperLst(param, out iTotal);
            if (list != null)
            {
                return list.FirstOrDefault();
            }
            return null;
        }

        public PageQueryResult GetOperLst(CriteriaParam param)
        {
            PageQueryResult pageResult = new PageQueryResult();
            try
            {
                // On success the DAL's result replaces the fresh object entirely; the local one is
                // filled in only when an exception occurs.
                pageResult = Manager.SysOper.GetOperLst(param);
            }
            catch (Exception ex)
            {
                pageResult.bResult = false;
                pageResult.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return pageResult;
        }

        public BizResult Login(string branchNo, string userId, string userPwd)
        {
            BizResult result = new BizResult();
            DataTable dt = null;
            string DePwd = string.Empty;
            try
            {
                // The password arrives encoded and is decoded with HashEncode.DePwd before it is
                // passed to the DAL.
                DePwd = HashEncode.DePwd(userPwd);//密码解码
                // The company comes from the static SysParam.softId, not from a parameter, so that
                // field must hold the right company before Login is called.
                dt = Manager.SysOper.Login(SysParam.softId, branchNo, userId, DePwd);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first matching row is used. It fills the static SysParam.operId,
                    // operName and roleId. With no rows, nothing is stored and bResult is not set
                    // to true here.
                    foreach (DataRow row in dt.Rows)
                    {
                        SysParam.operId = row["oper_id"].ToStringEx();
                        SysParam.operName = row["oper_name"].ToStringEx();
                        SysParam.roleId=row["role_id"].ToStringEx();
                        break;
                    }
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

        /// <summary>
        /// 判断是否存在操作员
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public bool Exists(int softid, string operId)
        {
            return Manager.SysOper.ExistsOper(softid, operId);
        }

        /// <summary>
        /// Asks the DAL whether the role id exists within the company.
        /// </summary>
        public bool ExistsRole(int softid, int roleId)
        {
            return Manager.SysOper.ExistsRole(softid, roleId);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, leaving its message in errMsg;
        /// success returns bResult true with no message. This overload skips the branch check and
        /// is the one GetPageLst uses on the server.
        /// </summary>
        public BizResult CheckData(int softid, string operId)
        {
            BizResult check = new BizResult();
            check.bResult = true;

            Log.WriteDebug(string.Format("验证企业ID是否存在,softid:{0}", softid));
            if (!Manager.SysOper.ExistsSoftid(softid))
            {
                check.bResult = false;
                check.errMsg = "企业ID无效";
                return check;
            }

            Log.WriteDebug(string.Format("验证操作员是否存在,softid:{0}", softid));
            if (!Manager.SysOper.ExistsOper(softid, operId))
            {
                check.bResult = false;
                check.errMsg = "操作员无效";
                return check;
            }
            return check;
        }
        public BizResult CheckData(int softid, string branchNo, string operId)
        {
            BizResult check = new BizResult();
            check.bResult = true;

            Log.WriteDebug(string.Format("验证企业ID是否存在,softid:{0}", softid));
            if (!Manager.SysOper.ExistsSoftid(softid))
            {
                check.bResult = false;
                check.errMsg = "企业ID无效";
                return check;
            }
            Log.WriteDebug(string.Format("验证机构是否存在,softid:{0}", softid));
            // The branch check sits between the company and operator checks, so an invalid branch
            // is reported before an invalid operator.
            if (!Manager.SysOper.ExistsBranchNo(softid, branchNo))
            {
                check.bResult = false;
                check.errMsg = "机构编号无效";
                return check;
            }
            Log.WriteDebug(string.Format("验证操作员是否存在,softid:{0}", softid));
            if (!Manager.SysOper.ExistsOper(softid, operId))
            {
                check.bResult = false;
                check.errMsg = "操作员无效";
                return check;
            }
            return check;
        }

        public BizResult ChangedPass(sys_operParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The DAL receives both the current and the new password, and its boolean answer
                // becomes bResult.
                result.bResult = Manager.SysOper.ChangedPass(condition.softid,condition.oper_id,condition.oper_pw,condition.oper_newpw);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override PageQueryResult<sys_operParam> GetPageLst(sys_operParam condition)
        {
            // On a non-server install this sets MySQL's global innodb_flush_log_at_trx_commit to
            // 2. The InnoDB log is then written at each commit but flushed to disk about once a
            // second. Any error, such as missing privileges, is swallowed so login continues.
            if (!StaticModel.ISaliSrv)
            {
                //登录时设置innodb_flush_log_at_trx_commit=2,收银台上传信息时候减少磁盘IO
                try
                {
                    string cmdString = "set GLOBAL innodb_flush_log_at_trx_commit=2 ";
                    MILELOR.DBUtility.DBHelperMySQL.ExecuteNonQuery(MILELOR.DBUtility.DBHelperMySQL.connectionString, CommandType.Text, cmdString);
                }
                catch (Exception)
                {
                }
            }

            PageQueryResult<sys_operParam> result = new PageQueryResult<sys_operParam>();

            Log.WriteDebug("登录一");

            BizResult check = null;
            // StaticModel.ISaliSrv chooses the validation. The server checks company and operator;
            // other installs also check the branch.
            if (StaticModel.ISaliSrv)
            {
                check = CheckData(condition.softid, condition.oper_id);
            }
            else
            {
                check = CheckData(condition.softid, condition.branch_no, condition.oper_id);
            }

            if (check.bResult)
            {
                try
                {
                    int iTotal = -1;

                    // If the DAL returns null, bResult is not set to true here. Otherwise
                    // iPageSize carries the total row count from iTotal, not a page size.
                    List<sys_operParam> list = Manager.SysOper.GetPageLst(condition, out iTotal);
                    if (list != null)
                    {
                        result.bResult = true;
                        result.iPageSize = iTotal;
                        result.LstResult = list;
                    }
                }
                catch (Exception ex)
                {
                    result.bResult = false;
                    result.errMsg = ex.Message;

                    Log.WriteLog(typeof(BizSysOper), ex);
                }

                return result;
            }
            // A validation failure skips the query and passes CheckData's message through.
            result.bResult = false;
            result.errMsg = check.errMsg;
            return result;
        }

        public PageQueryResult<sys_operParam> GetSaleMan(sys_operParam condition)
        {
            PageQueryResult<sys_operParam> result = new PageQueryResult<sys_operParam>();
            try
            {
                int iTotal = -1;
                // The total count from the DAL is reported through iPageSize, as in GetPageLst.
                result.LstResult = Manager.SysOper.GetSaleMan(condition, out iTotal);
                result.iPageSize = iTotal;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }


        /// <summary>
        /// 插入总店以及所有分店的菜单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="jh_no"></param>
        /// <returns></returns>
        public BizResult InsertMenu(int softid, string branch_no, string jh_no)
        {
            BizResult result = new BizResult();
            try
            {
                // AllExists reports whether menu codes already exist for this company, branch and
                // jh_no. The last argument to InsertMenu is false when they do not all exist and
                // true when they do.
                if (!Manager.SysMenuCode.AllExists(new sys_menuCodeParam()
                {
                    softid = softid,
                    branch_no = branch_no,
                    jh_no = jh_no
                }))
                {
                    Manager.SysOper.InsertMenu(softid, branch_no, jh_no, false);
                }
                else
                    Manager.SysOper.InsertMenu(softid, branch_no, jh_no, true);

                result.bResult = true;
                SendSocketMessage1("BizSysOper|InsertMenu", softid.ToStringEx(), SocketAppKey.POS);// 推送总控服务，所有收银机收到通讯包，需要实时更新

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

    

        public BizResult InsertStyle(int softid, string branch_jg)
        {
            BizResult result = new BizResult();

            try
            {
                // branch_jg is passed through unchanged; Comand fills it from the caller's
                // branch_no.
                Manager.SysOper.InsertStyle(softid, branch_jg);

                result.bResult = true;

                SendSocketMessage1("BizSysOper|InsertStyle", softid.ToStringEx(), SocketAppKey.POS);// 推送总控服务，所有收银机收到通讯包，需要实时更新
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// LoginSvr and UpdateUs are handed to a new BizAliSysOper on each call, and both
        /// Menu_Case_Style and print run InsertStyle. Any unmatched bizType goes to the base
        /// dispatcher.
        /// </summary>
        public override object Comand(sys_operParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.BaseInfo_Emp_Login:
                    // oper_pw here is the encoded password that Login decodes. The branch is
                    // passed in, but the company comes from SysParam.
                    return this.Login(condition.branch_no, condition.oper_id, condition.oper_pw);
                case BizType.BaseInfo_Emp_Check:
                    return this.GetModel(condition.softid, condition.oper_id);

                case BizType.Menu_Case:
                    return this.InsertMenu(condition.softid, condition.branch_no, condition.jh_no);

                case BizType.SerachSaleMan:
                    return this.GetSaleMan(condition);

                case BizType.LoginSvr:
                    return new BizAliSysOper().GetPageLst(condition);
                case BizType.UpdateUs:
                    return new BizAliSysOper().Update(condition);

                case BizType.Menu_Case_Style:
                case BizType.print:
                    return this.InsertStyle(condition.softid, condition.branch_no);

                case BizType.ChangeDept:
                    // ChangeDept is routed to the password change, with oper_pw as the old
                    // password and oper_newpw as the new one.
                    return ChangedPass(condition);

                default:
                    return base.Comand(condition);
            }
        }
    }
}
