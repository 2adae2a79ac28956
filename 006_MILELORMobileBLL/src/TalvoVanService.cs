/*
 * Requests a one-click registration from a remote service and turns the reply into account
 * settings for the caller. GetWeiServiceSetup reads a system variable with the given connection
 * string, checks that it and the dog number are present, then calls GetPubRegInfo. GetPubRegInfo
 * builds an "AutoRegPtInc" command, posts it as JSON to the URL from Utils.WeiUrl, and
 * deserializes the reply into an AutoRegResult. The outcome goes back through out parameters and a
 * message string.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{

    public class TalvoVanService
    {
        public AutoRegResult GetPubRegInfo(string dogNo, string db_ver,string dbname, string conStr)
        {
            // The result starts as a new object, so callers get a non-null value even when the
            // post returns nothing.
            AutoRegResult reuslt = new AutoRegResult();
            string errmsg = string.Empty;

            AtuoReg atuo = new AtuoReg();
            atuo.cmd = "AutoRegPtInc";
            atuo.token = Utils.token;
            atuo.version = "1";
            atuo.pageNo = 1;
            atuo.onePageNum = 10;
            atuo.Params = new AutoRegParam { dog_ver = dogNo, db_ver = db_ver, dbname=dbname };

            Log.WriteLog(GetType(), "一键注册：" + Utils.WeiUrl() + "  , " + JsonHelp.ToString(atuo.Params));
            string postData = new Post().Http(JsonHelp.ToString(atuo), Utils.WeiUrl(), ref errmsg);

            // An empty or whitespace reply skips parsing; only the errmsg from Http is copied into
            // resultNote, and result keeps its default value.
            if (!string.IsNullOrWhiteSpace(postData))
            {
                try
                {
                    reuslt = JsonHelp.ToObject<AutoRegResult>(postData);
                }
                catch (Exception ep)
                {
                    Log.WriteLog(GetType(), "一键注册异常:" + postData);
                    Log.WriteLog(GetType(), ep.ToString());
                    reuslt.resultNote = ep.Message;
                    // A reply that cannot be parsed is marked with result 2 and the exception
                    // message.
                    reuslt.result = 2;
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    reuslt.resultNote = errmsg;
                }
            }
            return reuslt;

        }

        /// <summary>
        /// 获取微服务信息
        /// </summary>
        /// <param name="conStr">数据库连接串</param>
        /// <param name="dogNo">加密狗</param>
        /// <param name="msg">提醒消息提示</param>
        public bool GetWeiServiceSetup(string conStr,string dogNo,string dbName, out string msg, out string weiPath1, out string weiSoftid, out string weiSoftName, out string weiPwd)
        {
            // All out values are cleared first, so every early return leaves them empty.
            msg = string.Empty;
            weiPath1 = string.Empty;
            weiSoftid = string.Empty;
            weiSoftName = string.Empty;
            weiPwd = string.Empty;
           
            // db_ver comes from the hq_clearround row of sys_t_system; a missing row or empty
            // value stops here before any network call.
            string db_ver = UtilityHandler.ToStringEx( DbHelperSQL.GetSingle(" SELECT sys_var_value FROM sys_t_system where sys_var_id  = 'hq_clearround' ", conStr));
            if (string.IsNullOrWhiteSpace(db_ver))
            {
                msg = "未获取到数据库配置信息，请先在【账套设置】进行管理配置";
                return false;
            }
            if (string.IsNullOrWhiteSpace(dogNo))
            {
                msg = "未获取到加密狗信息，请先注册绑定加密狗服务";
                return false;
            }
            try
            {
                AutoRegResult reuslt = GetPubRegInfo(dogNo,db_ver,dbName,conStr);
                // Only the exact note "Success" fills the account values; any other note becomes
                // the message, and the not-found note is replaced by a hint that names the dog
                // number.
                if (reuslt.resultNote == "Success")
                {
                    weiSoftid = reuslt.data.softid.ToString();
                    weiSoftName = reuslt.data.inc_name.ToString();
                    weiPwd = reuslt.data.reg_pwd;
                    msg = "微服务信息安装注册完成,已复制到剪切板,微服务账号:" + weiSoftid + " 密码：" + reuslt.data.reg_pwd;
                }
                else
                {
                    if (reuslt.resultNote == "要操作的记录不存在！")
                    {
                        msg = "微服务信息【远程】：该加密狗【" + dogNo + "】不支持一键注册登录方式，请联系软件服务商注册微服务账号登录";
                    }
                    else
                        msg = "微服务信息【远程】：" + reuslt.resultNote;
                }
            }
            catch (Exception ep)
            {
                // Any exception is logged here and returns false, including one raised while
                // reading the data fields of a "Success" reply.
                Log.WriteLog(typeof(TalvoVanService), "微服务信息【远程】");
                Log.WriteLog(typeof(TalvoVanService), ep.ToString());
                msg = "微服务信息【远程】,未获取到数据";
                return false;
            }
            // True is returned whenever the remote call does not throw, even when the note was not
            // "Success", so callers must check msg or weiSoftid.
            return true;
        }
    }
}
