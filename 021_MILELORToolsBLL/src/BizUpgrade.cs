/*
 * Exposes a single call that asks DalUpgrade to update the local database.
 */
namespace MILELOR.Tools.BLL
{
    using MILELOR.Tools.DAL;

    /// <summary>
    /// 本地升级
    /// </summary>
    public class BizUpgrade
    {
        private DalUpgrade upgrade = new DalUpgrade();

        public void Updata()
        {
            this.upgrade.UpdataLocalDb();
        }
    }
}
