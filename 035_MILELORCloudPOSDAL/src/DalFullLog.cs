/*
 * Keeps a local SQLite database at PosData/Log.pos that records price-calculation log rows in
 * businessLog, along with a sys_spec lookup table and a sys_Param version row. AddDBLog creates
 * the file and runs every script from GetScript the first time. UpdataGrade then runs only the
 * scripts whose version tag is newer than the one stored in sys_Param. The static IsCreate flag
 * gates Save and DelLog, so nothing is written or purged until AddDBLog has succeeded. AddLog only
 * queues rows in businessLogData.Data; Save writes a list of businessLog rows in one transaction,
 * numbering them from a cached flowid counter.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Every method opens its own connection with the same connection string (WAL journal, pooling
    /// on) and closes it before returning, so no connection is kept between calls.
    /// </summary>
    public static class DalFullLog
    {
        /// <summary>
        /// 日志数据库文件
        /// </summary>
        private static String LogDBFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), "PosData", "Log.pos");

        /// <summary>
        /// 是否已创建日志数据库
        /// </summary>
        private static Boolean IsCreate = false;

        /// <summary>
        /// Used only by AddDBLog, so two callers cannot both see the file missing and both try to
        /// create and fill it.
        /// </summary>
        private static Object lockerObj = new Object();

        /// <summary>
        /// Builds the ordered list of schema and seed scripts, each tagged with a version string;
        /// the order matters because tables must be created before the inserts into them run.
        /// </summary>
        private static List<bi_upsql> GetScript()
        {
            List<bi_upsql> upsql = new List<bi_upsql>();
            StringBuilder str = new StringBuilder();
            // The tag is compared as a decimal in UpdataGrade, so a later script must carry a
            // larger yyyymmdd.nn value to be picked up; "20241016.01" becomes 20241016.01, which
            // is greater than 20241014.01.
            String ver = "20241014.01";
            str = new StringBuilder();
            str.Append("  CREATE TABLE IF NOT EXISTS sys_Param ( ");
            str.Append(" 'ver' varchar(20) NOT NULL");
            str.Append(" ) ");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append("  CREATE TABLE IF NOT EXISTS businessLog ( ");
            str.Append(" 'flowid' int(11) NOT NULL,");
            str.Append(" 'softid' int(11) NOT NULL,");
            str.Append(" 'branch_no' varchar(6) NOT NULL,");
            str.Append(" 'sheet_no' varchar(20),");
            str.Append(" 'item_id' int(11),");
            str.Append(" 'unit_type' varchar(1) default 'A',");
            str.Append(" 'vip_type' varchar(30),");
            str.Append(" 'spec_type' varchar(2) ,");
            str.Append(" 'spec_sheet' varchar(20),");
            str.Append(" 'is_integral'  varchar(1) default '0',");
            str.Append(" 'vip_integral' numeric(24, 8) default 0,");
            str.Append(" 'preprc' numeric(24, 8),");
            str.Append(" 'currprc' numeric(24, 8),");
            str.Append(" 'description' varchar(8000) ,");
            str.Append(" 'preresultjson' varchar(8000) ,");
            str.Append(" 'resultjson' varchar(8000) ,");
            str.Append(" 'oper_date' datetime, ");
            str.Append("  PRIMARY KEY ('flowid') ");
            str.Append(" ) ");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            ver = "20241014.01";
            str = new StringBuilder();
            str.Append("  CREATE TABLE IF NOT EXISTS sys_spec ( ");
            str.Append(" 'spec_type' varchar(2) ,");
            str.Append(" 'spec_desc' varchar(200)");
            str.Append(" ); ");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            // The sys_spec inserts are plain inserts with no existence check, so running them
            // twice would duplicate rows; only the version filter in UpdataGrade keeps them from
            // running again.
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('00','零售特价');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('01','零售折扣');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('10','会员特价');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('11','会员折扣');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('40','零售特价打包促销');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('50','全场促销');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('30','手动改价');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('31','手动折扣');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            // Scripts from here on carry the newer tag, so a database stamped 20241014.01 receives
            // only these in UpdataGrade.
            ver = "20241016.01";
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('10000','参数');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            ver = "20241016.01";
            str = new StringBuilder();
            str.Append(" insert into sys_spec(spec_type,spec_desc)values('10001','会员价');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            str = new StringBuilder();
            // Records the current schema version with the last tag assigned above; because it is
            // itself tagged with that version, a fresh database created by AddDBLog ends up
            // stamped with the newest version, and UpdataGrade then finds nothing to run.
            str.Append(" insert into sys_Param(ver)values('" + ver + "');");
            upsql.Add(new bi_upsql(str.ToStringEx(), ver));
            return upsql;
        }

        /// <summary>
        /// 创建日志数据库（不存在时第一次创建）
        /// </summary>
        public static void AddDBLog()
        {
            try
            {
                lock (lockerObj)
                {
                    // An existing file is taken as already built: no script runs and the flag is
                    // simply set.
                    if (!File.Exists(LogDBFile))
                    {
                        // CreateFile makes an empty database file; the tables come from the
                        // scripts run below on a new connection.
                        SQLiteConnection.CreateFile(LogDBFile);
                        List<bi_upsql> list = GetScript();
                        String SQLiteStr = "data source=" + LogDBFile + ";Version=3;Journal Mode=WAL;Pooling=true;";
                        using (SQLiteConnection conn = new SQLiteConnection(SQLiteStr))
                        {
                            SQLiteTransaction trans = null;
                            String sqlstr = String.Empty;

                            try
                            {
                                conn.Open();
                                // All scripts run in one transaction, so a failing script rolls
                                // back the tables and seed rows before it, though the empty file
                                // stays on disk.
                                trans = conn.BeginTransaction();
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    foreach (bi_upsql model in list)
                                    {
                                        cmd.CommandText = model.sql;
                                        // Remembers the statement being run so that the error
                                        // message at the rethrow names the script that failed.
                                        sqlstr = cmd.CommandText;
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                if (trans != null)
                                {
                                    trans.Rollback();
                                }

                                // The rethrown exception carries only the original message plus
                                // the SQL; the outer catch logs it and clears IsCreate.
                                throw new Exception(ex.Message + " SQL:" + sqlstr);
                            }
                            finally
                            {
                                conn.Close();
                            }
                        }

                        IsCreate = true;
                    }
                    else
                    {
                        IsCreate = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalFullLog), ex);
                // A failed creation leaves logging disabled until a later call succeeds.
                IsCreate = false;
            }
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        public static void UpdataGrade()
        {
            try
            {
                // Expects the file and the sys_Param table to exist; if they do not, the select
                // fails, the error is logged and IsCreate becomes false.
                String SQLiteStr = "data source=" + LogDBFile + ";Version=3;Journal Mode=WAL;Pooling=true;";
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteStr))
                {
                    SQLiteTransaction trans = null;
                    String sqlstr = String.Empty;
                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "select ver from sys_Param";
                            cmd.CommandType = CommandType.Text;
                            // ExecuteScalar returns the ver column of the first row, so the value
                            // read comes from whichever row SQLite returns first.
                            Object obj = cmd.ExecuteScalar();
                            String ver = Utils.ToStringEx(obj);
                            List<bi_upsql> list = GetScript();
                            // Picks only scripts tagged newer than the stored version. Example:
                            // with "20241014.01" stored, the three entries tagged 20241016.01 are
                            // chosen (the two sys_spec inserts and the sys_Param insert), and
                            // everything tagged 20241014.01 is skipped.
                            List<bi_upsql> newList = list.Where(p => p.ver.ToDecimal() > ver.ToDecimal()).ToList();
                            if (newList?.Count > 0)
                            {
                                foreach (bi_upsql model in newList)
                                {
                                    cmd.CommandText = model.sql;
                                    sqlstr = cmd.CommandText;
                                    cmd.ExecuteNonQuery();
                                }
                                // The highest tag among the scripts just run becomes the new
                                // stamp; in the example above that is 20241016.01.
                                Decimal maxVer = newList.Max(p => p.ver.ToDecimal());
                                // InvariantCulture keeps the decimal point as "." whatever the
                                // machine locale, so the stamp can be read back with the same
                                // decimal parse. The update has no where clause, so every
                                // sys_Param row, including one just added by a newer script, gets
                                // the same value.
                                cmd.CommandText = "update sys_Param set ver='" + maxVer.ToString(CultureInfo.InvariantCulture) + "'";
                                sqlstr = cmd.CommandText;
                                cmd.ExecuteNonQuery();
                            }

                        }

                        // The scripts and the new version stamp commit together, so a failure
                        // leaves both the schema and the stamp at their old state.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }

                        throw new Exception(ex.Message + " SQL:" + sqlstr);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalFullLog), ex);
                // A failed upgrade disables Save and DelLog in the same way a failed creation
                // does.
                IsCreate = false;
            }

        }

        /// <summary>
        /// 删除软件30天前的日志数据
        /// </summary>
        /// <param name="softid"></param>
        public static void DelLog(Int32 softid)
        {
            StringBuilder str = new StringBuilder();
            try
            {
                // Skips the purge when the database was never created or an upgrade failed.
                if (IsCreate == false)
                {
                    return;
                }

                // Deletes rows for the given software id whose oper_date is more than 30 days
                // before now, measured in days (which may be fractional) by julianday. Both sides
                // use local time, because AddLog stamps oper_date from DateTime.Now. Example: a
                // row stamped 31 days ago gives a difference of about 31, which is greater than
                // 30, so it is deleted.
                str.AppendFormat("delete  from businessLog where  softid={0} and  julianday(datetime('now','localtime'))- julianday(oper_date) >30 ", softid);
                String SQLiteStr = "data source=" + LogDBFile + ";Version=3;Journal Mode=WAL;Pooling=true;";
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteStr))
                {
                    try
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(str.ToStringEx(), conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed purge never reaches the caller.
                Log.WriteLog(typeof(DalFullLog), ex);
            }
        }

        /// <summary>
        /// Next flowid to assign in Save; 0 means it has not been read from the table yet, so the
        /// first Save queries it.
        /// </summary>
        private static Int32 flowid = 0;

        /// <summary>
        /// Returns max(flowid)+1, or 1 for an empty table through ifnull. If the query fails, the
        /// error is logged and rethrown.
        /// </summary>
        private static Int32 GetFlowId()
        {
            Int32 flowid = 1;
            try
            {
                String SQLiteStr = "data source=" + LogDBFile + ";Version=3;Journal Mode=WAL;Pooling=true;";
                // The inner ifnull guards null flowid values and the outer one covers an empty
                // table, where max returns null; so an empty table yields 1 and a table whose
                // highest flowid is 7 yields 8.
                String sql = "select (ifnull(max(ifnull(flowid,0)),0)+1) as maxflowid from businessLog";
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteStr))
                {
                    try
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = sql;
                            cmd.CommandType = CommandType.Text;
                            Object obj = cmd.ExecuteScalar();
                            flowid = Utils.ToIntEx(obj);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalFullLog), ex);
                // Unlike the other methods, this rethrows after logging, so Save's catch receives
                // the error and flowid stays 0 for the next attempt.
                throw;
            }
            return flowid;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="logs"></param>
        public static void Save(List<businessLog> logs)
        {
            // Rows passed in while IsCreate is false are dropped without any message.
            if (IsCreate == false)
            {
                return;
            }

            try
            {
                String SQLiteStr = "data source=" + LogDBFile + ";Version=3;Journal Mode=WAL;Pooling=true;";
                // The counter is read from the table only once and then advanced in memory, so it
                // assumes no other writer adds rows to businessLog in between.
                if (flowid == 0)
                    flowid = GetFlowId();
                using (SQLiteConnection conn = new SQLiteConnection(SQLiteStr))
                {

                    SQLiteTransaction trans = null;
                    String sqlstr = String.Empty;
                    String detailjson = String.Empty;

                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            foreach (businessLog model in logs)
                            {
                                detailjson = String.Empty;
                                // GetParameters returns both the insert text (through the out
                                // parameter) and parameters bound to the current flowid, so every
                                // row gets its own key.
                                SQLiteParameter[] cmdParms = GetParameters(model, flowid, out detailjson);
                                cmd.CommandText = detailjson;

                                // Clearing is needed because the same command object is reused for
                                // every row, and the previous row's parameters would otherwise
                                // remain attached.
                                cmd.Parameters.Clear();
                                if (cmdParms != null && cmdParms.Length > 0)
                                {
                                    cmd.Parameters.AddRange(cmdParms);
                                }
                                // Built before executing so that, if this row fails, the error
                                // names the SQL and the row's values as JSON.
                                sqlstr = detailjson + Environment.NewLine + "参数：" + Environment.NewLine + JsonHelp.ToString(model) + Environment.NewLine;
                                cmd.ExecuteNonQuery();
                                // The counter advances as each row is executed, so after a
                                // rollback the used numbers are not reused; this leaves gaps in
                                // flowid but never repeats a key.
                                flowid = flowid + 1;
                            }
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (trans != null)
                        {
                            trans.Rollback();
                        }

                        throw new Exception(ex.Message + " SQL:" + sqlstr);
                    }
                    finally
                    {
                        conn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller cannot tell whether the batch
                // was saved.
                Log.WriteLog(typeof(DalFullLog), ex);
            }

        }


        /// <summary>
        /// Builds the same insert statement for every row and a parameter array whose positions are
        /// fixed; the index assignments below must stay in step with this array's order.
        /// </summary>
        private static SQLiteParameter[] GetParameters(businessLog log, Int32 flowid, out String sql)
        {
            StringBuilder str = new StringBuilder();
            str.Append(" insert into businessLog(");
            str.Append(" softid,branch_no,sheet_no,item_id,unit_type,vip_type ");
            str.Append(" ,spec_type,spec_sheet,is_integral,vip_integral,preprc,currprc ");
            str.Append(" ,description,oper_date,flowid,resultjson,preresultjson ");
            str.Append(" )values( ");
            str.Append(" @softid,@branch_no,@sheet_no,@item_id,@unit_type,@vip_type ");
            str.Append(" ,@spec_type,@spec_sheet,@is_integral,@vip_integral,@preprc,@currprc ");
            str.Append(" ,@description,@oper_date,@flowid,@resultjson,@preresultjson ");
            str.Append(" ) ");
            sql = str.ToString();
            // Parameters bind by name, so their order here does not have to match the column list,
            // only the index assignments that follow.
            SQLiteParameter[] parameters = {
                new SQLiteParameter("@softid", DbType.Int32),
                new SQLiteParameter("@branch_no", DbType.String,6),
                new SQLiteParameter("@sheet_no", DbType.String,20),
                new SQLiteParameter("@item_id", DbType.Int32),
                new SQLiteParameter("@unit_type", DbType.String,1),
                new SQLiteParameter("@vip_type", DbType.String,30),
                new SQLiteParameter("@spec_type", DbType.String,2),
                new SQLiteParameter("@spec_sheet", DbType.String,20),
                new SQLiteParameter("@is_integral", DbType.String,1),
                new SQLiteParameter("@vip_integral",DbType.Decimal),
                new SQLiteParameter("@preprc",DbType.Decimal),
                new SQLiteParameter("@currprc",DbType.Decimal),
                new SQLiteParameter("@description", DbType.String,8000),
                new SQLiteParameter("@oper_date", DbType.DateTime2),
                new SQLiteParameter("@flowid",DbType.Int32),
                new SQLiteParameter("@resultjson",DbType.String,8000),
                new SQLiteParameter("@preresultjson",DbType.String,8000)
            };
            parameters[0].Value = log.softid;
            parameters[1].Value = log.branch_no;
            parameters[2].Value = log.sheet_no;
            parameters[3].Value = log.item_id;
            parameters[4].Value = log.unit_type;
            parameters[5].Value = log.vip_type;
            parameters[6].Value = log.spec_type;
            parameters[7].Value = log.spec_sheet;
            parameters[8].Value = log.is_integral;
            parameters[9].Value = log.vip_integral;
            parameters[10].Value = log.preprc;
            parameters[11].Value = log.currprc;
            parameters[12].Value = log.description;
            parameters[13].Value = log.oper_date;
            // flowid comes from the caller's counter rather than from the log row, so whatever
            // flowid the row itself holds is ignored.
            parameters[14].Value = flowid;
            parameters[15].Value = log.resultjson;
            // The preResultjson property feeds the preresultjson column.
            parameters[16].Value = log.preResultjson;
            return parameters;
        }


        /// <summary>
        /// 日志记录
        /// </summary>
        /// <param name="sheetNo">销售单号</param>
        /// <param name="item">商品</param>
        /// <param name="unitType">单位ID</param>
        /// <param name="_vip_type">价格列</param>
        /// <param name="_spec_type">参加活动代码</param>
        /// <param name="_spec_sheet">活动单号</param>
        /// <param name="_is_integral">是否积分</param>
        /// <param name="_vip_integral">会员积分</param>
        /// <param name="_preprc">计算前零售价</param>
        /// <param name="_currprc">计算后零售价</param>
        /// <param name="description">备注说明</param>
        /// <param name="PreSaleret">计算前结果信息</param>
        /// <param name="Saleret">计算后结果信息</param>
        public static void AddLog(String sheetNo, bi_item item
            , String unitType, String _vip_type, String _spec_type, String _spec_sheet, String _is_integral, Decimal? _vip_integral, Decimal? _preprc, Decimal? _currprc
            , String description, SalePriceRet PreSaleret, SalePriceRet Saleret)
        {
            // A null item is logged with item id 0 instead of failing.
            Int32 itemId = 0;
            if (item != null)
            {
                itemId = item.item_id;
            }

            String preresultjson = String.Empty;
            String currresultjson = String.Empty;
            // With RecordLog off, nothing is queued and neither result is serialised to JSON.
            if (SysPara.RecordLog == true)
            {
                // A null result object leaves its JSON column as an empty string.
                if (PreSaleret != null)
                {
                    preresultjson = JsonHelp.ToString(PreSaleret);
                }

                if (Saleret != null)
                {
                    currresultjson = JsonHelp.ToString(Saleret);
                }

                // Appends the row to the in-memory businessLogData.Data list rather than writing
                // the database; softid, branch_no and flowid are not set here. Null nullable
                // prices and points are stored as 0, and oper_date is a local-time string with
                // seven fractional digits, such as 2024-10-16 09:05:03.1234567, which is what
                // DelLog's julianday comparison reads.
                businessLogData.Data.Add(new businessLog()
                {
                    sheet_no = sheetNo,
                    item_id = itemId,
                    unit_type = unitType,
                    vip_type = _vip_type,
                    spec_type = _spec_type,
                    spec_sheet = _spec_sheet,
                    is_integral = _is_integral,
                    vip_integral = (_vip_integral == null ? 0 : _vip_integral.Value),
                    preprc = (_preprc == null ? 0 : _preprc.Value),
                    currprc = (_currprc == null ? 0 : _currprc.Value),
                    description = description,
                    resultjson = currresultjson,
                    preResultjson = preresultjson,
                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff")
                });
            }
        }

    }

}
