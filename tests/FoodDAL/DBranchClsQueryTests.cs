using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Branch and category lookups through 041's MySQL DalBranch and DalItemCls, on the MariaDB
    /// that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DBranchClsQueryTests : IDisposable
    {
        public DBranchClsQueryTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table bi_branch(softid int, branch_no varchar(6), branch_name varchar(100), parent_no varchar(6), "
                + "branch_addr varchar(100), branch_zip varchar(10), branch_tel varchar(50), branch_fax varchar(50), branch_man varchar(4), "
                + "branch_email varchar(50), branch_status varchar(2), last_date datetime, last_change int, area_no varchar(20), "
                + "sheet_no varchar(20), branch_type varchar(2), sup_settle varchar(2), cust_settle varchar(2), is_cloud varchar(2))");
            DBHelperMySQL.ExecuteSql("create table bi_cls(softid int, cls_no varchar(6), cls_name varchar(50), parent_no varchar(6), "
                + "pos_disp varchar(2), cls_sort int, cb_no varchar(20), pad_flag varchar(2), wx_flag varchar(2))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists bi_branch");
            DBHelperMySQL.ExecuteSql("drop table if exists bi_cls");
        }

        /// <summary>
        /// The paged branch list filtered to main stores returns the four-character codes and,
        /// filtered to branches, the six-character ones.
        /// </summary>
        [Fact]
        public void BranchPage_FiltersByStoreType()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_branch(softid, branch_no, branch_name) values(1, '0001', 'Main'), (1, '000101', 'East')");
            var dal = new DalBranch();
            int pages;

            List<bi_branchParam> stores = dal.GetPageLst(new bi_branchParam { softid = 1, branchType = BranchType.主店, iPageIndex = 1, iPageSize = 20 }, out pages);
            List<bi_branchParam> branches = dal.GetPageLst(new bi_branchParam { softid = 1, branchType = BranchType.分店, iPageIndex = 1, iPageSize = 20 }, out pages);

            Assert.Equal(new[] { "0001" }, stores.Select(b => b.branch_no));
            Assert.Equal(new[] { "000101" }, branches.Select(b => b.branch_no));
        }

        /// <summary>
        /// Categories are read for the asking company alone, with or without a parent filter.
        /// </summary>
        [Fact]
        public void ClsGet_ReadsOwnCompanyOnly()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_cls(softid, cls_no, cls_name, parent_no) values(1, '01', 'Hot', ''), (2, '02', 'Cold', '')");
            var dal = new DalItemCls();

            Assert.Equal(new[] { "01" }, dal.Get(new bi_clsParam { softid = 1 }).Select(c => c.cls_no));
            Assert.Equal(new[] { "02" }, dal.Get(new bi_clsParam { softid = 2, parent_no = "" }).Select(c => c.cls_no));
        }
    }
}
