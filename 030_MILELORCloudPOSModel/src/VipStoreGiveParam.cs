namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 获取储值赠送参数 (042 FrmVipStoreNewNew): the bonus is looked up for this top-up amount at
    /// this branch.
    /// </summary>
    public class VipStoreGiveParam
    {
        public int softId { get; set; }
        public decimal fullAmt { get; set; }
        public string branch_no { get; set; }
    }
}
