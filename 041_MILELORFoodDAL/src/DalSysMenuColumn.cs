/*
 * Reads and replaces the column layout of a menu, stored as sys_menu_column rows keyed by softid,
 * menu_id, role_id and menu_type. GetModel returns the role's own displayed columns, or the role
 * '0' default columns when the role has none. The rows are ordered by cls_sort as a number and
 * mapped through the inherited DataRowToModel. Update deletes the stored rows for the key of the
 * first list item, then inserts every item again. All of these commands go to
 * DBHelperMySQL.ExecuteSqlTran in one call, with the delete first.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    public class DalSysMenuColumn : SysMenuColumnCommon, ISysMenuColumn
    {
        /// <summary>
        ///  根据权限和菜单获取菜单列
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<sys_menu_columnResult> GetModel(sys_menu_columnParam param)
        {
            // The union is wrapped in a derived table (tt) so that the final ORDER BY sorts the
            // combined own and default rows.
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(" select * from  ");
            sqlstr.Append(" ( ");
            sqlstr.Append(" select   menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_check,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button  ");
            sqlstr.Append(" from sys_menu_column  ");
            sqlstr.Append(" where softid=@softid and  menu_id=@menu_id  and role_id=@role_id  and  cls_display='1'");
            // menuType is optional: when it is null or whitespace, no menu_type condition is added
            // and columns of every menu type of the menu are returned. The same check guards all
            // three appends, so both branches and the subquery are always filtered alike.
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                sqlstr.Append(" and menu_type=@menu_type ");
            }
            // UNION also drops rows that are identical in all selected columns.
            sqlstr.Append(" union ");
            sqlstr.Append(" select   menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_check,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button  ");
            sqlstr.Append(" from sys_menu_column  ");
            sqlstr.Append(" where  softid=@softid and  menu_id=@menu_id and role_id='0'  ");
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                sqlstr.Append(" and menu_type=@menu_type ");
            }
            // Role '0' rows act as the default layout: they are taken only when the role has no
            // displayed rows of its own for this menu. The subquery uses the same softid and
            // menu_type filters, so only own rows of the requested softid and type hide the default.
            sqlstr.Append(" and    cls_display='1' and  menu_id not in (select   menu_id from sys_menu_column  where softid=@softid and menu_id=@menu_id and role_id=@role_id and  cls_display='1' ");
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                sqlstr.Append(" and menu_type=@menu_type ");
            }
            sqlstr.Append(" )  ");
            sqlstr.Append(" )tt  ");
            // cls_sort is text (Update saves it as a two-character VarChar), so it is cast to a
            // number. This makes '10' sort after '9' instead of before '2'.
            sqlstr.Append(" order by cast(cls_sort  as signed) ");
            // @menu_type is always bound, even when the built SQL does not reference it.
            MySqlParameter[] cmdParams = new MySqlParameter[]{
               new MySqlParameter("@softid",MySqlDbType.Int32),
                new MySqlParameter("@menu_id",MySqlDbType.VarChar,10),
                new MySqlParameter("@role_id",MySqlDbType.VarChar,30),
                   new MySqlParameter("@menu_type",MySqlDbType.VarChar,30)
            };
            cmdParams[0].Value = param.softid;
            cmdParams[1].Value = param.menuId;
            cmdParams[2].Value = param.roleId;
            cmdParams[3].Value = param.menuType;
            global::System.Data.DataTable dt = DBHelperMySQL.QueryTable(sqlstr.ToString(), cmdParams);

            return DataRowToModel(dt);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="value"></param>
        public void Update(List<sys_menu_columnResult> value)
        {
            // The delete and every insert are collected here and run together by one
            // ExecuteSqlTran call, with the delete first.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            var sql = new StringBuilder();
            sql.Clear();
            sql.Append("delete from sys_menu_column ");
            sql.Append(" where   softid=@softid and menu_id=@menu_id and menu_type=@menu_type and role_id=@role_id");
            var insertparam = new MySqlParameter[]
            {
                new MySqlParameter("@softid",MySqlDbType.Int32),
                new MySqlParameter("@menu_id",MySqlDbType.VarChar,10),
                new MySqlParameter("@menu_type",MySqlDbType.VarChar,30),
                new MySqlParameter("@role_id",MySqlDbType.VarChar,30),
            };
            // The delete key comes from the first item only. Rows of other roles, menus or menu
            // types stay, and the role '0' defaults are removed only when that item's RoleId is
            // '0'.
            insertparam[0].Value = value.FirstOrDefault().softid;
            insertparam[1].Value = value.FirstOrDefault().MenuId;
            insertparam[2].Value = value.FirstOrDefault().MenuType;
            insertparam[3].Value = value.FirstOrDefault().RoleId;
            cmdList.Add(new CommandInfo(insertparam, sql.ToString()));

            // Each item is inserted with its own key values, but only the first item's key was
            // deleted. A list that mixes keys therefore leaves the old rows of the other keys in
            // place next to the new ones.
            foreach (var model in value)
            {
                // Clearing the builder does not affect earlier commands, because they received the
                // string from sql.ToString(), not the builder itself.
                sql.Clear();
                sql.Append("insert into sys_menu_column(");
                sql.Append("softid,menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_display,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button,cls_check)");
                sql.Append(" values (");
                sql.Append("@softid,@menu_id,@menu_type,@cls_id,@cls_name,@cls_def_name,@cls_display,@cls_sort,@is_read,@is_enter,@is_print,@cls_type,@cls_alignment,@cls_width,@cls_format,@role_id,@cls_sum,@cls_button,@cls_check)");
                insertparam = new MySqlParameter[]
                {
                 new MySqlParameter("@softid",MySqlDbType.Int32),
                new MySqlParameter("@menu_id",MySqlDbType.VarChar,10),
                new MySqlParameter("@menu_type",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_id",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_name",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_def_name",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_display",MySqlDbType.VarChar,1),
                new MySqlParameter("@cls_sort",MySqlDbType.VarChar,2),
                new MySqlParameter("@is_read",MySqlDbType.VarChar,1),
                new MySqlParameter("@is_enter",MySqlDbType.VarChar,1),
                new MySqlParameter("@is_print",MySqlDbType.VarChar,1),
                new MySqlParameter("@cls_type",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_alignment",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_width",MySqlDbType.Int32,4),
                new MySqlParameter("@cls_format",MySqlDbType.VarChar,30),
                new MySqlParameter("@role_id",MySqlDbType.VarChar,30),
                new MySqlParameter("@cls_sum",MySqlDbType.VarChar,1),
                new MySqlParameter("@cls_button",MySqlDbType.VarChar,1),
                new MySqlParameter("@cls_check",MySqlDbType.VarChar,1)
                };
                insertparam[0].Value = model.softid;
                insertparam[1].Value = model.MenuId;
                insertparam[2].Value = model.MenuType;
                insertparam[3].Value = model.ClsId;
                // DisplayName and DisplaydefName are saved as cls_name and cls_def_name.
                insertparam[4].Value = model.DisplayName;
                insertparam[5].Value = model.DisplaydefName;
                // cls_display is forced to '1', so every saved column passes GetModel's display
                // filter. A column left out of the list is deleted rather than stored as hidden.
                insertparam[6].Value = "1";
                // Sort goes into the two-character cls_sort text column, which GetModel casts to a
                // number when ordering.
                insertparam[7].Value = model.Sort;

                insertparam[8].Value = model.isRead;
                insertparam[9].Value = model.isEnter;
                insertparam[10].Value = model.isPrint;
                insertparam[11].Value = model.clsType;
                insertparam[12].Value = model.Alignment;
                insertparam[13].Value = model.Width;
                insertparam[14].Value = model.Format;
                insertparam[15].Value = model.RoleId;
                insertparam[16].Value = model.isSum;
                // isAddButton is saved as cls_button.
                insertparam[17].Value = model.isAddButton;
                insertparam[18].Value = model.isCheck;
                cmdList.Add(new CommandInfo(insertparam, sql.ToString()));
            }


            DBHelperMySQL.ExecuteSqlTran(cmdList);
        }
    }
}
