/*
 * Turns a JSON string into an object of type T with DataContractJsonSerializer, reading the text
 * as UTF-8 from a memory stream. Malformed JSON throws from ReadObject and null input throws from
 * GetBytes; neither exception is caught here.
 */
using System.IO;
using System.Text;
using System.Runtime.Serialization.Json;

namespace MILELOR.Cloud.POS.Update
{
    public class JsonHelp
    {
        /// <summary>
        /// 将Json字符串转换对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sJson"></param>
        /// <returns></returns>
        public static T ToObj<T>(string sJson)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            T obj;
            obj = default(T);
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(sJson)))
            {
                obj = (T)serializer.ReadObject(stream);
                stream.Close();
            }
            return obj;
        }
    }
}
