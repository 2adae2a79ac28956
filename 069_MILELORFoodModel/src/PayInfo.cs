namespace MILELOR.Food.Model
{
    /// <summary>
    /// 付款信息
    /// </summary>
    public struct PayInfo
    {
        /// <summary>
        /// A default PayInfo has softid 0, a null branchNo and all amounts zero, because a struct
        /// cannot take property initialisers here.
        /// </summary>
        public int softid { get; set; }
        public string branchNo { get; set; }
        public decimal Payable { get; set; }//应付款 
        public decimal Change { get; set; }//找零
        public decimal Free { get; set; }//免单
        public decimal Paid { get; set; }//实付款
        public decimal Obligation { get; set; }//挂账
        public string PayType { get; set; }//付款方式
        public string CardNo { get; set; }//卡号
        public string sheetNo { get; set; }//单号
        public string oper_id { get; set; }//操作员
    }
}
