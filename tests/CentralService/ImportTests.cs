using System;
using System.Collections.Generic;
using System.Configuration;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Import.BLL;
using MILELOR.Import.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// README's example of 039 Import against the replacement: with the Service and ImService settings naming it, the
    /// import tool's login (039 BizSysOper) gives the key, BizImport.ImportData sends the lines of another system's
    /// sales and CreatePosData makes them sales of a branch and till, kept with the uploaded sales.
    /// </summary>
    [Collection("PosData")]
    public class ImportTests : IClassFixture<CentralServer>, IDisposable
    {
        private readonly string service = ConfigurationManager.AppSettings["Service"];
        private readonly string imService = ConfigurationManager.AppSettings["ImService"];

        public ImportTests()
        {
            CentralServer.Company(9107);
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(CentralServer.Url));
            FoodPosServer.SetAppSetting("ImService", EncryptUtil.Encrypt(CentralServer.ImportUrl));
            SysPara.Net = true;
        }

        public void Dispose()
        {
            FoodPosServer.SetAppSetting("Service", service);
            FoodPosServer.SetAppSetting("ImService", imService);
            SysPara.Net = false;
        }

        [Fact]
        public void ImportedLines_BecomeSalesOfTheBranch()
        {
            LoginUserResult login = new BizSysOper().Login(new UserInfo { iSoftid = 9107, sUserId = "1002", sUserPwd = "123", sIsfast = "0" });
            Assert.True(login.bResult, login.errMsg);
            SysPara.Key = login.sKey;
            BizImport import = new BizImport();

            Result imported = import.ImportData(new List<kc_importParam>
            {
                new kc_importParam { softid = 9107, branch_jg = "0001", sheet_no = "W1001", item_id = 11, sku = "A11", item_name = "矿泉水", qty = 2, org_amt = 5, zk_prc = 2, new_amt = 4, pay_date = "2026-12-01 10:00:00" },
                new kc_importParam { softid = 9107, branch_jg = "0001", sheet_no = "W1001", item_id = 12, sku = "A12", item_name = "面包", qty = 1, org_amt = 6, zk_prc = 6, new_amt = 6, pay_date = "2026-12-01 10:00:00" }
            });
            Result created = import.CreatePosData(new pos_importParam { v_softid = 9107, v_branchjg = "0001", v_branchno = "0001", v_jh = "09", v_oper = "1002", v_pay = "100", v_dealno = "D1" });

            Assert.True(imported.bResult, imported.errMsg);
            Assert.True(created.bResult, created.errMsg);
            Assert.Equal("0001,09,10", Column("select branch_no || ',' || jh_no || ',' || cast(real_amt as text) as v from pos_master where softid=9107 and sheet_no='W1001'"));
            Assert.Equal("2", Column("select count(*) as v from pos_detail where softid=9107 and sheet_no='W1001'"));
            Assert.Equal("0", Column("select count(*) as v from kc_import where softid=9107"));
        }

        private static string Column(string sql)
        {
            return Convert.ToString(CentralServer.Query(sql).Rows[0]["v"]);
        }
    }
}
