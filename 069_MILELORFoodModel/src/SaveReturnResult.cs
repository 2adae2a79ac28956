/*
 * Collects the outcome of a save: an ID, boolean, integer and string returns, error text, a
 * message list, two byte codes, filter text and a stored-procedure string. Every member is a plain
 * auto-property with no default, so ints and bytes start at 0, bools at false, and strings and
 * msgList at null.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class SaveReturnResult
    {

        public int ID { get; set; }

        public bool boolReturn { get; set; }

        public int intReturn { get; set; }

        public string message { get; set; }

        public string message2 { get; set; }

        /// <summary>
        /// 返回的错误信息
        /// </summary>
        public string errmessage { get; set; }

        public bool isChageGuid { get; set; }

        /// <summary>
        /// 消息集合
        /// </summary>
        public List<string> msgList { get; set; }

        /// <summary>
        /// 源类型
        /// </summary>
        public byte expClass { get; set; }

        /// <summary>
        /// 活动状态 
        /// </summary>
        public byte state { get; set; }

        /// <summary>
        /// 过滤信息
        /// </summary>
        public string sqlFilterMsg { get; set; }
        /// <summary>
        /// 存储过程返回结果集: 返回“-1”，单据稽核时没有进行收款操作
        /// </summary>
        public string strReturn { get; set; }
    }
}
