/*
 * Pairs an SQL text with a ver string. The two-argument constructor fills both; the parameterless
 * one leaves both null until they are set through the properties.
 */
namespace MILELOR.Tools.Model
{
    public class bi_upsql
    {
        private string _sql;
        private string _ver;

        public bi_upsql()
        { 
        
        }

        public bi_upsql(string _sql, string _ver)
        {
            this._sql = _sql;
            this._ver = _ver;
        }

        public string sql
        {
            get { return _sql; }
            set { _sql = value; }
        }

        public string ver
        {
            get { return _ver; }
            set { _ver = value; }
        }
    }
}
