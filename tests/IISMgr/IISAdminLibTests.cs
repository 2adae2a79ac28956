using System;
using System.IO;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TransferModel;
using MILELOR.Food.Transfer.Instal;
using Xunit;

namespace BackEnd.Tests.IISMgr
{
    /// <summary>
    /// The checks that 023's IIS installer runs before it touches IIS: the site form's fields, the
    /// remote credentials and the INI lookup arguments.
    /// </summary>
    public class IISAdminLibTests
    {
        private static readonly string ExistingDir = Path.GetTempPath();

        [Theory]
        // Fields are trimmed first, so blanks count as empty; the first empty field names itself.
        [InlineData("  ", "DIR", "8080", "index.aspx", "请输入 网站名称!")]
        [InlineData("门店餐饮服务", " ", "8080", "index.aspx", "请输入 网站路径!")]
        [InlineData("门店餐饮服务", "/no/such/iis/dir", "8080", "index.aspx", "路径不存在或不是一个目录!")]
        [InlineData("门店餐饮服务", "DIR", "", "index.aspx", "请输入 TCP 端口!")]
        [InlineData("门店餐饮服务", "DIR", "8080", " ", "请输入 网站首页!")]
        // A missing field fails the trim itself and leaves the default failure message.
        [InlineData("门店餐饮服务", "DIR", null, "index.aspx", "失败!")]
        public void CreateNewWebSite_test_rejects_an_incomplete_form_before_touching_IIS(string name, string path, string port, string doc, string expected)
        {
            IISPropertieParam param = new IISPropertieParam
            {
                WebSiteName = name,
                WebSitePath = path == "DIR" ? ExistingDir : path,
                WebSiteIP = "",
                WebSiteTCPPort = port,
                WebSiteDefaultDoc = doc
            };

            SaveReturnResult result = IISAdminLib.CreateNewWebSite_test(param);

            Assert.Equal(expected, result.message);
            Assert.False(result.boolReturn);
            Assert.Equal(0, result.intReturn);
        }

        [Theory]
        // An empty user name is refused when the password is set; a one-character or longer one
        // keeps it, and so does no user name (the current identity).
        [InlineData("a", true)]
        [InlineData("admin", true)]
        [InlineData("", false)]
        [InlineData(null, true)]
        public void RemoteConfig_takes_the_password_only_after_a_real_user_name(string userName, bool accepted)
        {
            try
            {
                if (accepted)
                {
                    IISAdminLib.RemoteConfig("127.0.0.1", userName, "pw");
                    Assert.Equal("pw", IISAdminLib.Password);
                }
                else
                {
                    Assert.Throws<ArgumentException>(() => IISAdminLib.RemoteConfig("127.0.0.1", userName, "pw"));
                }
            }
            finally
            {
                IISAdminLib.HostName = "localhost";
                IISAdminLib.UserName = null;
            }
        }

        [Theory]
        [InlineData("", "Framework", "aspnet_regiis_current", "参数INIFile 不能为空!")]
        [InlineData("WebInstal.ini", null, "aspnet_regiis_current", "参数Section 不能为空!")]
        [InlineData("WebInstal.ini", "Framework", "", "参数KeyName 不能为空!")]
        public void GetINIKeyValue_refuses_an_empty_argument(string file, string section, string key, string expectedEnd)
        {
            Exception ex = Assert.Throws<Exception>(() => IISAppPools.GetINIKeyValue(file, section, key));

            Assert.EndsWith(expectedEnd, ex.Message);
        }
    }
}
