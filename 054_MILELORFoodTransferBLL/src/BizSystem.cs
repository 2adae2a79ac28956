/*
 * Static helpers that sync system parameters and POS flow numbers between the cloud service and
 * the local database. Cloud reads go through AliSrvProxy using the shared SysParam software id and
 * branch, while local work goes through DalSystem, DalUpdata and DalCommon. SaveJhQty fetches
 * flow-pool data from the cloud, and InsertsysTBranchInfoNum encodes it into local system values.
 * GetJhNo derives a terminal number from hashed hardware identifiers. IsAddPosSheetno combines
 * that number with the cloud's maximum POS flow to seed a local pos_sheetno row for today. Most
 * methods catch and log exceptions and report failure through empty strings, zero, false or
 * BizResult flags.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Transfer.DAL;
using MILELOR.Utility;
using System.Data;
using MILELOR.SrvProxy;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.Transfer.BLL
{
    public class BizSystem
    {
        /// <summary>
        /// 获取服务器参数
        /// </summary>
        /// <param name="sysId">参数ID</param>
        /// <returns></returns>
        public static string GetAliValue(string sysId, bool isHq = false)
        {
            // Only strValue is returned, so a failed request or an exception yields an empty
            // string, indistinguishable from an empty stored value.
            BizResult result = new BizResult();
            string strValue = string.Empty;

            sys_systemParam sysModel = new sys_systemParam();
            try
            {
                sysModel.softid = SysParam.softId;
                sysModel.branchNo = SysParam.BranchNo;
                sysModel.bizType = BizType.SysValue;
                sysModel.sys_id = sysId;
                result = AliSrvProxy.WebRequest(pubQueryModel.Sys, sysModel);
                if(result.bResult)
                {
                    strValue = Utils.ToStringEx(result.oResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return strValue;
        }

        /// <summary>
        /// 更新CMTRANS表状态
        /// </summary>
        /// <returns></returns>
        public static BizResult UpdateCmtrans()
        {
            BizResult result = new BizResult();

            try
            {
                int softId = SysParam.softId;
                DalUpdata dalSys = new DalUpdata();
                // Delegates entirely to DalUpdata for the current software id, and the returned
                // bool becomes bResult.
                result.bResult = dalSys.UpdateCmtrans(softId);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 本地业务系统参数保存
        /// </summary>
        /// <param name="condition">参数实体</param>
        /// <returns>true成功，false失败</returns>
        public static bool SaveValue(sys_systemParam condition)
        {
            bool result = false;
            try
            {
                DalSystem sysDal = new DalSystem();
                // Returns false both when Add reports failure and when it throws.
                result = sysDal.Add(condition);
            }
            catch (System.Exception ex)
            {
                result = false;
                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取业务系统配置
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="sysid">参数ID</param>
        /// <returns>参数SYSVALUE(1020:POS当班流水，1017:柜台流水池信息)</returns>
        public static string GetValue(string softid, string sysid)
        {
            string result = string.Empty;
            try
            {
                DalCommon sysDal = new DalCommon();
                // Returns an empty string if the DAL call throws; the exception is written as a
                // debug entry.
                result = sysDal.GetValue(softid, sysid);
            }
            catch (System.Exception ex)
            {
                Log.WriteDebug(typeof(TransCommon), ex);
            }
            return result;
        }

        /// <summary>
        /// 查询集合流水池节点
        /// </summary>
        /// <returns></returns>
        public static BizResult SaveJhQty()
        {
            BizResult result = new BizResult();
            sys_jhParam jhParam = new sys_jhParam();
            try
            {
                // The first request carries no chItemId and the second sets it to "14". jhParam is
                // reused, so the other fields are identical for both requests.
                jhParam.softid = SysParam.softId;
                jhParam.branch_no = SysParam.BranchNo;
                jhParam.bizType = BizType.GetJhQty;
                result = AliSrvProxy.WebRequest(pubQueryModel.SysJh, jhParam);
                if (result.bResult)
                {
                    // Each successful reply is written locally; InsertsysTBranchInfoNum also
                    // overwrites result.bResult with the outcome of its saves.
                    InsertsysTBranchInfoNum(result);
                }

                jhParam.softid = SysParam.softId;
                jhParam.branch_no = SysParam.BranchNo;
                jhParam.bizType = BizType.GetJhQty;
                jhParam.chItemId = "14";
                // Replacing result here means the returned value reflects only this second request
                // and the saves that follow it.
                result = AliSrvProxy.WebRequest(pubQueryModel.SysJh, jhParam);
                if (result.bResult)
                {
                    InsertsysTBranchInfoNum(result);
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 根据上传表包信息生成 范围流水参数
        /// </summary>
        /// <param name="result"></param>
        private static void InsertsysTBranchInfoNum(BizResult result)
        {
            try
            {
                int PosNum = 0;
                // oResult is read as a JSON string and mapped to sysTBranchInfoNum; a null mapping
                // skips every save.
                sysTBranchInfoNum value = JsonHelp.ToObject<sysTBranchInfoNum>(Utils.ToStringEx(result.oResult));
                if (value != null)
                {
                    // ch_pos_num becomes the start value, stored under 1017, or under 1021 when
                    // the reply's ch_itemId is 14. Each stored value is passed through
                    // IOEDString.Request with its own key before saving.
                    PosNum = Utils.ToIntEx(value.ch_pos_num);

                    //柜台流水起始
                    sys_systemParam BranchStart = new sys_systemParam()
                    {
                        softid = MILELOR.Food.Model.SysParam.softId,
                        is_disp = "1",
                        sys_value = IOEDString.Request(Utils.ToStringEx(PosNum), "KEY_PLACEHOLDER_J")
                    };
                    // Replies with item 14 use sys ids 1021 and 1022 instead of 1017 and 1020, so
                    // the two requests from SaveJhQty fill separate parameter slots.
                    if (value.ch_itemId == 14)
                    {
                        BranchStart.sys_id = Utils.ToStringEx(1021);
                    }
                    else
                    {
                        BranchStart.sys_id = Utils.ToStringEx(1017);
                    }
                    result.bResult = BizSystem.SaveValue(BranchStart); 

                    //POS当班流水
                    sys_systemParam PosUsed = new sys_systemParam()
                    {
                        softid = MILELOR.Food.Model.SysParam.softId,
                        is_disp = "1",
                        sys_value = IOEDString.Request(Utils.ToStringEx(value.pos_num_used), "KEY_PLACEHOLDER_S"),
                        sys_id = Utils.ToStringEx(1020)
                    };
                    if (value.ch_itemId == 14)
                    {
                        PosUsed.sys_id = Utils.ToStringEx(1022);
                    }
                    else
                    {
                        PosUsed.sys_id = Utils.ToStringEx(1020);
                    }
                    // bResult ends up holding only the outcome of the last save, so an earlier
                    // failed save is overwritten.
                    result.bResult = BizSystem.SaveValue(PosUsed);
                }
                // The end value under 1019 is saved only when the start count is 0. For example,
                // ch_pos_num 0 with branch_end 500 stores an encoded 500, while ch_pos_num 200
                // skips this save.
                if (PosNum == 0 && value != null)
                {
                    //柜台流水结束
                    result.bResult = BizSystem.SaveValue(new sys_systemParam()
                    {
                        softid = MILELOR.Food.Model.SysParam.softId,
                        is_disp = "1",
                        sys_value = IOEDString.Request(Utils.ToStringEx(value.branch_end), "KEY_PLACEHOLDER_T"),
                        sys_id = Utils.ToStringEx(1019)
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }
        }

        /// <summary>
        /// 清除本地数据
        /// </summary>
        public static BizResult ClearDataDB()
        {
            BizResult result = new BizResult();

            try
            {
                int softId = SysParam.softId;
                DalUpdata dalSys = new DalUpdata();
                // Clears local data for the current software id through DalUpdata; what gets
                // removed is decided there.
                result.bResult = dalSys.ClearDB(softId);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return result;
        }

        /// <summary>
        /// 云端查询POS近期流水
        /// </summary>
        /// <returns></returns>
        public static int GetAliPosMaxFlow()
        {
            BizResult result = new BizResult();
            int iMaxFlow = 0;

            sys_systemParam sysModel = new sys_systemParam();
            try
            {
                sysModel.softid = SysParam.softId;
                sysModel.branchNo = SysParam.BranchNo;
                // Today's date as an eight-digit yyyyMMdd string, so the cloud returns today's
                // maximum for this branch and terminal.
                sysModel.oper_date = DateTime.Now.ToString("yyyyMMdd");
                // Each call to GetJhNo repeats the hardware hashing and the DAL lookup.
                sysModel.jh = GetJhNo();
                sysModel.bizType = BizType.PosMax;
                result = AliSrvProxy.WebRequest(pubQueryModel.Sys, sysModel);
                if (result.bResult)
                {
                    // Converted with Utils.ToIntEx. Zero is returned on failure or exception, and
                    // IsAddPosSheetno treats zero as nothing to seed.
                    iMaxFlow = Utils.ToIntEx(result.oResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return iMaxFlow;
        }

        /// <summary>
        /// 获取集合JHNO
        /// </summary>
        /// <returns></returns>
        public static string GetJhNo()
        {
            string jhValue = string.Empty; ;
            sys_jhParam jhParam = new sys_jhParam();
            try
            {
                HardwareEx sn = new HardwareEx();
                // Terminal fingerprint: the MD5 of the CPU id, disk id and computer name
                // concatenated.
                string strTerminal = HashEncode.GetMD5(sn.GetCpuID() + sn.GetDiskId() + sn.GetComputerName());

                //1.首先采用服务器端计算方式，计算唯一标识
                jhParam.softid = SysParam.softId;
                jhParam.branch_no = SysParam.BranchNo;
                jhParam.jh_terminal = strTerminal;
                jhParam.bizType = BizType.GetNo;
                DalSystem dalSys = new DalSystem();
                // Looked up by software id, branch and fingerprint; an empty value triggers the
                // fallback fingerprint below.
                jhValue = dalSys.GetJhNo(jhParam);

                if (string.IsNullOrEmpty(jhValue))
                {
                    try
                    {
                        // The fallback swaps the disk id for the BIOS number. If reading the
                        // hardware throws, only the computer name is hashed.
                        strTerminal = HashEncode.GetMD5(sn.GetCpuID() + sn.GetBIOSNumber() + sn.GetComputerName());
                    }
                    catch
                    {
                        strTerminal = HashEncode.GetMD5(sn.GetComputerName());
                    }
                    jhParam.softid = SysParam.softId;
                    jhParam.branch_no = SysParam.BranchNo;
                    jhParam.jh_terminal = strTerminal;
                    jhParam.bizType = BizType.GetNo;

                    jhValue = dalSys.GetJhNo(jhParam);

                }


            }
            catch (Exception ex)
            {
                // An exception outside the inner fallback leaves jhValue empty, or holding
                // whatever the first lookup returned.
                Log.WriteLog(typeof(BizSystem), ex);
            }


            return jhValue;
        }

        /// <summary>
        /// Seeds today's local POS flow row from the cloud. A row is added only when the local
        /// maximum for this softid, date, branch and terminal is 0 and the cloud maximum is
        /// positive. For example, cloud 57 with local 0 adds max_flow 57, while local 12 adds
        /// nothing. Exceptions from the DAL calls are not caught here.
        /// </summary>
        public static void IsAddPosSheetno()
        {
            DalSystem dalSys = new DalSystem();
            int iMaxFlow = GetAliPosMaxFlow();
            int softid = SysParam.softId;
            string oper_date = DateTime.Now.ToString("yyyyMMdd");
            string branchNo = SysParam.BranchNo;
            // Computed separately from the call inside GetAliPosMaxFlow, and used for both the
            // local lookup and the inserted row.
            string jh_no = GetJhNo();
            int aliMax = dalSys.GetPosSortMax(softid, oper_date, branchNo, jh_no);
            if (aliMax == 0 && iMaxFlow > 0)
            {
                dalSys.Add(new pos_sheetnoParam()
                {
                    softid = softid,
                    branch_no = branchNo,
                    jh_no = jh_no,
                    max_flow = iMaxFlow,
                    oper_date = oper_date
                });
            }
        }
    }
}
