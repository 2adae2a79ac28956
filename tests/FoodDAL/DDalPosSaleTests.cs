using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Booking approval, adding a table, table status update and counts, and deal detail through
    /// 041's MySQL PosSale DALs, on the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DDalPosSaleTests : IDisposable
    {
        private static readonly string[] Tables = { "bi_bookingdesk_master", "bi_bookingdesk_detail", "pos_detail_temp",
            "pos_detailcs_temp", "pos_detailtaste_temp", "bi_deskroom_status", "bi_payinfo", "pos_dealflow", "bi_deskroom" };

        public DDalPosSaleTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Dispose();
            DBHelperMySQL.ExecuteSql("create table bi_bookingdesk_master(softid int, sheet_no varchar(20), book_status varchar(6), pay_way varchar(6), lastup_date datetime)");
            DBHelperMySQL.ExecuteSql("create table bi_bookingdesk_detail(softid int, sheet_no varchar(20), branch_jg varchar(20), dr_no varchar(10), sale_sheet_no varchar(20))");
            foreach (string t in new[] { "pos_detail_temp", "pos_detailcs_temp", "pos_detailtaste_temp" })
            {
                DBHelperMySQL.ExecuteSql("create table " + t + "(softid int, sheet_no varchar(20), item_id int)");
            }
            DBHelperMySQL.ExecuteSql("create table bi_deskroom_status(softid int, desk_date datetime, branch_jg varchar(4), sect_no varchar(2), dr_no varchar(10), "
                + "desk_status varchar(2), woman_nums int, child_nums int, man_nums int, order_amt decimal(16,4), oper_id varchar(4), people_nums int, "
                + "open_time datetime, come_time datetime, dr_memo varchar(100), sheet_no varchar(20), maindr_no varchar(10), dr_lock varchar(1))");
            DBHelperMySQL.ExecuteSql("create table bi_payinfo(softid int, pay_way varchar(6), pay_name varchar(20))");
            DBHelperMySQL.ExecuteSql("create table pos_dealflow(softid int, deal_no varchar(20), pay_way varchar(6), app_type varchar(2), branch_jg varchar(6), jh varchar(4), "
                + "work_no varchar(4), oper_id varchar(4), start_time datetime, end_time datetime, coin_rate decimal(8,4), fini_amt decimal(16,4), up_amt decimal(16,4), "
                + "up_flag varchar(1), jxc_date datetime)");
            DBHelperMySQL.ExecuteSql("create table bi_deskroom(softid int not null default 0, branch_jg varchar(20), dr_no varchar(20), dr_name varchar(100), "
                + "salearea_no varchar(20), drtype_no varchar(20), dr_sort int, dr_memo varchar(255), last_date datetime, last_change int)");
        }

        public void Dispose()
        {
            foreach (string t in Tables)
            {
                DBHelperMySQL.ExecuteSql("drop table if exists " + t);
            }
        }

        /// <summary>
        /// Opening a booking moves its pre-ordered line to the sale sheet, though it has no set
        /// meal or taste lines; expiring another booking, which has no tables, succeeds too.
        /// </summary>
        [Fact]
        public void ApproveMaster_OpensAndExpiresBookings()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_bookingdesk_master(softid, sheet_no, book_status) values(1, 'B1', '0'), (1, 'B2', '0')");
            DBHelperMySQL.ExecuteSql("insert into bi_bookingdesk_detail(softid, sheet_no, branch_jg, dr_no) values(1, 'B1', '01', 'A1')");
            DBHelperMySQL.ExecuteSql("insert into pos_detail_temp(softid, sheet_no, item_id) values(1, 'B1', 7)");
            var dal = new DalDeskBooking();

            Assert.True(dal.ApproveMaster(new bi_bookingdesk_masterParam
            {
                softid = 1, branch_jg = "01", sheet_no = "B1", book_status = "1",
                Lstbookdetail = new List<bi_cmpy_masterParam> { new bi_cmpy_masterParam { softid = 1, sheet_no = "B1", dr_no = "A1", sale_sheet_no = "S9" } }
            }));
            Assert.True(dal.ApproveMaster(new bi_bookingdesk_masterParam { softid = 1, sheet_no = "B2", book_status = "2" }));

            Assert.Equal("S9", DBHelperMySQL.GetSingle("select sheet_no from pos_detail_temp where item_id=7").ToString());
            Assert.Equal("1,2", DBHelperMySQL.GetSingle("select group_concat(book_status order by sheet_no) from bi_bookingdesk_master").ToString());
        }

        /// <summary>
        /// A table opened a minute ago is updated by the date it was opened with.
        /// </summary>
        [Fact]
        public void Update_MatchesTableOpenedEarlier()
        {
            DateTime opened = Convert.ToDateTime(DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"));
            DBHelperMySQL.ExecuteSql("insert into bi_deskroom_status(softid, desk_date, branch_jg, sect_no, dr_no, man_nums) values(1, '"
                + opened.ToString("yyyy-MM-dd HH:mm:ss") + "', '01', '1', 'A1', 2)");

            Assert.True(new DalDeskRoomStatus().Update(new bi_deskroom_statusParam
            {
                softid = 1, desk_date = opened, branch_jg = "01", sect_no = "1", dr_no = "A1", man_nums = 4, desk_status = "BC"
            }));
            Assert.Equal(4, Convert.ToInt32(DBHelperMySQL.GetSingle("select man_nums from bi_deskroom_status where dr_no='A1'")));
        }

        /// <summary>
        /// A pay way the shop names itself, with another name under softid 0, shows the shop's name.
        /// </summary>
        [Fact]
        public void GetDealDetail_ShopNameOverDefault()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_payinfo(softid, pay_way, pay_name) values(1, '002', 'Card'), (0, '002', 'Bank card')");
            DBHelperMySQL.ExecuteSql("insert into pos_dealflow(softid, deal_no, pay_way, app_type) values(1, 'D1', '002', '01')");

            List<pos_dealflow> rows = new DalPosDealFlow().GetDealDetail(new pos_dealflow { softid = 1, deal_no = "D1" });

            Assert.Equal(new[] { "Card" }, rows.Select(r => r.pay_way));
        }

        /// <summary>
        /// A table added for a shop can be deleted again by that shop.
        /// </summary>
        [Fact]
        public void DeskRoomAdd_ThenDeleteBySoftid_FindsTheTable()
        {
            var dal = new DalDeskRoom();

            Assert.True(dal.Add(new bi_deskroomParam { softid = 1, branch_jg = "0001", dr_no = "0007", dr_name = "7" }));
            Assert.True(dal.Delete(1, "0001", "0007"));
        }

        /// <summary>
        /// The tables' status counts of a branch take no status of another branch's table of the
        /// same number.
        /// </summary>
        [Fact]
        public void GetDeskSum_SameTableNumberInAnotherBranch_CountsTheBranchsOwn()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_deskroom(softid, branch_jg, dr_no) values(1, '0001', 'T1'), (1, '0001', 'T2'), (1, '0002', 'T1')");
            DBHelperMySQL.ExecuteSql("insert into bi_deskroom_status(softid, branch_jg, dr_no, desk_status) values(1, '0001', 'T2', 'BC'), (1, '0002', 'T1', 'BC')");

            System.Data.DataTable sum = new DalDeskRoom().GetDeskSum(new bi_deskroomParam { softid = 1, branch_jg = "0001" });

            Assert.Equal(new[] { ":1", "BC:1" }, sum.Rows.Cast<System.Data.DataRow>().Select(r => r["desk_status"] + ":" + r["total"]).OrderBy(s => s));
        }
    }
}
