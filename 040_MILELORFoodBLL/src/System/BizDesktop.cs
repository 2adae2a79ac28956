/*
 * Serves the per-user function menu of the desktop: it bulk-saves menu settings and reads the menu
 * list for a soft id under the current role and operator. The Desktop property picks one of two
 * data-access classes from the static ISaliSrv flag on every read, so each call goes to whichever
 * store the flag names at that moment. Insert, Delete, Update and Approve throw
 * NotImplementedException, and Inserts is the write path.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.System
{
    public class BizDesktop : IBase<sys_menu_userParam, BizResult>
    {
       
        /// <summary>
        /// Builds a new data-access object on every read and caches nothing, so a change to
        /// ISaliSrv takes effect on the next call.
        /// </summary>
        protected IDesktop Desktop
        {
            get
            {
                if (MILELOR.Food.Model.Static.StaticModel.ISaliSrv) 
                {
                  return  new MILELOR.Food.DAL.ZalmeRia.System.DalDesktop();
                }
                else
                {
                 return   new MILELOR.Food.DAL.System.DalDesktop();
                }
            }
        }

        public override BizResult Insert(sys_menu_userParam criteria)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 功能菜单批量修改
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public BizResult Inserts(List<sys_menu_userParam> criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The whole list goes to the data layer in one call. Any exception becomes bResult
                // false with its message and is written to the log.
                Desktop.Add(criteria);
                result.bResult = true;
            }
            catch (Exception err)
            {
                result.bResult = false;
                result.errMsg = err.Message;
                Log.WriteLog(typeof(BizDesktop), err);
            }
            return result;
        }

        public override BizResult Delete(sys_menu_userParam criteria)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(sys_menu_userParam criteria)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(sys_menu_userParam criteria)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<sys_menu_userParam> GetPageLst(sys_menu_userParam criteria)
        {
            PageQueryResult<sys_menu_userParam> result = new PageQueryResult<sys_menu_userParam>();
            // A blank role id is replaced by "0", and that value stays in SysParam after this
            // call.
            if (string.IsNullOrWhiteSpace(SysParam.roleId))
            {
                SysParam.roleId = "0";
            }
            // There is no try/catch here, so an exception from GetList reaches the caller.
            result.LstResult = Desktop.GetList(criteria.softid, SysParam.roleId, SysParam.operId);
        
            return result;
        }
    }
}
