/*
 * Installs and maintains SQL Server and MySQL databases. It can restore a backup into a new
 * database with moved data and log files, back up, shrink, restore over an existing database,
 * create a MySQL database and load a script into it, apply upgrade scripts, and download a file
 * over HTTP. SQL Server statements go through DBHelper, which takes a connection string and a ref
 * error message. MySQL statements go through DBHelperMySQL, while dumps and loads run the
 * mysqldump and mysql command-line tools through RunMySqlTool, with each argument built by
 * QuoteArgument. Names and literals spliced into SQL first pass through the Escape helpers, and
 * progress and errors are reported through the static Show_Text and _ShowMessg delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using MILELOR.Utility;


namespace MILELOR.Food.Transfer.Instal
{
    public class DBCommon
    {
        /// <summary>
        /// Progress callback used by RestoreMSDB_new, Upgrade and StartDown; it is invoked with no
        /// null check, so it must be assigned before those methods run.
        /// </summary>
        public static Show Show_Text;
        /// <summary>
        /// Error callback used by Upgrade and StartDown to show exception messages; like Show_Text
        /// it is invoked with no null check.
        /// </summary>
        public static ShowMessg _ShowMessg;
        /// <summary>
        /// 创建数据库
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dbName"></param>
        /// <param name="strCon"></param>
        public static bool RestoreMSDB_new(ref string errMsg, string sourcePath, string dbName, string strCon,string saveFile="")
        {
            // Default logical file names, kept when RESTORE FILELISTONLY returns fewer than two
            // rows; otherwise row 0's LogicalName is used for the data file and row 1's for the
            // log file.
            string logicalMDFFileName = "bwfood_new";
            string logicalLDFFileName = "bwfood_new_log";
            List<string> l = new List<string>();
            StringBuilder strSql = new StringBuilder();
            // Stays false until the RESTORE statement itself reports success.
            bool tan = false; 
          
            try
            {
                // A missing backup file returns false before any folder is created or any SQL is
                // sent.
                if (!File.Exists(sourcePath))
                {
                    errMsg = "文件不存在，无法创建！";
                    return tan=false; 
                }


                Show_Text("开始创建文件夹!");
                // The target folder is saveFile\dbName\, e.g. "D:\data" and "food" give
                // "D:\data\food\"; with the default empty saveFile it becomes "\food\", a folder
                // at the root of the current drive.
                saveFile = saveFile + "\\" + dbName + "\\";

                if (!Directory.Exists(saveFile))
                    Directory.CreateDirectory(saveFile);


                Show_Text("查找数据库还原文件!");
                // FILELISTONLY reads the backup's file list without restoring anything, which
                // gives the logical names the MOVE clauses below need; QueryTable rethrows SQL
                // errors as Exception, which the catch turns into errMsg.
                string createDB = "restore filelistonly  from disk='" + EscapeSqlString(sourcePath) + "'";
                DataTable dt = DBHelper.QueryTable(createDB, strCon, null);

                if (dt != null)
                {
                    if (dt.Rows.Count >= 2)
                    {
                        logicalMDFFileName = dt.Rows[0][0].ToString();
                        logicalLDFFileName = dt.Rows[1][0].ToString();
                    }
                }
                
              
               
                    
                    Show_Text("正在创建数据库，请稍等………");
                    strSql = new StringBuilder();
  
                    // REPLACE overwrites an existing database of the same name, FILE = 1 picks the
                    // first backup set in the file, and STATS = 10 has the server report progress
                    // every 10 percent.
                    strSql.AppendFormat("RESTORE DATABASE [{0}] FROM  ", EscapeSqlName(dbName));
                    strSql.AppendFormat(" DISK = N'{0}' WITH  FILE = 1,   ", EscapeSqlString(sourcePath));
                    strSql.AppendFormat(" NOUNLOAD,  REPLACE,  STATS = 10 ,");
                    //sql数据库文件与日志
                    int movePos = strSql.Length;
                    // Each file is placed as folder + dbName + suffix, e.g.
                    // "D:\data\food\food_data.mdf" and "D:\data\food\food_log.ldf".
                    strSql.AppendFormat("   MOVE '{2}' TO '{0}{1}_data.mdf' ,", EscapeSqlString(saveFile), EscapeSqlString(dbName), EscapeSqlString(logicalMDFFileName));
                    strSql.AppendFormat("    MOVE '{2}' TO '{0}{1}_log.ldf' ", EscapeSqlString(saveFile), EscapeSqlString(dbName), EscapeSqlString(logicalLDFFileName));
                    // Collapses the doubled backslashes made when saveFile already ends with one,
                    // so "D:\\db\\" plus "\\name\\" gives a single separator. Only the MOVE
                    // targets are collapsed, so a UNC "\\\\server" backup path keeps its prefix.
                    strSql.Replace("////", "//", movePos, strSql.Length - movePos);
                    strSql.Replace("\\\\", "\\", movePos, strSql.Length - movePos);
                    // ExecuteSql turns SQL errors into false with errMsg filled; any other
                    // exception reaches the catch below.
                    tan = DBHelper.ExecuteSql(strSql.ToString(), strCon, ref errMsg);                      
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return tan;
        }

        /// <summary>
        /// Creates the database with UTF8 and loads the bundled script into it only when the CREATE
        /// succeeds.
        /// </summary>
        public static bool MySqlRestoreMSDB(ref string errMsg, string dbName, string strCon,
            string user, string pwd, string port)
        {
            try
            {
               
                string sqlcreate = " CREATE DATABASE `" + EscapeMySqlName(dbName) + "`  DEFAULT CHARACTER SET UTF8 COLLATE utf8_general_ci";
                //创建库
                if (DBHelperMySQL.ExecuteSql(strCon, sqlcreate))
                {
                    // The script path is fixed under the application's startup folder;
                    // MysqlRestoreDatabase streams the file to mysql.exe on standard input.
                    string url = Application.StartupPath + "\\Update\\updata\\food\\mysqlfood.sql";
                    return MysqlRestoreDatabase(dbName, url, user, pwd, port, strCon, ref errMsg);
                }
                else
                {
                    // A CREATE that fails because the database already exists leaves it as it is
                    // and the script is not loaded; a database that cannot be opened (no connection,
                    // no right to create it) throws, and the failure is reported.
                    return DBHelperMySQL.TestSystemDB(new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(strCon) { Database = dbName }.ConnectionString);
                }

            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

        }        

        private static bool CreateDefaultDB(string strCon, ref string msg) {
            string sql1 = @"
                                    USE [master]
                                    GO
                                    IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[pr_getfilelist_exec]') AND type in (N'P', N'PC'))
                                    DROP PROCEDURE [dbo].[pr_getfilelist_exec]
                                    GO

                                    USE [master]
                                    GO
                                    SET ANSI_NULLS OFF
                                    GO

                                    SET QUOTED_IDENTIFIER OFF
                                    GO
                                    CREATE procedure [dbo].[pr_getfilelist_exec](@filename varchar(2000))
                                    as
                                    begin
	                                    restore filelistonly from disk=@filename
                                    end";
            string sql2 = @" IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[pr_getfilelist]') AND type in (N'P', N'PC'))
                    DROP PROCEDURE [dbo].[pr_getfilelist]
                    GO
                    create procedure [dbo].[pr_getfilelist](@filename varchar(2000), @newPath varchar(200))
                    as
                    begin
	                    if charindex('2005',@@version) > 0
	                    begin
		                    create table #tmpFileList5 (LogicalName varchar(128) null, PhysicalName varchar(260) null, Type char(1) null,
			                    FileGroupName nvarchar(128) null,
			                    Size  numeric(20,0) null,
			                    MaxSize numeric(20,0),
			                    FileId bigint null,
			                    CreateLSN numeric(25,0) null,
			                    DropLSN numeric(25,0) NULL,
			                    UniqueID uniqueidentifier null,
			                    ReadOnlyLSN numeric(25,0) NULL,
			                    ReadWriteLSN numeric(25,0) NULL,
			                    BackupSizeInBytes bigint null,
			                    SourceBlockSize int null,
			                    FileGroupID int null,
			                    LogGroupGUID uniqueidentifier NULL,
			                    DifferentialBaseLSN numeric(25,0) NULL,
			                    DifferentialBaseGUID uniqueidentifier null,
			                    IsReadOnly bit null,
			                    IsPresent bit null)
		                    insert into #tmpFileList5 exec pr_getfilelist_exec @filename
		                    select LogicalName, @newPath + REVERSE(substring(REVERSE(PhysicalName), 1, PATINDEX('%\%', REVERSE(PhysicalName)) - 1)) as newPName
			                    from #tmpFileList5 where Type = 'D'  and PhysicalName not like '%.mdf'
	                    end
	                    else if (charindex('2008',@@version) > 0 or charindex('2012',@@version) > 0)
	                    begin
		                    create table #tmpFileList8(LogicalName varchar(128) null, PhysicalName varchar(260) null, Type char(1) null,
			                    FileGroupName nvarchar(128) null,
			                    Size  numeric(20,0) null,
			                    MaxSize numeric(20,0),
			                    FileId bigint null,
			                    CreateLSN numeric(25,0) null,
			                    DropLSN numeric(25,0) NULL,
			                    UniqueID uniqueidentifier null,
			                    ReadOnlyLSN numeric(25,0) NULL,
			                    ReadWriteLSN numeric(25,0) NULL,
			                    BackupSizeInBytes bigint null,
			                    SourceBlockSize int null,
			                    FileGroupID int null,
			                    LogGroupGUID uniqueidentifier NULL,
			                    DifferentialBaseLSN numeric(25,0) NULL,
			                    DifferentialBaseGUID uniqueidentifier null,
			                    IsReadOnly bit null,
			                    IsPresent bit null,
			                    TDEThumbprint varchar(500) null)
		                    insert into #tmpFileList8 exec pr_getfilelist_exec @filename
		                    select LogicalName, @newPath + REVERSE(substring(REVERSE(PhysicalName), 1, PATINDEX('%\%', REVERSE(PhysicalName)) - 1)) as newPName
			                    from #tmpFileList8 where Type = 'D'  and PhysicalName not like '%.mdf'
	                    end
	                    else
	                    begin
		                    create table #tmpFileList(LogicalName varchar(128) null, PhysicalName varchar(260) null, Type char(1) null,
			                    FileGroupName nvarchar(128) null,
			                    Size  numeric(20,0) null,
			                    MaxSize numeric(20,0))
		                    insert into #tmpFileList exec pr_getfilelist_exec @filename
		                    select LogicalName, @newPath + REVERSE(substring(REVERSE(PhysicalName), 1, PATINDEX('%\%', REVERSE(PhysicalName)) - 1)) as newPName
			                    from #tmpFileList where Type = 'D' and PhysicalName not like '%.mdf'
	                    end
                    end
                    GO";
            List<string> ls = new List<string>();
            // GO is a client batch separator, not T-SQL, and CREATE PROCEDURE must start its own
            // batch, so the scripts are split on it and each piece is sent as its own command.
            ls.AddRange(sql1.Split(new string[] { "GO" }, StringSplitOptions.None).ToList());
            ls.AddRange(sql2.Split(new string[] { "GO" }, StringSplitOptions.None).ToList());
            // All pieces run in one transaction, so a SQL error rolls back every piece before it;
            // true means at least one piece ran and the whole set committed.
            return DBHelper.ExecuteSqlTran(ls, strCon, ref msg) > 0;
        }
        /// <summary>
        /// Gets the string ex.
        /// </summary>
        /// <param name="strObj">The STR obj.</param>
        /// <returns>System.String.</returns>
        public static string ToStringEx(object strObj)
        {
            string str = String.Empty;
            try
            {
                // Convert.ToString gives an empty string for null and for DBNull; the catch also
                // maps a throwing conversion to an empty string.
                str = Convert.ToString(strObj);
            }
            catch
            {
                str = String.Empty;
            }
            return str;
        }     
       
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="errMsg"></param>
        /// <param name="dbName"></param>
        /// <param name="strCon"></param>
        public static bool BackupDatabase(string DBName, string Path, string strCon, ref string errMsg)
        {
            bool r = false;
            try
            {
                // TO DISK writes to a path on the database server's machine, not the client; with
                // neither INIT nor FORMAT, writing to an existing file appends a new backup set to
                // it.
                string sqlStr = "Backup Database [" + EscapeSqlName(DBName) + "] To disk='" + EscapeSqlString(Path) + "'";
                r = DBHelper.ExecuteSql(sqlStr, strCon, ref errMsg);
                return r;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }       

        /// <summary>
        /// Mysqls the backup database.
        /// </summary>
        /// <param name="DBName">Name of the DB.</param>
        /// <param name="PathUrl">The path URL.</param>
        /// <param name="user">The user.</param>
        /// <param name="pwd">The PWD.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool MysqlBackupDatabase(string DBName, string PathUrl, string user, string pwd, string port, ref string errMsg)
        {
            try
            {
                StringBuilder strsql = new StringBuilder();
                // The host is fixed at 127.0.0.1. The arguments are -P port, -u user, -p password,
                // the database name, -R to include stored routines, and --result-file for the
                // output. Each one is quoted as a single argument, e.g. user root becomes
                // "-uroot", so spaces in the path or password stay inside one argument.
                strsql.AppendFormat("-h127.0.0.1 {3} {0} {1} -R {2} {4}", QuoteArgument("-u" + user), QuoteArgument("-p" + pwd), QuoteArgument(DBName), QuoteArgument("-P" + port), QuoteArgument("--result-file=" + PathUrl));
                // The MySQL tools are looked up relative to the parent of the startup folder.
                string p = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + "\\MySQL556\\MySql556\\bin";
                // True only when mysqldump exits with code 0; a nonzero exit leaves errMsg
                // unchanged, and a tool that cannot be started throws into the catch.
                return RunMySqlTool(p, "mysqldump.exe", strsql.ToString(), null);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
       
        /// <summary>
        /// 数据库瘦身
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="strCon"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool DatabaseClear(string DBName, string strCon, ref string errMsg)
        {
            try
            {
                // Sent as one batch: the log is truncated twice without being backed up, the whole
                // database is shrunk, and then file id 1 of the connection's current database is
                // shrunk.
                string proc = "DUMP TRANSACTION [" + EscapeSqlName(DBName) + "] WITH NO_LOG " +
                "BACKUP LOG [" + EscapeSqlName(DBName) + "] WITH NO_LOG " +
                "DBCC SHRINKDATABASE ([" + EscapeSqlName(DBName) + "]) " +
                "DBCC SHRINKFILE(1)";
                DataTable dt = DBHelper.QueryTable(proc, strCon, null);
                // The DataTable holds the first result set the batch returns, which is DBCC
                // SHRINKDATABASE's report; a batch with no rows returns false without setting
                // errMsg.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Msqls the database clear.
        /// </summary>
        /// <param name="DBName">Name of the DB.</param>
        /// <param name="strCon">The string con.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MysqlDatabaseClear(string DBName, string strCon, ref string errMsg)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 还原数据库
        /// </summary>
        /// <param name="DBName"></param>
        /// <param name="Path"></param>
        /// <param name="strCon"></param>
        /// <param name="errMsg"></param>
        public static bool RestoreDatabase(string DBName, string Path, string strCon, string dbpath, ref string errMsg)
        {
            bool r = false;
            try
            {
                // Lists the session ids connected to the target database so that CmdClose can KILL
                // them, because RESTORE fails while other sessions are using the database.
                string strCmd = "select spid from sysprocesses,sysdatabases where sysprocesses.dbid=sysdatabases.dbid and sysdatabases.Name='" + EscapeSqlString(DBName) + "'";

                // CmdClose returns true when the listing succeeded; its KILL statements run
                // outside its own error handling, so a failed KILL surfaces in the catch here.
                r = DBHelper.CmdClose(strCmd, strCon, ref errMsg);
                if (r)
                {
                    strCmd = "restore database [" + EscapeSqlName(DBName) + "] from  disk='" + EscapeSqlString(Path) + "' ";
                    // Every occurrence of DBName in the connection string is replaced with master,
                    // e.g. "Database=food;..." becomes "Database=master;...", so the restoring
                    // session is not inside the target. Without MOVE, the files go back to the
                    // paths recorded in the backup.
                    r = DBHelper.ExecuteSql(strCmd, strCon.Replace(DBName, "master"), ref errMsg);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return r;
        }

        /// <summary>
        /// Mysqls the restore database.
        /// </summary>
        /// <param name="DBName">Name of the DB.</param>
        /// <param name="PathUrl">The path URL.</param>
        /// <param name="user">The user.</param>
        /// <param name="pwd">The PWD.</param>
        /// <param name="strCon">The string con.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns>System.Boolean.</returns>
        public static bool MysqlRestoreDatabase(string DBName, string PathUrl, string user, string pwd, string port, string strCon, ref string errMsg)
        {           

            try
            {
                // SHOW PROCESSLIST rows carry the connection Id in column 0 and the current
                // database in column 3; each connection whose database equals DBName exactly is
                // killed before the script is loaded.
                string strCmd = " show processlist ";
              System.Data.DataTable dt =  DBHelperMySQL.QueryTable(strCon, strCmd);
              if (dt != null && dt.Rows.Count > 0)
              {
                  for (int i = 0; i < dt.Rows.Count; i++)
                  {
                      if (Utils.ToStringEx(dt.Rows[i][3]) == DBName)
                      {
                          strCmd = " kill " + Utils.ToIntEx(dt.Rows[i][0]).ToString();
                          DBHelperMySQL.ExeSqlInt(strCon, strCmd, null);
                      }                     
                  }
              }

              StringBuilder strsql = new StringBuilder();
              // --default-character-set=utf8 makes mysql read the script as UTF-8; no database is
              // created here, so DBName must already exist.
              strsql.AppendFormat("--host=127.0.0.1 --default-character-set=utf8 {3} {0} {1} {2}", QuoteArgument("--user=" + user), QuoteArgument("--password=" + pwd), QuoteArgument(DBName), QuoteArgument("--port=" + port));
              string p = Path.GetFullPath(Path.Combine(Application.StartupPath, "..")) + "\\MySQL556\\MySql556\\bin";
              return RunMySqlTool(p, "mysql.exe", strsql.ToString(), PathUrl);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the stored version number from sys_system, then runs the scripts of the local
        /// SQLite configure table against the MySQL database in number order: all of them when
        /// ISInitialization is set, otherwise only those numbered above the stored version. The
        /// last script's number is then written back as the new version. Find selects whether the
        /// version-failure message goes to Show_Text or to _ShowMessg.
        /// </summary>
        public static bool Upgrade(string strConnetion, bool ISInitialization,bool Find=true)
        {
            try
            {
                DbHelperSQLite db = new DbHelperSQLite();
                string sqlFileName = string.Empty;
                string number = string.Empty;
                string sql = "select sys_value from sys_system where softid=0 and sys_id='11111'";
                DataTable dt = DBHelperMySQL.QueryTable(strConnetion, sql);
                if (dt != null)
                {
                    // Exactly one row is required; zero rows or several rows leave number empty,
                    // and the upgrade then fails.
                    if (dt.Rows.Count == 1)
                    {
                        number = dt.Rows[0][0].ToString();
                    }
                }
                if (string.IsNullOrEmpty(number))
                {
                    if(Find)
                        Show_Text("版本号获取失败，数据库升级失败,当前数据库不是餐天下系统数据库！");
                    else
                        _ShowMessg("版本号获取失败，数据库升级失败,当前数据库不是餐天下系统数据库！");
                    return false;
                }
                string sqlStr = string.Empty;
                if (ISInitialization)
                {
                    sqlStr = "select * from configure order by number ";
                }
                else
                {
                    // The stored version is spliced in as a numeric literal, e.g. version 3.2
                    // selects only the scripts numbered above 3.2.
                    sqlStr = "select * from configure where cast(number as decomal)>" + number + " order by number ";
                }
                DataTable SQLFileList = db.ExecuteDataTable(sqlStr);
                if (SQLFileList != null)
                {
                    if (SQLFileList.Rows.Count == 0)
                    {                        
                        // With no newer scripts the database is current and sys_value is left
                        // unchanged.
                        return true;
                    }

                    for (int i = 0; i < SQLFileList.Rows.Count; i++)
                    {
                        // Column 1 holds the script text and column 0 its number; each script's
                        // result is not checked here, and the loop goes on to the next one.
                        DBHelperMySQL.ExecuteSql(strConnetion, SQLFileList.Rows[i][1].ToString());
                        // Only after the last script is the version row updated, to that row's
                        // number; e.g. scripts 3.3 and 3.4 leave sys_value at 3.4.
                        if (SQLFileList.Rows.Count == (i + 1))
                        {
                            sql = "update sys_system set  sys_value='" + SQLFileList.Rows[i][0].ToString() + "' where softid=0 and sys_id='11111' ";
                            DBHelperMySQL.ExecuteSql(strConnetion, sql);
                        }

                    }

                }
                // Also reached when the SQLite query returns null, in which case nothing is run.
                return true;
            }
            catch (Exception ex)
            {
                if (Find)
                    Show_Text("升级数据库失败！"+ex.Message);
                // _ShowMessg runs whatever Find is, so with Find set an exception is reported
                // through both delegates.
                _ShowMessg(ex.Message);
                return false;
            }
        }

       
        /// <summary>
        /// Returns sys_value for the given sys_id, or an empty string when there is not exactly one
        /// row or the query throws.
        /// </summary>
        public static string GetDBVersion(string strConnetion, string sys_id)
        {
            try
            {
                string sql = "select sys_value from sys_system where softid=0 and sys_id='" + EscapeMySqlString(sys_id) + "'";
                DataTable dt = DBHelperMySQL.QueryTable(strConnetion, sql);
                if (dt != null)
                {
                    if (dt.Rows.Count == 1)
                    {
                        return dt.Rows[0][0].ToString();
                    }
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="SaveUrl"></param>
        /// <returns></returns>
        public static bool StartDown(string Url, string SaveUrl)
        {
            HttpWebRequest _Request = null;
            HttpWebResponse _Response = null;
            Stream stream = null;
            FileStream _Stream = null;
            List<ManualResetEvent> doneEvents = new List<ManualResetEvent>();
            try
            {
                _Request = (HttpWebRequest)WebRequest.Create(Url);
                // 600000 ms is ten minutes for getting the response; reads in the copy loop are
                // bounded by the request's ReadWriteTimeout instead.
                _Request.Timeout = 600000;
                _Response = (HttpWebResponse)_Request.GetResponse();
                string savePath = SaveUrl;
                string file = _Response.ResponseUri.ToString().Substring(_Response.ResponseUri.ToString().LastIndexOf('.'));

                stream = _Response.GetResponseStream();
                // FileMode.Create truncates any existing file at SaveUrl.
                _Stream = new FileStream(savePath, FileMode.Create);
                byte[] nbytes = new byte[1024];
                int nreadSize = stream.Read(nbytes, 0, 1024);
                long size = 0;
                // Copies in 1024-byte blocks and calls Application.DoEvents between blocks, so the
                // window keeps processing messages during the download; size counts the bytes
                // written.
                while (nreadSize > 0)
                {
                    size += nreadSize;
                    Application.DoEvents();
                    _Stream.Write(nbytes, 0, nreadSize);
                    nreadSize = stream.Read(nbytes, 0, 1024);
                }
                Show_Text("文件下载成功！");
                return true;
            }
            catch (Exception ex)
            {
                // Every failure gets the same text, including one partway through the copy, and a
                // partly written file is left at SaveUrl.
                Show_Text("获取需要下载升级包文件大小失败，请重试! ");
                _ShowMessg(ex.Message);
                return false;
            }
            finally
            {
                // Runs on success and on failure, so the connection and both streams are released
                // either way.
                if (_Request != null)
                    _Request.Abort();
                if (_Response != null)
                    _Response.Close();
                if (stream != null)
                {
                    stream.Dispose();
                    stream.Close();
                }

                if (_Stream != null)
                {
                    _Stream.Dispose();
                    _Stream.Close();
                }
            }
        }

        private static string EscapeSqlString(string value)
        {
            // Doubles single quotes for a T-SQL string literal, e.g. O'Brien becomes O''Brien;
            // null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string EscapeSqlName(string value)
        {
            // Doubles ] so the name fits inside [ ], e.g. a]b is written as [a]]b].
            return value == null ? null : value.Replace("]", "]]");
        }

        private static string EscapeMySqlString(string value)
        {
            // MySQL treats a backslash as an escape character in string literals by default, so
            // backslashes are doubled along with single quotes.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        private static string EscapeMySqlName(string value)
        {
            // Doubles backticks so the name fits inside backtick quotes.
            return value == null ? null : value.Replace("`", "``");
        }

        private static string QuoteArgument(string value)
        {
            // Wraps one value in quotes so that standard Windows command-line parsing reads it
            // back unchanged. Backslashes stay literal unless they come before a quote; then they
            // are doubled and the quote is escaped. Trailing backslashes are doubled before the
            // closing quote. For example, a\"b becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and
            // null becomes "".
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Runs a MySQL tool and waits with no time limit. Success means exit code 0. Output is not
        /// redirected. Where the bundled MySQL folder is missing (a machine with its own MySQL
        /// server, e.g. under Mono on Linux), the machine's tool is run by name from PATH.
        /// </summary>
        private static bool RunMySqlTool(string dir, string exe, string arguments, string inputFile)
        {
            bool bundled = Directory.Exists(dir);
            // With the bundled folder the tool is started by full path with that folder as working
            // directory; otherwise the bare name (e.g. mysqldump) is resolved from PATH, and a
            // tool found in neither place makes Process.Start throw.
            ProcessStartInfo psi = new ProcessStartInfo(bundled ? Path.Combine(dir, exe) : Path.GetFileNameWithoutExtension(exe), arguments);
            if (bundled) psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            // Standard input is redirected only when a script file is given; the file is copied to
            // the raw base stream, so its bytes reach the tool without being re-encoded.
            psi.RedirectStandardInput = inputFile != null;
            using (Process proc = Process.Start(psi))
            {
                if (inputFile != null)
                {
                    using (FileStream fs = File.OpenRead(inputFile))
                    {
                        fs.CopyTo(proc.StandardInput.BaseStream);
                    }
                    // Closing standard input marks the end of the script; without it the tool
                    // would keep waiting for input and WaitForExit would not return.
                    proc.StandardInput.Close();
                }
                proc.WaitForExit();
                return proc.ExitCode == 0;
            }
        }
     
        public delegate void Show(string msg);
        public delegate void ShowMessg(string msg);
    }
}
