/*
 * Pairs an upgrade SQL statement with its version text and, optionally, a PosTrade transaction;
 * the constructors fill any subset of sql, ver and tans, and anything not passed stays null.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 升级数据库表
    /// </summary>
    public partial class bi_upsql
    {
        #region Field
        private string _sql;
        private string _ver;
        private PosTrade _tans;
        #endregion

        #region ~
        public bi_upsql()
        {
        }

        public bi_upsql(string _sql, string _ver, PosTrade _tans)
        {
            // The parameters share the fields' names, so this. is needed; without it each line
            // would assign a parameter to itself and leave the field null.
            this._sql = _sql;
            this._ver = _ver;
            this._tans = _tans;
        }

        public bi_upsql(string _sql, string _ver)
        {
            this._sql = _sql;
            this._ver = _ver;
        }
        #endregion

        #region Property
        /// <summary>
        /// 语句
        /// </summary>
        public string sql
        {
            get { return _sql; }
            set { _sql = value; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        public string ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
        /// <summary>
        /// 事务
        /// </summary>
        public PosTrade tans
        {
            get { return _tans; }
            set { _tans = value; }
        }

        #endregion
    }
}
