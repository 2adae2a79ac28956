using System.IO;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class XmlHelperTests
    {
        [Fact]
        public void Add_StoresPerShop_GetsFallBackToDefaults()
        {
            string file = Path.Combine(Xml.AppPath, "ShopConfig.xml");
            if (File.Exists(file)) File.Delete(file);
            try
            {
                Assert.Equal(32, XmlHelper.GetInt(1, "PageSet", "PageSet_page_wd", 32));

                XmlHelper.Add(1, "PageSet", "PageSet_page_wd", "32", "40");
                XmlHelper.Add(1, "PageSet", "PageSet_ContextFont", "宋体", "");
                XmlHelper.Add(1, "PageSet", "PageSet_page_wd", "32", "48");
                XmlHelper.Add(2, "PageSet", "PageSet_TitleFont", "宋体", "abc");

                Assert.Equal(48, XmlHelper.GetInt(1, "PageSet", "PageSet_page_wd", 32));
                Assert.Equal("宋体", XmlHelper.Get(1, "PageSet", "PageSet_ContextFont", ""));
                Assert.Equal(32, XmlHelper.GetInt(2, "PageSet", "PageSet_page_wd", 32));
                Assert.Equal(8, XmlHelper.GetInt(2, "PageSet", "PageSet_TitleFont", 8));
                Assert.Equal("", XmlHelper.Get(1, "Print", "PageSet_page_wd", ""));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
