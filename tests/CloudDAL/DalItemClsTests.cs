using System.Data;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The retail POS reads its categories from PosData\Down.pos.
    /// </summary>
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
                "insert into bi_cls values(1,'02','c2','0','1',2)",
                "insert into bi_cls values(1,'04','c4','0','1',4)",
                "insert into bi_cls values(1,'0101','c11','01','1',1)",
                "insert into bi_cls values(2,'05','other shop','0','1',1)");
        }

        /// <summary>
        /// One 1-based page of one parent's categories in cls_no order, only the shop's own.
        /// </summary>
        [Theory]
        [InlineData(1, "01,02")]
        [InlineData(2, "03,04")]
        [InlineData(3, "")]
        public void GetList_PagesByClsNo(int pageIndex, string expected)
        {
            DataTable dt = new DalItemCls().GetList(new bi_clsparam { sortid = 1, parentNo = "0", pageIndex = pageIndex, pageSize = 2 });

            Assert.Equal(expected, Column(dt, "cls_no"));
        }

        [Fact]
        public void GetClsInfo_ReadsTheCategoryOfTheShop()
        {
            DataTable dt = new DalItemCls().GetClsInfo("0101");

            Assert.Single(dt.Rows);
            Assert.Equal("c11", dt.Rows[0]["cls_name"]);
            Assert.Equal("01", dt.Rows[0]["parent_no"]);
        }
    }
}
