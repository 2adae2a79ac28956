/*
 * Manages hotkey assignments in pos_down_hotKey and the terminal list in pos_down_master, both in
 * the upload database. Hotkeys are keyed by softid and item_id and can be narrowed by down_id;
 * GetHotKey and DelHotKey treat a down_id of 0 as all terminals. UpdateHotkey upserts each hotkey
 * by calling HotExists first. Terminals are added with a down_id one above the table's current
 * maximum and removed by softid and down_id. Every method opens its own DbHelperSQLite in a using
 * block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SQLite;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.DAL
{
    public class DalHotkey
    {
        /// <summary>
        /// 根据softid获取对应的快捷键
        /// </summary>
        public DataTable GetHotKey(int softId,int down_id)
        {
            StringBuilder relult = new StringBuilder();
            DataTable dt = null;

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            { 
                relult.Append("select softid,item_id,hot_key,date_type,val_date from pos_down_hotKey ");
                relult.Append(" where softid=@softid ");
                // A down_id of 0 returns the hotkeys of every terminal under the softid; any other
                // value is written into the SQL text as an integer and keeps only that terminal's
                // rows.
                if (down_id != 0) relult.AppendFormat("and down_id={0}", down_id);
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{	new SQLiteParameter("@softid", DbType.Int32, 4)};
			    sqlpara[0].Value = softId;
                dt = db.ExecuteDataTable(relult.ToString(), sqlpara);
            }
            return dt;
        }
        /// <summary>
        /// 通过softid删除快捷键
        /// </summary>
        public void DelHotKey(int softId, int down_id)
        {
            StringBuilder relult = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                relult.Append(" delete  from pos_down_hotKey ");
                relult.Append(" where softid=@softid  ");
                // With down_id 0 every hotkey for the softid is removed, across all terminals.
                if (down_id!=0)relult.AppendFormat(" and down_id={0}", down_id);
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{	new SQLiteParameter("@softid", DbType.Int32, 4)};
			    sqlpara[0].Value = softId;
                db.ExecuteNonQuery(relult.ToString(), sqlpara);
            }
        }
        /// <summary>
        /// 更新快捷键
        /// </summary>
        /// <param name="hotkeys">要修改的快捷键集合</param>
        public void UpdateHotkey(List<pos_down_hotKey> hotkeys)
        {
            StringBuilder relult = new StringBuilder();
            SQLiteParameter[] sqlpara = null;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                db.OpenConnection();
                // Each hotkey is an update or an insert on its own, decided by a separate
                // existence query.
                foreach(pos_down_hotKey hotkey in hotkeys)
                {
                    // HotExists runs on a separate DbHelperSQLite, so each item costs an extra
                    // query before its write; with down_id 0 or below, any row for the softid and
                    // item counts as existing.
                    if (HotExists(hotkey.softid, hotkey.item_id,hotkey.down_id))
                    {
                        relult = new StringBuilder();
                        relult.Append("update pos_down_hotKey set ");
                        relult.Append("hot_key=@hot_key");
                        // Like HotExists, a positive down_id narrows the update to that terminal.
                        // date_type and val_date stay unchanged.
                        relult.Append(" where softid=@softid and item_id=@item_id ");
                        if (hotkey.down_id > 0) relult.Append(" and down_id=@down_id ");
                        // @down_id is always bound, even when the where clause has no @down_id
                        // because down_id is 0 or below.
                        sqlpara = new SQLiteParameter[]
				            {
					            new SQLiteParameter("@hot_key", DbType.String,10),
					            new SQLiteParameter("@softid", DbType.Int32,4),
					            new SQLiteParameter("@item_id", DbType.Int32,4),
					            new SQLiteParameter("@down_id", DbType.Int32,4)
				            };
                        sqlpara[0].Value = hotkey.hot_key;
                        sqlpara[1].Value = hotkey.softid;
                        sqlpara[2].Value = hotkey.item_id;
                        sqlpara[3].Value = hotkey.down_id;
                    }
                    else
                    {
                        // A new row takes all six fields from the model, including date_type and
                        // val_date, which the update path leaves alone.
                        relult = new StringBuilder();
                        relult.Append("insert into pos_down_hotKey(");
                        relult.Append("softid,item_id,hot_key,date_type,val_date,down_id)");
                        relult.Append(" values (");
                        relult.Append("@softid,@item_id,@hot_key,@date_type,@val_date,@down_id)");
                        sqlpara = new SQLiteParameter[]
				            {
					            new SQLiteParameter("@softid", DbType.Int32,4),
					            new SQLiteParameter("@item_id", DbType.Int32,4),
					            new SQLiteParameter("@hot_key", DbType.String,10),
					            new SQLiteParameter("@date_type", DbType.String,2),
					            new SQLiteParameter("@val_date", DbType.DateTime),
                                new SQLiteParameter("@down_id", DbType.Int32,4)
				            };
                        sqlpara[0].Value = hotkey.softid;
                        sqlpara[1].Value = hotkey.item_id;
                        sqlpara[2].Value = hotkey.hot_key;
                        sqlpara[3].Value = hotkey.date_type;
                        sqlpara[4].Value = hotkey.val_date;
                        sqlpara[5].Value = hotkey.down_id;
                    }
                    // Runs whichever statement the branch built; statements run one by one without
                    // a transaction, so an exception partway leaves the earlier hotkeys written
                    // and stops the rest.
                    db.ExecuteNonQuery(relult.ToString(), sqlpara);
                }
                db.CloseConnection();
            }
        }
        /// <summary>
        /// 判断这个软件编号和菜品编号是否已经有相应的快捷键
        /// </summary>
        /// <returns>返回true存在否则不存在</returns>
        public bool HotExists(int softid,int item_id , int down_id)
        {
            StringBuilder relult = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                // count(1) gives the number of matching rows, and any count above zero means the
                // hotkey exists.
                relult.Append("select count(1) from pos_down_hotKey");
                relult.Append(" where softid=@softid and item_id=@item_id ");
                // Only a positive down_id narrows the check, so 0 matches the softid and item on
                // every terminal.
                if (down_id > 0){
                    relult.Append(string.Format(" and down_id={0} ", down_id));
                }

                SQLiteParameter[] sqlpara = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
                    new SQLiteParameter("@item_id", DbType.Int32,4)
				};
                sqlpara[0].Value = softid;
                sqlpara[1].Value = item_id;
                // The scalar result is converted with Utils.ToIntEx before the comparison with
                // zero.
                return Utils.ToIntEx(db.GetSingle(relult.ToString(), sqlpara)) > 0;
            }
        }

        /// <summary>
        /// 判断这个软件编号和是否已经存在
        /// </summary>
        /// <returns>返回true存在否则不存在</returns>
        public bool Exists(int softid, int down_id)
        {
            StringBuilder relult = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                relult.Append("select count(1) from pos_down_hotKey");
                // Unlike HotExists, down_id is always part of the filter, so down_id 0 matches
                // only rows stored with down_id 0.
                relult.Append(" where softid=@softid and down_id=@down_id ");

                SQLiteParameter[] sqlpara = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.Int32,4),
                    new SQLiteParameter("@down_id", DbType.Int32,4)
				};
                sqlpara[0].Value = softid;
                sqlpara[1].Value = down_id;
                return Utils.ToIntEx(db.GetSingle(relult.ToString(), sqlpara)) > 0;
            }
        }
        /// <summary>
        /// 获取下载机列表
        /// </summary>
        public DataTable GetDownMaster(int softId)
        {
            StringBuilder relult = new StringBuilder();
            DataTable dt = null;

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                // The display name joins down_name and ip_addr as name[ip], and ip_addr is also
                // returned on its own; with SQLite's || operator a NULL in either column makes the
                // joined down_name NULL.
                relult.Append("select softid,down_id,(down_name||'['|| ip_addr ||']') as down_name,ip_addr from pos_down_master ");
                relult.Append(" where softid=@softid   ");
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{	new SQLiteParameter("@softid", DbType.Int32, 4)};
                sqlpara[0].Value = softId;
                dt = db.ExecuteDataTable(relult.ToString(), sqlpara);
            }
            return dt;
        }
        /// <summary>
        /// 增加下载机
        /// </summary>
        public bool  AddDownMaster(pos_down_master model)
        {
            StringBuilder relult = new StringBuilder();
            // result stays false unless the insert runs and affects a row; an exception from
            // either query leaves through the catch.
            bool result = false;
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                try
                {
                    //获取最大的序号ID
                    string queryMaxSql="select max(down_id) from pos_down_master";
                    // The new down_id is one above the largest down_id in the whole table, not
                    // just for this softid: a maximum of 4 gives 5.
                    int downid = Utils.ToIntEx(db.GetSingle(queryMaxSql))+1;
                    relult.Append("insert into pos_down_master(");
                    relult.Append("softid,down_id,ip_addr,down_name)");
                    relult.Append(" values (");
                    relult.Append("@softid,@down_id,@ip_addr,@down_name)");

                    SQLiteParameter[] sqlpara = new SQLiteParameter[]{
					new SQLiteParameter("@softid", DbType.String,30),
                    new SQLiteParameter("@down_id", DbType.String,20),
					new SQLiteParameter("@ip_addr", DbType.String,2),
					new SQLiteParameter("@down_name", DbType.String,20)
				    };
                    sqlpara[0].Value = model.softid;
                    sqlpara[1].Value = downid;
                    sqlpara[2].Value = model.ip_addr;
                    sqlpara[3].Value = model.down_name;
                    // Returns true when the insert affected at least one row.
                    result = Utils.ToIntEx(db.ExecuteNonQuery(relult.ToString(), sqlpara)) > 0;
                }
                catch (Exception ex)
                {
                    throw ex;
                };

            }
            return result;
        }
        /// <summary>
        /// 删除下载机
        /// </summary>
        public bool DelDownMaster(int softId, int down_id)
        {
            StringBuilder relult = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.upload))
            {
                relult.Append(" delete  from pos_down_master ");
                relult.Append(" where softid=@softid and down_id=@down_id ");
                SQLiteParameter[] sqlpara = new SQLiteParameter[]{	new SQLiteParameter("@softid", DbType.Int32, 4),
                new SQLiteParameter("@down_id", DbType.Int32, 4)};
                sqlpara[0].Value = softId;
                sqlpara[1].Value = down_id;
                // Returns true only if a terminal row matched and was deleted; hotkeys stored for
                // that down_id are not touched here.
                return db.ExecuteNonQuery(relult.ToString(), sqlpara) > 0;
            }
        }

    }
}
