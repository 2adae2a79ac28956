/*
 * Business wrapper for menu button codes (sys_menuCodeParam) that passes work to
 * Manager.SysMenuCode and reports the outcome through BizResult or PageQueryResult. An item's
 * position is held in code_value as a numeric string. Deleting passes the rows SelectMenu returns
 * for the deleted position to Update. Moving up or down swaps code_value between an item and its
 * neighbour and saves both in one Update call. Comand maps bizType values to these operations and
 * passes unlisted types to the base class.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.System
{
    public class BizSysMenuCode : IBase<sys_menuCodeParam, BizResult>
    {

        public override BizResult Insert(sys_menuCodeParam condition)
        {
            BizResult rs = new BizResult();
            try
            {
                // Saves condition.paramLst rather than condition itself, so the caller must fill
                // that batch; exceptions give bResult false with the exception message.
                rs.bResult = Manager.SysMenuCode.Add(condition.paramLst);
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }

        public override BizResult Delete(sys_menuCodeParam condition)
        {
            BizResult rs = new BizResult();
            try
            {

                // The deleted item's position is read from code_value before the row is removed;
                // it is passed to SelectMenu to choose the rows saved afterwards.
                int value = condition.code_value.ToIntEx();

                //删除菜单
                if (Manager.SysMenuCode.Delete(condition.softid, condition.branch_no, condition.jh_no, condition.code_no, condition.code_type, condition.menu_type))
                {
                    //删除
                    List<sys_menuCodeParam> oLst = Manager.SysMenuCode.SelectMenu(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, value.ToIntEx());

                    // When SelectMenu returns null or an empty list, the delete alone counts as
                    // success; a failed Manager delete returns false with no errMsg.
                    if (oLst != null && oLst.Count > 0)
                    {
                        rs.bResult = Manager.SysMenuCode.Update(oLst);
                    }
                    else
                        rs.bResult = true;
                    //重新排序
                }
                else
                {
                    rs.bResult = false;
                }
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }

        public override BizResult Update(sys_menuCodeParam condition)
        {
            BizResult rs = new BizResult();

            try
            {
                // Saves the single condition row; exceptions give bResult false with the exception
                // message.
                rs.bResult = Manager.SysMenuCode.Update(condition);
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }


        public override BizResult Approve(sys_menuCodeParam condition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the terminal listing, bResult is set true even when the manager returns a null
        /// list; on failure only the exception message is logged.
        /// </summary>
        public override PageQueryResult<sys_menuCodeParam> GetPageLst(sys_menuCodeParam condition)
        {
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();

            try
            {
                int iPageSize = -1;
                List<sys_menuCodeParam> lstResult = Manager.SysMenuCode.GetPageLst(condition,out iPageSize);

                result.iPageSize = iPageSize;
                result.LstResult = lstResult;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取默认菜单按钮数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<sys_menuCodeParam> GetDefaultPageLst(sys_menuCodeParam condition)
        {
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();
            try
            {
                int totalCount = -1;
                // Builds a DALSysMenuCode directly instead of going through Manager; the total
                // count comes back through the ref argument into iPageSize.
                result.LstResult = new DAL.DALSysMenuCode().GetDefaultPageLst(condition, ref totalCount);
                result.iPageSize = totalCount;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 获取菜单功能最大序号
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <param name="codeType"></param>
        /// <param name="menuType"></param>
        /// <returns></returns>
        public BizResult GetSysMenuSort(int softId, string branchNo, string jhNo, string codeType, string menuType)
        {
            BizResult rs = new BizResult();

            try
            {
                // Returns the manager's largest position number in oResult; on failure bResult is
                // false and errMsg stays unset.
                rs.oResult = Manager.SysMenuCode.GetSysMenuSort(softId, branchNo, jhNo, codeType, menuType);
                rs.bResult = true;
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }
        /// <summary>
        /// 菜单上移
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SetPreMenu(sys_menuCodeParam condition)
        {
            BizResult rs = new BizResult();

            try
            {
                // Example: code_value "3" gives p 2, the item at position 2 takes "3" and
                // condition takes "2", and both are saved together; code_value "1" gives p 0 and
                // the "已是第一个" message.
                int p = condition.code_value.ToIntEx() - 1;
                if (p > 0)
                {
                    sys_menuCodeParam preMenu = Manager.SysMenuCode.SelectMenuS(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, p);
                    // If SelectMenuS finds no row at position p, this dereference throws and the
                    // catch returns bResult false without a message.
                    preMenu.code_value = condition.code_value;
                    List<sys_menuCodeParam> oLst = new List<sys_menuCodeParam>();
                    oLst.Add(preMenu);
                    // condition is changed in place, so the caller's object carries the new
                    // position after the call.
                    condition.code_value = p.ToStringEx();
                    oLst.Add(condition);
                    rs.bResult = Manager.SysMenuCode.Update(oLst);
                }
                else
                {
                    rs.errMsg = "已是第一个";
                    rs.bResult = false;
                }
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }
        /// <summary>
        /// 菜单下移
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SetDownMenu(sys_menuCodeParam condition)
        {
            BizResult rs = new BizResult();
            try
            {
                //获取最大序号
                int p = condition.code_value.ToIntEx();
                // Example with po 5: code_value 5 passes the test, the lookup for 6 finds nothing,
                // and the method returns "已是最后一个" without saving; code_value 3 makes the item at 4
                // take "3" and condition take "4".
                int po = Manager.SysMenuCode.GetSysMenuSort(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type);
                if (p <= po)
                {
                    p++;
                    sys_menuCodeParam downMenu = Manager.SysMenuCode.SelectMenuS(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, p);
                    List<sys_menuCodeParam> oLst = new List<sys_menuCodeParam>();
                    if (downMenu != null)
                    {
                        downMenu.code_value = condition.code_value;
                        oLst.Add(downMenu);
                    }
                    else
                    {
                        rs.errMsg = "已是最后一个";
                        rs.bResult = false;
                        return rs;
                    }
                    condition.code_value = p.ToStringEx();
                    oLst.Add(condition);
                    rs.bResult = Manager.SysMenuCode.Update(oLst);
                }
                else
                {
                    rs.errMsg = "已是最后一个";
                    rs.bResult = false;
                }
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }

        public BizResult GetSysCodeGrant(int softId, string codeKey)
        {
            BizResult rs = new BizResult();
            try
            {
                // Passes softId and codeKey to the manager and returns its result in oResult;
                // Comand below has no case that calls this method.
                rs.oResult = Manager.SysMenuCode.GetSysCodeGrant(softId, codeKey);
                rs.bResult = true;
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return rs;
        }

        public override object Comand(sys_menuCodeParam condition)
        {
            // BranchPos here fetches the largest menu position, unlike its use in BizSysLocalJh;
            // BQUERY returns the default button list, add and save map to Insert and Update, and
            // all other types, Delete and paging included, go to base.Comand.
            switch (condition.bizType)
            {
                case BizType.BranchPos: //获取菜单功能最大序号
                    return GetSysMenuSort(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type);
                case BizType.setPreMenu://菜单上移
                    return SetPreMenu(condition);
                case BizType.setDownMenu://菜单下移
                    return SetDownMenu(condition);
                case BizType.BQUERY:
                    return GetDefaultPageLst(condition);
                case BizType.add:
                    return Insert(condition);
                case BizType.save:
                    return Update(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
