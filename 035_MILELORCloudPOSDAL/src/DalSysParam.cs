/*
 * Reads and writes key/value settings in the sys_param table, keyed by softid and sys_id. GetValue
 * returns one setting's sys_value from the Down database. SaveValue inserts or updates a setting
 * in either the Down or the Up database, chosen by a text switch. SetJHSysId rewrites sys_id
 * values of the form '1004' plus eight characters so that they end in the value stored under
 * sys_id '1015', which it reads through GetValue. Errors from the database calls are caught and
 * rethrown to the caller.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace MILELOR.Cloud.POS.DAL
{
    //系统参数表：品牌、屏幕显示详情、左侧栏和右侧栏设置
    public class DalSysParam
    {
        /// <summary>
        /// 更改配置文件中机号
        /// </summary>
        public void SetJHSysId(string softid)
        {
            try
            {
                DalDeal dalDeal = new DalDeal();
                var curSoftId = softid;

                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
                {
                    // In LIKE each underscore matches exactly one character, so this counts sys_id
                    // values that are '1004' followed by exactly eight characters, such as
                    // '1004ABCDEFGH'.
                    string sql = " select count(1) from sys_param where softid=@softid and sys_id like '1004________' ";
                    SQLiteParameter[] parameters = {
                        new SQLiteParameter("@softid", DbType.Int32)
                    };
                    parameters[0].Value = curSoftId;
                    var count = Utils.ToIntEx(db.GetSingle(sql, parameters));

                    // The update runs only when at least one such row exists; otherwise nothing
                    // changes.
                    if (count > 0)
                    {
                        // GetValue creates its own helper on the Down database, so this read goes
                        // through a second helper while the outer one is still open.
                        var shopId = GetValue(curSoftId, "1015");
                        // The || operator concatenates in SQLite, so with a '1015' value of
                        // '000123' the row '1004ABCDEFGH' becomes '1004000123'; every matching row
                        // gets the same new sys_id.
                        sql = "update sys_param set sys_id='1004' || @shop_id where softid=@softid and sys_id like '1004________'";
                        SQLiteParameter[] updateParameters = {
                            new SQLiteParameter("@shop_id", DbType.String),
                            new SQLiteParameter("@softid", DbType.Int32)
                        };
                        updateParameters[0].Value = shopId;
                        updateParameters[1].Value = curSoftId;
                        db.ExecuteNonQuery(sql, updateParameters);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据机号和系统参数Id查询系统参数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="systemid"></param>
        public string GetValue(string softid, string systemid)
        {
            // The result starts empty and is replaced by the TryStr conversion of the scalar read
            // below.
            string str = string.Empty;
            try
            {
                DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.Down);

                // softid and sys_id together pick one setting, and the value is looked up in the
                // Down database only.
                string strSql = "select sys_value from sys_param where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@softid", DbType.Int32),
                    new SQLiteParameter("@sysid", DbType.String)
                };

                parameters[0].Value = softid;
                parameters[1].Value = systemid;
              
                object objGetSingle = dbHelperSQLite.GetSingle(strSql, parameters);
                str = UtilityHandler.TryStr(objGetSingle);
            }
            catch(Exception ex) {
                throw ex;
            }
            return str;
        }

        /// <summary>
        /// 保存参数设置值，dbType：up服务器 down本地数据库
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool SaveValue(MILELOR.Cloud.POS.Model.Sys_systemParam param, string dbType = "down")
        {
            bool result = false;
            var sys_id = string.Empty;

            SQLiteParameter[] paras = null;
            StringBuilder strSql;
            DbOperate dbOperate = DbOperate.Down;
            switch (dbType)
            {
                // "up" as documented above, "Up", or DalUpgrade's "upload" (the DbOperate name it
                // passes), selects Up.pos; any other text, the default "down" included, uses Down.pos.
                case "up":
                case "Up":
                case "upload":
                    dbOperate = DbOperate.Up;
                    break;
                default:
                    dbOperate = DbOperate.Down;
                    break;
            }
            // The helper is chosen once per call from dbType, so the existence check and the write
            // go to the same database.
            using (DbHelperSQLite db = new DbHelperSQLite(dbOperate))
            {
                //是否包含主键
                strSql = new StringBuilder();
                // This lookup decides between insert and update: a blank result means no row
                // exists yet for this softid and sys_id.
                strSql.Append("select  sys_id from  sys_param where softid=@softid and sys_id=@sys_id");
                paras = new SQLiteParameter[] {
                    new SQLiteParameter("@softid", DbType.Int32,4),
                    new SQLiteParameter("@sys_id", DbType.String,20)};
                paras[0].Value = param.softid;
                paras[1].Value = param.sys_id;
                sys_id = db.GetSingle(strSql.ToStringEx(), paras).ToStringEx();
                // The scalar passes through ToStringEx before the test, so a missing row and an
                // empty or whitespace sys_id both lead to the insert branch.
                if (string.IsNullOrWhiteSpace(sys_id))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_param(");
                    strSql.Append("softid,sys_id,sys_value,is_disp)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sys_id,@sys_value,@is_disp)");
                    // The insert writes all four columns, taking sys_value and is_disp straight
                    // from the model.
                    paras = new SQLiteParameter[] {
                        new SQLiteParameter("@softid", DbType.Int32,4),
                        new SQLiteParameter("@sys_id", DbType.String,20),
                        new SQLiteParameter("@sys_value", DbType.String,254),
                        new SQLiteParameter("@is_disp", DbType.String,1)};
                    paras[0].Value = param.softid;
                    paras[1].Value = param.sys_id;
                    paras[2].Value = param.sys_value;
                    paras[3].Value = param.is_disp;
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_param ");
                    strSql.Append(" set sys_value=@sys_value,is_disp=@is_disp ");
                    strSql.Append(" where softid=@softid and sys_id=@sys_id");
                    // The update changes only sys_value and is_disp; softid and sys_id stay as the
                    // row's key.
                    paras = new SQLiteParameter[] {
                        new SQLiteParameter("@sys_value", DbType.String,254),
                        new SQLiteParameter("@is_disp", DbType.String,1),
                        new SQLiteParameter("@softid", DbType.Int32,4),
                        new SQLiteParameter("@sys_id", DbType.String,20)};
                    paras[0].Value = param.sys_value;
                    paras[1].Value = param.is_disp;
                    paras[2].Value = param.softid;
                    paras[3].Value = param.sys_id;
                }
                // Both branches share this call, and success means the statement reported at least
                // one affected row, so an update that matches nothing returns false.
                int lines = db.ExecuteNonQuery(strSql.ToString(), paras);
                if (lines > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
    }
}
