using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodModel
{
    /// <summary>The description and conversion helpers of MILELOR.Food.Model.Enums and BizPrintType.</summary>
    public class EnumHelperTests
    {
        [Fact]
        public void GetDescription_ReturnsTheDescriptionAttribute()
        {
            Assert.Equal("正确", ErrorCode.Ok.GetDescription());
            Assert.Equal("结账单", PrintType.PayPrint.GetDescription());
        }

        [Fact]
        public void GetDescription_FallsBackToTheMemberName()
        {
            Assert.Equal("Dinner", PosTrade.Dinner.GetDescription());
        }

        [Fact]
        public void GetDescription_OfAnAliasIsThatOfTheFirstMemberOfItsValue()
        {
            Assert.Equal("换台单", PrintType.Chag.GetDescription());
            Assert.Equal("RetSale", BizPrintType.GetDesc(80));
        }

        [Fact]
        public void GetDescription_OfAnUndefinedValueIsItsNumber()
        {
            Assert.Equal("9", ((PrintType)9).GetDescription());
        }

        [Fact]
        public void ToEnum_ConvertsIntAndByte_WithoutCheckingTheValueIsDefined()
        {
            Assert.Equal(PrintType.SalePrint, Enums.ToEnum(PrintType.RestPrint, 13));
            Assert.Equal(PrintType.SalePrint, Enums.ToEnum(PrintType.RestPrint, (byte)13));
            Assert.Equal((SellWay)99, Enums.ToEnum(SellWay.Sale, 99));
        }

        [Fact]
        public void BizPrintType_GetDesc_ByNumberAndByValue()
        {
            Assert.Equal("厨打单", BizPrintType.GetDesc(22));
            Assert.Equal("厨打单", BizPrintType.GetDesc(PrintType.DetailPrint));
            Assert.Equal("7", BizPrintType.GetDesc(7));
        }
    }

    /// <summary>DeskStateName maps desk status codes to their names.</summary>
    public class DeskStateNameTests
    {
        [Theory]
        [InlineData("00", "禁用")]
        [InlineData("BB", "埋单")]
        [InlineData("BC", "开台")]
        [InlineData("BR", "预定")]
        [InlineData("FC", "点菜")]
        [InlineData("FD", "空脏")]
        [InlineData("FM", "停用")]
        [InlineData("JC", "就餐")]
        [InlineData("JH", "叫号")]
        public void KnownCodes(string code, string name)
        {
            Assert.Equal(name, DeskStateName.GetDeskName(code));
        }

        [Theory]
        [InlineData("bb")]
        [InlineData("XX")]
        [InlineData("")]
        [InlineData(null)]
        public void UnknownCodesGiveEmpty(string code)
        {
            Assert.Equal(string.Empty, DeskStateName.GetDeskName(code));
        }
    }

    /// <summary>
    /// Caller-named enum members that stand for an original value: aliases keep the original number,
    /// so stored or exchanged codes do not change.
    /// </summary>
    public class EnumAliasTests
    {
        [Fact]
        public void UnitTypeAliases()
        {
            Assert.Equal(UnitType.Small, UnitType.Unit);
            Assert.Equal(UnitType.Big, UnitType.big);
            Assert.Equal(0, (int)UnitType.Small);
            Assert.Equal(1, (int)UnitType.Big);
        }

        [Fact]
        public void ErrorCodeNamesCarryingACodeTakeThatCode()
        {
            Assert.Equal(ErrorCode.Ok, ErrorCode.E1000);
            Assert.Equal(ErrorCode.LoginError5, ErrorCode.ErrorCode1005);
            Assert.Equal(ErrorCode.Error404, ErrorCode.E4004);
            Assert.Equal(9999, (int)ErrorCode.E_9999_ServerSqlError);
        }

        [Fact]
        public void ErrorCodeNamesMatchingAnOriginalMeaningTakeItsCode()
        {
            Assert.Equal(1000, (int)ErrorCode.NoError);
            Assert.Equal(1000, (int)ErrorCode.Op_Success);
            Assert.Equal(ErrorCode.LoginError3, ErrorCode.POS_MD5_ERROR);
            Assert.Equal(ErrorCode.LoginError12, ErrorCode.Op_Miss_Params);
            Assert.Equal(ErrorCode.DbError1, ErrorCode.DbException);
        }

        [Fact]
        public void AddedMembersDoNotRenumberTheOriginalOnes()
        {
            Assert.Equal(0, (int)BizType.Insert);
            Assert.Equal(13, (int)PrintType.SalePrint);
            Assert.Equal(100207, (int)pubQueryModel.SendCommonMobile);
            Assert.Equal(100105, (int)pubQueryModel.SupInfo);
        }

        [Fact]
        public void AliasesKeepTheOriginalDescription()
        {
            Assert.Equal("正确", ErrorCode.NoError.GetDescription());
            Assert.Equal("销售单", SellWay.sale.GetDescription());
        }

        [Fact]
        public void OperatorUserLogonIsTheLoginLogCode()
        {
            Assert.Equal((int)LogType.Login, (int)Operator.UserLogon);
        }
    }
}
