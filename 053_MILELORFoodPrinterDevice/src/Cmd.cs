namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// ESC/POS 指令；参数字节由调用方填写
    /// </summary>
    public static class Cmd
    {
        /// <summary>
        /// 回车换行
        /// </summary>
        public static byte[] CRLF = { 0x0d, 0x0a };

        /// <summary>
        /// 打印并换行
        /// </summary>
        public static byte[] LF = { 0x0a };

        /// <summary>
        /// 蜂鸣：n 次，每次 t×50 毫秒
        /// </summary>
        public static byte[] ESC_B_n_t = { 0x1b, 0x42, 0x03, 0x03 };

        /// <summary>
        /// 切纸
        /// </summary>
        public static byte[] GS_V_m = { 0x1d, 0x56, 0x00 };

        /// <summary>
        /// 进纸并切纸
        /// </summary>
        public static byte[] GS_V_m_n = { 0x1d, 0x56, 0x42, 0x00 };

        /// <summary>
        /// 设置打印区域宽度(nL + nH×256 点)
        /// </summary>
        public static byte[] GS_W_nL_nH = { 0x1d, 0x57, 0x00, 0x00 };

        /// <summary>
        /// 设置绝对打印位置(距行首 nL + nH×256 点)
        /// </summary>
        public static byte[] ESC_dollors_nL_nH = { 0x1b, 0x24, 0x00, 0x00 };

        /// <summary>
        /// 字符大小：高 4 位为宽度倍数，低 4 位为高度倍数
        /// </summary>
        public static byte[] GS_exclamationmark_n = { 0x1d, 0x21, 0x00 };

        /// <summary>
        /// 选择字体(0 标准，1 压缩)
        /// </summary>
        public static byte[] ESC_M_n = { 0x1b, 0x4d, 0x00 };

        /// <summary>
        /// 加粗
        /// </summary>
        public static byte[] GS_E_n = { 0x1b, 0x45, 0x00 };

        /// <summary>
        /// 下划线
        /// </summary>
        public static byte[] ESC_line_n = { 0x1b, 0x2d, 0x00 };

        /// <summary>
        /// 汉字下划线
        /// </summary>
        public static byte[] FS_line_n = { 0x1c, 0x2d, 0x00 };

        /// <summary>
        /// 倒置打印
        /// </summary>
        public static byte[] ESC_lbracket_n = { 0x1b, 0x7b, 0x00 };

        /// <summary>
        /// 黑白反显
        /// </summary>
        public static byte[] GS_B_n = { 0x1d, 0x42, 0x00 };

        /// <summary>
        /// 顺时针旋转 90 度
        /// </summary>
        public static byte[] ESC_V_n = { 0x1b, 0x56, 0x00 };
    }
}
