namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员返利方案: one row of ZDUnitiy.GetVipReturnData's answer.
    /// No caller in the tree reads a field of it (GetVipReturnData itself is never called), so it
    /// declares none; JSON fields of the answer are dropped on deserialization until a caller needs them.
    /// </summary>
    public class VipReturnDataResult
    {
    }
}
