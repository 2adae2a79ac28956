using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 上传照片,不记录流水
    /// </summary>
    public class UploadParam
    {
        //softid int 款台机器 ID编号
        private Int32 _softid;
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        //file_name string 文件名 2020-04-30 145642.jpg 必填 
        private string _file_name;
        public string file_name
        {
            get { return _file_name; }
            set { _file_name = value; }
        }
        //File_base64 string 文件的base64编码 必填 
        private string _file_base64;
        /// <summary>
        /// The whole file travels as one base64 string, about four thirds its size: a 300 KB photo
        /// becomes roughly 400 KB.
        /// </summary>
        public string file_base64
        {
            get { return _file_base64; }
            set { _file_base64 = value; }
        }
    }
}
