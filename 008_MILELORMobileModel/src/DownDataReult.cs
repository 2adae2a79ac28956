/*
 * Describes a result for the data contract serializer. Only sMd5, bData, boolReturn and errMsg are
 * marked as data members, so only they travel in serialized form, under their property names
 * rather than their backing field names. Each property reads and writes one private field
 * unchanged, so nothing here ties sMd5 to the bytes in bData or sets boolReturn from errMsg.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MILELOR.Mobile.Model
{
    [DataContract]
    public class DownDataReult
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
        /// Starts null; the data contract serializer writes a byte array as base64 text.
        /// </summary>
        private byte[] dtCache;
        [DataMember]
        public byte[] bData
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

        /// <summary>
        /// Starts false, so boolReturn reads false until a caller sets it.
        /// </summary>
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
        /// Has no DataMember attribute, so this value is dropped when the object goes through its
        /// data contract.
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
        /// Starts null and is not serialized; a caller must assign a list before adding to it.
        /// </summary>
        private List<string> dtSql ;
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
