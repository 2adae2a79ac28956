/*
 * Business layer for basic configuration codes. Each operation wraps one call on Manager.SysCode
 * in a try/catch and reports success, or the exception message, through a BizResult or
 * PageQueryResult, logging any exception. Callers can use the CRUD overrides directly or go
 * through Comand, which routes pay-way lookups to GetPayWay and passes every other bizType to the
 * base class. Exists is the only call here with no exception handling.
 */
using System;
using System.Collections.Generic;

using MILELOR.Food.DAL.System;
using System.Data;

using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 业务层  基本配置设置
    /// </summary>
    public class BizSysCode : IBase<sys_codeParam, BizResult>
    {
         /// <summary>
        /// 业务层  基本配置设置 新增
        /// </summary>
        /// <param name="condition"></param>
        public override BizResult Insert(sys_codeParam condition)
        {

            //声明结果
            BizResult br = new BizResult();
            #region 异常判断
            // Add is called as a statement, so bResult is true whenever it returns without
            // throwing.
            try
            {
                Manager.SysCode.Add(condition);
                br.bResult = true;
            }
            catch (Exception ex)
            {
                // On failure the exception message is handed back in errMsg and the exception is
                // logged, so the caller gets a result instead of an exception.
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            #endregion

            return br;
        }

        /// <summary>
        /// 业务层  基本配置设置 删除
        /// </summary>
        /// <param name="condition"></param>
        public override BizResult Delete(sys_codeParam condition)
        {
            //声明结果
            BizResult br = new BizResult();
            #region 异常判断
            // The delete is keyed by softid, code_type converted to int with Utils.ToIntEx, and
            // code_no.
            try
            {

                // As in Update, the result is the one the delete returns.
                br.bResult = Manager.SysCode.Delete(condition.softid, Utils.ToIntEx(condition.code_type), condition.code_no);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            #endregion

            return br;
        }

        /// <summary>
        /// 业务层 基本配置设置 更新
        /// </summary>
        /// <param name="condition"></param>
        public override BizResult Update(sys_codeParam condition)
        {
            //声明结果
            BizResult br = new BizResult();

            #region 异常判断
            try
            {
                // Unlike Insert, bResult is whatever the DAL Update returns, so a false from the
                // DAL comes back with errMsg left unset.
                br.bResult = Manager.SysCode.Update(condition);
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            #endregion

            return br;
        }

        /// <summary>
        /// 基本配置设置 分页获取数据结果集
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<sys_codeParam> GetPageLst(sys_codeParam condition)
        {
            PageQueryResult<sys_codeParam> br = new PageQueryResult<sys_codeParam>();


            try
            {
                // i starts at -1 and is overwritten by the DAL's out value, which is what gets
                // copied into iPageSize.
                int i = -1;
                List<sys_codeParam> lstRet = Manager.SysCode.GetPageLst(condition, out i);
                // When the DAL returns null, bResult, LstResult and iPageSize keep their initial
                // values and no error message is set.
                if (lstRet!=null)
                {
                    br.iPageSize = i;
                    br.LstResult = lstRet;
                    br.bResult = true;
                }
               

            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysCode), ex);
            }
            return br;
        }



        /// <summary>
        /// Passes straight through to the DAL with no try/catch, so a database exception reaches
        /// the caller.
        /// </summary>
        public bool Exists(int softid, int code_type, string code_no)
        {
            return Manager.SysCode.Exists(softid, code_type, code_no);
        }


        /// <summary>
        /// 获取支付方式
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private BizResult GetPayWay(sys_codeParam condition)
        {
            BizResult br = new BizResult();
            try
            {
                // Looks the code up by softid, code_type and code_no. Only the first row's
                // code_value column is used. With no rows, bResult keeps its initial value and
                // oResult stays unset.
                DataTable dt=Manager.SysCode.GetSysCodeValue(condition.softid, condition.code_type, condition.code_no);
                if (dt != null && dt.Rows.Count>0)
                {
                    br.bResult =true;
                     br.oResult=dt.Rows[0]["code_value"];
                }
            }
            catch (Exception ex)
            {
                br.bResult = false;
                br.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysCode), ex);
            }
            return br;
        }


        /// <summary>
        /// 系统设置 ->基本配置 的业务出口
        /// </summary>
        /// <param name="condition">参数</param>
        /// <returns></returns>
        public override object Comand(sys_codeParam condition)
        {
            // NotContain and sy_jcPayway share the GetPayWay branch. Any other bizType goes to the
            // base class handler.
            switch (condition.bizType)
            {
                //支付方式
                case BizType.NotContain:
                case BizType.sy_jcPayway:
                    return this.GetPayWay(condition);
                  
                default:
                    return base.Comand(condition);
            }
        }



    }
}
