/*
 * XmlDocument subclass whose constructor clears the resolver, so external references are not
 * resolved.
 */
using System.Xml;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 加入对ExternalEntity攻击防护
    /// </summary>
    public class SafeXmlDocument : XmlDocument
    {
        public SafeXmlDocument()
        {
            // Null means loading cannot fetch external DTDs or entity files.
            XmlResolver = null;
        }
    }
}
