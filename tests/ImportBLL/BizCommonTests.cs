using System;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Import.BLL;
using MILELOR.Import.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.ImportBLL
{
    /// <summary>
    /// Receipt numbers of the import tool (039 BizCommon.GetSheetNo): branch, till, yyMMdd and
    /// today's flow number plus one in five digits; a number already used by a stored sale (as its
    /// own or its original number) is recorded as taken and the next one is given.
    /// </summary>
    [Collection("PosData")]
    public class BizCommonTests : PosDataTest
    {
        public BizCommonTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            SysPara.Jh = "01";
            Exec(DbOperate.Insert,
                "create table pos_t_sheetno(softid int,branch_no,jh_no,oper_date,flow_id int,memo)",
                "create table pos_master(sheet_no)",
                "create table pos_detail(sheet_no)",
                "create table pos_pay(sheet_no)",
                "create table pos_v_master(softid int,sheet_no,org_sheet)");
        }

        [Theory]
        [InlineData(0, "", "", 1)]
        [InlineData(41, "", "", 42)]
        [InlineData(41, "sheet_no", "00042", 43)]
        [InlineData(41, "org_sheet", "00042", 43)]
        public void GetSheetNo_GivesTheNextFreeNumberOfToday(int stored, string usedAs, string used, int expected)
        {
            string today = DateTime.Now.ToString("yyMMdd");
            if (stored > 0)
                Exec(DbOperate.Insert, "insert into pos_t_sheetno values(1,'000101','01','" + DateTimeEx.GetNowDate + "'," + stored + ",'')");
            if (usedAs != "")
                Exec(DbOperate.Insert, "insert into pos_v_master(softid," + usedAs + ") values(1,'00010101" + today + used + "')");

            string sheetNo = BizCommon.GetSheetNo(out string longSheetNo);

            string flow = expected.ToString("00000");
            Assert.Equal("000101" + "01" + today + flow, sheetNo);
            Assert.Equal("00010101-" + today + "-" + flow, longSheetNo);
        }
    }
}
