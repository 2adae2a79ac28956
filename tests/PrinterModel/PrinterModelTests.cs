using System.Linq;
using System.Reflection;
using MILELOR.DMSFrame.Entity;
using MILELOR.DMSFrame.Entity.Attributes;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.PrinterModel
{
    /// <summary>The printer model's error codes and the table mapping of pos_master.</summary>
    public class PrinterModelTests
    {
        /// <summary>The number sent as sErrCode / errmessage and the text shown for it.</summary>
        [Theory]
        [InlineData(ErrorCode.Ok, 1000, "正确")]
        [InlineData(ErrorCode.LoginError3, 1003, "MD5检验码错误")]
        [InlineData(ErrorCode.LoginError12, 1012, "用户验证错误请求数据不完整")]
        [InlineData(ErrorCode.DbError1, 2001, "数据库操作错误")]
        [InlineData(ErrorCode.Sure, 5001, "数据正常返回，但查无此数据")]
        [InlineData(ErrorCode.SerTokenCheck, 6007, "授权服务器Token已过期或者非法")]
        public void ErrorCodeHasItsNumberAndDescription(ErrorCode code, int number, string text)
        {
            Assert.Equal(number, (int)code);
            Assert.Equal(text, JsonHelp.GetDescription(code));
        }

        [Fact]
        public void PosMasterMapsToItsTableByTheMappedColumnsOnly()
        {
            var table = typeof(pos_master).GetCustomAttribute<TableMappingAttribute>();
            Assert.Equal("pos_master", table.Name);
            Assert.Equal("sheet_no", table.PrimaryKey);
            Assert.True(typeof(BaseEntity).IsAssignableFrom(typeof(pos_master)));

            var mapped = typeof(pos_master).GetProperties()
                .Select(p => new { p.Name, Column = p.GetCustomAttribute<ColumnMappingAttribute>() })
                .ToList();
            Assert.All(mapped.Where(m => m.Column != null), m => Assert.Equal(m.Name, m.Column.Name));
            Assert.Equal(new[] { "order_state", "org_sheet", "pos_frm" },
                mapped.Where(m => m.Column == null).Select(m => m.Name).OrderBy(n => n).ToArray());
            Assert.Contains(mapped, m => m.Name == table.PrimaryKey && m.Column != null);
        }
    }
}
