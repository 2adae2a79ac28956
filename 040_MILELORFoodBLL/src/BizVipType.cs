/*
 * Reads vip_typeinfo records from Manager.VipType in this process. GetPageLst, GetSingle and
 * Exists each start from a failure result with the text 查询失败 and switch to success only once the
 * manager call returns. An exception therefore leaves the failure in place, with its message
 * replaced by the exception text. Comand routes two business types to GetSingle and Exists, while
 * Approve, Delete, Insert and Update throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL
{
    public class BizVipType : IBase<vip_typeinfo, BizResult>
    {
        #region 1,Approve
        public override BizResult Approve(vip_typeinfo condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 2,Delete
        public override BizResult Delete(vip_typeinfo condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 3,GetPageLst
        /// <summary>
        /// 无分页格式代码
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<vip_typeinfo> GetPageLst(vip_typeinfo condition)
        {
            PageQueryResult<vip_typeinfo> rResult = new PageQueryResult<vip_typeinfo>();
            rResult.errMsg = "查询失败";
            rResult.bResult = false;
            try
            {
                List<vip_typeinfo> listVip_typeinfo = Manager.VipType.Get(condition.softid);
                // A null list counts as a failure without any exception and keeps the preset 查询失败
                // text; an empty list still counts as success.
                if (listVip_typeinfo != null)
                {
                    rResult.LstResult = listVip_typeinfo;
                    rResult.bResult = true;
                    rResult.errMsg = "查询成功";
                }
            }
            catch (Exception ex)
            {
                // Logged under the runtime type, so a subclass's failures are attributed to the
                // subclass.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                rResult.errMsg = ex.Message;
            }
            return rResult;
        }
        #endregion

        #region 4,Insert
        public override BizResult Insert(vip_typeinfo condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 5,Update
        public override BizResult Update(vip_typeinfo condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// 查询单个会员类别
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetSingle(vip_typeinfo condition)
        {
            BizResult rResult = new BizResult();
            rResult.errMsg = "查询失败";
            rResult.bResult = false;
            try
            {
                // Success does not depend on a match: if GetSingle returns null, oResult is null
                // while bResult is true.
                vip_typeinfo vip_typeinfoResult = Manager.VipType.GetSingle(condition.softid, condition.viptype_no);
                rResult.oResult = vip_typeinfoResult;
                rResult.errMsg = "查询成功";
                rResult.bResult = true;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                rResult.errMsg = ex.Message;
            }
            return rResult;
        }

        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult Exists(vip_typeinfo condition)
        {
            BizResult rResult = new BizResult();
            rResult.errMsg = "查询失败";
            rResult.bResult = false;
            try
            {
                // bResult only says the check ran without an exception. The Boolean answer is
                // assigned to rResult.B, so callers need that field, not bResult, to learn whether
                // the type exists.
                Boolean BExistsResult = Manager.VipType.Exists(condition.softid, condition.viptype_no);
                rResult.B = BExistsResult;
                rResult.errMsg = "查询成功";
                rResult.bResult = true;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                rResult.errMsg = ex.Message;
            }
            return rResult;
        }

        /// <summary>
        /// Only the two listed bizType values are answered here; any other value goes to
        /// base.Comand.
        /// </summary>
        public override object Comand(vip_typeinfo condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetItemImg:
                    return GetSingle(condition);
                case BizType.CheckBarCodeExists:
                    return Exists(condition);
                default:
                    return base.Comand(condition);
            }
        }


    }
}
