using System;
using MILELOR.Mobile.BLL;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's supplier settlement rule, which gives a purchase document its pay date (BizCaiGouUpload).
    /// </summary>
    public class BizRuleTests
    {
        // 月结 (mode 2) on the 15th: a document dated before the 15th settles that month, one dated after it the next.
        [Theory]
        [InlineData("2024-03-02", "2024-03-15")]
        [InlineData("2024-03-28", "2024-04-15")]
        public void SupCustDateRule_MonthlySettlementFollowsTheDocumentDate(string created, string payDate)
        {
            DateTime dt = new BizRule().SupCustDateRule("2", 0, 15, DateTime.Parse(created));

            Assert.Equal(DateTime.Parse(payDate), dt);
        }
    }
}
