/*
 * Builds parameterized MySQL statements for pos_detailcs rows and reads those rows back. The
 * insert, update, delete and reversal methods run nothing; each returns a CommandInfo that pairs
 * SQL text with its parameter array, so the caller decides when and in which batch to execute
 * them. The read methods query directly through DBHelperMySQL. Get combines rows from
 * pos_detailcs_bak and pos_detailcs and turns them into models with ToModel, which comes from the
 * Pos_detailcsCommon base. Update and the single-row Delete identify a row by softid, sheet_no,
 * sheet_sort, child_id and child_sort together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Utility;
using MILELOR.Food.DAL.ConvertToModel;
namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:pos_detailcs
    /// </summary>
    public class DetailcsManager : Pos_detailcsCommon, IDetailcsManager
    {
        #region  BasicMethod
        #region Add

        /// <summary>
        /// Insert overload that keeps sheet_no and the other values from the model but takes
        /// sheet_sort from sheetSort and child_sort from DetailsSort, ignoring the model's own
        /// values for those two columns. For example, a model with sheet_sort 1 passed with
        /// sheetSort 4 and DetailsSort 7 is stored with sheet_sort 4 and child_sort 7.
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs, int sheetSort,int DetailsSort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,");
            strSql.Append("               child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,");
            strSql.Append("               @child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            // Each Value assignment below writes to the slot at the same index, so this array's
            // order must stay in step with those assignments and with the SQL placeholder names.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@org_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@diffPrc",MySqlDbType.Decimal,13)};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value = DetailsSort;
            parameters[8].Value = modelcs.org_range;
            // A null post_flag is stored as "0" rather than as a database null.
            parameters[9].Value = modelcs.post_flag == null?"0":modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.diffprc;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }
        /// <summary>
        /// Insert overload that takes every key value from the model itself. post_flag and
        /// post_time are not in the column list, so this overload writes neither and leaves those
        /// columns to the table's defaults.
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,");
            strSql.Append("child_sort,org_range,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,");
            strSql.Append("@child_sort,@org_range,@diffPrc)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@org_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@diffPrc",MySqlDbType.Decimal,13)};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = modelcs.sheet_sort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value =modelcs.child_sort;
            parameters[8].Value = modelcs.org_range;
            parameters[9].Value = modelcs.diffprc;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// Insert overload that copies a model into another sheet: sheet_no comes from sheetNoNew
        /// and sheet_sort from sheetSort, while child_sort is either built from ChildArray or taken
        /// from Child_sort.
        /// </summary>
        public CommandInfo Add(pos_detailcs modelcs, string sheetNoNew, int sheetSort, string[] ChildArray,string Child_sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@org_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@diffPrc",MySqlDbType.Decimal,13)
                                        };
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = sheetNoNew;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;

            // The composed child_sort needs a second element in ChildArray. A null array or one
            // with fewer than two elements falls through to Child_sort.
            if (ChildArray != null && ChildArray.Length>1)
            {
                // child_sort becomes the digits of sheetSort followed by ChildArray[1] left-padded
                // with zeros to five characters. For example, sheetSort 3 and ChildArray[1] "12"
                // give "3" + "00012" = "300012". A value already five characters or longer is not
                // padded or cut.
                parameters[7].Value = sheetSort.ToString() + ChildArray[1].PadLeft(5, '0');
            }
            else
            {
                // Child_sort is passed through unchanged as a string, so the caller must supply a
                // value that fits the Int32 parameter.
                parameters[7].Value = Child_sort;
            }

            parameters[8].Value = modelcs.org_range;
            parameters[9].Value = modelcs.post_flag == null?"0":modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.diffprc;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo Update(pos_detailcs model)
        {
            // Only add_range is changed. Every other column of the row keeps its value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detailcs set ");
            strSql.Append(" add_range=@add_range ");
            // The WHERE clause uses all five identifying columns, so a model with any of them
            // wrong updates no row rather than the wrong one.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            strSql.Append("                and child_id=@child_id and child_sort=@child_sort  ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@child_id", MySqlDbType.Int32),
                                                new MySqlParameter("@child_sort",MySqlDbType.Int32),};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.add_range;
            parameters[4].Value = model.child_id;
            parameters[5].Value = model.child_sort;

            return new CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region  Delete
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public CommandInfo Delete(pos_detailcs modelcs)
        {
            // Removes only the row whose softid, sheet_no, sheet_sort, child_id and child_sort all
            // match the model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from pos_detailcs ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and child_id=@child_id and child_sort=@child_sort ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					new MySqlParameter("@child_sort", MySqlDbType.Int32,4)			};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = modelcs.sheet_sort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.child_sort;

            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// Removes every row of the sheet for this softid, across all sheet_sort and child_sort
        /// values, unlike the single-row overload above.
        /// </summary>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            string Sql = "delete from pos_detailcs where softid=@softid and sheet_no=@sheet_no";
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return new CommandInfo(parameters, Sql);
        }
        /// <summary>
        /// Builds a reversing copy of an existing row under the sheet number sheetNoRet. The
        /// sheet_sort, child_id and child_sort values are kept, so the new row lines up with the
        /// original line.
        /// </summary>
        public CommandInfo Back(pos_detailcs detailcs, string sheetNoRet)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,@child_sort,@org_range,@post_flag,@post_time,@diffPrc)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@org_range", MySqlDbType.Decimal,13),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@diffPrc",MySqlDbType.Decimal,13)};
            parameters[0].Value = detailcs.softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = detailcs.sheet_sort;
            parameters[3].Value = detailcs.child_id;
            // cs_qty, cost_prc, add_range and org_range are negated so the new row cancels the
            // original when summed. For example, cs_qty 2 and cost_prc 5.5 are stored as -2 and
            // -5.5.
            parameters[4].Value = -detailcs.cs_qty;
            parameters[5].Value = -detailcs.cost_prc;
            parameters[6].Value = -detailcs.add_range;
            parameters[7].Value = detailcs.child_sort;
            parameters[8].Value = -detailcs.org_range;
            // As in the other inserts, a null post_flag becomes "0". The post_time value is copied
            // from the original row unchanged.
            parameters[9].Value = detailcs.post_flag == null?"0":detailcs.post_flag;
            parameters[10].Value = detailcs.post_time;
            // diffprc is copied as is, not negated, unlike the four amounts above.
            parameters[11].Value = detailcs.diffprc;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 补充
        /// <summary>
        /// Runs the same query against the live table and the backup table, then returns one table.
        /// The inner join to bi_item adds print_flag, item_name, item_barcode and unit_no, and it
        /// drops any detail row whose child_id has no bi_item row for the same softid.
        /// </summary>
        private DataTable GetDetailcssTable(int softid, string sheetNo, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // The left join uses pos_reminder_flow rows with oper_type '01', grouped so each
            // sheet_no/sheet_sort pair appears at most once. It matches on the detail's
            // child_sort, not its sheet_sort. Item_Type is therefore '01' when such a flow row
            // exists and null otherwise.
            strSql.Append(@"select b.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.child_id,a.cs_qty,a.cost_prc,a.add_range,a.child_sort,a.diffPrc,b.item_name,b.item_barcode,b.unit_no,a.post_flag
                                        ,a.post_time,c.oper_type as Item_Type ,a.org_range
                                        from pos_detailcs a
                                        inner join bi_item b on
                                        a.softid=b.softid and a.child_id=b.item_id 
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow
                                        where oper_type='01' group by sheet_no,sheet_sort,oper_type)  as c on
                                        a.sheet_no=c.sheet_no
                                        and a.child_sort=c.sheet_sort ");
            // Rows within each query come back in child_sort order.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  and a.sheet_sort=@sheet_sort  order by child_sort");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheet_sort;
            // Live rows from pos_detailcs.
            DataTable dtDetail = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);

            StringBuilder strSqlbak = new StringBuilder();
            // The select list and joins must stay identical to the live query above so both tables
            // share one schema for the merge below.
            strSqlbak.Append(@"select b.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.child_id,a.cs_qty,a.cost_prc,a.add_range,a.child_sort,a.diffPrc,b.item_name,b.item_barcode,b.unit_no,a.post_flag
                                        ,a.post_time,c.oper_type as Item_Type ,a.org_range
                                        from pos_detailcs_bak a
                                        inner join bi_item b on
                                        a.softid=b.softid and a.child_id=b.item_id 
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow
                                        where oper_type='01' group by sheet_no,sheet_sort,oper_type)  as c on
                                        a.sheet_no=c.sheet_no
                                        and a.child_sort=c.sheet_sort ");
            strSqlbak.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  and a.sheet_sort=@sheet_sort  order by child_sort");

            // Backup rows from pos_detailcs_bak, filtered with the same parameter array and values
            // as the live query.
            DataTable dtDetailbak = DBHelperMySQL.QueryTable(strSqlbak.ToStringEx(), parameters);
            // The backup table is used as the merge target only when it has rows. Otherwise the
            // live table is returned alone.
            if (dtDetailbak != null && dtDetailbak.Rows.Count > 0)
            {
                // Live rows are merged into the backup table with preserveChanges false, and any
                // missing columns or keys are added. The combined table is not sorted again
                // afterwards, so the child_sort order from each query does not hold across the two
                // sets.
                dtDetailbak.Merge(dtDetail, false, MissingSchemaAction.AddWithKey);
                return dtDetailbak;
            }
            else
            {
                // Returns the live result as the helper produced it, which Get checks for null.
                return dtDetail;
            }
         }
        /// <summary>
        /// Returns null when the combined table is null. Otherwise it converts every row with
        /// ToModel, so backup and live rows come back together in one list.
        /// </summary>
        public List<pos_detailcs> Get(int softid, string sheetNo, int sheet_sort)
        {
            DataTable dtdetailcs =GetDetailcssTable(softid, sheetNo, sheet_sort);
            if (dtdetailcs == null)
            {
                return null;
            }
            return ToModel(dtdetailcs);
        }
        /// <summary>
        /// Returns the highest child_sort on one sheet line. This is used as the base for numbering
        /// the next child row.
        /// </summary>
        public int GetMaxChildSort(int softid, string sheetNo, int sheetSort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(child_sort) from pos_detailcs ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheetSort;

            // When no rows match, MAX yields SQL NULL, so the method returns whatever ToIntEx
            // produces for that value.
            object obj = DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters);
            return (obj.ToIntEx());
        }
        #endregion
        #endregion
    }
}
