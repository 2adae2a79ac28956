/*
 * Maintains cashier sale areas through Manager.SaleArea. Insert, Update and Delete report success
 * or an exception message in a BizResult, with no logging and no socket message. Reads go through
 * GetPageLst, and GetModel and GetSaleArea take the first row of that page. Comand sends EDIT,
 * type9, queryOrder and oper to GetSaleArea.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Linq;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 收银区域 增删改
    /// </summary>
    public class BizSaleArea : MILELOR.Food.BLL.IBase<bi_saleareaParam, BizResult>
    {
        public override BizResult Insert(bi_saleareaParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                Manager.SaleArea.Add(criteria);
                obj.bResult = true;
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
            }
            return obj;
        }

        public override BizResult Delete(bi_saleareaParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                // The area is identified by softid, branch_jg and salearea_no; no other field of
                // criteria is used.
                Manager.SaleArea.Delete(criteria.softid, criteria.branch_jg, criteria.salearea_no);
                obj.bResult = true;
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
            }
            return obj;
        }

        public override BizResult Update(bi_saleareaParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                Manager.SaleArea.Update(criteria);
                obj.bResult = true;
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
            }
            return obj;
        }

        public override BizResult Approve(bi_saleareaParam criteria)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 验证编码是否存在
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="salearea_no">收银区域号</param>
        /// <returns></returns>
        public bool Exists(int softid, string salearea_no)
        {
            // Unlike Delete, this check takes no branch, only the soft ID and area number.
            return Manager.SaleArea.Exists(softid, salearea_no);
        }

        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <returns></returns>
        public string GetMaxNo(int softid)
        {
            return Manager.SaleArea.GetMaxNo(softid);
        }

        public global::System.Data.DataTable GetPageDataTable(bi_saleareaParam param)
        {
            // Returns the manager's DataTable as is, with no exception handling.
            return Manager.SaleArea.GetPageDataTable(param);
        }
        /// <summary>
        /// 分页获取收银区域
        /// </summary>
        /// <param name="param">传入参数</param>
        /// <returns></returns>
        public override PageQueryResult<bi_saleareaParam> GetPageLst(bi_saleareaParam param)
        {
            PageQueryResult<bi_saleareaParam> objResult = new PageQueryResult<bi_saleareaParam>();
            try
            {
                int iTotalRecord = -1;
                var objModel = Manager.SaleArea.GetPageLst(param, out iTotalRecord);
                // bResult is set to true only when the manager returns a list.
                if (objModel != null)
                {
                    objResult.LstResult = objModel;
                    // iPageSize holds the total record count from the out argument.
                    objResult.iPageSize = iTotalRecord;
                    objResult.bResult = true;
                }

            }
            catch (Exception ex)
            {
                objResult.bResult = false;
                objResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex.Message);
            }
            return objResult;
        }
        /// <summary>
        /// 获取一条收银区域信息
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <param name="saleAreaNo">收银区域号</param>
        /// <returns></returns>
        public bi_saleareaParam GetModel(int softid, string saleAreaNo)
        {
            // Only softid and salearea_no are set, so every other filter field keeps the value it
            // has in a new bi_saleareaParam.
            var result = GetPageLst(new bi_saleareaParam()
            {
                softid = softid,
                salearea_no = saleAreaNo
            });

            if (result.LstResult != null)
            {
                // Gives null on an empty page as well as when LstResult is null.
                return result.LstResult.FirstOrDefault();

            }
            return null;
        }
        public PageQueryResult<bi_saleareaParam> GetSaleArea(bi_saleareaParam param)
        {
            var result = GetPageLst(param);
            if (result.LstResult != null)
            {
                // Result holds the first area of the page, or null on an empty page; the method
                // returns null only when LstResult is null.
                result.Result = result.LstResult.FirstOrDefault();
                return result;
            }
            return null;
        }

        public override object Comand(bi_saleareaParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.EDIT:
                case BizType.type9:
                case BizType.queryOrder:
                case BizType.oper:
                    return this.GetSaleArea(condition);
            }
            return base.Comand(condition);
        }

    }
}
