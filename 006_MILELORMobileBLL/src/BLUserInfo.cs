/*
 * Exposes user, operator, licensing and authorization operations as methods that take JSON text
 * (or a RequestParam envelope) and always return JSON text. Each method logs its input,
 * deserializes it into a parameter model, checks required fields or compares the caller's soft id
 * with BizCommand.SoftID(), and only then hands the work to the IUserInfo object from GetInstance.
 * The reply object starts out as a failure and is serialized in a finally block, so an exception
 * becomes error fields in the returned JSON rather than escaping to the caller. GetCount also
 * works out a product-edition code from the configured server name before it tests the database.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.IO;


namespace MILELOR.Mobile.BLL
{
    public class BLUserInfo
    {

        /// <summary>
        /// Each general catch block writes this field's integer value into errMsg. Nothing in this
        /// class assigns it, so what gets written is whatever value the field holds.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// Takes already-decoded login JSON. Checks run in order: a null model gives the "enter
        /// operator info" message, then a soft id mismatch gives the version message. Only when
        /// both pass does SerHostLogin build the reply.
        /// </summary>
        public string ServiceLogin(string dejson)
        {
            // Starts as a failure with a generic "login failed" message. It stays that way unless
            // SerHostLogin returns, so an exception thrown inside that call leaves this initial
            // object in place.
            LoginUserResult erRet = new LoginUserResult();
            erRet.errMsg = "登录失败";
               string result = string.Empty;
            erRet.bResult = false; ;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo),"3 dejson=" + dejson);

                LoginUserParam paramJson = JsonHelp.ToObject<LoginUserParam>(dejson);
                 if (paramJson == null)
                 {
                     erRet.errMsg = "请输入操作员信息！";
                     Log.WriteDebug(typeof(BLUserInfo), "4 请输入操作员信息");
                 }
                         else
                         {
                             // The login is refused before any back-end work when the client's
                             // soft id differs from this service's, even if the credentials are
                             // valid.
                             if (paramJson.iSoftid != BizCommand.SoftID())
                             {
                                 erRet.errMsg = "当前登录版本不一致！";
                                 Log.WriteDebug(typeof(BLUserInfo), "5 当前登录版本不一致");
                             }
                             else
                             {
                                 // This replaces the whole reply object, so every field returned
                                 // on success, including bResult, comes from the back end.
                                 erRet = GetInstance().SerHostLogin(paramJson);
                             }
                         }
            }
            catch (WebException wex)
            {
                // A network failure only changes errMsg. sErrCode stays as it was, so callers
                // can't tell this case from a plain rejection by the code field alone.
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                // The unknown-error code is set only if nothing filled sErrCode earlier, so a code
                // that is already present takes priority.
                if (string.IsNullOrEmpty(erRet.sErrCode))
                {
                    erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.UnknowError);
                }
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            finally
            {
                // Because serialization runs in finally, every path, including both catches,
                // returns JSON built from erRet's state at that moment.
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }


        /// <summary>
        /// Acts as a connection test. It maps the configured server name to a negative edition code
        /// in oResult, sets dbName, and then counts operators through the back end. A positive
        /// count moves on to the dongle check. Zero or one of the known negative counts sets a
        /// matching message. The RequestParam argument is not read here.
        /// </summary>
        public string GetCount(RequestParam param)
        {

            Result erRet = new Result();
            erRet.errMsg = "测试连接初始化";
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
                // Each test lowercases ipAddr and looks for a marker substring anywhere in it, not
                // only at the start. The branches are checked in order and the first match wins.
                // For example, a name containing "bwerp_" reaches the last test and sets oResult
                // to -6.
                if (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9ksyv10_")> -1)
                    erRet.oResult = -2;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshop_") > -1) || (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopsy_") > -1) || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunsy_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopzy_") > -1 ||
                     BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopgs_") > -1 || BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyungs_") > -1
                    )
                    erRet.oResult = -4;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwposwit_") > -1) || (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunposwit_") > -1))
                    erRet.oResult = -7;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopfz_") > -1) || (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmy_") > -1) || (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunfz_") > -1) || (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwyunmy_") > -1))
                    erRet.oResult = -5;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kbzpro_") > -1) ||      //9K标准版
                    (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv7_") > -1) ||              //7.0收银版
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwsyv9_") > -1) ||              //9.0收银版
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhbz7_") > -1) ||
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwhzpz7_") > -1) ||
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwlyz7_") > -1) ||
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwmyz7_") > -1) ||
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwnzz7_") > -1) ||
                     (BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwpetz7_") > -1)
                    )                                              //特殊定制
                {
                    // All the markers listed in this group share the single code -3.
                    erRet.oResult = -3;
                }
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kfzpro_") > -1))              //9K服装版
                    erRet.oResult = -31;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bw9kyypro_") > -1))              //9K餐饮版
                    erRet.oResult = -32;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwshopmall_") > -1))             //掌IT标准版
                    erRet.oResult = -8;
                else if ((BLUitils.GetServerCfg().ipAddr.ToLower().IndexOf("bwerp_") > -1))             //ERP
                    erRet.oResult = -6;
                else
                {
                    // When no marker matches, oResult holds a text message instead of a number.
                    // The method returns at once, before dbName or the database checks, and the
                    // reply keeps bResult false.
                    erRet.oResult = "未找到能匹配的版本";
                    erRet.errMsg = "未找到能匹配的版本";
                    result = JsonHelp.ToString(erRet);
                    return result;
                }

                  // Takes everything before the first underscore of the lowercased name, so
                  // "bwerp_abc" gives "bwerp". A name without an underscore is used whole.
                  erRet.dbName= BLUitils.GetServerCfg().ipAddr.ToLower().Split('_')[0];

                  // The sign of the count picks the path. Positive means operators exist. Zero and
                  // negative values are read as the status codes handled in the switch below.
                  int loginCount = GetInstance().GetOperCount();
                  if (loginCount > 0)
                  {
                      // Runs only after operators were found. The dongle query's oResult becomes
                      // the key field when that query succeeds.
                      Result dongleRet = GetInstance().GetDongle();
                      if (dongleRet.bResult)
                      {
                          erRet.key = UtilityHandler.ToStringEx(dongleRet.oResult);
                          erRet.bResult = true;
                          erRet.errMsg = "数据库连接成功";
                      }
                      else
                      {
                          // A failed dongle check still reports bResult true, because the database
                          // connection itself worked. Callers tell this case apart by sErrCode
                          // 6101 and the dongle's own message.
                          erRet.bResult = true;
                          erRet.sErrCode = UtilityHandler.ToStringEx(6101);
                          erRet.errMsg = dongleRet.errMsg;
                      }
                  }
                  else
                 {
                     // Only 0, -2 and -3 have messages here. Any other value that is not positive
                     // keeps the initial "connection test initialized" text, with bResult false.
                     switch (loginCount)
                     {
                         case 0:
                             erRet.errMsg = "收银员组成员信息为空，请在软件后台新增操作员，并且操作员必须属于收银员组";
                             break;
                         case -2:
                             erRet.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
                             break;
                         case -3:
                             erRet.errMsg = "获取收银员组信息为空，请重试！";
                             break;
                    }
                     
                 }
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                if (string.IsNullOrEmpty(erRet.sErrCode))
                {
                    erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.UnknowError);
                }
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }
      

      

        /// <summary>
        /// Deserializes an operator query and passes it straight to the back end without checking
        /// fields. SQL errors get the SqlError code and a database message. All other errors get
        /// InitError, with the exception text placed in sErrCodeMsg.
        /// </summary>
        public string GetOperInfoList(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "获取操作员信息集合:" + param);
                GetOperInfoParam argParams = JsonHelp.ToObject<GetOperInfoParam>(param);
                // On success the back end's Result is returned as it is, so bResult and oResult
                // come entirely from GetOperInfoList.
                erRet = GetInstance().GetOperInfoList(argParams);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }


        /// <summary>
        /// Adds operators. The request must carry a non-empty operatorList before the back end is
        /// called.
        /// </summary>
        public string InsertOperator(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "新增修作员的默认权限组别类型:" + param);
                YdOperatorParam argParams = JsonHelp.ToObject<YdOperatorParam>(param);

                // This check reads argParams directly. If deserialization produced null, the
                // property access throws, and the general catch turns that into an InitError
                // reply.
                if (argParams.operatorList == null || argParams.operatorList.Count <= 0)
                {
                    erRet.errMsg = "上传数据为空!";
                    // The early return serializes here, and the finally block then serializes the
                    // same object again. Both produce the same empty-upload failure.
                    return JsonHelp.ToString(erRet);
                }

                // Unlike its neighbours, this method has no SqlException catch, so database errors
                // arrive through the general catch with the InitError code.
                erRet = GetInstance().InsertOperator(argParams);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Deletes an operator using the same GetOperInfoParam model as the query method. Which
        /// operator is removed depends wholly on the back end, because nothing here checks the
        /// fields.
        /// </summary>
        public string DeleteOper(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "删除前台操作员:" + param);
                GetOperInfoParam argParams = JsonHelp.ToObject<GetOperInfoParam>(param);
                // The back end's Result becomes the reply, so a delete that affects no rows is
                // reported however DeleteOper chooses.
                erRet = GetInstance().DeleteOper(argParams);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Lists branches or organizations. The whole RParam is passed through unchecked, and only
        /// exceptions are turned into error fields here.
        /// </summary>
        public string SelectBranchList(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;

            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "查询机构集合:" + param);
                RParam paramJson = JsonHelp.ToObject<RParam>(param);
                erRet = GetInstance().SelectBranchList(paramJson);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Both id and type must contain non-whitespace text. Only then are they passed as two
        /// separate strings to the back end's CardAddlenReal.
        /// </summary>
        public string CardAddlenReal(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "获取加密:" + param);
                CardAddlenRealParam argParams = JsonHelp.ToObject<CardAddlenRealParam>(param);
                // IsNullOrWhiteSpace rejects null, empty and blank values alike. So an id of "   "
                // fails here rather than reaching the back end.
                if (string.IsNullOrWhiteSpace(argParams.id) || string.IsNullOrWhiteSpace(argParams.type))
                {
                    erRet.errMsg = "参数为空!";
                    return JsonHelp.ToString(erRet);
                }
                erRet = GetInstance().CardAddlenReal(argParams.id, argParams.type);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Returns the Android server version number read from upgradeConfig.xml in the base
        /// directory. Only a zero softid is rejected; the soft id is not compared with
        /// BizCommand.SoftID() here.
        /// </summary>
        public string GetVar(string param)
        {
            Result erRet = new Result();
            erRet.bResult = false;
            string result = string.Empty;
            try
            {

                Log.WriteDebug(typeof(BLUserInfo), "获取安卓服务端版本号:" + param);
                RParam paramJson = JsonHelp.ToObject<RParam>(param);
			  // A softid of 0, which is also an int's default when JSON omits the field, counts as
			  // a missing parameter.
			  if (paramJson.softid  == 0)
                {
                    erRet.errMsg = "参数为空!";
                    return JsonHelp.ToString(erRet);
                }
              

                Log.WriteDebug(typeof(BLUserInfo), "获取安卓服务端版本号:" + Path.Combine(Tl.GetBaseDirectory, "upgradeConfig.xml"));

                    // The existence check comes before reading the config, so a missing file just
                    // leaves oResult unset instead of raising an exception.
                    if (System.IO.File.Exists(Path.Combine(Tl.GetBaseDirectory, "upgradeConfig.xml")))
                    {
                        UpgradeInfo upgradeinfo = BLUitils.GetUpgradeInfoCfg();
                        if (upgradeinfo != null)
                        {
                            // The stored version text is decrypted before it is returned. An empty
                            // or blank value leaves oResult unset.
                            if (!string.IsNullOrWhiteSpace(upgradeinfo.server_version_num))
                                erRet.oResult = EncryptUtil.Decrypt(upgradeinfo.server_version_num);
                        }
                    }
               
                // This success flag is set whether or not a version was found. Callers must check
                // oResult to know if one is present.
                erRet.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Works on an encrypted or signed envelope. ChkRequestData checks Json, Md5 and key and,
        /// when they pass, yields the decoded JSON in oResult. That JSON then goes through the null
        /// and soft id checks before AuthorizationCheck runs. If the envelope check fails, the
        /// reply stays at the initial failure message.
        /// </summary>
        public string RegisterNoDog(RequestParam param)
        {
            ExeResult erRet = new ExeResult();
            erRet.message = "验证失败";
            string result = string.Empty;
            erRet.status = false;
            string dejson = string.Empty;
            try
            {
                      // A null param throws on this member access, and the general catch then
                      // returns a message that includes the exception text.
                      Result ChkRet = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                      if (ChkRet.bResult)
                      {
                          // oResult is turned into a string here, so the check's decoded payload
                          // is what gets deserialized below.
                          dejson = ChkRet.oResult.ToString();

                          Log.WriteDebug(typeof(BLUserInfo), "3信息验证 dejson=" + dejson);

                          AuthorizationCheckParam authCheckParam = JsonHelp.ToObject<AuthorizationCheckParam>(dejson);
                          if (authCheckParam == null)
                          {
                              erRet.message = "请输入操作员信息！";
                              Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入操作员信息");
                          }
                          else
                          {
                              
                                  if (!(authCheckParam.iSoftid == BizCommand.SoftID()))
                                  {
                                      erRet.message = "当前登录版本不一致！";
                                      Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                                  }
                                  else
                                  {
                                      // The whole ExeResult is replaced by the back end's, so the
                                      // returned status and message both come from
                                      // AuthorizationCheck.
                                      erRet = GetInstance().AuthorizationCheck(authCheckParam);
                                  }
                              
                          }
                      }
                
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.message = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
               
                Log.WriteLog(typeof(BLUserInfo), ex);
                // The exception message is appended to the user-facing text. That text is what the
                // caller sees in the returned JSON.
                erRet.message =  "请求验证失败， "+ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;
        }
        /// <summary>
        /// Follows the same envelope check, null check and soft id check as RegisterNoDog. The only
        /// difference is that a passing request goes to AuthorizationCheck2.
        /// </summary>
        public string NewRegisterNoDog(RequestParam param)
        {
            ExeResult erRet = new ExeResult();
            erRet.message = "验证失败";
            string result = string.Empty;
            erRet.status = false;
            string dejson = string.Empty;
            try
            {
                    Result ChkRet = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                      if (ChkRet.bResult)
                      {
                          dejson = ChkRet.oResult.ToString();
                          Log.WriteDebug(typeof(BLUserInfo), "3new信息验证 dejson=" + dejson);
                          AuthorizationCheckParam authCheckParam = JsonHelp.ToObject<AuthorizationCheckParam>(dejson);
                          if (authCheckParam == null)
                          {
                              erRet.message = "请输入操作员信息！";
                              Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入操作员信息");
                          }
                          else
                          {
                              if (!(authCheckParam.iSoftid == BizCommand.SoftID()))
                              {
                                  erRet.message = "当前登录版本不一致！";
                                  Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                              }
                              else
                              {
                                  // This is the single point where this method differs from
                                  // RegisterNoDog.
                                  erRet = GetInstance().AuthorizationCheck2(authCheckParam);
                              }
                          }
                      }
                
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.message = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.message =  "请求验证失败， "+ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;
        }

        /// <summary>
        /// Takes decoded JSON directly, without the envelope check used by the register methods. It
        /// rejects a null model or a soft id mismatch and otherwise returns the back end's
        /// authorization query result.
        /// </summary>
        public string QueryAuthorization(string dejson)
        {
            Result erRet = new Result();
            erRet.errMsg = "验证失败";
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
                
                Log.WriteDebug(typeof(BLUserInfo), "3信息验证 dejson=" + dejson);

                QueryAuthorizationParam paramJson = JsonHelp.ToObject<QueryAuthorizationParam>(dejson);
                if (paramJson == null)
                {
                    erRet.errMsg = "请输入验证信息！";
                    Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入验证信息");
                }
                else
                {
                    // The parameter field is softid here, not iSoftid as in the login models.
                    // Either way, it must equal BizCommand.SoftID().
                    if (paramJson.softid != BizCommand.SoftID())
                    {
                        erRet.errMsg = "当前登录版本不一致！";
                        Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                    }
                    else
                    {
                        erRet = GetInstance().QueryAuthorization(paramJson);
                    }
                }
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.errMsg =  "请求验证失败， "+ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }
        /// <summary>
        /// Uses the same QueryAuthorizationParam model and checks as QueryAuthorization. A passing
        /// request runs ExecAuthorization instead of the query.
        /// </summary>
        public string ExecAuthorization(string dejson)
        {
            Result erRet = new Result();
            erRet.errMsg = "验证失败";
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "3信息验证 dejson=" + dejson);

                QueryAuthorizationParam paramJson = JsonHelp.ToObject<QueryAuthorizationParam>(dejson);
                if (paramJson == null)
                {
                    erRet.errMsg = "请输入验证信息！";
                    Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入验证信息");
                }
                else
                {
                    if (paramJson.softid != BizCommand.SoftID())
                    {
                        erRet.errMsg = "当前登录版本不一致！";
                        Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                    }
                    else
                    {
                        // All fields of the reply on this path come from the back end.
                        erRet = GetInstance().ExecAuthorization(paramJson);
                    }
                }
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.errMsg = "请求验证失败， " + ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }
        /// <summary>
        /// Removes an authorization. It has its own DelAuthorizationParam model but the same null
        /// and soft id checks as the other authorization methods.
        /// </summary>
        public string DelAuthorization(string dejson)
        {
            Result erRet = new Result();
            erRet.errMsg = "验证失败";
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLUserInfo), "3信息验证 dejson=" + dejson);

                DelAuthorizationParam paramJson = JsonHelp.ToObject<DelAuthorizationParam>(dejson);
                if (paramJson == null)
                {
                    erRet.errMsg = "请输入验证信息！";
                    Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入验证信息");
                }
                else
                {
                    if (paramJson.softid != BizCommand.SoftID())
                    {
                        erRet.errMsg = "当前登录版本不一致！";
                        Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                    }
                    else
                    {
                        // Only requests whose soft id matches reach this call. Every rejection
                        // before it keeps bResult false.
                        erRet = GetInstance().DelAuthorization(paramJson);
                    }
                }
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.errMsg = "请求验证失败， " + ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }


        /// <summary>
        /// Checks that the client's clock is within five minutes, either way, of the server's local
        /// time. Each outcome carries its own ErrorCode in sErrCode: TimeError, NotMatchError,
        /// NotTimeAreaError, OK, or InitError on exceptions.
        /// </summary>
        public string DeteTime(string dejson)
        {
            Result erRet = new Result();
            erRet.errMsg = "失败";
            string result = string.Empty;
            erRet.bResult = false;
            // The server time is captured once, before parsing, so the window and the server time
            // in the error message use the same instant.
            DateTime nowDate = DateTime.Now;
            try
            {
              
                Log.WriteDebug(typeof(BLUserInfo), "3判断时间是否正常 dejson=" + dejson);

                TimeParam paramJson = JsonHelp.ToObject<TimeParam>(dejson);
                if (paramJson == null)
                {
                    erRet.errMsg = "请输入验证时间！";
                    erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.TimeError);
                    Log.WriteDebug(typeof(BLUserInfo), "4信息验证 请输入验证时间");
                    result = JsonHelp.ToString(erRet);
                    return result;
                }
                else
                {
                    if (paramJson.softid != BizCommand.SoftID())
                    {
                        erRet.errMsg = "当前登录版本不一致！";
                        Log.WriteDebug(typeof(BLUserInfo), "5信息验证 当前登录版本不一致");
                        erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NotMatchError);
                        result = JsonHelp.ToString(erRet);
                        return result;
                    }
                    // The window is inclusive. With a server time of 10:00:00, a client time of
                    // 10:05:00 passes and 10:05:01 fails.
                    DateTime beginTime = nowDate.AddMinutes(-5);
                    DateTime endTime = nowDate.AddMinutes(5);
                    // A value that can't be converted to a date throws here and is reported
                    // through the general catch with InitError.
                    DateTime Time = Convert.ToDateTime(paramJson.time);
                    if (Time < beginTime || Time > endTime)
                    {
                        // The message shows the server time formatted to the second next to the
                        // client's raw time text, so the user can see how far apart they are.
                        erRet.errMsg = "时间不一致，请按当前时区修改时间，服务器时间[" + nowDate.ToString("yyyy-MM-dd HH:mm:ss") + "],前端时间[" + paramJson.time + "]";
                        erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NotTimeAreaError);
                        result = JsonHelp.ToString(erRet);
                        return result;
                    }

                    // These are reached only when the soft id matches and the time is inside the
                    // window.
                    erRet.errMsg = "成功";
                    erRet.bResult = true;
                    erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OK);
                }
            }
            catch (WebException wex)
            {
                // Unlike the other methods, both catch blocks here set an explicit code, so an
                // exception never leaves sErrCode at the value from the last check.
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                Log.WriteLog(typeof(BLUserInfo), wex);
                erRet.errMsg = "验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.errMsg = "验证失败， " + ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }
            return result;
        }



        /// <summary>
        /// Submits license data. comp_name must be non-empty, and the error text calls that field
        /// the machine code, before ExecLicenseInfo is called.
        /// </summary>
        public string ExecLicenseInfo(string saleUp)
        {
            Result erRet = new Result();
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
               
                ExecLicenseParam argParams = JsonHelp.ToObject<ExecLicenseParam>(saleUp);

                // IsNullOrEmpty accepts a blank string of spaces, so only null or empty values are
                // turned away here.
                if (string.IsNullOrEmpty(argParams.comp_name))
                {
                    erRet.errMsg = "机器码不能为空！";
                    return JsonHelp.ToString(erRet);
                }

                erRet = GetInstance().ExecLicenseInfo(argParams);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }

        /// <summary>
        /// Records an operator log entry for a front-end login. It needs comp_code (machine code),
        /// jh (machine number) and app_ver_type (app version type), all non-empty.
        /// </summary>
        public string ExecOperatorLog(string dejson)
        {
            Result erRet = new Result();
            string result = string.Empty;
            erRet.bResult = false;
            try
            {
                QianTaiLoginParam argParams = JsonHelp.ToObject<QianTaiLoginParam>(dejson);

                // The three checks run in order and each returns its own message. So if several
                // fields are missing, only the first one missing is reported.
                if (string.IsNullOrEmpty(argParams.comp_code))
                {
                    erRet.errMsg = "机器码不能为空！";
                    return JsonHelp.ToString(erRet);
                }
                if (string.IsNullOrEmpty(argParams.jh))
                {
                    erRet.errMsg = "机号不能为空！";
                    return JsonHelp.ToString(erRet);
                }
                if (string.IsNullOrEmpty(argParams.app_ver_type))
                {
                    erRet.errMsg = "APP版本类型不能为空！";
                    return JsonHelp.ToString(erRet);
                }

                // It is reached only when all three required fields are present. The reply then
                // comes wholly from the back end.
                erRet = GetInstance().ExecOperatorLog(argParams);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlError);
                erRet.sErrCodeMsg = ex.Message;
                erRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                erRet.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.InitError);
                erRet.errMsg = ((int)errorEr).ToString();
                erRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(erRet);
            }

            return result;

        }


        #region 业务接口

        /// <summary>
        /// Every public method calls this afresh, so each call resolves "BizUserInfo" through
        /// BizCommand.Create. The cast throws InvalidCastException if the created object does not
        /// implement IUserInfo, and the calling method's catch handles it.
        /// </summary>
        private IUserInfo GetInstance()
        {
            return (IUserInfo)BizCommand.Create("BizUserInfo");
            
        }
        #endregion

    }
}
