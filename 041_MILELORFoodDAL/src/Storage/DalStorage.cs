/*
 * Data access for goods that members leave in storage. It records deposits and withdrawals through
 * stored procedures, lists a member's stored items, and reads single values: an item name, a
 * summed quantity, a sheet's member number, or whether a sheet exists. Apart from GetOrder, which
 * reads through the static DBHelperMySQL, each method builds a DbHelper from the softid it is
 * given and passes a typed SqlParameter array. InsertStorage and PickUpGoods share one reply
 * protocol: the first result row carries errcode, where "0" means success and any other value puts
 * errtext into Message. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Storage;
namespace MILELOR.Food.DAL.Storage
{
    /// <summary>
    /// Inherits StorageCommon and implements IStorage; it declares no fields, so each method
    /// constructs its own DbHelper for the duration of the call.
    /// </summary>
    public class DalStorage : StorageCommon, IStorage
    {
        /// <summary>
        ///  获取存酒订单号
        /// </summary>
        /// <returns></returns>
        public string GetOrder(pos_storage_detail condition)
        {
            string sheet_no = string.Empty;
            // The union of pos_master and pos_master_bak is sorted by settle_date descending and
            // cut to one row, so the result is the sheet_no of the most recently settled type '11'
            // sheet across both tables.
            DataTable dt = DBHelperMySQL.QueryTable(@" SELECT  sheet_no from (SELECT  * from pos_master where sheet_type='11'  union all SELECT  * from pos_master_bak where sheet_type='11') a  ORDER BY a.settle_date desc  limit 1");
            if (dt != null && dt.Rows.Count > 0)
            {
                sheet_no = Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
            }
            // Stays empty when neither table holds a matching sheet.
            return sheet_no;
        }

        /// <summary>
        ///  存酒录入 
        /// </summary>
        /// <param name="deatil"></param>
        /// <returns></returns>
        public bool InsertStorage(pos_storage_detail deatil, out string Message)
        {
            // These defaults are also the result for a null detail, or when the procedure returns
            // no rows: false with an empty message.
            bool flag = false;
            Message = string.Empty;
            try
            {
                if (deatil != null)
                {
                    StringBuilder sqlBase = new StringBuilder();
                    SqlParameter[] Sqlpms = null;
                    // The parameters are passed positionally in the exec text, so the placeholder
                    // order here must match the parameter order of pr_pos_storageins.
                    sqlBase.Append("exec pr_pos_storageins ");
                    sqlBase.Append("@softid,@branch_jg,@vip_no,@item_id,@sheet_no,@sheet_qty,@operdate,@branch_no,@qty,@memo,@operid,@phone,@expire_date");
                    // Array positions 0 to 12 follow the placeholder order, and the value
                    // assignments below depend on those positions.
                    Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int),
											new SqlParameter("@branch_jg", SqlDbType.VarChar, 6),
                                            new SqlParameter("@vip_no", SqlDbType.VarChar, 30),
											new SqlParameter("@item_id", SqlDbType.Int),
											new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
											new SqlParameter("@sheet_qty", SqlDbType.Decimal),
											new SqlParameter("@operdate", SqlDbType.DateTime),
											new SqlParameter("@branch_no", SqlDbType.VarChar,6),
											new SqlParameter("@qty", SqlDbType.Decimal),
											new SqlParameter("@memo", SqlDbType.VarChar,200),
											new SqlParameter("@operid", SqlDbType.VarChar,4),
                                            new SqlParameter("@phone", SqlDbType.VarChar,11),
                                            new SqlParameter("@expire_date", SqlDbType.DateTime)
											};
                    Sqlpms[0].Value = deatil.softid;
                    Sqlpms[1].Value = deatil.branch_jg;
                    Sqlpms[2].Value = deatil.vip_no;
                    Sqlpms[3].Value = deatil.item_id;
                    Sqlpms[4].Value = deatil.sheet_no;
                    Sqlpms[5].Value = deatil.sheet_qty;
                    // operdate comes from the application server's clock at call time, formatted
                    // to the second, not from the detail.
                    Sqlpms[6].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Sqlpms[7].Value = deatil.branch_no;
                    Sqlpms[8].Value = deatil.qty;
                    Sqlpms[9].Value = deatil.memo;
                    Sqlpms[10].Value = deatil.operid;
                    Sqlpms[11].Value = deatil.phone;
                    // A null expire_date is sent to the procedure as a database null.
                    Sqlpms[12].Value = deatil.expire_date == null ? (object)DBNull.Value : Convert.ToDateTime(deatil.expire_date).ToString("yyyy-MM-dd HH:mm:ss");
                    // The helper is built from the detail's softid and is used only for this call.
                    var _dbHelper = new DbHelper(deatil.softid);
                    var dt = _dbHelper.QueryTable(sqlBase.ToString(), Sqlpms);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Only the string "0" counts as success; any other errcode leaves flag
                        // false and copies errtext into Message.
                        if (Utils.ToStringEx(dt.Rows[0]["errcode"]) == "0")
                        {
                            flag = true;
                        }
                        else
                        {
                            Message = Utils.ToStringEx(dt.Rows[0]["errtext"]);
                        }

                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception, whether from reading the detail or from the database, is logged
                // and reported through Message, and the method returns false instead of throwing.
                Message = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return flag;
        }

        /// <summary>
        ///  查找已存产品 
        /// </summary>
        /// <param name="deatil"></param>
        /// <returns></returns>
        public pos_storage_detail GetStorage(pos_storage_detail deatil)
        {
            // Starts as an empty detail with listInfo not set here; it is returned like that when
            // the query gives no DataSet or a DataSet with no tables.
            pos_storage_detail TOPdeatil = new pos_storage_detail();
            StringBuilder sqlBase = new StringBuilder();
            SqlParameter[] Sqlpms = null;
            sqlBase.Append("exec pr_pos_storagelist ");
            // The trailing 0 is a literal fourth argument to pr_pos_storagelist; only softid,
            // branch_jg and vip_no come from the request.
            sqlBase.Append("@softid,@branch_jg,@vip_no,0");
            Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int),
											new SqlParameter("@branch_jg", SqlDbType.VarChar, 6),
                                            new SqlParameter("@vip_no", SqlDbType.VarChar, 30)
											};
            Sqlpms[0].Value = deatil.softid;
            Sqlpms[1].Value = deatil.branch_jg;
            Sqlpms[2].Value = deatil.vip_no;
            DataSet dt = new DbHelper(deatil.softid).Query(sqlBase.ToString(), Sqlpms);
            if (dt != null && dt.Tables.Count > 0)
            {
                // Rows are read only when the procedure returns at least two tables and the first
                // has rows; otherwise the method returns null. For example, two tables with three
                // rows in the first give a listInfo of three items.
                if (dt.Tables.Count > 1 && dt.Tables[0].Rows.Count > 0)
                {
                    TOPdeatil.listInfo = new List<StorageModel>();
                    for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                    {
                        // Each row's item_subno is mapped to input_bar, and qty, out_qty and
                        // surplus_qty are read as decimals; vip_no is copied from the request, not
                        // from the row.
                        StorageModel model = new StorageModel()
                        {
                            branch_jg = Utils.ToStringEx(dt.Tables[0].Rows[i]["branch_jg"]),
                            input_bar = Utils.ToStringEx(dt.Tables[0].Rows[i]["item_subno"]),
                            item_name = Utils.ToStringEx(dt.Tables[0].Rows[i]["item_name"]),
                            Qty = Utils.ToDecimal(dt.Tables[0].Rows[i]["qty"]),
                            Out_qty = Utils.ToDecimal(dt.Tables[0].Rows[i]["out_qty"]),
                            surplus_qty = Utils.ToDecimal(dt.Tables[0].Rows[i]["surplus_qty"]),
                            item_id = Utils.ToIntEx(dt.Tables[0].Rows[i]["item_id"]),
                            item_barcode = Utils.ToStringEx(dt.Tables[0].Rows[i]["item_barcode"]),
                            branch_name = Utils.ToStringEx(dt.Tables[0].Rows[i]["branch_name"]),
                            vip_no = deatil.vip_no
                        };
                        TOPdeatil.listInfo.Add(model);
                    }
                }
                else
                {
                    TOPdeatil = null;
                }

            }
            return TOPdeatil;
        }

        /// <summary>
        ///  只取名称 
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemName(int softid, int itemId)
        {
            StringBuilder sqlBase = new StringBuilder();
            // Reads the name of one item by softid and item_id; GetSingle's value is then turned
            // into a string.
            sqlBase.Append("select  item_name from bi_item ");
            sqlBase.Append(" where softid=@softid  and item_id=@item_id");
            SqlParameter[] Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int, 11),
											new SqlParameter("@item_id", SqlDbType.Int, 30)
											};
            Sqlpms[0].Value = softid;
            Sqlpms[1].Value = itemId;
            // An unknown item id returns an empty string.
            return Convert.ToString(new DbHelper(softid).GetSingle(sqlBase.ToString(), Sqlpms));
        }
        /// <summary>
        ///  获取存酒剩余数量
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="vipNo"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public decimal GetStorageQty(int softid, string vipNo, int itemId)
        {
            StringBuilder sqlBase = new StringBuilder();
            // Adds up qty over every detail row for this member and item, across all sheets. For
            // example, rows of 3 and 2 give 5. When no row matches, SUM returns SQL NULL, and the
            // result then depends on how Utils.ToDecimal treats that value.
            sqlBase.Append("select  sum(qty) as qty from pos_storage_detail ");
            sqlBase.Append(" where softid=@softid  and item_id=@item_id and vip_no=@vip_no");
            SqlParameter[] Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int, 11),
											new SqlParameter("@item_id", SqlDbType.Int, 30),
											new SqlParameter("@vip_no", SqlDbType.VarChar, 30)
											};
            Sqlpms[0].Value = softid;
            Sqlpms[1].Value = itemId;
            Sqlpms[2].Value = vipNo;
            return Utils.ToDecimal(new DbHelper(softid).GetSingle(sqlBase.ToString(), Sqlpms));
        }

        /// <summary>
        /// 取酒操作
        /// </summary>
        /// <param name="deatil"></param>
        /// <returns></returns>
        public bool PickUpGoods(pos_storage_detail deatil, out string Message)
        {
            bool flag = false;
            Message = string.Empty;
            try
            {
                if (deatil != null)
                {
                    StringBuilder sqlBase = new StringBuilder();
                    SqlParameter[] Sqlpms = null;
                    // Same call pattern as InsertStorage, but against pr_pos_storageout with ten
                    // positional parameters: there is no sheet_qty, phone or expire_date.
                    sqlBase.Append("exec pr_pos_storageout ");
                    sqlBase.Append("@softid,@branch_jg,@vip_no,@item_id,@sheet_no,@operdate,@branch_no,@qty,@memo,@operid");
                    Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int),
											new SqlParameter("@branch_jg", SqlDbType.VarChar, 6),
                                            new SqlParameter("@vip_no", SqlDbType.VarChar, 30),
											new SqlParameter("@item_id", SqlDbType.Int),
											new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
											new SqlParameter("@operdate", SqlDbType.DateTime),
											new SqlParameter("@branch_no", SqlDbType.VarChar,6),
											new SqlParameter("@qty", SqlDbType.Decimal),
											new SqlParameter("@memo", SqlDbType.VarChar,200),
											new SqlParameter("@operid", SqlDbType.VarChar,4)
											};
                    Sqlpms[0].Value = deatil.softid;
                    Sqlpms[1].Value = deatil.branch_jg;
                    Sqlpms[2].Value = deatil.vip_no;
                    Sqlpms[3].Value = deatil.item_id;
                    Sqlpms[4].Value = deatil.sheet_no;
                    // As in InsertStorage, operdate comes from the server clock, not from the
                    // detail.
                    Sqlpms[5].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Sqlpms[6].Value = deatil.branch_no;
                    Sqlpms[7].Value = deatil.qty;
                    Sqlpms[8].Value = deatil.memo;
                    Sqlpms[9].Value = deatil.operid;
                    var _dbHelper = new DbHelper(deatil.softid);
                    var dt = _dbHelper.QueryTable(sqlBase.ToString(), Sqlpms);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // errcode "0" is success; otherwise errtext becomes Message. An empty
                        // result returns false with no message.
                        if (Utils.ToStringEx(dt.Rows[0]["errcode"]) == "0")
                        {
                            flag = true;
                        }
                        else
                        {
                            Message = Utils.ToStringEx(dt.Rows[0]["errtext"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and passed back in Message, and the caller sees false.
                Message = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return flag;

        }


        /// <summary>
        ///  判断指定储存是否存在  
        /// </summary>
        /// <param name="deatil"></param>
        /// <returns></returns>
        public bool IsFind(pos_storage_detail deatil)
        {
            // softid is written into the SQL text as the integer's string form, while sheet_no is
            // bound as a parameter.
            string sqlBase = "select * from pos_storage_detail  where  softid = " + deatil.softid + "  and  sheet_no=@sheet_no";
            SqlParameter[] Sqlpms = new SqlParameter[] { new SqlParameter("@sheet_no", SqlDbType.VarChar, 20) };
            // A null sheet_no is sent as DBNull. An equality test against NULL matches no row
            // under standard SQL null comparison, so the method then returns false.
            Sqlpms[0].Value = (object)deatil.sheet_no ?? DBNull.Value;
            var _dbHelper = new DbHelper(deatil.softid);
            var dt = _dbHelper.QueryTable(sqlBase, Sqlpms);
            // Any matching row gives true; the columns themselves are not read.
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 通过存储单号查询会员卡 
        /// </summary>
        /// <param name="deatil"></param>
        /// <returns></returns>
        public string GetVipNo(pos_storage_detail deatil)
        {
            string sqlBase = "select vip_no from pos_storage_detail  where  softid =@softid and  sheet_no=@sheet_no";
            SqlParameter[] Sqlpms = new SqlParameter[] {new SqlParameter("@softid", SqlDbType.Int),
											new SqlParameter("@sheet_no", SqlDbType.VarChar, 20)
											};
            Sqlpms[0].Value = deatil.softid;
            Sqlpms[1].Value = deatil.sheet_no;
            var _dbHelper = new DbHelper(deatil.softid);
            var dt = _dbHelper.QueryTable(sqlBase.ToString(), Sqlpms);
            // Returns the first column of the first row. The query has no ORDER BY, so if a sheet
            // has several rows, which one comes first is left to the database. No row gives an
            // empty string.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                return Utils.ToStringEx(dt.Rows[0][0]);
            }
            return "";
        }
    }
}
