/*
 * Binds the IBase contract to sys_roleParam criteria and BizResult results. Each of the five
 * overrides throws NotImplementedException for any argument, so a caller going through this type
 * receives an exception rather than a result object.
 */
using System;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 职员信息
    /// </summary>
    public class BizCust : IBase<sys_roleParam, BizResult>
    {
        #region 1,Insert
        public override BizResult Insert(sys_roleParam criteria)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 2,Delete
        public override BizResult Delete(sys_roleParam criteria)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 3,Update
        public override BizResult Update(sys_roleParam criteria)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 4,Approve
        public override BizResult Approve(sys_roleParam criteria)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 5,GetPageLst
        public override PageQueryResult<sys_roleParam> GetPageLst(sys_roleParam criteria)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
