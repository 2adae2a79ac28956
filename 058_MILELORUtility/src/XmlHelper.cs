using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MILELOR.Utility
{
    /// <summary>
    /// 按门店保存的参数,存于程序目录ShopConfig.xml:
    /// &lt;Config&gt;&lt;Shop ID="1"&gt;&lt;Item Section="PageSet" Key="..." Value="..."/&gt;&lt;/Shop&gt;&lt;/Config&gt;
    /// </summary>
    public class XmlHelper
    {
        private static readonly object lockObj = new object();

        private static string FilePath
        {
            get { return Path.Combine(Xml.AppPath, "ShopConfig.xml"); }
        }

        private static XElement FindItem(XDocument doc, int shopId, string section, string key)
        {
            return doc.Root.Elements("Shop").Where(s => (string)s.Attribute("ID") == shopId.ToString())
                .Elements("Item").FirstOrDefault(i => (string)i.Attribute("Section") == section && (string)i.Attribute("Key") == key);
        }

        /// <summary>
        /// 取参数值,没有时返回defValue
        /// </summary>
        public static string Get(int shopId, string section, string key, string defValue)
        {
            lock (lockObj)
            {
                if (!File.Exists(FilePath))
                    return defValue;
                XElement item = FindItem(XDocument.Load(FilePath), shopId, section, key);
                return item == null ? defValue : (string)item.Attribute("Value");
            }
        }

        /// <summary>
        /// 取整数参数,没有或不是整数时返回defValue
        /// </summary>
        public static int GetInt(int shopId, string section, string key, int defValue)
        {
            int value;
            return int.TryParse(Get(shopId, section, key, null), out value) ? value : defValue;
        }

        /// <summary>
        /// 保存参数,value为空时存defValue
        /// </summary>
        public static void Add(int shopId, string section, string key, string defValue, string value)
        {
            lock (lockObj)
            {
                XDocument doc = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("Config"));
                if (string.IsNullOrEmpty(value))
                    value = defValue;
                XElement item = FindItem(doc, shopId, section, key);
                if (item != null)
                    item.SetAttributeValue("Value", value);
                else
                {
                    XElement shop = doc.Root.Elements("Shop").FirstOrDefault(s => (string)s.Attribute("ID") == shopId.ToString());
                    if (shop == null)
                    {
                        shop = new XElement("Shop", new XAttribute("ID", shopId));
                        doc.Root.Add(shop);
                    }
                    shop.Add(new XElement("Item", new XAttribute("Section", section), new XAttribute("Key", key), new XAttribute("Value", value)));
                }
                doc.Save(FilePath);
            }
        }
    }
}
