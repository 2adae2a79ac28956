/*
 * Describes a result for the data contract serializer in which bData is a string. Only sMd5,
 * bData, boolReturn and errMsg are marked as data members and serialized under their property
 * names. sErrCode and delSqlList stay on the in-memory object only. Every property stores and
 * returns one field unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILELOR.Mobile.Model
{
    [DataContract]
    public class DownPathReult
    {
        private string dtParam;
        [DataMember]
        public string sMd5
        {
            get
            {
                return dtParam;
            }
            set
            {
                dtParam = value;
            }
        }

        /// <summary>
        /// Starts null and holds plain text; nothing here encodes, decodes or checks it against
        /// sMd5.
        /// </summary>
        private string dtCache;
        [DataMember]
        public string bData
        {
            get
            {
                return dtCache;
            }
            set
            {
                dtCache = value;
            }
        }

        private bool dtIsSuccess;
        [DataMember]
        public bool boolReturn
        {
            get
            {
                return dtIsSuccess;
            }
            set
            {
                dtIsSuccess = value;
            }
        }

        private string dt;
        [DataMember]
        public string errMsg
        {
            get
            {
                return dt;
            }
            set
            {
                dt = value;
            }
        }

        /// <summary>
        /// Without a DataMember attribute, this value is lost when the object is serialized through
        /// its data contract.
        /// </summary>
        private string dtErrCode;
        public string sErrCode
        {
            get
            {
                return dtErrCode;
            }
            set
            {
                dtErrCode = value;
            }
        }

        /// <summary>
        /// Starts null and is not serialized; assign a list before adding entries.
        /// </summary>
        private List<string> dtSql;
        public List<string> delSqlList
        {
            get
            {
                return dtSql;
            }
            set
            {
                dtSql = value;
            }
        }
    }
}
