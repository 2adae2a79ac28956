/*
 * Fetches the menu master list by sending a BizType.查询 request for pos_menu_master, with the
 * software id and a page size of -1. It goes through the cloud or local proxy, depending on
 * SysParam.IsCloudModel. An exception becomes a failed result with its message and is written to
 * both logs.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Windows.Forms;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizPosMenu
    {
        #region 查询菜单
        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<pos_menu_master> GetPosMenu(bool authret =false)
        {
            // The result is created up front so that the catch block has an object to mark as
            // failed when the proxy call throws.
            PageQueryResult<pos_menu_master> bizResult = new PageQueryResult<pos_menu_master>();
            pos_menu_master param = new pos_menu_master();
            try
            {
                param.bizType = BizType.查询;
                param.softid = SysParam.softId;
                param.iPageSize = -1;
                if (SysParam.IsCloudModel)
                {
                    bizResult = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_menu_master>(pubQueryModel.pos_menu_master, param);
                }
                else
                {
                    bizResult = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_menu_master>(pubQueryModel.pos_menu_master, param);
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosMenu), ex);
                BizLog.WriteLog(typeof(BizPosMenu), ex);
            }
            return bizResult;
        }

        #endregion
    }
}
