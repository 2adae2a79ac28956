/*
 * Holds an image record, including raw picture bytes, as plain get/set properties with no
 * validation; pic_id and flow_id are non-nullable decimals defaulting to 0, while local_change and
 * local_date are nullable.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class sys_t_image
    {
        decimal _pic_id;
        public decimal pic_id
        {
            set { this._pic_id = value; }
            get { return this._pic_id; }
        }
        string _model_id;
        public string model_id
        {
            set { this._model_id = value; }
            get { return this._model_id; }
        }
        string _image_id;
        public string image_id
        {
            set { this._image_id = value; }
            get { return this._image_id; }
        }
        /// <summary>
        /// The setter stores the array reference and the getter returns that same reference, so
        /// changing the array's contents through either the caller's or this object's reference
        /// affects both.
        /// </summary>
        byte[] _picture;
        public byte[] picture
        {
            set { this._picture = value; }
            get { return this._picture; }
        }
        string _other;
        public string other
        {
            set { this._other = value; }
            get { return this._other; }
        }
        decimal _flow_id;
        public decimal flow_id
        {
            set { this._flow_id = value; }
            get { return this._flow_id; }
        }
        string _pic_name;
        public string pic_name
        {
            set { this._pic_name = value; }
            get { return this._pic_name; }
        }
        /// <summary>
        /// Nothing recomputes pic_md5 when picture is set, so the two can disagree unless the
        /// caller updates both.
        /// </summary>
        string _pic_md5;
        public string pic_md5
        {
            set { this._pic_md5 = value; }
            get { return this._pic_md5; }
        }
        decimal? _local_change;
        public decimal? local_change
        {
            set { this._local_change = value; }
            get { return this._local_change; }
        }
        DateTime? _local_date;
        public DateTime? local_date
        {
            set { this._local_date = value; }
            get { return this._local_date; }
        }
    }
}
