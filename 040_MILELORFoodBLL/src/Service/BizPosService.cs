/*
 * Business layer for service-call records, each holding a desk, a call time, a handled flag, a
 * handler and a memo. It offers insert, delete, update, a bulk status update and a list query. All
 * data access goes through PosService, which builds a new implementation on every read based on
 * StaticModel.ISaliSrv. GetPageLst reads a DataTable and maps it in ToModel, where a non-blank
 * realdrNo replaces the backup desk number and name with the real desk and a name looked up
 * through Manager.DeskRoom.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using System.Data;
using MILELOR.Food.DAL.Service;
using MILELOR.Utility;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.Model.Static;
namespace MILELOR.Food.BLL.Service
{
    public class BizPosService : IBase<pos_serviceParam, BizResult>
    {
        #region 属性
        /// <summary>
        /// 接口实例
        /// </summary>
        protected IPosService PosService
        {
            // Nothing is cached: each use of PosService creates a fresh DAL object, so two calls
            // in one method use two instances.
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.DalPosService();
                }
                else
                {
                    return new DAL.Service.DalPosService();
                }
            }
        }
        #endregion
        #region override 覆盖重写基类

        /// <summary>
        /// 对象增加
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public override BizResult Insert(pos_serviceParam condition)
        {

            BizResult result = new BizResult();
            try
            {
                result.bResult = PosService.Service_Insert(condition);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 对象删除
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public override BizResult Delete(pos_serviceParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Only softid and branch_jg are passed, so the delete is keyed by company and
                // branch, not by a record id.
                result.bResult = PosService.Service_Delete(condition.softid, condition.branch_jg);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 对象更新
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public override BizResult Update(pos_serviceParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = PosService.Service_Update(condition);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public override PageQueryResult<pos_serviceParam> GetPageLst(pos_serviceParam condition)
        {

            PageQueryResult<pos_serviceParam> query = new PageQueryResult<pos_serviceParam>();
            try
            {
                PageQueryParam queryParam = new PageQueryParam();
                DataTable data = PosService.Service_Select(condition);
                
                if (data != null)
                {
                    // softid and branch_jg are passed on because ToModel needs them for the
                    // desk-name lookup.
                    query.LstResult = ToModel(data,condition.softid,condition.branch_jg);
                    query.bResult = true;
                }

            }
            catch (Exception ex)
            {
                query.bResult = false;
                query.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosService), ex);
            }
            return query;
        }

        private List<pos_serviceParam> ToModel(DataTable dt, int softid,string jg)
        {
            List<pos_serviceParam> lst = new List<pos_serviceParam>();
            // A null table, null Rows or zero rows all skip the loop and give an empty list.
            if (dt?.Rows?.Count > 0)
            {
                try
                {
                    pos_serviceParam model;
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new pos_serviceParam();
                        // Each column is copied only when it is present, so a narrower select
                        // leaves the other fields at their defaults.
                        if (dt.Columns.Contains("id"))
                        {
                            model.id = Utils.ToIntEx(dr["id"]);
                        }
                        if (dt.Columns.Contains("dr_no"))
                        {
                            // dr_no and dr_name are also stored in the _bak fields, which realdrNo
                            // below may overwrite.
                            model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                            model.dr_no_bak = Utils.ToStringEx(dr["dr_no"]);
                        }
                        if (dt.Columns.Contains("dr_name"))
                        {
                            model.dr_name = Utils.ToStringEx(dr["dr_name"]);
                            model.dr_name_bak = Utils.ToStringEx(dr["dr_name"]);
                        }
                        if (dt.Columns.Contains("call_date"))
                        {
                            // .Value throws when call_date cannot be converted; the catch below
                            // then stops the mapping and passes the error on to the caller.
                            model.call_date = Utils.ToDateTimeEx(dr["call_date"]).Value;
                        }
                        if (dt.Columns.Contains("is_handle"))
                        {
                            model.is_handle = Utils.ToStringEx(dr["is_handle"]);
                        }
                        if (dt.Columns.Contains("oper_id"))
                        {
                            model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                        }
                        if (dt.Columns.Contains("handel_date"))
                        {
                            // Unlike call_date, handel_date keeps the nullable result, so an empty
                            // handled time does not fail the row.
                            model.handel_date = Utils.ToDateTimeEx(dr["handel_date"]);
                        }
                        if (dt.Columns.Contains("memo"))
                        {
                            model.memo = Utils.ToStringEx(dr["memo"]);
                        }
                        if (dt.Columns.Contains("realdrNo"))
                        {
                            // Example: dr_no A01 with realdrNo " B02 " keeps dr_no as A01 but sets
                            // dr_no_bak to B02 and dr_name_bak to the name found for B02. A blank
                            // realdrNo leaves the plain copies of dr_no and dr_name.
                            string realdrNo = Utils.ToStringEx(dr["realdrNo"]);
                            realdrNo = string.IsNullOrEmpty(realdrNo) ? "" : realdrNo.Trim();
                            if (realdrNo != "")
                            {
                                model.dr_no_bak = realdrNo;
                                // One desk-name lookup runs for each row that has a real desk
                                // number, using the company and branch from the query condition.
                                model.dr_name_bak = Manager.DeskRoom.GetDeskName(new bi_deskroomParam() { softid = softid, branch_jg = jg, dr_no = realdrNo });
                            }
                        }
                        
                        lst.Add(model);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                    // The exception is logged here and rethrown, so GetPageLst logs it again and
                    // returns bResult false. Rows mapped before the failure are dropped.
                    throw;
                }
            }
            return lst;

        }
        #endregion

        #region 业务

        /// <summary>
        /// 更新呼叫器状态
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public BizResult AllUpdate(pos_serviceParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // This calls PosService.Update, a different DAL method from the Service_Update
                // used by Update.
                result.bResult = PosService.Update(condition);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        #endregion

        #region 调用方法
        public override object Comand(pos_serviceParam condition)
        {
            switch (condition.bizType)
            {
                // AllUpdateCallStatus routes to AllUpdate; every other bizType goes to the base
                // class.
                case BizType.AllUpdateCallStatus:
                    {
                        return AllUpdate(condition);
                    }
                default: return base.Comand(condition);
            }
        }
        #endregion
    }
}
