using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsDAL
{
    [Collection("PosData")]
    public class DalSysParamTests : PosDataTest
    {
        private const string ParamTable = "create table sys_param(softid int, sys_id varchar(20), sys_value varchar(254), is_disp varchar(1))";

        /// <summary>
        /// The first save inserts, the next updates the same row; only "Up" writes to the upload
        /// database, every other name to the download one.
        /// </summary>
        [Theory]
        [InlineData("down", DbOperate.Down, DbOperate.Up)]
        [InlineData("Up", DbOperate.Up, DbOperate.Down)]
        [InlineData("up", DbOperate.Down, DbOperate.Up)]
        public void SaveValue_InsertsThenUpdatesInTheChosenDatabase(string dbType, DbOperate written, DbOperate untouched)
        {
            Exec(DbOperate.Down, ParamTable);
            Exec(DbOperate.Up, ParamTable);
            DalSysParam dal = new DalSysParam();

            Assert.True(dal.SaveValue(new Sys_systemParam { softid = 1, sys_id = "1007", sys_value = "a'1", is_disp = "1" }, dbType));
            Assert.True(dal.SaveValue(new Sys_systemParam { softid = 1, sys_id = "1007", sys_value = "b'2", is_disp = "0" }, dbType));

            DataTable dt = Select(written, "select sys_value,is_disp from sys_param");
            Assert.Equal("b'2", Column(dt, "sys_value"));
            Assert.Equal("0", Column(dt, "is_disp"));
            Assert.Equal(0, Select(untouched, "select * from sys_param").Rows.Count);
        }

        /// <summary>
        /// The local schema upgrade runs the statements newer than the stored version and then
        /// records the newest version; a second run changes nothing.
        /// </summary>
        [Fact]
        public void UpdataLocalDb_AddsColumnsOnceAndRecordsTheVersion()
        {
            Exec(DbOperate.Down, ParamTable,
                "create table bi_item(softid int, item_id int)",
                "create table pos_specresult(softid int, sheet_no varchar(20))",
                "create table sys_oper(softid int, oper_id varchar(4))");
            Exec(DbOperate.Up, ParamTable);

            new DalUpgrade().UpdataLocalDb();
            new DalUpgrade().UpdataLocalDb();

            DataTable item = Select(DbOperate.Down, "select * from bi_item");
            Assert.True(item.Columns.Contains("valid_flag") && item.Columns.Contains("valid_days"));
            Assert.True(Select(DbOperate.Down, "select * from pos_specresult").Columns.Contains("month_str"));
            Assert.True(Select(DbOperate.Down, "select * from sys_oper").Columns.Contains("notrptsup"));
            Assert.Equal("20240511.01", Column(Select(DbOperate.Down, "select sys_value from sys_param where sys_id='1015'"), "sys_value"));
            Assert.Equal("20100101.01", Column(Select(DbOperate.Up, "select sys_value from sys_param where sys_id='1015'"), "sys_value"));
        }

        /// <summary>
        /// Source-number links: entries already stored count as saved and are not stored twice;
        /// stored rows read back as models.
        /// </summary>
        [Fact]
        public void NzSour_InsertSkipsStoredEntriesAndReadsThemBack()
        {
            Exec(DbOperate.Down, "create table nz_sour_bar(flow_id integer primary key autoincrement, softid int, nz_no varchar(50), nz_no_qrcode varchar(255), item_size varchar(50), item_id int)");
            DalNZSour dal = new DalNZSour();
            List<Nz_Sour_NO> entries = new List<Nz_Sour_NO>
            {
                new Nz_Sour_NO { SoftId = 1, Nz_no = "N'1", Nz_No_qrCode = "Q1", Item_Size = "M", Item_Id = "5" },
                new Nz_Sour_NO { SoftId = 1, Nz_no = "N'1", Nz_No_qrCode = "Q1", Item_Size = "L", Item_Id = "6" }
            };

            Assert.True(dal.Insert(entries));
            Assert.True(dal.Insert(entries));

            List<Nz_Sour_NO> stored = dal.Selectnz_sour(1, "Q1");
            Assert.Equal(new[] { "L", "M" }, stored.Select(p => p.Item_Size).OrderBy(p => p).ToArray());
            Nz_Sour_NO m = stored.First(p => p.Item_Size == "M");
            Assert.Equal("N'1", m.Nz_no);
            Assert.Equal("5", m.Item_Id);
            Assert.Equal(1, m.SoftId);
            Assert.True(m.Flow_id > 0);
            Assert.Empty(dal.Selectnz_sour(2, "Q1"));
        }

        /// <summary>
        /// An entry without size or item id is stored once, however often it is saved.
        /// </summary>
        [Fact]
        public void NzSour_InsertStoresAnEntryWithoutSizeOnce()
        {
            Exec(DbOperate.Down, "create table nz_sour_bar(flow_id integer primary key autoincrement, softid int, nz_no varchar(50), nz_no_qrcode varchar(255), item_size varchar(50), item_id int)");
            DalNZSour dal = new DalNZSour();
            List<Nz_Sour_NO> entries = new List<Nz_Sour_NO> { new Nz_Sour_NO { SoftId = 1, Nz_no = "N1", Nz_No_qrCode = "Q1" } };

            Assert.True(dal.Insert(entries));
            Assert.True(dal.Insert(entries));

            Assert.Single(dal.Selectnz_sour(1, "Q1"));
        }
    }
}
