namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// Constants of the weighing edition, written from its caller: FrmDiscountSet logs the change of
    /// its custom discounts with the role SystemRole.RoleD8 as the log's oper_type.
    /// </summary>
    public class PubConstant
    {
        public enum SystemRole
        {
            RoleD8
        }
    }
}
