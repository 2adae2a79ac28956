/*
 * Reads advertisement lists by passing the condition to Manager.AdvertisementManager.GetPageLst
 * and returning its result unchanged.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.ZalmeRia.Advertisement
{
    /// <summary>
    /// 广告类
    /// </summary>
    public class DalAdvertisement : AdvertisementCommon, IDalAdvertisement
    {
        public List<add_metaParam> GetPageLst(add_metaParam condition)
        {
            try
            {
                // SqlException and every other exception both propagate to the caller; nothing is
                // logged or swallowed here.
                return Manager.AdvertisementManager.GetPageLst(condition);
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
