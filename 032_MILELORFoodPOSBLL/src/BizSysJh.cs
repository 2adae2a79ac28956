/*
 * Queries and checks sys_jh records through the Cash_Jh query model. Each method sends through
 * AliSrvProxy or PosProxy depending on SysParam.IsCloudModel, and the methods differ only in the
 * bizType and the fields they set. Select takes the software id and branch from SysParam, while
 * the BizResult methods use the values the caller passes. The only shared state is the HardwareEx
 * instance, which IsValidJh uses to read the IP address and hardware identifiers. In the BizResult
 * methods an exception is only logged, so the caller gets the freshly constructed BizResult with
 * no errMsg set.
 */
namespace MILELOR.Food.POS.BLL
{
    using MILELOR.Food.Model;
    using MILELOR.SrvProxy;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;

    public class BizSysJh
    {
        /// <summary>
        /// Created with each BizSysJh and used only by IsValidJh.
        /// </summary>
        private HardwareEx hardwareEx = new HardwareEx();

        /// <summary>
        /// Requests page iPageIndex with a fixed page size of 200 and jh_zdflag "1". The rows are
        /// returned only when the reply's iPageSize is positive; otherwise, and after any
        /// exception, the empty list created at the top is returned.
        /// </summary>
        public List<sys_jh> Select(int softid, int iPageIndex)
        {
            List<sys_jh> list = new List<sys_jh>();
            PageQueryResult<sys_jh> result = null;
            string str = string.Empty;
            sys_jh param = new sys_jh {
                softid = SysParam.softId,
                branch_no = SysParam.BranchNo,
                iPageIndex = iPageIndex,
                iPageSize = 200,
                bizType = BizType.DataTable,
                jh_zdflag = "1"
            };
            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<sys_jh>(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<sys_jh>(pubQueryModel.Cash_Jh, param);
                }
                if (result.iPageSize > 0)
                {
                    list = result.LstResult;
                }
            }
            catch (Exception exception)
            {
                // result is still null when the proxy call itself throws, so this check stops the
                // handler from throwing again. A null reply makes result.iPageSize throw a
                // NullReferenceException, which also lands here.
                if (result != null)
                {
                    result.bResult = false;
                    result.errMsg = exception.Message;
                }
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return list;
        }

        public BizResult GetJhTerminal(int softId, string branchNo, string jhNo)
        {
            BizResult result = new BizResult();
            sys_jh param = new sys_jh {
                softid = softId,
                branch_no = branchNo,
                jh_no = jhNo,
                bizType = BizType.NotContain
            };
            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return result;
        }

        public BizResult IsValidJg(int softId, string branchNo)
        {
            BizResult result = new BizResult();
            sys_jh param = new sys_jh {
                softid = softId,
                branch_no = branchNo,
                bizType = BizType.NotEqual
            };
            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return result;
        }

        /// <summary>
        /// Uses sys_jhParam rather than sys_jh and BizType.LeftJoin, and also sends this machine's
        /// IP address and a terminal hash.
        /// </summary>
        public BizResult IsValidJh(int softId, string branchNo, string jhNo)
        {
            BizResult result = new BizResult();
            sys_jhParam param = new sys_jhParam {
                softid = softId,
                branch_no = branchNo,
                jh_no = jhNo,
                bizType = BizType.LeftJoin
            };
            try
            {
                // If GetIPAddress throws, or GetComputerName throws inside the fallback, the outer
                // catch logs it and no request is sent.
                param.jh_address = this.hardwareEx.GetIPAddress();
                try
                {
                    // The terminal value is the MD5 of the CPU ID, BIOS number and computer name
                    // joined together. If any of those reads throws, the value falls back to the
                    // MD5 of the computer name alone, so the same machine can produce two
                    // different jh_terminal values depending on whether the hardware reads
                    // succeeded.
                    param.jh_terminal = HashEncode.GetMD5(this.hardwareEx.GetCpuID() + this.hardwareEx.GetBIOSNumber() + this.hardwareEx.GetComputerName());
                }
                catch
                {
                    param.jh_terminal = HashEncode.GetMD5(this.hardwareEx.GetComputerName());
                }
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return result;
        }

        /// <summary>
        /// Differs from IsValidJg only in using BizType.GetCount.
        /// </summary>
        public BizResult GetJhQty(int softId, string branchNo)
        {
            BizResult result = new BizResult();
            sys_jh param = new sys_jh {
                softid = softId,
                branch_no = branchNo,
                bizType = BizType.GetCount
            };
            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return result;
        }

        /// <summary>
        /// Sends the jhTerminal the caller supplies, with BizType.SumAmt; no hardware is read here.
        /// </summary>
        public BizResult GetJhNo(int softId, string branchNo, string jhTerminal)
        {
            BizResult result = new BizResult();
            sys_jh param = new sys_jh {
                softid = softId,
                branch_no = branchNo,
                jh_terminal = jhTerminal,
                bizType = BizType.SumAmt
            };
            try
            {
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Cash_Jh, param);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysJh), exception);
            }
            return result;
        }
    }
}
