using System;
using BackEnd.Tests.Utility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.MobileModel
{
    /// <summary>
    /// Report rows that carry a date and its "yyyy-MM-dd HH:mm:ss" text copy, kept in step by the
    /// date's accessors.
    /// </summary>
    public class DateTextTests : CultureFixedTests
    {
        /// <summary>
        /// The text follows a set date; text written directly lasts only until the date is read.
        /// </summary>
        [Theory]
        [InlineData("daily", null)]
        [InlineData("daily", "edited")]
        [InlineData("liansuo", null)]
        [InlineData("liansuo", "edited")]
        public void DateTextFollowsTheDate(string row, string direct)
        {
            DateTime date = new DateTime(2015, 3, 7, 14, 5, 9);
            Assert.Equal("2015-03-07 14:05:09", SetThenText(row, date, direct));
        }

        [Fact]
        public void ClearingTheLianSuoDateKeepsTheOldText()
        {
            var r = new LianSuoDetailReportResult { oper_date = new DateTime(2015, 3, 3, 14, 5, 0) };
            r.oper_date = null;
            Assert.Null(r.oper_date);
            Assert.Equal("2015-03-03 14:05:00", r.oper_dates);
        }

        /// <summary>
        /// A sale upload's third-party payment line, read as CashierService reads it, keeps both its
        /// payment type code and its name.
        /// </summary>
        [Fact]
        public void UploadedPayLineKeepsItsTypeAndName()
        {
            var sale = JsonHelp.ToObject<QianTaiSaleParam>("{\"bwpay\":[{\"pay_type\":\"01\",\"pay_type_name\":\"微信\"}]}");
            Assert.Equal("01", sale.bwpay[0].pay_type);
            Assert.Equal("微信", sale.bwpay[0].pay_type_name);
        }

        /// <summary>
        /// Sets the date and returns the text; with <paramref name="direct"/>, writes that text
        /// first and reads the date before returning it.
        /// </summary>
        private static string SetThenText(string row, DateTime date, string direct)
        {
            if (row == "daily")
            {
                var r = new QianTaiPayDailyReportResult { sale_date = date };
                if (direct != null)
                {
                    r.sale_dates = direct;
                    Assert.Equal(date, r.sale_date);
                }
                return r.sale_dates;
            }
            var l = new LianSuoDetailReportResult { oper_date = date };
            if (direct != null)
            {
                l.oper_dates = direct;
                Assert.Equal(date, l.oper_date);
            }
            return l.oper_dates;
        }
    }
}
