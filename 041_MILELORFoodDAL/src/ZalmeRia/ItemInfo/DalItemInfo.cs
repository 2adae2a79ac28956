/*
 * Reads and writes the bi_item rows of one softid, and joins them with menu, class, supplier,
 * branch, combination-detail and picture tables to answer item lookups. Insert, update and delete
 * bind values through SqlParameter arrays whose positions must match the index assignments that
 * follow them. The paged queries instead build a literal where text through EscapeSql and hand it
 * to a shared paging helper. Each query method opens its own DbHelper or paging call keyed by
 * softid, and the list queries convert the returned DataTable with the inherited ToModel. The
 * class holds no fields, so calls share no state, and some lists attach picture bytes read from an
 * Images folder beside the running application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
    /// <summary>
    /// ToModel, which turns a result DataTable into a List&lt;bi_itemParam&gt;, is inherited from
    /// ItemInfoCommon. It takes the softid and a string: most lookups here pass "0000", while the
    /// print-label, menu and paged lists pass the caller's branch_no.
    /// </summary>
    public class DalItemInfo : MILELOR.Food.DAL.ConvertToModel.ItemInfoCommon, IDalItemInfo
    {
        /// <summary>
        /// 增加菜品信息
        /// </summary>
        public bool Add(bi_itemParam model)
        {
            // The column list and the value list must keep the same order and count. Fifty-four
            // columns are inserted, one for each of the 54 parameters declared below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_item(");
            strSql.Append("softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vipdesk_prc,togo_prc,house_prc,viphouse_prc,base_prc,dist_prc,out_prc1,out_prc2,out_prc3,out_prc4,out_prc5,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,product_area,do_time,temp_flag,snack_flag,currentprc_flag,foodcssc_flag,big_barcode,big_inprc,big_saleprc,big_vipprc,big_baseprc,big_distprc,print_flag,print_lable,weigh_flag,cs_flag,itemcs_flag,item_memo,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@item_id,@cls_no,@brand_no,@item_flag,@item_subno,@item_barcode,@item_name,@item_alias,@py_code,@unit_no,@maxunit_no,@unit_factor,@item_size,@in_prc,@sale_prc,@vipdesk_prc,@togo_prc,@house_prc,@viphouse_prc,@base_prc,@dist_prc,@out_prc1,@out_prc2,@out_prc3,@out_prc4,@out_prc5,@sup_no,@item_status,@integral_rate,@sale_flag,@stock_flag,@zk_flag,@item_sort,@product_area,@do_time,@temp_flag,@snack_flag,@currentprc_flag,@foodcssc_flag,@big_barcode,@big_inprc,@big_saleprc,@big_vipprc,@big_baseprc,@big_distprc,@print_flag,@print_lable,@weigh_flag,@cs_flag,@itemcs_flag,@item_memo,@last_date,@last_change)");
            // Values are assigned by array index below, so the position of each SqlParameter here
            // fixes which model field it receives. Adding a column in the middle shifts every
            // later index, both in this array and in the assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int),
					new SqlParameter("@cls_no", SqlDbType.VarChar,15),
					new SqlParameter("@brand_no", SqlDbType.VarChar,15),
					new SqlParameter("@item_flag", SqlDbType.VarChar,2),
					new SqlParameter("@item_subno", SqlDbType.VarChar,30),
					new SqlParameter("@item_barcode", SqlDbType.VarChar,30),
					new SqlParameter("@item_name", SqlDbType.VarChar,100),
					new SqlParameter("@item_alias", SqlDbType.VarChar,100),
					new SqlParameter("@py_code", SqlDbType.VarChar,100),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@maxunit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,13),
					new SqlParameter("@item_size", SqlDbType.VarChar,30),
					new SqlParameter("@in_prc", SqlDbType.Decimal,13),
					new SqlParameter("@sale_prc", SqlDbType.Decimal,13),
					new SqlParameter("@vipdesk_prc", SqlDbType.Decimal,13),
					new SqlParameter("@togo_prc", SqlDbType.Decimal,13),
					new SqlParameter("@house_prc", SqlDbType.Decimal,13),
					new SqlParameter("@viphouse_prc", SqlDbType.Decimal,13),
					new SqlParameter("@base_prc", SqlDbType.Decimal,13),
					new SqlParameter("@dist_prc", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc1", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc2", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc3", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc4", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc5", SqlDbType.Decimal,13),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15),
					new SqlParameter("@item_status", SqlDbType.VarChar,2),
					new SqlParameter("@integral_rate", SqlDbType.Decimal,13),
					new SqlParameter("@sale_flag", SqlDbType.VarChar,1),
					new SqlParameter("@stock_flag", SqlDbType.VarChar,1),
					new SqlParameter("@zk_flag", SqlDbType.VarChar,1),
					new SqlParameter("@item_sort", SqlDbType.Int),
					new SqlParameter("@product_area", SqlDbType.VarChar,100),
					new SqlParameter("@do_time", SqlDbType.Decimal,13),
					new SqlParameter("@temp_flag", SqlDbType.VarChar,1),
					new SqlParameter("@snack_flag", SqlDbType.VarChar,1),
					new SqlParameter("@currentprc_flag", SqlDbType.VarChar,1),
					new SqlParameter("@foodcssc_flag", SqlDbType.VarChar,1),
					new SqlParameter("@big_barcode", SqlDbType.VarChar,30),
					new SqlParameter("@big_inprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_saleprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_vipprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_baseprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_distprc", SqlDbType.Decimal,13),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					new SqlParameter("@print_lable", SqlDbType.VarChar,1),
					new SqlParameter("@weigh_flag", SqlDbType.VarChar,1),
					new SqlParameter("@cs_flag", SqlDbType.VarChar,1),
					new SqlParameter("@itemcs_flag", SqlDbType.VarChar,1),
					new SqlParameter("@item_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int)};
            parameters[0].Value = model.softid;
            // The new row's item_id comes from SrvCommand.GetTableMax for bi_item.item_id within
            // this softid, not from model.item_id. Any id the caller put on the model is therefore
            // ignored, and this method returns only a bool, so the caller does not learn the
            // stored id from it.
            parameters[1].Value = SrvCommand.GetTableMax(model.softid,"bi_item","item_id");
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
            // last_date is always stamped from DateTimeEx.GetNowLongDate, and last_change always
            // comes from SrvCommand.GetLastChg for bi_item. The model's own values for these two
            // columns are never written.
            parameters[52].Value = DateTimeEx.GetNowLongDate;
            parameters[53].Value = SrvCommand.GetLastChg(model.softid,"bi_item");

            // The DbHelper is built from the model's softid, and the method returns ExecuteSql's
            // bool unchanged.
            DbHelper objDb = new DbHelper(model.softid);
            return objDb.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 菜品信息更新
        /// </summary>
        public bool Update(bi_itemParam model)
        {
            // Every column except softid and item_id is overwritten from the model. A caller that
            // fills only some fields therefore writes whatever the model holds for the rest over
            // the stored values. softid and item_id only select the row.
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
            strSql.Append(" where softid=@softid and item_id=@item_id ");

            // Unlike Add, softid and item_id sit at the end of this array, at indices 52 and 53,
            // matching their place in the where clause. The index assignments below depend on this
            // order.
            SqlParameter[] parameters = {
					new SqlParameter("@cls_no", SqlDbType.VarChar,15),
					new SqlParameter("@brand_no", SqlDbType.VarChar,15),
					new SqlParameter("@item_flag", SqlDbType.VarChar,2),
					new SqlParameter("@item_subno", SqlDbType.VarChar,30),
					new SqlParameter("@item_barcode", SqlDbType.VarChar,30),
					new SqlParameter("@item_name", SqlDbType.VarChar,100),
					new SqlParameter("@item_alias", SqlDbType.VarChar,100),
					new SqlParameter("@py_code", SqlDbType.VarChar,100),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@maxunit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_factor", SqlDbType.Decimal,13),
					new SqlParameter("@item_size", SqlDbType.VarChar,30),
					new SqlParameter("@in_prc", SqlDbType.Decimal,13),
					new SqlParameter("@sale_prc", SqlDbType.Decimal,13),
					new SqlParameter("@vipdesk_prc", SqlDbType.Decimal,13),
					new SqlParameter("@togo_prc", SqlDbType.Decimal,13),
					new SqlParameter("@house_prc", SqlDbType.Decimal,13),
					new SqlParameter("@viphouse_prc", SqlDbType.Decimal,13),
					new SqlParameter("@base_prc", SqlDbType.Decimal,13),
					new SqlParameter("@dist_prc", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc1", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc2", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc3", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc4", SqlDbType.Decimal,13),
					new SqlParameter("@out_prc5", SqlDbType.Decimal,13),
					new SqlParameter("@sup_no", SqlDbType.VarChar,15),
					new SqlParameter("@item_status", SqlDbType.VarChar,2),
					new SqlParameter("@integral_rate", SqlDbType.Decimal,13),
					new SqlParameter("@sale_flag", SqlDbType.VarChar,1),
					new SqlParameter("@stock_flag", SqlDbType.VarChar,1),
					new SqlParameter("@zk_flag", SqlDbType.VarChar,1),
					new SqlParameter("@item_sort", SqlDbType.Int),
					new SqlParameter("@product_area", SqlDbType.VarChar,100),
					new SqlParameter("@do_time", SqlDbType.Decimal,13),
					new SqlParameter("@temp_flag", SqlDbType.VarChar,1),
					new SqlParameter("@snack_flag", SqlDbType.VarChar,1),
					new SqlParameter("@currentprc_flag", SqlDbType.VarChar,1),
					new SqlParameter("@foodcssc_flag", SqlDbType.VarChar,1),
					new SqlParameter("@big_barcode", SqlDbType.VarChar,30),
					new SqlParameter("@big_inprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_saleprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_vipprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_baseprc", SqlDbType.Decimal,13),
					new SqlParameter("@big_distprc", SqlDbType.Decimal,13),
					new SqlParameter("@print_flag", SqlDbType.VarChar,1),
					new SqlParameter("@print_lable", SqlDbType.VarChar,1),
					new SqlParameter("@weigh_flag", SqlDbType.VarChar,1),
					new SqlParameter("@cs_flag", SqlDbType.VarChar,1),
					new SqlParameter("@itemcs_flag", SqlDbType.VarChar,1),
					new SqlParameter("@item_memo", SqlDbType.VarChar,100),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int)};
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
            // As in Add, the modification date and last_change come from the clock and from
            // GetLastChg rather than from the model.
            parameters[50].Value = DateTimeEx.GetNowLongDate;
            parameters[51].Value = SrvCommand.GetLastChg(model.softid,"bi_item");
            // The row is found by softid plus item_id, so if no row matches, nothing is changed.
            parameters[52].Value = model.softid;
            parameters[53].Value = model.item_id;

            DbHelper objDb = new DbHelper(model.softid);
            return objDb.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除菜品
        /// </summary>
        public bool Delete(int softid,int item_id)
        {

            // Deletes by the same softid plus item_id key that Update uses. Only bi_item is named
            // in the statement.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_item ");
            strSql.Append(" where softid=@softid and item_id=@item_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int)			};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;

            DbHelper objDb = new DbHelper(softid);
            return objDb.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 菜品名称获得数据表
        /// </summary>
        public List<bi_itemParam> GetItemNameByID(int softid, string item_id)
        {
            // Reads the identifying columns plus is_tmpfood for one item. item_id arrives as a
            // string but is bound to an Int parameter, so it must hold an integer in text form,
            // for example "15".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   item_id,cls_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,is_tmpfood from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");
            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;
            DataTable modelList = new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);

            return ToModel(modelList, softid, "0000");
        }

        /// <summary>
        /// 菜品名称获得数据表
        /// </summary>
        public List<bi_itemParam> GetItemModel(int softid, string item_id)
        {
            // Performs the same single-item lookup as GetItemNameByID with a wider column list.
            // The same integer-as-text rule applies to item_id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   item_id,cls_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_name,maxunit_name,unit_factor,item_size,in_prc,sale_prc,vip_prc,togo_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,last_date,Column_25,Column_26,Column_27,Column_28,Column_29,Column_30,Column_31,is_tmpfood from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");

            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;

            DataTable modelList = new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);

            return ToModel(modelList, softid, "0000");
        }
    
        public int GetMaxId(int softId)
        {
            // Delegates to DbHelper.GetMaxID over the item_subno column of bi_item for this
            // softid. The number returned is whatever that helper computes.
            return new DbHelper(softId).GetMaxID(softId,"item_subno","bi_item");
        }

        /// <summary>
        /// 根据门店编号获取菜品信息
        /// </summary>
        /// <returns></returns>
        public List<bi_itemParam> GetItemList(int softid,string itemNo,string pos_menu,string branch_no,bool islike = true)
        {
            // The query is built in stages: a fixed softid filter, then a code match, then either
            // a menu filter or a branch class filter. Each appended fragment starts with " and",
            // so each stage only narrows the result.
            StringBuilder strSql = new StringBuilder();
            DbHelper dbhelper=new DbHelper(softid);
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("select * from bi_item ");
            strSql.AppendFormat(" where softid={0} ", softid);
            // With islike, itemNo is wrapped as %itemNo% and matched against five code and name
            // columns; for example "ab" becomes "%ab%" and matches "cab1". A null itemNo yields
            // "%%", which matches any non-null value. Both branches also require sale_flag '1' and
            // item_status '01'.
            if (islike)
            {
                strSql.Append(" and sale_flag='1' and item_status ='01' and (item_subno like @item_like or item_barcode like @item_like or item_name like @item_like or py_code like @item_like or big_barcode like @item_like)");
                parameters.Add(new SqlParameter("@item_like", SqlDbType.VarChar) { Value = "%" + itemNo + "%" });
            }
            else
            {
                // The exact branch compares the same five columns by equality and binds a null
                // itemNo as an empty string. Null therefore matches only columns holding ''.
                strSql.Append(" and sale_flag='1' and item_status ='01' and (item_subno =@item_no or item_barcode = @item_no or item_name = @item_no or py_code = @item_no or big_barcode = @item_no)");
                parameters.Add(new SqlParameter("@item_no", SqlDbType.VarChar) { Value = itemNo ?? string.Empty });
            }
             // A menu number limits the results to items listed in pos_menu_item for that menu.
             // The next test uses IsNullOrEmpty rather than IsNullOrWhiteSpace. A pos_menu made
             // only of spaces passes neither test, so the query gets neither a menu filter nor a
             // branch filter.
             if (!string.IsNullOrWhiteSpace(pos_menu))
            {
                strSql.AppendFormat(" and item_id in (  select item_id from pos_menu_item where softid={0} and menu_no=@menu_no )", softid);
                parameters.Add(new SqlParameter("@menu_no", SqlDbType.VarChar) { Value = pos_menu });
            }
            if (string.IsNullOrEmpty(pos_menu))
            {
                // When no menu is given, the branch's sys_branchdata rows with proj_type '01' are
                // read first. If any exist, items are limited to classes whose cls_no appears
                // there as data_no; otherwise no class filter is added. This lookup has to run
                // before the main query because its result decides whether the clause is appended.
                string sql="select * from sys_branchdata where  softid="+softid+" and branch_no=@branch_no and proj_type='01'";
                SqlParameter[] branchParameters = { new SqlParameter("@branch_no", SqlDbType.VarChar) };
                branchParameters[0].Value = branch_no ?? string.Empty;
                DataTable dtbData= dbhelper.QueryTable(sql, branchParameters);
                if (dtbData != null && dtbData.Rows.Count > 0)
                {
                    // The \r\n and spaces inside the format string are only whitespace in the SQL
                    // text. softid is formatted in as an int, while branch_no is bound again as
                    // @branch_no on the main command.
                    strSql.AppendFormat(" and cls_no in(select data_no from sys_branchdata  where  softid={0} \r\n                                                                  and branch_no=@branch_no and proj_type='01') ", softid);
                    parameters.Add(new SqlParameter("@branch_no", SqlDbType.VarChar) { Value = branch_no ?? string.Empty });
                }
            }
            // Both queries reuse the one DbHelper created at the top. The parameter array holds
            // exactly the entries added by the branches taken, so every @name in the text has a
            // matching parameter.
            DataTable model = dbhelper.QueryTable(strSql.ToString(), parameters.ToArray());
            return ToModel(model, softid, "0000");
        }

        public List<bi_itemParam> GetItem(int softid, string itemNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the full item row plus two names from correlated subqueries. sup_name comes
            // from bi_sup; cls_name comes from bi_cls only when that class has output_flag '1',
            // and is NULL otherwise. brand_name is always an empty string. The item_subno match is
            // exact, and a null itemNo is bound as ''.
            strSql.Append("select *,(select sup_name from bi_sup a where a.sup_no=b.sup_no and a.softid=b.softid) as sup_name,(select cls_name from bi_cls a where a.cls_no=b.cls_no and a.softid=b.softid and a.output_flag='1') as cls_name ,'' as brand_name  from bi_item b");
            strSql.AppendFormat(" where softid={0} ", softid);
           strSql.Append(" and item_subno =@item_subno");
            SqlParameter[] parameters = { new SqlParameter("@item_subno", SqlDbType.VarChar) };
            parameters[0].Value = itemNo ?? string.Empty;
            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            return ToModel(model, softid, "0000");
        }

        /// <summary>
        /// 根据门店编号获取菜品信息
        /// </summary>
        /// <returns></returns>
        public List<bi_itemParam> GetItemInfoList(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins items to their class, and the class's dcb_no is returned under the alias
            // cls_no while the item's own dcb_no stays under dcb_no. Rows must have a status other
            // than '00', sale_flag '1', itemcs_flag '0', dcb_flag '1' and an item_flag of '00',
            // '04' or '12'. Results are sorted by the item's dcb_no.
            strSql.Append("select a.softid,item_id,a.dcb_no,item_subno,b.dcb_no as cls_no,item_name,py_code,unit_no,maxunit_no,in_prc,sale_prc,vipdesk_prc,big_saleprc,big_vipprc,big_inprc,itemcs_flag,print_flag,a.manyprn_flag,is_tmpfood   ");
            strSql.Append(" from  bi_item a,bi_cls b");
            strSql.AppendFormat(" where a.softid={0} and item_status!='00' and sale_flag='1' and itemcs_flag='0' and dcb_flag='1' and a.softid=b.softid and a.cls_no=b.cls_no ",softid);
            //菜品
            strSql.Append(" and a.item_flag in ('00','04','12') ");
            strSql.Append(" order by a.dcb_no  ");
            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString());
            return ToModel(model, softid, "0000");
        }

        /// <summary>
        /// 根据门店编号获取菜品信息
        /// </summary>
        /// <returns></returns>
        public List<bi_itemParam> GetMenuItemInfoList(int softid, string menu_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Has the same shape as GetItemInfoList but is driven by a menu. An item is returned
            // once for each matching pair of a pos_menu_item row for menu_no and a pos_menu_detail
            // row for its class, and cls_no here carries pos_menu_detail's dcb_no. Items need a
            // non-empty dcb_no instead of dcb_flag '1', and is_tmpfood is not selected.
            strSql.Append("select a.softid,a.item_id,a.dcb_no,item_subno,b.dcb_no as cls_no,item_name,py_code,unit_no,maxunit_no,in_prc,sale_prc,vipdesk_prc,big_saleprc,big_vipprc,big_inprc,itemcs_flag,print_flag,a.manyprn_flag  ");
            strSql.Append(" from  bi_item a,pos_menu_detail b,pos_menu_item c ");
            strSql.AppendFormat(" where a.softid={0} and item_status!='00' and sale_flag='1' \r\n                                                    and itemcs_flag='0' and (a.dcb_no is not null and a.dcb_no!='' ) \r\n                                                    and a.softid=c.softid and a.item_id=c.item_id \r\n                                                    and c.menu_no=b.menu_no and c.softid=b.softid and c.cls_no=b.cls_no \r\n                                                    and c.menu_no=@menu_no ", softid);
            //菜品
            strSql.Append(" and a.item_flag in ('00','04','12') ");
            strSql.Append(" order by a.dcb_no  ");
            // A null menu_no is bound as '', which matches only a menu stored with an empty
            // number.
            SqlParameter[] parameters = { new SqlParameter("@menu_no", SqlDbType.VarChar) };
            parameters[0].Value = menu_no ?? string.Empty;
            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            return ToModel(model, softid, "0000");
        }

        public List<bi_itemParam> GetItemcsList(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner select pairs each bi_itemcs row with its parent item (item_id) to take the
            // parent's dcb_no, and renames add_prc to sale_prc. The outer join then looks up the
            // child item (child_id) for child_dcb_no, item_name and unit_no. Each row therefore
            // carries the child's name and unit but the parent's dcb_no and the add_prc value,
            // sorted by parent dcb_no and then child dcb_no.
            strSql.Append(" select a.cs_qty,a.item_id,a.dcb_no ,a.child_id,b.dcb_no as child_dcb_no, b.softid,b.item_name,b.unit_no,a.sale_prc ");
            strSql.Append(" from  (select  b.dcb_no,a.cs_qty,a.item_id ,a.child_id, b.softid,b.item_name,b.unit_no,a.add_prc as sale_prc   ");
            strSql.Append("      from  bi_itemcs a,bi_item b   ");
            // softid is written into both the inner and the outer where clause, so both copies of
            // bi_item are limited to the same softid.
            strSql.AppendFormat(" where a.softid=b.softid  and  a.softid={0}  and a.item_id=b.item_id) a,bi_item b  ", softid);
            strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            strSql.AppendFormat(" and  a.softid={0}  ",softid);
            strSql.Append(" order by a.softid,a.dcb_no,child_dcb_no");

            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString());
            return ToModel(model, softid, "0000");
        }

        public List<bi_itemParam> GetItemcsList(int softid,string menu_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Differs from the overload above in two ways. The inner select keeps only parent
            // items placed on menu_no whose class has a matching pos_menu_detail row. The result's
            // sale_prc is the child item's own bi_item.sale_prc instead of add_prc, and a parent
            // matched by several menu rows yields its children once per match.
            strSql.Append(" select a.cs_qty,a.item_id,a.dcb_no ,a.child_id,b.dcb_no as child_dcb_no, b.softid,b.item_name,b.unit_no,b.sale_prc ");
            strSql.Append(" from  (select  b.dcb_no,a.cs_qty,a.item_id ,a.child_id, b.softid,b.item_name,b.unit_no,b.sale_prc   ");
            strSql.Append("      from  bi_itemcs a,bi_item b, pos_menu_detail c,pos_menu_item d        ");
            strSql.AppendFormat(" where a.softid=b.softid  and  a.softid={0}  and a.item_id=b.item_id and b.softid=d.softid and b.item_id=d.item_id \r\n                                        and d.menu_no=c.menu_no and d.softid=c.softid and d.cls_no=c.cls_no \r\n                                        and d.menu_no=@menu_no ) a,bi_item b  ", softid);
            strSql.Append(" where a.softid=b.softid and a.child_id=b.item_id ");
            strSql.AppendFormat(" and  a.softid={0}  ", softid);
            strSql.Append(" order by a.softid,a.dcb_no,child_dcb_no");

            SqlParameter[] parameters = { new SqlParameter("@menu_no", SqlDbType.VarChar) };
            parameters[0].Value = menu_no ?? string.Empty;
            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            return ToModel(model, softid, "0000");
        }

        public List<bi_itemParam> GetItemcsdetailList(int softid,int itemId,int child_id)
        {
            StringBuilder strSql = new StringBuilder();
            // Lists the bi_itemcs_detail rows for one parent item and one child. chg_id is
            // returned as item_id, together with that item's dcb_no, name and unit, and add_amt is
            // returned as sale_prc. Rows where the parent equals the child, or where chg_id equals
            // the child, are dropped. itemId and child_id are ints written straight into the text.
            strSql.Append(" select a.chg_id as item_id,b.dcb_no,a.cs_qty,b.softid,b.item_name, ");
            strSql.Append(" b.unit_no,a.add_amt as sale_prc ");
            strSql.Append(" from bi_itemcs_detail a,bi_item b  ");
            strSql.Append(" where  a.softid=b.softid and a.chg_id=b.item_id ");
            strSql.AppendFormat(" and a.softid={0}  ", softid);
            strSql.AppendFormat(" and a.item_id={0} ", itemId);
            strSql.AppendFormat(" and child_id={0} ", child_id);
            strSql.Append(" and a.item_id<>child_id and a.chg_id<>a.child_id ");
            strSql.Append(" order by a.softid,a.item_id,a.child_id,b.dcb_no  ");

            DataTable model = new DbHelper(softid).QueryTable(strSql.ToString());
            return ToModel(model, softid, "0000");
        }

        /// <summary>
        /// 菜品代码获得数据表
        /// </summary>
        public List<bi_itemParam> GetItemId(int softid, string dcb_no)
        {
            // Looks up items by dcb_no within the softid through a VarChar(10) parameter. Nothing
            // limits the result to one row, so several items sharing a dcb_no all come back.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select item_id,item_name,item_size from bi_item ");
            strSql.Append(" where  softid=@softid and  dcb_no=@dcb_no ");
            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@dcb_no", SqlDbType.VarChar,10)};
            parameters[0].Value = softid;
            parameters[1].Value = dcb_no;
            DataTable modelList = new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);
            return ToModel(modelList, softid, "0000");
        }

        /// <summary>
        /// 菜品分公司编号
        /// </summary>
        /// <returns></returns>
        public string GetBranchNo(bi_itemParam param)
        {
            // Resolves a branch_no in up to three steps, returning the first non-blank answer. It
            // tries the item's own pos_menu_item row, then the pos_menu_detail row for its class
            // on that menu, then the detail row for the class's first two characters. For example,
            // with cls_no "0102" and no answer from the first two steps, the third step asks for
            // cls_no "01".
            StringBuilder cmdText = new StringBuilder();
            DbHelper dbhelper=new DbHelper(param.softid);
            string branch_no = string.Empty;
            SqlParameter[] parameters = null;
            cmdText.Append("select branch_no from pos_menu_item");
            cmdText.Append("  where softid=@softid and menu_no=@menu_no and item_id=@item_id ");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@menu_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@item_id", SqlDbType.VarChar, 6)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.pos_menu;
            parameters[2].Value = param.item_id;
            // GetSingle's result goes through Utils.ToStringEx before the blank test. A branch_no
            // made only of whitespace counts as missing and moves the lookup on to the next step.
            branch_no = Utils.ToStringEx(dbhelper.GetSingle(Utils.ToStringEx(cmdText), parameters));
            if (!string.IsNullOrWhiteSpace(branch_no))
            {
                return branch_no;
            }
            else
            {
                cmdText = new StringBuilder();
                cmdText.Append("select branch_no from pos_menu_detail");
                cmdText.Append("  where softid=@softid and menu_no=@menu_no ");
                cmdText.Append(" and cls_no=@cls_no");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@menu_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@cls_no", SqlDbType.VarChar, 6)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.pos_menu;
                parameters[2].Value = param.cls_no;
                branch_no = Utils.ToStringEx(dbhelper.GetSingle(Utils.ToStringEx(cmdText), parameters));
                if (!string.IsNullOrWhiteSpace(branch_no))
                {
                    return branch_no;
                }
                else
                {
                    // param.cls_no must be non-null here, since its Length is read. When cls_no is
                    // not exactly four characters long, cmdText and parameters stay as they were.
                    // The query below then repeats the class lookup that just came back blank, and
                    // its value is returned.
                    if (param.cls_no.Length == 4)
                    {
                        cmdText = new StringBuilder();
                        cmdText.Append("select branch_no from pos_menu_detail");
                        cmdText.Append("  where softid=@softid and menu_no=@menu_no ");
                        cmdText.Append(" and cls_no=@cls_no");
                        parameters = new SqlParameter[]{
					    new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@menu_no", SqlDbType.VarChar, 6),
                        new SqlParameter("@cls_no", SqlDbType.VarChar, 6)};
                        parameters[0].Value = param.softid;
                        parameters[1].Value = param.pos_menu;
                        parameters[2].Value = param.cls_no.Substring(0, 2);
                    }
                    // This last result is returned as is, so the method returns a blank string
                    // when no step finds a branch.
                    branch_no = Utils.ToStringEx(dbhelper.GetSingle(Utils.ToStringEx(cmdText), parameters));
                    return branch_no;

                }
            }
        }

        /// <summary>
        /// 菜品名称
        /// </summary>
        /// <returns></returns>
        public string GetItemName(int softid,int item_id, string sheet_no,int sheet_sort)
        {
            // Prefers the name stored on the sale line in pos_detail (tmpitem_name) for the given
            // sheet_no, sheet_sort and item_id. It falls back to bi_item.item_name only when that
            // value comes back blank or whitespace. The same DbHelper serves both queries.
            string item_name = string.Empty;
            StringBuilder cmdText = new StringBuilder();
            DbHelper dbhelper=new DbHelper(softid);
            SqlParameter[] parameters = null;
            cmdText.Append("select tmpitem_name from pos_detail ");
            cmdText.Append("  where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = sheet_sort;
            parameters[3].Value = item_id;
            item_name = Utils.ToStringEx(dbhelper.GetSingle(cmdText.ToString(), parameters));
            if (string.IsNullOrWhiteSpace(item_name))
            {
                cmdText = new StringBuilder();
                cmdText.Append("select item_name from bi_item ");
                cmdText.Append("  where softid=@softid and item_id=@item_id");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@item_id", SqlDbType.Int)};
                parameters[0].Value = softid;
                parameters[1].Value = item_id;
                item_name = Utils.ToStringEx(dbhelper.GetSingle(cmdText.ToString(), parameters));
            }
            return item_name;
        }

        /// <summary>
        /// Counts the sys_branchdata rows with proj_type '01' that list clsNo for branchNo. The
        /// answer is true only when Utils.ToIntEx turns that count into a number above zero.
        /// </summary>
        public bool isBranchCls(int softid,string branchNo,string clsNo)
        {
            StringBuilder cmdText = new StringBuilder();
            SqlParameter[] parameters = null;

            cmdText.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no and data_no=@cls_no and proj_type='01'");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,20),
                    new SqlParameter("@cls_no",SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = clsNo;
            DbHelper dbhelper=new DbHelper(softid);
            return Utils.ToIntEx(dbhelper.GetSingle(Utils.ToStringEx(cmdText), parameters))>0;
        }

        /// <summary>
        /// 菜品名称获得数据表
        /// </summary>
        public List<bi_itemParam> WXGetItemModel(int softid, string item_id)
        {
            // Loads the complete bi_item row for one item id. As in GetItemModel, the item_id
            // string is bound to an Int parameter and must be an integer in text form.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * from bi_item ");
            strSql.Append(" where  softid=@softid and  item_id=@item_id ");

            SqlParameter[] parameters ={
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = item_id;

            DataTable modelList = new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);

            return ToModel(modelList, softid, "0000");
        }
    
        /// <summary>
        /// 获取菜品列表
        /// </summary>
        /// <param name="Param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetListItemInfo(bi_itemParam Param)
        {
            // Each filter below is optional and is added only when its field is set, on top of the
            // fixed softid and status-not-'00' conditions. With nothing set, every such item of
            // the softid comes back, ordered by item_subno.
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("select * from  bi_item a");
            strSql.AppendFormat(" where a.softid={0} and a.item_status!='00'  ",Param.softid);
            // item_id is used only when positive, so 0 or a negative id means no id filter. The
            // int is written into the text between quotes.
            if (Param.item_id > 0)
            {
                strSql.AppendFormat(" and item_id = '{0}' ", Param.item_id);
            }

            if (!string.IsNullOrWhiteSpace(Param.item_flag))
            {
                strSql.Append(" and item_flag = @item_flag ");
                parameters.Add(new SqlParameter("@item_flag", SqlDbType.VarChar) { Value = Param.item_flag });
            }

            // One search text serves four columns: item_subno and item_barcode must equal it,
            // while item_name and py_code need only contain it. For "rice", a barcode of "rice" or
            // a name "fried rice" matches, but a barcode "rice2" does not.
            if (!string.IsNullOrWhiteSpace(Param.item_name))
            {
                strSql.Append(" and ( item_subno =@item_name or item_barcode =@item_name or item_name  like @item_name_like or py_code  like @item_name_like ) ");
                parameters.Add(new SqlParameter("@item_name", SqlDbType.VarChar) { Value = Param.item_name });
                parameters.Add(new SqlParameter("@item_name_like", SqlDbType.VarChar) { Value = "%" + Param.item_name + "%" });
            }

            // cls_no is a prefix match, so "01" finds classes "01", "0101" and "0102".
            if (!string.IsNullOrWhiteSpace(Param.cls_no))
            {
                strSql.Append(" and cls_no like @cls_no_like ");
                parameters.Add(new SqlParameter("@cls_no_like", SqlDbType.VarChar) { Value = Param.cls_no + "%" });
            }

            if (!string.IsNullOrWhiteSpace(Param.output_flag))
            {
                strSql.Append(" and output_flag = @output_flag ");
                parameters.Add(new SqlParameter("@output_flag", SqlDbType.VarChar) { Value = Param.output_flag });
            }

            if (!string.IsNullOrWhiteSpace(Param.sup_no))
            {
                strSql.Append(" and sup_no = @sup_no ");
                parameters.Add(new SqlParameter("@sup_no", SqlDbType.VarChar) { Value = Param.sup_no });
            }

            strSql.Append(" order by a.item_subno  ");
            DataTable model = new DbHelper(Param.softid).QueryTable(strSql.ToString(), parameters.ToArray());
            return ToModel(model, Param.softid, "0000");
        }

        /// <summary>
        /// Counts the rows that GetPrintLabelList pages through, building the same field list,
        /// joins and filters here with bound parameters. The whole select is wrapped in select
        /// count(1) from (...)tt. A filter changed in one method must be changed in the other, or
        /// the total and the pages will disagree.
        /// </summary>
        public int GetPrintLabelQty(bi_itemParam condition)
        {
            StringBuilder cmdText = new StringBuilder();
            PageQueryParam param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            param.sFiled = "DISTINCT bi.*,bc.cls_name,bc.cls_sort,bs.sup_name,bs.sup_man,bs.sup_addr,bs.sup_email,bs.sup_fax,bs.sup_mobile,bs.sup_tel,bs.sup_status";
            param.sTableName = "bi_item bi LEFT JOIN bi_cls bc ON bc.softid = bi.softid AND bc.cls_no = bi.cls_no LEFT JOIN bi_sup bs ON bs.softid=bi.softid AND bs.sup_no=bi.sup_no";
            // The base conditions keep only items with a status other than '00', a non-zero
            // item_id, sale_flag 1, print_lable '1' and an item_flag of '00', '04' or '12'.
            sWhere.AppendFormat(" and bi.softid={0} and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1 and bi.print_lable='1' ", condition.softid);
            sWhere.Append(" and bi.item_flag in ('00','04','12') ");

            // SelectType 0 filters by class prefix unless cls_no is blank or "*", or a pos_menu is
            // set. SelectType 1 filters by supplier unless sup_no is "*", and binds a null sup_no
            // as '' so that only items with an empty sup_no match. Any other SelectType adds no
            // filter.
            switch (condition.SelectType)
            {
                case 0:
                    //分类
                    if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu) && condition.cls_no != "*")
                    {
                        sWhere.Append(" and bi.cls_no like @cls_no_like ");
                        // The class filter is a prefix match, so cls_no "01" becomes "01%".
                        parameters.Add(new SqlParameter("@cls_no_like", SqlDbType.VarChar) { Value = condition.cls_no + "%" });
                    }
                    break;
                case 1:
                    //供应商
                    if (condition.sup_no != "*")
                    {
                        sWhere.Append(" and bi.sup_no = @sup_no ");
                        parameters.Add(new SqlParameter("@sup_no", SqlDbType.VarChar) { Value = condition.sup_no ?? string.Empty });
                    }
                    break;
            }

            // SelectValue is tried against barcode, subno, py_code and name, either as a contains
            // match (isLike) or as exact equality. The ORs are grouped in parentheses so they
            // cannot loosen the earlier and-conditions.
            if (!string.IsNullOrEmpty(condition.SelectValue))
            {
                sWhere.Append(" and ( ");
                if (condition.isLike)
                {
                    //b.item_barcode条码 item_subno自编码 py_code助记码 item_name菜品名称
                    sWhere.Append("  bi.item_barcode like @select_like");
                    sWhere.Append(" or bi.item_subno like @select_like");
                    sWhere.Append(" or bi.py_code like @select_like");
                    sWhere.Append(" or bi.item_name like @select_like");
                    parameters.Add(new SqlParameter("@select_like", SqlDbType.VarChar) { Value = "%" + condition.SelectValue + "%" });
                }
                else
                {
                    sWhere.Append("  bi.item_barcode = @select_value");
                    sWhere.Append("  or bi.item_subno = @select_value");
                    sWhere.Append("  or bi.py_code = @select_value");
                    sWhere.Append("  or bi.item_name = @select_value");
                    parameters.Add(new SqlParameter("@select_value", SqlDbType.VarChar) { Value = condition.SelectValue });
                }
                sWhere.Append(" ) ");
            }

            // The format puts sTableName at {0} and sFiled at {1}, so the text reads select
            // <fields> from <tables>. "where 1=1" lets every fragment of sWhere begin with " and".
            // Because the fields start with DISTINCT, the count is of distinct joined rows.
            cmdText.AppendFormat("select count(1) from (select {1} from {0} where 1=1 {2})tt ", param.sTableName, param.sFiled, Utils.ToStringEx(sWhere));
            //获取总数
            DbHelper dbhelper = new DbHelper(condition.softid);
            return Utils.ToIntEx(dbhelper.GetSingle(Utils.ToStringEx(cmdText), parameters.ToArray()));
        }

        /// <summary>
        /// iPageSize is set to 0 first, so callers read 0 whenever the paging helper returns null.
        /// On success it takes result.iPageSize.
        /// </summary>
        public List<bi_itemParam> GetPrintLabelList(bi_itemParam condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            iPageSize = 0;
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "DISTINCT bi.*,bc.cls_name,bc.cls_sort,bs.sup_name,bs.sup_man,bs.sup_addr,bs.sup_email,bs.sup_fax,bs.sup_mobile,bs.sup_tel,bs.sup_status";
            param.sTableName = "bi_item bi LEFT JOIN bi_cls bc ON bc.softid = bi.softid AND bc.cls_no = bi.cls_no LEFT JOIN bi_sup bs ON bs.softid=bi.softid AND bs.sup_no=bi.sup_no";
            sWhere.AppendFormat(" and bi.softid={0} and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1 and bi.print_lable='1' ",condition.softid);
            sWhere.Append(" and bi.item_flag in ('00','04','12') ");

            switch (condition.SelectType)
            {
                case 0:
                    //分类
                    if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu) && condition.cls_no != "*")
                    {
                        // Here values are written into the where text through EscapeSql, since the
                        // paging call receives sWhere as a plain string. The conditions otherwise
                        // mirror GetPrintLabelQty, including '' for a null sup_no.
                        sWhere.AppendFormat(" and bi.cls_no like '{0}%' ", EscapeSql(condition.cls_no));
                    }
                    break;
                case 1:
                    //供应商
                    if (condition.sup_no != "*")
                    {
                        sWhere.AppendFormat(" and bi.sup_no = '{0}' ", EscapeSql(condition.sup_no));
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(condition.SelectValue))
            {
                sWhere.Append(" and ( ");
                if (condition.isLike)
                {
                    //b.item_barcode条码 item_subno自编码 py_code助记码 item_name菜品名称
                    sWhere.AppendFormat("  bi.item_barcode like '%{0}%'",EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat(" or bi.item_subno like '%{0}%'", EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat(" or bi.py_code like '%{0}%'", EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat(" or bi.item_name like '%{0}%'", EscapeSql(condition.SelectValue));
                }
                else
                {
                    sWhere.AppendFormat("  bi.item_barcode = '{0}'",EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat("  or bi.item_subno = '{0}'", EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat("  or bi.py_code = '{0}'", EscapeSql(condition.SelectValue));
                    sWhere.AppendFormat("  or bi.item_name = '{0}'", EscapeSql(condition.SelectValue));
                }
                sWhere.Append(" ) ");
            }


            // bi.item_id as sOverKey and bi.item_subno as sOrderBy are handed to
            // SrvCommand.GetPageData, together with the softid and the where text.
            param.sOverKey = "bi.item_id";
            param.sOrderBy = "bi.item_subno";
            param.softid = condition.softid;
            param.sWhere = sWhere.ToString()  ;

            try
            {
                PageQueryResult result = SrvCommand.GetPageData(param);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    // Results go through ToModel with the caller's branch_no rather than the
                    // "0000" used by the single-item lookups.
                    return ToModel(result.dts, condition.softid, condition.branch_no);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the assembled where text and then thrown
                // again, so callers still see the error.
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + sWhere);
                throw ex;
            }
        }

        public List<bi_itemParam> GetMenuItemLst(bi_itemParam condition)
        {
            // Returns every item with sale_flag 1 and a status other than '00' joined to
            // pos_menu_item, with no menu filter. An item therefore appears once for each menu
            // placement, carrying menu_no and that placement's cls_no as menu_cls_no.
            List<bi_itemParam> result = new List<bi_itemParam>();
            StringBuilder sql = new StringBuilder();
            try
            {
                DbHelper dal = new DbHelper(condition.softid);
                sql.Append(" select ");
                sql.Append(" bi.*,pmi.menu_no,pmi.cls_no as menu_cls_no ");
                sql.Append(" from bi_item bi join pos_menu_item pmi ");
                sql.Append(" ON bi.item_id =pmi.item_id and bi.softid=pmi.softid ");
                sql.Append(string.Format(" where bi.softid={0} ",condition.softid));
                sql.Append(" and bi.item_status!='00' and bi.item_id!=0 and bi.sale_flag=1 ");

                DataTable dtb = dal.QueryTable(Utils.ToStringEx(sql));
                //菜品名称转换
                if (dtb != null && dtb.Rows?.Count > 0)
                {
                    // Only when rows exist, the table passes through DalCommand.ToFieldCHNName
                    // twice, once with itemName100 and once with itemUnit100, before ToModel sees
                    // it.
                    dtb = DalCommand.ToFieldCHNName(dtb, condition.softid, pubQueryModel.itemName100);
                    dtb = DalCommand.ToFieldCHNName(dtb, condition.softid, pubQueryModel.itemUnit100);
                }
                result = ToModel(dtb, condition.softid, condition.branch_no);
                try
                {
                    // Pictures are attached only when the sys_value for sys_id 'btnShowItemPic' is
                    // exactly the text "true"; any other value, a blank value or a missing row
                    // skips them. Errors in this block are logged and swallowed, so the item list
                    // is still returned without pictures.
                    string sqlsysValue = "select sys_value from sys_localsystem where sys_id='btnShowItemPic'";
                    object sysValue = dal.GetSingle(sqlsysValue);
                    string strFlag = string.IsNullOrEmpty(Utils.ToStringEx(sysValue))?"": Utils.ToStringEx(sysValue);
                    if (strFlag== "true")
                    {
                         
                        if (result?.Count > 0)
                        {
                            // The ids are ints, so the IN list holds plain numbers; for items 3
                            // and 7 the query ends with item_id in(3,7).
                            string strItemIds = string.Join(",", result.Select(p => p.item_id));
                            string sqlPic1 = string.Format("select item_id,pic_path from bi_pic where softid={0} and item_id in({1})", condition.softid, strItemIds);
                            DataTable dt1 = dal.QueryTable(sqlPic1);
                            if (dt1 != null && dt1.Rows?.Count > 0)
                            {
                                foreach (DataRow dr1 in dt1.Rows)
                                {
                                    int item_id = Utils.ToIntEx(dr1["item_id"]);
                                    string pic_path = Utils.ToStringEx(dr1["pic_path"]);
                                    pic_path = string.IsNullOrEmpty(pic_path) ? "" : pic_path.Trim();
                                    if (pic_path != "")
                                    {
                                        // Find returns the first item with that id, so when an
                                        // item sits on several menus only its first entry receives
                                        // the picture. When bi_pic holds several non-blank paths
                                        // for one item, the last row processed wins, even if its
                                        // file is missing and yields null.
                                        bi_itemParam itemFind = result.Find(p => p.item_id == item_id);
                                        if (itemFind != null)
                                        {
                                            itemFind.picStream = ImageToStream(pic_path);
                                        }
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
            }
            catch (Exception ex)
            {
                // Failures of the main query or of the conversion are logged and rethrown. Only
                // the picture step is tolerant of errors.
                Log.WriteLog(typeof(DalItemInfo), ex);
                throw ex;
            }
            return result;
        }
                            


        /// <summary>
        /// 分页获取Item列表
        /// </summary>
        /// <returns></returns>
        public List<bi_itemParam> GetPageLst(bi_itemParam condition, out int iPageSize)
        {
            // Runs a page query over bi_item alone, with the same base conditions as the
            // print-label list except the print_lable requirement. Text filters are embedded
            // through EscapeSql, and item_id is formatted in as an int.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            iPageSize = 0;
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "softid, item_id, cls_no, brand_no, item_flag, item_subno, item_barcode, item_name, item_alias, py_code, unit_no, maxunit_no, unit_factor, item_size, in_prc, sale_prc, vipdesk_prc, togo_prc, house_prc, viphouse_prc, base_prc, dist_prc, out_prc1, out_prc2, out_prc3, out_prc4, out_prc5, sup_no, item_status, integral_rate, sale_flag, stock_flag, zk_flag, item_sort, product_area, do_time, temp_flag, snack_flag, currentprc_flag, foodcssc_flag, big_barcode, big_inprc, big_saleprc, big_vipprc, big_baseprc, big_distprc, print_flag, print_lable, weigh_flag, cs_flag, itemcs_flag, item_memo, last_date, last_change, dcb_flag, dcb_no, many_flag,csprn_flag,manyprn_flag,is_tmpfood";
            param.sTableName = "bi_item";
            sWhere.AppendFormat(" and softid={0} and item_status!='00' and item_id!=0 and sale_flag=1 ", condition.softid);
            sWhere.Append(" and item_flag in ('00','04','12') ");
            if (!string.IsNullOrWhiteSpace(condition.item_name))
            {
                // The search text is compared exactly with item_subno and item_barcode, and as a
                // contains match with item_name and py_code. {0} appears four times and receives
                // the same escaped value each time.
                sWhere.AppendFormat(" and (  item_subno ='{0}' or item_barcode ='{0}' or item_name  like'%{0}%' or py_code  like'%{0}%') ", EscapeSql(condition.item_name));
            }

            if (!string.IsNullOrWhiteSpace(condition.dcb_no))
            {
                sWhere.AppendFormat(" and dcb_no = '{0}' ", EscapeSql(condition.dcb_no));
            }

            // The cls_no prefix is applied to the item directly only when no menu is given. With a
            // menu, the prefix is applied to pos_menu_item.cls_no inside the menu subquery. A null
            // or empty cls_no then becomes like '%', which matches any non-null class.
            if (!string.IsNullOrWhiteSpace(condition.cls_no) && string.IsNullOrWhiteSpace(condition.pos_menu))
            {
                sWhere.AppendFormat(" and cls_no like '{0}%' ", EscapeSql(condition.cls_no));
            }

            if (condition.item_id > 0)
            {
                sWhere.AppendFormat(" and item_id ={0} ", condition.item_id);
            }

            if (!string.IsNullOrWhiteSpace(condition.pos_menu))
            {
                sWhere.AppendFormat(" and item_id in (  select item_id from pos_menu_item where softid={0} and menu_no='{1}' and cls_no like '{2}%')", condition.softid, EscapeSql(condition.pos_menu), EscapeSql(condition.cls_no));
            }
            // As in GetItemList, a pos_menu made only of spaces satisfies neither test, so neither
            // a menu nor a branch filter is added. With no menu, a parameterised sys_branchdata
            // lookup decides whether the branch class restriction is added before the where text
            // is finished.
            if (string.IsNullOrEmpty(condition.pos_menu))
            {
                string sql="select * from sys_branchdata where  softid="+condition.softid+" and branch_no=@branch_no and proj_type='01'";
                SqlParameter[] branchParameters = { new SqlParameter("@branch_no", SqlDbType.VarChar) };
                branchParameters[0].Value = condition.branch_no ?? string.Empty;
                DataTable dtbData= new DbHelper(condition.softid).QueryTable(sql, branchParameters);
                if (dtbData != null && dtbData.Rows.Count > 0)
                {
                    sWhere.AppendFormat(" and cls_no in(select data_no from sys_branchdata  where  softid={0} \r\n                                                                  and branch_no='{1}' and proj_type='01') ", condition.softid, EscapeSql(condition.branch_no));
                }
            }

            param.sOverKey = "item_id";
            param.sOrderBy = "item_sort";
            param.softid = condition.softid;
            param.sWhere = sWhere.ToString()  ;
            // ToChinNameLst holds itemName100 and itemUnit100, the same two pubQueryModel values
            // that GetMenuItemLst passes to ToFieldCHNName. GetPageData is called through
            // DalCommand with false as its second argument.
            param.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.itemName100, pubQueryModel.itemUnit100};
            try
            {
                PageQueryResult result = DalCommand.GetPageData(param,false);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    List<bi_itemParam> lstresult = ToModel(result.dts, condition.softid, condition.branch_no);
                     try
                    {
                        //获取菜品图片列表
                        if(lstresult?.Count>0)
                        {
                            // Unlike GetMenuItemLst, pictures are looked up for every returned
                            // page without checking the btnShowItemPic setting. The id list is
                            // made of ints joined by commas. A failure is logged, and items
                            // handled before it keep their pictures.
                            string strItemIds = string.Join(",", lstresult.Select(p => p.item_id));
                            string sqlPic1 = string.Format("select item_id,pic_path from bi_pic where softid={0} and item_id in({1})", condition.softid, strItemIds);
                            DbHelper dal = new DbHelper(condition.softid);
                            DataTable dt1 = dal.QueryTable(sqlPic1);
                            if (dt1 != null && dt1.Rows?.Count > 0)
                            {
                                foreach (DataRow dr1 in dt1.Rows)
                                {
                                    int item_id = Utils.ToIntEx(dr1["item_id"]);
                                    string pic_path = Utils.ToStringEx(dr1["pic_path"]);
                                    pic_path = string.IsNullOrEmpty(pic_path) ? "" : pic_path.Trim();
                                    if (pic_path != "")
                                    {
                                        // As in GetMenuItemLst, the first item with the id takes
                                        // the picture. A later bi_pic row for the same id
                                        // overwrites it, even with null when its file is absent.
                                        bi_itemParam itemFind = lstresult.Find(p => p.item_id == item_id);
                                        if (itemFind != null)
                                        {
                                            itemFind.picStream = ImageToStream(pic_path);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    return lstresult;
                }
                else
                {
                    // A null paging result is passed on as null, so callers must handle null as
                    // well as an empty list.
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + sWhere);
                throw ex;
            }
        }

        /// <summary>
        /// Null becomes an empty string, and anything else goes through MySqlHelper.EscapeString,
        /// which backslash-escapes quote and backslash characters. The value can then sit between
        /// single quotes in the built SQL; for example it's becomes it\'s.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Only the file-name part of the stored path is kept and looked up in an Images folder
        /// under the application's base directory. For a stored path "pics/a.jpg", the file read is
        /// &lt;base&gt;/Images/a.jpg. A missing file or any exception gives null rather than an
        /// error, and each step is written to the debug log.
        /// </summary>
        private byte[] ImageToStream(string path)
        {
            byte[] bt = null;
            try
            {

                string dirPath = AppDomain.CurrentDomain.BaseDirectory;
                Log.WriteDebug("服务路径：" + dirPath);

                string filenameImage = Path.GetFileName(path);
                string fullpath = Path.Combine(dirPath, "Images", filenameImage);
                Log.WriteDebug("图片路径：" + fullpath);
                if (File.Exists(fullpath))
                {
                    Log.WriteDebug("图片：" + fullpath + "存在");

                    bt = File.ReadAllBytes(fullpath);
                }
                else
                {
                    Log.WriteDebug("图片：" + fullpath + "不存在");

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return bt;
        }

            /// <summary>
            /// 获取套餐主菜品
            /// </summary>
            /// <param name="softid"></param>
            /// <param name="menu_no"></param>
            /// <param name="iPageSize"></param>
            /// <returns></returns>
            public List<bi_itemParam> GetEntreeItem(int softid, string menu_no, out int iPageSize)
        {
            // Lists the items with itemcs_flag '1' that are placed on menu_no, each with a
            // constant cs_qty of 1. The request's iPageSize is fixed at -1. The out iPageSize is
            // whatever the paging result reports, or 0 when the result is null.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            iPageSize = 0;
            param.sFiled = " 1 as cs_qty ,a.item_id,a.dcb_no,a.item_name,a.sale_prc,a.item_subno ";
            param.sTableName = "bi_item a,pos_menu_detail b,pos_menu_item c";
            param.sOverKey = "a.dcb_no";
            param.sOrderBy = "dcb_no";
            param.softid = softid;
            param.iPageSize = -1;
            // menu_no enters the text through EscapeSql, so a null menu_no becomes '' and matches
            // only an empty menu number. Items also need a non-empty dcb_no.
            sWhere.AppendFormat(" and a.softid={0} and a.item_status!='00' and  a.itemcs_flag='1'  and (a.dcb_no is not null and a.dcb_no!='' ) \r\n                                                    and a.softid=c.softid and a.item_id=c.item_id \r\n                                                    and c.menu_no=b.menu_no and c.softid=b.softid and c.cls_no=b.cls_no \r\n                                                    and c.menu_no='{1}' ", softid, EscapeSql(menu_no));
            param.sWhere = sWhere.ToString();
            try
            {
                // Uses SrvCommand.GetPageData, as GetPrintLabelList does, whereas GetPageLst goes
                // through DalCommand.GetPageData.
                PageQueryResult result = SrvCommand.GetPageData(param);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts, softid, "0000");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + sWhere);
                throw ex;
            }
        }

        

        /// <summary>
        /// 获取套餐主菜品
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetEntreeItem(int softid, out int iPageSize)
        {
            // Works like the menu overload but across the whole softid. It takes items with
            // itemcs_flag '1' and dcb_flag '1' from bi_item alone, with no menu join and no dcb_no
            // emptiness test.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            iPageSize = 0;
            param.sFiled = " 1 as cs_qty ,item_id,dcb_no,item_name,sale_prc,item_subno ";
            param.sTableName = "bi_item  ";
            param.sOverKey = "dcb_no";
            param.sOrderBy = "dcb_no";
            param.softid = softid;
            param.iPageSize = -1;
            sWhere.AppendFormat(" and softid={0} and item_status!='00' and  itemcs_flag='1'  and dcb_flag='1' ", softid);
            param.sWhere = sWhere.ToString();
            try
            {
                PageQueryResult result = SrvCommand.GetPageData(param);
                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts, softid, "0000");
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex.ToString() + ";sql=" + sWhere);
                throw ex;
            }
        }

        public List<bi_itemParam> GetRedisData(int softid)
        {
            // Loads every bi_item row of the softid, with no status or sale filter, and passes 0
            // rather than softid as ToModel's softid argument. Any failure is logged and the
            // initial empty list is returned, so callers cannot tell an error from a softid with
            // no items.
            List<bi_itemParam> result = new List<bi_itemParam>();
            try
            {
                string sql = string.Format("select * from bi_item where softid={0}", softid);
                DataTable dtb = new DbHelper(softid).QueryTable(sql);
                result = ToModel(dtb, 0, "0000");
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
    }
}
