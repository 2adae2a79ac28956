namespace MILELOR.Food.Model
{
    /// <summary>
    /// 过渡广告设置
    /// </summary>
    public class ADSetup
    {
        /// <summary>
        /// 过渡是否显示广告图片
        /// </summary>
        public bool isShowAD { get; set; }
        /// <summary>
        /// 过渡广告图片是否显示
        /// </summary>
        public bool isShowImg { get; set; }
        /// <summary>
        /// 过渡广告图片URL
        /// </summary>
        public string isImgUrl { get; set; }
        /// <summary>
        /// 过渡广告播放时间
        /// </summary>
        public int ImgDate { get; set; }
        /// <summary>
        /// 过渡广告图片显示位置y
        /// </summary>
        public int DisPaly_Y { get; set; }
        /// <summary>
        ///  过渡广告图片显示位置x
        /// </summary>
        public int DisPaly_X { get; set; }
        /// <summary>
        /// Defaults to true, so the QR code is shown unless the setting turns it off. The other
        /// flags default to false.
        /// </summary>
        private bool _bQRcode = true;
        /// <summary>
        /// 过渡广告图片是否显示二维码
        /// </summary>
        public bool bQRcode { get => _bQRcode; set => _bQRcode = value; }
    }
}
