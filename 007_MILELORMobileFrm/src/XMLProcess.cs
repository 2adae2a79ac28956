using System.IO;
using System.Xml;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 读取程序目录下 XML 文件的节点值
    /// </summary>
    public static class XMLProcess
    {
        public static string Read(string fileName, string node)
        {
            string path = Path.Combine(Tl.GetBaseDirectory, fileName);
            if (!File.Exists(path))
                return string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode xn = doc.SelectSingleNode(node);
            return xn == null ? string.Empty : xn.InnerText;
        }
    }
}
