/*
 * Converts a DataTable of column display settings into sys_menu_columnResult objects, one per row,
 * mapping database column names such as cls_id, cls_sort and cls_button onto differently named
 * properties such as ClsId, Sort and isAddButton.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SysMenuColumnCommon : BaseCommon
    {
        /// <summary>
        /// Requires a non-null table that contains all seventeen listed columns. No null or
        /// Contains check is made, so a null table or a missing column throws instead of returning
        /// a partial list.
        /// </summary>
        protected virtual List<sys_menu_columnResult> DataRowToModel(DataTable dts)
        {
            List<sys_menu_columnResult> result = new List<sys_menu_columnResult>();
            sys_menu_columnResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_menu_columnResult();
                model.ClsId = dr["cls_id"].ToStringEx();
                model.DisplayName = dr["cls_name"].ToStringEx();
                model.DisplaydefName = dr["cls_def_name"].ToStringEx();
                model.isCheck = dr["cls_check"].ToStringEx();
                // Sort and Width are the only integer properties here, and every other field is
                // read as a string.
                model.Sort = dr["cls_sort"].ToIntEx();
                model.isRead = dr["is_read"].ToStringEx();
                model.isEnter = dr["is_enter"].ToStringEx();
                model.isPrint = dr["is_print"].ToStringEx();
                model.clsType = dr["cls_type"].ToStringEx();
                model.Alignment = dr["cls_alignment"].ToStringEx();
                model.Width = dr["cls_width"].ToIntEx();
                model.Format = dr["cls_format"].ToStringEx();
                model.MenuId = dr["menu_id"].ToStringEx();
                model.MenuType = dr["menu_type"].ToStringEx();
                model.RoleId = dr["role_id"].ToStringEx();
                model.isSum = dr["cls_sum"].ToStringEx();
                model.isAddButton = dr["cls_button"].ToStringEx();
                result.Add(model);
            }
            return result;
        }
    }
}
