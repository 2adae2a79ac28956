/*
 * Business layer for member (vip) records. It opens, closes and edits cards, looks up a member and
 * decides whether the card is valid and usable at a branch, and reads member types, integral rules
 * and related settings. Most operations go through the VipInfo property and wrap the DAL call in a
 * try/catch that turns exceptions into bResult false and errMsg. GetVipInfo combines a DAL select
 * with a date-based validity rule and can hand off to CheckVipInfoForBranch for branch limits.
 * Comand maps bizType values to the extra query methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using System.Threading.Tasks;
using MILELOR.Food.BLL.QianTai;
using MILELOR.Food.DAL.VipInfo;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.VipInfo
{
    /// <summary>
    ///会员信息处理
    /// </summary>
    public class BizVipInfo : IBase<vip_infoParam, BizResult>
    {
        /// <summary>
        /// Builds a new DalVipInfo on every read, so two reads in one method use two separate
        /// objects. When StaticModel.ISaliSrv is false it yields null, and any member access
        /// through it throws; the callers' catch blocks report that as a failure.
        /// </summary>
        protected IDalVipInfo VipInfo
        {
            get
            {
                if (StaticModel.ISaliSrv)
                    return new MILELOR.Food.DAL.VipInfo.DalVipInfo();
                else
                    return null;
            }
        }

        /// <summary>
        /// 会员开卡
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(vip_infoParam condition)
        {
            // The result starts empty and is filled either by the duplicate check, the add outcome
            // or the catch block.
            BizResult oResult = new BizResult();
            try
            {
                // Exists returns a count; any positive value means the vip_no is already taken for
                // this softid, and Add is not called.
                if (VipInfo.Exists(condition.softid, condition.vip_no) > 0)
                {
                    oResult.bResult = false;
                    oResult.errMsg = "已经存在此会员了";
                }
                else
                {
                    oResult.bResult =VipInfo.Add(condition);
                    // The WeChat notice goes out only after a successful add and only when
                    // wx_openid has some non-blank content.
                    if (oResult.bResult && !string.IsNullOrEmpty(condition.wx_openid) && condition.wx_openid.Trim() != "")
                    {
                        List<SendWXMsg> oparam = new List<SendWXMsg>();
                        try
                        {
                            // A single VipChange message carrying the member's contact fields, the
                            // current local time as text, and add_memo as its remark.
                            oparam.Add(new SendWXMsg { msg_type = WXMsgType.VipChange, wx_openid = condition.wx_openid
                                , oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), vip_mobile = condition.vip_mobile
                                , vip_tel = condition.vip_tel, vip_name = condition.vip_name, vip_no = condition.vip_no, remark = condition.add_memo });
                            Log.WriteDebug(typeof(BizVipInfo), "微信发送消费通知:" + JsonHelp.ToString(oparam));

                            SmsBLL sms_bll = new SmsBLL();
                            // The send runs on a started background task that is not awaited, so
                            // Insert returns without waiting for it. The first four characters of
                            // branch_no are passed as the branch.
                            Task task = new Task(() =>
                            {
                                sms_bll.SendWXSms(condition.softid, oparam, condition.branch_no.Substring(0, 4), condition.oper_id);
                            });
                            task.Start();

                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in Exists and Add: the result carries the message and the
                // exception is logged.
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return oResult;
        }

        /// <summary>
        /// 会员退卡
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(vip_infoParam condition)
        {
            // Closing a card requires an existing member record; the outcome comes from the DAL's
            // ExitVipCard result.
            BizResult oResult = new BizResult();
            try
            {
                // A zero or negative count means no such member, and ExitVipCard is not called.
                if (VipInfo.Exists(condition.softid, condition.vip_no) <= 0)
                {
                    oResult.bResult = false;
                    oResult.errMsg = "未找到该会员!";
                }
                else
                {
                    oResult.bResult = VipInfo.ExitVipCard(condition);
                }
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return oResult;
        }

        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        public vip_infoParam GetVipInfo(int softId,string branchNo, string vipNo)
        {
           // The method returns null for a blank vipNo, for no match, when the branch check
           // rejects the card, or on any exception. Otherwise it returns the first matching row
           // with is_valid set.
           string errMsg = string.Empty;
            DalVipInfo oVipInfo = new DalVipInfo();
            string strValidFlag =string.Empty;
            vip_infoParam ovip_infoParam = null;
            DateTime?   dt_start = null;
            DateTime?   dt_end = null;
            string vipareaNo = string.Empty;
            string branch = string.Empty;
            string canSpare = string.Empty;
            string canIntegral = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(vipNo))
                { return null; }
               
                // Looks up by vip_no within the softid and branch. Only the first row of a
                // successful, non-empty result is used.
                MILELOR.Food.Model.PageQueryResult<MILELOR.Food.Model.vip_infoParam> plst = oVipInfo.Select(new MILELOR.Food.Model.vip_infoParam { softid = softId, querType = "vip_no", querValue = vipNo, branch_no=branchNo });
                if (plst.bResult && plst.LstResult != null && plst.LstResult.Count > 0)
                {
                    ovip_infoParam = plst.LstResult[0];
                }

                if (ovip_infoParam != null)
                {
                    strValidFlag = ovip_infoParam.valid_flag;
                    dt_start = ovip_infoParam.start_date;
                    dt_end = ovip_infoParam.end_date;



                    // 根据截止日期及有效标志判断会员是否有效。
                    // "1"时，有效时间里的会员才有效；"0"时，所有会员均有效
                    if (strValidFlag == "1")
                    {
                        // Both bounds are strict: the card is valid only while start_date is
                        // before now and end_date is after now. A card whose end_date has already
                        // passed gets is_valid false. Any flag other than "1", including empty,
                        // takes the always-valid branch below.
                        if(DateTime.Compare(dt_start.Value, DateTime.Now) < 0
                            && DateTime.Compare(dt_end.Value, DateTime.Now) > 0
                            )
                        {
                            ovip_infoParam.is_valid = true;
                        }
                        else
                        {
                            ovip_infoParam.is_valid = false;
                        }

                    }
                    else
                    {
                        ovip_infoParam.is_valid = true;
                    }
                    // The branch limit check runs only with a non-blank branchNo and a vipareaNo
                    // that is neither blank nor "0". On rejection the whole result becomes null;
                    // on success the spare and integral permissions from the limit tables are
                    // copied onto the member.
                    if (!string.IsNullOrWhiteSpace(branchNo) && !string.IsNullOrWhiteSpace(vipareaNo) && vipareaNo != "0")
                    {
                        if (!CheckVipInfoForBranch(softId, vipNo, branchNo, vipareaNo, branch, ref canSpare, ref canIntegral))
                        {
                            ovip_infoParam = null;
                        }
                        else
                        {
                            ovip_infoParam.is_integral = canIntegral;
                            ovip_infoParam.is_spare = canSpare;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing start or end date when valid_flag is "1",
                // gives null and is logged.
                ovip_infoParam = null;

                Log.WriteLog(this.GetType(), ex);
            }


            return ovip_infoParam;
        }
        /// <summary>
        /// 判断会员是否可以在门店使用
        /// </summary>
        /// <param name="vip_no"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool CheckVipInfoForBranch(int softid, string vipNo, string branchNo, string vipareaNo,string pubBranch,ref string canSpare,ref string canIntegral)
        {
            // Starts false, so an unknown branch_all value, a missing master row (which leaves
            // branch_all empty) or an exception all reject the card.
            bool bResult = false;
            string branchAll = string.Empty;
            DataTable dts = null;
            DalVipBranchLimit dalVipBranchLimit = new DalVipBranchLimit();
            try
            {
                // Only the first master row is read. It supplies branch_all and the default
                // can_spare and can_integral, which are written back through the ref parameters.
                dts = dalVipBranchLimit.GetVipBranchMasterLst(softid, vipareaNo);
                if (dts != null && dts.Rows.Count >= 0)
                {
                    foreach (DataRow row in dts.Rows)
                    {
                        branchAll = Utils.ToStringEx(row["branch_all"]);
                        canSpare = Utils.ToStringEx(row["can_spare"]);
                        canIntegral = Utils.ToStringEx(row["can_integral"]);
                        break;
                    }
                }
                switch (branchAll)
                {
                    case "*"://全部
                        bResult = true;
                        break;
                    case "0"://部分门店
                        // Partial mode: the card is usable only if a detail row exists for this
                        // branch. When several rows come back, the last row's can_spare and
                        // can_integral overwrite the master defaults.
                        dts = dalVipBranchLimit.GetVipBranchDetsilLst(softid, vipareaNo, branchNo);
                        if (dts != null && dts.Rows.Count > 0)
                        {
                            foreach (DataRow row in dts.Rows)
                            {
                                canSpare = Utils.ToStringEx(row["can_spare"]);
                                canIntegral = Utils.ToStringEx(row["can_integral"]);
                            }
                            bResult = true;
                        }
                        break;
                    case "1"://发行门店
                        // Issuing-branch mode compares the passed pubBranch with branchNo by exact
                        // string equality; no other lookup is made.
                        if (pubBranch == branchNo)
                            bResult = true;
                        break;
                    case "2"://自动适应门店
                        // Branch "0000" is accepted outright; any other branch is accepted only if
                        // the DAL reports it as a direct branch.
                        if (branchNo == "0000")
                        {
                            bResult = true;
                        }
                        else
                        {
                            bResult = dalVipBranchLimit.IsDirectBranch(softid, branchNo);
                        }
                        break;


                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged, and the method returns whatever bResult held at that point.
                // Ref values assigned before the failure stay assigned.
                Log.WriteLog(typeof(BizVipFlow), ex);
            }

            return bResult;
        }

        /// <summary>
        /// 会员资料修改
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(vip_infoParam condition)
        {
            BizResult oResult = new BizResult();
            try
            {
                // Returns the DAL's boolean outcome; exceptions become bResult false with the
                // message.
                oResult.bResult = VipInfo.Update(condition);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return oResult;
        }
        public override BizResult Approve(vip_infoParam condition)
        {
            return null;
        }

        /// <summary>
        /// 会员列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<vip_infoParam> GetPageLst(vip_infoParam condition)
        {
            PageQueryResult<vip_infoParam> oResult = new PageQueryResult<vip_infoParam>();
            try
            {
                // On success the DAL's page result is returned as it is; the local oResult is used
                // only on the failure path.
                return VipInfo.Select(condition);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return oResult;
        }

        public BizResult ExistsTELPhone(vip_infoParam param)
        {
            BizResult oResult = new BizResult();
            try
            {
                // The DAL builds the whole result; the local object only survives when the call
                // throws.
                oResult = VipInfo.ExistsTELPhone(param);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return oResult;
        }

        /// <summary>
        /// 会员类型
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<vip_typeinfo> GetVipType(vip_infoParam condition)
        {
            PageQueryParam oParam = new PageQueryParam();
            PageQueryResult<vip_typeinfo> oResult = new PageQueryResult<vip_typeinfo>();
            try
            {
                oParam.iPageIndex = condition.iPageIndex;
                // The page index comes from the condition while the page size is fixed, and the
                // result's page size is taken from what the helper returns.
                oParam.iPageSize = -1;
                StringBuilder sb = new StringBuilder();
                oParam.sFiled = @"  softid,viptype_no,viptype_name,sale_way,discount,wmtype_no,wmtype_name ";
                oParam.sTableName = "vip_typeinfo";
                // Always filtered by softid; viptype_no narrows the filter only when it is
                // non-blank, with single quotes doubled.
                sb.AppendFormat(" and softid={0}", condition.softid);
                if (!string.IsNullOrWhiteSpace(condition.viptype_no))
                {
                    sb.AppendFormat(" and viptype_no='{0}'",condition.viptype_no.Replace("'", "''"));
                }
                oParam.sOverKey = "viptype_no";
                oParam.sOrderBy = "viptype_no";
                oParam.softid = condition.softid;
                oParam.sWhere = sb.ToStringEx();
                // ISaliSrv chooses between the two paging helpers, both called with false as the
                // second argument; both results go through ToModels the same way.
                if(StaticModel.ISaliSrv)
                {
                    MILELOR.Food.Model.PageQueryResult plst = DalCommand.GetPageData(oParam, false);
                    oResult.iPageSize = plst.iPageSize;
                    oResult.LstResult = ToModels(plst.dts);
                }
                else
                {
                    MILELOR.Food.Model.PageQueryResult plst = DalCommand.MySqlGetPageData(oParam, false);
                    oResult.iPageSize = plst.iPageSize;
                    oResult.LstResult = ToModels(plst.dts);
                }
            }
            catch (Exception ex)
            {
               // On failure LstResult is set to null and errMsg is left unset, so callers must
               // check for null rather than an empty list.
               oResult.bResult = false;
               oResult.LstResult = null;
               Log.WriteLog(this.GetType(), ex);
            }
            return oResult;
        }
        /// <summary>
        /// Returns an empty list for a null table. discount is converted to decimal, softid to int,
        /// and the other columns to strings.
        /// </summary>
        private List<vip_typeinfo> ToModels (DataTable dts)
        {
            List<vip_typeinfo> olst = new List<vip_typeinfo>();
            vip_typeinfo omodel = null;
            if (dts != null)
            {
                foreach (DataRow row in dts.Rows )
                { 
                omodel = new vip_typeinfo();
                omodel.softid = Utils.ToIntEx(row["softid"]);
                omodel.viptype_no = Utils.ToStringEx(row["viptype_no"]);
                omodel.viptype_name = Utils.ToStringEx(row["viptype_name"]);
                omodel.sale_way = Utils.ToStringEx(row["sale_way"]);
                omodel.discount = Utils.ToDecimal(row["discount"]);
                omodel.wmtype_no = Utils.ToStringEx(row["wmtype_no"]);
                omodel.wmtype_name = Utils.ToStringEx(row["wmtype_name"]);
                olst.Add(omodel);
                }
            }
            return olst;
        }

        public BizResult UpdatePwd(vip_infoParam condition)
        {
            BizResult oResult = new BizResult();
            try
            {
                // Same pattern as ExistsTELPhone: the DAL result is returned, and the local object
                // only carries the error.
                oResult = VipInfo.UpdatePwd(condition);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return oResult;
        }
        public BizResult SelVipNo(int softid)
        {
            BizResult oResult = new BizResult();
            try
            {
                // The DAL result for the softid is returned whole; on exception only bResult and
                // errMsg are set.
                oResult = VipInfo.SelVipNo(softid);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return oResult;
        }
        public BizResult GetSortMax(int softid)
        {
            BizResult oResult = new BizResult();
            try
            {
                // Same wrapping as SelVipNo, asking the DAL for the softid's GetSortMax value.
                oResult = VipInfo.GetSortMax(softid);
            }
            catch (Exception ex)
            {
                oResult.bResult = false;
                oResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipInfo), ex);
            }
            return oResult;
        }

        /// <summary>
        /// 查询会员积分细则
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<Vip_IntegralRule> GetIntegralRule(vip_infoParam condition)
        {
            PageQueryResult<Vip_IntegralRule> result = new PageQueryResult<Vip_IntegralRule>();
            try
            {
                // Only LstResult is filled on success; bResult is left at whatever the new result
                // object holds.
                result.LstResult = VipInfo.GetIntegralRule(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 会员积分兑换率设置
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<Model.Vip_IntegralRule> GetRateType(vip_infoParam condition)
        {
            PageQueryResult<Vip_IntegralRule> result = new PageQueryResult<Vip_IntegralRule>();
            DAL.ZalmeRia.VipInfo.DalVipIntegral rule = new DAL.ZalmeRia.VipInfo.DalVipIntegral();
            // Reads the rate setting for the softid through the ZalmeRia integral DAL into Result,
            // not LstResult. There is no try/catch, so exceptions reach the caller.
            result.Result = rule.GetModel(condition.softid);
            return result;
        }

        /// <summary>
        /// 查询会员积分兑换细则
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<vip_integraldou> GetIntegralDou(vip_infoParam condition)
        {
            PageQueryResult<vip_integraldou> result = new PageQueryResult<vip_integraldou>();
            // There is no try/catch here either, so DAL exceptions, or a null VipInfo, reach the
            // caller.
            result.LstResult = VipInfo.GetIntegralDou(condition);

            return result;
        }


        /// <summary>
        /// Dispatches the extra queries by bizType. GetVipInfo routes to GetVipType, so it returns
        /// the member type list, and unmatched values fall to the base Comand.
        /// </summary>
        public override object Comand(vip_infoParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetVipInfo:
                    return this.GetVipType(condition);
               
                case BizType.UpdatePwd:
                    return this.UpdatePwd(condition);
                case BizType.SelVipNo:
                    return this.SelVipNo(condition.softid);
                case BizType.SelIntegraRule:
                    return this.GetIntegralRule(condition);
                case BizType.SelVipRate:
                    return this.GetRateType(condition);
                case BizType.SelIntegraDou:
                    return this.GetIntegralDou(condition);
                case BizType.GetVipMaxSort:
                    return this.GetSortMax(condition.softid);
                case BizType.ExistsTELPhone:
                    return this.ExistsTELPhone(condition);
             
      
                default:
                    return base.Comand(condition);
            }
        }
        /// <summary>
        /// Delegates to the DAL isPay check for a member and sheet number, without exception
        /// handling.
        /// </summary>
        public bool IsPay(int softid, string vipNo, string sheetNo)
        {
            return VipInfo.isPay(softid,vipNo,sheetNo);
        }


    }
}
