using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace MILELOR.Mobile.BLL.WeiXin
{
    /// <summary>
    /// 微信支付协议的数据包: 参数按名称排序, 以xml收发, 以HMAC-SHA256签名
    /// </summary>
    public class WxPayData
    {
        private readonly SortedDictionary<string, object> m_values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public void SetValue(string key, object value)
        {
            m_values[key] = value;
        }

        /// <summary>
        /// 未设置的参数返回null
        /// </summary>
        public object GetValue(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o;
        }

        public bool IsSet(string key)
        {
            object o;
            m_values.TryGetValue(key, out o);
            return o != null;
        }

        public string ToXml()
        {
            if (m_values.Count == 0)
            {
                throw new Exception("WxPayData数据为空!");
            }
            StringBuilder xml = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Value == null)
                {
                    throw new Exception("WxPayData内部含有值为null的字段!");
                }
                if (pair.Value is int)
                {
                    xml.Append("<" + pair.Key + ">" + pair.Value + "</" + pair.Key + ">");
                }
                else if (pair.Value is string)
                {
                    xml.Append("<" + pair.Key + "><![CDATA[" + pair.Value + "]]></" + pair.Key + ">");
                }
                else
                {
                    throw new Exception("WxPayData字段数据类型错误!");
                }
            }
            xml.Append("</xml>");
            return xml.ToString();
        }

        public SortedDictionary<string, object> FromXml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new Exception("将空的xml串转换为WxPayData不合法!");
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            foreach (XmlNode node in xmlDoc.FirstChild.ChildNodes)
            {
                XmlElement xe = node as XmlElement;
                if (xe != null)
                {
                    m_values[xe.Name] = xe.InnerText;
                }
            }
            return m_values;
        }

        /// <summary>
        /// 签名: 除sign外非空参数按名称排序拼成 key=value&amp;..., 加上 &amp;key=商户密钥,
        /// 以商户密钥作HMAC-SHA256, 十六进制大写
        /// </summary>
        public string MakeSign(string key)
        {
            StringBuilder str = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in m_values)
            {
                if (pair.Key != "sign" && pair.Value != null && pair.Value.ToString() != "")
                {
                    str.Append(pair.Key + "=" + pair.Value + "&");
                }
            }
            str.Append("key=" + key);
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? string.Empty)))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(str.ToString()));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
