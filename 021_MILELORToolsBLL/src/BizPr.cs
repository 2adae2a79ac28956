/*
 * Handles price adjustment sheets through the local DalPr or, when the cross flag is set, through
 * the remote service. GetSheet and GetData choose the source per call, while the other methods
 * wrap DalPr and log and swallow exceptions, returning a default value. UpLoadData chains them: it
 * reads local sheet data, sends it to the service, and applies the returned sheetCheck records
 * with CheckSheet and then CTB.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Tools.Model;
using MILELOR.Tools.BLL;
using MILELOR.Tools.DAL;

namespace MILELOR.Tools.BLL
{
    public class BizPr
    {
        /// <summary>
        /// A single DalPr per BizPr instance, shared by every method.
        /// </summary>
        DalPr dal = new DalPr();
        /// <summary>
        /// 获取价格调整单
        /// </summary>
        /// <returns></returns>
        public List<string> GetSheet(DateTime startDate, DateTime endDate,string sheetNo="",string operId ="",bool isCross = false)
        {
            List<string> ret = new List<string>();
            try
            {
                pr_param p = new pr_param();
                p.softid = SysPara.softid;
                p.branch_no = SysPara.BranchNo;
                p.sheet_no = sheetNo;
                p.oper_id = operId;
                // Dates become whole-day strings with an exclusive end, and time parts of the
                // inputs are dropped. For example, startDate on day 5 and endDate on day 7 give
                // day 5 00:00:00 up to day 8 00:00:00.
                p.startDate = startDate.ToString("yyyy-MM-dd ")+"00:00:00";
                p.endDate = endDate.AddDays(1).ToString("yyyy-MM-dd ")+"00:00:00";
                // With isCross the same parameters go to the service; otherwise DalPr answers
                // locally.
                if (isCross)
                {
                    string jsonParam = JsonHelp.ToString(p);
                    String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                    String md5 = HashEncode.GetMD5(senddata);
                    Result netret = PosProxy.NetRequest(Condition.GetPrSheet, senddata, md5,SysPara.Key);
                    if (netret.bResult)
                    {
                        Result newRet = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx(false));
                        // The ?. comparison treats a null newRet as failure, so ret stays an empty
                        // list.
                        if (newRet?.bResult == true)
                        {
                            ret = JsonHelp.ToObject<List<string>>(newRet.oResult.ToStringEx(false));
                        }
                    }
                }
                else
                {
                    ret = dal.GetSheet(p);
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }
        /// <summary>
        /// 查询时 创建没有创建的单据记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="jh"></param>
        /// <returns></returns>
        public string CreatePrSheet(int softid, String branchNo,String jh)
        {
            String ret = string.Empty;
            try
            {
                // Returns the string DalPr produces, or an empty string when it throws.
                ret = dal.CreatePrSheet( softid, branchNo, jh);
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public pr_result GetData(pr_param param,bool isAll = false,bool isCross =false)
        {
            // ret stays null on any failure, and UpLoadData takes null as its signal to send
            // nothing.
            pr_result ret = null;
            Result netret = new Result();
            try
            {
                if (isCross)
                {
                    string jsonParam = JsonHelp.ToString(param);
                    String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                    String md5 = HashEncode.GetMD5(senddata);
                    netret = PosProxy.NetRequest(Condition.GetPrData, senddata, md5, SysPara.Key);
                    if (netret.bResult)
                    {
                        // The inner Result's oResult holds the pr_result as JSON.
                        Result newRet = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx(false));
                        if (newRet.bResult)
                        {
                            ret = JsonHelp.ToObject<pr_result>(newRet.oResult.ToStringEx(false));
                        }
                    }
                }
                else
                {
                    // isAll is passed only to DalPr; the remote branch does not send it.
                    ret = dal.GetData(param,isAll);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <returns></returns>
        public bool Add(int softid,string branchNo,string jh,pr_master master, List<pr_detail> details)
        {
            bool ret = false;
            try
            {
                // The result is false both when DalPr reports failure and when it throws.
                ret= dal.Add(softid, branchNo, jh, master, details);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return ret;
        }



        /// <summary>
        /// 回收商品
        /// </summary>
        public void CheckSheet(int softid,string branchNo,List<sheetCheck> checks) {
            try
            {
                // Exceptions are logged here and not passed to the caller.
                dal.CheckSheet(softid, branchNo, checks);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(),ex);
            }
        }
        /// <summary>
        /// 重置结束日期
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="checks"></param>
        public void CTB(int softid, string branchNo, List<sheetCheck> checks)
        {
            try
            {
                dal.CTB(softid, branchNo, checks);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 上传数据
        /// </summary>
        /// <returns></returns>
        public void UpLoadData(int softid, string branchNo, string jh)
        {
            Result netret = new Result();
            try
            {
                pr_param param = new pr_param();
                param.softid = softid;
                param.branch_no = branchNo;

                // Reads local data only (isCross false, isAll false), then stamps softid and
                // branch_no so the service receives them inside the payload.
                var indata = GetData(param, false, false);
                if (indata != null)
                {
                    indata.softid = softid;
                    indata.branch_no = branchNo;
                }
                // If indata is null, nothing is sent.
                if (indata == null)
                {
                    return;
                }
                string jsonParam = JsonHelp.ToString(indata);
                String senddata = IOEDString.Request(jsonParam, SysPara.Key.Substring(0, 8));
                String md5 = HashEncode.GetMD5(senddata);
                netret = PosProxy.NetRequest(Condition.AddPr, senddata, md5,SysPara.Key);
                if (netret.bResult)
                {
                    Result newRet = JsonHelp.ToObject<Result>(netret.oResult.ToStringEx(false));
                    if (newRet.bResult)
                    {
                        // The service replies with sheetCheck records, applied locally with
                        // CheckSheet first and CTB second. Both are called on dal directly, so
                        // their exceptions reach this method's catch instead of the wrappers' own
                        // logging. A null or empty reply changes nothing locally.
                        var retMasters = JsonHelp.ToObject<List<sheetCheck>>(newRet.oResult.ToStringEx(false));
                        if (retMasters?.Count > 0)
                        {
                            dal.CheckSheet(softid, branchNo, retMasters);
                            dal.CTB(softid, branchNo, retMasters);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
    }
}
