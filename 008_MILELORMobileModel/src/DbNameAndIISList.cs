/*
 * Holds a list of pairings of a database name with an IIS name and port, all kept as plain strings
 * with no checks on them.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class DbNameAndIISList
    {
        /// <summary>
        /// 数据库与IIS对象集合
        /// </summary>
        private List<DbNameAndIIS> _tableDescs;
        /// <summary>
        /// Starts out null, since the backing list is never created here; the setter stores the
        /// caller's list reference, so later changes to that list show through this property.
        /// </summary>
        public List<DbNameAndIIS> tableDescs
        {
            get { return _tableDescs; }
            set { _tableDescs = value; }
        }
    }

    /// <summary>
    /// 数据库与IIS对象
    /// </summary>
    public class DbNameAndIIS
    {
        /// <summary>
        /// 数据库名称
        /// </summary>
        private String _dbName;
        public String dbName
        {
            get { return _dbName; }
            set { _dbName = value; }
        }
        /// <summary>
        /// IIS名称
        /// </summary>
        private String _iisName;
        public String iisName
        {
            get { return _iisName; }
            set { _iisName = value; }
        }
        /// <summary>
        /// 端口
        /// </summary>
        private String _port;
        public String port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
