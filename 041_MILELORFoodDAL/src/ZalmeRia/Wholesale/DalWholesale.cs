using MILELOR.Food.Model;
using MILELOR.Food.Model.PaymentData;
using MILELOR.Food.Model.RetailManage;
using MILELOR.Food.Model.Wholesale;
using MILELOR.Utility.Encrypt;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Food.Model.InterfaceRetailManage;
using MILELOR.Food.Model.InterfaceDataModel;
using MILELOR.Food.DAL.Db;
using MILELOR.Utility;
using MILELOR.Food.Model.PosAndroidInterface;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.Model.CooperativeUnit;
using MILELOR.Food.DAL.ZalmeRia.ItemInfo;
using MILELOR.Food.Model.SystemData;
using MILELOR.Food.Model.EletricCard;
using MILELOR.Food.DAL.ZalmeRia.InterfaceManager;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ZalmeRia.Wholesale
{
    /// <summary>
    /// 批发
    /// </summary>
    public class DalWholesale
    {
        public DalWholesale()
        {

        }
    }
}
