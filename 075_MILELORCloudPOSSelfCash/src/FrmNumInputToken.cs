using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// 输入窗口 (self-checkout): the keypad entry of a voucher number (OperType.ticketnm, 礼券) or a
    /// member password (OperType.密码, shown masked); the same entry as FrmNumInputItem. Confirming
    /// puts the text in Result and ends with DialogResult.Yes.
    /// </summary>
    public class FrmNumInputToken : FrmNumInputItem
    {
        public FrmNumInputToken(OperType operType, string value) : base(operType, value)
        {
        }
    }
}
