using MILELOR.Printer.BLL.WcfSrv;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.PrinterBLL
{
    /// <summary>
    /// The check of a sale upload sent to the printer service (010 BLUitil.ChkRequestData): the
    /// body is encrypted with the fixed service key and hashed with HashEncode.GetMD5; each
    /// outcome carries its ErrorCode number in sErrCode.
    /// </summary>
    public class BLUitilTests
    {
        private const string Body = "{\"upInfo\":\"sale\",\"updata\":\"[]\"}";

        [Theory]
        [InlineData("ok", true, ErrorCode.Ok)]
        [InlineData("wrong md5", false, ErrorCode.LoginError3)]
        [InlineData("no key", false, ErrorCode.LoginError12)]
        [InlineData("no md5", false, ErrorCode.LoginError12)]
        public void ChkRequestData_ReportsEachOutcomeWithItsCode(string fault, bool ok, ErrorCode code)
        {
            string json = IOEDString.Request(Body, "SVRKEY01");
            string md5 = HashEncode.GetMD5(json);
            string key = "any";
            if (fault == "wrong md5") md5 = HashEncode.GetMD5(json + "x");
            if (fault == "no key") key = "";
            if (fault == "no md5") md5 = null;

            Result result = BLUitil.ChkRequestData(json, md5, key);

            Assert.Equal(ok, result.bResult);
            Assert.Equal(((int)code).ToString(), result.sErrCode);
            if (ok) Assert.Equal(Body, result.oResult);
        }
    }
}
