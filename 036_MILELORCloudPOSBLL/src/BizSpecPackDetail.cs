/*
 * Fetches the items that make up a pack by its master id, limiting the data-layer query to the
 * current SysPara.softid.
 */
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;


namespace MILELOR.Cloud.POS.BLL
{
    public class BizSpecPackDetail
    {
        DalSpecPackDetail dalPackDetail = new DalSpecPackDetail();
        

        public List<bi_item> GetPackDetailModels(int masterId)
        {
          return  dalPackDetail.GetPackDetailModels( SysPara.softid,masterId);
        }
    }
}
