/*
 * Checks and manages terminal-number (机号) licensing for a branch and routes terminal requests
 * either to the local Manager.SysLocalJh layer or to a remote service. Comand is the entry point
 * and sends most request types to GetJhCommon. GetJhCommon picks a path from StaticModel.ISaliSrv
 * and a live AliSrvProxy.Test() check, and uses the local checks (GetJhTerminal, GetBranchPosQty,
 * IsValidJh, IsValidJg) only when the service cannot be reached. The local checks read encoded
 * settings through Manager.System.GetValue and decode them with IOEDString.Out. They then compare
 * either against a licensed count or against a trial date plus one month. Methods with try blocks
 * log exceptions and report failure through BizResult.bResult and errMsg.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 说明：机号业务类
    /// </summary>
    public class BizSysLocalJh : IBase<sys_jhParam, BizResult>
    {

        /// <summary>
        /// Throws NotImplementedException on every call, as do Delete, Update and Approve below.
        /// </summary>
        public override BizResult Insert(sys_jhParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(sys_jhParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(sys_jhParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(sys_jhParam condition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取信的机号机构
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <returns></returns>
        public BizResult GetJhTerminal(int softId, string branchNo,string jhNo)
        {
            // Passes the three keys straight to Manager.SysLocalJh.GetJhTerminal and stores its
            // return in oResult; any exception is logged and becomes bResult false with a fixed
            // message, so callers never receive the exception itself.
            BizResult rs = new BizResult();
            try
            {
                rs.oResult = Manager.SysLocalJh.GetJhTerminal(softId, branchNo,jhNo);
                rs.bResult = true;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysLocalJh), ex);
            }
            return rs;
        }

        /// <summary>
        /// 绑定机号机构
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult BindJh(sys_jhParam condition)
        {
            // Same wrapper pattern as GetJhTerminal; GetJhCommon reads bResult from this result to
            // decide whether the bind result replaces the validation result it already holds.
            BizResult rs = new BizResult();
            try
            {
                rs.oResult = Manager.SysLocalJh.BindJh(condition);
                rs.bResult = true;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysLocalJh), ex);
            }
            return rs;
        }

        /// <summary>
        /// 验证机号是否可用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsValidJh(sys_jhParam param)
        {
            // Decides whether a terminal may be used: a first setting is decoded with the
            // LICENSE_KEY_J key, and a positive integer sends the decision to
            // Manager.SysLocalJh.mysqlIsValidJh, otherwise the trial date decides.
            BizResult rs = new BizResult();
            int limit=0;
            string value = "";
            string softTryDate = "";
            // chItemId is compared as a string, so only exactly "14" selects the keys 1021 and
            // 1022; every other value, including null, uses 1017 and 1020.
            if (param.chItemId == "14")
            {
                value = Manager.System.GetValue(param.softid, 1021.ToStringEx());//授权机号数量
            }
            else
            {
                value = Manager.System.GetValue(param.softid, 1017.ToStringEx());//授权机号数量
            }
            // Any ToIntEx result that is zero or negative sends control to the trial branch below.
            limit = IOEDString.Out(value, "LICENSE_KEY_J").ToIntEx();
           
            //大于0表示已经授权，按授权机号数量验证
            if (limit > 0)
            {
                //原POS授权机号，连锁总部授权机号
                if (param.chItemId == "14")
                {
                    value = Manager.System.GetValue(param.softid, 1022.ToStringEx());//授权机号数量
                }
                else
                {
                    value = Manager.System.GetValue(param.softid, 1020.ToStringEx());//授权机号数量
                }
                // limit is reused: it is overwritten with a second decoded setting (key
                // LICENSE_KEY_S).
                limit = IOEDString.Out(value, "LICENSE_KEY_S").ToIntEx();
                // The caller's param object is modified here, and mysqlIsValidJh reads this jh_qty
                // value on the next line.
                param.jh_qty = limit;
                rs.bResult = Manager.SysLocalJh.mysqlIsValidJh(param);
            }
            else
            {
                //试用期截止时间
                softTryDate = Manager.System.GetValue(param.softid, 1019.ToStringEx());
                
                // If the decoded trial date is blank or ToDateTimeEx returns null, neither branch
                // below runs and rs is returned as constructed, with no bResult or errMsg set in
                // this method.
                softTryDate = IOEDString.Out(softTryDate, "LICENSE_KEY_T");
                if (!string.IsNullOrWhiteSpace(softTryDate))
                {
                    DateTime td;
                    if (softTryDate.ToDateTimeEx() != null)
                    {
                        td = Convert.ToDateTime(softTryDate.ToDateTimeEx());
                        // The trial lasts one month past the stored date; this comparison is
                        // inclusive (>=), while IsValidJg uses a strict >.
                        if (td.AddMonths(1) >= DateTime.Now)
                        {
                            // TimeSpan.Days truncates, so 5 days 23 hours left gives 5 and adds
                            // the warning text to oResult, while 6 days 1 hour gives 6 and leaves
                            // oResult unset; bResult is true in both cases.
                            int day = (td.AddMonths(1) - DateTime.Now).Days;
                            if (day <= 5)
                            {
                                rs.oResult = string.Format("当前机构[{0}]试用天数还剩 {1} 天!", param.branch_no, day);
                            }
                            rs.bResult = true;
                        }
                        else
                        {
                            rs.bResult = false;
                            rs.errMsg = string.Format("当前机构[{0}]试用天数已用完，请购买继续使用!", param.branch_no);
                        }
                    }
                }
            }   
            return rs;
        }
        /// <summary>
        /// 验证机构是否可用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsValidJg(sys_jhParam param)
        {
            // Uses the same decode and trial logic as IsValidJh, but starts from bResult false
            // with a failure message and treats any positive licensed count as success without
            // asking Manager.SysLocalJh.
            BizResult rs = new BizResult();
            rs.bResult = false;
            rs.errMsg = "机构验证失败";
            int limit = 0;
            string value = "";
            string softTryDate = "";
            if (param.chItemId == "14")
            {
                value = Manager.System.GetValue(param.softid, 1021.ToStringEx());//授权机号数量
            }
            else
            {
                value = Manager.System.GetValue(param.softid, 1017.ToStringEx());//授权机号数量
            }
            limit = IOEDString.Out(value, "LICENSE_KEY_J").ToIntEx();

            //大于0表示已经授权
            if (limit > 0)
            {
                rs.bResult = true;
            }
            else
            {
                //试用期截止时间
                softTryDate = Manager.System.GetValue(param.softid, 1019.ToStringEx());

                softTryDate = IOEDString.Out(softTryDate, "LICENSE_KEY_T");
                if (!string.IsNullOrWhiteSpace(softTryDate))
                {
                    DateTime td;
                    if (softTryDate.ToDateTimeEx() != null)
                    {
                        td = Convert.ToDateTime(softTryDate.ToDateTimeEx());
                        if (td.AddMonths(1) > DateTime.Now)
                        {
                            int day = (td.AddMonths(1) - DateTime.Now).Days;
                            if (day <= 5)
                            {
                                rs.oResult = string.Format("当前机构[{0}]试用天数还剩 {1} 天!", param.branch_no, day);
                            }
                            rs.bResult = true;
                        }
                        else
                        {
                            rs.bResult = false;
                            rs.errMsg = string.Format("当前机构[{0}]试用天数已用完，请购买继续使用!", param.branch_no);
                        }
                    }
                }
            }

            return rs;
        }

        /// <summary>
        /// 获取分店或总部机数
        /// </summary>
        /// <param name="jhparam"></param>
        /// <returns></returns>
        public static BizResult GetBranchPosQty(sys_jhParam jhparam)
        {
            // Only chItemId is read from jhparam; softId and branch come from the static SysParam.
            // The setting value from BizSystem.GetSysValue is returned as a string without
            // decoding, and bResult is always true.
            BizResult rs = new BizResult();
            rs.bResult = true;
            if (jhparam.chItemId == "14")
            {
                rs.oResult = BizSystem.GetSysValue(SysParam.softId, SysParam.BranchNo, 1021.ToStringEx(), false).oResult.ToStringEx();
            }
            else
            {
                rs.oResult = BizSystem.GetSysValue(SysParam.softId, SysParam.BranchNo, 1017.ToStringEx(), false).oResult.ToStringEx();
            }
            return rs;
        }
        /// <summary>
        /// 获取可用机号
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetJhNo(sys_jhParam condition)
        {
            BizResult rs = new BizResult();
            try
            {
                // Delegates to Manager.SysLocalJh.GetJhNo; failures are logged and reported as
                // bResult false with a fixed message.
                rs.oResult = Manager.SysLocalJh.GetJhNo(condition);
                rs.bResult = true;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysLocalJh), ex);
            }
            return rs;
        }
        /// <summary>
        /// 获取机号列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<sys_jhParam> GetPageLst(sys_jhParam condition)
        {
            PageQueryParam param = new PageQueryParam();
            PageQueryResult<sys_jhParam> result = new PageQueryResult<sys_jhParam>();
            try
            {
                 // iPageSize receives the count reported by the manager through the out parameter;
                 // when the list comes back null, result keeps its defaults and bResult is not
                 // set.
                 int iPageSize = -1;
                 List<sys_jhParam> lstResult = Manager.SysLocalJh.GetPageLst(condition,out iPageSize);
                if (lstResult != null)
                {
                    result.iPageSize = iPageSize;
                    result.LstResult = lstResult;
                     result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysLocalJh), ex);
            }
            return result;
        }

        /// <summary>
        /// Lists terminals through BizSysJh when StaticModel.ISaliSrv is set, otherwise through
        /// AliSrvProxy after a connection test. The returned page is copied only when its iPageSize
        /// is positive, so an empty page yields a result with no rows and, on those two paths, no
        /// error message.
        /// </summary>
        public PageQueryResult<sys_jhParam> GetPageLstAli(sys_jhParam condition)
        {
            PageQueryResult<sys_jhParam> result = new PageQueryResult<sys_jhParam>();
            //机号控制
            PageQueryResult<sys_jhParam> ret = null;
            if (StaticModel.ISaliSrv)
            {
                ret = (new BizSysJh()).GetPageLst(condition);
                if (ret.iPageSize > 0)
                {
                    result.iPageSize = ret.iPageSize;
                    result.LstResult = ret.LstResult;
                }
            }
            else
            {
                if (AliSrvProxy.Test() == "OK")
                {
                    //登录机号控制
                    ret = AliSrvProxy.WebRequestQuery<sys_jhParam>(pubQueryModel.mJhListDZ, condition);
                    if (ret.iPageSize > 0)
                    {
                        result.iPageSize = ret.iPageSize;
                        result.LstResult = ret.LstResult;
                    }
                }
                else
                {
                    result.errMsg = "服务连接失败,请检查服务网络"; //服务连接失败
                }
            }
            return result;
        }

        /// <summary>
        /// 机号机构验证，获取机构机号列表,绑定机号
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual BizResult GetJhCommon(sys_jhParam condition)
        {
            // rs starts as a connection-failure result; callers receive it when an exception is
            // caught below or when the offline switch matches no case.
            BizResult rs = new BizResult();
            rs.bResult = false;
            rs.errMsg = "服务连接失败,请检查服务网络";
            try
            {
                // With ISaliSrv set, validation goes through BizSysJh.IsValidJg; for BranchPos, rs
                // is then replaced by the local terminal lookup once validation succeeded.
                if (StaticModel.ISaliSrv)
                {

                    //登录机号控制
                    rs = (new BizSysJh()).IsValidJg(condition);
                    Log.WriteDebug(typeof(BizSysLocalJh), "访问Ali服务机号操作,第1步：绑定机号:" + JsonHelp.ToString<BizResult>(rs));
                    // Binding runs only after a successful check. A failed bind replaces rs.
                    if (condition.bizType == BizType.bizReg && rs.bResult)
                    {
                        //访问服务,机号绑定
                        BizResult bindRs = this.BindJh(condition);
                        if (!bindRs.bResult)
                        {
                            rs = bindRs;
                        }
                    }
                    if (condition.bizType == BizType.BranchPos && rs.bResult)
                    {
                        rs = this.GetJhTerminal(condition.softid, condition.branch_no, condition.jh_no);
                    }
                }
                else
                {
                    bool isConnected = false;
                    // AliSrvProxy.Test() must return exactly "OK"; any other reply is treated as
                    // offline.
                    if (AliSrvProxy.Test() == "OK")
                    {
                        isConnected = true;
                    }
                    if (isConnected)
                    {//外网
                        //登录机号控制
                        rs = AliSrvProxy.WebRequest(pubQueryModel.mJhListDZ, condition);
                        Log.WriteDebug(typeof(BizSysLocalJh), "访问Ali服务机号操作,第1步：绑定机号:" + JsonHelp.ToString<BizResult>(rs));

                        if (condition.bizType == BizType.bizReg && rs.bResult)
                        {
                            //访问服务,机号绑定
                            BizResult bindRs = this.BindJh(condition);
                            if (!bindRs.bResult)
                            {
                                rs = bindRs;
                            }
                        }
                    }
                    else
                    {

                        // Offline, only four request types have local handlers; bizLogin, bizReg,
                        // GetJhStateByNo and UpdateBindJh, which Comand also routes here, fall to
                        // default and keep the connection-failure result.
                        switch (condition.bizType)
                        {
                            case BizType.BranchPos:
                                rs = this.GetJhTerminal(condition.softid, condition.branch_no, condition.jh_no);
                                break;
                            case BizType.GetMachineQty: //获取授权机数
                                rs = GetBranchPosQty(condition);
                                break;
                            case BizType.bizIValidJh: //验证机号授权是否过期
                                rs = IsValidJh(condition);
                                break;
                            case BizType.bizCheckJg:
                                rs = IsValidJg(condition);
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and rs keeps whatever value it held when the throw
                // happened.
                Log.WriteLog(typeof(BizSysLocalJh), ex);
            }
            return rs;
        }

        /// <summary>
        /// 执行指令
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(sys_jhParam condition)
        {
            // Dispatches on bizType: eight types share GetJhCommon, bizPage uses the service
            // listing rather than the local GetPageLst, bizGetOpenJh goes to the local manager,
            // and every other type is passed to the base class.
            switch (condition.bizType)
            {
                case BizType.BranchPos: //获取机构门店机数
                case BizType.bizLogin:
                case BizType.bizReg:
                case BizType.GetMachineQty: //获取授权机数
                case BizType.bizIValidJh: //验证机号授权是否过期
                case BizType.bizCheckJg: //验证机构
                case BizType.GetJhStateByNo: //机号状态
                case BizType.UpdateBindJh: //绑定机号
                    return GetJhCommon(condition);
                case BizType.bizPage:
                    return this.GetPageLstAli(condition);
                case BizType.bizGetOpenJh: //获取可用机号
                    return GetJhNo(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
