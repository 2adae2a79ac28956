using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class DalBranchInfoTests : PosDataTest
    {
        public DalBranchInfoTests()
        {
            Exec(DbOperate.Down,
                "create table bi_branch(softid int, branch_no varchar(6), branch_name varchar(40), parent_no varchar(6), branch_addr varchar(40), branch_zip varchar(8), branch_tel varchar(20), branch_fax varchar(20), branch_man varchar(20), branch_email varchar(40), branch_status varchar(2), branch_type varchar(2))",
                "insert into bi_branch(softid,branch_no,branch_name,branch_status,branch_type) values(1,'0102','Second','01','3')",
                "insert into bi_branch(softid,branch_no,branch_name,branch_status,branch_type) values(1,'0101','Main','01','0')",
                "insert into bi_branch(softid,branch_no,branch_name,branch_status,branch_type) values(1,'0103','Closed','00','3')",
                "insert into bi_branch(softid,branch_no,branch_name,branch_status,branch_type) values(1,'0201','Other','01','3')",
                "insert into bi_branch(softid,branch_no,branch_name,branch_status,branch_type) values(2,'0101','Shop 2','01','0')");
        }

        /// <summary>
        /// Only active branches of the shop pass, the caller's filter is applied, and the rows
        /// come sorted by branch_no.
        /// </summary>
        [Theory]
        [InlineData(1, "", "0101,0102,0201")]
        [InlineData(1, "and branch_no like '01%'", "0101,0102")]
        [InlineData(3, "", "")]
        public void GetList_ActiveBranchesOfTheShop(int softid, string strWhere, string expected)
        {
            DataTable dt = new DalBranchInfo().GetList(softid, strWhere);

            Assert.Equal(expected, string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["branch_no"].ToString())));
        }

        /// <summary>
        /// The name of an active branch of the shop; anything else gives an empty string, and a
        /// quote in the number is taken as data.
        /// </summary>
        [Theory]
        [InlineData(1, "0101", "Main")]
        [InlineData(2, "0101", "Shop 2")]
        [InlineData(1, "0103", "")]
        [InlineData(1, "x' or '1'='1", "")]
        public void GetBranch_Name_OfActiveBranch(int softid, string branchNo, string expected)
        {
            Assert.Equal(expected, new DalBranchInfo().GetBranch_Name(softid, branchNo));
        }

        /// <summary>
        /// GetSingle finds the branch of the shop by its number, whatever its status.
        /// </summary>
        [Theory]
        [InlineData(1, "0103", "Closed")]
        [InlineData(2, "0102", null)]
        public void GetSingle_FindsTheBranch(int softid, string branchJg, string expected)
        {
            DataTable dt = new DalBranchInfo().GetSingle(softid, branchJg);

            Assert.Equal(expected, dt.Rows.Cast<DataRow>().Select(r => r["branch_name"].ToString()).SingleOrDefault());
        }
    }
}
