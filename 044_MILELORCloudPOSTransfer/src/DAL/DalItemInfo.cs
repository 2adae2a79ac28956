/*
 * Searches the bi_item catalogue in the down SQLite database for one softid, always skipping rows
 * whose item_status is '00'. GetItemInfo returns one page and GetItemTotal the matching count, and
 * both use the same four modes: a contains match on item_name or py_code, an exact key match
 * across several code columns, the whole catalogue ("*"), or a category. An optional item_flag
 * list becomes bound parameters through AppendItemFlagFilter and ToNumberOrText. The
 * barcode-suffix match depends on the CheckBarCodeLast setting, which is read through
 * DalCommon.GetValue, and errors from that call propagate. GetUnit_factor and GetItemPic look up
 * one item's unit_factor and its pictures.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Transfer.DAL
{
    public class DalItemInfo : BaseRepository
    {
        #region 查询商品信息条码或物料编码 new
        /// <summary>
        /// 查询商品信息条码或物料编码
        /// </summary>
        /// <param name="item_flag">1063,1062,1058,1038</param>
        public DataTable GetItemInfo(Model.bi_itemparam param)
        {
            DataTable dt = null;
            SQLiteParameter[] par=null;
            List<SQLiteParameter> flagPars = new List<SQLiteParameter>();
            StringBuilder sbSql = new StringBuilder();
            DalCommon bll = new DalCommon();
            // The setting is read on every call, even in modes that don't use it, and an exception
            // from GetValue propagates out of this method.
            string CheckBarCodeLast = bll.GetValue(param.sortid.ToStringEx(), "CheckBarCodeLast");
            // The mode is chosen as follows. An empty or blank itemCls means a text search, by
            // Item_Name when it is set and otherwise by sechkey. itemCls "*" lists every item, and
            // any other itemCls filters by category.
            if (string.IsNullOrWhiteSpace(param.itemCls))
            {
                if (!string.IsNullOrEmpty(param.Item_Name))
                {
                    sbSql.Append("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode ");
                    sbSql.Append(" from (");
                    // Each part of the union selects whole bi_item rows, so an item matched by
                    // both item_name and py_code appears only once. softid is filtered after the
                    // union, in the outer query.
                    sbSql.Append("select * from bi_item where item_status!='00' and Item_name like '%'||@name||'%'");
                    sbSql.Append(" union ");
                    sbSql.Append("select * from bi_item where item_status!='00' and py_code like '%'||@name||'%'");
                    sbSql.Append(")a where softid=@softid");
                    // The offset is (pageIndex - 1) * pageSize, so pageIndex 3 and pageSize 20
                    // give "limit 40,20", which is rows 41 to 60. Both values are written into the
                    // SQL text rather than bound.
                    sbSql.AppendFormat(" order by item_id limit {0},{1}", ((param.pageIndex - 1) * param.pageSize), param.pageSize);

                    par = new SQLiteParameter[] { 
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@name",DbType.String)};
                    par[0].Value = param.sortid;
                    par[1].Value = param.Item_Name;
                }
                else
                {
                    sbSql.Append("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode ");
                    sbSql.Append(" from (");
                    // The key is matched exactly against item_barcode, the barcode suffix,
                    // item_subno, py_code and big_barcode, and union keeps each item once.
                    sbSql.Append("select * from bi_item where item_status!='00' and  item_barcode=@key");
                    sbSql.Append(" union ");
                    if (!string.IsNullOrEmpty(CheckBarCodeLast))
                    {
                        // Matches a suffix of length n = CheckBarCodeLast. SQLite's substr is
                        // 1-based, so starting at length-(n-1) takes the last n characters. For
                        // example, a 13-character barcode and n 4 give substr(barcode, 10, 4),
                        // which is characters 10 to 13. An empty setting leaves this part of the
                        // union out.
                        sbSql.AppendFormat("select * from bi_item where item_status!='00' and substr(item_barcode,length(item_barcode)-{0},{1})=@key", CheckBarCodeLast.ToIntEx()-1, CheckBarCodeLast.ToIntEx());
                        sbSql.Append(" union ");
                    }
                    sbSql.Append("select * from bi_item where item_status!='00' and  item_subno=@key");
                    sbSql.Append(" union ");
                    sbSql.Append("select * from bi_item where item_status!='00' and  py_code=@key");
                    sbSql.Append(" union ");
                    sbSql.Append("select * from bi_item where item_status!='00' and  big_barcode=@key");
                    sbSql.Append(")a where softid=@softid");
                    sbSql.AppendFormat("  order by item_id limit {0},{1}", ((param.pageIndex - 1) * param.pageSize), param.pageSize);

                    par = new SQLiteParameter[] { 
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@key",DbType.String)};
                    par[0].Value = param.sortid;
                    // A null sechkey is bound as an empty string.
                    par[1].Value = param.sechkey ?? string.Empty;
                }
            }
            else
            {
                // "*" drops the category filter but still applies any item_flag filter.
                if (param.itemCls == "*")
                {
                    sbSql.Append("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode ");
                    sbSql.Append(" FROM bi_item where item_status!='00' and  softid=@softid");
                    if (!string.IsNullOrEmpty(param.item_flag))
                    {
                        AppendItemFlagFilter(sbSql, param.item_flag, flagPars);
                    }
                    sbSql.AppendFormat(" order by item_id limit  {0} ,{1}",((param.pageIndex-1)*param.pageSize),param.pageSize);

                    par = new SQLiteParameter[] {
                    new SQLiteParameter("@softid",DbType.String,15)};
                    par[0].Value = param.sortid;
                }
                else
                {
                    sbSql.Append("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode ");
                    sbSql.Append(" FROM bi_item where item_status!='00' and  softid=@softid");
                    // parent_no "0" matches every cls_no that starts with itemCls, so "01" matches
                    // both "01" and "0102". Any other parent_no requires cls_no to equal itemCls.
                    if (param.parent_no == "0")
                    {
                        sbSql.Append(" and cls_no like @cls||'%'");
                    }
                    else
                    {
                        sbSql.Append(" and cls_no=@cls");
                    }
                    if (!string.IsNullOrEmpty(param.item_flag))
                    {
                        AppendItemFlagFilter(sbSql, param.item_flag, flagPars);
                    }
                    sbSql.AppendFormat(" order by item_id limit {0} ,{1}", ((param.pageIndex - 1) * param.pageSize), param.pageSize);
                    par = new SQLiteParameter[] {
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@cls",DbType.String)};
                    par[0].Value = param.sortid;
                    par[1].Value = param.itemCls;
                }
            }
            // The fixed parameters go first and the flag parameters after them, in one array,
            // because QueryToDataTable_New takes a single parameter list.
            if (flagPars.Count > 0)
            {
                flagPars.InsertRange(0, par);
                par = flagPars.ToArray();
            }
            dt = QueryToDataTable_New(sbSql.ToString(), DbOperate.SQLite,par);
            return dt;
        }

        private static void AppendItemFlagFilter(StringBuilder sbSql, string itemFlag, List<SQLiteParameter> pars)
        {
            string[] flags = itemFlag.Split(',');
            string[] names = new string[flags.Length];
            for (int i = 0; i < flags.Length; i++)
            {
                names[i] = "@item_flag" + i;
                pars.Add(new SQLiteParameter(names[i], ToNumberOrText(flags[i].Trim().Trim('\''))));
            }
            sbSql.AppendFormat(" and item_flag in ({0})", string.Join(",", names));
        }

        /// <summary>
        /// Returns the value as a long when its trimmed text parses as one, and otherwise returns
        /// the original string unchanged, with null staying null. For example, " 42 " gives 42L and
        /// "42a" gives "42a".
        /// </summary>
        private static object ToNumberOrText(string value)
        {
            long number;
            if (value != null && long.TryParse(value.Trim(), out number))
            {
                return number;
            }
            return value;
        }

        /// <summary>
        /// 模糊查询商品
        /// </summary>
        /// <param name="itemBarCode"></param>
        public DataTable GetItemInfoName(Model.bi_itemparam param)
        {
            // Searches item_name only, not py_code, with a contains match. A null Item_Name is
            // bound as an empty string, which makes the pattern '%%' and so matches every non-null
            // name. Paging works as in GetItemInfo.
            DataTable dt = null;
            SQLiteParameter[] par = null;
            using (DbHelperSQLite dbHper = new DbHelperSQLite(DbOperate.SQLite))
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select softid,item_id,cls_no,brand_no,item_flag,item_subno,item_barcode,item_name,item_alias,py_code,unit_no,maxunit_no,unit_factor,item_size,in_prc,sale_prc,vip_prc,sup_no,item_status,integral_rate,sale_flag,stock_flag,zk_flag,item_sort,big_saleprc,big_vipprc,big_inprc,big_barcode ");
                sbSql.Append(" FROM bi_item where item_status!='00' and  softid=@softid");
                sbSql.Append(" and Item_name like '%'||@name||'%'");
                sbSql.AppendFormat(" order by item_id limit  {0} ,{1}", ((param.pageIndex - 1) * param.pageSize), param.pageSize);
                par = new SQLiteParameter[] {
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@name",DbType.String)};
                par[0].Value = param.sortid;
                par[1].Value = param.Item_Name ?? string.Empty;
                dt = QueryToDataTable_New(sbSql.ToString(), DbOperate.SQLite, par);
            }
            return dt;
        }

        /// <summary>
        /// Counts the rows GetItemInfo would page over for the same param, without a limit, using
        /// the same mode choice and filters. The two methods have to be changed together, or the
        /// page count stops matching the pages.
        /// </summary>
        public int GetItemTotal(Model.bi_itemparam param)
        {
            int count = 0;
            SQLiteParameter[] parameter = null;
            List<SQLiteParameter> flagPars = new List<SQLiteParameter>();
            StringBuilder sbSql = new StringBuilder();
            if (string.IsNullOrWhiteSpace(param.itemCls))
            {
                if (!string.IsNullOrEmpty(param.Item_Name))
                {
                    sbSql.Append("select count(1) ");
                    sbSql.Append(" from (");
                    sbSql.Append("select * from bi_item where item_status!='00' and Item_name like '%'||@name||'%'");
                    sbSql.Append(" union ");
                    sbSql.Append("select * from bi_item where item_status!='00' and py_code like '%'||@name||'%'");
                    sbSql.Append(")a where softid=@softid");

                    parameter = new SQLiteParameter[] { 
                    new SQLiteParameter("@softid",DbType.String,15),
                    new SQLiteParameter("@name",DbType.String)};
                    parameter[0].Value = param.sortid;
                    parameter[1].Value = param.Item_Name;
                }
                else
                {
                DalCommon bll = new DalCommon();
                // Here the setting is read only in key mode, unlike GetItemInfo, which reads it on
                // every call. Errors from GetValue propagate.
                string CheckBarCodeLast = bll.GetValue(param.sortid.ToStringEx(), "CheckBarCodeLast");
                sbSql.Append("select count(1) ");
                sbSql.Append(" from (");
                sbSql.Append("select * from bi_item where item_status!='00' and item_barcode=@key");
                 sbSql.Append(" union ");
                if (!string.IsNullOrEmpty(CheckBarCodeLast))
                {
                    sbSql.AppendFormat("select * from bi_item where item_status!='00' and substr(item_barcode,length(item_barcode)-{0},{1})=@key", CheckBarCodeLast.ToIntEx()-1, CheckBarCodeLast.ToIntEx());
                    sbSql.Append(" union ");
                }
                sbSql.Append("select * from bi_item where item_status!='00' and item_subno=@key");
                sbSql.Append(" union ");
                sbSql.Append("select * from bi_item where item_status!='00' and py_code=@key");
                 sbSql.Append(" union ");
                sbSql.Append("select * from bi_item where item_status!='00' and big_barcode=@key");
                sbSql.Append(")a where softid=@softid");

                parameter = new SQLiteParameter[] { 
                new SQLiteParameter("@softid",DbType.String,15),
                new SQLiteParameter("@key",DbType.String)};
                parameter[0].Value = param.sortid;
                parameter[1].Value = param.sechkey ?? string.Empty;
                }
            }
            else
            {
                sbSql.Append("select   count(1) ");
                sbSql.Append(" FROM bi_item where item_status!='00' and softid=@softid");
                // In category mode this one query also covers "*" by skipping the cls_no filter.
                // @cls_no is still bound in that case but is not used by the SQL.
                if (param.itemCls != "*")
                {
                    if (param.parent_no == "0")
                    {
                        sbSql.Append(" and cls_no like @cls_no||'%'");
                    }
                    else
                    {
                        sbSql.Append(" and cls_no=@cls_no");
                    }
                }
                if (!string.IsNullOrEmpty(param.item_flag))
                {
                    AppendItemFlagFilter(sbSql, param.item_flag, flagPars);
                }

                parameter = new SQLiteParameter[] { 
                new SQLiteParameter("@softid",DbType.String,15),
                new SQLiteParameter("@cls_no",DbType.String,15)
                };
                parameter[0].Value = param.sortid;
                parameter[1].Value = param.itemCls;
            }
            if (flagPars.Count > 0)
            {
                flagPars.InsertRange(0, parameter);
                parameter = flagPars.ToArray();
            }
            // The single count(1) value is converted with Utils.ToIntEx.
            count = Utils.ToIntEx(GetSingle(sbSql.ToString(), DbOperate.SQLite, parameter));
            return count;
        }
        #endregion

        /// <summary>
        ///  根据物料号，获取物料包装规格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemid"></param>
        /// <returns></returns>
        public int GetUnit_factor(int? softid, string itemid)
        {
            // Returns 0 when the item isn't found or the query fails; failures are logged, not
            // rethrown. item_id is bound as a number when it parses as one.
            int val = 0;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select unit_factor from bi_item where softid=@softid and item_id=@item_id");
                SQLiteParameter[] par = new SQLiteParameter[] {
                    new SQLiteParameter("@softid", softid),
                    new SQLiteParameter("@item_id", ToNumberOrText(itemid))};
                DataTable dt = QueryToDataTable_New(sbSql.ToStringEx(), DbOperate.SQLite, par);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    val = dt.Rows[0]["unit_factor"].ToIntEx();
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(DalItemInfo), er);
            }
            return val;
        }

        /// <summary>
        /// 根据物料编码取图片信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_picParam> GetItemPic(int? softid, string item_id, int picSort = 0)
        {
            // The result stays null, not an empty list, when no picture rows exist or the query
            // fails (failures are logged), so callers have to check for null.
            List<bi_picParam> list = null;
            bi_picParam pic = null;
            try
            {
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("select softid,item_id,pic_sort,pic_path from bi_pic");
                sbSql.Append(" where softid=@softid and item_id=@item_id");
                // picSort 0 returns every picture of the item, and any other value keeps only rows
                // with that pic_sort. @pic_sort is bound either way.
                if (picSort != 0)
                {
                    sbSql.Append(" and pic_sort=@pic_sort ");
                }
                SQLiteParameter[] par = new SQLiteParameter[] {
                    new SQLiteParameter("@softid", softid),
                    new SQLiteParameter("@item_id", ToNumberOrText(item_id)),
                    new SQLiteParameter("@pic_sort", picSort)};
                DataTable dt = QueryToDataTable_New(sbSql.ToStringEx(), DbOperate.SQLite, par);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    list = new List<bi_picParam>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        pic = new bi_picParam();
                        // Each row becomes a new bi_picParam, with its numeric columns converted
                        // by ToIntEx.
                        pic.item_id = dt.Rows[i]["item_id"].ToIntEx();
                        pic.pic_path = dt.Rows[i]["pic_path"].ToStringEx();
                        pic.pic_sort = dt.Rows[i]["pic_sort"].ToIntEx();
                        pic.softid = dt.Rows[i]["softid"].ToIntEx();
                        list.Add(pic);
                    }
                }
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(DalItemInfo), er);
            }
            return list;
        }
    }
}
