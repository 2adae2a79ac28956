/*
 * Reads a system parameter value and the GetPosMaxflow value through the ZalmeRia DalSystem, and
 * routes sys_systemParam requests to them by bizType. Both return the DAL value converted to a
 * string in BizResult.oResult and report exceptions through bResult and errMsg. Unmatched bizType
 * values fall through to the base Comand.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.System
{
    ///<summary>
    /// 系统设置
    ///</summary>
    public class BizAliSystem : IBase<sys_systemParam, BizResult>
    {
        /// <summary>
        /// 获取系统参数值
        /// </summary>
        /// <returns></returns>
        public static  BizResult GetSysValue(int softid, string branchNo,string sysId)
        {
            BizResult result = new BizResult();
            MILELOR.Food.DAL.ZalmeRia.System.DalSystem dal = new DAL.ZalmeRia.System.DalSystem();
            try
            {
              // ToStringEx turns the DAL value into a string, so oResult carries a string on
              // success. Exceptions here are reported in the result but not logged.
              result.oResult=dal.GetModel(softid,branchNo,sysId).ToStringEx();
              result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public static BizResult GetPosMaxFlow(int softid, string branchNo, string operDate, string jh)
        {
            BizResult result = new BizResult();
            MILELOR.Food.DAL.ZalmeRia.System.DalSystem dal = new DAL.ZalmeRia.System.DalSystem();
            try
            {
                // The operation date and the jh value are passed to the DAL unchanged; a new
                // DalSystem is created per call.
                result.oResult = dal.GetPosMaxflow(softid, branchNo, operDate, jh).ToStringEx();
                result.bResult = true; 
            }
            catch (Exception ex)
            { 
            result.bResult = false;
            result.errMsg = ex.Message;
            }
            return result;
        }



        public override object Comand(sys_systemParam condition)
        {
            
            switch (condition.bizType)
            {
                case BizType.GetPosMaxFlow:
                    return GetPosMaxFlow(condition.softid, condition.branchNo,condition.oper_date,condition.jh);
                // Both enum members share the GetSysValue path and use sys_id as the parameter
                // key.
                case BizType.取得系统参数:
                case BizType.GetSysValue:
                    return GetSysValue(condition.softid, condition.branchNo, condition.sys_id);
                default:
                    return base.Comand(condition);
            }
        }





    }
}
