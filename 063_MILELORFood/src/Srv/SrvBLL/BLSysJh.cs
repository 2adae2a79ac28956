/*
 * Exposes static service entry points for machine numbers (jh). Each one takes a JSON string or a
 * RequestParam, deserializes it into sys_jhParam, sets the query kind and fixed fields, and passes
 * it to BizSysLocalJh, BizSystem or BizSysJh. Every method starts from a failed BizResult with a
 * default message and overwrites it only on the success paths. The result is always returned
 * serialized as JSON instead of being thrown. An exception is logged and sets error code 4004
 * while keeping whatever message was already set. UpdateBindJh alone first passes its payload
 * through BLUitil.ChkRequestData, which checks the MD5 and decrypts the JSON before it is parsed.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.System;
using MILELOR.Food.BLL;

namespace MILELOR.Food.Srv.SrvBLL
{
    public class BLSysJh
    {
        public static string GetJhValue(string dejson)
        {
            // Defaults to failure, so any path that never reaches a success branch, an exception
            // included, reports 获取失败.
            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "获取失败"
            };
            try
            {
                BizSysLocalJh BizJh = new BizSysLocalJh();
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                sys_jhParam jParam = JsonHelp.ToObject<sys_jhParam>(dejson);
                // Overrides any page size the caller sent with -1 before the query.
                jParam.iPageSize = -1;
                // The business result replaces the default wholesale, so its bResult and errMsg go
                // straight back to the caller.
                olistResult = BizJh.GetJhNo(jParam);//调用查询
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLSysJh), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }
            return MILELOR.Utility.JsonHelp.ToString(olistResult);
        }

        public static string GetJhTerminal(string dejson)
        {

            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "验证失败"
            };
            try
            {

                BizSysLocalJh BizJh = new BizSysLocalJh();
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                sys_jhParam jParam = JsonHelp.ToObject<sys_jhParam>(dejson);
                jParam.bizType =  BizType.IsRestauSaleJh;
                jParam.chItemId = "14";
                // Three checks run in order, and each must succeed before the next starts:
                // IsRestauSaleJh, then IsOriginalJh, both with chItemId 14, then a terminal lookup
                // by number.
                BizResult olist = BizJh.GetJhCommon(jParam);
                if (olist.bResult)
                {
                    jParam.bizType = BizType.IsOriginalJh;
                    jParam.chItemId = "14";
                    olist = BizJh.GetJhCommon(jParam);
                    if (olist.bResult)
                    {
                        // Re-parses the request so the terminal lookup gets the caller's original
                        // fields, not the bizType and chItemId that the two checks above wrote
                        // into jParam.
                        jParam = JsonHelp.ToObject<sys_jhParam>(dejson);
                        jParam.bizType = BizType.GetJhTerminalByNo;
                        olist = BizJh.GetJhCommon(jParam);
                        string localTerminal = olist.oResult.ToStringEx();
                        Log.WriteDebug(typeof(BLSysJh), "第2步：jh_terminal返回:" + jParam.jh_terminal + " ;localTerminal:" + localTerminal);
                        // Passes only when the terminal sent by the caller equals the stored one
                        // as a string. For example, a request jh_terminal "A1" with stored "A1"
                        // succeeds, while stored "A2" fails with the lookup's errMsg.
                        if (jParam.jh_terminal == localTerminal)
                        {
                            olistResult.bResult = true;
                            olistResult.errMsg = "验证成功";

                        }
                        else
                        {
                            olistResult.bResult = false;
                            olistResult.errMsg = olist.errMsg;
                        }
                    }
                    else
                    {
                        olistResult.bResult = false;
                        olistResult.errMsg = olist.errMsg;
                    }
                }
                else
                {
                    olistResult.bResult = false;
                    // Only a failure of the first check sets error code 1001; the later failures
                    // keep the default code.
                    olistResult.sErrCode = "1001";
                    olistResult.errMsg = olist.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLSysJh), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }
            return JsonHelp.ToString(olistResult);
        }


        public static string GetJhLst(string dejson)
        {
            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "获取失败"
            };
            try
            {
                BizSysLocalJh BizJh = new BizSysLocalJh();
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                sys_jhParam jParam = JsonHelp.ToObject<sys_jhParam>(dejson);
                jParam.iPageSize = -1;
                // The query kind and the device flag are fixed here, so only numbers registered as
                // PDA devices (jh_zdflag 2) are listed, whatever the request asked for.
                jParam.bizType = BizType.GetPageLstPdaJh;
                jParam.jh_zdflag = "2";//2.安卓设备注册为PDA机号
                PageQueryResult<sys_jhParam> LstRes = BizJh.GetPageLstAli(jParam);//调用查询
                Log.WriteDebug(typeof(BLSysJh), "第3步：GetPageLst 返回 sRet:" + JsonHelp.ToString(LstRes));
                // A null result, a null list and an empty list all still count as success and
                // differ only in the message, so callers must read oResult, not bResult, to know
                // whether rows exist.
                if (LstRes != null && LstRes.LstResult != null && LstRes.LstResult.Count > 0)
                {
                    // The list is stored as a JSON string, so the final response carries it
                    // serialized twice.
                    olistResult.oResult = JsonHelp.ToString(LstRes.LstResult);//结果
                    olistResult.bResult = true;
                    olistResult.errMsg = "获取成功";
                }
                else
                {
                    olistResult.bResult = true;
                    olistResult.errMsg = "获取成功,暂无数据";
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLSysJh), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }
            return MILELOR.Utility.JsonHelp.ToString(olistResult);
        }

        public static string AuthJh(string dejson)
        {
            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "验证失败"
            };
            try
            {
                BizSysLocalJh BizJh = new BizSysLocalJh();
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                sys_jhParam jParam = JsonHelp.ToObject<sys_jhParam>(dejson);
                jParam.bizType = BizType.IsOriginalJh;
                jParam.chItemId = "14";
                // Binding goes through three ordered steps: confirm the number is valid, read its
                // bound state, then mark it bound. Any failure stops the chain and names jh_no in
                // the message.
                BizResult olist = BizJh.GetJhCommon(jParam);
                if (olist.bResult)//验证机号是否有效
                {
                    Log.WriteDebug(typeof(BLSysJh), "第2步：验证机号是否有效");
                    jParam.bizType = BizType.GetJhStateByNo;
                    BizResult olist2 = BizJh.GetJhCommon(jParam);
                    if (olist2.bResult)//判断当前机号是否已被绑定
                    {
                        Log.WriteDebug(typeof(BLSysJh), "第3步：机号状态");
                        // State "1" means already bound, so binding is refused and the failed
                        // result is returned early without any update.
                        if (olist2.oResult.ToStringEx() == "1")//1：表示已经被绑定
                        {
                            olistResult.bResult = false;
                            olistResult.errMsg = string.Format("机号[{0}]已经被绑定，请选择新的机号绑定", jParam.jh_no);
                            return JsonHelp.ToString(olistResult);
                        }
                        else
                        {
                            // Writes the same "1" value that the bound check above tests for, then
                            // asks for UpdateBindJh on this number.
                            jParam.jh_state = "1";
                            jParam.bizType = BizType.UpdateBindJh;
                            BizResult olist3 = BizJh.GetJhCommon(jParam);
                            Log.WriteDebug(typeof(BLSysJh), "第4步：绑定机号:" + olist3.errMsg);
                            if (olist3.bResult)//绑定
                            {
                                olistResult.bResult = true;
                                olistResult.errMsg = "[" + jParam.jh_no + "]机号认证成功";
                            }
                            else
                            {
                                olistResult.bResult = false;
                                olistResult.errMsg = "[" + jParam.jh_no + "]机号无效，请选择新的机号绑定";
                            }

                        }
                    }
                    else
                    {
                        olistResult.bResult = false;
                        olistResult.errMsg = olist2.errMsg + " [" + jParam.jh_no + "]机号无效，请选择新的机号绑定";
                    }
                }
                else
                {
                    olistResult.bResult = false;
                    olistResult.errMsg = olist.errMsg + " [" + jParam.jh_no + "]机号无效，请选择新的机号绑定";
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLSysJh), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }
            return MILELOR.Utility.JsonHelp.ToString(olistResult);
        }

        public static string SaveJh(string dejson)
        {
            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "保存失败"
            };
            try
            {
                BizSystem BizSys = new BizSystem();
                Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + dejson);
                sys_jhParam jhparam = JsonHelp.ToObject<sys_jhParam>(dejson);
                //保存机号参数
                sys_systemParam jparam = new sys_systemParam();
                jparam.softid = jhparam.softid;
                jparam.is_disp = "1";
                jparam.sys_value = jhparam.jh_no;
                // The key joins branch, user and the literal jh; for example, branch_no "001" and
                // sUserId "u1" give sys_id "001u1jh".
                jparam.sys_id = jhparam.branch_no + jhparam.sUserId + "jh";//号
                // The insert result replaces the default, and both branches below rewrite its
                // message, so outside the exception path callers see only 保存成功 or 保存失败.
                olistResult = BizSys.InsertJh(jparam);
                if (olistResult.bResult)
                {
                    olistResult.oResult = "保存成功";
                    olistResult.bResult = true;
                    olistResult.errMsg = "保存成功";
                }
                else
                {
                    olistResult.bResult = false;
                    olistResult.errMsg = "保存失败";
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLSysJh), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }
            return JsonHelp.ToString(olistResult);
        }

        public static string UpdateBindJh(RequestParam param)
        {
            BizResult olistResult = new BizResult()
            {
                bResult = false,
                errMsg = "获取失败"
            };
            try
            {
                //1,判断用MD5值解 判断客户端请求数据是否正常                
                BizResult rt = MILELOR.Food.BLL.BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                // Only a payload that passes the MD5 check and decrypts is parsed; otherwise the
                // checker's message and error code are returned unchanged.
                if (rt.bResult)
                {
                    var jh = new BizSysJh();
                    // The decrypted text from the checker's oResult is what gets deserialized, not
                    // the raw param.Json.
                    string sRequestData = rt.oResult.ToStringEx();
                    Log.WriteDebug(typeof(BLSysJh), "第1步：jhparam = " + sRequestData);
                    sys_jhParam tmp = JsonHelp.ToObject<sys_jhParam>(sRequestData);
                    olistResult = jh.UpdateBindJh(tmp);//2,传入对象
                    Log.WriteDebug(typeof(BLSysJh), "第4步：Update 返回 rRet");

                    if (olistResult.bResult)//3,判断结果
                    {
                        olistResult.errMsg = "修改绑定机号成功";
                        // On success the response returns the terminal taken from the request, not
                        // a value read back from storage.
                        olistResult.oResult = tmp.jh_terminal;
                    }
                    else
                    {
                        olistResult.errMsg = "修改绑定机号失败";
                    }
                }
                else
                {
                    olistResult.errMsg = rt.errMsg;
                    olistResult.sErrCode = rt.sErrCode;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                olistResult.sErrCode = 4004.ToStringEx();
            }

            return MILELOR.Utility.JsonHelp.ToString(olistResult);
        }
    }
}
