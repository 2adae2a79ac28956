/*
 * Serves item pictures from Manager.ItemImg with no ISaliSrv check, so both lookups run in this
 * process. GetItemImg converts the condition's ids with Utils.ToIntEx and puts whatever the
 * manager returns into oResult. GetPageLst returns a list plus the page size the manager reports.
 * Comand routes the GetItemImg business type to GetItemImg.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.BLL
{
    public class BizDownItemImg : IBase<bi_picParam, BizResult>
    {
        #region 1,Insert
        public override BizResult Insert(bi_picParam condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 2,Delete
        public override BizResult Delete(bi_picParam condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 3,Update
        public override BizResult Update(bi_picParam condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 4,Approve
        public override BizResult Approve(bi_picParam condition)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 8,GetItemImg
        /// <summary>
        /// 获取菜品图片
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual BizResult GetItemImg(bi_picParam condition)
        {
            BizResult rResult = new BizResult();
            try
            {
                // pic_sort is read through .Value, so a null pic_sort throws
                // InvalidOperationException, which the catch turns into a failed result.
                rResult.oResult
                    = Manager.ItemImg.GetItemImg(Utils.ToIntEx(condition.softid), Utils.ToIntEx(condition.item_id), condition.pic_sort.Value);
                rResult.bResult = true;
                rResult.errMsg = "获取成功";
            }
            catch (Exception ex)
            {
                rResult.bResult = false;
                // Callers see only the fixed failure text; the exception details go to the log
                // alone.
                rResult.errMsg = "获取失败";
                Utility.Log.WriteLog(typeof(BizDownItemImg), ex);
            }
            return rResult;
        }

        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<bi_picParam> GetPageLst(bi_picParam condition)
        {
            PageQueryResult<bi_picParam> rResult = new PageQueryResult<bi_picParam>();
            try
            {
                PageQueryResult pageImg = null;
                rResult.LstResult
                         = Manager.ItemImg.GetPageLst(condition, out pageImg);
                // iPageSize is copied only when the manager supplied a paging object; otherwise it
                // keeps its default.
                if (pageImg != null)
                {
                    rResult.iPageSize = pageImg.iPageSize;
                }
                rResult.bResult = true;
            }
            catch (Exception ex)
            {
                // Unlike GetItemImg, a failure here is not logged; only the exception message is
                // returned in errMsg.
                rResult.bResult = false;
                rResult.errMsg = ex.Message;
            }
            return rResult;
        }
        #endregion

        public override object Comand(bi_picParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetItemImg:
                    return GetItemImg(condition);
                default:
                    return base.Comand(condition);
            }
        }

    }
}
