using System.Windows.Forms;
using MILELOR.Food.POS;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The simple sale report (管理 → 简易报表, FrmReportMain): each menu entry shows its own report in the panel.
    /// </summary>
    public partial class TableJobTests
    {
        /// <summary>
        /// 营业汇总, then 时段客流: the hourly traffic report shows and the business summary is hidden.
        /// </summary>
        [Fact]
        public void Choosing_a_report_after_the_business_summary_hides_the_summary()
        {
            bool trafficShown = false;
            bool summaryShown = true;
            ScreenSteps run = Manage(new ScreenSteps(), "btnSaleReport")
                .Wait("the reports, the sale summary read", () => ScreenSteps.Open("FrmReportMain") != null
                    && ScreenSteps.Field<bool>(Report("FrmSaleSummary"), "query"))
                .Do("营业汇总", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmReportMain"), "lbxSaleTimeSummary")))
                .Wait("the business summary", () => Report("FrmSaleTimeSummary").Visible)
                .Do("时段客流", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmReportMain"), "lblTime")))
                .Do("read the panel", () =>
                {
                    trafficShown = Report("FrmTimeCustomer").Visible;
                    summaryShown = Report("FrmSaleTimeSummary").Visible;
                });
            run.Run(() => main = new FrmMain());

            Assert.True(trafficShown);
            Assert.False(summaryShown);
        }

        /// <summary>A report of the open FrmReportMain's panel.</summary>
        private static Form Report(string name)
        {
            return ScreenSteps.Field<Form>(ScreenSteps.Open("FrmReportMain"), name);
        }
    }
}
