namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 实时长短款登记于上传参数
    /// </summary>
    public class CardAddlenRealParam
    {
        /// <summary>
        /// 云端主键
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 云端主键
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 长短款ID
        /// </summary>
        private string _id;
        /// <summary>
        /// 长短款ID
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 备用-null即可
        /// </summary>
        private string _type;
        /// <summary>
        /// 备用-null即可
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
