/*
 * Reads and updates kitchen-printing order data held in SQLite. The tables are order headers
 * (pos_master), dish lines (pos_detail), set-meal component lines (pos_detailcs), taste lines
 * (pos_detailtaste), their archive copies ending in _bak, and lookup tables prefixed bi_. Order
 * tables are opened through a DbHelperSQLite built with DbOperate.Writer, and the bi_ tables
 * through DbOperate.Basic; every querying method opens its own helper in a using block. Several
 * methods merge component rows into a dish table, placing child_id under item_id and marking them
 * with isprimary 0. UpdateItemState expects rows of that merged shape and writes print results
 * back onto both detail tables. Most methods log any exception and return an empty, zero or partly
 * filled result, but GetPosDetailcs with a sheet_sort argument and GetQtyDou let exceptions reach
 * the caller.
 */
using MILELOR.DBUtility;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MILELOR.Printer.DAL
{
    /// <summary>
    /// DalSale
    /// </summary>
    public class DalSale
    {
        #region Methods

        /// <summary>
        ///  根据单号获取头表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable SelectPosMaster(string softid, string sheet_no)
        {
            // Returns the header columns for one sheet. The table created here is the result on
            // failure too, so callers see zero rows rather than an exception.
            DataTable dt = new DataTable();
            try
            {
                // The pos_ order tables are read through the helper opened with DbOperate.Writer,
                // and the using block disposes it even when the query throws.
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select sheet_type,oper_date,pos_memo,desk_no from pos_master ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] p = {
					                         new SQLiteParameter("@softid", DbType.Int32,4),
					                         new SQLiteParameter("@sheet_no", DbType.String,20)
					                      };
                    p[0].Value = softid;
                    p[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), p);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and dt still holds the empty table from
                // the start, so a failed query and a missing header look the same to the caller.
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 用于推送需要打印的数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static DataTable SelectMaster(int softid)
        {
            // Lists every pos_master header for the given softid, oldest oper_date first, with no
            // row limit.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,oper_date,order_state from pos_master ");
                    strSql.Append(" where softid=@softid");
                    strSql.Append(" order by oper_date asc");
                    SQLiteParameter[] p = {
					              	 new SQLiteParameter("@softid", DbType.Int32,4)
					              	 };
                    p[0].Value = softid;

                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), p);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据单号获取头表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static DataTable SelectPrintMaster(string softid, string sheet_no)
        {
            // Returns the same columns as SelectMaster, but only for one sheet_no. An empty table
            // means either no such header or a logged failure.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,oper_date,order_state from pos_master ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] p = {
					              	 new SQLiteParameter("@softid", DbType.Int32,4),
					              	 new SQLiteParameter("@sheet_no", DbType.String,20)
					              	 };
                    p[0].Value = softid;
                    p[1].Value = sheet_no;

                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), p);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }


        /// <summary>
        /// 用于推送需要打印的数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static DataTable SelectMasterbak(int softid)
        {
            // Reads the archive table pos_master_bak instead, newest first. limit 0 ,20 means skip
            // no rows and take at most 20.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,oper_date,order_state from pos_master_bak ");
                    strSql.Append(" where softid=@softid");
                    strSql.Append(" order by oper_date desc limit 0 ,20");
                    SQLiteParameter[] p = {
					              	 new SQLiteParameter("@softid", DbType.Int32,4)
					              	 };
                    p[0].Value = softid;

                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), p);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取记录-只加载主单号和从单号不一致部分
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable SelectPosDetailNew(string softid, string sheet_no)
        {
            // Builds one flat print list for a sheet. Each dish row from pos_detail carries
            // isprimary 1, and each component row from pos_detailcs carries isprimary 0, with
            // constant blanks for sale_man and is_print. The outer select exists only so the
            // combined rows can be sorted together.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no, sheet_sort,item_id,unit_no,item_name,sub_qty,real_prc,sale_man,is_itemcs,is_print, isprimary from ( ");
                    strSql.Append(" select softid,sheet_no, sheet_sort,item_id,unit_no,item_name,sub_qty,real_prc,sale_man,is_itemcs,is_print,1 as isprimary from pos_detail");
                    // Rows whose order_state is 1 are excluded from both halves of the union. A
                    // row whose order_state is NULL is excluded as well, because NULL<>1 is not
                    // true in SQL.
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and order_state<>1");
                    // UNION ALL keeps rows that are identical across every selected column, so
                    // two identical component lines under one dish both stay in the list.
                    strSql.Append(" union all");
                    // Component lines fill the dish columns by position, so child_id, cs_qty and
                    // add_range land under item_id, sub_qty and real_prc. Here is_itemcs is the
                    // text '0' while isprimary is the number 0.
                    strSql.Append(" select softid,sheet_no,sheet_sort, child_id,unit_no,item_name,cs_qty,add_range,'' as sale_man,'0' as is_itemcs,'' as is_print,0 as isprimary  from pos_detailcs ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and order_state<>1");
                    // Sorting by sheet_sort and then isprimary descending puts each dish directly
                    // before its components. For example, a dish at sheet_sort 3 with two
                    // components yields the dish row (1) followed by both component rows (0).
                    strSql.Append(" ) aa order by sheet_no,sheet_sort,isprimary desc");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable SelectPosDetail(string softid, string sheet_no)
        {
            // Returns only the dish rows, with the same column list and isprimary 1 as
            // SelectPosDetailNew, so tables from either method have matching columns.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no, sheet_sort,item_id,unit_no,item_name,sub_qty,real_prc,sale_man,is_itemcs,is_print,1 as isprimary from pos_detail ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and order_state<>1");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetPoDetailtaste(string softid, string sheet_no)
        {
            // Returns every taste row of the sheet with no order_state filter. Its columns do not
            // include taste_name or taste_type.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,sheet_sort,taste_no,add_range,item_id from pos_detailtaste ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetPosDetailcs(string softid, string sheet_no, int sheet_sort)
        {
            // Unlike most methods here, this overload has no try/catch, so a failed query throws
            // to the caller. It returns only the component id, quantity and add_range for one dish
            // position.
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select child_id,cs_qty,add_range from pos_detailcs ");
                // Rows with order_state 1 are skipped here, as in the other component queries.
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and order_state<>1");
                SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20),
														new SQLiteParameter("@sheet_sort", DbType.Int32,4)};
                param[0].Value = softid;
                param[1].Value = sheet_no;
                param[2].Value = sheet_sort;
                return helper.ExecuteDataTable(strSql.ToStringEx(), param);
            }
        }
        /// <summary>
        /// 根据softid和sheet_no获取必点送菜记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable GetPosDetailcs(string softid, string sheet_no, DataTable dt)
        {
            // Appends the components of the dish in dt's first row to dt itself and returns that
            // same table. dt needs at least one row and must already have isprimary and the
            // routing columns cookroom_no through stopbits copied below. With zero rows, Rows[0]
            // throws, the exception is logged and dt comes back unchanged.
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,sheet_sort, child_id,unit_no,item_name,cs_qty,add_range from pos_detailcs ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort  and order_state<>1");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20),
														new SQLiteParameter("@sheet_sort", DbType.Int32,4)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    // Only the first row's sheet_sort is used, so components are fetched for a
                    // single dish position however many rows dt holds.
                    param[2].Value = dt.Rows[0]["sheet_sort"].ToIntEx();
                    DataTable dtnew = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                    // When there are no components for that position, dt is returned untouched.
                    if (dtnew != null && dtnew.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtnew.Rows.Count; i++)
                        {
                            // Each component row takes quantity, price, unit and name from
                            // pos_detailcs, but every kitchen and printer field comes from dt's
                            // first row, so it carries the same routing values as that dish.
                            DataRow dr = dt.NewRow();
                            dr["softid"] = dtnew.Rows[i]["softid"];
                            dr["sheet_no"] = dtnew.Rows[i]["sheet_no"];
                            dr["sheet_sort"] = dtnew.Rows[i]["sheet_sort"];
                            dr["item_id"] = dtnew.Rows[i]["child_id"];
                            dr["sub_qty"] = dtnew.Rows[i]["cs_qty"];
                            dr["real_prc"] = dtnew.Rows[i]["add_range"];
                            dr["sale_man"] = "";
                            dr["is_itemcs"] = "0";
                            // isprimary 0 marks the row as a component, which is how
                            // HasComponentRows and the isPrimary test in UpdateItemState tell
                            // components from dishes.
                            dr["isprimary"] = 0;
                            dr["is_print"] = "";
                            dr["unit_no"] = dtnew.Rows[i]["unit_no"];
                            dr["item_name"] = dtnew.Rows[i]["item_name"];
                            dr["cookroom_no"] = dt.Rows[0]["cookroom_no"];
                            dr["print_no"] = dt.Rows[0]["print_no"];
                            dr["cookroom_rule"] = dt.Rows[0]["cookroom_rule"];
                            dr["print_num"] = dt.Rows[0]["print_num"];
                            dr["cookroom_no2"] = dt.Rows[0]["cookroom_no2"];
                            dr["print_line"] = dt.Rows[0]["print_line"];
                            dr["print_type"] = dt.Rows[0]["print_type"];
                            dr["cut_cmd"] = dt.Rows[0]["cut_cmd"];
                            dr["print_name"] = dt.Rows[0]["print_name"];
                            dr["print_id"] = dt.Rows[0]["print_id"];
                            dr["print_port"] = dt.Rows[0]["print_port"];
                            dr["baud_rate"] = dt.Rows[0]["baud_rate"];
                            dr["databits"] = dt.Rows[0]["databits"];
                            dr["stopbits"] = dt.Rows[0]["stopbits"];
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static DataTable SelectPosItems(string softid, string sheet_no)
        {
            // Builds a status list for a sheet: all pos_detail rows come first, then all
            // pos_detailcs rows are appended with child_id stored as item_id. Neither query
            // filters on order_state, so rows with state 1 are included.
            DataTable dt = new DataTable();

            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    // The print_date and print_num read here are the stamps that UpdateItemState
                    // writes.
                    strSql.Append("select item_id,item_name,order_state,order_msg,print_date,print_num from pos_detail ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param = {
													 new SQLiteParameter("@softid", DbType.Int32,4),
													 new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);

                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append("select child_id,item_name,order_state,order_msg,print_date,print_num from pos_detailcs ");
                    strSql2.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param2 = {
													 new SQLiteParameter("@softid", DbType.Int32,4),
													 new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param2[0].Value = softid;
                    param2[1].Value = sheet_no;

                    // If this second query throws, the exception is logged and dt is returned
                    // holding only the dish rows already loaded.
                    DataTable dt2 = helper.ExecuteDataTable(strSql2.ToStringEx(), param2);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            // NewRow uses the columns from the first query, so only the six column
                            // names the two queries share are filled.
                            DataRow nrow = dt.NewRow();
                            nrow["item_id"] = dt2.Rows[i]["child_id"];
                            nrow["item_name"] = dt2.Rows[i]["item_name"];
                            nrow["order_state"] = dt2.Rows[i]["order_state"];
                            nrow["order_msg"] = dt2.Rows[i]["order_msg"];
                            nrow["print_date"] = dt2.Rows[i]["print_date"];
                            nrow["print_num"] = dt2.Rows[i]["print_num"];
                            dt.Rows.Add(nrow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static DataTable SelectPosItemsbak(string softid, string sheet_no)
        {
            // Performs the same merge as SelectPosItems, but over the archive tables
            // pos_detail_bak and pos_detailcs_bak.
            DataTable dt = new DataTable();

            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select item_id,item_name,order_state,order_msg,print_date,print_num from pos_detail_bak ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param = {
													 new SQLiteParameter("@softid", DbType.Int32,4),
													 new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);

                    StringBuilder strSql2 = new StringBuilder();
                    strSql2.Append("select child_id,item_name,order_state,order_msg,print_date,print_num from pos_detailcs_bak ");
                    strSql2.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param2 = {
													 new SQLiteParameter("@softid", DbType.Int32,4),
													 new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param2[0].Value = softid;
                    param2[1].Value = sheet_no;

                    DataTable dt2 = helper.ExecuteDataTable(strSql2.ToStringEx(), param2);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            DataRow nrow = dt.NewRow();
                            nrow["item_id"] = dt2.Rows[i]["child_id"];
                            nrow["item_name"] = dt2.Rows[i]["item_name"];
                            nrow["order_state"] = dt2.Rows[i]["order_state"];
                            nrow["order_msg"] = dt2.Rows[i]["order_msg"];
                            nrow["print_date"] = dt2.Rows[i]["print_date"];
                            nrow["print_num"] = dt2.Rows[i]["print_num"];
                            dt.Rows.Add(nrow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取品项变量信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public DataTable SelectItem(string softid, int item_id)
        {
            // Looks up the class number, name and unit of one item in bi_item and returns an empty
            // table if nothing matches or the query fails.
            DataTable dt = new DataTable();
            try
            {
                // The bi_ lookup tables come from the DbOperate.Basic database, not the order
                // database.
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Basic))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select cls_no,item_name,unit_no from bi_item");
                    strSql.Append(" where softid=@softid and item_id=@item_id");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@item_id", DbType.Int32,4)};
                    param[0].Value = softid;
                    param[1].Value = item_id;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 修改菜品打印信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="order_state"></param>
        /// <param name="order_msg"></param>
        /// <param name="print_date"></param>
        public static void UpdateItemState(DataTable dt, string order_state, string order_msg, string print_date)
        {
            // Stamps a print result onto every row of dt in two passes, each with its own helper.
            // Pass one updates pos_detail by softid, sheet_no, sheet_sort and item_id. Pass two
            // updates pos_detailcs, matching child_id to the same item_id. dt must have the
            // columns softid, sheet_no, sheet_sort, item_id, is_itemcs and isPrimary, as
            // SelectPosDetailNew returns.
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    // A null or empty dt skips this pass, and pass two tests the same condition,
                    // so the method then only opens and closes two helpers.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string softid = dt.Rows[i]["softid"].ToStringEx();
                            string sheet_no = dt.Rows[i]["sheet_no"].ToStringEx();
                            string sheet_sort = dt.Rows[i]["sheet_sort"].ToStringEx();
                            string item_id = dt.Rows[i]["item_id"].ToStringEx();
                            string is_itemcs = dt.Rows[i]["is_itemcs"].ToStringEx();
                            // The column is read as isPrimary while the queries above name it
                            // isprimary. DataTable column lookup falls back to a case-insensitive
                            // match when no column has the exact case.
                            string isPrimary = dt.Rows[i]["isPrimary"].ToStringEx();
                            var strSql = new StringBuilder();
                            // print_num grows by one for each matching row every time this runs. A
                            // row listed twice in dt therefore adds 2 to print_num.
                            strSql.Append("update pos_detail set order_state=@order_state,order_msg=@order_msg,print_date=@print_date,print_num=print_num + 1");
                            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
                            // These parameters carry string values without a DbType. A null state,
                            // message or date becomes an empty string, and the key values come
                            // from each cell through ToStringEx.
                            SQLiteParameter[] param = {
                                                        new SQLiteParameter("@order_state", order_state ?? ""),
                                                        new SQLiteParameter("@order_msg", order_msg ?? ""),
                                                        new SQLiteParameter("@print_date", print_date ?? ""),
                                                        new SQLiteParameter("@softid", softid),
                                                        new SQLiteParameter("@sheet_no", sheet_no),
                                                        new SQLiteParameter("@sheet_sort", sheet_sort),
                                                        new SQLiteParameter("@item_id", item_id)};

                            // One statement runs per row, so n rows mean n updates on pos_detail
                            // in this pass, plus one extra update per qualifying set dish.
                            helper.ExecuteNonQuery(strSql.ToStringEx(), param);

                            // When setTaoCai is 1, printing a set-meal dish row (is_itemcs "1",
                            // isPrimary "1") also stamps every component under the same
                            // sheet_sort when dt holds no component rows for it. The component
                            // update has no child_id filter.
                            if (SysPara.setTaoCai == 1 && is_itemcs == "1" && isPrimary == "1" && !HasComponentRows(dt, sheet_no, sheet_sort))   //如果套菜更新需送子单
                            {
                                StringBuilder strSql2 = new StringBuilder();
                                strSql2.Append("update pos_detailcs set order_state=@order_state,order_msg=@order_msg,print_date=@print_date,print_num=print_num + 1");
                                strSql2.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort");
                                SQLiteParameter[] param2 = {
                                                        new SQLiteParameter("@order_state", order_state ?? ""),
                                                        new SQLiteParameter("@order_msg", order_msg ?? ""),
                                                        new SQLiteParameter("@print_date", print_date ?? ""),
                                                        new SQLiteParameter("@softid", softid),
                                                        new SQLiteParameter("@sheet_no", sheet_no),
                                                        new SQLiteParameter("@sheet_sort", sheet_sort)};

                                // For a set at sheet_sort 4 with three components, where dt holds
                                // only the dish row, this changes all three pos_detailcs rows.
                                // Pass two then also tries child_id equal to the dish's own
                                // item_id.
                                helper.ExecuteNonQuery(strSql2.ToStringEx(), param2);
                            }
                        }
                    }
                }

                // Pass two runs only after pass one has finished every row. An exception in pass
                // one is caught below, so pass two is then skipped entirely.
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // There is no isPrimary test here. A component row updates its own
                            // pos_detailcs row, and a dish row's item_id is also tried as a
                            // child_id; a WHERE that finds no row changes nothing.
                            string softid = dt.Rows[i]["softid"].ToStringEx();
                            string sheet_no = dt.Rows[i]["sheet_no"].ToStringEx();
                            string sheet_sort = dt.Rows[i]["sheet_sort"].ToStringEx();
                            string item_id = dt.Rows[i]["item_id"].ToStringEx();
                            var strSql2 = new StringBuilder();
                            strSql2.Append("update pos_detailcs set order_state=@order_state,order_msg=@order_msg,print_date=@print_date,print_num=print_num + 1");
                            strSql2.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and child_id=@child_id");
                            SQLiteParameter[] param2 = {
                                                        new SQLiteParameter("@order_state", order_state ?? ""),
                                                        new SQLiteParameter("@order_msg", order_msg ?? ""),
                                                        new SQLiteParameter("@print_date", print_date ?? ""),
                                                        new SQLiteParameter("@softid", softid),
                                                        new SQLiteParameter("@sheet_no", sheet_no),
                                                        new SQLiteParameter("@sheet_sort", sheet_sort),
                                                        new SQLiteParameter("@child_id", item_id)};

                            helper.ExecuteNonQuery(strSql2.ToStringEx(), param2);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged, and an exception also skips the remaining rows of its
                // pass, so the caller gets no signal that some rows were not stamped.
                Log.WriteLog(typeof(DalSale), ex);
            }
        }

        /// <summary>
        /// Returns true when dt holds any row with isPrimary "0" for the same sheet_no and
        /// sheet_sort, comparing all three as strings; for example, sheet_sort "4" matches only
        /// cells whose ToStringEx gives "4". It scans dt from the top on each call, so the work
        /// grows with the number of set dish rows times the row count.
        /// </summary>
        private static bool HasComponentRows(DataTable dt, string sheet_no, string sheet_sort)
        {
            foreach (DataRow r in dt.Rows)
            {
                if (r["isPrimary"].ToStringEx() == "0" && r["sheet_no"].ToStringEx() == sheet_no && r["sheet_sort"].ToStringEx() == sheet_sort)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 修改单据状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="order_state"></param>
        public static void UpdateOrderState(string softid, string sheet_no, string order_state)
        {
            // Writes order_state onto the archived header in pos_master_bak, not pos_master. A
            // sheet_no absent there changes no row, and failures are only logged.
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    var strSql = new StringBuilder();
                    strSql.Append("update pos_master_bak set order_state=@order_state");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param = {
                                                new SQLiteParameter("@order_state", order_state ?? ""),
                                                new SQLiteParameter("@softid", softid),
                                                new SQLiteParameter("@sheet_no", sheet_no ?? "")};
                    helper.ExecuteNonQuery(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
        }

        /// <summary>
        /// 根据softid和sheet_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public DataTable SelectDetailTaste(string softid, string sheet_no, int sheet_sort, int item_id)
        {
            // Returns the taste rows for one dish at one position. The taste_name and taste_type
            // columns it includes let this output serve as input for the DataTable overload of
            // SelectDetailTasteInfo.
            DataTable dt = new DataTable();

            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,sheet_sort,item_id,taste_no,add_range,taste_name,taste_type from pos_detailtaste ");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20),
														new SQLiteParameter("@sheet_sort", DbType.Int32,4),
														new SQLiteParameter("@item_id", DbType.Int32,4)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    param[2].Value = sheet_sort;
                    param[3].Value = item_id;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取做法信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="taste_no"></param>
        /// <param name="taste_type"></param>
        /// <returns></returns>
        public DataTable SelectDetailTasteInfo(string softid, string taste_no, string taste_type)
        {
            // Looks up one taste in bi_taste by number and type. An empty table means no match or
            // a logged failure.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Basic))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select taste_name,qty_dou,add_type,add_range from bi_taste ");
                    strSql.Append(" where softid=@softid and taste_no=@taste_no and taste_type=@taste_type");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@taste_no", DbType.String,20),
														new SQLiteParameter("@taste_type", DbType.String,2)
                                              };
                    param[0].Value = softid;
                    param[1].Value = taste_no;
                    param[2].Value = taste_type;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        ///  根据从表数据，查询基础表获取此无关字段
        /// </summary>
        /// <param name="dtTaste"></param>
        /// <returns></returns>
        public DataTable SelectDetailTasteInfo(DataTable dtTaste)
        {
            // Fills taste_type and taste_name of each dtTaste row in place from bi_taste and
            // returns the same table, so dtTaste must already have both columns. The lookup
            // matches softid and taste_no only, so if several types share a taste_no, the first
            // row returned wins. An exception leaves earlier rows filled and later ones untouched.
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Basic))
                {
                    // One bi_taste query runs per row, all on the same open helper.
                    for (int i = 0; i < dtTaste.Rows.Count; i++)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("select taste_name,qty_dou,add_type,add_range,taste_type from bi_taste ");
                        strSql.Append(" where softid=@softid and taste_no=@taste_no ");
                        SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@taste_no", DbType.String,20)
                                                  };
                        // The keys come from each row, so rows with different softid values are
                        // looked up separately.
                        param[0].Value = dtTaste.Rows[i]["softid"].ToStringEx();
                        param[1].Value = dtTaste.Rows[i]["taste_no"].ToStringEx();
                        DataTable dtResult = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                        // Rows without a match keep whatever taste_type and taste_name they
                        // already had.
                        if (dtResult!=null&&dtResult.Rows.Count>0)
                        {
                            dtTaste.Rows[i]["taste_type"] = dtResult.Rows[0]["taste_type"];
                            dtTaste.Rows[i]["taste_name"] = dtResult.Rows[0]["taste_name"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dtTaste;
        }

        /// <summary>
        /// 获取品项类别名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="cls_no"></param>
        /// <returns></returns>
        public string SelectKindName(string softid, string cls_no)
        {
            // Returns the first cls_name for the class, or an empty string when no row matches or
            // the query fails.
            DataTable dt = new DataTable();
            string kind_name = "";
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Basic))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select cls_name from bi_cls");
                    strSql.Append(" where softid=@softid and cls_no=@cls_no");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@cls_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = cls_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // ToString turns a NULL cls_name (DBNull) into an empty string here.
                        kind_name = dt.Rows[0]["cls_name"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return kind_name;
        }

        /// <summary>
        /// 获取单据价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public decimal GetSheetPrice(string softid, string sheet_no)
        {
            // Returns the header's pay_amt, or 0 when the sheet is missing or anything fails.
            DataTable dt = new DataTable();
            decimal pay_amt = 0;
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select pay_amt from pos_master");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@sheet_no", DbType.String,20)};
                    param[0].Value = softid;
                    param[1].Value = sheet_no;
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The value passes through its string form, and Convert.ToDecimal parses
                        // that with the current culture. A NULL pay_amt gives an empty string,
                        // which throws FormatException; that is logged and 0 is returned.
                        pay_amt = Convert.ToDecimal(dt.Rows[0]["pay_amt"].ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return pay_amt;
        }

        /// <summary>
        /// 获取history记录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static DataTable GetMasterList(MILELOR.Printer.Model.pos_masterparam param)
        {
            // Pages through archived headers, newest first. When sechkey is set, it filters
            // sheet_no by prefix.
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select softid,sheet_no,oper_date,order_state from pos_master_bak ");
                    strSql.Append(" where softid=@softid");
                    if (!string.IsNullOrEmpty(param.sechkey))
                    {
                        strSql.Append(" and sheet_no like @sechkey");
                    }
                    // The offset and count are formatted into the SQL as numbers. For example,
                    // pageIndex 3 and pageSize 20 give limit 40 ,20, which is rows 41 to 60;
                    // pageIndex 1 gives offset 0.
                    strSql.AppendFormat(" order by oper_date desc limit {0} ,{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
                    SQLiteParameter[] p = {
					              	 new SQLiteParameter("@softid", DbType.Int32,4),
					              	 new SQLiteParameter("@sechkey", DbType.String)
					              		};
                    // The softid filter value is taken from param.sortid.
                    p[0].Value = param.sortid;
                    // Appending % turns LIKE into a prefix match, and any % or _ inside sechkey
                    // also acts as a wildcard.
                    p[1].Value = param.sechkey + "%";

                    // When sechkey is empty, only the softid parameter is passed, which matches
                    // the SQL that then has no @sechkey.
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), string.IsNullOrEmpty(param.sechkey) ? new[] { p[0] } : p);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return dt;
        }

        /// <summary>
        /// 获取history记录页数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static int GetTotalPage(MILELOR.Printer.Model.pos_masterparam param)
        {
            // Returns the count(*) of archived headers under the same filter as GetMasterList.
            // This is a row count, not divided by pageSize, and it is 0 on error.
            int total = 0;
            DataTable dt = new DataTable();
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select count(*) qty from pos_master_bak ");
                    strSql.Append(" where softid=@softid");
                    if (!string.IsNullOrEmpty(param.sechkey))
                    {
                        strSql.Append(" and sheet_no like @sechkey");
                    }
                    SQLiteParameter[] p = {
					              	 new SQLiteParameter("@softid", DbType.Int32,4),
					              	 new SQLiteParameter("@sechkey", DbType.String)
					              	 };
                    p[0].Value = param.sortid;
                    p[1].Value = param.sechkey + "%";

                    // The parameter array is trimmed the same way as in GetMasterList.
                    dt = helper.ExecuteDataTable(strSql.ToStringEx(), string.IsNullOrEmpty(param.sechkey) ? new[] { p[0] } : p);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        total = dt.Rows[0]["qty"].ToIntEx();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
            return total;
        }

        /// <summary>
        /// 更新单单备注信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="remark"></param>
        public static void UpdateOrderRemark(string softid, string sheet_no, string remark)
        {
            // Sets remark on the live pos_master header, while UpdateOrderState writes to
            // pos_master_bak. A null remark or sheet_no becomes an empty string.
            try
            {
                using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Writer))
                {
                    var strSql = new StringBuilder();
                    strSql.Append("update pos_master set remark=@remark");
                    strSql.Append(" where softid=@softid and sheet_no=@sheet_no");
                    SQLiteParameter[] param = {
                                                new SQLiteParameter("@remark", remark ?? ""),
                                                new SQLiteParameter("@softid", softid),
                                                new SQLiteParameter("@sheet_no", sheet_no ?? "")};
                    helper.ExecuteNonQuery(strSql.ToStringEx(), param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSale), ex);
            }
        }

        /// <summary>
        /// 根据softid和taste_no获取明细表记录
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="taste_no"></param>
        /// <returns></returns>
        public string GetQtyDou(int softid,string taste_no)
        {
            // There is no try/catch here, so query errors reach the caller. Returns the first
            // qty_dou found for the taste, or an empty string when none matches; taste_no is
            // declared with size 3 in this query.
            string qty_dou = "";
            using (DbHelperSQLite helper = new DbHelperSQLite(DbOperate.Basic))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select qty_dou from bi_taste ");
                strSql.Append(" where softid=@softid and taste_no=@taste_no ");
                SQLiteParameter[] param = {
														new SQLiteParameter("@softid", DbType.Int32,4),
														new SQLiteParameter("@taste_no", DbType.String,3)};
                param[0].Value = softid;
                param[1].Value = taste_no;
                DataTable dt = helper.ExecuteDataTable(strSql.ToStringEx(), param);
                if (dt != null && dt.Rows.Count > 0)
                {
                    qty_dou = dt.Rows[0]["qty_dou"].ToStringEx();
                }
            }
            return qty_dou;
        }

        #endregion  Methods
    }
}
