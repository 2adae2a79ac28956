using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's licence-file check of the Android till (BLLicenseInfo.GetDosInfo): a grant file for
    /// another machine, or one whose term is over, is refused.
    /// </summary>
    public class BLLicenseInfoTests
    {
        [Theory]
        [InlineData("PAD99", "前端app机器名唯一码验证失败")]
        [InlineData("PAD01", null)]
        public void GetDosInfo_RefusesAForeignOrExpiredGrant(string machine, string errMsg)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "T006_Grant.xml");
            FuncGrantList grants = new FuncGrantList();
            grants.MD5 = "0123456789";
            grants.FGList = new List<FuncGrant>
            {
                new FuncGrant
                {
                    var_id = Convert.ToBase64String(Encoding.UTF8.GetBytes("T006_PAD01")),
                    var_value = Convert.ToBase64String(Encoding.UTF8.GetBytes("T006_2001-01-01")),
                    var_desc = "mobile"
                }
            };
            using (FileStream fs = new FileStream(file, FileMode.Create))
                new XmlSerializer(typeof(FuncGrantList)).Serialize(fs, grants);

            Result r;
            try
            {
                r = new BLLicenseInfo().GetDosInfo("T006", machine);
            }
            finally
            {
                File.Delete(file);
            }

            Assert.False(r.bResult);
            Assert.Null(r.oResult);
            if (errMsg != null)
                Assert.Equal(errMsg, r.errMsg);
        }
    }
}
