using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// With RecordLog on, the price steps of a sale go to PosData\Log.pos (036 BizFullLog: AddLog, then Save),
    /// from which DelLog purges the rows more than 30 days old by julianday(oper_date).
    /// </summary>
    [Collection("PosData")]
    public class DalFullLogTests
    {
        [Fact]
        public void AddLogThenSave_StoresARowWithADateSQLiteReads()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData", "Log.pos");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            string sheetNo = Guid.NewGuid().ToString("N").Substring(0, 20);
            SysPara.softid = 1;
            SysPara.BranchNo = "0001";
            SysPara.RecordLog = true;
            try
            {
                DalFullLog.AddDBLog();
                businessLogData.Data.Clear();
                DalFullLog.AddLog(sheetNo, null, "A", "", "", "", "0", 0, 10, 8, "sale price", null, null);
                DalFullLog.Save(new List<businessLog>(businessLogData.Data));

                using (SQLiteConnection conn = new SQLiteConnection("data source=" + file + ";Version=3;"))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand("select count(1) from businessLog where sheet_no=@sheet_no and julianday(oper_date) is not null", conn))
                    {
                        cmd.Parameters.AddWithValue("@sheet_no", sheetNo);
                        Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));
                    }
                }
            }
            finally
            {
                SysPara.RecordLog = false;
                businessLogData.Data.Clear();
            }
        }
    }
}
