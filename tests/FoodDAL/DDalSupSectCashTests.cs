using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Suppliers (bi_sup), shifts (bi_sectinfo) and the cash report (pos_pay, pos_master) through
    /// 041's MySQL DAL, on the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DDalSupSectCashTests : IDisposable
    {
        private static readonly string[] Tables = { "bi_sup", "bi_sectinfo", "pos_pay", "pos_master", "sys_oper", "bi_payinfo" };

        public DDalSupSectCashTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            foreach (string t in Tables)
                DBHelperMySQL.ExecuteSql("drop table if exists " + t);
        }

        public void Dispose()
        {
            foreach (string t in Tables)
                DBHelperMySQL.ExecuteSql("drop table if exists " + t);
        }

        /// <summary>Editing a supplier's details leaves its login password and disabled flag as stored.</summary>
        [Fact]
        public void SupUpdate_KeepsPasswordAndLoginStatus()
        {
            DBHelperMySQL.ExecuteSql("create table bi_sup(softid int, sup_no varchar(15), sup_name varchar(100), sup_py varchar(50), sup_licence varchar(50), "
                + "sup_man varchar(20), sale_man varchar(4), sup_tel varchar(60), sup_mobil varchar(60), sup_fax varchar(60), sup_email varchar(100), "
                + "bank_acctno varchar(100), bank_no varchar(100), sup_addr varchar(100), sup_status varchar(2), settle_flag varchar(2), sup_memo varchar(100), "
                + "last_date datetime, last_change int, init_amt decimal(13,2), sup_pass varchar(32), login_status varchar(2))");
            DBHelperMySQL.ExecuteSql("insert into bi_sup(softid, sup_no, sup_name, sup_pass, login_status) values(1, 'S01', 'old', 'secret', '1')");

            Assert.True(new DalSup().Update(new bi_supParam { softid = 1, sup_no = "S01", sup_name = "new" }));

            Assert.Equal("new", Convert.ToString(DBHelperMySQL.GetSingle("select sup_name from bi_sup where softid=1 and sup_no='S01'")));
            Assert.Equal("secret", Convert.ToString(DBHelperMySQL.GetSingle("select sup_pass from bi_sup where softid=1 and sup_no='S01'")));
            Assert.Equal("1", Convert.ToString(DBHelperMySQL.GetSingle("select login_status from bi_sup where softid=1 and sup_no='S01'")));
        }

        /// <summary>
        /// A shift added by one store is stored under that store, and its update and delete leave
        /// another store's shift with the same code alone.
        /// </summary>
        [Fact]
        public void Sect_AddUpdateDelete_StayInTheirStore()
        {
            DBHelperMySQL.ExecuteSql("create table bi_sectinfo(softid int, sect_no varchar(2), sect_name varchar(100), start_time datetime, "
                + "sect_memo varchar(100), last_date datetime, last_change int)");
            DBHelperMySQL.ExecuteSql("insert into bi_sectinfo(softid, sect_no, sect_name) values(2, '01', 'other')");
            var dal = new DalSectInfo();

            Assert.True(dal.Add(new bi_sectinfoParam { softid = 1, sect_no = "01", sect_name = "lunch", start_time = new DateTime(2026, 1, 1, 11, 0, 0) }));
            Assert.Equal(1, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(1) from bi_sectinfo where softid=1 and sect_no='01'")));

            Assert.True(dal.Update(new bi_sectinfoParam { softid = 1, sect_no = "01", sect_name = "dinner", start_time = new DateTime(2026, 1, 1, 17, 0, 0) }));
            Assert.Equal("other", Convert.ToString(DBHelperMySQL.GetSingle("select sect_name from bi_sectinfo where softid=2 and sect_no='01'")));

            Assert.True(dal.Delete(1, "01"));
            Assert.Equal(0, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(1) from bi_sectinfo where softid=1")));
            Assert.Equal(1, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(1) from bi_sectinfo where softid=2")));
        }

        /// <summary>
        /// The branch's cash report holds only that branch's payments, each once, under the
        /// tenant's own name for a pay way that the shared rows also name.
        /// </summary>
        [Fact]
        public void TotCash_OneBranch_EachPaymentOnceUnderOwnName()
        {
            DBHelperMySQL.ExecuteSql("create table pos_pay(softid int, sheet_no varchar(30), sheet_sort int, oper_date datetime, pay_type varchar(2), "
                + "pay_way varchar(3), card_no varchar(100), pay_amt decimal(13,2), pay_memo varchar(100), trade_no varchar(50), oper_id varchar(4))");
            DBHelperMySQL.ExecuteSql("create table pos_master(softid int, sheet_no varchar(30), deal_no varchar(30), branch_jg varchar(4), oper_id varchar(4))");
            DBHelperMySQL.ExecuteSql("create table sys_oper(softid int, oper_id varchar(4), oper_name varchar(20))");
            DBHelperMySQL.ExecuteSql("create table bi_payinfo(softid int, pay_way varchar(3), pay_name varchar(20))");
            DBHelperMySQL.ExecuteSql("insert into pos_master values(1, 'S1', 'D1', '01', '1001'), (1, 'S2', 'D2', '02', '1001')");
            DBHelperMySQL.ExecuteSql("insert into pos_pay values(1, 'S1', 1, '2026-01-05 10:00:00', '1', '001', '', 10, '', '', '1001'), "
                + "(1, 'S2', 1, '2026-01-05 11:00:00', '1', '001', '', 20, '', '', '1001')");
            DBHelperMySQL.ExecuteSql("insert into sys_oper values(1, '1001', 'Ann')");
            DBHelperMySQL.ExecuteSql("insert into bi_payinfo values(0, '001', 'Cash'), (1, '001', 'House cash')");

            List<RptTotCashResult> rows = new DalRptTotCash().GetPosPay(new RptTotCashParam
            {
                softid = 1,
                branch_jg = "01",
                startdate = "2026-01-01 00:00:00",
                enddate = "2026-01-31 23:59:59",
                State = DataState.Total
            });

            RptTotCashResult row = Assert.Single(rows);
            Assert.Equal(10m, row.pay_amt);
            Assert.Equal("House cash", row.pay_name);
            Assert.Equal("Ann", row.oper_name);
        }
    }
}
