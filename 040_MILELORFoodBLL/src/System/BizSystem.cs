/*
 * Reads and writes system parameters through Manager.System, wrapping each call so that failures
 * come back as bResult false with the exception message. Several static helpers rely on the static
 * SysParam company and branch. Whether the code runs as the server, given by StaticModel.ISaliSrv,
 * changes which softid GetPageLst uses and whether UpdateCmtrans runs at all. Comand maps bizType
 * values to these helpers and to BizAliSystem.GetPosMaxFlow.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;


namespace MILELOR.Food.BLL.System
{
    public class BizSystem : IBase<sys_systemParam, BizResult>
    {
        public static BizResult GetSysValue(int softid, string branchNo, string sysId, bool blocalsystem = false)
        {
            BizResult result = new BizResult();
            try
            {
                // The stored value is turned into text with ToStringEx. Errors are returned but
                // not logged here, unlike in Update and Insert.
                result.oResult = Manager.System.GetModel(softid, branchNo, sysId).ToStringEx();
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public static List<sys_system_branchParam> GetSysInfos()
        {
            // Uses whatever SysParam.softId and SysParam.BranchNo hold at the time of the call.
            return Manager.System.GetModels(SysParam.softId, SysParam.BranchNo);
        }

        public static BizResult Update(List<sys_system_branchParam> param)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.System.Update(param);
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
        ///  server端不下载数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static BizResult UpdateCmtrans(int softid)
        {
            BizResult result = new BizResult();
            try
            {
                //根据后台标记，后台不允许更新数据
                if (StaticModel.ISaliSrv)
                {
                    result.errMsg = "后台数据无需从哪下载";
                }
                else
                {
                    // Elsewhere the DAL's boolean answer becomes bResult.
                    result.bResult = Manager.System.UpdateCmtrans(softid);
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

        public override BizResult Insert(sys_systemParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.System.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public BizResult InsertJh(sys_systemParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Same shape as Insert, but goes through AddJh.
                result.bResult = Manager.System.AddJh(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public override PageQueryResult<sys_systemParam> GetPageLst(sys_systemParam condition)
        {
            PageQueryResult<sys_systemParam> result = new PageQueryResult<sys_systemParam>();
            try
            {
                //主服务时，softid取condition中的softid
                int? softid = SysParam.softId;
                if (StaticModel.ISaliSrv)
                {
                    softid = condition.softid;
                }

                List<sys_systemParam> list = Manager.System.GetModel(softid, condition.branchNo);
                result.LstResult = list;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizSystem), ex);
            }
            return result;
        }

        public static BizResult TestNet()
        {
            BizResult result = new BizResult();
            // Returns success without doing any work, so a reply alone shows the service can be
            // reached.
            result.bResult = true;
            return result;
        }

        public override object Comand(sys_systemParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.Bizrule_systems_query://单条条件查询sys system
                case BizType.single_query:
                    // Both query bizTypes read one value by softid, branchNo and sys_id.
                    return BizSystem.GetSysValue(condition.softid, condition.branchNo, condition.sys_id, false);

                case BizType.TestNet:
                    return BizSystem.TestNet();

                case BizType.PosMax:
                    return BizAliSystem.GetPosMaxFlow(condition.softid, condition.branchNo, condition.oper_date, condition.jh);

                case BizType.DownParam:
                    // DownParam triggers UpdateCmtrans, which refuses to run on the server.
                    return BizSystem.UpdateCmtrans(condition.softid);
                     
                default:
                    return base.Comand(condition);
            }
        }
    }
}
