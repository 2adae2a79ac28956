namespace MILELOR.Tools.Device
{
    /// <summary>
    /// Stand-in for the stock-take terminal's USB SDK (下发商品资料、上传盘点数据). The terminal and
    /// its driver are not on this machine, so this answers as the SDK does when no terminal is
    /// attached: the connection fails, nothing is sent and no data is received.
    /// </summary>
    public static class DownCheckData
    {
        /// <summary>
        /// 连接盘点机:0为已连接,其余为失败(无设备时-4,打开USB连接失败)
        /// </summary>
        public static int AttemptConnection()
        {
            return -4;
        }

        /// <summary>
        /// 把文本文件的商品资料下发到盘点机:返回下发条数,负数为失败(-4打开USB连接失败)
        /// </summary>
        public static int ImportText2(string path, int startLine, string separator)
        {
            return -4;
        }

        /// <summary>
        /// 通知盘点机上传数据:0为成功
        /// </summary>
        public static int ItemUploadCMD()
        {
            return -4;
        }

        /// <summary>
        /// 读取盘点机发来的一包数据:返回字节数,-1为没有数据
        /// </summary>
        public static int listener2(byte[] outData)
        {
            return -1;
        }

        /// <summary>
        /// 解析一包上传数据到各字段:无设备时没有可解析的数据
        /// </summary>
        public static bool AnalyseData2(byte[] data, int nBytesCount, bool isUnicode, byte[] ver, ref string cBarcode, ref string cBatch,
            ref string cProductDate, ref string cExpireDate, ref string cSelfID, ref string cBill, ref double nAmount, ref double nPrice,
            ref int nOrginType, ref int nChannel, ref int nSerial, ref string cOPTime, ref string cMachineNo)
        {
            return false;
        }
    }
}
