using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BackEnd.Tests.FoodKitchenPrint;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.RowNumber.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodQueueNumber
{
    /// <summary>
    /// The queue-number station (051) against the local Food POS server: a customer takes a number,
    /// the station lists its branch's queue, a table is taken for a called number, and the station
    /// learns from its branch whether it runs in cloud mode.
    /// </summary>
    [Collection("Printer port 9100")]
    public class QueueNumberTests : IDisposable
    {
        private readonly LocalPosSrv server = new LocalPosSrv();

        public QueueNumberTests()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 7;
            SysParam.BranchNo = "0001";
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void ACustomerTakesANumber()
        {
            server.Answers[pubQueryModel.UpDataCloudflow] = JsonHelp.ToString(new BizResult { bResult = true, oResult = "A|A003|2" });

            BizResult result = new SortData_Local_Manager().SortData_Local_Insert(new pos_sortdata_local { softid = 7, branch_jg = "0001", sortcls_no = "A", man_nums = 3, cust_tel = "13800000000" });

            Assert.True(result.bResult);
            Assert.Equal("A003", result.oResult.ToString().Split('|')[1]);
            pos_sortdata_local sent = JsonHelp.ToObject<pos_sortdata_local>(server.Sent(pubQueryModel.UpDataCloudflow).Single());
            Assert.Equal(BizType.Insert, sent.bizType);
            Assert.Equal(3, sent.man_nums);
        }

        [Fact]
        public void TheStationListsItsBranchsQueueAndTakesATable()
        {
            PageQueryResult<pos_sortdata_local> queue = new PageQueryResult<pos_sortdata_local> { bResult = true, LstResult = new List<pos_sortdata_local> { new pos_sortdata_local { rownum_no = "A001" } } };
            server.Answers[pubQueryModel.UpDataCloudflow] = JsonHelp.ToString(queue);

            PageQueryResult<pos_sortdata_local> listed = new SortData_Local_Manager().GetPageLst();
            new Sortcls_Manager().Sortcls_Update(new pos_sortcls { dr_no = "T01", desk_status = "JC" });

            Assert.Equal("A001", listed.LstResult.Single().rownum_no);
            pos_sortdata_local asked = JsonHelp.ToObject<pos_sortdata_local>(server.Sent(pubQueryModel.UpDataCloudflow).Single());
            Assert.Equal(BizType.List, asked.bizType);
            Assert.Equal(7, asked.softid);
            Assert.Equal("0001", asked.branch_jg);
            pos_sortcls taken = JsonHelp.ToObject<pos_sortcls>(server.Sent(pubQueryModel.Sortcls).Single());
            Assert.Equal(BizType.Update, taken.bizType);
            Assert.Equal("JC", taken.desk_status);
        }

        /// <summary>
        /// The branch record decides the mode: isCloud "01" is cloud, anything else local, and no
        /// branch found leaves the mode as it was and reports false.
        /// </summary>
        [Theory]
        [InlineData("01", true, true)]
        [InlineData("00", true, false)]
        [InlineData(null, false, false)]
        public void TheBranchDecidesCloudOrLocal(string isCloud, bool found, bool cloud)
        {
            server.Answer = (action, criteria) =>
            {
                if (action != pubQueryModel.qm100106) return null;
                PageQueryResult<bi_branchParam> r = new PageQueryResult<bi_branchParam> { bResult = true, LstResult = new List<bi_branchParam>() };
                if (isCloud != null) r.LstResult.Add(new bi_branchParam { branch_no = "0001", isCloud = isCloud });
                return JsonHelp.ToString(r);
            };

            Assert.Equal(found, BizVerifyUntity.SetIsCould(7, "0001"));
            Assert.Equal(cloud, SysParam.IsCloudModel);
        }

        /// <summary>
        /// Configure.ini keeps one line per key and one per value; saving a key again replaces its
        /// value and keeps the others.
        /// </summary>
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                Common.SaveToConfigure(file, "txtSoftid", "7");
                Common.SaveToConfigure(file, "textBox1", "欢迎光临");
                Common.SaveToConfigure(file, "txtSoftid", "8");

                Dictionary<string, string> cfg = Common.GetToConfigure(file);
                Assert.Equal(2, cfg.Count);
                Assert.Equal("8", cfg["txtSoftid"]);
                Assert.Equal("欢迎光临", cfg["textBox1"]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
