/*
 * Exposes the POS service's operations as string-in, string-out handlers. Most handlers
 * deserialize a JSON argument into a model, adjust a few fields such as bizType and iPageSize,
 * pass it to one business object (BizPosSale, BizWeCharOrder, BizSysOper and others), and
 * serialize the returned result back to JSON. ServiceLogin and LogonRecord take a RequestParam
 * instead. They compare an MD5 of the payload with the hash the client sent, then decrypt the
 * payload before reading it. The public instance handlers catch SqlException and other exceptions,
 * record an error code, and return JSON rather than throwing. Nothing is shared between calls, and
 * each handler creates its own business objects, so calls can come in any order.
 */
using MILELOR.Food.BLL;
using MILELOR.Food.BLL.Android;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.RowNumber;
using MILELOR.Food.BLL.System;
using MILELOR.Food.BLL.WeCharOrder;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;

namespace MILELOR.Food.Srv.SrvBLL
{
    #region POS基础资料处理层

    /// <summary>
    /// 功    能：POS 基础资料数据处理层
    /// </summary>
    public class BLPosInfo
    {
        #region 登录服务
        /// <summary>
        /// 登录服务
        /// </summary>
        /// <param name="reqParam"></param>
        /// <returns></returns>
        public string ServiceLogin(RequestParam reqParam)
        {
            // The result starts as a failure with the message "登录失败". Any path that exits without
            // setting a message, including a hash mismatch or an exception, returns that failure.
            LoginUserResult res = new LoginUserResult();
            res.errMsg = "登录失败";
            string result = string.Empty;
            res.bResult = false;
            string md5val = string.Empty;
            string dejson = string.Empty;
            string requestjson = string.Empty;

            Log.WriteDebug(typeof(BLPosInfo), "登录开始=====================");

            try
            {
                // An empty payload only sets E1001. Control then falls through to the finally
                // block, which serializes the failure result.
                if (string.IsNullOrEmpty(reqParam.Json))
                {
                    res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1001);
                }
                else
                {
                    // Every '-' is turned into '+' before hashing, so the client must hash that
                    // converted form. Only this converted copy is hashed; decryption below still
                    // receives the unchanged reqParam.Json.
                    requestjson = reqParam.Json.Replace("-", "+");//URL 安全的 Base64 算法 + ->-
                    Log.WriteDebug(typeof(BLPosInfo), "第一步：requestjson = " + requestjson + " ; reqParam.Json = " + reqParam.Json);
                    md5val = HashEncode.GetMD5(requestjson);
                    Log.WriteDebug(typeof(BLPosInfo), "第二步：md5val = " + md5val + " ; reqParam.Md5 = " + reqParam.Md5);
                    // The comparison is an exact string match, so letter case in the hex digest
                    // matters. On a mismatch there is no else branch: res keeps bResult false and
                    // no sErrCode, and the finally block serializes it.
                    if (md5val == reqParam.Md5)
                    {
                        try
                        {
                            // A decryption failure sets E1002 and rethrows a plain Exception. The
                            // outer general catch keeps E1002 because it only fills sErrCode when
                            // it is still empty.
                            dejson = IOEDString.Out(reqParam.Json, "<JSON_DECRYPT_KEY>");
                            Log.WriteDebug(typeof(BLPosInfo), "第三步：dejson 解密完成");
                        }
                        catch
                        {
                            res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1002);
                            Log.WriteDebug(typeof(BLPosInfo), "第四步：解密Json错误");
                            throw new Exception("解密Json错误");
                        }

                        // The decrypted JSON supplies the four fields used below: sBranch_no,
                        // iSoftid, sUserId and sUserPwd.
                        var uInfo = JsonHelp.ToObject<Model.LoginUserParam>(dejson);

                        Log.WriteDebug(typeof(BLPosInfo), "第五步：调用 本地登录，softid=" + uInfo.iSoftid + "; userId=" + uInfo.sUserId);

                        // Builds a query for the operator, filtered by softid, branch and operator
                        // id. iPageSize is -1, the same value the other handlers here pass.
                        sys_operParam param = new sys_operParam();
                        param.bizType = BizType.Query;
                        param.branch_no = uInfo.sBranch_no;
                        param.softid = Utils.ToIntEx(uInfo.iSoftid);
                        param.oper_id = uInfo.sUserId;
                        param.iPageSize = -1;
                        PageQueryResult<sys_operParam> localResult = new BizSysOper().GetPageLst(param);

                        // A query that reports failure goes to the else branch at the end. That
                        // branch copies the query's errMsg and returns E2003.
                        if (localResult != null && localResult.bResult)
                        {
                            var results = localResult.LstResult;
                            if (results != null && results.Count > 0)
                            {
                                string operPw = null;
                                // Only the first returned row is used, because the loop breaks
                                // after one pass. bResult is set to true here, but the branch and
                                // password checks below can set it back to false.
                                foreach (var item in results)
                                {
                                    res.bResult = true;
                                    res.softid = item.softid;
                                    res.operid = item.oper_id;
                                    res.sBranch_no = item.branch_no;
                                    res.sGrant = item.sGrant;
                                    res.sGrantValue = item.sGrantValue;
                                    res.branch_addr = item.branch_addr;
                                    res.branch_name = item.branch_name;
                                    operPw = item.oper_pw;
                                    break;
                                }

                                #region 验证 机构
                                // The operator's stored branch must equal the branch the client
                                // asked for. When they differ, the requested branch is looked up
                                // only to put its name in the message. For example, asking for
                                // [002] while the operator row says [001] produces a message
                                // naming both branches, and the method returns with bResult false.
                                if (uInfo.sBranch_no != res.sBranch_no)
                                {
                                    bi_branchParam localParam = new bi_branchParam();
                                    localParam.softid = Utils.ToIntEx(uInfo.iSoftid);
                                    localParam.branch_no = uInfo.sBranch_no;

                                    List<bi_branchParam> localbranList = new BizBranch().QueryMaster(localParam);
                                    if (localbranList != null && localbranList.Count > 0)
                                    {
                                        res.errMsg = "操作员不属于机构[" + uInfo.sBranch_no + "]" + localbranList[0].branch_name + ",属于机构[" + res.sBranch_no + "]" + res.branch_name;
                                    }
                                    else
                                    {
                                        res.errMsg = "操作员不属于机构[" + uInfo.sBranch_no + "],属于机构[" + res.sBranch_no + "]" + res.branch_name;
                                    }

                                    // The early return below serializes res directly. The finally
                                    // block still runs and logs the end marker, but its result
                                    // value is not what gets returned on this path.
                                    res.bResult = false;

                                    Log.WriteDebug(typeof(BLPosInfo), res.errMsg);
                                    return JsonHelp.ToString(res);
                                }
                                #endregion

                                #region 验证密码
                                // The password sent by the client is compared with the stored
                                // oper_pw by plain string equality, with no transformation on
                                // either side.
                                if (uInfo.sUserPwd != operPw)
                                {
                                    res.errMsg = "密码错误";
                                    res.bResult = false;

                                    Log.WriteDebug(typeof(BLPosInfo), res.errMsg);
                                    return JsonHelp.ToString(res);
                                }
                                #endregion

                                #region 获取Key
                                // The session key is derived from softid, operator id and branch.
                                // The client receives it in sKey.
                                string key = HashEncode.GetKey(res.softid.ToString(), res.operid, res.sBranch_no);
                                Log.WriteDebug(typeof(BLPosInfo), "第九步：返回key");
                                res.sKey = key;
                                #endregion

                                //后台时间
                                res.dSerTime = DateTimeEx.GetNowLongDate;

                                // The default stock department comes from the branch's
                                // "cmbSelStock" system setting. When that setting is blank, the
                                // branch number plus "01" is used instead, so branch "0003" gives
                                // "000301".
                                string defstock = Utils.ToStringEx(new DAL.System.DalSystem().LocalGetModel(uInfo.iSoftid, uInfo.sBranch_no, "cmbSelStock"));
                                if (string.IsNullOrWhiteSpace(defstock))
                                {
                                    res.sBranch_Deptno = res.sBranch_no + "01";
                                }
                                else
                                {
                                    res.sBranch_Deptno = defstock;
                                }

                                #region 是否是云机构
                                // The cloud flag is the trimmed isCloud of the first matching
                                // branch row. It falls back to "00" when there is no row or the
                                // value is empty.
                                List<bi_branchParam> branchList = new DAL.DalBranch().Get(new bi_branchParam() { softid = res.softid, branch_no = res.sBranch_no });
                                if (branchList.Count > 0)
                                {
                                    string isCloud = branchList.FirstOrDefault()?.isCloud;
                                    res.isCloud = string.IsNullOrEmpty(isCloud) ? "00" : isCloud.Trim();
                                }
                                else
                                {
                                    res.isCloud = "00";
                                }
                                #endregion


                                // Only this path reaches E1000 and "登录成功". The result is
                                // serialized in the finally block and returned at the end of the
                                // method.
                                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1000);
                                res.bResult = true;
                                res.errMsg = "登录成功";
                            }
                            else
                            {
                                //有返回值，值为空，跳出       
                                res.errMsg = "操作员不存在";
                                // The query succeeded but returned no rows, so the operator is
                                // reported as not found with E2003. The method returns
                                // immediately.
                                res.bResult = false;
                                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2003);

                                Log.WriteDebug(typeof(BLPosInfo), results);
                                return JsonHelp.ToString(res);
                            }
                        }
                        else
                        {
                            // This branch copies the business layer's errMsg so the client sees
                            // the query's own reason for failure.
                            res.errMsg = localResult.errMsg;
                            res.bResult = false;
                            res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2003);

                            Log.WriteDebug(typeof(BLPosInfo), localResult);
                            return JsonHelp.ToString(res);
                        }
                    }
                }
            }
            catch (SqlException ex)
            {

                // A SqlException always overwrites any error code set earlier with E2001.
                Log.WriteLog(typeof(BLPosInfo), ex);

                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                // E1004 is only a fallback. A more specific code set before the throw, such as
                // E1002 from decryption, is kept.
                if (string.IsNullOrEmpty(res.sErrCode))
                {
                    res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1004);
                }
                Log.WriteLog(typeof(BLPosInfo), ex);
            }
            finally
            {
                Log.WriteDebug(typeof(BLPosInfo), "登录结束=====================");
                // This serialization becomes the return value only for paths that reach the end of
                // the method. The empty-payload path, the hash-mismatch path, the success path and
                // the exception paths all arrive there.
                result = JsonHelp.ToString(res);
            }

            return result;
        }
        #endregion

        #region 销售订单保存
        /// <summary>
        /// 销售订单保存
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string PosSaleInsert(string dejson)
        {
            // The default failure object is what gets returned if deserialization or the insert
            // throws. The catch blocks only add an error code to it.
            var res = new PageQueryResult<bi_itemnothingParam>();
            res.bResult = false;
            res.errMsg = "提交订单失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), " 落单 提交订单 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.PosSaleParam>(dejson);

                // bizType Add is set before the call, so the business layer treats this as a new
                // sale.
                uInfo.iPageSize = -1;
                uInfo.bizType = BizType.Add;
                // The business result replaces the default entirely, including its message and
                // error code.
                res = new BizPosSale().IOSAndroidInsert(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                // A database error leaves the default "提交订单失败" message and adds E2001. Any other
                // error adds E4004.
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(res);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion

        #region 获取销售单最大单据号

        /// <summary>
        /// Deserializes a sheet-number request and asks BizSheetNo for the largest sale sheet
        /// number. The business result is returned as JSON unchanged.
        /// </summary>
        public string GetSaleMaxNo(string dejson)
        {
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "最大值生成失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取最大值 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.pos_sheetnoParam>(dejson);

                uInfo.iPageSize = -1;
                Log.WriteDebug(typeof(BLPosInfo), "第2步：jhparam返回sys_jhParam");
                res = new BizSheetNo().GetSaleMaxNo(uInfo);
                // The null-conditional call keeps this log line from throwing when the business
                // layer returns no oResult.
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetSaleMaxNo 返回 sRet="
                                + res.errMsg + "," + res.oResult?.ToString() + "," + res.bResult);

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(res);
        }

        #endregion
        #region 获取销售订单详情
        /// <summary>
        /// 获取销售订单详情
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetSale(string dejson)
        {
            // Both validation failures below return early with only a message and no sErrCode.
            // Clients must read errMsg to tell them apart.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";

            try
            {

                Log.WriteDebug(typeof(BLPosInfo), "查询订单详情 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.PosSaleParam>(dejson);
                // A softid of zero or less counts as missing. So does a blank or whitespace
                // sheetNo on the next check.
                if (uInfo.softid <= 0)
                {
                    res.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(res);
                }
                if (string.IsNullOrWhiteSpace(uInfo.sheetNo))
                {
                    res.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(res);
                }


                // Only the single Result of the page query is copied into oResult. LstResult is
                // not forwarded.
                PageQueryResult<PosSaleParam> localResult = new BizPosSale().GetPageLst(uInfo);

                if (localResult.bResult)
                {
                    res.oResult = localResult.Result;
                    res.bResult = true;
                    res.errMsg = "查询成功！";
                }
                else
                {
                    // When the business layer gives no message, the default "查询失败" is kept.
                    res.errMsg = string.IsNullOrWhiteSpace(localResult.errMsg) ? res.errMsg : localResult.errMsg;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(res);

        }
        #endregion

        #region 测试连接网络
        /// <summary>
        /// 测试连接网络
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string TestNetwork(RequestParam param)
        {
            // The handler returns success without touching param or the database. A client gets
            // "连接网络成功！" whenever the call reaches this method.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "连接网络失败";

            try
            {
                res.oResult = "连接网络成功！";
                res.bResult = true;
                res.errMsg = "连接网络成功！";

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }
            return JsonHelp.ToString(res);
        }
        #endregion

        #region 下载数据
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string DownData(RequestParam param)
        {
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "下载数据失败";

            try
            {
                // bizType is written onto the caller's RequestParam before it is handed to
                // BizDownData.LocalDownload, so the caller's object is modified.
                param.bizType = BizType.Local_DataDownload;
                res = new BizDownData().LocalDownload(param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }
            return JsonHelp.ToString(res);
        }
        #endregion

        #region 起叫
        /// <summary>
        /// 起叫
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string QiJiao(string dejson)
        {
            // Deserializes the sale and issues the "起叫" command through BizPosSale.QJ. The
            // business result is passed straight back.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "起叫失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "起叫 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.PosSaleParam>(dejson);

                uInfo.iPageSize = -1;
                // bizType Comand is set here rather than read from the client's JSON, so any value
                // the client sent is replaced.
                uInfo.bizType = BizType.Comand;
                Log.WriteDebug(typeof(BLPosInfo), "第2步：jhparam返回sys_jhParam");
                res = new BizPosSale().QJ(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(res);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion

        #region 登录记录


        /// <summary>
        /// 登录记录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string LogonRecord(RequestParam param)
        {
            // Uses the same envelope as ServiceLogin. An empty payload gives E1001, a hash
            // mismatch returns the default failure, and a decryption failure gives E1002. The
            // difference is what happens after decryption.
            LoginUserResult res = new LoginUserResult();
            res.bResult = false;
            res.errMsg = "获取登录记录失败";
            string dejson = string.Empty;
            string requestjson = string.Empty;

            // This writes the same start marker as ServiceLogin, so log lines from the two
            // handlers look alike.
            Log.WriteDebug(typeof(BLPosInfo), "登录开始=====================");

            try
            {
                if (string.IsNullOrEmpty(param.Json))
                {
                    res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1001);
                }
                else
                {
                    requestjson = param.Json.Replace("-", "+");//URL 安全的 Base64 算法 + ->-
                    Log.WriteDebug(typeof(BLPosInfo), "第一步：requestjson = " + requestjson + " ; reqParam.Json = " + param.Json);
                    string md5val = HashEncode.GetMD5(requestjson);
                    if (md5val == param.Md5)
                    {
                        try
                        {
                            // Decryption again receives the unconverted param.Json, while the hash
                            // above was taken over the '-'→'+' copy.
                            dejson = IOEDString.Out(param.Json, "<JSON_DECRYPT_KEY>");
                        }
                        catch
                        {
                            res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E1002);
                            Log.WriteDebug(typeof(BLPosInfo), "第四步：解密Json错误");
                            throw new Exception("解密Json错误");
                        }

                        // The decrypted payload names system record codes (sSoftCode, sUserCode,
                        // sBranchNoCode). The values themselves are read through GetValue.
                        var uInfo = JsonHelp.ToObject<LogonRecordParam>(dejson);

                        #region 验证数据是否被篡改

                        // A stored softid that parses as an int is used as is. A non-blank value
                        // that does not parse is treated as encrypted and decrypted. A blank
                        // decryption result is reported as tampering and the method returns. A
                        // blank stored value skips this check entirely.
                        var strSoftid = GetValue(uInfo.iSoftid, uInfo.sSoftCode);

                        Log.WriteDebug(typeof(BLPosInfo), " uInfo.sSoftCode:" + uInfo.sSoftCode + ",加密softid:" + strSoftid);

                        int v = 0;
                        if (!string.IsNullOrWhiteSpace(strSoftid) && int.TryParse(strSoftid, out v) == false)
                        {
                            strSoftid = IOEDString.Out(strSoftid, "<SOFTID_DECRYPT_KEY>");
                            Log.WriteDebug(typeof(BLPosInfo), "解密softid:" + strSoftid);
                            if (string.IsNullOrWhiteSpace(strSoftid))
                            {
                                res.errMsg = "数据库企业ID被篡改，软件无法正常使用";
                                Log.WriteDebug(typeof(BLPosInfo), "数据库企业ID被篡改，软件无法正常使用");
                                return JsonHelp.ToString(res);
                            }
                        }

                        // The user id is taken from its system record as is, with no decryption
                        // step.
                        var strUserid = GetValue(uInfo.iSoftid, uInfo.sUserCode);

                        // The branch number follows the same rule as softid, but only when the
                        // record is non-blank. A numeric branch such as "001" parses as an int and
                        // is kept without decryption.
                        var strBranchNo = GetValue(uInfo.iSoftid, uInfo.sBranchNoCode);
                        if (!string.IsNullOrWhiteSpace(strBranchNo))
                        {
                            Log.WriteDebug(typeof(BLPosInfo), " uInfo.sBranchNoCode:" + uInfo.sBranchNoCode + ",加密branchno:" + strBranchNo);

                            if (int.TryParse(strBranchNo, out v) == false)
                            {
                                strBranchNo = IOEDString.Out(strBranchNo, "<BRANCH_DECRYPT_KEY>");
                                Log.WriteDebug(typeof(BLPosInfo), "解密branchno:" + strBranchNo);

                                if (string.IsNullOrWhiteSpace(strBranchNo))
                                {
                                    res.errMsg = "数据库机构编号被篡改，软件无法正常使用";
                                    Log.WriteDebug(typeof(BLPosInfo), "数据库机构编号被篡改，软件无法正常使用");
                                    return JsonHelp.ToString(res);
                                }
                            }
                        }

                        #endregion

                        {
                            // If the softid string does not convert to a positive number, the
                            // cloud lookup is skipped and isCloud stays unset. The call still
                            // reports success.
                            res.softid = Utils.ToIntEx(strSoftid);
                            res.operid = strUserid;
                            res.sBranch_no = strBranchNo;
                            if (res.softid > 0)
                            {
                                #region 是否是云机构
                                // This lookup uses the DalBranch class under the ZalmeRia
                                // namespace. It filters by uInfo.iSoftid from the payload, not by
                                // the softid read from the system record.
                                List<bi_branchParam> result = new MILELOR.Food.DAL.ZalmeRia.DalBranch().Get(new bi_branchParam() { softid = uInfo.iSoftid, branch_no = strBranchNo });
                                if (result != null && result.Count > 0)
                                {
                                    string isCloud = result.FirstOrDefault()?.isCloud;
                                    res.isCloud = string.IsNullOrEmpty(isCloud) ? "00" : isCloud.Trim();
                                }
                                else
                                {
                                    res.isCloud = "00";
                                }
                                #endregion
                            }

                            // Success is reported whenever this point is reached, whatever values
                            // the three system records held.
                            res.oResult = "获取登录记录成功！";
                            res.bResult = true;
                            res.errMsg = "获取登录记录成功！";
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                // Database errors map to E2001 and others to E4004. Unlike ServiceLogin, a general
                // error here overwrites any code set earlier, including E1002 from decryption.
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }
            return JsonHelp.ToString(res);
        }


        /// <summary>
        /// Reads one system record for a softid through BizSystem.GetSysValue, passing an empty
        /// string as the second argument. It returns oResult as a string on success. A failed
        /// lookup and a thrown exception both give an empty string; the exception is logged under
        /// BizSystem and not rethrown, so callers cannot tell a missing record from an error.
        /// </summary>
        public static string GetValue(int softid, string sysid)
        {
            BizResult result = new BizResult();

            string reStr = string.Empty;

            try
            {
                result = BizSystem.GetSysValue(softid, "", sysid);
                Log.WriteDebug(typeof(BLPosInfo), "系统记录解密BizResult:" + JsonHelp.ToString(result));
                if (result.bResult)
                {
                    reStr = Utils.ToStringEx(result.oResult);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSystem), ex);
            }

            return reStr;
        }
        #endregion

        #region 修改桌台人数
        /// <summary>
        /// 修改桌台人数
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string UpdatePeopleNum(string dejson)
        {
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "修改桌台人数失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "修改桌台人数 第1步：jhparam = " + dejson);

                // Deserializes a table status record, marks it as an update, and lets
                // BizDeskRoomStatus change the number of people at the table.
                var uInfo = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);

                uInfo.iPageSize = -1;
                uInfo.bizType = BizType.Upd;
                Log.WriteDebug(typeof(BLPosInfo), "第2步：jhparam返回sys_jhParam");
                res = new BizDeskRoomStatus().UpdatePeopleNum(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(res);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;

        }
        #endregion
        #region 落单/临时存储 销售订单保存
        /// <summary>
        /// 落单/临时存储 销售订单保存
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string TemPosSaleInsert(string dejson)
        {
            // Saves a sale as a held or temporary order using bizType UpdTem through
            // BizPosSale.Comand.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "提交订单失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "落单/临时存储 提交订单 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.PosSaleParam>(dejson);

                uInfo.iPageSize = -1;
                uInfo.bizType = BizType.UpdTem;
                // Comand's return value is cast to BizResult. If it returns another type, the cast
                // throws InvalidCastException, which the general catch reports as E4004.
                res = (BizResult)new BizPosSale().Comand(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(res);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion

        #region 获取临时存储订单数据
        /// <summary>
        /// 获取临时存储订单数据
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetTemSale(string dejson)
        {
            // Mirrors GetSale: the same softid and sheetNo checks, but it reads through
            // GetTmpOrder, so it returns the held copy saved by TemPosSaleInsert.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "查询失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取临时存储订单数据 查询 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.PosSaleParam>(dejson);
                if (uInfo.softid <= 0)
                {
                    res.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(res);
                }
                if (string.IsNullOrWhiteSpace(uInfo.sheetNo))
                {
                    res.errMsg = "销售单号不能为空！";
                    return JsonHelp.ToString(res);
                }

                PageQueryResult<PosSaleParam> localResult = new BizPosSale().GetTmpOrder(uInfo);

                if (localResult.bResult)
                {
                    res.oResult = localResult.Result;
                    res.bResult = true;
                    res.errMsg = "查询成功！";
                }
                else
                {
                    // The business message is used only when it is non-blank. Otherwise "查询失败"
                    // remains.
                    res.errMsg = string.IsNullOrWhiteSpace(localResult.errMsg) ? res.errMsg : localResult.errMsg;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(res);

        }
        #endregion

        #region 点餐

        #region 扫码点菜-拒单

        /// <summary>
        /// 扫码点菜-拒单
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanRefuseOrder(string dejson)
        {
            // Rejects a whole scan-to-order order. The rejection itself is done by
            // BizWeCharOrder.Update.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "拒单失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "扫码点餐-拒单 第1步：jhparam = " + dejson);
                //参数序列化对象
                var serializerParam = JsonHelp.ToObject<WeCharOrderParam>(dejson);
                //验证
                if (string.IsNullOrWhiteSpace(serializerParam.order_no))
                {
                    res.errMsg = "请传入扫码点菜单号";
                    return JsonHelp.ToString(res);
                }
                //逻辑
                res = new BizWeCharOrder().Update(serializerParam);
                // res is serialized here for the log and again below for the return value, so the
                // JSON is built twice.
                Log.WriteDebug(typeof(BLPosInfo), "第3步：返回 sRet:" + JsonHelp.ToString(res));
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(res);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }

        #endregion

        #region 扫码点菜-拒菜

        /// <summary>
        /// 扫码点菜-拒菜
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanRefuseGoods(string dejson)
        {
            // Rejects dishes within a scan-to-order order. Only softid is checked here; all other
            // fields go to RefuseGoods unchecked.
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "拒菜失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "扫码点餐-拒菜 第1步：jhparam = " + dejson);

                //参数序列化对象
                var serializerParam = JsonHelp.ToObject<WeCharOrderParam>(dejson);

                //验证
                if (serializerParam.softid <= 0)
                {
                    // This early return carries no sErrCode, only the message.
                    res.errMsg = "企业ID不能为空！";
                    return JsonHelp.ToString(res);
                }

                //逻辑
                res = new BizWeCharOrder().RefuseGoods(serializerParam);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(res);
        }

        #endregion

        #region 扫码点菜-订单分页查询

        /// <summary>
        /// 扫码点菜-订单分页查询
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanGetPageLst(string dejson)
        {

            // Passes the client's query straight to BizWeCharOrder.GetPageLst with no checks.
            // Paging fields come from the client's JSON as sent.
            PageQueryResult<WeCharOrderParam> Result = new PageQueryResult<WeCharOrderParam>();
            Result.bResult = false;
            Result.errMsg = "查询订单失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "扫码点餐-订单分页查询 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<WeCharOrderParam>(dejson);

                Result = new BizWeCharOrder().GetPageLst(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(Result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }

        #endregion

        #region 扫码点菜-获取订单信息

        /// <summary>
        /// 扫码点菜-获取订单信息
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanSelectOrderList(string dejson)
        {

            // Returns order details from BizWeCharOrder.Select_OrderList. The default failure
            // object is returned only when deserialization or the call throws.
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            result.bResult = false;
            result.errMsg = "获取订单信息失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "扫码点餐-获取订单信息 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<WeCharOrderParam>(dejson);

                result = new BizWeCharOrder().Select_OrderList(uInfo);

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(result);
        }

        #endregion

        #region 扫码点菜-扫码点餐落单

        /// <summary>
        /// 扫码点菜-扫码点餐落单
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanaAutomaticOrdering(string dejson)
        {

            // Turns a scan-to-order order into a POS sale. It takes a WeCharOrderParam and returns
            // a page of PosSaleParam from AutomaticOrdering.
            PageQueryResult<PosSaleParam> Result = new PageQueryResult<PosSaleParam>();
            Result.bResult = false;
            Result.errMsg = "扫码点餐落单失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "扫码点餐-扫码点餐落单 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<WeCharOrderParam>(dejson);

                Result = new BizWeCharOrder().AutomaticOrdering(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(Result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }

        #endregion

        #region 扫码点菜-获取未处理的订单数

        /// <summary>
        /// 扫码点菜-获取未处理的订单数
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanGetUntreated(string dejson)
        {

            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "获取未处理的订单数失败";

            try
            {
                // The dejson argument is not read. GetUntreated always receives null, so the count
                // does not depend on anything the client sends.
                res = new BizWeCharOrder().GetUntreated(null);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            return JsonHelp.ToString(res);
        }

        #endregion

        #region 扫码点菜-获取当前订单是否已操作

        /// <summary>
        /// 扫码点菜-获取当前订单是否已操作
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string ScanIsOperate(string dejson)
        {
            // Asks BizWeCharOrder whether the given order has already been handled. The answer is
            // in the returned BizResult.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取当前订单是否已操作 第1步：jhparam = " + dejson);
                var uInfo = JsonHelp.ToObject<WeCharOrderParam>(dejson);
                result = new BizWeCharOrder().IsOperate(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }

        #endregion

        #region 删除以前订单

        /// <summary>
        /// 删除以前订单
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string DeleteOrder(string dejson)
        {
            // Deletes scan-to-order orders through BizWeCharOrder.Delete. The default message
            // "获取失败" appears only if an exception occurs before a business result is assigned.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "删除以前订单 第1步：jhparam = " + dejson);
                var uInfo = JsonHelp.ToObject<WeCharOrderParam>(dejson);
                result = new BizWeCharOrder().Delete(uInfo);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }

        #endregion

        #endregion


        #region 比较版本号是否一致
        /// <summary>
        /// 比较版本号是否一致
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string CompareVersions(string dejson)
        {

            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "比较版本号是否一致 第1步：jhparam = " + dejson);

                // The raw JSON string goes straight to BizAndroidUpload.CompareVersions with no
                // deserialization here, so that method does all of the parsing.
                result = new BizAndroidUpload().CompareVersions(dejson);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion

        #region 获取系统功能参数详细信息
        /// <summary>
        /// 获取系统功能参数详细信息
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetGrant(string dejson)
        {
            // Reads system function parameters through BizSysMenuCode.GetPageLst and returns the
            // whole LstResult in oResult.
            BizResult Result = new BizResult();
            Result.bResult = false;
            Result.errMsg = "获取系统功能参数详细信息失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取系统功能参数详细信息 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.sys_menuCodeParam>(dejson);

                var localResult = new BizSysMenuCode().GetPageLst(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第2步：GetPageLst 返回 sRet");


                if (localResult.bResult)
                {
                    Result.oResult = localResult.LstResult;
                    Result.bResult = true;
                    Result.errMsg = "查询成功！";
                }
                else
                {
                    // The business message is passed on when present. Otherwise the default
                    // failure message stays.
                    Result.errMsg = string.IsNullOrWhiteSpace(localResult.errMsg) ? Result.errMsg : localResult.errMsg;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(Result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion
        #region 发送短信
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SendMessage(string dejson)
        {

            // Validates the request, builds a signed payload for the SMS service, and sends it
            // through BizSendMessages.
            BizResult Result = new BizResult();
            Result.bResult = false;
            Result.errMsg = "发送短信失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "发送短信 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.SendMsgparam>(dejson);
                // Fields are checked in a fixed order: softid, oper_id, branch_no, content, phone.
                // The first blank one decides the message, and every failed check returns E4005.
                if (string.IsNullOrWhiteSpace(uInfo.softid))
                {
                    Result.errMsg = "企业ID不能为空";
                    Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4005);
                    return JsonHelp.ToString(Result);
                }
                if (string.IsNullOrWhiteSpace(uInfo.oper_id))
                {
                    Result.errMsg = "操作员ID不能为空";
                    Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4005);
                    return JsonHelp.ToString(Result);
                }
                if (string.IsNullOrWhiteSpace(uInfo.branch_no))
                {
                    Result.errMsg = "机构编码不能为空";
                    Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4005);
                    return JsonHelp.ToString(Result);
                }
                if (string.IsNullOrWhiteSpace(uInfo.content))
                {
                    Result.errMsg = "短信内容不能为空";
                    Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4005);
                    return JsonHelp.ToString(Result);
                }
                if (string.IsNullOrWhiteSpace(uInfo.phone))
                {
                    Result.errMsg = "电话号码不能为空";
                    Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4005);
                    return JsonHelp.ToString(Result);
                }
                SendMessagesModel param = new SendMessagesModel();
                param.appid = "<APP_ID>";
                // The appkey is the upper-case MD5 hex of a fixed secret, so it is the same on
                // every call.
                param.appkey = HashEncode.GetMD5("<APP_SECRET>").ToUpper();
                string sign = "";
                string sjson = "sms_task";
                // The signature is built from the Base64 of "sms_task", a fixed prefix, the appid,
                // the local date as eight digits (yyyyMMdd), the appkey and a fixed suffix. Its
                // upper-case MD5 hex becomes param.sign. Because the date comes from the server
                // clock, a signature is valid only for that calendar day.
                sjson = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sjson));
                sjson = sjson + "<SIGN_PREFIX>" + param.appid + DateTime.Now.ToString("yyyyMMdd") + param.appkey + "<SIGN_SUFFIX>";
                sign = HashEncode.GetMD5(sjson).ToUpper();
                param.sign = sign;
                // The payload holds the operator id and a one-element sms_insert array. Each
                // message gets a fresh 32-character hex msg_uid (a GUID with its dashes removed),
                // the caller's softid, branch, content and phone, and fixed values for source,
                // level, timing and resend fields. on_time and rev_no are sent as JSON null.
                JObject jsonL = new JObject(
                 new JProperty("oper_id", uInfo.oper_id),
                 new JProperty("sms_insert",
                     new JArray(
                         new JObject(
                             new JProperty("msg_uid", Guid.NewGuid().ToString().Replace("-", "")),
                             new JProperty("softid", uInfo.softid),
                             new JProperty("branch_no", uInfo.branch_no),
                             new JProperty("content", uInfo.content),
                             new JProperty("source", "VX"),
                             new JProperty("level", "3"),
                             new JProperty("on_time", null),
                             new JProperty("on_time_type", "1"),
                             new JProperty("is_re_send", "1"),
                             new JProperty("re_send_times", "0"),
                             new JProperty("tel_no", uInfo.phone),
                             new JProperty("rev_no", null)
                             )
                         )
                     )
                 );
                // The JObject is turned into a string here, and that string is what
                // BizSendMessages receives in send_tent.
                param.send_tent = Utils.ToStringEx(jsonL);
                Log.WriteDebug(typeof(BLPosInfo), "第2步：jhparam返回sys_jhParam");
                // The send result replaces the local result entirely. A failure reported by the
                // SMS layer reaches the client unchanged.
                Result = new BizSendMessages().SendTextMessages(param);
                Log.WriteDebug(typeof(BLPosInfo), "第3步：GetPageLst 返回 sRet");
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(Result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion
        #region 获取营业员列表
        /// <summary>
        /// 获取营业员列表
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetSaleManList(string dejson)
        {

            // Reads the list of salespeople through BizSysOper.GetSaleMan and returns the whole
            // LstResult in oResult.
            BizResult Result = new BizResult();
            Result.bResult = false;
            Result.errMsg = "获取系统功能参数详细信息失败";

            try
            {
                Log.WriteDebug(typeof(BLPosInfo), "获取营业员列表 第1步：jhparam = " + dejson);

                var uInfo = JsonHelp.ToObject<Model.sys_operParam>(dejson);

                var localResult = new BizSysOper().GetSaleMan(uInfo);
                Log.WriteDebug(typeof(BLPosInfo), "第2步：GetSaleMan 返回 sRet");


                if (localResult.bResult)
                {
                    Result.oResult = localResult.LstResult;
                    Result.bResult = true;
                    Result.errMsg = "查询成功！";
                }
                else
                {
                    // When the business layer gives no message, the initial default message is
                    // returned unchanged.
                    Result.errMsg = string.IsNullOrWhiteSpace(localResult.errMsg) ? Result.errMsg : localResult.errMsg;
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E2001);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                Result.sErrCode = Utils.ToStringEx((int)Model.ErrorCode.E4004);
            }

            string sRet = JsonHelp.ToString(Result);
            Log.WriteDebug(typeof(BLPosInfo), "第4步：strret=" + sRet);
            return sRet;
        }
        #endregion
    }
    #endregion 
}
