/*
 * Forwards bi_sectinfoParam operations to Manager.SectInfo and turns exceptions into logged
 * BizResult failures. After a database update, Update also sends a socket message tagged with the
 * store softid under the POS app key. GetPageLst maps the manager's DataTable into models through
 * DataRowToModels.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizSectInfo : IBase<bi_sectinfoParam, BizResult>
    {
        public override BizResult Insert(bi_sectinfoParam condition)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.SectInfo.Add(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSectInfo), ex);
            }
            return result;
        }

        public override BizResult Delete(bi_sectinfoParam condition)
        {
            var result = new BizResult();
            try
            {
                // The store and sect_no identify the row to delete; other fields of condition are
                // ignored here.
                result.bResult = Manager.SectInfo.Delete(condition.softid, condition.sect_no);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSectInfo), ex);
            }
            return result;
        }

        public override BizResult Update(bi_sectinfoParam condition)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.SectInfo.Update(condition);
                // The message is sent after SectInfo.Update returns, whether it returned true or
                // false; if Update throws, no message goes out. If the send throws, the catch sets
                // bResult false even though the update has already run.
                SendSocketMessage1("bi_sect|Update", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSectInfo), ex);
            }
            return result;
        }

        public override PageQueryResult<bi_sectinfoParam> GetPageLst(bi_sectinfoParam criteria)
        {
            var result = new PageQueryResult<bi_sectinfoParam>();
            // There is no try/catch here, so exceptions from SectInfo.GetPageLst or from the row
            // mapping reach the caller, and bResult is never set on this path.
            var data = Manager.SectInfo.GetPageLst(criteria);
            result.LstResult = DataRowToModels(data.dts);
            result.iPageSize = data.iPageSize;
            return result;
        }

        /// <summary>
        /// The check uses sect_no alone, without softid. Failures are logged and reported as false.
        /// </summary>
        public bool Exists(string sect_no)
        {
            bool result = false;
            try
            {
                result = Manager.SectInfo.Exists(sect_no);
            }
            catch (Exception ex)
            {
                result = false;
                Log.WriteLog(typeof(BizSectInfo), ex);
            }
            return result;
        }

        /// <summary>
        /// 将数据转换成实体对象集
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        private List<bi_sectinfoParam> DataRowToModels(DataTable dts)
        {
            var list = new List<bi_sectinfoParam>();
            bi_sectinfoParam _model = null;
            // dts must be non-null, and each row must have the sect_no, sect_name, sect_memo and
            // start_time columns, otherwise an exception is thrown. Only those four fields are
            // filled; softid and every other property keep their defaults.
            foreach (DataRow row in dts.Rows)
            {
                _model = new bi_sectinfoParam();
                _model.sect_no = row["sect_no"].ToStringEx();
                _model.sect_name = row["sect_name"].ToStringEx();
                _model.sect_memo = row["sect_memo"].ToStringEx();
                // start_time is converted with the ToDateTime extension; the text fields use
                // ToStringEx.
                _model.start_time = row["start_time"].ToDateTime();
                list.Add(_model);
            }
            return list;
        }
    }
}
