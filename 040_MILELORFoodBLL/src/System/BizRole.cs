/*
 * Manages roles and their menu grants for a company identified by softid. Insert, update, delete
 * and grant saves go through one DalRole held per instance, and each wraps failures into a
 * BizResult. The list and lookup methods build a PageQueryParam and read sys_role or sys_rolegrant
 * through DalCommand.GetPageData as one large page. GetRoleGrants chains GetRoleGrantTable and
 * GetRoleGrantModel to turn grant rows into sys_rolegrantParam objects.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.DAL.System;
using MILELOR.Food.DAL;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.System
{
    public class BizRole : IBase<sys_roleParam, BizResult>
    {
        /// <summary>
        /// One DalRole per BizRole instance, reused by all the write and existence methods below.
        /// </summary>
        DalRole dalRole = new DalRole();

        public override BizResult Insert(sys_roleParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                // The id is assigned here, before Add, from DalCommand.GetTableMax over
                // sys_role.role_id for this softid, so any role_id the caller set is replaced.
                criteria.role_id = this.GetMaxRoleId(criteria.softid);

                dalRole.Add(criteria);

                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizRole), ex);
            }
            return result;
        }

        public override BizResult Delete(sys_roleParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                dalRole.Delete(criteria.softid,criteria.role_id);

                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizRole), ex);
            }

            return result;
        }

        public override BizResult Update(sys_roleParam criteria)
        {
            BizResult result = new BizResult();
            try
            {
                dalRole.Update(criteria);

                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizRole), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="roleId">-1所有</param>
        /// <returns></returns>
        public DataTable GetRoleLst(int softid, int roleId = -1)
        {
            string sWhere = string.Empty;
            // A negative roleId, such as the default -1, leaves sWhere empty. For example, roleId
            // 3 with softid 7 gives " and softid=7 and role_id=3".
            if (roleId >= 0)
                sWhere = " and softid=" + softid + " and role_id=" + roleId;

            PageQueryParam param = new PageQueryParam();

            param.iPageIndex = 1;
            // Page index 1 with a page size of 10000 reads up to 10000 rows in one call; any rows
            // beyond that are not returned.
            param.iPageSize = 10000;
            param.sFiled = "role_id,role_name,pos_grant";
            param.sOrderBy = "role_id";
            param.sTableName = "sys_role";
            param.sOverKey = "role_id";
            param.sWhere = sWhere;
            param.softid = softid;
            return DalCommand.GetPageData(param, false).dts;
        }

        public string GetPosGrant(int roleId)
        {
            string posGrant = string.Empty;
            PageQueryParam param = new PageQueryParam();
            param.iPageIndex = 1;
            param.iPageSize = 10000;
            param.sFiled = "role_id,role_name,pos_grant";
            param.sOrderBy = "role_id";
            param.sTableName = "sys_role";
            param.sOverKey = "role_id";
            // The filter here is role_id alone.
            param.sWhere = " and role_id=" + roleId;
            DataTable dts = DalCommand.GetPageData(param, false).dts;
            if (dts != null)
            {
                // Only the first row's pos_grant is kept. With a null table or no rows, the result
                // stays the empty string.
                foreach (DataRow dr in dts.Rows)
                {
                    posGrant = Utils.ToStringEx(dr["pos_grant"]);
                    break;
                }
            }

            return posGrant;
        }

        //根据企业编码获取表最大值
        public int GetMaxRoleId(int softid)
        {
            return DalCommand.GetTableMax(softid, "sys_role", "role_id");
        }

        /// <summary>
        /// Existence is checked by role name within the company, not by id.
        /// </summary>
        public bool Exists(int softid, string roleName)
        {
            return dalRole.Exists(softid, roleName);
        }

        public List<sys_rolegrantParam> GetRoleGrants(int roleId)
        {
            // Reads the raw grant rows for the role, then maps them; the returned list is never
            // null.
            return GetRoleGrantModel(GetRoleGrantTable(roleId));
        }

        private List<sys_rolegrantParam> GetRoleGrantModel(DataTable dts)
        {
            List<sys_rolegrantParam> list = new List<sys_rolegrantParam>();
            sys_rolegrantParam model = null;
            // A null table yields an empty list. Each row becomes one object with only menu_id and
            // menu_grant filled.
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new sys_rolegrantParam();
                    model.menu_id = Utils.ToStringEx(dr["menu_id"]);
                    model.menu_grant = Utils.ToStringEx(dr["menu_grant"]);
                    list.Add(model);
                }
            }
            return list;
        }

        private DataTable GetRoleGrantTable(int roleId)
        {
            PageQueryParam param = new PageQueryParam();
            param.iPageIndex = 1;
            param.iPageSize = 10000;
            param.sFiled = " menu_id,menu_grant ";
            param.sOrderBy = "menu_id";
            param.sTableName = "sys_rolegrant";
            param.sOverKey = "menu_id";
            // Rows come back ordered by menu_id, so the mapped list keeps that order.
            param.sWhere = " and  role_id=" + roleId;
            return DalCommand.GetPageData(param,false).dts;
        }

        public BizResult SaveRoleGrant(List<sys_rolegrantParam> roleGrants,string posGrants)
        {
            BizResult result = new BizResult();
            try
            {
                // The grant list and the POS grant string are passed together in one DAL call; how
                // they are stored is left to DalRole.
                dalRole.AddRoleGrant(roleGrants, posGrants);

                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizRole), ex);
            }
            return result;
        }

        public BizResult CopyRoleGrant(int softid, int fromRoleId,int toRoleId)
        {
            BizResult result = new BizResult();
            try
            {
                // Copies the grants of fromRoleId to toRoleId within the softid in one DAL call.
                // Errors come back as bResult false with the message, and are logged.
                dalRole.CopyRoleGrant(softid, fromRoleId,toRoleId);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;

                Log.WriteLog(typeof(BizRole), ex);
            }

            return result;
        }
    }
}
