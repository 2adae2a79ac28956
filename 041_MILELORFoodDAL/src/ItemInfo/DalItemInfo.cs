/*
 * Reads and writes bi_item dish rows in MySQL for one softid at a time, together with related
 * menu, class, supplier, side-dish and picture lookups. Add, Update and Delete, and a few
 * single-row reads, bind values through MySqlParameter arrays filled by index. Most list reads
 * instead build SQL text by string formatting: each string value goes through EscapeSql first, and
 * integer values are formatted in directly. The list reads turn their DataTable into bi_itemParam
 * models through the inherited ToModel. Paged reads hand DalCommand.MySqlGetPageData a
 * PageQueryParam holding fields, tables, a where fragment that begins with " and ", a key column
 * and an order column. GetMenuItemLst and GetPageLst can also attach picture bytes from the Images
 * folder when the btnShowItemPic setting is "true".
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 餐厅主档-菜单-商品信息
    /// </summary>
    public class DalItemInfo : ItemInfoCommon, IDalItemInfo
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_itemParam model)
        {
            // Inserts one bi_item row. The column list, the placeholder list and the parameter
            // array must stay in the same order, because values are assigned below by array index.
            // Adding a column means adding it in all three places and shifting every later index.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_item(");
            strSql.Append("softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vipdesk_prc,togo_prc,house_prc,viphouse_prc,base_prc,dist_prc,out_prc1,out_prc2,out_prc3,out_prc4,out_prc5,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,product_area,do_time,temp_flag,snack_flag,currentprc_flag,foodcssc_flag,big_barcode,big_inprc,big_saleprc,big_vipprc,big_baseprc,big_distprc,print_flag,print_lable,weigh_flag,cs_flag,itemcs_flag,item_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@item_id,@cls_no,@brand_no,@item_flag,@item_subno,@item_barcode,@item_name,@item_alias,@py_code,@unit_no,@maxunit_no,@unit_factor,@item_size,@in_prc,@sale_prc,@vipdesk_prc,@togo_prc,@house_prc,@viphouse_prc,@base_prc,@dist_prc,@out_prc1,@out_prc2,@out_prc3,@out_prc4,@out_prc5,@sup_no,@item_status,@integral_rate,@sale_flag,@stock_flag,@zk_flag,@item_sort,@product_area,@do_time,@temp_flag,@snack_flag,@currentprc_flag,@foodcssc_flag,@big_barcode,@big_inprc,@big_saleprc,@big_vipprc,@big_baseprc,@big_distprc,@print_flag,@print_lable,@weigh_flag,@cs_flag,@itemcs_flag,@item_memo,@last_date,@last_change)");
            // Parameter i here pairs with value i below: index 0 is softid, index 1 is item_id and
            // index 53 is last_change, so there are 54 parameters in all.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@brand_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@item_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@item_subno", MySqlDbType.VarChar,30),
					new MySqlParameter("@item_barcode", MySqlDbType.VarChar,30),
					new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@item_alias", MySqlDbType.VarChar,100),
					new MySqlParameter("@py_code", MySqlDbType.VarChar,100),
					new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@maxunit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@unit_factor", MySqlDbType.Decimal,13),
					new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
					new MySqlParameter("@in_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@vipdesk_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@togo_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@house_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@viphouse_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@base_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@dist_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc1", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc2", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc3", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc4", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc5", MySqlDbType.Decimal,13),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@item_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@integral_rate", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@stock_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@zk_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@item_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@product_area", MySqlDbType.VarChar,100),
					new MySqlParameter("@do_time", MySqlDbType.Decimal,13),
					new MySqlParameter("@temp_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@snack_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@currentprc_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@foodcssc_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@big_barcode", MySqlDbType.VarChar,30),
					new MySqlParameter("@big_inprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_saleprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_vipprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_baseprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_distprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@print_lable", MySqlDbType.VarChar,1),
					new MySqlParameter("@weigh_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@cs_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@itemcs_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@item_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4)};
            // softid is both a stored column and the scope passed to the two DalCommand helpers
            // used further down.
            parameters[0].Value = model.softid;

            // The model's own item_id is ignored. The inserted id is whatever
            // DalCommand.GetTableMax returns for this softid, table and column. Add returns only a
            // bool, so the new id is not passed back to the caller.
            parameters[1].Value = DalCommand.GetTableMax(model.softid, "bi_item", "item_id");
            parameters[2].Value = model.cls_no;
            parameters[3].Value = model.brand_no;
            parameters[4].Value = model.item_flag;
            parameters[5].Value = model.item_subno;
            parameters[6].Value = model.item_barcode;
            parameters[7].Value = model.item_name;
            parameters[8].Value = model.item_alias;
            parameters[9].Value = model.py_code;
            parameters[10].Value = model.unit_no;
            parameters[11].Value = model.maxunit_no;
            parameters[12].Value = model.unit_factor;
            parameters[13].Value = model.item_size;
            parameters[14].Value = model.in_prc;
            parameters[15].Value = model.sale_prc;
            parameters[16].Value = model.vipdesk_prc;
            parameters[17].Value = model.togo_prc;
            parameters[18].Value = model.house_prc;
            parameters[19].Value = model.viphouse_prc;
            parameters[20].Value = model.base_prc;
            parameters[21].Value = model.dist_prc;
            parameters[22].Value = model.out_prc1;
            parameters[23].Value = model.out_prc2;
            parameters[24].Value = model.out_prc3;
            parameters[25].Value = model.out_prc4;
            parameters[26].Value = model.out_prc5;
            parameters[27].Value = model.sup_no;
            parameters[28].Value = model.item_status;
            parameters[29].Value = model.integral_rate;
            parameters[30].Value = model.sale_flag;
            parameters[31].Value = model.stock_flag;
            parameters[32].Value = model.zk_flag;
            parameters[33].Value = model.item_sort;
            parameters[34].Value = model.product_area;
            parameters[35].Value = model.do_time;
            parameters[36].Value = model.temp_flag;
            parameters[37].Value = model.snack_flag;
            parameters[38].Value = model.currentprc_flag;
            parameters[39].Value = model.foodcssc_flag;
            parameters[40].Value = model.big_barcode;
            parameters[41].Value = model.big_inprc;
            parameters[42].Value = model.big_saleprc;
            parameters[43].Value = model.big_vipprc;
            parameters[44].Value = model.big_baseprc;
            parameters[45].Value = model.big_distprc;
            parameters[46].Value = model.print_flag;
            parameters[47].Value = model.print_lable;
            parameters[48].Value = model.weigh_flag;
            parameters[49].Value = model.cs_flag;
            parameters[50].Value = model.itemcs_flag;
            parameters[51].Value = model.item_memo;
            // last_date is stamped from DateTimeEx.GetNowLongDate and last_change comes from
            // DalCommand.GetLastChg, so a caller cannot set either field through the model.
            parameters[52].Value = DateTimeEx.GetNowLongDate;
            parameters[53].Value = DalCommand.GetLastChg(model.softid, "bi_item");
            // True when ExecuteSql reports at least one affected row. Nothing here catches
            // exceptions, so any error from the helper reaches the caller unchanged.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_itemParam model)
        {
            // Rewrites every editable column of the row keyed by softid and item_id; the statement
            // never changes those two key values. Every column in the SET list takes the model's
            // current value, so a caller must pass a fully loaded model even to change one field.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_item set ");
            strSql.Append("cls_no=@cls_no,");
            strSql.Append("brand_no=@brand_no,");
            strSql.Append("item_flag=@item_flag,");
            strSql.Append("item_subno=@item_subno,");
            strSql.Append("item_barcode=@item_barcode,");
            strSql.Append("item_name=@item_name,");
            strSql.Append("item_alias=@item_alias,");
            strSql.Append("py_code=@py_code,");
            strSql.Append("unit_no=@unit_no,");
            strSql.Append("maxunit_no=@maxunit_no,");
            strSql.Append("unit_factor=@unit_factor,");
            strSql.Append("item_size=@item_size,");
            strSql.Append("in_prc=@in_prc,");
            strSql.Append("sale_prc=@sale_prc,");
            strSql.Append("vipdesk_prc=@vipdesk_prc,");
            strSql.Append("togo_prc=@togo_prc,");
            strSql.Append("house_prc=@house_prc,");
            strSql.Append("viphouse_prc=@viphouse_prc,");
            strSql.Append("base_prc=@base_prc,");
            strSql.Append("dist_prc=@dist_prc,");
            strSql.Append("out_prc1=@out_prc1,");
            strSql.Append("out_prc2=@out_prc2,");
            strSql.Append("out_prc3=@out_prc3,");
            strSql.Append("out_prc4=@out_prc4,");
            strSql.Append("out_prc5=@out_prc5,");
            strSql.Append("sup_no=@sup_no,");
            strSql.Append("item_status=@item_status,");
            strSql.Append("integral_rate=@integral_rate,");
            strSql.Append("sale_flag=@sale_flag,");
            strSql.Append("stock_flag=@stock_flag,");
            strSql.Append("zk_flag=@zk_flag,");
            strSql.Append("item_sort=@item_sort,");
            strSql.Append("product_area=@product_area,");
            strSql.Append("do_time=@do_time,");
            strSql.Append("temp_flag=@temp_flag,");
            strSql.Append("snack_flag=@snack_flag,");
            strSql.Append("currentprc_flag=@currentprc_flag,");
            strSql.Append("foodcssc_flag=@foodcssc_flag,");
            strSql.Append("big_barcode=@big_barcode,");
            strSql.Append("big_inprc=@big_inprc,");
            strSql.Append("big_saleprc=@big_saleprc,");
            strSql.Append("big_vipprc=@big_vipprc,");
            strSql.Append("big_baseprc=@big_baseprc,");
            strSql.Append("big_distprc=@big_distprc,");
            strSql.Append("print_flag=@print_flag,");
            strSql.Append("print_lable=@print_lable,");
            strSql.Append("weigh_flag=@weigh_flag,");
            strSql.Append("cs_flag=@cs_flag,");
            strSql.Append("itemcs_flag=@itemcs_flag,");
            strSql.Append("item_memo=@item_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            // softid and item_id appear only in the WHERE clause, which is why their parameters
            // sit at the end of the array.
            strSql.Append(" where softid=@softid and item_id=@item_id ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@brand_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@item_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@item_subno", MySqlDbType.VarChar,30),
					new MySqlParameter("@item_barcode", MySqlDbType.VarChar,30),
					new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@item_alias", MySqlDbType.VarChar,100),
					new MySqlParameter("@py_code", MySqlDbType.VarChar,100),
					new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@maxunit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@unit_factor", MySqlDbType.Decimal,13),
					new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
					new MySqlParameter("@in_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@vipdesk_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@togo_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@house_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@viphouse_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@base_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@dist_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc1", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc2", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc3", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc4", MySqlDbType.Decimal,13),
					new MySqlParameter("@out_prc5", MySqlDbType.Decimal,13),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@item_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@integral_rate", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@stock_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@zk_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@item_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@product_area", MySqlDbType.VarChar,100),
					new MySqlParameter("@do_time", MySqlDbType.Decimal,13),
					new MySqlParameter("@temp_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@snack_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@currentprc_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@foodcssc_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@big_barcode", MySqlDbType.VarChar,30),
					new MySqlParameter("@big_inprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_saleprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_vipprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_baseprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@big_distprc", MySqlDbType.Decimal,13),
					new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@print_lable", MySqlDbType.VarChar,1),
					new MySqlParameter("@weigh_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@cs_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@itemcs_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@item_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)};
            // Indexes here are two lower than in Add because softid and item_id moved to the end
            // of the array. Copying a line between the two methods needs the index adjusted.
            parameters[0].Value = model.cls_no;
            parameters[1].Value = model.brand_no;
            parameters[2].Value = model.item_flag;
            parameters[3].Value = model.item_subno;
            parameters[4].Value = model.item_barcode;
            parameters[5].Value = model.item_name;
            parameters[6].Value = model.item_alias;
            parameters[7].Value = model.py_code;
            parameters[8].Value = model.unit_no;
            parameters[9].Value = model.maxunit_no;
            parameters[10].Value = model.unit_factor;
            parameters[11].Value = model.item_size;
            parameters[12].Value = model.in_prc;
            parameters[13].Value = model.sale_prc;
            parameters[14].Value = model.vipdesk_prc;
            parameters[15].Value = model.togo_prc;
            parameters[16].Value = model.house_prc;
            parameters[17].Value = model.viphouse_prc;
            parameters[18].Value = model.base_prc;
            parameters[19].Value = model.dist_prc;
            parameters[20].Value = model.out_prc1;
            parameters[21].Value = model.out_prc2;
            parameters[22].Value = model.out_prc3;
            parameters[23].Value = model.out_prc4;
            parameters[24].Value = model.out_prc5;
            parameters[25].Value = model.sup_no;
            parameters[26].Value = model.item_status;
            parameters[27].Value = model.integral_rate;
            parameters[28].Value = model.sale_flag;
            parameters[29].Value = model.stock_flag;
            parameters[30].Value = model.zk_flag;
            parameters[31].Value = model.item_sort;
            parameters[32].Value = model.product_area;
            parameters[33].Value = model.do_time;
            parameters[34].Value = model.temp_flag;
            parameters[35].Value = model.snack_flag;
            parameters[36].Value = model.currentprc_flag;
            parameters[37].Value = model.foodcssc_flag;
            parameters[38].Value = model.big_barcode;
            parameters[39].Value = model.big_inprc;
            parameters[40].Value = model.big_saleprc;
            parameters[41].Value = model.big_vipprc;
            parameters[42].Value = model.big_baseprc;
            parameters[43].Value = model.big_distprc;
            parameters[44].Value = model.print_flag;
            parameters[45].Value = model.print_lable;
            parameters[46].Value = model.weigh_flag;
            parameters[47].Value = model.cs_flag;
            parameters[48].Value = model.itemcs_flag;
            parameters[49].Value = model.item_memo;
            // Stamped the same way as in Add: last_date from the clock helper, and last_change
            // from DalCommand.GetLastChg for this softid and bi_item.
            parameters[50].Value = DateTimeEx.GetNowLongDate;
            parameters[51].Value = DalCommand.GetLastChg(model.softid, "bi_item");
            parameters[52].Value = model.softid;
            // The key values come from the model. The model's item_id must therefore hold the
            // stored id, unlike in Add, where it is ignored.
            parameters[53].Value = model.item_id;

            // Returns false when no row is affected, for example when no bi_item row has this
            // softid and item_id.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, int item_id)
        {

            // Removes the row keyed by softid and item_id. Related rows in other tables, such as
            // pos_menu_item, bi_itemcs or bi_pic, are not touched here. Returns false when nothing
            // matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_item ");
            strSql.Append(" where softid=@softid and item_id=@item_id ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取商品信息--已优先级
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemNameByID(int softid, string item_id)
        {
            // Reads only the identifying columns of one dish plus is_tmpfood. item_id arrives as a
            // string but is bound to a parameter typed Int32.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   item_id,cls_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,is_tmpfood from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4)
			};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

            // The third ToModel argument is the literal "0000" here. GetPrintLabelList,
            // GetMenuItemLst and GetPageLst pass the caller's branch_no in that position instead.
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 获取商品信息--已优先级
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemModel(int softid, string item_id)
        {
            // Selects a different column set from the one Add writes, including unit_name,
            // maxunit_name, vip_prc and Column_25 to Column_31. The key lookup is the same as in
            // GetItemNameByID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   item_id,cls_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_name,maxunit_name,unit_factor,item_size,in_prc,sale_prc,vip_prc,togo_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,last_date,Column_25,Column_26,Column_27,Column_28,Column_29,Column_30,Column_31,is_tmpfood from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4)
			};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 获取最大门店内码
        /// </summary>
        /// <param name="softId"></param>
        /// <returns></returns>
        public int GetMaxId(int softId)
        {
            // Delegates to DBHelperMySQL.GetMaxID with the item_subno column of bi_item, scoped by
            // softId. The item_id column is not consulted here.
            return DBHelperMySQL.GetMaxID(softId, "item_subno", "bi_item");
        }
        /// <summary>
        /// 商品/品牌查询（点菜使用）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemNo"></param>
        /// <param name="pos_menu">菜单编号</param>
        /// <param name="branch_no"></param>
        /// <param name="islike">模糊查询true,精确查询false</param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemList(int softid, string itemNo, string pos_menu, string branch_no, bool islike = true)
        {
            // Dish search for ordering. Whichever branch runs, the base filter keeps only rows
            // with sale_flag '1' and item_status '01'. softid is an int and is formatted in
            // directly; every string value passes through EscapeSql before it goes inside quotes.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from bi_item ");
            strSql.AppendFormat(" where softid={0} ", softid);
            // When islike is true, itemNo is matched as a substring of any of five columns, so
            // "ab" becomes item_name like '%ab%' and so on. A null itemNo formats as nothing,
            // which gives like '%%' and matches any non-null value.
            if (islike)
            {
                strSql.AppendFormat(
                    " and sale_flag='1' and item_status ='01' and (item_subno like '%{0}%' or item_barcode like '%{0}%' or item_name like '%{0}%' or py_code like '%{0}%' or big_barcode like '%{0}%')",
                    EscapeSql(itemNo));
            }
            else
            {
                // When islike is false, itemNo must equal one of the same five columns exactly;
                // item_name, for example, is no longer matched by part of the name.
                strSql.AppendFormat(
               " and sale_flag='1' and item_status ='01' and (item_subno ='{0}' or item_barcode = '{0}' or item_name = '{0}' or py_code = '{0}' or big_barcode = '{0}')",
               EscapeSql(itemNo));
            }
            // A non-blank menu limits the results to item ids that pos_menu_item lists for that
            // menu under this softid.
            if (!string.IsNullOrWhiteSpace(pos_menu))
            {
                strSql.AppendFormat(" and item_id in (  select item_id from pos_menu_item where softid={0} and menu_no='{1}' )", softid, EscapeSql(pos_menu));
            }

            // Without a menu, the branch's class list applies only when sys_branchdata has at
            // least one proj_type '01' row for the branch; a branch with no such rows sees every
            // class. The two checks use different tests, so a pos_menu made only of spaces skips
            // both the menu filter and the branch filter.
            if (string.IsNullOrEmpty(pos_menu))
            {
                // This query only tests whether any rows exist. The same condition is then reused
                // as a subquery on cls_no, so sys_branchdata is read twice.
                DataTable dt1 = DBHelperMySQL.QueryTable("select * from sys_branchdata where  softid=" + softid + " and branch_no='" + EscapeSql(branch_no) + "' and proj_type='01'");
                if (dt1 != null)
                {
                    if (dt1.Rows.Count > 0)
                    {
                        // data_no values of the branch's proj_type '01' rows act as the allowed
                        // cls_no list, matched exactly, not by prefix.
                        strSql.AppendFormat(@" and cls_no in(select data_no from sys_branchdata  where  softid={0} 
                                                                  and branch_no='{1}' and proj_type='01') ", softid, EscapeSql(branch_no));
                    }
                }
            }

            // Runs without parameters, because every value is already in the SQL text.
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItem(int softid, string itemNo)
        {
            // Exact lookup by item_subno. sup_name and cls_name come from correlated subqueries on
            // the same softid; cls_name is filled only when the class row has output_flag '1' and
            // is null otherwise. brand_name is always the empty literal. Each subquery must return
            // at most one row, or MySQL rejects the statement.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select *,(select sup_name from bi_sup a where a.sup_no=b.sup_no and a.softid=b.softid) as sup_name,(select cls_name from bi_cls a where a.cls_no=b.cls_no and a.softid=b.softid and a.output_flag='1') as cls_name ,'' as brand_name  from bi_item b");
            strSql.AppendFormat(" where softid={0} ", softid);
            strSql.AppendFormat(" and item_subno ='{0}'", EscapeSql(itemNo));
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        ///  读取商品资料表（不查询软件商编号）
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemInfoList(int softid)
        {
            // Lists sellable dishes: item_status not '00', sale_flag '1', itemcs_flag '0',
            // dcb_flag '1', and item_flag one of '00', '04' or '12'. The inner join to bi_cls
            // drops dishes whose class row is missing. The returned cls_no is the class's dcb_no,
            // not the item's class code.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select a.softid,item_id,a.dcb_no,item_subno,b.dcb_no as cls_no,item_name,py_code,unit_no,maxunit_no,in_prc,sale_prc,vipdesk_prc,big_saleprc,big_vipprc,big_inprc,itemcs_flag,print_flag,a.manyprn_flag,is_tmpfood   ");
            strSql.Append(" from  bi_item a,bi_cls b");
            strSql.AppendFormat(" where a.softid={0} and item_status!='00' and sale_flag='1' and itemcs_flag='0' and dcb_flag='1' and a.softid=b.softid and a.cls_no=b.cls_no ", softid);
            strSql.Append(" and a.item_flag in ('00','04','12') ");
            // Rows are ordered by the dish's own dcb_no, so callers receive them in that order,
            // not grouped by class.
            strSql.Append(" order by a.dcb_no  ");
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 根据菜单分类菜品
        /// </summary>
        public List<bi_itemParam> GetMenuItemInfoList(int softid,string menu_no)
        {
            // Same filters and column shape as GetItemInfoList, but with no dcb_flag test; the
            // class comes from the menu instead. A dish is included only if pos_menu_item places
            // it in this menu and pos_menu_detail has the matching menu and class row. A dish
            // listed under several classes of one menu appears once per listing.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select a.softid,a.item_id,a.dcb_no,item_subno,b.dcb_no as cls_no,item_name,py_code,unit_no,maxunit_no,in_prc,sale_prc,vipdesk_prc,big_saleprc,big_vipprc,big_inprc,itemcs_flag,print_flag,a.manyprn_flag   ");
            strSql.Append(" from  bi_item a,pos_menu_detail b,pos_menu_item c ");
            // The dcb_no condition excludes rows whose dcb_no is null or empty. cls_no in the
            // result is the menu detail's dcb_no.
            strSql.AppendFormat(@" where a.softid={0} and item_status!='00' and sale_flag='1' 
                                                    and itemcs_flag='0' and (a.dcb_no is not null and a.dcb_no!='' ) 
                                                    and a.softid=c.softid and a.item_id=c.item_id 
                                                    and c.menu_no=b.menu_no and c.softid=b.softid and c.cls_no=b.cls_no 
                                                    and c.menu_no='{1}' ",softid,EscapeSql(menu_no));
            // The same item_flag list is repeated in the ordering, label and paging reads, so a
            // new allowed flag has to be added in each of them.
            strSql.Append(" and a.item_flag in ('00','04','12') ");
            strSql.Append(" order by a.dcb_no  ");
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 读取商品配菜
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemcsList(int softid)
        {
            // Lists side-dish links for every parent in the softid. The derived table joins
            // bi_itemcs to the parent's bi_item row on item_id to pick up the parent's dcb_no. The
            // outer join then finds the child on child_id, so item_name, unit_no and child_dcb_no
            // describe the child, while item_id and dcb_no describe the parent. sale_prc is the
            // link's add_prc.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.cs_qty,a.item_id,a.dcb_no ,a.child_id,b.dcb_no as child_dcb_no, b.softid,b.item_name,b.unit_no,a.sale_prc ");
            strSql.Append(" from  (select  b.dcb_no,a.cs_qty,a.item_id ,a.child_id, b.softid,b.item_name,b.unit_no,a.add_prc as sale_prc   ");
            strSql.Append("      from  bi_itemcs a,bi_item b   ");
            strSql.AppendFormat(" where a.softid=b.softid  and  a.softid={0}  and a.item_id=b.item_id", softid);
            strSql.Append(" ) a,bi_item b  ");
            // A link whose child_id has no bi_item row is dropped by this inner join.
            strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            strSql.AppendFormat(" and  a.softid={0}  ", softid);
            // Sorting by parent dcb_no and then child dcb_no keeps each parent's children
            // together, in the children's dcb_no order.
            strSql.Append(" order by a.softid,a.dcb_no,child_dcb_no");

            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 读取商品配菜 根据菜单分类
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="menu_no"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemcsList(int softid,string menu_no)
        {
            // Same shape as the overload above, but parents are limited to dishes placed in this
            // menu through pos_menu_item and pos_menu_detail. Here sale_prc is the child's own
            // bi_item sale_prc, not the link's add_prc. A parent listed under more than one class
            // of the menu yields its children once per listing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.cs_qty,a.item_id,a.dcb_no ,a.child_id,b.dcb_no as child_dcb_no, b.softid,b.item_name,b.unit_no,b.sale_prc ");
            strSql.Append(" from  (select  b.dcb_no,a.cs_qty,a.item_id ,a.child_id, b.softid,b.item_name,b.unit_no,b.sale_prc   ");
            strSql.Append("      from  bi_itemcs a,bi_item b, pos_menu_detail c,pos_menu_item d        ");
            strSql.AppendFormat(@" where a.softid=b.softid  and  a.softid={0}  and a.item_id=b.item_id and b.softid=d.softid and b.item_id=d.item_id 
                                        and d.menu_no=c.menu_no and d.softid=c.softid and d.cls_no=c.cls_no 
                                        and d.menu_no='{1}' ) a,bi_item b  ",softid,EscapeSql(menu_no));
            strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            strSql.AppendFormat(" and  a.softid={0}  ", softid);
            strSql.Append(" order by a.softid,a.dcb_no,child_dcb_no");

            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 读取有关联类的商品子子项
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemcsdetailList(int softid, int itemId, int child_id)
        {
            // Reads the bi_itemcs_detail rows for one parent and child pair. chg_id is returned as
            // item_id, with name, unit and dcb_no taken from its bi_item row, cs_qty from the
            // detail row and add_amt as sale_prc.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select a.chg_id as item_id,b.dcb_no,a.cs_qty,b.softid,b.item_name, ");
            strSql.Append(" b.unit_no,a.add_amt as sale_prc ");
            strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
            strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
            strSql.AppendFormat(" and a.softid={0}  ", softid);
            // itemId and child_id are ints and are formatted straight into the text.
            strSql.AppendFormat(" and a.item_id={0} ", itemId);
            strSql.AppendFormat(" and child_id={0} ", child_id);
            // Rows where item_id equals child_id, or where chg_id equals child_id, are dropped, so
            // a child never appears as one of its own entries.
            strSql.Append(" and a.item_id<>child_id and a.chg_id<>a.child_id ");
            strSql.Append(" order by a.softid,a.item_id,a.child_id,b.dcb_no  ");

            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, softid, "0000");
        }

        /// <summary>
        /// 读取商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="dcb_no"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItemId(int softid, string dcb_no)
        {
            // Looks dishes up by dcb_no instead of by id; every row sharing that dcb_no within the
            // softid is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select item_id,item_name,item_size from bi_item ");
            strSql.Append(" where  softid=@softid and  dcb_no=@dcb_no ");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@dcb_no",MySqlDbType.VarChar,10)
			};
            parameters[0].Value = softid;
            parameters[1].Value = dcb_no;
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);

            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 读取商品对应的出单位档口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetBranchNo(bi_itemParam param)
        {
            // Finds the branch_no for a dish with up to three lookups and stops at the first
            // non-blank result. First it checks the dish's own pos_menu_item row for the menu,
            // then the class row in pos_menu_detail. Last, for a four-character class code, it
            // checks the row for the code's first two characters; cls_no "0102" makes the third
            // lookup use "01".
            StringBuilder strSql = new StringBuilder();
            string branch_no = string.Empty;
            MySqlParameter[] parameters = null;

            strSql.Append("select branch_no from pos_menu_item");
            strSql.Append("  where softid=@softid and menu_no=@menu_no and item_id=@item_id ");
            parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@menu_no",MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id",MySqlDbType.VarChar,6)
			    };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.pos_menu;
            parameters[2].Value = param.item_id;
            // GetSingle's scalar goes through Utils.ToStringEx so the IsNullOrWhiteSpace test
            // below can decide whether to fall through.
            branch_no = Utils.ToStringEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters));
            if (!string.IsNullOrWhiteSpace(branch_no))
            {
                return branch_no;
            }
            // A fresh builder and parameter array are made for the class lookup; param.pos_menu
            // still selects the menu.
            strSql = new StringBuilder();
            strSql.Append("select branch_no from pos_menu_detail");
            strSql.Append("  where softid=@softid and menu_no=@menu_no ");
            strSql.Append(" and cls_no=@cls_no");
            parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@menu_no",MySqlDbType.VarChar,6),
					new MySqlParameter("@cls_no",MySqlDbType.VarChar,6)
			    };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.pos_menu;
            parameters[2].Value = param.cls_no;
            branch_no = Utils.ToStringEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters));
            if (!string.IsNullOrWhiteSpace(branch_no))
            {
                return branch_no;
            }
            // Reads param.cls_no.Length, so param.cls_no must not be null once the first two
            // lookups have come back blank.
            if (param.cls_no.Length == 4)
            {
                strSql = new StringBuilder();
                strSql.Append("select branch_no from pos_menu_detail");
                strSql.Append("  where softid=@softid and menu_no=@menu_no ");
                strSql.Append(" and cls_no=@cls_no");
                parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@menu_no",MySqlDbType.VarChar,6),
					new MySqlParameter("@cls_no",MySqlDbType.VarChar,6)
			    };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pos_menu;
                parameters[2].Value = param.cls_no.Substring(0, 2);
            }
            // The result of this final call is returned as it stands, with no further fallback.
            branch_no = Utils.ToStringEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters));
            return branch_no;
        }
        /// <summary>
        /// 获取商名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public string GetItemName(int softid, int item_id, string sheet_no, int sheet_sort)
        {
            // Name for one order line. The line's pos_detail row, matched by sheet_no, sheet_sort
            // and item_id, is tried first, so a tmpitem_name stored on the line takes precedence.
            // Only when that value is blank is the dish's bi_item name used.
            string item_name = string.Empty;
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;

            strSql.Append("select tmpitem_name from pos_detail ");
            strSql.Append("  where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
            parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",MySqlDbType.Int32),
					new MySqlParameter("@item_id",MySqlDbType.Int32)
			     };
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = sheet_sort;
            parameters[3].Value = item_id;
            item_name = Utils.ToStringEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
            if (string.IsNullOrWhiteSpace(item_name))
            {
                strSql = new StringBuilder();
                strSql.Append("select item_name from bi_item ");
                strSql.Append("  where softid=@softid and item_id=@item_id");
                parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@item_id",MySqlDbType.Int32)
			    };
                parameters[0].Value = softid;
                parameters[1].Value = item_id;
                // The fallback ignores the sheet and reads the current name from bi_item by softid
                // and item_id.
                item_name = Utils.ToStringEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
            }
            return item_name;
        }
        /// <summary>
        /// 验证数据字典是否为所属分店使用
        /// </summary>
        /// <returns>是分店使用的字典－true(对应字典proj_type=01时，可使用)</returns>
        public bool isBranchCls(int softid,string branchNo, string clsNo)
        {
            // clsNo is compared with data_no, the same column that GetItemList and GetPageLst use
            // to restrict classes for a branch.
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no and data_no=@cls_no and proj_type='01'");
            parameters = new MySqlParameter[]
                {
					new MySqlParameter("@softid",MySqlDbType.Int32),
					new MySqlParameter("@branch_no",MySqlDbType.VarChar,20),
					new MySqlParameter("@cls_no",MySqlDbType.VarChar,20)
			     };
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = clsNo;
            // True when the branch has a sys_branchdata row with proj_type '01' for this code.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters)) > 0 ? true : false;
        }
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_itemParam> WXGetItemModel(int softid, string item_id)
        {
            // Reads every column of one dish, unlike GetItemModel's fixed column list. item_id is
            // again a string bound to an Int32 parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",MySqlDbType.Int32,4)
			};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            return ToModel(dt, softid, "0000");
        }
        /// <summary>
        /// 条件查找商品信息
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetListItemInfo(bi_itemParam Param)
        {
            // Optional-filter search. Each filter is added only when its value is present, so an
            // empty condition lists every dish of the softid whose item_status is not '00',
            // ordered by item_subno.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from  bi_item a");
            strSql.AppendFormat(" where a.softid={0} and a.item_status!='00'  ", Param.softid);
            // item_id takes part only when it is positive.
            if (Param.item_id > 0)
            { strSql.AppendFormat(" and item_id = '{0}' ", Param.item_id); }
            if (!string.IsNullOrWhiteSpace(Param.item_flag))
            { strSql.AppendFormat(" and item_flag = '{0}' ", EscapeSql(Param.item_flag)); }
            // item_name serves as a general search term: it must equal item_subno or item_barcode
            // exactly, or be a substring of item_name or py_code.
            if (!string.IsNullOrWhiteSpace(Param.item_name))
            { strSql.AppendFormat(" and ( item_subno ='{0}' or item_barcode ='{0}' or item_name  like'%{0}%' or py_code  like'%{0}%' ) ", EscapeSql(Param.item_name)); }
            // cls_no matches as a prefix, so "01" also returns dishes in classes "0101" and
            // "0102".
            if (!string.IsNullOrWhiteSpace(Param.cls_no))
            { strSql.AppendFormat(" and cls_no like '{0}%' ", EscapeSql(Param.cls_no)); }
            if (!string.IsNullOrWhiteSpace(Param.output_flag))
            { strSql.AppendFormat(" and output_flag = '{0}' ", EscapeSql(Param.output_flag)); }
            if (!string.IsNullOrWhiteSpace(Param.sup_no))
            { strSql.AppendFormat(" and sup_no = '{0}' ", EscapeSql(Param.sup_no)); }
            strSql.Append(" order by a.item_subno  ");
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
            return ToModel(dt, Param.softid, "0000");
        }
        /// <summary>
        /// 打印标签-获取商品信息数量
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public int GetPrintLabelQty(bi_itemParam condition)
        {
            // Counts the rows that GetPrintLabelList would list. It uses the same DISTINCT join of
            // bi_item with its class and supplier, wrapped in a derived table so count(1) counts
            // distinct rows. Only dishes with print_lable '1', sale_flag 1, a nonzero id,
            // item_status not '00' and an allowed item_flag are counted.
            StringBuilder sbSql = new StringBuilder();
            MILELOR.Food.Model.PageQueryParam pubparam = new MILELOR.Food.Model.PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            pubparam.sFiled = @"DISTINCT bi.*,bc.cls_name,bc.cls_sort,bs.sup_name,bs.sup_man,bs.sup_addr,bs.sup_email,bs.sup_fax,bs.sup_mobile,bs.sup_tel,bs.sup_status";
            pubparam.sTableName = @"bi_item bi LEFT JOIN bi_cls bc ON bc.softid = bi.softid AND bc.cls_no = bi.cls_no LEFT JOIN bi_sup bs ON bs.softid=bi.softid AND bs.sup_no=bi.sup_no";

            sbWhere.AppendFormat(" and bi.softid={0} and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1 and bi.print_lable='1' ", condition.softid);
            sbWhere.Append(" and bi.item_flag in ('00','04','12') ");
            // SelectType 0 filters by class prefix; the filter is skipped when cls_no is blank or
            // "*", or when a menu is set. SelectType 1 filters by supplier unless the code is "*".
            // Any other value adds no filter. Case 1 reads condition.sup_no here, while
            // GetPrintLabelList reads condition.cls_no for the same case, so the count matches the
            // list only when both fields hold the same code.
            switch (condition.SelectType)
            {
                case 0:
                    if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu)
                        && condition.cls_no != "*")
                        sbWhere.AppendFormat(" and bi.cls_no like '{0}%' ", EscapeSql(condition.cls_no));
                    break;
                case 1:
                    if (condition.sup_no != "*")
                        sbWhere.AppendFormat(" and bi.sup_no = '{0}' ", EscapeSql(condition.sup_no));
                    break;
            }
            // A non-empty SelectValue adds one OR group over barcode, subno, py_code and name. It
            // matches by substring when isLike is true and by equality otherwise. The surrounding
            // parentheses keep the ORs from overriding the AND filters before them.
            if (!string.IsNullOrEmpty(condition.SelectValue))
            {
                string selectValue = EscapeSql(condition.SelectValue);
                sbWhere.Append(" and ( ");
                if (condition.isLike)
                {
                    sbWhere.AppendFormat("  bi.item_barcode like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.item_subno like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.py_code like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.item_name like '%{0}%'", selectValue);
                }
                else
                {
                    sbWhere.AppendFormat("  bi.item_barcode = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.item_subno = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.py_code = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.item_name = '{0}'", selectValue);
                }
                sbWhere.Append(" ) ");
            }

            // The where fragment starts with " and ", so "where 1=1" gives it something to attach
            // to. The final text is select count(1) from (select DISTINCT ... from ... where 1=1
            // and ...) tt.
            sbSql.AppendFormat("select count(1) from (select {1} from {0} where 1=1 {2})tt ",
                pubparam.sTableName, pubparam.sFiled, sbWhere);
            // Utils.ToIntEx converts the scalar count into the int that is returned.
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(sbSql.ToString()));
        }
        /// <summary>
        /// 打印标签-获取商品信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetPrintLabelList(bi_itemParam condition, out int iPageSize)
        {
            // Lists one page of label candidates. The filters are built as in GetPrintLabelQty and
            // passed to DalCommand.MySqlGetPageData, with bi.item_id as the key and bi.item_subno
            // as the order. iPageSize starts at 0 and is replaced by the result's value only when
            // a result comes back.
            MILELOR.Food.Model.PageQueryParam pubparam = new MILELOR.Food.Model.PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0; //返回pagesize用的

            // Page index and page size come straight from the condition.
            pubparam.iPageIndex = condition.iPageIndex;
            pubparam.iPageSize = condition.iPageSize;

            pubparam.sFiled = @"DISTINCT bi.*,bc.cls_name,bc.cls_sort,bs.sup_name,bs.sup_man,bs.sup_addr,bs.sup_email,bs.sup_fax,bs.sup_mobile,bs.sup_tel,bs.sup_status";
            pubparam.sTableName = @"bi_item bi LEFT JOIN bi_cls bc ON bc.softid = bi.softid AND bc.cls_no = bi.cls_no LEFT JOIN bi_sup bs ON bs.softid=bi.softid AND bs.sup_no=bi.sup_no";

            sbWhere.AppendFormat(" and bi.softid={0} and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1 and bi.print_lable='1' ", condition.softid);
            sbWhere.Append(" and bi.item_flag in ('00','04','12') ");
            switch (condition.SelectType)
            {
                case 0:
                    if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu)
                        && condition.cls_no != "*")
                        sbWhere.AppendFormat(" and bi.cls_no like '{0}%' ", EscapeSql(condition.cls_no));
                    break;
                case 1:
                    // The label screen (047 FrmSelItemInfo) passes the chosen supplier code in
                    // cls_no, so this branch filters sup_no with condition.cls_no.
                    if (condition.cls_no != "*")
                        sbWhere.AppendFormat(" and bi.sup_no = '{0}' ", EscapeSql(condition.cls_no));
                    break;
            }
            if (!string.IsNullOrEmpty(condition.SelectValue))
            {
                string selectValue = EscapeSql(condition.SelectValue);
                sbWhere.Append(" and ( ");
                if (condition.isLike)
                {
                    sbWhere.AppendFormat("  bi.item_barcode like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.item_subno like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.py_code like '%{0}%'", selectValue);
                    sbWhere.AppendFormat(" or bi.item_name like '%{0}%'", selectValue);
                }
                else
                {
                    sbWhere.AppendFormat("  bi.item_barcode = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.item_subno = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.py_code = '{0}'", selectValue);
                    sbWhere.AppendFormat("  or bi.item_name = '{0}'", selectValue);
                }
                sbWhere.Append(" ) ");
            }
            pubparam.sOverKey = "bi.item_id";
            pubparam.sOrderBy = "bi.item_subno";
            pubparam.softid = condition.softid;
            // sWhere carries the fragment with its leading " and "; the paging helper receives the
            // fields, tables, key and order as separate members.
            pubparam.sWhere = Utils.ToStringEx(sbWhere);

            try
            {
                // A null result is passed to the caller as null, not as an empty list. This read
                // hands the caller's branch_no to ToModel instead of "0000".
                PageQueryResult result = DalCommand.MySqlGetPageData(pubparam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts, condition.softid, condition.branch_no);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the exception text and the where fragment, then
                // rethrown to the caller.
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }
        /// <summary>
        /// 获取菜品菜单信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetMenuItemLst(bi_itemParam condition)
        {
            // Lists every sellable dish together with each menu it belongs to. Because of the join
            // with pos_menu_item, a dish in three menus comes back as three rows, each with its
            // own menu_no and menu_cls_no. No menu filter is applied.
            List<bi_itemParam> itemParam = new List<bi_itemParam>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select ");
                strSql.Append(" bi.*,pmi.menu_no,pmi.cls_no as menu_cls_no ");
                strSql.Append(" from bi_item bi join pos_menu_item pmi ");
                strSql.Append(" ON bi.item_id =pmi.item_id and bi.softid=pmi.softid ");
                // condition.softid is the only condition value used in the SQL; branch_no is used
                // only as the ToModel argument.
                strSql.Append(string.Format(@" where bi.softid={0} ", condition.softid));
                strSql.Append(@" and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1  ");

                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString());
                if (dt != null)
                {
                    // DalCommand.ToFieldCHNName runs twice, once for each pubQueryModel value, and
                    // only when rows exist. A null or empty table goes to ToModel untouched.
                    if (dt.Rows?.Count > 0)
                    {
                        dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.m100105);
                        dt = DalCommand.ToFieldCHNName(dt, condition.softid, pubQueryModel.m100101);
                    }
                }

                itemParam = ToModel(dt, condition.softid, condition.branch_no);
                // Picture loading has its own try, so a failure while reading pictures is logged
                // and the dish list is still returned without them. Only failures before this
                // point are rethrown.
                try
                {
                    // Pictures load only when the sys_localsystem row btnShowItemPic holds exactly
                    // "true", compared case-sensitively, and at least one dish came back.
                    object btnShowItemPic=DBHelperMySQL.GetSingle("select sys_value from sys_localsystem where sys_id='btnShowItemPic'");
                    string op = string.IsNullOrEmpty(Utils.ToStringEx(btnShowItemPic)) ? "" : Utils.ToStringEx(btnShowItemPic);
                    if (op == "true" && itemParam?.Count > 0)
                    {
                        // The ids are joined into an IN list; dishes 5, 9 and 12, for example,
                        // give "5,9,12". The ids are ints, so no escaping is needed.
                        string items_id = string.Join(",", itemParam.Select(p => p.item_id));
                        DataTable pic_dt = DBHelperMySQL.QueryTable(string.Format("select item_id,pic_path from bi_pic where softid={0} and item_id in({1})", condition.softid, items_id));
                        if (pic_dt != null && pic_dt.Rows?.Count > 0)
                        {
                            foreach (DataRow dr in pic_dt.Rows)
                            {
                                int item_id = Utils.ToIntEx(dr["item_id"]);
                                string paths = Utils.ToStringEx(dr["pic_path"]);
                                // pic_path is trimmed, and a blank or whitespace-only path is
                                // skipped.
                                paths = string.IsNullOrEmpty(paths) ? "" : paths.Trim();
                                if (paths != "")
                                {
                                    // Find returns the first model with this id, so when a dish
                                    // occurs in several menus only its first row gets the picture.
                                    // A dish with several non-blank bi_pic rows keeps the bytes
                                    // from the last row read.
                                    bi_itemParam model = itemParam.Find(p => p.item_id == item_id);
                                    if (model != null)
                                    {
                                        // picStream ends up null when the file is missing or
                                        // unreadable, because ImageToStream returns null in those
                                        // cases.
                                        model.picStream = ImageToStream(paths);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged with GetType(), the runtime type, while the outer handler uses
                    // typeof(DalItemInfo); the two differ only for a subclass.
                    Log.WriteLog(GetType(), ex);
                }                
               
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
                throw ex;
            }
            // Returns whatever ToModel produced, with picStream set on the entries that had a
            // readable picture.
            return itemParam;
        }

        /// <summary>
        /// 根据条件查询 菜品信息(分页查询)
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetPageLst(bi_itemParam condition, out int iPageSize)
        {
            // Pages through sellable dishes. The base filter is that of the label queries without
            // print_lable; search, dcb_no, class, id, menu and branch filters are added to it.
            // Pages are ordered by item_sort, with item_id as the paging key.
            var pubparam = new MILELOR.Food.Model.PageQueryParam();
            String sbWhere = String.Empty;
            iPageSize = 0; //返回pagesize用的
            #region 参数赋值

            pubparam.iPageIndex = condition.iPageIndex;
            pubparam.iPageSize = condition.iPageSize;

            // The field list is explicit, so a new bi_item column must be added here before this
            // read returns it.
            pubparam.sFiled =
              "softid, item_id, cls_no, brand_no, item_flag, item_subno, item_barcode, item_name, item_alias, py_code, unit_no, maxunit_no, unit_factor, item_size, in_prc, sale_prc, vipdesk_prc, togo_prc, house_prc, viphouse_prc, base_prc, dist_prc, out_prc1, out_prc2, out_prc3, out_prc4, out_prc5, sup_no, item_status, integral_rate, sale_flag, stock_flag, zk_flag, item_sort, product_area, do_time, temp_flag, snack_flag, currentprc_flag, foodcssc_flag, big_barcode, big_inprc, big_saleprc, big_vipprc, big_baseprc, big_distprc, print_flag, print_lable, weigh_flag, cs_flag, itemcs_flag, item_memo, last_date, last_change, dcb_flag, dcb_no, many_flag,csprn_flag,manyprn_flag,is_tmpfood";

            pubparam.sTableName = @"bi_item";

            sbWhere = string.Format(" and softid={0} and item_status!='00' and item_id!=0 and sale_flag=1 ", condition.softid);

            sbWhere += @" and item_flag in ('00','04','12') ";
            if (!string.IsNullOrWhiteSpace(condition.item_name))
            {
                // item_name serves as the search term, as in GetListItemInfo: exact on item_subno
                // or item_barcode, and substring on item_name or py_code.
                sbWhere += string.Format(" and (  item_subno ='{0}' or item_barcode ='{0}' or item_name  like'%{0}%' or py_code  like'%{0}%') ", EscapeSql(condition.item_name));
            }
            if (!string.IsNullOrWhiteSpace(condition.dcb_no))
            {
                sbWhere += string.Format(" and dcb_no = '{0}' ", EscapeSql(condition.dcb_no));
            }
            // The cls_no prefix is applied to bi_item only when no menu is given. With a menu, the
            // prefix is applied to pos_menu_item's cls_no inside the menu subquery below instead.
            if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu))
            {
                sbWhere += string.Format(" and cls_no like '{0}%' ", EscapeSql(condition.cls_no));
            }
            // A positive item_id adds an exact id filter; zero or negative lists all dishes.
            if (condition.item_id > 0)
            {
                sbWhere += string.Format(" and item_id ={0} ", condition.item_id);
            }
            if (!string.IsNullOrWhiteSpace(condition.pos_menu))
            {
                // A null or empty cls_no formats as nothing here, so like '%' keeps the whole
                // menu. Menu "M1" with cls_no "01", for example, keeps the dishes listed under
                // classes starting "01" in that menu.
                sbWhere += string.Format(" and item_id in (  select item_id from pos_menu_item where softid={0} and menu_no='{1}' and cls_no like '{2}%')", condition.softid, EscapeSql(condition.pos_menu), EscapeSql(condition.cls_no));
            }

            // Same branch rule as GetItemList: without a menu, classes are limited to the branch's
            // proj_type '01' rows in sys_branchdata, but only when the branch has any.
            if (string.IsNullOrEmpty(condition.pos_menu))
            {
                DataTable dt1 = DBHelperMySQL.QueryTable("select * from sys_branchdata where  softid=" + condition.softid + " and branch_no='" + EscapeSql(condition.branch_no) + "' and proj_type='01'");
                if (dt1 != null)
                {
                    if (dt1.Rows.Count > 0)
                    {
                        sbWhere += string.Format(@" and cls_no in(select data_no from sys_branchdata  where  softid={0} 
                                                                  and branch_no='{1}' and proj_type='01') ", condition.softid, EscapeSql(condition.branch_no));
                    }
                }
            }
            pubparam.sOverKey = "item_id";
            pubparam.sOrderBy = "item_sort";
            pubparam.softid = condition.softid;
            pubparam.sWhere = sbWhere;

            // Lists the same two pubQueryModel values that GetMenuItemLst passes to
            // DalCommand.ToFieldCHNName, here handed to the paging helper.
            pubparam.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.m100105, pubQueryModel.m100101 };

            #endregion

            try
            {
                // MySqlGetPageData is called with false as its second argument, as in every paged
                // read in this class.
                PageQueryResult result = DalCommand.MySqlGetPageData(pubparam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    List<bi_itemParam> itemParam = ToModel(result.dts, condition.softid, condition.branch_no);
                    // Same picture step as in GetMenuItemLst, applied only to the current page's
                    // dishes. Errors are logged and the page is still returned.
                    try
                    {
                        object btnShowItemPic = DBHelperMySQL.GetSingle("select sys_value from sys_localsystem where sys_id='btnShowItemPic'");
                        string op = string.IsNullOrEmpty(Utils.ToStringEx(btnShowItemPic)) ? "" : Utils.ToStringEx(btnShowItemPic);
                        if (op == "true" && itemParam?.Count > 0)
                        {
                            string items_id = string.Join(",", itemParam.Select(p => p.item_id));
                            DataTable pic_dt = DBHelperMySQL.QueryTable(string.Format("select item_id,pic_path from bi_pic where softid={0} and item_id in({1})", condition.softid, items_id));
                            if (pic_dt != null && pic_dt.Rows?.Count > 0)
                            {
                                foreach (DataRow dr in pic_dt.Rows)
                                {
                                    int item_id = Utils.ToIntEx(dr["item_id"]);
                                    string paths = Utils.ToStringEx(dr["pic_path"]);
                                    paths = string.IsNullOrEmpty(paths) ? "" : paths.Trim();
                                    if (paths != "")
                                    {
                                        bi_itemParam model = itemParam.Find(p => p.item_id == item_id);
                                        if (model != null)
                                        {
                                            model.picStream = ImageToStream(paths);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    return itemParam;
                }
                else
                {
                    // A null result is passed to the caller as null, and iPageSize stays 0.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the where string, then rethrows to the caller.
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }

        /// <summary>
        /// Loads picture bytes by file name only. The directory part of path is dropped and the
        /// name is looked up in the Images folder under the application base directory, so
        /// "pics/a.jpg" is read from BaseDirectory/Images/a.jpg. Returns null when the file does
        /// not exist or reading fails; the failure is logged, not thrown.
        /// </summary>
        private byte[] ImageToStream(string path)
        {
            byte[] buffer = null;
            try
            {
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                Log.WriteDebug("服务路径：" + baseDir);
                // Path.GetFileName keeps only the last path segment, so two bi_pic paths with the
                // same file name in different folders load the same image.
                string name = Path.GetFileName(path);
                string pic_path = Path.Combine(baseDir, "Images", name);
                Log.WriteDebug("图片路径：" + pic_path);
                if (File.Exists(pic_path))
                {
                    Log.WriteDebug("图片：" + pic_path + "存在");
                    buffer = File.ReadAllBytes(pic_path);
                }
                else
                {
                    Log.WriteDebug("图片：" + pic_path + "不存在");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return buffer;
        }

        /// <summary>
        /// 转义拼接到SQL中的字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null and empty values are returned unchanged, so a caller formatting them gets an
            // empty literal. Any other value goes through MySqlHelper.EscapeString, which escapes
            // quote and backslash characters so the value stays inside the surrounding single
            // quotes. Every string formatted into SQL in this class passes through here.
            return string.IsNullOrEmpty(value) ? value : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 根据菜单获取配套子项
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="menu_no"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetEntreeItem(int softid, string menu_no, out int iPageSize)
        {
            // Lists dishes with itemcs_flag '1' that are placed in the given menu and have a
            // non-empty dcb_no, each with a constant cs_qty of 1. The key and the order are both
            // dcb_no, and the page index is left unset. A dish listed under several classes of the
            // menu appears once per listing.
            var pubparam = new MILELOR.Food.Model.PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0; //返回pagesize用的
            #region 参数赋值
            pubparam.sFiled = " 1 as cs_qty ,a.item_id,a.dcb_no,a.item_name,a.sale_prc,a.item_subno ";
            pubparam.sTableName = @"bi_item a,pos_menu_detail b,pos_menu_item c";
            pubparam.sOverKey = "a.dcb_no";
            pubparam.sOrderBy = "dcb_no";
            pubparam.softid = softid;
            // Passes -1 as the page size to MySqlGetPageData.
            pubparam.iPageSize = -1;
            sbWhere.AppendFormat(@" and a.softid={0} and a.item_status!='00' and  a.itemcs_flag='1'  and (a.dcb_no is not null and a.dcb_no!='' ) 
                                                    and a.softid=c.softid and a.item_id=c.item_id 
                                                    and c.menu_no=b.menu_no and c.softid=b.softid and c.cls_no=b.cls_no 
                                                    and c.menu_no='{1}' ", softid, EscapeSql(menu_no));
            pubparam.sWhere = Utils.ToStringEx(sbWhere);
            #endregion
            try
            {
                PageQueryResult result = DalCommand.MySqlGetPageData(pubparam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    // The out iPageSize comes from the result, and "0000" goes to ToModel.
                    return ToModel(result.dts, softid, "0000");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs with the where text, then rethrows.
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }
        /// <summary>
        /// 根据菜单获取配套子项
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetEntreeItem(int softid,out int iPageSize)
        {
            // Variant without a menu: every dish in the softid with itemcs_flag '1', dcb_flag '1'
            // and item_status not '00'. There is no dcb_no check, and cs_qty and the page settings
            // are the same as in the menu overload.
            var pubparam = new MILELOR.Food.Model.PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0; //返回pagesize用的
            #region 参数赋值
            pubparam.sFiled = " 1 as cs_qty ,item_id,dcb_no,item_name,sale_prc,item_subno ";
            pubparam.sTableName = @"bi_item  ";
            pubparam.sOverKey = "dcb_no";
            pubparam.sOrderBy = "dcb_no";
            pubparam.softid = softid;
            pubparam.iPageSize = -1;
            sbWhere.AppendFormat(@" and softid={0} and item_status!='00' and  itemcs_flag='1'  and dcb_flag='1' ", softid);
            pubparam.sWhere = Utils.ToStringEx(sbWhere);
            #endregion
            try
            {
                PageQueryResult result = DalCommand.MySqlGetPageData(pubparam, false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    // A null result is returned as null; otherwise the page goes to ToModel with
                    // "0000".
                    return ToModel(result.dts, softid, "0000");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Logs with the where text, then rethrows.
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + Utils.ToStringEx(sbWhere));
                throw ex;
            }
        }

        /// <summary>
        /// 获取redis 数据
        /// </summary>
        /// <returns></returns>
        public List<bi_itemParam> GetRedisData(int softid)
        {
            // Reads the whole bi_item table for one softid, with no status or flag filter, unlike
            // the ordering reads. softid is an int, so formatting it into the string needs no
            // escaping.
            List<bi_itemParam> lst = new List<bi_itemParam>();
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable($"select * from bi_item where softid={softid}");
                // Loads every dish row for the softid. Errors are logged and rethrown.
                lst = ToModel(dt, softid, "0000");
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                // The bare throw rethrows with the original stack trace kept.
                throw;
            }
            return lst;
        }
    }
}
