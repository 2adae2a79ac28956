/*
 * Connects payment-method requests to the data layer in Manager.DalPayTmpInfo and turns each call
 * into a BizResult or a PageQueryResult whose bResult and errMsg report the outcome. Each data
 * method has the same shape: it calls the data layer inside try, copies the return value into the
 * result, and on any exception sets bResult to false, keeps ex.Message and writes the exception to
 * the log. Requests arrive through Comand, which routes on condition.bizType. The plain methods
 * return only a flag, and the AndReurn methods also carry the list the data layer hands back in
 * LstResult.
 */
using MILELOR.Food.DAL;
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// Methods that act on a single entry pass softid together with pay_way to the data layer.
    /// RestoreDefault and RestoreDefaultAndReurn pass only softid, and the list, add, update and
    /// hot-key methods pass the whole condition object.
    /// </summary>
    public class BizPayTmpInfo : IBase<bi_payinfotmpParam, BizResult>
    {
        #region 方法层
        /// <summary>
        /// Only softid and pay_way reach the data layer, so other fields of condition have no
        /// effect here. errMsg is assigned only in the catch, so a false bResult without errMsg is
        /// the data layer's own return value, and a false with errMsg means an exception was
        /// thrown.
        /// </summary>
        public override BizResult Delete(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.Delete(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                // The whole exception object goes to the log under this class's type, while the
                // caller receives only its message text.
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// The whole condition goes to GetPay, and the returned list is placed in LstResult. This
        /// method sets no other field of the result, so any paging has to come from what the data
        /// layer reads out of condition.
        /// </summary>
        public override PageQueryResult<bi_payinfotmpParam> GetPageLst(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.GetPay(condition);
                bizResult.LstResult = lstInfo;

                // bResult becomes true only after LstResult has been assigned, so a true result
                // always comes with whatever the data layer returned, which may be an empty list.
                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 收款方式列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> GetLst(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // GetAllPay is called here instead of the GetPay used by GetPageLst; both receive
                // the full condition. This is the method that Comand selects for PAYINFO_GetLst.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.GetAllPay(condition);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 插入并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> InsertAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // The insert and the list retrieval happen in one data-layer call. If that call
                // throws, LstResult is never assigned and bResult is false, so callers must check
                // bResult before reading the list.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.InsertAndReurn(condition);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 更新并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> UpdateAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // Unlike Delete or MoveUp, this passes the whole condition to the data layer
                // rather than just softid and pay_way.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.UpdateAndReurn(condition);
                bizResult.LstResult = lstInfo;
                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 修改或插入
        /// </summary>
        /// <returns></returns>
        public BizResult AddOrUpdate(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // bResult is the data layer's boolean as returned; nothing in this method decides
                // between adding and updating, so that choice is made inside DalPayTmpInfo.
                bizResult.bResult = Manager.DalPayTmpInfo.AddOrUpdate(condition);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// This is the list-returning form of AddOrUpdate and is reached through
        /// PAYINFO_AddOrUpdateAndReturn; success and failure are reported the same way as in the
        /// other AndReurn methods.
        /// </summary>
        public PageQueryResult<bi_payinfotmpParam> AddOrUpdateAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.AddOrUpdateAndReurn(condition);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// 删除并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> DeleteAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // Like Delete, this forwards only softid and pay_way, and the list from the data
                // layer goes to LstResult.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.DeleteAndReurn(condition.softid, condition.pay_way);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// /恢复默认并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> RestoreDefaultAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // Only softid is forwarded, so condition.pay_way is ignored and nothing in this
                // method limits the restore to a single payment method.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.RestoreDefaultAndReurn(condition.softid);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// 设置并返回快捷键并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetHotKeyAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // The whole condition is passed, so whatever the data layer needs for the key
                // assignment is read from the condition object itself rather than from separate
                // arguments.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.SetHotKeyAndReurn(condition);
                bizResult.LstResult = lstInfo;

                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 上移位置并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> MoveUpAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // The entry to move is named by softid and pay_way alone. On success the data
                // layer's list is returned in LstResult; on an exception LstResult is left
                // unassigned.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.MoveUpAndReurn(condition.softid, condition.pay_way);
                bizResult.LstResult = lstInfo;
                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 下移位置并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> MoveDownAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // This mirrors MoveUpAndReurn and uses the same two identifying fields; only the
                // data-layer method differs.
                List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.MoveDownAndReurn(condition.softid, condition.pay_way);
                bizResult.LstResult = lstInfo;
                bizResult.bResult = true;
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// This overrides the base Insert, and Comand reaches it through BizType.Add rather than a
        /// PAYINFO value. bResult is the data layer's return value.
        /// </summary>
        public override BizResult Insert(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.Insert(condition);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// The whole condition goes to DalPayTmpInfo.Update, and its boolean becomes bResult.
        /// Comand has no case that routes here, so only a direct call or the base class's dispatch
        /// reaches this method.
        /// </summary>
        public override BizResult Update(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.Update(condition);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// Comand maps PAYINFO_RestoreDefaultd here. As in the list-returning form, only softid is
        /// forwarded.
        /// </summary>
        public BizResult RestoreDefault (bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.RestoreDefault(condition.softid);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// The full condition goes to the data layer, as in SetHotKeyAndReurn, but only the boolean
        /// outcome is returned.
        /// </summary>
        public BizResult SetHotKey(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.SetHotKey(condition);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        public BizResult MoveUp(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // A false bResult with no errMsg comes from the data layer's return value and not
                // from an exception.
                bizResult.bResult = Manager.DalPayTmpInfo.MoveUp(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        public BizResult MoveDown(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // This mirrors MoveUp, with the same softid and pay_way arguments and the same
                // meaning of a false bResult.
                bizResult.bResult = Manager.DalPayTmpInfo.MoveDown(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        /// <summary>
        /// Here bResult carries the answer to the query as well as the outcome. A false result can
        /// mean the entry is not a system one or that an exception occurred, and only errMsg, set
        /// in the catch, tells the two apart.
        /// </summary>
        public BizResult IsSystem(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.IsSystem(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }

        public BizResult SetDisplay(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // A non-empty pay_way targets one payment method, and a null or empty pay_way
                // calls the softid-only overload instead. For example, pay_way = null fails the
                // first test and leads to SetDisplay(softid).
                if (!string.IsNullOrEmpty(condition.pay_way) && condition.pay_way != "")
                {
                    bizResult.bResult = Manager.DalPayTmpInfo.SetDisplay(condition.softid, condition.pay_way);
                }
                else
                {
                    bizResult.bResult = Manager.DalPayTmpInfo.SetDisplay(condition.softid);
                }                
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 设置显示并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetDisplayAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // The same pay_way test as in SetDisplay picks the overload; both branches store
                // the returned list and set bResult to true.
                if (!string.IsNullOrEmpty(condition.pay_way) && condition.pay_way != "")
                {
                    List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.SetDisplayAndReurn(condition.softid, condition.pay_way);
                    bizResult.LstResult = lstInfo;

                    bizResult.bResult = true;
                }
                else
                {
                    List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.SetDisplayAndReurn(condition.softid);
                    bizResult.LstResult = lstInfo;

                    bizResult.bResult = true;
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 设置隐藏
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SetHidden(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                // A pay_way of null or empty text selects the overload that takes softid alone;
                // any other value hides the single entry named by softid and pay_way.
                if (!string.IsNullOrEmpty(condition.pay_way) && condition.pay_way != "")
                {
                    bizResult.bResult = Manager.DalPayTmpInfo.SetHidden(condition.softid, condition.pay_way);
                }
                else
                {
                    bizResult.bResult = Manager.DalPayTmpInfo.SetHidden(condition.softid);
                }                
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// 设置隐藏并返回
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_payinfotmpParam> SetHiddenAndReurn(bi_payinfotmpParam condition)
        {
            PageQueryResult<bi_payinfotmpParam> bizResult = new PageQueryResult<bi_payinfotmpParam>();
            try
            {
                // The overload is picked by the same test as in SetHidden. An exception in either
                // branch leaves LstResult unassigned.
                if (!string.IsNullOrEmpty(condition.pay_way) && condition.pay_way != "")
                {
                    List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.SetHiddenAndReurn(condition.softid, condition.pay_way);
                    bizResult.LstResult = lstInfo;

                    bizResult.bResult = true;
                }
                else
                {
                    List<bi_payinfotmpParam> lstInfo = Manager.DalPayTmpInfo.SetHiddenAndReurn(condition.softid);
                    bizResult.LstResult = lstInfo;

                    bizResult.bResult = true;
                }
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        /// <summary>
        /// As with IsSystem, bResult is the answer to the query, so a missing entry and a thrown
        /// exception both yield false; only errMsg separates them.
        /// </summary>
        public BizResult Exists(bi_payinfotmpParam condition)
        {
            BizResult bizResult = new BizResult();
            try
            {
                bizResult.bResult = Manager.DalPayTmpInfo.Exists(condition.softid, condition.pay_way);
            }
            catch (Exception ex)
            {
                bizResult.bResult = false;
                bizResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPayTmpInfo), ex);
            }
            return bizResult;
        }
        #endregion

        #region 广播
        /// <summary>
        /// The request is routed on condition.bizType to the matching method, and its result is
        /// returned typed as object. Callers must cast to BizResult or to
        /// PageQueryResult&lt;bi_payinfotmpParam&gt; according to the bizType they sent, because
        /// the AndReturn cases return the list-carrying type.
        /// </summary>
        public override object Comand(bi_payinfotmpParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.PAYINFO_GetLst:
                    return GetLst(condition);
                // The generic BizType.Add value, not a PAYINFO value, selects Insert.
                case BizType.Add:
                    return Insert(condition);
                case BizType.PAYINFO_RestoreDefaultd:
                    return RestoreDefault(condition);
                case BizType.PAYINFO_SetHotKey:
                    return SetHotKey(condition);
                case BizType.PAYINFO_MoveUp:
                    return MoveUp(condition);
                case BizType.PAYINFO_MoveDown:
                    return MoveDown(condition);
                case BizType.PAYINFO_IsSystem:
                    return IsSystem(condition);
                case BizType.PAYINFO_SetDisplay:
                    return SetDisplay(condition);
                case BizType.PAYINFO_SetHidden:
                    return SetHidden(condition);
                case BizType.PAYINFO_Exists:
                    return Exists(condition);
                case BizType.PAYINFO_InsertAndReturn:
                    return InsertAndReurn(condition);
                case BizType.PAYINFO_UpdateAndReturn:
                    return UpdateAndReurn(condition);
                case BizType.PAYINFO_AddOrUpdate:
                    return AddOrUpdate(condition);
                case BizType.PAYINFO_AddOrUpdateAndReturn:
                    return AddOrUpdateAndReurn(condition);
                case BizType.PAYINFO_DeleteAndReturn:
                    return DeleteAndReurn(condition);
                case BizType.PAYINFO_RestoreDefaultdAndReturn:
                    return RestoreDefaultAndReurn(condition);
                case BizType.PAYINFO_SetHotKeyAndReturn:
                    return SetHotKeyAndReurn(condition);
                case BizType.PAYINFO_MoveUpAndReturn:
                    return MoveUpAndReurn(condition);
                case BizType.PAYINFO_MoveDownAndReturn:
                    return MoveDownAndReurn(condition);
                case BizType.PAYINFO_SetDisplayAndReturn:
                    return SetDisplayAndReurn(condition);
                case BizType.PAYINFO_SetHiddenAndReturn:
                    return SetHiddenAndReurn(condition);
                // bizType values not listed above, including those for Update, Delete and
                // GetPageLst, are handed to the base class's Comand.
                default:
                    return base.Comand(condition);
            }
        }
        #endregion
    }
}
