/*
 * Business layer for cookroom and print-style settings. The static Select and Save methods pass
 * their arguments straight to DalCookroom and return its results unchanged. The two Upload methods
 * send a settings record to the POS server. They serialize it to JSON, encode it with the first
 * eight characters of SysPara.Key, hash the encoded text with MD5 and call PosProxy.NetRequest
 * with the full key, then parse the reply into a Result.
 */
using System;
using System.Data;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;


namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// POS系统管理
    /// </summary>
    public class BizCookroomManage
    {

        public static DataTable SelectCookroom(int softid, string branchno)
        {
            return DalCookroom.SelectCookroom(softid, branchno);
        }

        public static DataTable SelectCookroom(int softid, string branchno, string cookroom_no)
        {
            return DalCookroom.SelectCookroom(softid, branchno, cookroom_no);
        }


        public static DataTable SelectCookroom2(int softid, string branchno, string cookroom_no)
        {
            return DalCookroom.SelectCookroom2(softid, branchno, cookroom_no);
        }


        public static DataTable SelectPrintStyle(int softid)
        {
            return DalCookroom.SelectPrintStyle(softid);
        }

        public static DataTable SelectPrintStyle(int softid, string print_no)
        {
            return DalCookroom.SelectPrintStyle(softid, print_no);
        }


        public Result UploadPrintFormat(bi_printinfoParam param)
        {
            var result = new Result();

            // Result holds the transport reply and result holds the parsed server answer; only
            // result is returned, so when the request fails the caller gets a fresh Result and the
            // transport error is not passed on.
            var Result = new Result();

            try
            {
                var json = JsonHelp.ToString(param);
                // Substring(0, 8) throws if SysPara.Key has fewer than eight characters; the catch
                // below logs it and the default Result is returned.
                var svrJosn = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                var md5 = HashEncode.GetMD5(svrJosn);

                Result = PosProxy.NetRequest(Condition.PrintFormat, svrJosn, md5, SysPara.Key);

                // Only a successful transport reply is parsed; its oResult text is deserialized as
                // another Result that carries the server's own verdict.
                if (Result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(Result.oResult.ToStringEx());
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }

            return result;
        }


        public Result UploadKitchenStyle(bi_cookroomParam param)
        {
            var result = new Result();

            var Result = new Result();

            try
            {
                var json = JsonHelp.ToString(param);
                // Same sequence as UploadPrintFormat, differing only in the parameter type and
                // Condition.KitchenStyle.
                var svrJosn = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                var md5 = HashEncode.GetMD5(svrJosn);

                Result = PosProxy.NetRequest(Condition.KitchenStyle, svrJosn, md5, SysPara.Key);

                if (Result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(Result.oResult.ToStringEx());
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizCookroomManage), ex);
            }

            return result;
        }


        public static bool SaveCookroom(bi_cookroomParam model)
        {
            return DalCookroom.SaveCookroom(model);
        }

        public static bool SavePrintFormat(bi_printinfoParam model)
        {
            return DalCookroom.SavePrintFormat(model);
        }

        public static DataTable SelectCookroom(DataTable dt)
        {

            return DalCookroom.SelectCookroom(dt);
        }

        public static DataTable SelectCookroom_no2(DataTable dt)
        {
            return DalCookroom.SelectCookroom_no2(dt);
        }
    }
}
