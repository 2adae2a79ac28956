/*
 * Reads member type data from the vip_typeinfo and vip_branchlimit_master tables, each call
 * opening its own short-lived query helper. Some methods return the raw DataTable. GetVipTypeInfo
 * and GetQwVipTypeInfo select the same columns, one keyed by type number and one by vpaychatid,
 * and share GetVipTypeInfoModel to turn the first row into a vip_typeinfoResult. GetVipName and
 * GetVipRate read a single value and log errors at debug level instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalVipType
    {
        /// <summary>
        /// 获取所有会员类型
        /// </summary>
        /// <param name="softid">分店</param>
        /// <returns>DataTable类型</returns>
        public DataTable GetVipType(int softid)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
            {
                // softid is an int, so concatenating it puts only its decimal digits into the SQL.
                // The table holds every type of that organisation.
                string cmdText = "select viptype_no,viptype_name,is_integral,is_spare from vip_typeinfo where    softid=" + softid;
                DataTable dt = db.ExecuteDataTable(cmdText);
                return dt;
            }
        }
        public DataTable GetVipType(int softid, string vip_no)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
            {
                // This overload opens the connection before the query and returns only the number
                // and name columns.
                db.OpenConnection();//开启
                string cmdText = "select viptype_no,viptype_name from vip_typeinfo where softid=" + softid;
                DataTable dt = db.ExecuteDataTable(cmdText);
                return dt;
            }
        }
        public vip_typeinfoResult GetVipTypeInfo(int softid, string viptype_no)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
            {
                // Both values are bound as parameters; when no row matches, the mapper below
                // returns null.
                string cmdText = "select viptype_no,viptype_name,sale_way,is_integral,is_spare,discount,pay_rate,vpaychatid,vpaychatname from vip_typeinfo where softid=@softid and viptype_no=@viptypeno";
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@viptypeno", DbType.String)
                 };
                cmdParms[0].Value = softid;
                cmdParms[1].Value = viptype_no;
                var dt = db.ExecuteDataTable(cmdText, cmdParms);
                return GetVipTypeInfoModel(dt);
            }
        }
        public vip_typeinfoResult GetQwVipTypeInfo(int softid,string qwid)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
            {
                // Same column list as GetVipTypeInfo, so the mapper sees identical columns. The
                // lookup key is vpaychatid, bound as a string of size 100.
                string cmdText = "select viptype_no,viptype_name,sale_way,is_integral,is_spare,discount,pay_rate,vpaychatid,vpaychatname from vip_typeinfo where softid=@softid and vpaychatid=@vpaychatid";
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@vpaychatid", DbType.String,100)
                 };
                cmdParms[0].Value = softid;
                cmdParms[1].Value = qwid;
                var dt = db.ExecuteDataTable(cmdText, cmdParms);
                return GetVipTypeInfoModel(dt);
            }
        }
        private vip_typeinfoResult GetVipTypeInfoModel(DataTable dt)
        {
            // Returns null both for a null table and for a table with no rows.
            if (dt == null)
                return null;
            else
            {
                // The loop returns on its first iteration, so only the first row is mapped and any
                // further matches are ignored.
                foreach (DataRow row in dt.Rows)
                {

                    vip_typeinfoResult vipResult = new vip_typeinfoResult();

                    // A SQL NULL arrives as DBNull.Value, not null, so these checks pass and
                    // ToString gives an empty string. Only a column missing from the table would
                    // make the indexer throw.
                    if (row["viptype_no"] != null)
                    {
                        vipResult.viptype_no = row["viptype_no"].ToString();
                    }
                    if (row["viptype_name"] != null)
                    {
                        vipResult.viptype_name = row["viptype_name"].ToString();
                    }
                    if (row["sale_way"] != null)
                    {
                        vipResult.sale_way = row["sale_way"].ToString();
                    }
                    if (row["is_integral"] != null)
                    {
                        vipResult.is_integral = row["is_integral"].ToString();
                    }
                    if (row["is_spare"] != null)
                    {
                        vipResult.is_spare = row["is_spare"].ToString();
                    }
                    if (row["discount"] != null)
                    {
                        vipResult.discount = (row["discount"].ToString().ToDecimal());
                    }
                    if (row["pay_rate"] != null)
                    {
                        vipResult.pay_rate = (row["pay_rate"].ToString().ToDecimal());
                    }
                    // These two columns are checked for presence first, so a table selected
                    // without them still maps and leaves these fields unset.
                    if (dt.Columns.Contains("vpaychatid") && row["vpaychatid"] != null)
                    {
                        vipResult.vpaychatid = row["vpaychatid"].ToStringEx();
                    }
                    if (dt.Columns.Contains("vpaychatname") && row["vpaychatname"] != null)
                    {
                        vipResult.vpaychatname = row["vpaychatname"].ToStringEx();
                    }
                    return vipResult;

                }
                return null;

            }
        }
        /// <summary>
        /// 根据会员类型编码，取会员类型名称
        /// </summary>
        /// <param name="softid">分店</param>
        /// <param name="vipno">会员类型编码</param>
        /// <returns>返回会员类型名称</returns>
        public string GetVipName(int softid, string vipno)
        {
            string vipname = string.Empty;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    db.OpenConnection();//开启
                    string cmdText = "select viptype_name from vip_typeinfo where softid=@softid and viptype_no=@viptypeno";
                    SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@viptypeno", DbType.String)
                    };
                    cmdParms[0].Value = softid;
                    cmdParms[1].Value = vipno;
                    // GetSingle returns one scalar, which TryStr turns into text. If the query
                    // throws, the empty string set above is returned.
                    object result = db.GetSingle(cmdText, cmdParms);
                    vipname = UtilityHandler.TryStr(result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalVipType), ex);
            }
            return vipname;
        }
        /// <summary>
        /// 根据会员类型编码，取会员汇率
        /// </summary>
        /// <param name="softid">分店</param>
        /// <param name="vipno">会员类型</param>
        /// <returns>返回会员类型应付比率</returns>
        public decimal GetVipRate(int softid, string vipno)
        {
            decimal prc_pay_rate = 0;
            try
            {
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    db.OpenConnection();//开启
                    string cmdText = "select pay_rate from vip_typeinfo where softid=@softid and viptype_no=@viptypeno";
                    SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@viptypeno", DbType.String)
                    };
                    cmdParms[0].Value = softid;
                    cmdParms[1].Value = vipno;
                    object result = db.GetSingle(cmdText, cmdParms);
                    // Any exception is logged at debug level and 0 is returned, the same value as
                    // a stored rate of 0, so callers cannot tell the two apart.
                    prc_pay_rate = UtilityHandler.TryDecimal(result);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(DalVipType), ex);
            }
            return prc_pay_rate;
        }
        /// <summary>
        /// 取会员使用区域
        /// </summary>
        /// <param name="softid">分店</param>
        /// <returns>DataTable</returns>
        public DataTable GetVipInfoBranchLimit(int softid)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
            {
                StringBuilder sql = new StringBuilder();
                // Prepends a synthetic row with area '0' and name '全部' (all) for the given
                // organisation; for example, softid 12 gives ('0','全部','12'). Here softid is
                // written as a quoted string literal, but it is bound as a parameter in the second
                // part.
                sql.Append("select '0' viparea_no,'全部' viparea_name,'" + softid.ToString() + "' softid");
                // UNION, unlike UNION ALL, drops duplicate rows across both parts. With no ORDER
                // BY, the row order is left to SQLite.
                sql.Append(" UNION ");
                sql.Append("select  viparea_no,viparea_name,softid from vip_branchlimit_master where softid=@softid");
                SQLiteParameter[] cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32,11)
                 };
                cmdParms[0].Value = softid;
                DataTable dt = db.ExecuteDataTable(sql.ToStringEx(), cmdParms);
                return dt;
            }
        }
    }
}
