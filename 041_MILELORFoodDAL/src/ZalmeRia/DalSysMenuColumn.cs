/*
 * Reads and saves the column layout of a menu in sys_menu_column, per software id and role.
 * GetModel returns a role's displayed columns. When that role has none, it falls back to the rows
 * stored under role '0'. Update replaces a role's column set by deleting its rows and inserting
 * the given list. Update writes cls_display as '1' on every row, which is the value GetModel
 * filters on, so a saved set comes back on the next GetModel for that role.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalSysMenuColumn : SysMenuColumnCommon, ISysMenuColumn
    {
        /// <summary>
        /// Builds a UNION of two selects over the same columns, one for the requested role and one
        /// for role '0'. It wraps them in a derived table so the combined rows are sorted once.
        /// UNION also drops rows that are identical in both halves.
        /// </summary>
        public List<sys_menu_columnResult> GetModel(sys_menu_columnParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from  ");
            strSql.Append(" ( ");
            strSql.Append(" select   menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_check,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button  ");
            strSql.Append(" from sys_menu_column  ");
            strSql.Append(" where softid=@softid and  menu_id=@menu_id  and role_id=@role_id  and  cls_display='1'");
            // menu_type is filtered only when the caller gives one; a blank menuType returns the
            // columns of every menu type for this menu.
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                strSql.Append(" and menu_type=@menu_type ");
            }
            strSql.Append(" union ");
            strSql.Append(" select   menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_check,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button  ");
            strSql.Append(" from sys_menu_column  ");
            strSql.Append(" where  softid=@softid and  menu_id=@menu_id and role_id='0'  ");
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                strSql.Append(" and menu_type=@menu_type ");
            }
            // The role '0' half is only kept when the role has no displayed rows for this menu at
            // all; this subquery uses the same softid and menu_type filters as the role's own
            // half.
            strSql.Append(" and    cls_display='1' and  menu_id not in (select   menu_id from sys_menu_column  where softid=@softid and menu_id=@menu_id and role_id=@role_id and  cls_display='1' ");
            if (!string.IsNullOrWhiteSpace(param.menuType))
            {
                strSql.Append(" and menu_type=@menu_type ");
            }
            strSql.Append(" )  ");
            strSql.Append(" )tt  ");
            // cls_sort is text, so it is cast to int to sort by number: values '2' and '10' come
            // out as 2 then 10, where a text sort would put '10' first.
            strSql.Append(" order by cast(cls_sort  as int) ");
            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@menu_id", SqlDbType.VarChar,10),
					new SqlParameter("@role_id", SqlDbType.VarChar,30),
                    new SqlParameter("@menu_type", SqlDbType.VarChar,30)
                                        
					};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.menuId;
            parameters[2].Value = param.roleId;
            // @menu_type is always supplied, though the SQL only refers to it when menuType is not
            // blank.
            parameters[3].Value = param.menuType;
            var db = new DbHelper(param.softid);
            // The result table is turned into models by DataRowToModel, inherited from
            // SysMenuColumnCommon.
            var ds = db.QueryTable(strSql.ToStringEx(), parameters);
            return DataRowToModel(ds);

        }
        /// <summary>
        /// Queues one delete, then one insert per item, and runs them together through
        /// ExecuteSqlTran, so the role's old rows are removed before the new ones are written. The
        /// list must hold at least one item: on an empty list FirstOrDefault gives null, and
        /// reading its softid throws before anything is sent.
        /// </summary>
        public void Update(List<sys_menu_columnResult> value)
        {
            List<CommandInfo> sqllist = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            strSql.Append("delete from sys_menu_column ");
            strSql.Append(" where   softid=@softid and menu_id=@menu_id and menu_type=@menu_type and role_id=@role_id");
            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@menu_id", SqlDbType.VarChar,10),
                        new SqlParameter("@menu_type", SqlDbType.VarChar,30),
					new SqlParameter("@role_id", SqlDbType.VarChar,30)
					};
            // The delete key comes from the first item only, so items with another softid, menu,
            // type or role are inserted without their existing rows being removed.
            parameters[0].Value =value.FirstOrDefault().softid;
            parameters[1].Value = value.FirstOrDefault().MenuId;
            parameters[2].Value = value.FirstOrDefault().MenuType;
            parameters[3].Value = value.FirstOrDefault().RoleId;
            sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            foreach (var item in value)
            {
                strSql.Clear();
                strSql.Append("insert into sys_menu_column(");
                strSql.Append("softid,menu_id,menu_type,cls_id,cls_name,cls_def_name,cls_display,cls_sort,is_read,is_enter,is_print,cls_type,cls_alignment,cls_width,cls_format,role_id,cls_sum,cls_button,cls_check)");
                strSql.Append(" values (");
                strSql.Append("@softid,@menu_id,@menu_type,@cls_id,@cls_name,@cls_def_name,@cls_display,@cls_sort,@is_read,@is_enter,@is_print,@cls_type,@cls_alignment,@cls_width,@cls_format,@role_id,@cls_sum,@cls_button,@cls_check)");

                // Each insert gets its own new parameter array, so every queued command carries
                // the values of its own item.
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@menu_id", SqlDbType.VarChar,10),
                    new SqlParameter("@menu_type", SqlDbType.VarChar,30),
					new SqlParameter("@cls_id", SqlDbType.VarChar,30),
					new SqlParameter("@cls_name", SqlDbType.VarChar,30),
					new SqlParameter("@cls_def_name", SqlDbType.VarChar,30),
					new SqlParameter("@cls_display", SqlDbType.VarChar,1),
					new SqlParameter("@cls_sort", SqlDbType.VarChar,2),
					new SqlParameter("@is_read", SqlDbType.VarChar,1),
					new SqlParameter("@is_enter", SqlDbType.VarChar,1),
					new SqlParameter("@is_print", SqlDbType.VarChar,1),
					new SqlParameter("@cls_type", SqlDbType.VarChar,30),
					new SqlParameter("@cls_alignment", SqlDbType.VarChar,30),
					new SqlParameter("@cls_width", SqlDbType.Int),
					new SqlParameter("@cls_format", SqlDbType.VarChar,30),
					new SqlParameter("@role_id", SqlDbType.VarChar,30),
					new SqlParameter("@cls_sum", SqlDbType.VarChar,1),
					new SqlParameter("@cls_button", SqlDbType.VarChar,1),
					new SqlParameter("@cls_check", SqlDbType.VarChar,1)};
                parameters[0].Value = item.softid;
                parameters[1].Value = item.MenuId;
                parameters[2].Value = item.MenuType;
                parameters[3].Value = item.ClsId;
                parameters[4].Value = item.DisplayName;
                parameters[5].Value = item.DisplaydefName;
                // cls_display is set to '1' whatever the item holds, matching the cls_display
                // filter in GetModel.
                parameters[6].Value = "1";
                // @cls_sort is two characters wide, so a sort position is stored as text no longer
                // than '99'.
                parameters[7].Value = item.Sort;
                parameters[8].Value = item.isRead;
                parameters[9].Value = item.isEnter;
                parameters[10].Value = item.isPrint;
                parameters[11].Value = item.clsType;
                parameters[12].Value = item.Alignment;
                parameters[13].Value = item.Width;
                parameters[14].Value = item.Format;
                parameters[15].Value = item.RoleId;
                parameters[16].Value = item.isSum;
                parameters[17].Value = item.isAddButton;
                parameters[18].Value = item.isCheck;
                sqllist.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            }
            // The connection is chosen from the first item's softid, the same one used for the
            // delete key.
            DbHelper db = new DbHelper(value.FirstOrDefault().softid);
            db.ExecuteSqlTran(sqllist);

        }
    }
}
