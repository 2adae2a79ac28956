/*
 * Plain record of picture data: pic_id, model_id, image_id, other, flow_id, pic_name, pic_md5 and
 * local_date. Each property passes straight to its private field with no validation, conversion or
 * side effects, so whatever is assigned, including null strings, is read back unchanged.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// There is no constructor, so every field starts at its type default and strings start as
    /// null.
    /// </summary>
    public class sys_t_image
    {
        #region 属性及变量
        /// <summary>
        /// Declared as decimal rather than int, so pic_id and flow_id default to 0 and keep any
        /// fractional value they are given.
        /// </summary>
        private decimal _pic_id;
        private string _model_id;
        private string _image_id;
        private string _other;
        private decimal _flow_id;
        private string _pic_name;
        private string _pic_md5;
        /// <summary>
        /// A non-nullable DateTime, so an instance never assigned a date reports DateTime.MinValue
        /// instead of null.
        /// </summary>
        private DateTime _local_date;

        public decimal pic_id
        {
            get
            {
                return _pic_id;
            }
            set
            {
                _pic_id = value;
            }
        }
        public string model_id
        {
            get
            {
                return _model_id;
            }
            set
            {
                _model_id = value;
            }
        }
        public string image_id
        {
            get
            {
                return _image_id;
            }
            set
            {
                _image_id = value;
            }
        }
        public string other
        {
            get
            {
                return _other;
            }
            set
            {
                _other = value;
            }
        }
        public decimal flow_id
        {
            get
            {
                return _flow_id;
            }
            set
            {
                _flow_id = value;
            }
        }
        public string pic_name
        {
            get
            {
                return _pic_name;
            }
            set
            {
                _pic_name = value;
            }
        }
        public string pic_md5
        {
            get
            {
                return _pic_md5;
            }
            set
            {
                _pic_md5 = value;
            }
        }
        public DateTime local_date
        {
            get
            {
                return _local_date;
            }
            set
            {
                _local_date = value;
            }
        }
        #endregion
    }
}
