using MILELOR.Utility;
using MILELOR.Utility.Enum;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>Amount rounding (四舍五入, cut, carry) and amount text.</summary>
    public class AmountTests : CultureFixedTests
    {
        [Fact]
        public void ToStringAmtEx_RoundsHalfAwayFromZeroAndPadsPlaces()
        {
            Assert.Equal("12.35", 12.345m.ToStringAmtEx());
            Assert.Equal("-12.35", (-12.345m).ToStringAmtEx(2));
            Assert.Equal("3.000", Utils.ToStringAmtEx(3, 3));
            Assert.Equal("3", 2.5m.ToStringAmtEx(0));
            Assert.Equal("0.00", Utils.ToStringAmtEx(null));
            Assert.Equal("0.00", "abc".ToStringAmtEx());
            Assert.Equal("1.50", UtilityHandler.ToStringAmtEx("1.5"));
            Assert.Equal("1.5", 1.499m.ToStringAmt(1));
            Assert.Equal("2.46", Utils.ToStringNumEx(2.455m, 2));
        }

        [Fact]
        public void ToStringAmtEx_ByKindUsesTheConfiguredPlaces()
        {
            Assert.Equal("1.24", Utils.ToStringAmtEx(1.235m, EnumAmtRounding.bill_price));
            Assert.Equal("1.235", 1.2345m.ToStringAmtEx(EnumAmtRounding.bill_qty));
            int saved = Utils.GetAmtRounding(EnumAmtRounding.bill_amt);
            try
            {
                Utils.SetAmtRounding(EnumAmtRounding.bill_amt, 1);
                Assert.Equal("1.3", UtilityHandler.ToStringAmtEx(1.25m, EnumAmtRounding.bill_amt));
            }
            finally
            {
                Utils.SetAmtRounding(EnumAmtRounding.bill_amt, saved);
            }
        }

        [Fact]
        public void TryMath_IsTwoPlaceRoundedText()
        {
            Assert.Equal("12.35", 12.345m.TryMath());
            Assert.Equal("0.00", Utils.TryMath(0m));
            Assert.Equal("0.00", ((decimal?)null).TryMath());
            Assert.Equal("-0.13", UtilityHandler.TryMath(-0.125m));
            Assert.Equal("7.00", Utils.TryMath((object)"7"));
        }

        [Fact]
        public void ToStringAmtN_AddsThousandsSeparatorsOnlyWhenAsked()
        {
            Assert.Equal("1,234.50", "1234.50".ToStringAmtN(true));
            Assert.Equal("1234.50", Utils.ToStringAmtN("1234.50", false));
            Assert.Equal("1,234,567", StringOp.ToStringAmtN(1234567m, true));
            Assert.Equal("-12.3", "-12.3".ToStringAmtN(true));
            Assert.Equal("abc", "abc".ToStringAmtN(true));
        }

        [Fact]
        public void RoundCutAndCarry_ToDecimalPlaces()
        {
            Assert.Equal(12.35m, 12.345m.ToDecimalRound(2));
            Assert.Equal(-12.35m, Utils.ToDecimalRound(-12.345m, 2));
            Assert.Equal(12.34m, 12.349m.ToDecimalCut(2));
            Assert.Equal(-12.34m, UtilityHandler.ToDecimalCut(-12.349m, 2));
            Assert.Equal(12m, 12.99m.ToDecimalCut(0));
            Assert.Equal(12.35m, 12.341m.ToDecimalIn(2));
            Assert.Equal(-12.35m, UtilityHandler.ToDecimalIn(-12.341m, 2));
            Assert.Equal(12.34m, 12.34m.ToDecimalIn(2));
            Assert.Null(((decimal?)null).ToDecimalRound(2));
            Assert.Null(((decimal?)null).ToDecimalCut(2));
            Assert.Null(UtilityHandler.ToDecimalIn(null, 2));
        }

        [Fact]
        public void RoundCutAndCarry_BeforeTheDecimalPoint()
        {
            Assert.Equal(1230m, UtilityHandler.ToNDigitsBeforeDecimalRound(1234.5m, 1));
            Assert.Equal(1300m, UtilityHandler.ToNDigitsBeforeDecimalRound(1250m, 2));
            Assert.Equal(1200m, UtilityHandler.ToNDigitsBeforeDecimalCut(1299m, 2));
            Assert.Equal(1300m, UtilityHandler.ToNDigitsBeforeDecimalIn(1201m, 2));
            Assert.Equal(13m, UtilityHandler.ToNDigitsBeforeDecimalRound(12.5m, 0));
            Assert.Null(UtilityHandler.ToNDigitsBeforeDecimalCut(null, 1));
        }

        [Theory]
        [InlineData(0, "12.345", "12.35")]
        [InlineData(1, "12.35", "12.4")]
        [InlineData(2, "12.5", "13")]
        [InlineData(3, "12.39", "12.3")]
        [InlineData(4, "12.99", "12")]
        [InlineData(6, "12.341", "12.35")]
        [InlineData(7, "12.35", "12.4")]
        [InlineData(7, "12.05", "12")]
        [InlineData(8, "12.05", "12.1")]
        [InlineData(8, "12.00", "12")]
        [InlineData(9, "12.345", "12.345")]
        [InlineData(50, "12.35", "12.4")]
        [InlineData(101, "12.345", "12.345")]
        public void GetWeCharRound_AppliesTheMoneyRoundMode(int mode, string value, string expected)
        {
            decimal? result = Utils.GetWeCharRound(decimal.Parse(value), null, mode);
            Assert.Equal(decimal.Parse(expected), result.Value);
        }

        [Fact]
        public void GetWeCharRound_ModeFiveSubtractsTheSecondValue_NullStaysNull()
        {
            Assert.Equal(12.05m, Utils.GetWeCharRound(12.345m, 0.30m, 5));
            Assert.Null(Utils.GetWeCharRound(null, null, 0));
        }

        [Fact]
        public void ToDecimalOfStr_MovesTheDecimalPointOfScaleDigits()
        {
            Assert.Equal(1.234m, UtilityHandler.ToDecimalOfStr("01234", 3));
            Assert.Equal(12.34m, "01234".ToDecimalOfStr(2));
            Assert.Equal(1234m, Utils.ToDecimalOfStr("01234", 0));
            Assert.Equal(0m, "12a4".ToDecimalOfStr(2));
            Assert.Equal(0m, Utils.ToDecimalOfStr(null, 2));
        }
    }
}
