/*
 * Looks up bi_item rows and maintains nz_sour_bar, which links a qrcode to an nz_no, item_size and
 * item_id per softid. The two SelectBiItem overloads query bi_item, one by item_id and one by
 * nz_no with an optional item_size, through BaseRepository.QueryList, and both derive is_integral
 * and Old_is_integral from integral_rate. Selectnz_sour reads nz_sour_bar by exact or prefix
 * qrcode and maps the rows with ToModel. Insert adds each link only when no matching row exists.
 * Query failures are logged rather than thrown, so callers may receive null as well as an empty
 * list.
 */
using System;
using MILELOR.Utility;
using System.Data;
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Globalization;

using MILELOR.DBUtility.DapperSqlite;
using MILELOR.DBUtility;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalNZSour : BaseRepository
    {
        public List<bi_item> SelectBiItem(int softId, string item_id)
        {
            List<bi_item> resultItems = null;

            try
            {
                StringBuilder strSql = new StringBuilder();

               
                long itemIdValue;
                // A null or non-integer item_id returns null without querying.
                // NumberStyles.Integer allows surrounding whitespace and a sign, so " 42 " is
                // parsed and formatted back as 42.
                if (item_id == null || !long.TryParse(item_id, NumberStyles.Integer, CultureInfo.InvariantCulture, out itemIdValue))
                    return resultItems;

                strSql.Append("select * from bi_item");
                // Only the parsed number reaches the SQL text, never the raw input string.
                strSql.AppendFormat(" where softid={0} and item_id={1} ", softId, itemIdValue.ToString(CultureInfo.InvariantCulture));

                resultItems = QueryList<bi_item>(Utils.ToStringEx(strSql, false), DbOperate.ReadConnection);

                if (resultItems != null)
                {
                    foreach (bi_item item in resultItems)
                        item.is_integral = item.Old_is_integral = item.integral_rate != decimal.Zero ? "1" : "0";
                }
            }
            catch (Exception ex)
            {
                // The exception is logged at debug level. The method then returns null, or the
                // list if the failure happened after QueryList returned.
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            
            return resultItems;
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="nz_no"></param>
        /// <returns></returns>
        public List<bi_item> SelectBiItem(int softId, string nz_no,bool hasItem_size, string item_size="")
        {
            List<bi_item>  resultItems = null;

            try
            {
                StringBuilder strSql = new StringBuilder();
                
                strSql.Append("select * from bi_item");
                // EscapeSql doubles single quotes, so O'Brien becomes O''Brien inside the literal.
                // A null nz_no is formatted as empty text, which matches nz_no=''.
                strSql.AppendFormat(" where softid={0} and nz_no='{1}' ", softId, EscapeSql(nz_no));

                // When hasItem_size is false there is no size filter. When it is true, a blank or
                // whitespace-only item_size matches rows with an empty or NULL size, and any other
                // value is matched exactly after trimming.
                if (hasItem_size)
                {
                    if (!string.IsNullOrEmpty(item_size) && item_size.Trim() != "")
                    {
                        strSql.AppendFormat(" and item_size='{0}' ", EscapeSql(item_size.Trim()));
                    }
                    else
                    {
                        strSql.Append(" and (item_size='' or item_size is null) ");
                    }
                }
                resultItems = QueryList<bi_item>(Utils.ToStringEx(strSql, false), DbOperate.ReadConnection);

                if (resultItems != null)
                {
                    foreach (bi_item item in resultItems)
                        item.is_integral = item.Old_is_integral = item.integral_rate != decimal.Zero ? "1" : "0";
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalItemInfo), ex);
            }
            
            return resultItems;
        }

        /// <summary>
        /// 查询销售任务条码表对应数据
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="qrcode"></param>
        /// <param name="isLike">是否模糊查询</param>
        /// <returns></returns>
        public List<Nz_Sour_NO> Selectnz_sour(int softId, String qrcode,bool isLike=false)
        {   
            StringBuilder strSql = new StringBuilder();
            List<Nz_Sour_NO> nZSources = new List<Nz_Sour_NO>();
            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                try
                {
                    strSql.Append("select * from nz_sour_bar");
                    strSql.Append(" where softid=@softid ");
                    if (!isLike)
                    {
                        strSql.Append(" and nz_no_qrcode=@nz_no_qrcode ");
                    }
                    else
                    {
                        // Prefix match: "AB" matches "AB123". Any % or _ inside qrcode also acts
                        // as a wildcard, and SQLite's LIKE ignores ASCII case by default.
                        strSql.Append(" and nz_no_qrcode like @nz_no_qrcode || '%' ");
                    }
                    SQLiteParameter[] parameters = {                                      
					new SQLiteParameter("@softid",DbType.Int32,11),
					new SQLiteParameter("@nz_no_qrcode",DbType.String,255)};
                    parameters[0].Value = softId;
                    parameters[1].Value = qrcode;


                    DataTable dt = h.ExecuteDataTable(strSql.ToString(), parameters);

                    // No matching rows gives an empty list. Any exception, including one rethrown
                    // from ToModel, makes the method return null instead.
                    nZSources = ToModel(dt);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DalNZSour), ex);
                    nZSources = null;
                }
            }
            

            return nZSources;
        }

        /// <summary>
        /// A null table gives an empty list. Every column named below must exist in dt, otherwise
        /// the row indexer throws and the exception is rethrown to the caller.
        /// </summary>
        private List<Nz_Sour_NO> ToModel(DataTable dt)
        {
            List<Nz_Sour_NO> nZSourceNOs = new List<Nz_Sour_NO>();

            if (dt == null || dt.Rows == null)
                return nZSourceNOs;

            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    nZSourceNOs.Add(new Nz_Sour_NO()
                    {
                        Flow_id = Utils.ToIntEx(dr["flow_id"]),
                        Nz_no = Utils.ToStringEx(dr["nz_no"], false),
                        Nz_No_qrCode = Utils.ToStringEx(dr["nz_no_qrcode"], false),
                        SoftId = Utils.ToIntEx(dr["softid"]),
                        Item_Size = Utils.ToStringEx(dr["item_size"], false),
                        Item_Id = Utils.ToStringEx(dr["item_id"], false)
                    });
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return nZSourceNOs;
        }


        /// <summary>
        /// 增加对应
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public Boolean Insert(List<Nz_Sour_NO> para)
        {
            StringBuilder strSql = new StringBuilder();
            Boolean result = false;
            using (DbHelperSQLite h = new DbHelperSQLite(DbOperate.ReadConnection))
            {
                try
                {
                    int k = 0;
                    // k counts links that already exist as well as links inserted with exactly one
                    // affected row. For example, 3 items with 1 existing and 2 inserted give k =
                    // 3, so the result is true. An empty list gives true. A null list or any
                    // exception gives false, and rows inserted earlier in the loop remain.
                    foreach (Nz_Sour_NO para_item in para)
                    {
                        //先查询是否存在
                        string s = "select count(*) from nz_sour_bar where softid=@softid and ifnull(nz_no_qrcode,'')=@nz_no_qrcode and ifnull(nz_no,'')=@nz_no and (ifnull(item_size,'')=@item_size or item_id=@item_id)";
                        SQLiteParameter[] existParameters = {
					                    new SQLiteParameter("@softid", DbType.Int32,11),
					                    new SQLiteParameter("@nz_no_qrcode", DbType.String,255),
					                    new SQLiteParameter("@nz_no", DbType.String,50),
					                    new SQLiteParameter("@item_size", DbType.String,50),
                                        new SQLiteParameter("@item_id", DbType.Int32,11)
                                };
                        existParameters[0].Value = para_item.SoftId;
                        // Nulls become "" here so they compare equal to the ifnull(...,'')
                        // expressions in the query.
                        existParameters[1].Value = para_item.Nz_No_qrCode ?? "";
                        existParameters[2].Value = para_item.Nz_no ?? "";
                        existParameters[3].Value = para_item.Item_Size ?? "";
                        existParameters[4].Value = para_item.Item_Id;

                        object resultObj = h.ExecuteScalar(s, existParameters);
                        // A null scalar is treated as "0". int.Parse then turns the count text
                        // back into a number.
                        string resultStr = resultObj == null ? "0" : Convert.ToString(resultObj);

                        if (int.Parse(resultStr) <= 0)
                        {
                            strSql.Clear();
                            strSql.Append("insert into nz_sour_bar");
                            strSql.Append("(softid,nz_no,nz_no_qrcode,item_size,item_id)");
                            strSql.Append("values");
                            strSql.Append("(@softid,@nz_no,@nz_no_qrcode,@item_size,@item_id)");

                            SQLiteParameter[] parameters = {
					                    new SQLiteParameter("@softid", DbType.Int32,11),
					                    new SQLiteParameter("@nz_no_qrcode", DbType.String,255),
					                    new SQLiteParameter("@nz_no", DbType.String,50),
					                    new SQLiteParameter("@item_size", DbType.String,50),
                                        new SQLiteParameter("@item_id", DbType.Int32,11)
                                };
                            parameters[0].Value = para_item.SoftId;
                            // The insert binds the raw values, so a null field is stored as NULL,
                            // while the existence check above compares it as an empty string.
                            parameters[1].Value = para_item.Nz_No_qrCode;
                            parameters[2].Value = para_item.Nz_no;
                            parameters[3].Value = para_item.Item_Size;
                            parameters[4].Value = para_item.Item_Id;

                            int rowNum = h.ExecuteNonQuery(strSql.ToString(), parameters);
                            if (rowNum == 1)
                            {
                                k++;
                            }
                        }else
                        {
                            k++;
                        }
                    }
                    if (k == para.Count)
                        result = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(DalNZSour), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal. A null input comes back
        /// as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
    }
}
