namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 上传备份压缩文件的请求参数
    /// </summary>
    public class UploadFileParam
    {
        public string json_data { get; set; }
        public string object_id { get; set; }
        public string soft_id { get; set; }
        public string data_table { get; set; }
        public string cust_name { get; set; }
        public string begin_time { get; set; }
        public string end_time { get; set; }
        public string object_name { get; set; }
        public string VerType { get; set; }
        public string DB { get; set; }
    }
}
