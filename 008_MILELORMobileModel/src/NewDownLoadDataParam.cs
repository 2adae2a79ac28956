/*
 * Bundles the arguments for one table's download request. Values are stored exactly as assigned,
 * with no range or null checks, so the receiver must validate them.
 */
namespace MILELOR.Mobile.Model
{
    public class NewDownLoadDataParam
    {
        private string _sTablename;
        /// <summary>
        /// 表名
        /// </summary>
        public string sTablename { get { return this._sTablename; } set { this._sTablename = value; } }


        /// <summary>
        /// iLocalChange is a long while iMaxChange is an int. A change number above int.MaxValue
        /// (2,147,483,647) fits here but cannot be stored in iMaxChange.
        /// </summary>
        private long _iLocalChange;
        /// <summary>
        /// 本地变更号
        /// </summary>
        public long iLocalChange { get { return this._iLocalChange; } set { this._iLocalChange = value; } }

        /// <summary>
        /// An int used as a flag; no enum or check limits it, so any integer is accepted.
        /// </summary>
        private int _iIsBranch;
        /// <summary>
        /// 是否门店
        /// </summary>
        public int iIsBranch { get { return this._iIsBranch; } set { this._iIsBranch = value; } }


        private int _iMaxChange;
        /// <summary>
        /// 最大变更号
        /// </summary>
        public int iMaxChange { get { return this._iMaxChange; } set { this._iMaxChange = value; } }

        private int _iRecordCount;
        /// <summary>
        /// 一次传送笔数
        /// </summary>
        public int iRecordCount { get { return this._iRecordCount; } set { this._iRecordCount = value; } }
    }


}
