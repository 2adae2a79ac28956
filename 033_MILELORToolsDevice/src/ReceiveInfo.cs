namespace MILELOR.Tools.Device
{
    /// <summary>
    /// 盘点机上传的一条盘点记录(DownCheckData.AnalyseData2按引用填写各字段)
    /// </summary>
    public class ReceiveInfo
    {
        public string nPort;
        public string cBarcode;
        public string cBatch;
        public string cProductDate;
        public string cExpireDate;
        public string cSelfID;
        public string cBill;
        public double nAmount;
        public double nPrice;
        public int nOrginType;
        public int nChannel;
        public int nSerial;
        public string cOPTime;
        public string cMachineNo;
    }
}
