/*
 * Issues sale sheet numbers that are not already in use, and checks whether the server can be
 * reached. GetSheetNo asks a shared BizSheetNo for a candidate number and tests it with
 * RocardExists. When the number is taken, it records the flow id through DalSheetNo and asks
 * again. The existence checks build SQL filters from SysPara values and count the matching rows
 * through DalCommon. NetPing pings the host of SysPara.svrAddr and falls back to a PosProxy
 * service call.
 */
using System;
using System.Text;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;
using MILELOR.Utility;

namespace MILELOR.Import.BLL
{
    public class BizCommon
    {
        /// <summary>
        /// Created on the first GetSheetNo call and reused afterwards, so every call shares one
        /// BizSheetNo.
        /// </summary>
        static BizSheetNo _sheetNo;
        public static string GetSheetNo(out string sLongSheetNo)
        {
            DalSheetNo sheet = new DalSheetNo();
            string _sheetNo_ = string.Empty;
            int flowId = 0;
            if (_sheetNo == null)
            {
                _sheetNo = new BizSheetNo();
            }

            _sheetNo_ = _sheetNo.GetSaleSheetNo(out sLongSheetNo, ref flowId);
            if (RocardExists(_sheetNo_))
            {
                // The candidate is already used, so a pos_t_sheetno row for this softid, branch,
                // terminal, date and flowId is added before retrying; if Add returns false, the
                // attempt ends with an exception.
                if (!sheet.Add(new pos_t_sheetno()
                {
                    softid = SysPara.softid,
                    branch_no = SysPara.BranchNo,
                    jh_no = SysPara.Jh,
                    oper_date = DateTimeEx.GetNowDate,
                    flow_id = flowId
                }))
                {
                    throw new Exception("单号生成失败,请重试!");
                }
                // The retry recurses with no limit until RocardExists reports the generated number
                // unused; the recursive call overwrites the out value.
                _sheetNo_ = GetSheetNo(out sLongSheetNo);
            }
            return _sheetNo_;
        }

        /// <summary>
        /// 判断小票是否已存在
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public static bool RocardExists(string sheet_no)
        {
            // A number counts as taken when any pos_v_master row for this softid holds it in
            // sheet_no or in org_sheet, so a number used as another sheet's original also blocks
            // it.
            int softid = SysPara.softid;
            StringBuilder where = new StringBuilder();
            where.AppendFormat("softid={0} and  (sheet_no='{1}' or org_sheet='{1}')", softid, EscapeSql(sheet_no));
            DalCommon.SetSheetnoEmpty(sheet_no);  //存储过程处理单号赋空异常
            int rows = DalCommon.GetCountRows("up", "pos_v_master", where.ToStringEx());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports whether pos_t_sheetno already holds any row for this softid, branch and terminal
        /// on the given oper_date.
        /// </summary>
        public static bool RocardFlowIdExists(string oper_date)
        {
            int softid = SysPara.softid;
            string branch_no = SysPara.BranchNo;
            string jh_no = SysPara.Jh;

            StringBuilder where = new StringBuilder();
            where.AppendFormat("softid={0} and branch_no={1} and jh_no={2} and oper_date='{3}'", softid, branch_no, jh_no, EscapeSql(oper_date));
            int rows = DalCommon.GetCountRows("up", "pos_t_sheetno", where.ToStringEx());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when the ICMP ping succeeds or, failing that, PosProxy.TestNet does; a null
        /// reply, a non-Success status, a malformed svrAddr or any ping exception all lead to the
        /// fallback.
        /// </summary>
        public static bool NetPing()
        {
            bool ping = false;
            System.Net.NetworkInformation.Ping png = null;
            try
            {
                //通过ping命令确定
                png = new System.Net.NetworkInformation.Ping();
                string ServiceUrl = SysPara.svrAddr;
                Uri url = new Uri(ServiceUrl);
                string host = url.Host;

                System.Net.NetworkInformation.PingReply response = png.Send(host);
                if (response == null)
                {
                    ping = false;
                }
                else
                {
                    if (response.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        ping = true;
                    }
                }


            }
            catch
            {
                ping = false;
            }
            finally
            {
                if (!ping)
                    ping = PosProxy.TestNet();
                png.Dispose();
                png.Dispose();
            }

            return ping;

        }

        /// <summary>
        /// 获取压缩类别
        /// </summary>
        public static string GetZipType()
        {
            string type = "zip";
            return type;
        }
    }
}
