/*
 * Updata forwards to DalUpgrade.UpdataLocalDb through a DalUpgrade instance created with each
 * BizUpgrade object.
 */
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;


namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 数据更新 bll
    /// </summary>
    public class BizUpgrade
    {

        DalUpgrade upgrade = new DalUpgrade();

        public void Updata()
        {
            upgrade.UpdataLocalDb();
        }
        
    }
}
