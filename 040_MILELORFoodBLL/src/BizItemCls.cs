/*
 * Business layer for item categories, reached through the ItemCls property. That property picks
 * the ZalmeRia data-access class when StaticModel.ISaliSrv is true and DalItemCls otherwise.
 * Writes and list queries wrap their outcome in BizResult or PageQueryResult, turning exceptions
 * into bResult false with the message. GetMaxClsNo builds the next category code from the highest
 * existing one under a parent. Comand routes by bizType to GetClsFlag, GetPosMenuLst or GetClsList
 * before falling back to the base dispatch.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// bi_cls
    /// </summary>
    public class BizItemCls : IBase<bi_clsParam, BizResult>
    {
        /// <summary>
        /// A new data-access object is created and ISaliSrv is read on every access. A change to
        /// the flag therefore applies from the next call, and no instance is kept between calls.
        /// </summary>
        protected IDalItemCls ItemCls
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalItemCls();
                }
                return new DalItemCls();
            }
        }

        #region IBase 成员

        public override BizResult Insert(bi_clsParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                // The flag is whatever Add returns; an exception gives false with the message and
                // a log entry.
                rlt.bResult = ItemCls.Add(master);
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemCls), ex);
            }

            return rlt;
        }

        public override BizResult Delete(bi_clsParam param)
        {
            BizResult rlt = new BizResult();
            try
            {
                // Categories are keyed by softid and cls_no.
                rlt.bResult = ItemCls.Delete(param.softid, param.cls_no);
            }
            catch (Exception ex)             
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemCls), ex);
            }

            return rlt;
        }

        public override BizResult Update(bi_clsParam master)
        {
            BizResult rlt = new BizResult();
            try
            {
                rlt.bResult = ItemCls.Update(master);
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemCls), ex);
            }

            return rlt;
        }

        /// <summary>
        /// 双击弹出主菜单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_clsParam> QueryMaster(bi_clsParam param)
        {
            // param is the filter for Get, and exceptions reach the caller.
            return ItemCls.Get(param);
        }
        public DataTable GetItemClsInfo(bi_clsParam param)
        {
            return ItemCls.GetItemClsInfo(param);
        }

        public bool Exists(int softid, string clsNo)
        {
            // Checks whether clsNo exists under the softid supplied by the caller.
            return ItemCls.Exists(softid, clsNo);
        }
        /// <summary>
        /// 根据输入的父编号取得自动生成的编码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="parent_no"></param>
        /// <returns></returns>
        public string GetMaxClsNo(int softid, string parent_no)
        {
            string rString = string.Empty;
            try
            {
                // The next code is the maximum plus one, padded to two characters: a maximum of 3
                // gives "04". From a maximum of 99 the result has three digits, since PadLeft
                // never shortens.
                rString = (ItemCls.GetMaxClsNo(softid, parent_no) + 1).ToStringEx().PadLeft(2, '0');
                if (!string.IsNullOrWhiteSpace(parent_no))
                {
                    // A parent is prefixed and the whole is padded to four. Parent "01" with "04"
                    // gives "0104", and parent "1" gives "104", which is padded to "0104".
                    rString = (parent_no + rString.ToStringEx()).PadLeft(4, '0');
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and an empty string is returned, so empty means "no code
                // generated".
                Log.WriteLog(typeof(BizItemCls), ex);
            }

            return rString;
        }

        public override BizResult Approve(bi_clsParam param)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<bi_clsParam> GetPageLst(bi_clsParam criteria)
        {
            var rlt = new PageQueryResult<bi_clsParam>();
            try
            {
                int pageSize = -1;
                var Lst=ItemCls.GetPageLst(criteria, out pageSize);
                // When the data layer returns null, LstResult and iPageSize keep their constructed
                // values and bResult is not set to true.
                if (Lst != null)
                {
                    rlt.LstResult = Lst;
                    rlt.iPageSize = pageSize;
                    rlt.bResult = true;
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return rlt;
        }

        public PageQueryResult<bi_clsParam> GetPosMenuLst(bi_clsParam criteria)
        {
            var rlt = new PageQueryResult<bi_clsParam>();
            try
            {
                int pageSize = -1;               
                // Same shape as GetPageLst but uses the POS menu query. On an exception the
                // message goes into errMsg without a log entry.
                var Lst = ItemCls.GetPosMenuLst(criteria, out pageSize);
                if (Lst != null)
                {
                    rlt.LstResult = Lst;
                    rlt.iPageSize = pageSize;
                    rlt.bResult = true;
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;                
            }

            return rlt;
        }

        public override object Comand(bi_clsParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.Get_Cls_ClsFlag_Info:
                    // softid is converted to a string for GetClsFlag, and pos_menu supplies the
                    // menu number.
                    return GetClsFlag(condition.softid.ToStringEx(), condition.pos_menu, condition.cls_no);
                case BizType.GetPosMenuLst:
                    return GetPosMenuLst(condition);
                case BizType.Get_Cls_Info_PageLst:
                    // Only softid from the condition is passed on, so other filter fields do not
                    // affect this command.
                    return GetClsList(condition.softid);
                default:
                   return base.Comand(condition);
            }
        }
        public BizResult GetClsFlag(string softid, string menuno, string cls_no)
        {
            var rlt = new BizResult();

            try
            {
                // oResult carries whatever GetClsFlag returns, and bResult becomes true once it
                // returns. On an exception bResult is false and the error is only logged.
                rlt.oResult = ItemCls.GetClsFlag(softid,menuno, cls_no);//通过菜单编号和菜单分类编号获取菜单分类标识
                rlt.bResult = true;
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                Log.WriteLog(typeof(BizItemCls), ex);
            }

            return rlt;
        }
        public PageQueryResult<bi_clsParam> GetClsList(int softid)
        {
            var rlt = new PageQueryResult<bi_clsParam>();
            try
            {
                int pageSize = -1;
                // Lists the categories for softid with the page size from the out parameter; a
                // null list leaves bResult not set to true, as in GetPageLst.
                var Lst = ItemCls.GetClsList(softid,out pageSize);
                if (Lst != null)
                {
                    rlt.LstResult = Lst;
                    rlt.iPageSize = pageSize;
                    rlt.bResult = true;
                }
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = ex.Message;
            }

            return rlt;
        }
        #endregion IBase 成员
    }
}
