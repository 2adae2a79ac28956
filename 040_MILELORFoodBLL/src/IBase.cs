/*
 * Serves as the base for business commands that take a JSON request, parse it into parameter type
 * M, and dispatch on its bizType to one of the virtual operations. The chosen operation's result
 * is serialized back to JSON. Subclasses override only the operations they support, and the rest
 * answer with a failure result. Shared helpers push a message through the web socket client: the
 * shorter overloads pass empty strings for the targets they omit and all end in the five-argument
 * version, which builds a "|"-joined recipient string. Data access goes through the static Manager
 * property.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    public abstract class IBase<M, R> : Srv.BLL.IBizCommand
        where M : IParam
        where R : IResult, new()
    {
        // An operation a subclass does not override answers like Comand's default case.
        public virtual R Insert(M condition) { return new R { bResult = false, errMsg = "方法未实现！" }; }
        public virtual R Delete(M condition) { return new R { bResult = false, errMsg = "方法未实现！" }; }
        public virtual R Update(M condition) { return new R { bResult = false, errMsg = "方法未实现！" }; }
        public virtual R Approve(M condition) { return new R { bResult = false, errMsg = "方法未实现！" }; }
        /// <summary>
        /// Returns PageQueryResult&lt;M&gt; rather than R, so list requests answer with a page
        /// result of the parameter type whatever R a subclass picks.
        /// </summary>
        public virtual PageQueryResult<M> GetPageLst(M condition) { return new PageQueryResult<M> { bResult = false, errMsg = "方法未实现！" }; }

        #region Run
        /// <summary>
        /// 运行入口
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string Run(string condition)
        {
            string result = string.Empty;

            try
            {
                Log.WriteDebug("请求参数：" + condition);
                // Parse, dispatch and serialize share one try, so a bad request, a failing
                // operation or a serialization error all end in the catch below.
                result = JsonHelp.ToString<object>(Comand(JsonHelp.ToObject<M>(condition)));
            }
            catch (global::System.Exception ex)
            {

                // The exception is logged, not rethrown, and callers receive a failed result.
                Log.WriteLog(this.GetType(), ex);
                // The failure reply is a BizResult rather than R, so every subclass gives the same
                // shape of error response.
                result = JsonHelp.ToString<object>(new BizResult { bResult = false, errMsg = "请求处理失败！" });

            }
            finally
            {
                // Runs on both paths, so the response is always logged.
                Log.WriteDebug("返回参数：" + result);
            }
            return result;
        }
        #endregion

        #region 参数
        /// <summary>
        /// 数据访问管理者
        /// </summary>
        protected static DAL.IManagerBase Manager
        {
            get
            {
                // Being static, Manager needs no instance and reads DAL.ManagerBase.Instance on
                // each access rather than holding its own copy.
                return DAL.ManagerBase.Instance;
            }
        }
        #endregion

        #region Socket信息推送

        #region 发送Socket信息
        /// <summary>
        /// 发送Socket信息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="softid"></param>
        /// <param name="branchno"></param>
        /// <param name="operid"></param>
        protected virtual void SendSocketMessage(string content)
        {
            // Missing targets are passed as empty strings, and GetReceiveMan drops empty or blank
            // parts, so an omitted target never appears in the recipient string.
            SendSocketMessage(content, string.Empty, string.Empty, string.Empty, string.Empty);
        }
        protected virtual void SendSocketMessage(string content, string softid)
        {
            SendSocketMessage(content, softid, string.Empty, string.Empty, string.Empty);
        }
        protected virtual void SendSocketMessage(string content, string softid, string branchno)
        {
            SendSocketMessage(content, softid, branchno, string.Empty, string.Empty);
        }
        protected virtual void SendSocketMessage(string content, string softid, string branchno, string operid)
        {
            SendSocketMessage(content, softid, branchno, operid, string.Empty);
        }
        #endregion

        #region 发送Socket信息（通知源）
        /// <summary>
        /// 发送Socket信息(通知源)
        /// </summary>
        /// <param name="content"></param>
        /// <param name="source"></param>
        protected virtual void SendSocketMessage1(string content, string source)
        {
            // The separate name SendSocketMessage1 lets a source be passed without an operid,
            // since an overload (content, softid, source) would have the same three-string
            // signature as (content, softid, branchno) and could not coexist with it.
            SendSocketMessage(content, string.Empty, string.Empty, string.Empty, source);
        }
        protected virtual void SendSocketMessage1(string content, string softid, string source)
        {
            SendSocketMessage(content, softid, string.Empty, string.Empty, source);
        }
        protected virtual void SendSocketMessage1(string content, string softid, string branchno, string source)
        {
            SendSocketMessage(content, softid, branchno, string.Empty, source);
        }
        #endregion

        #region 公共实现
        /// <summary>
        /// 发送Socket信息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="softid"></param>
        /// <param name="branchno"></param>
        /// <param name="operid"></param>
        protected virtual void SendSocketMessage(string content, string softid, string branchno, string operid, string source)
        {
            // Nothing is sent unless the static ISaliSrv flag is true; otherwise the call returns
            // silently without logging.
            if (Model.Static.StaticModel.ISaliSrv)
            {
                //1.验证消息是否为空
                if (string.IsNullOrEmpty(content) || content.Trim() == "")
                {
                    Log.WriteDebug("Socket:空消息拒发");
                    return;
                }

                //2.生成匹配字符串
                try
                {
                    // Building and sending share one try, so a serialization or socket failure is
                    // logged here and never reaches the business operation that asked to notify.
                    string tostr = GetReceiveMan(softid, branchno, operid, source);
                    SocketMessageModel model = new SocketMessageModel() { To = tostr, content = content };
                    string data = JsonHelp.ToString(model);
                    Log.WriteDebug("Socket:发送内容" + global::System.Environment.NewLine + data);
                    Utility.SocketEx.WSocketClient.SendMessage(data);
                }
                catch (global::System.Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }
        /// <summary>
        /// 获取Soket接收者标识
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchno"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        protected virtual string GetReceiveMan(string softid, string branchno, string operid, string source)
        {
            List<string> lstTo = new List<string>();

            // Parts are added in the fixed order softid, branchno, operid, source, each trimmed;
            // for example softid " 12 ", branchno "", operid "7" and source null give
            // "softid:12|operid:7".
            if (!string.IsNullOrEmpty(softid) && softid.Trim() != "")
            {
                lstTo.Add("softid:" + softid.Trim());
            }
            if (!string.IsNullOrEmpty(branchno) && branchno.Trim() != "")
            {
                lstTo.Add("branchno:" + branchno.Trim());
            }

            if (!string.IsNullOrEmpty(operid) && operid.Trim() != "")
            {
                lstTo.Add("operid:" + operid.Trim());
            }

            if (!string.IsNullOrEmpty(source) && source.Trim() != "")
            {
                lstTo.Add("source:" + source.Trim());
            }

            // When every argument is null or blank the list is empty and string.Join returns an
            // empty string, which is still sent as the To value.
            return string.Join("|", lstTo);
        }
        #endregion

        protected virtual void SendSocketMessage(string content, string softid, string branchno, Utility.SocketEx.SourceInfo SourceInfo = Utility.SocketEx.SourceInfo.ALL)
        {
            if (Model.Static.StaticModel.ISaliSrv)
            {
                return;
            }
            //1.验证消息是否为空
            if (string.IsNullOrEmpty(content) || content.Trim() == "")
            {
                Log.WriteDebug("Socket:空消息拒发");
                return;
            }
        }
        #endregion

        #region Comand

        /// <summary>
        /// A null condition throws NullReferenceException at condition.bizType; when called from
        /// Run, that exception is caught and turned into the failure reply.
        /// </summary>
        public virtual object Comand(M condition)
        {
            object obj = null;

            // Each listed BizType maps to exactly one virtual operation, and any other value falls
            // to the default case without calling a subclass.
            switch (condition.bizType)
            {
                case BizType.Insert:
                    obj = Insert(condition);
                    break;
                case BizType.Update:
                    obj = Update(condition);
                    break;
                case BizType.Delete:
                    obj = Delete(condition);
                    break;
                case BizType.Approve:
                    obj = Approve(condition);
                    break;
                case BizType.List:
                    obj = GetPageLst(condition);
                    break;
                default:
                    // Like Run's catch, this uses BizResult rather than R, so an unknown bizType
                    // and an unsupported operation give the same errMsg but different result
                    // types.
                    obj = new BizResult { bResult = false, errMsg = "方法未实现！" };
                    break;
            }
            return obj;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Forces a full garbage collection and blocks until pending finalizers have run.
        /// </summary>
        public void Dispose()
        {
            global::System.GC.Collect();
            global::System.GC.WaitForPendingFinalizers();
        }
        #endregion
    }
}
