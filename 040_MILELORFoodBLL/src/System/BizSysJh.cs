/*
 * Business layer for terminal (jh) settings and for checking a branch's site licence against a
 * cloud licence service. Insert, Update, the terminal queries and the paged list go through a
 * DalSysJh instance or SrvCommand, and most wrap failures into a BizResult. The licence checks are
 * static. GetToken first fetches a token from the URL in the licenceSrv app setting.
 * GetBranchPosQty, ChBranchPosQty and GetBranchPos then post signed query strings to the same URL
 * and parse the JSON reply. IsValidJh and IsValidJg combine these calls: a branch with licensed
 * sites is validated through the DAL, otherwise its trial end date decides.
 */
using MILELOR.Food.DAL.System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Utility;

using System.Configuration;
using System;
using System.Net;
using MILELOR.SrvProxy;
using MILELOR.Food.DAL;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 业务层  机构设置
    /// </summary>
    public class BizSysJh : IBase<sys_jhParam, BizResult>
    {
        /// <summary>
        /// One DAL object per BizSysJh instance, used by the instance methods only; the static
        /// licence methods never touch it.
        /// </summary>
        DalSysJh dalSysJh = new DalSysJh();


        /// <summary>
        /// 业务层  机构设置 新增
        /// </summary>
        /// <param name="condition"></param>
        public override BizResult Insert(sys_jhParam condition)
        {

            //声明结果
            BizResult br = new BizResult();
            #region 异常判断
            try
            {
                // bResult is whatever the DAL Add returns; a thrown exception becomes bResult
                // false with the exception message.
                br.bResult = dalSysJh.Add(condition);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            #endregion

            return br;
        }

        /// <summary>
        /// 业务层 机构设置 更新
        /// </summary>
        /// <param name="condition"></param>
        public override BizResult Update(sys_jhParam condition)
        {
            //声明结果
            BizResult br = new BizResult();

            #region 异常判断
            try
            {
                br.bResult = dalSysJh.Update(condition);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            #endregion

            return br;
        }

        /// <summary>
        /// 终端类型
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <returns></returns>
        public BizResult GetJhTerminal(int softId, string branchNo, string jhNo)
        {
            BizResult rs = new BizResult();
            try
            {
                // oResult carries the DAL's terminal value unchanged. On failure only a fixed
                // message is returned, and the exception detail goes to the log.
                rs.oResult = dalSysJh.GetJhTerminal(softId, branchNo, jhNo); ;
                rs.bResult = true;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return rs;
        }

        /// <summary>
        /// 终端状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult GetJhState(sys_jhParam param)
        {
            BizResult rs = new BizResult();
            try
            {
                // bResult is set before the DAL call; if GetJhState throws, the catch resets it to
                // false, so true is only seen when the call returned.
                rs.bResult = true;
                rs.oResult = dalSysJh.GetJhState(param); ;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return rs;
        }

        /// <summary>
        /// 更新机构终端绑定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult BindJh(sys_jhParam param)
        {
            BizResult rs = new BizResult();
            // There is no try/catch here, so any exception from the DAL propagates to the caller
            // instead of becoming a failed BizResult.
            rs.bResult = dalSysJh.BindJh(param);
            return rs;
        }

        /// <summary>
        /// 更新机构终端绑定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateBindJh(sys_jhParam param)
        {
            BizResult rs = new BizResult();
            try
            {
                // bResult is true whenever UpdateBindJh returns, whatever it returns; the DAL's
                // return value goes into oResult rather than bResult.
                rs.bResult = true;
                rs.oResult = dalSysJh.UpdateBindJh(param); ;
                rs.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return rs;
        }




        /// <summary>
        /// 获取是否允许配置站点
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsValidJh(sys_jhParam param)
        {
            BizResult rs = new BizResult();
            try
            {
                bool bResult = false;
                // The first step fetches the branch licence from the cloud service. Any failure
                // there, including a token failure, stops the check with that message.
                Result rold= GetBranchPosQty(param);
                Log.WriteDebug(typeof(BizSysJh), "第1步：获取机构信息 = " + JsonHelp.ToString<Result>(rold));
                if (!rold.bResult)
                {
                    rs.errMsg = rold.errMsg;
                    rs.bResult = false;
                    return rs;
                }
                 // On success GetBranchPosQty returns the branch info serialized as JSON in
                 // oResult, so it is deserialized back here.
                 sysTBranchInfoNum info= JsonHelp.ToObject<sysTBranchInfoNum>(Utils.ToStringEx(rold.oResult));
                 
                 // jh_qty is set to the count of sites already used, and it travels with param
                 // into the DAL check that follows.
                 param.jh_qty = info==null?0: info.ch_pos_num_used;

                // A branch with one or more licensed sites is validated by the DAL alone; with
                // zero or fewer, the trial period decides through GetBranchPos.
                if(info.ch_pos_num > 0)
                { //机构含有站点数
                    
                    bResult = dalSysJh.IsValidJh(param) ;
                    if (!bResult)
                    {
                        rs.errMsg = "机构站点数验证失败！！";
                    }
                    rs.bResult = bResult;
                   
                }
                else
                {
                    //机构下没有站点,那么获取临时机构次数
                    Result rnew=  GetBranchPos(param);
                    if (rnew.bResult)
                    {
                        // A non-blank oResult from GetBranchPos is the trial warning text (five
                        // days or fewer left). It is passed on so the caller can show it while the
                        // check still succeeds.
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(rnew.oResult)))
                        {
                            rs.oResult = Utils.ToStringEx(rnew.oResult);
                        }
                    }
                    else
                    {
                        rs.errMsg  = rnew.errMsg;
                       
                    }

                    // The outcome of the trial check becomes the result, so an expired trial fails
                    // with its message.
                    rs.bResult = rnew.bResult;
                }
               

              
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return rs;
        }


        /// <summary>
        /// 获取是否允许机构绑定站点
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsValidJg(sys_jhParam param)
        {
            BizResult rs = new BizResult();
            try {
                bool bResult = false;
                // Same order as IsValidJh, with an extra ChBranchPosQty check before the branch
                // info is read; either remote failure returns at once with its message.
                Result rold=  GetBranchPosQty(param);
                if (!rold.bResult)
                {
                    rs.errMsg = rold.errMsg;
                    rs.bResult = false;
                    return rs;
                }

                 // ChBranchPosQty's reply is taken as the server sends it, so its bResult and
                 // errMsg decide whether to continue.
                 Result ch = ChBranchPosQty(param);
                if(!ch.bResult)
                {
                    rs.errMsg = ch.errMsg;
                    rs.bResult = false;
                    return rs;
                }

                 sysTBranchInfoNum info= JsonHelp.ToObject<sysTBranchInfoNum>(Utils.ToStringEx(rold.oResult));
                 
                 param.jh_qty = info==null?0: info.ch_pos_num_used;


                 if (info.ch_pos_num>0)
                { //机构含有站点数

                    // With licensed sites but none used yet, binding is refused with a prompt to
                    // add a branch site in the back office; only a non-zero used count reaches the
                    // DAL check.
                    if (param.jh_qty == 0)
                    {
                         rs.errMsg = "机构站点数为0，请在后台站点设置新增机构站点！";
                         rs.bResult = false;
                    }
                    else
                    {
                        bResult = dalSysJh.IsValidJg(param);
                        if (!bResult)
                        {
                            rs.errMsg = "机构站点数验证失败！";
                        }
                        rs.bResult = bResult;
                    }
                }
                else
                {
                    //机构下没有站点,那么获取临时机构次数
                   Result rnew= GetBranchPos(param);

                   // As in IsValidJh, a non-blank trial warning is forwarded in oResult and the
                   // trial result becomes the outcome.
                   if (rnew.bResult)
                   {
                       if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(rnew.oResult)))
                       {
                           rs.oResult = Utils.ToStringEx(rnew.oResult);
                       }
                   }
                   else
                   {
                       rs.errMsg = rnew.errMsg;
                   }

                   rs.bResult = rnew.bResult;
                }

            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = "获取失败";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return rs;

        }



        /// <summary>
        /// 机构设置 分页获取数据结果集
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<sys_jhParam> GetPageLst(sys_jhParam condition)
        {
            // Builds a paged query for SrvCommand. The where clause is a series of " and ..."
            // fragments, string values pass through SqlValue, and only rows with jh_state '2' are
            // listed.
            PageQueryParam param = new PageQueryParam();
            PageQueryResult<sys_jhParam> br = new PageQueryResult<sys_jhParam>();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            StringBuilder sb = new StringBuilder();
            param.sFiled = "  softid,branch_no,jh_no,jh_name ";
            param.sTableName = "sys_jh";
            sb.AppendFormat(" and softid={0}", condition.softid);
            sb.AppendFormat(" and branch_no='{0}'", SqlValue(condition.branch_no));
            sb.AppendFormat(" and jh_zdflag='{0}'", SqlValue(condition.jh_zdflag));
            //可以绑定后台开取的站点
            sb.Append(" and jh_state='2'");
            // Rows are ordered by jh_no, which is also given as sOverKey.
            param.sOverKey = "jh_no";
            param.sOrderBy = "jh_no";
            param.softid = condition.softid;
            param.sWhere = sb.ToString();
            PageQueryResult rs = SrvCommand.GetPageData(param);

            // The page size value and the rows come from the service result; the DataTable is
            // mapped by ToModels, which reads the four columns named in sFiled.
            br.iPageSize = rs.iPageSize;
            br.LstResult = this.ToModels(rs.dts);
            return br;
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static string SqlValue(object value)
        {
            // Doubles backslashes and single quotes so the value sits inside a quoted SQL literal.
            // For example, O'Neil becomes O''Neil and a\b becomes a\\b. A null stays null, and
            // AppendFormat prints it as empty.
            string s = Utils.ToStringEx(value);
            return s == null ? null : s.Replace("\\", "\\\\").Replace("'", "''");
        }

        List<sys_jhParam> ToModels(DataTable dts)
        {
            // A null table gives an empty list. Each row must have softid, branch_no, jh_no and
            // jh_name columns, or the DataRow indexer throws.
            List<sys_jhParam> lst = new List<sys_jhParam>();
            sys_jhParam model = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new sys_jhParam();
                    model.softid = Utils.ToIntEx(dr["softid"]);
                    model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                    model.jh_no = Utils.ToStringEx(dr["jh_no"]);
                    model.jh_name = Utils.ToStringEx(dr["jh_name"]);
                    lst.Add(model);
                }
            }
            return lst;
        }


        /// <summary>
        /// 业务层 扩展  的业务出口
        /// </summary>
        /// <param name="condition"></param>
        public override object Comand(sys_jhParam condition)
        {
            // Unlisted bizType values go to the base class; SumAmt is routed to
            // BizSysLocalJh.GetJhNo for the local terminal number.
            switch (condition.bizType)
            {
                //终端类型
                case BizType.sy_jhLy:
                    return this.GetJhTerminal(condition.softid, condition.branch_no, condition.jh_no);

                //终端状态
                case BizType.sy_jhZt:
                    return this.GetJhState(condition);

                //切换机器
                case BizType.sy_jhQhjh:
                    return this.UpdateBindJh(condition);

                /*站点*/
                //获取机构站点授权信息
                case BizType.sy_jh_ja:
                    return GetBranchPosQty(condition);
                //获取机构是否允许配置站点
                case BizType.sy_jh_jgysnpz:
                    return IsValidJh(condition);
                //获取机构是否允许绑定站点
                case BizType.sy_jh_jgysnbd:
                    return IsValidJg(condition);
                //获取本机机号
                case BizType.SumAmt:
                    return new BizSysLocalJh().GetJhNo(condition);

                default:
                    return base.Comand(condition);

            }
        }

        /// <summary>
        /// 机构授权站点信息
        /// </summary>
        /// <param name="jhparam"></param>
        /// <returns></returns>
        public static Result GetBranchPosQty(sys_jhParam jhparam)
        {
            sys_t_branch_infos_numResult r = new sys_t_branch_infos_numResult();

            // Defaults to failure with oResult 0, so every early return below reports failure
            // unless the success branch overwrites it.
            Result syncResult = new Result();
            syncResult.bResult = false;
            syncResult.oResult = 0;
            syncResult.errMsg = "获取失败";
            try
            {
                //1.token
                GettokenResult tr =GetToken(jhparam.softid.ToString(), "0");
                if (!tr.bResult)
                {
                    syncResult.errMsg = tr.errMsg;
                    return syncResult;
                }
                WebClient wcToken = new WebClient();
                wcToken.QueryString.Add("softId", jhparam.softid.ToString());
                wcToken.QueryString.Add("action", "server/getbranchinfoposnumnew");
                wcToken.QueryString.Add("sKey", Utils.ToStringEx(tr.oResult));
                wcToken.QueryString.Add("branchNo", jhparam.branch_no);
                wcToken.QueryString.Add("itemId", tr.itemId);
                wcToken.QueryString.Add("chItemId", jhparam.chItemId);
                // The md5 value is HashEncode.DePwd over softid, action, branch_no, token, itemId
                // and chItemId, concatenated in that order; the same fields are sent as separate
                // query parameters.
                wcToken.QueryString.Add("md5", HashEncode.DePwd(jhparam.softid + "server/getbranchinfoposnumnew" + jhparam.branch_no + Utils.ToStringEx(tr.oResult) + tr.itemId + jhparam.chItemId));



                // All parameters travel in the query string; the POST body is empty, and the UTF-8
                // reply is parsed as JSON.
                byte[] bret = wcToken.UploadData(new Uri(GetCloudSrv), "POST", Encoding.UTF8.GetBytes(""));

                string sr = Encoding.UTF8.GetString(bret);
                Log.WriteDebug("GetBranchPosQty" + sr);


                r = JsonHelp.ToObject<sys_t_branch_infos_numResult>(sr);
                // A successful reply without branchInfo still counts as failure. With branchInfo,
                // it is re-serialized into oResult as a JSON string for IsValidJh and IsValidJg to
                // read.
                if (r.bResult)
                {
                    if (r.branchInfo == null)
                    {
                        syncResult.errMsg = "未获取到机构授权信息";
                        return syncResult;
                    }
                    syncResult.errMsg = "获取机构授权信息成功";
                    syncResult.bResult = true;
                    syncResult.oResult = JsonHelp.ToString<sysTBranchInfoNum>(r.branchInfo);
                }
                else
                {
                    // On a rejected reply the request fields are logged, but not the token or the
                    // md5 value.
                    Log.WriteDebug("softId:" + jhparam.softid);
                    Log.WriteDebug("action:server/getbranchinfoposnumnew");
                    Log.WriteDebug("branchNo:" + jhparam.branch_no);
                    Log.WriteDebug("itemId:" + tr.itemId);
                    Log.WriteDebug("chItemId:" + jhparam.chItemId);
                    Log.WriteDebug("获取机构授权信息失败  " + r.errMsg);
                    syncResult.errMsg = "获取机构授权信息失败  " + r.errMsg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, from an unset licenceSrv URL or from reading the
                // reply end here with error code 6004.
                syncResult.errMsg = "连接验证服务器异常!!";
                syncResult.sErrCode = Utils.ToStringEx(6004);
                Log.WriteLog(typeof(BizSysJh), ex);
            }


            return syncResult;
        }


        public static Result ChBranchPosQty(sys_jhParam jhparam)
        {

          
            // Same request shape as GetBranchPosQty, with action server/chbranchposnumnew in both
            // the query and the signature.
            Result syncResult = new Result();
            syncResult.bResult = false;
            syncResult.oResult = 0;
            syncResult.errMsg = "获取失败";
            try
            {
                //1.token
                GettokenResult tr  = GetToken(jhparam.softid.ToString(), "0");
               
                if (!tr.bResult)
                {
                    Log.WriteDebug("获取Token失败:"+tr.errMsg);
                    syncResult.errMsg = tr.errMsg;
                    return syncResult;
                }


                WebClient wcToken = new WebClient();
                wcToken.QueryString.Add("softId", jhparam.softid.ToString());
                wcToken.QueryString.Add("action", "server/chbranchposnumnew");
                wcToken.QueryString.Add("sKey", Utils.ToStringEx(tr.oResult));
                wcToken.QueryString.Add("branchNo", jhparam.branch_no);
                wcToken.QueryString.Add("itemId", tr.itemId);
                wcToken.QueryString.Add("chItemId", jhparam.chItemId);
                wcToken.QueryString.Add("md5", HashEncode.DePwd(jhparam.softid + "server/chbranchposnumnew" + jhparam.branch_no + Utils.ToStringEx(tr.oResult) + tr.itemId + jhparam.chItemId));



                byte[] bret = wcToken.UploadData(new Uri(GetCloudSrv), "POST", Encoding.UTF8.GetBytes(""));

                string sr = Encoding.UTF8.GetString(bret);
                Log.WriteDebug("判断机构里面站点在试用期是否可以使用:" + sr);


                // The whole result is replaced by the server's JSON, so bResult, errMsg and
                // oResult are what the server sent rather than the defaults above.
                syncResult = JsonHelp.ToObject<Result>(sr);
            }
            catch (Exception ex)
            {
                syncResult.errMsg = "连接验证服务器异常!!";
                syncResult.sErrCode = Utils.ToStringEx(6004);
                Log.WriteLog(typeof(BizSysJh), ex);
            }


            return syncResult;
        }


        public static Result GetBranchPos(sys_jhParam jhparam)
        {

            sys_t_branch_infos_numResult r = new sys_t_branch_infos_numResult();

            // Unlike GetBranchPosQty, oResult is left unset by default; it only ever carries the
            // trial warning text.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                //1.token
                GettokenResult tr = GetToken(jhparam.softid.ToString(), "0");

                if (!tr.bResult)
                {
                    result.errMsg = tr.errMsg;
                    return result;
                }


                // Sends the same action and signature as GetBranchPosQty; only the handling of the
                // reply differs.
                WebClient wcToken = new WebClient();
                wcToken.QueryString.Add("softId", jhparam.softid.ToString());
                wcToken.QueryString.Add("action", "server/getbranchinfoposnumnew");
                wcToken.QueryString.Add("sKey", Utils.ToStringEx(tr.oResult));
                wcToken.QueryString.Add("branchNo", jhparam.branch_no);
                wcToken.QueryString.Add("itemId", tr.itemId);
                wcToken.QueryString.Add("chItemId", jhparam.chItemId);
                wcToken.QueryString.Add("md5", HashEncode.DePwd(jhparam.softid + "server/getbranchinfoposnumnew" + jhparam.branch_no + Utils.ToStringEx(tr.oResult) + tr.itemId + jhparam.chItemId));



                byte[] bret = wcToken.UploadData(new Uri(GetCloudSrv), "POST", Encoding.UTF8.GetBytes(""));

                string sr = Encoding.UTF8.GetString(bret);
                Log.WriteDebug("获取机构授权信息试用天数是否到期:" + sr);




                r = JsonHelp.ToObject<sys_t_branch_infos_numResult>(sr);
                if (r.bResult)
                {
                    result.errMsg = r.errMsg;
                    if (r.branchInfo == null)
                    {
                        result.errMsg = "未获取到机构授权信息";
                        return result;
                    }

                    // The trial date is examined only for branches with no licensed sites, null
                    // counting as none. A branch with sites, or one with no branch_end, falls
                    // through and returns failure with the server's message.
                    if (r.branchInfo.ch_pos_num == null || r.branchInfo.ch_pos_num <= 0)
                    {
                        if (r.branchInfo.branch_end != null)
                        {
                            if (Convert.ToDateTime(r.branchInfo.branch_end) >= DateTime.Now)
                            {
                                // Days is the whole-day part of the remaining time. An end 5.9
                                // days away gives 5 and shows the warning, 6.1 days gives 6 and
                                // shows none, and an end later today gives 0.
                                int days = (Convert.ToDateTime(r.branchInfo.branch_end) - DateTime.Now).Days;
                                if (days <= 5)
                                {
                                    result.oResult = string.Format("当前机构[{0}]试用天数还剩 {1} 天!", jhparam.branch_no, days);
                                }
                                result.bResult = true;
                                return result;
                            }
                            else
                            {
                                // A past end date fails the check with an expired-trial message
                                // naming the branch.
                                result.bResult = false;
                                result.errMsg = string.Format("当前机构[{0}]试用天数已用完，请购买继续使用!", jhparam.branch_no);
                                return result;
                            }
                        }
                    }

                }
                else
                {
                    result.errMsg = r.errMsg;
                }

            }
            catch (Exception ex)
            {
                // Exceptions during the request or while reading the reply map to the connection
                // error with code 6004.
                result.errMsg = "连接验证服务器异常!!";
                result.sErrCode = Utils.ToStringEx(6004);
                Log.WriteLog(typeof(BizSysJh), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取SKey
        /// </summary>
        /// <returns></returns>
        public static string GetSKey()
        {
            // Returns a fixed key string that GetToken sends as sKey and includes in its
            // signature.
            return "YOUR_CLOUD_SKEY";

        }

        /// <summary>
        /// isfast is sent to the service and is part of the signature; every caller here passes
        /// "0".
        /// </summary>
        public static GettokenResult GetToken(string softId, string isfast)
        {
            GettokenResult syncResult = new GettokenResult();
            syncResult.bResult = false;
            try
            {
                WebClient wcToken = new WebClient();


                wcToken.QueryString.Add("softId", softId);
                wcToken.QueryString.Add("isfast", isfast);
                wcToken.QueryString.Add("action", "server/getToken");
                wcToken.QueryString.Add("sKey", GetSKey());
                // Signed over softId, action, isfast and the key from GetSKey, in that order.
                wcToken.QueryString.Add("md5", HashEncode.DePwd(Utils.ToStringEx(softId) + "server/getToken" + isfast + GetSKey()));
                byte[] bret = wcToken.UploadData(new Uri(GetCloudSrv), "POST", Encoding.UTF8.GetBytes(""));
                string sr = Encoding.UTF8.GetString(bret);
                // On a parsed reply, the server's JSON replaces the default result entirely, so
                // bResult, oResult (the token) and itemId are what it sent.
                syncResult = JsonHelp.ToObject<GettokenResult>(sr);

            }
            catch (Exception ex)
            {
                // On an exception bResult stays false, and the callers return this message without
                // posting their own request.
                syncResult.errMsg = "连接验证服务器异常";
                Log.WriteLog(typeof(BizSysJh), ex);
            }
            return syncResult;
        }

        /// <summary>
        ///  获取云 服务地址
        /// </summary>
        public static string GetCloudSrv
        {
            get
            {
                
                // Read from the licenceSrv appSettings key on every access. If the key is missing,
                // this is null and new Uri in the callers throws, which their catch blocks turn
                // into the connection error.
                return ConfigurationManager.AppSettings["licenceSrv"];
               
            }
        }
    }
}
