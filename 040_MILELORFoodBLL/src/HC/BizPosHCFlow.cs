/*
 * Business-layer handler for pos_hcflow records that forwards work to Manager.PosSale,
 * Manager.HCManager and Manager.MasterManager and packs each answer into a BizResult or
 * PageQueryResult. Each method except Comand catches exceptions, logs them with Log.WriteLog and
 * reports the failure as bResult = false plus errMsg rather than rethrowing. Delete and Update
 * serve the IBase CRUD entry points. Comand dispatches on condition.bizType to the query methods
 * and falls back to the base Comand for any other type. IsHc_Status alone queries the database
 * directly, choosing the connection by StaticModel.ISaliSrv.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.HC
{
    public class BizPosHCFlow : IBase<pos_hcflow, BizResult>
    {
        /// <summary>
        /// 删除Sale_No，撤消单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(pos_hcflow condition)
        {
            BizResult result = new BizResult();
            try
            {
                // bResult becomes true whenever DeleteHCInfo returns without throwing; no value
                // from that call is inspected.
                Manager.PosSale.DeleteHCInfo(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Update(pos_hcflow condition)
        {
            BizResult result = new BizResult();
            try
            {
                // HCManager hands back a CommandInfo that decides the outcome: null means the work
                // is finished, while a non-null one leaves work for the caller.
                CommandInfo Command;
                //当输入参数不为NULL并且条件作废时，进入处理撤消函数，否则视为买单函数
                if (condition != null && condition.hc_status == "0")
                {
                    // A null condition fails this test, so it goes to HCManager.Update with the
                    // null passed on unchanged.
                    Command = Manager.HCManager.CancelHCUpdate(condition);
                }
                else
                {
                    Command = Manager.HCManager.Update(condition, true);
                }
                // Example: a null Command gives bResult true with oResult unset.
                if (Command == null)
                {
                    result.bResult = true;
                }
                else
                {
                    //当返回的Command.CommandText不为NULL时，将该CommandText作为返回值返回给调用处，调用出通过循环写入SQLite数据库。
                    //当Command.CommandText为NULL时，说明云端数据已增加完毕，直接返回True即可。
                    if (!string.IsNullOrEmpty(Command.CommandText))
                    {
                        result.oResult = Command.CommandText;
                    }
                    // bResult stays false even when CommandText is empty, so false here does not
                    // by itself signal an error; errMsg is only set on the catch path.
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public BizResult IsPayUp( pos_hcflow condition )
        {
            var result = new BizResult();
            result.bResult = false;
            try
            {
                // oResult carries whatever IspayUp_Settledate returns for the store softid and
                // sheet_no. bResult only reports that the call did not throw, not whether the
                // sheet is paid. A null condition throws here and is reported through errMsg.
                result.oResult = Manager.MasterManager.IspayUp_Settledate( condition.softid, condition.sheet_no );
                result.bResult =true;
            }
            catch ( Exception ex )
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog( GetType(), ex );
            }
            return result;
        }
        /// <summary>
        /// 按条件获取台位信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<pos_hcflow> GetPageLst(pos_hcflow condition)
        {
            PageQueryResult<pos_hcflow> result = new PageQueryResult<pos_hcflow>();
            try
            {
                int totalCount = -1;
                // totalCount starts at -1 and is overwritten through the out parameter.
                var data = Manager.HCManager.GetPageLst(condition, out totalCount);

                var lst = new List<pos_hcflow>();
                // The whole desk list is wrapped in one pos_hcflow row's DeskList, so LstResult
                // holds one element or none. When data is null, LstResult is an empty list,
                // iPageSize keeps its default and bResult is still true.
                if (data != null)
                {
                    var row = new pos_hcflow();
                    row.DeskList = data;
                    lst.Add(row);
                    // iPageSize carries HCManager's total count, not the size of LstResult, which
                    // is at most 1.
                    result.iPageSize = totalCount;
                }
                result.LstResult = lst;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosHCFlow), ex);
            }
            return result;
        }
        /// <summary>
        /// /// 获取数据库时间
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_hcflow> Select_HCInfoDate( pos_hcflow condition )
        {
            var result = new PageQueryResult<pos_hcflow>();
            try
            {
                // The returned object supplies both the dts table and iPageSize. When dts is null,
                // LstResult stays unset but iPageSize is still copied and bResult is still true.
                var data = Manager.PosSale.Select_HCInfoDate( condition );
                var dts = data.dts;
                if ( dts != null )
                {
                    // JsonHelp.DataTableChangeList turns each table row into one pos_hcflow item.
                    result.LstResult = JsonHelp.DataTableChangeList<pos_hcflow>( dts );
                }
                result.iPageSize = data.iPageSize;
                result.bResult = true;
            }
            catch ( Exception ex )
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog( typeof( BizPosHCFlow ), ex );
            }
            return result;
        }
        /// <summary>
        /// /// 获取成功上传的单据的历史
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_hcflow> GetHCDate(pos_hcflow condition)
        {
            PageQueryResult<pos_hcflow> result = new PageQueryResult<pos_hcflow>();
            try
            {
                // Here data is a DataTable itself. Its rows become bi_cookroomParam items stored
                // on the HCList of a single wrapper row, so LstResult has one element when data is
                // non-null and none otherwise.
                var data = Manager.PosSale.GetHCDate(condition);

                var lst = new List<pos_hcflow>();
                if (data != null)
                {
                    var row = new pos_hcflow();
                    row.HCList = JsonHelp.DataTableChangeList<bi_cookroomParam>(data);
                    lst.Add(row);
                }
                result.LstResult = lst;
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosHCFlow), ex);
            }
            return result;
        }

        /// <summary>
        /// 判断是否把整张单作废 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult IsHc_Status(pos_hcflow condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = false;
                // A null sheet_no becomes an empty string, and the value is passed through
                // MySqlHelper.EscapeString before it is placed inside quotes. sheet_sort and
                // softid are inserted in their string form.
                string sheetNo = MySqlHelper.EscapeString(condition.sheet_no ?? string.Empty);
                // Only rows with hc_status=1 count. The result is true when at least one such row
                // exists for the sheet and sort; for example, a sheet whose rows are all hc_status
                // 0 gives false.
                string sql = "select * from pos_hcflow where sheet_no='" + sheetNo + "' and sheet_sort=" +
                             condition.sheet_sort + " and hc_status=1";
                // With ISaliSrv set, the query also filters on softid and runs through a DbHelper
                // built for that softid. Otherwise it runs on DBHelperMySQL without a store
                // filter.
                if (StaticModel.ISaliSrv)
                {
                    sql = string.Format("select * from pos_hcflow where sheet_no='{0}' and sheet_sort={1} and hc_status=1 and softid={2}", sheetNo, condition.sheet_sort, condition.softid);
                    var dts = new DbHelper(condition.softid).QueryTable(sql);
                    if (dts != null && dts.Rows.Count > 0)
                    {
                        result.bResult = true;
                    }
                }
                else
                {
                    var dts = DBHelperMySQL.QueryTable(sql);
                    if (dts != null && dts.Rows.Count > 0)
                    {
                        result.bResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;

        }
        /// <summary>
        /// /// 获取成功上传的单据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_hcflow> GetHCInfoDate(pos_hcflow condition)
        {
            PageQueryResult<pos_hcflow> result = new PageQueryResult<pos_hcflow>();
            try
            {
                // Same pattern as Select_HCInfoDate: a null dts leaves LstResult unset, while
                // iPageSize is still copied and bResult is still true.
                var data = Manager.PosSale.GetHCInfoDate(condition);
                var dts = data.dts;
                if (dts != null)
                {
                    result.LstResult = JsonHelp.DataTableChangeList<pos_hcflow>(dts);
                }
                result.iPageSize = data.iPageSize;
                result.bResult = true;

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosHCFlow), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取台位、统带餐厅、附属餐厅等信息(转菜和修改台位的时候使用)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_hcflow> GetHCInfo(pos_hcflow condition)
        {
            PageQueryResult<pos_hcflow> result = new PageQueryResult<pos_hcflow>();
            try
            {
                // LstResult takes HCManager.GetHCInfo's list directly, without the single wrapper
                // row used by GetPageLst and GetHCDate.
                result.LstResult = Manager.HCManager.GetHCInfo(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosHCFlow), ex);
            }
            return result;
        }

        /// <summary>
        /// condition must be non-null because bizType is read outside any try. This switch catches
        /// nothing itself; each target method handles its own exceptions.
        /// </summary>
        public override object Comand(pos_hcflow condition)
        {
            switch (condition.bizType)
            {
                case BizType.获取数据库有但是远程数据库没有的单据:
                    return GetHCDate(condition);
                case BizType.获取数据库没有但是远程数据库有的单据:
                    return GetHCInfoDate(condition);
                case BizType.获取上传单据时间:
                    return Select_HCInfoDate(condition);
                case BizType.是否上传单据作废:
                    return IsHc_Status(condition);
                case BizType.获取台位统带附属合菜:
                    return GetHCInfo(condition);
                case BizType.是否付款:
                    return IsPayUp( condition );
                // Any bizType not listed here, including types for plain CRUD, goes to the IBase
                // default handling.
                default:
                    return base.Comand(condition);
            }
        }
    }
}
