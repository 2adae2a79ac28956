using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MILELOR.DBUtility;

namespace BackEnd.Tests
{
    /// <summary>
    /// Base for tests of the SQLite data layers: each test starts with no PosData\Down.pos and
    /// Up.pos under the base directory (DbHelperSQLite's files) and removes them afterwards.
    /// </summary>
    public abstract class PosDataTest : IDisposable
    {
        private static readonly string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData");

        static PosDataTest()
        {
            // Under Mono the native interop is looked up beside the loaded System.Data.SQLite.dll.
            string loadedDir = Path.GetDirectoryName(typeof(SQLiteConnection).Assembly.Location);
            string interop = Path.Combine(loadedDir, "SQLite.Interop.dll");
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll");
            if (!File.Exists(interop) && File.Exists(built)) File.Copy(built, interop);
        }

        protected PosDataTest()
        {
            Directory.CreateDirectory(dataDir);
            DeleteFiles();
        }

        public void Dispose()
        {
            DeleteFiles();
        }

        private static void DeleteFiles()
        {
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (string name in new[] { "Down.pos", "Up.pos" })
            {
                string file = Path.Combine(dataDir, name);
                if (File.Exists(file)) File.Delete(file);
            }
        }

        /// <summary>
        /// Runs each statement on the file that DbOperate.Down or DbOperate.Up opens.
        /// </summary>
        protected static void Exec(DbOperate db, params string[] sqls)
        {
            using (DbHelperSQLite helper = new DbHelperSQLite(db))
            {
                foreach (string sql in sqls) helper.ExecuteNonQuery(sql);
            }
        }

        protected static DataTable Select(DbOperate db, string sql)
        {
            using (DbHelperSQLite helper = new DbHelperSQLite(db))
            {
                return helper.ExecuteDataTable(sql);
            }
        }

        protected static string Column(DataTable dt, string name)
        {
            string[] values = new string[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++) values[i] = Convert.ToString(dt.Rows[i][name]);
            return string.Join(",", values);
        }
    }
}
