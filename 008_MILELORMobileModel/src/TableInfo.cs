/*
 * tableNameInfo wraps a list of TableInfo entries, each holding a checkId flag, a tableKey and a
 * tableName. The list stays null until it is assigned, so callers must set it before adding
 * entries.
 */
using System.Collections.Generic;
namespace MILELOR.Mobile.Model
{
    public class tableNameInfo
    {
        private List<TableInfo> _tableInfo;

        public List<TableInfo> tableInfo
        {
            get { return _tableInfo; }
            set { _tableInfo = value; }
        }
    }

    public class TableInfo
    {
        private bool _checkId;

        public bool checkId
        {
            get { return _checkId; }
            set { _checkId = value; }
        }

        private string _tableKey;

        public string tableKey
        {
            get { return _tableKey; }
            set { _tableKey = value; }
        }

        private string _tableName;

        public string tableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
    }
}
