namespace MILELOR.Pay
{
    /// <summary>
    /// Serialized into ExtRequest.param for the face calls. vip_info is null for recognition and
    /// close.
    /// </summary>
    public class AIData
    {

        /// <summary>
        /// 视频扩展参数
        /// </summary>
        public VideoParam video { get; set; }

        /// <summary>
        /// 人脸识别会员信息
        /// </summary>
        public AIFaceVipInfoParam vip_info { get; set; }
    
    }

    /// <summary>
    /// 视频扩展参数
    /// </summary>
    public class VideoParam
    {

        /// <summary>
        /// Every face call sends a fresh VideoParam, so these defaults are always what goes out:
        /// hand 1 and a zero rectangle.
        /// </summary>
        public int hand { get; set; }=1;
        public int top { get; set; } = 0;
        public int left { get; set; } = 0;
        public int width { get; set; } = 0;
        public int height { get; set; } = 0;

    }

    /// <summary>
    /// AI人脸识别会员扩展数据
    /// </summary>
    public class AIFaceVipInfoParam
    {
        /// <summary>
        /// 会员码类型，1手机号，2人脸会员卡
        /// </summary>
        public string type_id { get; set; }

        /// <summary>
        /// 会员码
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vip_name { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string vip_phone { get; set; }

        /// <summary>
        /// 性别，0或2女，1男
        /// </summary>
        public int vip_sex { get; set; }

        /// <summary>
        /// 年龄
        /// </summary>
        public int vip_age { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string vip_bithday { get; set; }
    }
}
