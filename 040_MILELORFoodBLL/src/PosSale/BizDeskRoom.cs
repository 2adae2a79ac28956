/*
 * Manages dining tables for the POS by passing each read and write to Manager.DeskRoom. Insert,
 * BatchInsert, Update, Delete and GetPageLst wrap that call in try/catch, turning an exception
 * into a result with bResult false and the message in errMsg. After a successful insert, batch
 * insert, update or delete, a socket message tagged with the soft ID is sent under the POS app
 * key. Comand picks, by bizType, the per-status count, the single-table lookup built on
 * GetPageLst, or the name lookup.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 餐桌管理
    /// </summary>
    public class BizDeskRoom : MILELOR.Food.BLL.IBase<bi_deskroomParam, BizResult>
    {
        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <returns></returns>
        public string GetMaxNo(int softid)
        {
            // The manager's value is returned as is; there is no try/catch, so an exception
            // reaches the caller.
            return Manager.DeskRoom.GetMaxNo(softid);
        }

        /// <summary>
        /// 当前登录的营业点下有多少桌台
        /// </summary>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public override PageQueryResult<bi_deskroomParam> GetPageLst(bi_deskroomParam param)
        {
            PageQueryResult<bi_deskroomParam> objResult = new PageQueryResult<bi_deskroomParam>();
            try
            {
                // -1 is only a starting value, because the out argument must be assigned by the
                // manager call.
                int iTotalRecord = -1;
                var objModel = Manager.DeskRoom.GetPageLst(param, out iTotalRecord);
                // When the manager returns null, neither LstResult nor iPageSize is assigned here.
                if (objModel != null)
                {
                    objResult.LstResult = objModel;
                    // iPageSize receives the total record count from the out argument, not the
                    // number of rows on the page.
                    objResult.iPageSize = iTotalRecord;
                }

            }
            catch (Exception ex)
            {
                // The failure is reported in the result rather than thrown, and it is logged
                // against this type.
                objResult.bResult = false;
                objResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoom), ex);
            }
            return objResult;
        }

        public override BizResult Insert(bi_deskroomParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                Manager.DeskRoom.Add(criteria);
                obj.bResult = true;
                // Reached only when Add returned without throwing; the message carries the
                // caller's softid.
                SendSocketMessage1(string.Format("BizDeskRoom|Insert"), Utils.ToStringEx(criteria.softid), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoom), ex);
            }
            return obj;
        }

        /// <summary>
        /// Builds one table for each number from begin to end inclusive and saves them all with a
        /// single BatchAdd call; when begin is greater than end, the list passed on is empty. Each
        /// table takes its softid from SysParam.softId, not from an argument, and uses its number
        /// as dr_sort.
        /// </summary>
        public BizResult BatchInsert(int begin, int end, string drTypeNo, string saleArea, string branchJg, bool isZero, string memo)
        {
            BizResult obj = new BizResult();
            try
            {
                List<bi_deskroomParam> lst = new List<bi_deskroomParam>();
                for (int begIndex = begin; begIndex <= end; begIndex++)
                {
                    bi_deskroomParam param = new bi_deskroomParam();
                    param.softid = SysParam.softId;
                    param.dr_sort = begIndex;
                    param.drtype_no = drTypeNo;
                    // Name and number get the same string; with isZero, 7 becomes "0007", while
                    // 12345 stays "12345" because PadLeft never truncates.
                    param.dr_name = param.dr_no = isZero ? Utils.ToStringEx(begIndex).PadLeft(4, '0') : Utils.ToStringEx(begIndex);
                    param.branch_jg = branchJg;
                    param.salearea_no = saleArea;
                    param.dr_memo = memo;
                    lst.Add(param);
                }
                Manager.DeskRoom.BatchAdd(lst);
                obj.bResult = true;
                // The same Insert tag as for a single insert is sent, once for the whole batch,
                // after BatchAdd returns.
                SendSocketMessage1(string.Format("BizDeskRoom|Insert"), Utils.ToStringEx(SysParam.softId), SocketAppKey.POS);

            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoom), ex);
            }

            return obj;
        }

        public override BizResult Delete(bi_deskroomParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                // The table is found by softid, branch_jg and dr_no only; the other fields of
                // criteria are not used.
                Manager.DeskRoom.Delete(criteria.softid, criteria.branch_jg, criteria.dr_no);
                obj.bResult = true;
                SendSocketMessage1(string.Format("BizDeskRoom|Delete"), Utils.ToStringEx(criteria.softid), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoom), ex);
            }
            return obj;
        }

        public override BizResult Update(bi_deskroomParam criteria)
        {
            BizResult obj = new BizResult();
            try
            {
                Manager.DeskRoom.Update(criteria);
                obj.bResult = true;
                SendSocketMessage1(string.Format("BizDeskRoom|Update"), Utils.ToStringEx(criteria.softid), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoom), ex);
            }
            return obj;
        }

        public override BizResult Approve(bi_deskroomParam criteria)
        {
            throw new NotImplementedException();
        }
        //验证编码是否存在
        public bool Exists(int softid, string branchNo, string deskRoomNo)
        {
            // Checks a table number within one soft ID and branch, with no exception handling.
            return Manager.DeskRoom.Exists(softid, branchNo, deskRoomNo);
        }

        /// <summary>
        /// 验证该收银区域是否已经被使用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="saleAreaNo"></param>
        /// <returns></returns>
        public bool ExistsSaleArea(int softid, string branchNo, string saleAreaNo)
        {
            return Manager.DeskRoom.ExistsSaleArea(softid, branchNo, saleAreaNo);
        }

        /// <summary>
        /// 验证该桌台类型是否已经被使用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="drtypeNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool ExistsRoomType(int softid, string drtypeNo, string branchNo)
        {
            // branchNo is passed before drtypeNo, which is the reverse of this method's own
            // parameter order.
            return Manager.DeskRoom.ExistsRoomType(softid, branchNo, drtypeNo);
        }


        /// <summary>
        /// 获取一条餐桌信息
        /// </summary>
        /// <param name="condition">参数对象</param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroomParam> GetDeskModel(bi_deskroomParam condition)
        {
            // Reuses the paged query, so the filters in condition decide which table comes first.
            var result = GetPageLst(condition);
            if (result.LstResult != null)
            {
                // On an empty list FirstOrDefault gives null, so Result is null while the result
                // object is still returned; null comes back only when LstResult is null.
                result.Result = result.LstResult.FirstOrDefault();
                return result;
            }
            return null;
        }

        public string GetDeskName(bi_deskroomParam condition)
        {
            return Manager.DeskRoom.GetDeskName(condition);
        }

        public override object Comand(bi_deskroomParam condition)
        {
            // type27 gives the per-status counts, type9, single_query and oper give the
            // single-table lookup, and type116 gives the table name; any other bizType goes to the
            // base class's Comand.
            switch (condition.bizType)
            {
                case BizType.type27:
                    return GetDeskSum(condition);
                case BizType.type9:
                case BizType.single_query:
                case BizType.oper:
                    return GetDeskModel(condition);
                case BizType.type116:
                    return GetDeskName(condition);
            }
            return base.Comand(condition);
        }


        /// <summary>
        /// Turns each row of the manager's DataTable into a key/value pair, with desk_status as the
        /// key and total as the value, both as strings. A failure here is put in errMsg but, unlike
        /// the other methods, it is not logged.
        /// </summary>
        private PageQueryResult<DictionaryEx> GetDeskSum(bi_deskroomParam condition)
        {
            PageQueryResult<DictionaryEx> obj = new PageQueryResult<DictionaryEx>();
            List<DictionaryEx> lstdicEx = new List<DictionaryEx>();
            try
            {
                foreach (global::System.Data.DataRow item in Manager.DeskRoom.GetDeskSum(condition).Rows)
                {
                    lstdicEx.Add(new DictionaryEx()
                    {
                        key = Utils.ToStringEx(item["desk_status"]),
                        value = Utils.ToStringEx(item["total"])
                    });
                }
                obj.bResult = true;
                obj.LstResult = lstdicEx;
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
            }
            return obj;
        }

    }
}
