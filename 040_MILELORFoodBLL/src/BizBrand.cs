/*
 * Business layer for brand records. Inserts, deletes, updates, existence checks and paged queries
 * are forwarded to Manager.Brand, and exceptions are converted into a BizResult with bResult
 * false, the exception message and a log entry.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// bi_brand
    /// </summary>
    public class BizBrand : IBase<bi_brandParam, BizResult>
    {
        /// <summary>
        /// Set by either constructor: the parameterless one creates a DalBrand, and the other
        /// stores the IDalBrand passed in.
        /// </summary>
        protected IDalBrand dalBrand;
        #region 构造函数
        public BizBrand()
        {
            dalBrand = new DalBrand();
        }

        public BizBrand(IDalBrand _dalBrand)
        {
            dalBrand = _dalBrand;
        }
        #endregion 构造函数
        #region IBase 成员
               

        public override BizResult Insert(bi_brandParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                // Success is reported once Add returns without throwing; its return value is not
                // consulted.
                Manager.Brand.Add(master);
                rlt.bResult = true;
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        public override BizResult Delete(bi_brandParam param)
        {
            BizResult rlt = new BizResult();
            try
            {
                // Brands are keyed by softid and brand_no.
                Manager.Brand.Delete(param.softid, param.brand_no);
            }
            catch (Exception ex)             
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        public override BizResult Update(bi_brandParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                // Unlike Insert, the flag here is the value that Update returns.
                rlt.bResult = Manager.Brand.Update(master);
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }

            return rlt;
        }

        /// <summary>
        /// 是否存在唯一标识
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="brandId"></param>
        /// <returns></returns>
        public bool Exists(int softid, string brandId)
        {
            // Checks whether brandId already exists under the given softid; exceptions are not
            // caught and reach the caller.
            return Manager.Brand.Exists(softid, brandId);
        }

        public override BizResult Approve(bi_brandParam param)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<bi_brandParam> GetPageLst(bi_brandParam criteria)
        {
            var rlt = new PageQueryResult<bi_brandParam>();
            try
            {
                int pageSize = -1;
                // The page size comes back through the out parameter and is stored in iPageSize.
                // The list is assigned exactly as returned.
                var Lst= Manager.Brand.GetPageLst(criteria, out pageSize);
                rlt.LstResult = Lst;
                rlt.iPageSize = pageSize;
                rlt.bResult = true;
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBrand), ex);
            }

            return rlt;
        }

        #endregion IBase 成员
    }

}
