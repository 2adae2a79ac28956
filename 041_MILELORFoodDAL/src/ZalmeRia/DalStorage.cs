/*
 * Data access for goods held in storage against a member card, covering deposit, listing, pickup
 * and several lookups. Deposits, listings and pickups call the stored procedures
 * pr_pos_storageins, pr_pos_storagelist and pr_pos_storageout. The lookups are parameterised
 * SELECTs on pos_master, bi_item and pos_storage_detail. Every method creates a DbHelper from the
 * request's softid. The deposit and pickup methods share one result contract: the procedure
 * returns a row whose errcode "0" means success; otherwise its errtext is handed back through
 * Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.Storage;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using System.Data;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalStorage : StorageCommon, IStorage
    {
        #region 从 业务平台中取出寄存的单号

        /// <summary>
        /// 从 业务平台中取出寄存的单号
        /// </summary>
        public  string GetOrder(pos_storage_detail condition)
        {
            string model = string.Empty;
            // Only rows with sheet_type '11' for this softid and branch_jg qualify, and top 1 with
            // oper_date descending picks the newest sheet_no.
            string strSql = " SELECT  top 1 sheet_no from pos_master where sheet_type='11' and softid=@softid and branch_jg=@branch_jg order by oper_date desc";
            SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int),
					                new SqlParameter("@branch_jg", SqlDbType.VarChar)};
            parameters[0].Value = condition.softid;
            // A null branch_jg is bound as an empty string, so it matches only rows whose
            // branch_jg is empty.
            parameters[1].Value = condition.branch_jg ?? string.Empty;
            DbHelper dh = new DbHelper(condition.softid);
            DataTable dt = dh.QueryTable(strSql, parameters);
            // With no matching row the method returns string.Empty rather than null.
            if (dt!=null&&dt.Rows.Count>0)
            {
                model= Utils.ToStringEx(dt.Rows[0]["sheet_no"]);
            }
            return model;
        }
        #endregion

        #region 存入商品

        /// <summary>
        /// 存入商品
        /// </summary>
        public bool InsertStorage(pos_storage_detail deatil, out string Message)
        {
            // result stays false unless the procedure reports errcode "0", so a null deatil
            // returns false with an empty Message.
            bool result = false;
            Message = String.Empty;
            try
            {
                if (deatil != null)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("exec pr_pos_storageins ");
                    // Arguments are passed to the procedure by position, so this list must stay in
                    // the procedure's parameter order; the names bound below only have to match
                    // the placeholders in this text.
                    strSql.Append("@softid,@branch_jg,@vip_no,@item_id,@sheet_no,@sheet_qty,@operdate,@branch_no,@qty,@memo,@operid,@phone,@expire_date");

                    SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int,0),
					                new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					                new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					                new SqlParameter("@item_id", SqlDbType.Int,4),
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@sheet_qty", SqlDbType.Decimal,9),
					                new SqlParameter("@operdate", SqlDbType.DateTime),
					                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					                new SqlParameter("@qty", SqlDbType.Decimal,9),
					                new SqlParameter("@memo", SqlDbType.VarChar,200),
					                new SqlParameter("@operid", SqlDbType.VarChar,4),
                                    new SqlParameter("@phone", SqlDbType.VarChar,11),
                                    new SqlParameter("@expire_date",SqlDbType.DateTime)};
                    parameters[0].Value = deatil.softid;
                    parameters[1].Value = deatil.branch_jg;
                    parameters[2].Value = deatil.vip_no;
                    parameters[3].Value = deatil.item_id;
                    parameters[4].Value = deatil.sheet_no;
                    parameters[5].Value = deatil.sheet_qty;
                    // The deposit time is the server clock at call time, not a value taken from
                    // deatil.
                    parameters[6].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    parameters[7].Value = deatil.branch_no;
                    parameters[8].Value = deatil.qty;
                    parameters[9].Value = deatil.memo;
                    parameters[10].Value = deatil.operid;
                    parameters[11].Value = deatil.phone;
                    // A null expire_date is sent as NULL, since Convert.ToDateTime would yield
                    // DateTime.MinValue (0001-01-01), which is outside SQL Server's datetime range.
                    parameters[12].Value = deatil.expire_date == null ? (object)DBNull.Value : Convert.ToDateTime(deatil.expire_date).ToString("yyyy-MM-dd HH:mm:ss");
                    DbHelper dbhelp = new DbHelper((int)deatil.softid);
                    // The procedure is read through QueryTable because it reports its outcome as a
                    // result set whose first row carries errcode and errtext.
                    DataTable dt = dbhelp.QueryTable(strSql.ToString(), parameters);
                    // An empty or missing result leaves result false and Message empty.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (Utils.ToStringEx(dt.Rows[0]["errcode"]) == "0")
                        {
                            result = true;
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
                // Any exception, from a conversion or from the database, is logged and its text
                // returned in Message instead of being rethrown, and result stays false.
                Message = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        #endregion

        #region 从 业务平台中取出寄存商品

        /// <summary>
        /// 从 业务平台中取出寄存商品
        /// </summary>
        public pos_storage_detail GetStorage(pos_storage_detail deatil)
        {
            pos_storage_detail SB_Master = new pos_storage_detail();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("exec pr_pos_storagelist ");
            // The fourth procedure argument is fixed at 0 in the command text rather than bound as
            // a parameter.
            strSql.Append("@softid,@branch_jg,@vip_no,0");
            SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int,0),
					                new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					                new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
            parameters[0].Value = deatil.softid;
            parameters[1].Value = deatil.branch_jg;
            parameters[2].Value = deatil.vip_no;
            DbHelper dbhelp = new DbHelper((int)deatil.softid);
            DataSet ds = dbhelp.Query(strSql.ToString(), parameters);
            // Three outcomes follow: a null or table-less DataSet returns the new
            // pos_storage_detail with listInfo never assigned; fewer than two tables or an empty
            // first table returns null; otherwise listInfo holds one StorageModel per row of the
            // first table.
            if (ds != null && ds.Tables.Count > 0)
            {
                //如果main表中有数据
                if (ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0)
                {
                    // listInfo is created only when there is at least one row to add to it.
                    SB_Master.listInfo = new List<StorageModel>();
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        StorageModel SB = new StorageModel()
                        {
                            branch_jg = Utils.ToStringEx(ds.Tables[0].Rows[i]["branch_jg"]),
                            input_bar = Utils.ToStringEx(ds.Tables[0].Rows[i]["item_subno"]),
                            item_name = Utils.ToStringEx(ds.Tables[0].Rows[i]["item_name"]),
                            Qty = Utils.ToDecimal(ds.Tables[0].Rows[i]["qty"]),
                            Out_qty = Utils.ToDecimal(ds.Tables[0].Rows[i]["out_qty"]),
                            surplus_qty = Utils.ToDecimal(ds.Tables[0].Rows[i]["surplus_qty"]),
                            item_id = Utils.ToIntEx(ds.Tables[0].Rows[i]["item_id"]),
                            item_barcode = Utils.ToStringEx(ds.Tables[0].Rows[i]["item_barcode"]),
                            branch_name = Utils.ToStringEx(ds.Tables[0].Rows[i]["branch_name"]),
                           vip_no=deatil.vip_no,
                        };
                        SB_Master.listInfo.Add(SB);
                    }
                }
                else
                {
                    SB_Master = null;
                }

            }
            return SB_Master;
        }

        #endregion

        #region 获取商品名称

        /// <summary>
        /// 获取商品名称
        /// </summary>
        public string GetItemName(int softid, int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  item_name from bi_item ");
            strSql.Append(" where softid=@softid  and item_id=@item_id");
            SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int,11),
					                new SqlParameter("@item_id", SqlDbType.Int,30)};
            parameters[0].Value = softid;
            parameters[1].Value = itemId;

            // Convert.ToString turns a null or DBNull scalar into an empty string, so an item with
            // no row in bi_item yields "".
            return Convert.ToString(new DbHelper(softid).GetSingle(strSql.ToString(), parameters));

        }

        #endregion

        #region 判断当前商品的存入数量

        /// <summary>
        /// 根据卡号和商品id,判断数量,是否可以领取
        /// </summary>
        public decimal GetStorageQty(int softid, string vipNo, int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            // qty is summed over every matching row for the card and item, with no branch or sheet
            // filter; when no row matches, SUM returns NULL.
            strSql.Append("select  sum(qty) as qty from pos_storage_detail ");
            strSql.Append(" where softid=@softid  and item_id=@item_id and vip_no=@vip_no");
            SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int,11),
					                new SqlParameter("@item_id", SqlDbType.Int,30),
					                new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
            parameters[0].Value = softid;
            parameters[1].Value = itemId;
            parameters[2].Value = vipNo;

            return Utils.ToDecimal(new DbHelper(softid).GetSingle(strSql.ToString(), parameters));

        }
        #endregion

        #region 领取商品

        /// <summary>
        /// 领取商品
        /// </summary> 
        public bool PickUpGoods(pos_storage_detail deatil, out string Message)
        {
            bool result = false;
            Message = String.Empty;
            try
            {
                if (deatil != null)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("exec pr_pos_storageout ");
                    // Positional calling as in the deposit procedure, without sheet_qty, phone and
                    // expire_date.
                    strSql.Append("@softid,@branch_jg,@vip_no,@item_id,@sheet_no,@operdate,@branch_no,@qty,@memo,@operid");

                    SqlParameter[] parameters = {
					                new SqlParameter("@softid", SqlDbType.Int,0),
					                new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					                new SqlParameter("@vip_no", SqlDbType.VarChar,30),
					                new SqlParameter("@item_id", SqlDbType.Int,4),
					                new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					                new SqlParameter("@operdate", SqlDbType.DateTime),
					                new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					                new SqlParameter("@qty", SqlDbType.Decimal,9),
					                new SqlParameter("@memo", SqlDbType.VarChar,200),
					                new SqlParameter("@operid", SqlDbType.VarChar,4)};
                    parameters[0].Value = deatil.softid;
                    parameters[1].Value = deatil.branch_jg;
                    parameters[2].Value = deatil.vip_no;
                    parameters[3].Value = deatil.item_id;
                    parameters[4].Value = deatil.sheet_no;
                    // The pickup time is also the server clock at call time.
                    parameters[5].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    parameters[6].Value = deatil.branch_no;
                    parameters[7].Value = deatil.qty;
                    parameters[8].Value = deatil.memo;
                    parameters[9].Value = deatil.operid;
                    DbHelper dbhelp = new DbHelper((int)deatil.softid);
                    DataTable dt = dbhelp.QueryTable(strSql.ToString(), parameters);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // errcode "0" marks a successful pickup; any other code returns false with
                        // errtext in Message.
                        if (Utils.ToStringEx(dt.Rows[0]["errcode"]) == "0")
                        {
                            result = true;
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
                // As in InsertStorage, failures are logged and reported through Message rather
                // than propagated, and result stays false.
                Message = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion

        #region 用于判断条形码是否冲突
        /// <summary>
        /// 用于判断条形码是否冲突
        /// </summary>
        public bool IsFind(pos_storage_detail deatil)
        {
            // Any existing row with this softid and sheet_no counts as a clash, whatever its card
            // or item.
            string strSql = "select * from pos_storage_detail  where  softid =@softid  and  sheet_no=@sheet_no";
            SqlParameter[] param = {
				        new SqlParameter("@softid",SqlDbType.Int),
                         new SqlParameter("@sheet_no",SqlDbType.VarChar)
			        };
            param[0].Value = deatil.softid;
            // A null sheet_no is searched as an empty string.
            param[1].Value = deatil.sheet_no ?? string.Empty;
            DataTable dt = new DbHelper( deatil.softid).QueryTable(strSql, param);
            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 根据订单号查找会员卡号
        /// <summary>
        /// Returns the card number recorded against a sheet number in pos_storage_detail for the
        /// given softid.
        /// </summary>
        public string GetVipNo(pos_storage_detail deatil)
        {
            string strSql = "select vip_no from pos_storage_detail  where  softid =@softid and  sheet_no=@sheet_no";
            SqlParameter[] param = {
				        new SqlParameter("@softid",SqlDbType.Int,50),
                         new SqlParameter("@sheet_no",SqlDbType.VarChar ,20)
			        };
            param[0].Value = deatil.softid;
            param[1].Value = deatil.sheet_no;
            DataTable dt = new DbHelper( deatil.softid).QueryTable(strSql, param);
            // When several rows share the sheet number, only the first row returned is used, and
            // "" comes back when none matches.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                return Utils.ToStringEx(dt.Rows[0][0]);

            }
            return "";
        }
        #endregion
    }

}
