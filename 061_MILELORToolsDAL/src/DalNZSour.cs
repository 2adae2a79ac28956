/*
 * Reads bi_item rows and the links stored in nz_sour_bar between an nz_no, a QR code, a size and
 * an item id, and adds new links. Queries on bi_item are built as text, with SqlStr doubling
 * quotes, and run through the inherited QueryList. nz_sour_bar is read with parameters and mapped
 * to Nz_Sour_NO by ToModel. Insert runs a count query for each entry before writing it, so an
 * entry that is already stored counts as done and is not added again. Read failures are logged and
 * give null, and Insert reports a failure as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using MILELOR.DBUtility.DapperSqlite;
using System.Linq;

namespace MILELOR.Tools.DAL
{
    /// <summary>
    /// 资源管理
    /// </summary>
    public class DalNZSour : BaseRepository
    {
        #region 按年种查询资源
        /// <summary>
        /// 按年种查询商品
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<bi_item> SelectBiItem(int softId, string item_id)
        {
            // Stays null when the query throws, so callers get null on failure. A null from
            // QueryList also skips the flag loop below.
            List<bi_item> list = null;
            try
            {
                var sql = new StringBuilder();
                sql.Append("select * from bi_item");
                // softId goes in as a number, and item_id is quoted after SqlStr doubles any
                // single quote, so O'K becomes 'O''K'.
                sql.AppendFormat(" where softid={0} and item_id='{1}' ", softId, SqlStr(item_id));
                list = QueryList<bi_item>(sql.ToStringEx(), DbOperate.SA);
                if (list != null)
                {
                    // Both flags start from the same value, true for any non-zero integral_rate,
                    // so a freshly loaded item shows no difference between them.
                    foreach (bi_item item in list)
                        item.is_integral = item.Old_is_integral = item.integral_rate != 0;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and list keeps whatever it held, which is
                // null if QueryList threw.
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return list;
        }
        /// <summary>
        /// Looks up by nz_no instead of item_id. When hasItem_size is false, item_size is ignored
        /// and every size for that nz_no is returned.
        /// </summary>
        public List<bi_item> SelectBiItem(int softId, string nz_no, bool hasItem_size, string item_size = "")
        {
            List<bi_item> list = null;
            try
            {
                var sql = new StringBuilder();
                sql.Append("select * from bi_item");
                sql.AppendFormat(" where softid={0} and nz_no='{1}' ", softId, SqlStr(nz_no));
                if (hasItem_size)
                {
                    // A value that trims to nothing counts as no size, so " " takes the else
                    // branch.
                    if (!string.IsNullOrEmpty(item_size) && item_size.Trim() != "")
                    {
                        // The value is trimmed before the comparison, so " M " matches rows stored
                        // as M and not rows stored with spaces.
                        sql.AppendFormat(" and item_size='{0}' ", SqlStr(item_size.Trim()));
                    }
                    else
                    {
                        // A blank size matches both empty and null columns, because item_size=''
                        // alone would not match rows where item_size is null.
                        sql.Append(" and (item_size='' or item_size is null) ");
                    }
                }
                list = QueryList<bi_item>(sql.ToStringEx(), DbOperate.SA);
                if (list != null)
                {
                    foreach (bi_item item in list)
                        item.is_integral=item.Old_is_integral = item.integral_rate != 0;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemInfo), ex);
            }
            return list;
        }
        #endregion
        #region 通过qrcode查询条码对应内种商品
        /// <summary>
        /// Matches on softid and the exact QR code. The result is a list, so one code can return
        /// several nz_sour_bar rows.
        /// </summary>
        public List<Nz_Sour_NO> Selectnz_sour(int softId,string qrcode)
        {
            StringBuilder strSql = new StringBuilder();
            List<Nz_Sour_NO> list = new List<Nz_Sour_NO>();
            // The using block disposes the helper on both the success path and the failure path.
            using (DbHelperSQLite helperSQLite = new DbHelperSQLite(DbOperate.SA))
            {
                 try
                 {
                     strSql.Append("select * from nz_sour_bar");
                     strSql.Append(" where softid=@softid and nz_no_qrcode=@nz_no_qrcode ");
                     SQLiteParameter[] parameters = new SQLiteParameter[]{
                                new SQLiteParameter("@softid", DbType.Int32,11),
                                new SQLiteParameter("@nz_no_qrcode", DbType.String,255)};
                     parameters[0].Value = softId;
                     parameters[1].Value = qrcode;
                     DataTable dt= helperSQLite.ExecuteDataTable(strSql.ToString(), parameters);
                     // This query is parameterised. Any exception is logged, and null is returned
                     // so callers can tell a failure from no matching entries.
                     list = ToModel(dt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DalNZSour), ex);
                    list = null;
                }
            }
          
            return list;
        }
        #endregion
        #region 对象赋值
        /// <summary>
        /// 对象赋值
        /// </summary>
        /// <returns></returns>
        private List<Nz_Sour_NO> ToModel(DataTable dt)
        {
            // A missing table gives an empty list, not null, so null from Selectnz_sour still
            // means only a failure.
            List<Nz_Sour_NO> list = new List<Nz_Sour_NO>();
            if (dt == null || dt.Rows == null)
                return list;
            try
            {
                
                // Each row must have all six named columns. If one is missing, the DataRow indexer
                // throws and the exception reaches the caller's catch.
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new Nz_Sour_NO
                    {
                        Flow_id = Utils.ToIntEx(row["flow_id"]),
                        Nz_no = Utils.ToStringEx(row["nz_no"]),
                        Nz_No_qrCode = Utils.ToStringEx(row["nz_no_qrcode"]),
                        SoftId = Utils.ToIntEx(row["softid"]),
                        Item_Size = Utils.ToStringEx(row["item_size"]),
                        Item_Id = Utils.ToStringEx(row["item_id"])
                    });
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }
        #endregion

        #region 新增内种与条码关系
        /// <summary>
        /// 添加内种与条码关系
        /// </summary>
        /// <returns>true(成功)/false(失败)</returns>
        public bool Insert(List<Nz_Sour_NO> para)
        {
            StringBuilder strSql = new StringBuilder();
            bool result = false;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.SA))
            {
                try
                {
                    int counta = 0;
                    // A null para throws here, is caught below and gives false.
                    for (int i = 0; i < para.Count; i++)
                    {
                        var model = para[i];
                        // A row counts as already present when softid, QR code and nz_no match and
                        // either the size or the item id matches. ifnull lets null columns compare
                        // equal to '', and a null model value formats as an empty string, so null
                        // on both sides matches.
                        string selectSql = string.Format("select count(*) from nz_sour_bar where softid={0} and ifnull(nz_no_qrcode,'')='{1}' and ifnull(nz_no,'')='{2}' and (ifnull(item_size,'')='{3}' or item_id='{4}')"
                            , model.SoftId, SqlStr(model.Nz_No_qrCode), SqlStr(model.Nz_no), SqlStr(model.Item_Size), SqlStr(model.Item_Id));
                        var obj = db.GetSingle(selectSql);
                        // A null scalar is read as zero matches.
                        var cmdresult = obj == null ? "0" : Convert.ToString(obj);
                        //如果不存在,执行插入；
                        if (int.Parse(cmdresult)<= 0)
                        {
                            // The builder is reused for every entry, so it is cleared before each
                            // insert.
                            strSql.Clear();
                            strSql.Append("insert into nz_sour_bar");
                            strSql.Append("(softid,nz_no,nz_no_qrcode,item_size,item_id)");
                            strSql.Append("values");
                            strSql.Append("(@softid,@nz_no,@nz_no_qrcode,@item_size,@item_id)");
                            SQLiteParameter[] parameters = new SQLiteParameter[]{
                                new SQLiteParameter("@softid", DbType.Int32,11),
                                new SQLiteParameter("@nz_no_qrcode", DbType.String,255),
                                new SQLiteParameter("@nz_no", DbType.String,50),
                                new SQLiteParameter("@item_size", DbType.String,50),
                                new SQLiteParameter("@item_id", DbType.Int32,11)};
                            parameters[0].Value = model.SoftId;
                            parameters[1].Value = model.Nz_No_qrCode;
                            parameters[2].Value = model.Nz_no;
                            parameters[3].Value = model.Item_Size;
                            parameters[4].Value = model.Item_Id;
                            var cmdresult_In = db.ExecuteNonQuery(strSql.ToString(), parameters);
                            // Only exactly one affected row counts as success for this entry.
                            if (cmdresult_In == 1)
                            {
                                counta++;
                            }
                        }
                        else
                        {
                            // An existing match counts as done, so running Insert again with the
                            // same list still returns true.
                            counta++;
                        }
                    }
                    // Gives true only when every entry was found or inserted: 3 entries with 2
                    // counted give false. An empty list gives 0 == 0, which is true.
                    if (counta == para.Count)
                        result = true;
                }
                catch (Exception ex)
                {
                    // Entries handled before the exception are not undone here.
                    Log.WriteLog(typeof(DalNZSour), ex);
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null stays null,
        /// and string formatting renders it as empty.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
