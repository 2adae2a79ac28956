using System;
using System.Text;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>The existing RegexUtilities and PinYin rules of the utility project.</summary>
    public class RegexAndPinYinTests
    {
        [Fact]
        public void CheckKeyWord_FlagsSqlWordsAndQuoteCharacters()
        {
            Assert.True(RegexUtilities.CheckKeyWord("1 or 1"));
            Assert.True(RegexUtilities.CheckKeyWord("select * from t"));
            Assert.True(RegexUtilities.CheckKeyWord("a=b"));
            Assert.True(RegexUtilities.CheckKeyWord("it's"));
            Assert.False(RegexUtilities.CheckKeyWord("orange juice"));
            // Case-insensitive: capitals are flagged too.
            Assert.True(RegexUtilities.CheckKeyWord("SELECT x"));
        }

        [Fact]
        public void NumberChecks()
        {
            Assert.True(RegexUtilities.CkeckNumber("0123"));
            Assert.False(RegexUtilities.CkeckNumber("-1"));
            Assert.False(RegexUtilities.CkeckNumber(" "));
            Assert.True(RegexUtilities.CkeckNumberNew("-12"));
            Assert.False(RegexUtilities.CkeckNumberNew("12"));
            Assert.True("42".CheckInt());
            Assert.False("4.2".CheckInt());
            Assert.False(((string)null).CheckInt());
        }

        [Fact]
        public void CheckPayAmt_PositiveWithLimitedDecimals()
        {
            Assert.True("12.34".CheckPayAmt());
            Assert.True("12".CheckPayAmt());
            Assert.False("12.345".CheckPayAmt());
            Assert.True("12.345".CheckPayAmt(3));
            Assert.False("-1".CheckPayAmt());
            Assert.False("".CheckPayAmt());
        }

        [Fact]
        public void TextClassChecks()
        {
            Assert.True("商品abc".IsHasCHZN());
            Assert.False("abc".IsHasCHZN());
            Assert.True("abc".IsHasEn());
            Assert.False("ab1".IsHasEn());
            Assert.True("ab12".IsAlphaNumeric());
            Assert.True("".IsAlphaNumeric());
            Assert.False("ab-12".IsAlphaNumeric());
        }

        [Fact]
        public void PinYin_AsciiPassesThrough()
        {
            Assert.Equal("abc123", PinYin.GetFirstLetter("abc123"));
            Assert.Equal("", PinYin.GetFirstLetter(""));
            Assert.Equal("abc123", PinYin.GetCodstring("abc123"));
        }

        [Fact]
        public void PinYin_GetCodstringMapsGb2312RangesToInitials()
        {
            // Needs code page 936 (GB2312/GBK), which .NET Framework and Mono (I18N.CJK) provide.
            Encoding.GetEncoding(936);
            Assert.Equal("ZG", PinYin.GetCodstring("中国"));
            Assert.Equal("SP", PinYin.GetCodstring("商品"));
            Assert.Equal("A1B", PinYin.GetCodstring("啊1吧"));
        }

        [Fact]
        public void PinYin_GetFirstLetterLooksUpLevelTwoCharactersInItsTable()
        {
            // Characters of the GB2312 second level (lead byte 0xD8 and up) are read from the
            // built-in table, whatever the machine's ANSI code page.
            Assert.Equal("C", PinYin.GetFirstLetter("亍"));
            Assert.Equal("X", PinYin.GetFirstLetter("鑫"));
            Assert.Equal("aXb", PinYin.GetFirstLetter("a鑫b"));
        }
    }
}
