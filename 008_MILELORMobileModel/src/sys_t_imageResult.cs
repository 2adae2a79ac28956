/*
 * Holds an image record in a different shape from sys_t_image: softid and pic_id are ints, flow_id
 * and picture are strings, and local_version is a long, all as plain get/set properties without
 * validation.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class sys_t_imageResult
    {
        int _softid;
        public int softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }
        int _pic_id;
        public int pic_id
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
        /// A string here but a decimal in sys_t_image, so copying between the two classes requires
        /// an explicit conversion.
        /// </summary>
        string _flow_id;
        public string flow_id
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
        /// Text rather than the byte[] used by sys_t_image; no encoding or decoding happens in this
        /// property.
        /// </summary>
        string _picture;
        public string picture
        {
            set { this._picture = value; }
            get { return this._picture; }
        }
        string _pic_md5;
        public string pic_md5
        {
            set { this._pic_md5 = value; }
            get { return this._pic_md5; }
        }
        long _local_version;
        public long local_version
        {
            set { this._local_version = value; }
            get { return this._local_version; }
        }
        /// <summary>
        /// Independent of picture; setting one never fills in or checks the other.
        /// </summary>
        string _sm_picture;
        public string sm_picture
        {
            set { this._sm_picture = value; }
            get { return this._sm_picture; }
        }
    }
}
