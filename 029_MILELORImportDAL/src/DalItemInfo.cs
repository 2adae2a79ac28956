/*
 * Reads item rows from bi_item by softid and item_subno and maps each DataRow onto a bi_item
 * model. GetItemInfoSubno queries the table, passes the result to GetMold, and returns the first
 * mapped item, or null when nothing matches. Before that query it calls isBranchData, which counts
 * sys_branchdata rows for a softid and branch number. Each query opens its own DbHelperSQLite
 * inside a using block, so its connection is released when that block ends.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SQLite;
using MILELOR.Import.Model;

namespace MILELOR.Import.DAL
{
    public class DalItemInfo
    {
        /// <summary>
        /// Returns true when at least one row exists for the branch.
        /// </summary>
        private bool isBranchData(int softid, string branchNo)
        {
            StringBuilder strSql = new StringBuilder();
            bool bresult = false;
            SQLiteParameter[] parameters = null;
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Query))
            {
                dbhelper.OpenConnection();
                strSql.Append("select count(1) from sys_branchdata where softid=@softid and branch_no=@branch_no");
                parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@softid",System.Data.DbType.Int32),
                    new SQLiteParameter("@branch_no",System.Data.DbType.String,20)};
                parameters[0].Value = softid;
                parameters[1].Value = branchNo;
                bresult = dbhelper.GetSingle(strSql.ToStringEx(), parameters).ToIntEx() > 0;
            }
            return bresult;
        }

        /// <summary>
        /// 根据条码获取商品信息
        /// </summary>
        public bi_item GetItemInfoSubno(int? softid, string item_subno, string brand_no)
        {
            bi_item model = null;
            try
            {
                StringBuilder strSql = new StringBuilder();
                bool bresult = false;
                // The branch check reads the global SysPara.softid and SysPara.BranchNo rather
                // than the softid argument, so it can look at a different softid than the item
                // query below.
                bresult = isBranchData(SysPara.softid, SysPara.BranchNo);
                using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Query))
                {

                    strSql.Append("select * from bi_item");
                    strSql.Append(" where softid=@softid and item_subno=@item_subno ");
                    SQLiteParameter[] parameters ={
                        new SQLiteParameter("@softid",System.Data.DbType.Int32),
                        new SQLiteParameter("@item_subno",System.Data.DbType.String)};
                    // A null softid is sent as DBNull, and in SQL "softid = NULL" is never true,
                    // so such a call finds no row and returns null. A null item_subno is sent as
                    // an empty string instead.
                    parameters[0].Value = softid.HasValue ? (object)softid.Value : DBNull.Value;
                    parameters[1].Value = (object)item_subno ?? string.Empty;
                    DataTable myDT = dbhelper.ExecuteDataTable(strSql.ToStringEx(), parameters);
                    // GetMold maps every returned row, but only the first mapped item is kept. The
                    // query has no order by, so when several rows share an item_subno the pick
                    // follows the order in which SQLite returns them.
                    if (myDT != null && myDT.Rows != null && myDT.Rows.Count > 0)
                    {
                        List<bi_item> lst = GetMold(myDT);
                        if (lst.Count > 0)
                        {
                            model = new bi_item();
                            model = lst.First();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with this class as its source and then rethrown with
                // "throw;", which keeps the original stack trace for the caller.
                Log.WriteDebug(typeof(DalItemInfo), ex);
                throw;
            }

            return model;
        }

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<bi_item> GetMold(DataTable dt)
        {
            // The result is never null: an empty table gives an empty list, and a null table
            // throws inside the try, is caught, and also yields an empty list.
            List<bi_item> model = new List<bi_item>();
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row != null)
                    {
                        bi_item model1 = new bi_item();
                        // The DataRow indexer returns DBNull.Value, not null, for an empty cell.
                        // These checks therefore let database nulls through, and their conversion
                        // is left to ToIntEx, ToStringEx and ToDecimal.
                        if (row["softid"] != null)
                        {
                            model1.softid = row["softid"].ToIntEx();
                        }
                        if (row["item_id"] != null)
                        {
                            model1.item_id = row["item_id"].ToIntEx();
                        }
                        if (row["cls_no"] != null)
                        {
                            model1.cls_no = row["cls_no"].ToStringEx();
                        }
                        if (row["brand_no"] != null)
                        {
                            model1.brand_no = row["brand_no"].ToStringEx();
                        }
                        if (row["item_flag"] != null)
                        {
                            model1.item_flag = row["item_flag"].ToStringEx();
                        }
                        if (row["item_subno"] != null)
                        {
                            model1.item_subno = row["item_subno"].ToStringEx();
                        }
                        if (row["item_barcode"] != null)
                        {
                            model1.item_barcode = row["item_barcode"].ToStringEx();
                        }
                        if (row["item_name"] != null)
                        {
                            model1.item_name = row["item_name"].ToStringEx();
                        }
                        if (row["item_alias"] != null)
                        {
                            model1.item_alias = row["item_alias"].ToStringEx();
                        }
                        if (row["py_code"] != null)
                        {
                            model1.py_code = row["py_code"].ToStringEx();
                        }
                        if (row["unit_no"] != null)
                        {
                            model1.unit_no = row["unit_no"].ToStringEx();
                        }
                        if (row["maxunit_no"] != null)
                        {
                            model1.maxunit_no = row["maxunit_no"].ToStringEx();
                        }
                        if (row["unit_factor"] != null)
                        {
                            model1.unit_factor = row["unit_factor"].ToDecimal();
                        }
                        if (row["item_size"] != null)
                        {
                            model1.item_size = row["item_size"].ToStringEx();
                        }
                        if (row["in_prc"] != null)
                        {
                            model1.in_prc = row["in_prc"].ToDecimal();
                        }
                        if (row["sale_prc"] != null)
                        {
                            model1.sale_prc = row["sale_prc"].ToDecimal();
                        }
                        if (row["vip_prc"] != null)
                        {
                            model1.vip_prc = row["vip_prc"].ToDecimal();
                        }
                        if (row["sup_no"] != null)
                        {
                            model1.sup_no = row["sup_no"].ToStringEx();
                        }
                        if (row["item_status"] != null)
                        {
                            model1.item_status = row["item_status"].ToStringEx();
                        }
                        if (row["integral_rate"] != null)
                        {
                            model1.integral_rate = row["integral_rate"].ToDecimal();
                        }
                        if (row["sale_flag"] != null)
                        {
                            model1.sale_flag = row["sale_flag"].ToStringEx();
                        }
                        if (row["stock_flag"] != null)
                        {
                            model1.stock_flag = row["stock_flag"].ToStringEx();
                        }
                        if (row["zk_flag"] != null)
                        {
                            model1.zk_flag = row["zk_flag"].ToStringEx();
                        }
                        if (row["item_sort"] != null)
                        {
                            model1.item_sort = row["item_sort"].ToIntEx();
                        }
                        if (row["big_inprc"] != null)
                        {
                            model1.big_inprc = row["big_inprc"].ToDecimal();
                        }
                        if (row["big_saleprc"] != null)
                        {
                            model1.big_saleprc = row["big_saleprc"].ToDecimal();
                        }
                        if (row["big_vipprc"] != null)
                        {
                            model1.big_vipprc = row["big_vipprc"].ToDecimal();
                        }
                        // The item is added only after every column has been read, so a row that
                        // fails partway is not added.
                        model.Add(model1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The method returns the items mapped before
                // the failure, possibly an empty list, which GetItemInfoSubno treats as no match.
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            return model;
        }
    }
}
