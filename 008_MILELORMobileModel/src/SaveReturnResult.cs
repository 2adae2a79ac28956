/*
 * Extends Result with auto-properties for reporting an operation's outcome. These cover an ID;
 * bool, int and string return values; several message strings and a message list; and two byte
 * codes. Each stays at its default until set, so msgList is null, not empty.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 操作结果信息
    /// </summary>
    public class SaveReturnResult : Result
    {
        public int ID { get; set; }

        public bool boolReturn { get; set; }

        public int intReturn { get; set; }

        public string message { get; set; }

        public string message2 { get; set; }

        public string errmessage { get; set; }

        public bool isChageGuid { get; set; }

        public List<string> msgList { get; set; }

        public byte expClass { get; set; }

        public byte state { get; set; }

        public string sqlFilterMsg { get; set; }

        public string strReturn { get; set; }

    }

}
