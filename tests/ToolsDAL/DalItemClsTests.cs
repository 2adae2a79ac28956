using System.Data;
using MILELOR.DBUtility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsDAL
{
    [Collection("PosData")]
    public class DalItemClsTests : PosDataTest
    {
        public DalItemClsTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            Exec(DbOperate.Down,
                "create table bi_cls(softid int, cls_no varchar(20), cls_name varchar(40), parent_no varchar(20), pos_disp varchar(1), cls_sort int)",
                "create table sys_branchdata(softid int, branch_no varchar(20), data_no varchar(20))",
                "insert into bi_cls values(1,'03','c3','0','1',3)",
                "insert into bi_cls values(1,'01','c1','0','1',1)",
                "insert into bi_cls values(1,'00','c0','0','1',0)",
                "insert into bi_cls values(1,'0','root','0','1',0)",
                "insert into bi_cls values(1,'02','c2','0','1',2)",
                "insert into bi_cls values(1,'0101','c11','01','1',1)",
                "insert into bi_cls values(2,'04','other shop','0','1',1)");
        }

        /// <summary>
        /// Categories under one parent, by cls_no, one 1-based page at a time; '0' never shows and
        /// '00' only when asked for.
        /// </summary>
        [Theory]
        [InlineData(1, 2, false, "01,02")]
        [InlineData(2, 2, false, "03")]
        [InlineData(3, 2, false, "")]
        [InlineData(1, 10, true, "00,01,02,03")]
        public void GetList_PagesCategoriesOfOneParent(int pageIndex, int pageSize, bool isNocode, string expected)
        {
            DataTable dt = new DalItemCls().GetList(new bi_clsparam { sortid = 1, parentNo = "0", pageIndex = pageIndex, pageSize = pageSize }, isNocode);

            Assert.Equal(expected, Column(dt, "cls_no"));
        }

        [Fact]
        public void GetList_KeepsToTheBranchsCategoriesWhenItHasAny()
        {
            Exec(DbOperate.Down, "insert into sys_branchdata values(1,'000101','02')");

            DataTable dt = new DalItemCls().GetList(new bi_clsparam { sortid = 1, parentNo = "0", pageIndex = 1, pageSize = 10 });

            Assert.Equal("02", Column(dt, "cls_no"));
        }
    }
}
