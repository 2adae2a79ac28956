using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Mobile
{
    /// <summary>
    /// 006's 批发搭赠 query (BLPiFaXiaoShou.SelectSaleGive, as 020's PosOrderInfo handler calls it) in the
    /// edition that config.xml's database name picks. A company ID that the edition does not accept is
    /// refused before any database call, and the refusal must not be reported as a success.
    /// </summary>
    public class BLPiFaXiaoShouTests
    {
        [Theory]
        [InlineData("127.0.0.1;Database=bw9kfzpro_demo")]
        [InlineData("127.0.0.1;Database=bwshopfz_demo")]
        public void SelectSaleGive_AnswersAnInvalidCompanyIdAsAFailure(string ipAddr)
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "config.xml";
            FieldInfo cfg = typeof(BLUitils).GetField("srvCfg", BindingFlags.NonPublic | BindingFlags.Static);
            lock (typeof(BizCommandTests))
            {
                try
                {
                    using (FileStream fs = new FileStream(file, FileMode.Create))
                        new XmlSerializer(typeof(Server)).Serialize(fs, new Server() { ipAddr = ipAddr });
                    cfg.SetValue(null, null);

                    Result r = JsonHelp.ToObject<Result>(new BLPiFaXiaoShou().SelectSaleGive(
                        "{\"softid\":0,\"branch_no\":\"00\",\"cust_no\":\"C001\",\"give_item\":[{\"item_no\":\"1001\",\"item_name\":\"A\",\"qty\":1}]}"));

                    Assert.Equal("企业ID为空或不合法，请上传企业ID!", r.errMsg);
                    Assert.False(r.bResult);
                }
                finally
                {
                    File.Delete(file);
                    cfg.SetValue(null, null);
                }
            }
        }
    }
}
