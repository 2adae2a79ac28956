/*
 * Implements the contract with two stubs: one echoes both inputs into a labelled string, and the
 * other returns a fixed text.
 */
using System.Web;

namespace MILELOR.Mobile.Srv
{
    public class Service1 : IService1
    {
        public string DoWork(string json, string key)
        {
            // A null input concatenates as empty, so json "a" with key null gives "json:a,key:".
            return "json:" + json+",key:"+key;
        }

        public string DoWork1()
        {
            return "施工方单方事故";
        }
    }
}
