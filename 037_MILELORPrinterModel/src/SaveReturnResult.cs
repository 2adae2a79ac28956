/*
 * Bundles what a save call reports back: the generated ID, boolean, integer and string return
 * values, three message strings, a message list, two byte codes, a change flag and a SQL condition
 * string. It derives from PagingEntity but adds no logic of its own. Each property only wraps its
 * own private field, so nothing is validated or derived, and callers may set and read members in
 * any order.
 */
using MILELOR.DMSFrame.Entity;
using System.Collections.Generic;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 保存调用
    /// </summary>
    public class SaveReturnResult : PagingEntity
    {
        //自动单据ID
        private int _ID;
        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        private bool _boolReturn;
        public bool boolReturn
        {
            get { return this._boolReturn; }
            set { this._boolReturn = value; }
        }
        private int _intReturn;
        public int intReturn
        {
            get { return this._intReturn; }
            set { this._intReturn = value; }
        }
        private string _message;
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private string _message2;
        public string message2 { get { return _message2; } set { _message2 = value; } }
        private string _errmessage;
        public string errmessage { get { return _errmessage; } set { _errmessage = value; } }
        private bool _isChageGuid;
        public bool isChageGuid { get { return _isChageGuid; } set { _isChageGuid = value; } }
        /// <summary>
        /// 添加错误信息列表
        /// </summary>
        private List<string> _msgList;
        /// <summary>
        /// msgList starts as null; a caller must assign a list before adding messages to it.
        /// </summary>
        public List<string> msgList { get { return _msgList; } set { _msgList = value; } }
        /// <summary>
        /// 临时返回的生定类型
        /// </summary>
        private byte _expClass;
        /// <summary>
        /// expClass and state are bytes, so they hold only 0 to 255; both start at 0.
        /// </summary>
        public byte expClass { get { return this._expClass; } set { this._expClass = value; } }

        private byte _state;
        public byte state { get { return this._state; } set { this._state = value; } }
        //用于Sql的 条件值（相关系数）
        private string _sqlFilterMsg;
        public string sqlFilterMsg { get { return this._sqlFilterMsg; } set { this._sqlFilterMsg = value; } }
        //返回的处理处理结果
        private string _strReturn;
        public string strReturn { get { return this._strReturn; } set { this._strReturn = value; } }
    }

}
