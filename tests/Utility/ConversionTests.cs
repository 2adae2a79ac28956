using System;
using System.Data;
using System.Globalization;
using System.Threading;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>
    /// Runs a test under a fixed culture, so number and date text does not depend on the machine.
    /// </summary>
    public abstract class CultureFixedTests : IDisposable
    {
        private readonly CultureInfo saved;

        protected CultureFixedTests()
        {
            saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = saved;
        }
    }

    /// <summary>The null / empty / bad input rules of the Utils and UtilityHandler conversions.</summary>
    public class ConversionTests : CultureFixedTests
    {
        private enum Colour { Red = 1, Blue = 7 }

        private static DataRow RowWith(object value)
        {
            DataTable t = new DataTable();
            t.Columns.Add("c", typeof(object));
            DataRow r = t.NewRow();
            r["c"] = value ?? DBNull.Value;
            t.Rows.Add(r);
            return r;
        }

        [Fact]
        public void ToStringEx_NullAndDbNullGiveEmpty_TrimOnlyWhenAsked()
        {
            Assert.Equal("", Utils.ToStringEx(null));
            Assert.Equal("", DBNull.Value.ToStringEx());
            Assert.Equal("", RowWith(null)["c"].ToStringEx(true));
            Assert.Equal(" a ", " a ".ToStringEx());
            Assert.Equal("a", " a ".ToStringEx(true));
            Assert.Equal("12.50", 12.50m.ToStringEx());
            Assert.Equal("a", UtilityHandler.ToStringEx(" a ", true));
            Assert.Equal("7", Utils.Utils_ToStringEx(7));
            Assert.Equal("", Utils.TryStr(null));
            Assert.Equal("", Tl.ToString(DBNull.Value));
            Assert.Equal("x", Utils.ToString("x"));
        }

        [Fact]
        public void GetEmpty_GivesDefaultOnlyForMissingValues()
        {
            Assert.Equal("d", Utils.GetEmpty(null, "d"));
            Assert.Equal("d", UtilityHandler.GetEmpty(DBNull.Value, "d"));
            Assert.Equal("", Utils.GetEmpty("", "d"));
            Assert.Equal(" v ", Utils.GetEmpty(" v ", "d"));
        }

        [Fact]
        public void ToDecimal_ReadsNumbersAndText_BadInputGivesDefault()
        {
            Assert.Equal(0m, Utils.ToDecimal(null));
            Assert.Equal(0m, "".ToDecimal());
            Assert.Equal(0m, "abc".ToDecimalEx());
            Assert.Equal(0m, RowWith(null)["c"].ToDecimalEx());
            Assert.Equal(12.5m, " 12.5 ".ToDecimal());
            Assert.Equal(1234.5m, "1,234.50".ToDecimal());
            Assert.Equal(-3m, "-3".ToDecimal());
            Assert.Equal(3m, 3.0d.ToDecimal());
            Assert.Equal(1m, true.ToDecimal());
            Assert.Equal(7m, Colour.Blue.ToDecimal());
            Assert.Equal(-1m, Utils.ToDecimal("x", -1));
            Assert.Equal(-1m, double.NaN.ToDecimal(-1m));
            Assert.Equal(5m, UtilityHandler.ToDecimal(null, 5m));
            Assert.Equal(2.5m, RowWith(2.5m)["c"].ToDecimalEx());
            Assert.Equal(-1m, "x".TryDecimal(-1));
            Assert.Equal(0m, UtilityHandler.TryDecimal("x"));
            Assert.Equal(8m, ((decimal?)8m).Utils_ToDecimal());
        }

        [Fact]
        public void ToIntEx_RoundsHalfAwayFromZero_BadOrOutOfRangeGivesZero()
        {
            Assert.Equal(12, "12".ToIntEx());
            Assert.Equal(3, "3.00".ToIntEx());
            Assert.Equal(13, "12.5".ToIntEx());
            Assert.Equal(-13, Utils.ToIntEx(-12.5m));
            Assert.Equal(1234, UtilityHandler.ToIntEx(1234.00m));
            Assert.Equal(0, "abc".ToIntEx());
            Assert.Equal(0, Utils.ToIntEx(null));
            Assert.Equal(0, "99999999999".ToIntEx());
            Assert.Equal(99999999999L, "99999999999".ToInt64Ex());
            Assert.Equal(0L, DBNull.Value.ToInt64Ex());
            Assert.Equal(5, 5.Utils_ToIntEx());
            Assert.Equal(4, Utils.ToInt32("4"));
            Assert.Equal(0, Tl.ToInt("x"));
            Assert.Equal(9, "x".TryInt(9));
            Assert.Equal(0, UtilityHandler.TryInt(null));
        }

        [Fact]
        public void ToInt_IsNullableWithDefault_EnumAndDecimalFormsGiveInt()
        {
            Assert.Null(Utils.ToInt(null));
            Assert.Null(Utils.ToInt("x"));
            Assert.Equal(0, Utils.ToInt("x", 0));
            Assert.Equal(9, Utils.ToInt(" 9"));
            Assert.Equal(1, UtilityHandler.ToInt(DBNull.Value, 1));
            Assert.Equal(7, Colour.Blue.ToInt());
            Assert.Equal(12346, (1.23455m * 10000).ToInt());
        }

        [Fact]
        public void ToBoolEx_AcceptsTheUsualTrueForms()
        {
            Assert.True(true.ToBoolEx());
            Assert.True("True".ToBoolEx());
            Assert.True(" 1 ".ToBoolEx());
            Assert.True("是".ToBoolEx());
            Assert.True(2.ToBoolEx());
            Assert.False("0".ToBoolEx());
            Assert.False("false".ToBoolEx());
            Assert.False("abc".ToBoolEx());
            Assert.False(Utils.ToBoolEx(null));
            Assert.False(UtilityHandler.ToBoolEx(DBNull.Value));
        }

        [Fact]
        public void ToDateTimeEx_ReadsStoredFormats_UnreadableGivesNull()
        {
            DateTime expected = new DateTime(2024, 3, 5, 14, 7, 9);
            Assert.Equal(expected, "2024-03-05 14:07:09".ToDateTimeEx());
            Assert.Equal(expected, Utils.ToDateTimeEx("2024/03/05 14:07:09"));
            Assert.Equal(new DateTime(2024, 3, 5), "20240305".ToDateTimeEx());
            Assert.Equal(new DateTime(2024, 3, 5), UtilityHandler.ToDateTimeEx("2024-3-5"));
            Assert.Equal(expected, ((object)expected).ToDateTimeEx());
            Assert.Null("".ToDateTimeEx());
            Assert.Null("not a date".ToDateTimeEx());
            Assert.Null(Utils.ToDateTimeEx(DBNull.Value));
        }

        [Fact]
        public void ToDateTime_FallsBackToTheGivenDefault()
        {
            DateTime fallback = new DateTime(2000, 1, 1);
            Assert.Null("bad".ToDateTime());
            Assert.Equal(fallback, Utils.ToDateTime("bad", fallback));
            Assert.Equal(fallback, UtilityHandler.ToDateTime(null, fallback));
            Assert.Equal(new DateTime(2024, 3, 5), Utils.ToDateTime("2024-03-05", fallback));
        }

        [Fact]
        public void ToStrForMat_FormatsNumbersAndDates_LeavesOtherTextAlone()
        {
            Assert.Equal("12.50", 12.5m.ToStrForMat("0.00"));
            Assert.Equal("12.50", "12.5".ToStrForMat("0.00"));
            Assert.Equal("2024-03-05", "2024-3-5 10:00:00".ToStrForMat("yyyy-MM-dd"));
            Assert.Equal("2024-03-05 14:07:09", new DateTime(2024, 3, 5, 14, 7, 9).ToStrForMat("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal("abc", UtilityHandler.ToStrForMat("abc", "0.00"));
            Assert.Equal("", Utils.ToStrForMat(null, "0.00"));
        }

        [Fact]
        public void GetSQLValue_QuotesTextAndDates_WritesNullOrDefault()
        {
            Assert.Equal("null", Utils.GetSQLValue(null));
            Assert.Equal("0", Utils.GetSQLValue(null, 0));
            Assert.Equal("'it''s'", "it's".GetSQLValue());
            Assert.Equal("''", "".GetSQLValue());
            Assert.Equal("12.5", 12.5m.GetSQLValue());
            Assert.Equal("-3", UtilityHandler.GetSQLValue(-3));
            Assert.Equal("'2024-03-05 14:07:09'", new DateTime(2024, 3, 5, 14, 7, 9).GetSQLValue());
            Assert.Equal("1", true.GetSQLValue());
            Assert.Equal("7", Colour.Blue.GetSQLValue());
            Assert.Equal("null", ((int?)null).GetSQLValue());
            Assert.Equal("null", UtilityHandler.GetSQLValue2(null));
            Assert.Equal("''", UtilityHandler.GetSQLValue2(null, null, false));
            Assert.Equal("'a'", UtilityHandler.GetSQLValue2("a", null, false));
        }

        [Fact]
        public void IsNumberString_OnlyPlainNumbers()
        {
            Assert.True("123".IsNumberString());
            Assert.True(UtilityHandler.IsNumberString("-1.5"));
            Assert.False("1a".IsNumberString());
            Assert.False("".IsNumberString());
            Assert.False(((string)null).IsNumberString());
        }

        [Fact]
        public void ApprovalLevels_NumbersToLettersAndNextLetter()
        {
            Assert.Equal("A", UtilityHandler.GetIntToString("1"));
            Assert.Equal("C", UtilityHandler.GetIntToString("3"));
            Assert.Equal("AA", UtilityHandler.GetIntToString("27"));
            Assert.Equal("x", UtilityHandler.GetIntToString("x"));
            Assert.Equal("B", UtilityHandler.GetLetterString("A"));
            Assert.Equal("AA", UtilityHandler.GetLetterString("Z"));
            Assert.Equal("A", UtilityHandler.GetLetterString(""));
        }

        [Fact]
        public void NumToCNNum_WritesChineseNumerals()
        {
            Assert.Equal("零", Utils.NumToCNNum(0));
            Assert.Equal("一", Utils.NumToCNNum(1));
            Assert.Equal("十", Utils.NumToCNNum(10));
            Assert.Equal("十五", Utils.NumToCNNum(15));
            Assert.Equal("二十一", Utils.NumToCNNum(21));
            Assert.Equal("一百零五", Utils.NumToCNNum(105));
            Assert.Equal("一百一十", Utils.NumToCNNum(110));
            Assert.Equal("一千零五", Utils.NumToCNNum(1005));
            Assert.Equal("一万零一", Utils.NumToCNNum(10001));
            Assert.Equal("十万零一十", Utils.NumToCNNum(100010));
            Assert.Equal("负三", Utils.NumToCNNum(-3));
        }

        [Fact]
        public void BarcodeCheckout_ChecksTheGs1CheckDigit()
        {
            Assert.True(Utils.BarcodeCheckout("4006381333931"));
            Assert.True("73513537".BarcodeCheckout());
            Assert.True(UtilityHandler.BarcodeCheckout(" 036000291452 "));
            Assert.False(Utils.BarcodeCheckout("4006381333932"));
            Assert.False(Utils.BarcodeCheckout("40063813339A1"));
            Assert.False(Utils.BarcodeCheckout(""));
            Assert.False(Utils.BarcodeCheckout(null));
        }

        [Fact]
        public void StringHelpers_RemoveConcatDelKongGeTryUseHex()
        {
            Assert.Equal("A|B", Utils.RemoveString("A|5低于进价3|B", new[] { "低于进价", "低于最低价" }, '|'));
            Assert.Equal("", Utils.RemoveString("9低于最低价8", new[] { "低于最低价" }, '|'));
            Assert.Equal("a|b", Utils.StringConcat("a", "b", "|"));
            Assert.Equal("b", Utils.StringConcat("", "b", "|"));
            Assert.Equal("a|b", Utils.StringConcat("a|b", "b", "|"));
            Assert.Equal("a", Utils.StringConcat("a", null, "|"));
            Assert.Equal("{\"a\":\"xy\"}", Utils.DelKongGe("{ \"a\" :\r\n \"x\ty\" }"));
            Assert.Equal("重打小票", StringOp.TryUse("重打小票", " "));
            Assert.Equal("再打", "重打小票".TryUse("再打"));
            Assert.Equal(new byte[] { 0xFF, 0x0A }, StringOp.strToToHexByte("FF 0a"));
            Assert.Equal(new byte[] { 0xAB, 0xC0 }, StringOp.strToToHexByte("ABC"));
            Assert.Empty(StringOp.strToToHexByte(null));
        }

        [Fact]
        public void Tl_WeekDayIntIsMondayOneToSundaySeven()
        {
            DayOfWeek today = DateTime.Now.DayOfWeek;
            int expected = today == DayOfWeek.Sunday ? 7 : (int)today;
            Assert.Equal(expected, Tl.WeekDayInt);
            Assert.Equal(DateConvert.WeekDayInt, Tl.WeekDayInt);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, Tl.GetBaseDirectory);
        }
    }
}
