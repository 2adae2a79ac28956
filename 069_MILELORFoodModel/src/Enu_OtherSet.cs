namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_system ids that the login saves (FrmLogin.Save): 1006 the enterprise id under softid 0,
    /// 1016 the branch under the store's softid, copied to the cloud in cloud mode.
    /// </summary>
    public enum Enu_OtherSet
    {
        Cus_Id = 1006,
        Branch_No = 1016,
        Ali_Branch_No = 1016,
    }
}
