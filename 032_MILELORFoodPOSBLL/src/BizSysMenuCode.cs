/*
 * Business-layer operations on menu code entries, each delegating to a freshly created
 * DALSysMenuCode and turning any exception into a result object with bResult false, after logging
 * it. Entries are grouped by softid, branch_no, jh_no, code_type and menu_type, and code_value
 * holds an entry's position in that group as a numeric string. Delete re-sorts the remaining
 * entries after removing one. The up and down moves swap positions with the neighbouring entry by
 * writing both records in one list Update. SetDownMenu uses GetSysMenuSort's value as the last
 * valid position, while SetPreMenu treats 1 as the first.
 */
using MILELOR.Food.DAL;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls; even within one method, each DAL
    /// step runs on its own new DALSysMenuCode.
    /// </summary>
    public class BizSysMenuCode
    {
        /// <summary>
        /// Hands the DAL the list in condition.paramLst rather than condition itself, so several
        /// entries can be inserted in one call; on exception the message is copied into errMsg.
        /// </summary>
        public BizResult Insert(sys_menuCodeParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = new DALSysMenuCode().Add(condition.paramLst);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }

            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult Delete(sys_menuCodeParam condition)
        {
            BizResult result = new BizResult();

            try
            {
                int iSort = Utils.ToIntEx(condition.code_value);

                // The delete is keyed by the six identifying fields; code_value is not part of the
                // key and is used only afterwards to find the entries to re-sort.
                bool bDelete = new DALSysMenuCode().Delete(condition.softid, condition.branch_no, condition.jh_no, condition.code_no, condition.code_type, condition.menu_type);

                //删除后更新排序
                if (bDelete)
                {
                    // Looks up entries of the same group using the deleted entry's position, e.g.
                    // deleting the entry with code_value "3" queries with 3, and writes the
                    // returned list back through the list overload of Update. An empty or null
                    // list means nothing needs renumbering and counts as success.
                    List<sys_menuCodeParam> paramLst = new DALSysMenuCode().SelectMenu(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, Utils.ToIntEx(condition.code_value));
                    if (paramLst != null && paramLst.Count > 0)
                    {
                        result.bResult = new DALSysMenuCode().Update(paramLst);
                    }
                    else
                    {
                        result.bResult = true;
                    }
                }
                else
                {
                    // The DAL reported no delete, so no re-sort is attempted and errMsg is left
                    // unset.
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }

            return result;
        }



        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult Update(sys_menuCodeParam condition)
        {
            BizResult result = new BizResult();

            try
            {
                // Single-record overload of the DAL Update, unlike the list overload used by
                // Delete and the move methods.
                result.bResult = new DALSysMenuCode().Update(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取菜单树
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<sys_menuCodeParam> GetDefaultPageLst(sys_menuCodeParam condition)
        {
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();
            int totalCount = -1;
            try
            {
                List<sys_menuCodeParam> paramLst = new DALSysMenuCode().GetDefaultPageLst(condition, ref totalCount);
                // The DAL's total record count comes back in iPageSize, not in a separate count
                // field; it stays -1 if the DAL leaves the ref argument unchanged.
                result.iPageSize = totalCount;
                result.LstResult = paramLst;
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
        /// 获取菜单分页数据结果
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<sys_menuCodeParam> GetPageLst(sys_menuCodeParam condition)
        {
            PageQueryResult<sys_menuCodeParam> result = new PageQueryResult<sys_menuCodeParam>();
            int totalCount = -1;
            try
            {
                // Same shape as GetDefaultPageLst, but it calls the DAL's paged query, whose count
                // comes back through an out argument.
                List<sys_menuCodeParam> paramLst = new DALSysMenuCode().GetPageLst(condition, out totalCount);
                result.iPageSize = totalCount;
                result.LstResult = paramLst;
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
        /// 获取菜单排序号记录
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="branchNo"></param>
        /// <param name="jhNo"></param>
        /// <param name="codeType"></param>
        /// <param name="menuType"></param>
        /// <returns></returns>
        public BizResult GetSysMenuSort(int softId, string branchNo, string jhNo, string codeType, string menuType)
        {
            BizResult result = new BizResult();
            try
            {
                // oResult holds the value the DAL returns for the group; SetDownMenu makes the
                // same call and uses it as the last position. Unlike the write methods, the catch
                // below leaves errMsg unset.
                result.oResult = new DALSysMenuCode().GetSysMenuSort(softId, branchNo, jhNo, codeType, menuType);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return result;
        }

        /// <summary>
        /// 系统菜单上移
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SetPreMenu(sys_menuCodeParam condition)
        {
            BizResult result = new BizResult();

            try
            {
                // The target position is one before the current one, e.g. code_value "3" gives 2;
                // a current value of 1 gives 0 and is rejected below.
                int codeValue = Utils.ToIntEx(condition.code_value) - 1;

                if (codeValue > 0)
                {                    
                    // Fetches the entry now at the target position and gives it the current
                    // position, so the two entries trade places.
                    sys_menuCodeParam preParam = new DALSysMenuCode().SelectMenuS(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, codeValue);
                    preParam.code_value = condition.code_value;

                    List<sys_menuCodeParam> paramLst = new List<sys_menuCodeParam>();
                    paramLst.Add(preParam);
                    // The caller's condition object is changed to the new position before the
                    // write and stays changed whatever Update returns.
                    condition.code_value = Utils.ToStringEx(codeValue);
                    paramLst.Add(condition);

                    // Both swapped entries go to one list Update, so their outcome is reported as
                    // a single bResult.
                    result.bResult = new DALSysMenuCode().Update(paramLst);
                }
                else
                {
                    result.errMsg = "已是第一个";
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return result;
        }

        /// <summary>
        /// 系统菜单下移
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SetDownMenu(sys_menuCodeParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The target position is one after the current one, e.g. code_value "4" gives 5.
                int codeValue = Utils.ToIntEx(condition.code_value) + 1;

                int iSor = new DALSysMenuCode().GetSysMenuSort(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type);
                // Moves only while the target does not pass the value from GetSysMenuSort: with
                // that value at 5, "4" swaps with the entry at 5, while "5" gives 6 and is refused
                // as already last.
                if(codeValue <= iSor)
                {                   
                    // Same swap as SetPreMenu, with the entry below taking the current position.
                    sys_menuCodeParam preParam = new DALSysMenuCode().SelectMenuS(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type, codeValue);
                    preParam.code_value = condition.code_value;

                    List<sys_menuCodeParam> paramLst = new List<sys_menuCodeParam>();
                    paramLst.Add(preParam);
                    condition.code_value = Utils.ToStringEx(codeValue);
                    paramLst.Add(condition);

                    result.bResult = new DALSysMenuCode().Update(paramLst);
                }
                else
                {
                    result.errMsg = "已是最后一个";
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return result;
        }

        /// <summary>
        /// 编码可修改级别
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="codeKey"></param>
        /// <returns></returns>
        public BizResult GetSysCodeGrant(int softId, string codeKey)
        {
            BizResult result = new BizResult();
            try
            {
                // oResult carries whatever the DAL returns for softId and codeKey; errMsg is not
                // set on failure.
                result.oResult = new DALSysMenuCode().GetSysCodeGrant(softId, codeKey);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizSysMenuCode), ex);
            }
            return result;
        }
    }
}
