using System;
using System.Globalization;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>DateTimeEx now-strings and ranges, Utils.DateFormart, and the existing DateConvert rules.</summary>
    public class DateTests : CultureFixedTests
    {
        private static DateTime ParseExact(string text, string format)
        {
            return DateTime.ParseExact(text, format, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void NowStrings_UseTheStoredFormats()
        {
            DateTime before = DateTime.Now.AddSeconds(-1);
            DateTime longDate = ParseExact(DateTimeEx.GetNowLongDate, "yyyy-MM-dd HH:mm:ss");
            DateTime fullDate = ParseExact(DateTimeEx.GetNowFullDate, "yyyy-MM-dd HH:mm:ss.fff");
            DateTime after = DateTime.Now.AddSeconds(1);
            Assert.InRange(longDate, before.AddSeconds(-1), after);
            Assert.InRange(fullDate, before, after);

            // Around midnight the date parts may belong to two days; both must be one of them.
            DateTime day = ParseExact(DateTimeEx.GetNowDate, "yyyyMMdd");
            Assert.InRange(day, before.Date, after.Date);
            Assert.InRange(ParseExact(DateTimeEx.GetNowDate2, "yyyy-MM-dd"), before.Date, after.Date);
            Assert.InRange(ParseExact(DateTimeEx.GetShortDate, "yyyyMMdd"), before.Date, after.Date);
            Assert.Matches(@"^\d{2}:\d{2}:\d{2}$", DateTimeEx.GetNowLongTime);
            Assert.Matches(@"^\d{6}$", DateTimeEx.GetNowTime);
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", Tl.GetLongNowDate);
        }

        [Fact]
        public void Ranges_AreMidnightOfTheNamedDays()
        {
            DateTime today = DateTime.Today;
            DateTime monday = DateTimeEx.GetWeekMondayDateTime();
            Assert.Equal(DayOfWeek.Monday, monday.DayOfWeek);
            Assert.InRange(today, monday, monday.AddDays(6));
            Assert.Equal(monday.AddDays(6), DateTimeEx.GetWeekSundayDateTime());
            Assert.Equal(DayOfWeek.Sunday, DateTimeEx.GetWeekSundayDateTime().DayOfWeek);
            Assert.Equal(monday.AddDays(-7), DateTimeEx.GetLastWeekMondayDateTime());
            Assert.Equal(monday.AddDays(-1), DateTimeEx.GetLastWeekSundayDateTime());
            Assert.Equal(today.AddDays(-1), DateTimeEx.GetLastDateTime());

            DateTime first = DateTimeEx.GetStartMonthDateTime();
            Assert.Equal(new DateTime(today.Year, today.Month, 1), first);
            Assert.Equal(first.AddMonths(1).AddDays(-1), DateTimeEx.GetEndMonthDateTime());
            Assert.Equal(first.AddMonths(-1), DateTimeEx.GetLastStartMonthDateTime());
            Assert.Equal(first.AddDays(-1), DateTimeEx.GetLastEndMonthDateTime());
            Assert.Equal(TimeSpan.Zero, DateTimeEx.GetEndMonthDateTime().TimeOfDay);
        }

        [Fact]
        public void DateFormart_AcceptsTheLooseLowerCasePattern()
        {
            Assert.Equal("2024-03-05 14:07:09", Utils.DateFormart("2024/3/5 14:07:09", "yyyy-mm-dd hh:mm:ss"));
            Assert.Equal("2024-03-05 14:07:09", UtilityHandler.DateFormart(new DateTime(2024, 3, 5, 14, 7, 9), "yyyy-MM-dd HH:mm:ss"));
            Assert.Equal("20240305", Utils.DateFormart("2024-03-05", "yyyymmdd"));
            Assert.Equal("not a date", Utils.DateFormart("not a date", "yyyy-mm-dd"));
        }

        [Fact]
        public void Timestamps_SecondsAndMilliseconds()
        {
            long seconds = Utils.getDefauleTimestamp();
            long expected = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            Assert.InRange(seconds, expected - 2, expected + 2);

            string stamp = JsonHelp.GetTimeStamp();
            Assert.Matches(@"^\d{13}$", stamp);
            Assert.InRange(long.Parse(stamp) / 1000, expected - 2, expected + 2);
        }

        [Fact]
        public void DateConvert_ParsesTheLongFormatAndReportsFailures()
        {
            string error = null;
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), DateConvert.ToDateTime((object)"2024-03-05 14:07:09", ref error));
            Assert.Null(error);
            DateConvert.ToDateTime((object)"05/03/2024", ref error);
            Assert.Equal("DateTime数据类型转换失败", error);

            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), DateConvert.ToDateTime("2024-03-05 14:07:09"));
            Assert.Equal("Null", DateConvert.ToDateTime((object)""));
            Assert.Equal("Null", DateConvert.ToDateTime((object)"0001-01-01 00:00:00"));
            Assert.Equal("Null", DateConvert.ToDateTime((object)"bad"));
        }

        [Fact]
        public void DateConvert_ShortFormsAndText()
        {
            Assert.Equal(new DateTime(2024, 3, 1), DateConvert.ToDateTimeOfShort("202403"));
            Assert.Equal(new DateTime(2024, 3, 1), DateConvert.ToDateTimeOfShort("20240315"));
            Assert.Equal(new DateTime(2024, 3, 15), DateConvert.ToDateTimeOfShort("2024-03-15"));
            Assert.Equal("20240305 14:07:09", DateConvert.ToDate(new DateTime(2024, 3, 5, 14, 7, 9)));
            Assert.Equal("", DateConvert.ToDate(null));
            Assert.Equal("14:07:09", DateConvert.ToTime(new DateTime(2024, 3, 5, 14, 7, 9)));
            Assert.Equal("", DateConvert.ToTime(null));
            Assert.Equal("00042", DateConvert.ToPadLeft(42, 5));
            Assert.Equal("123456", DateConvert.ToPadLeft("123456", 5));
        }

        [Fact]
        public void DateConvert_NumbersFallBackToZeroOrDefault()
        {
            Assert.Equal(0m, DateConvert.ToDecimal(null));
            Assert.Equal(0m, DateConvert.ToDecimal(""));
            Assert.Equal(0m, DateConvert.ToDecimal("abc"));
            Assert.Equal(5m, DateConvert.ToDecimal(DBNull.Value, 5m));
            Assert.Equal(2.5m, DateConvert.ToDecimal("2.5", 5m));
            Assert.Equal(9m, DateConvert.ToDecimal2("0.5", 9m));
            Assert.Equal(3m, DateConvert.ToDecimal2("3", 9m));
            string msg = null;
            Assert.Equal(0m, DateConvert.ToDecimal("x", ref msg));
            Assert.Equal("decimal数据类型转换失败!", msg);
            Assert.Equal(0, DateConvert.ToInt("1.5"));
            Assert.Equal(12, DateConvert.ToInt("12"));
            Assert.True(DateConvert.TryInt("12"));
            Assert.False(DateConvert.TryInt("1.2"));
            Assert.Equal("", DateConvert.ToString(null));
        }
    }
}
