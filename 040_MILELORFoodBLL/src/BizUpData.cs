/*
 * Receives uploaded front-desk data, checks and decrypts it, and passes it to the save call that
 * matches its kind. Comand routes requests whose bizType is POS_UPDATE_DATA to UpdataInfo.
 * UpdataInfo runs BLUitil.ChkRequestData and parses the decrypted text as a PosUpDataParam. It
 * then deserializes that object's updata string into sale, log, deal or call records, chosen by
 * upInfo. The outcome of that save becomes bResult and errMsg of the returned BizResult.
 */
using System;
using System.Collections.Generic;

using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Utility;
using MILELOR.Food.BLL.QianTai;


namespace MILELOR.Food.BLL
{
    public class BizUpData : MILELOR.Food.BLL.IBase<RequestParam, BizResult>
    {
        public BizResult UpdataInfo(RequestParam param)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "失败";
            ErrorCode err;
            // param is dereferenced here, outside the try block, so a null param throws to the
            // caller instead of becoming an error result.
            Log.WriteDebug(typeof(BizUpData), param.Json);
            Log.WriteDebug(typeof(BizUpData), param.Md5);
            QianTaiXiaoShouBLL saleBLL = new QianTaiXiaoShouBLL();
            SaveReturnResult saveResult = new SaveReturnResult();

            #region 传参
            List<saleUpdata> list = new List<saleUpdata>();
            try
            {
                //通过请求的json,插入本地数据库
                BizResult bizBack1 = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (bizBack1.bResult)
                {
                    Log.WriteDebug(typeof(BizUpData), "PosUpDataParam:"+bizBack1.oResult.ToString());
                    // A body that deserializes to null is refused with an errMsg only; sErrCode is
                    // left unset on this path.
                    PosUpDataParam pdData = JsonHelp.ToObject<PosUpDataParam>(bizBack1.oResult.ToString());
                    if (pdData == null)
                    {
                        Log.WriteDebug(typeof(BizUpData), "pdData为空！！");
                        result.errMsg = "请求数据不合法!";
                        return result;
                    }
                    // Matching ignores case and surrounding spaces, so " Sale " selects the sale
                    // branch. A null upInfo throws here and is reported as POS_BIZ_ERROR by the
                    // catch. An unknown value saves nothing and leaves saveResult as it was
                    // constructed.
                    switch (pdData.upInfo.ToLower().Trim())
                    {
                        case "sale":  //销售
                            list = JsonHelp.ToObject<List<saleUpdata>>(pdData.updata);
                            if (list == null)
                            {
                                Log.WriteDebug(typeof(BizUpData), "saleUpdata为空！！");
                                result.errMsg = "请求数据不合法!";
                                return result;
                            }
                            Log.WriteDebug(typeof(BizUpData), pdData.updata);
                            // The whole batch is refused if any sale lacks its master, detail or
                            // pay part, so nothing from a partly malformed upload reaches
                            // saleBLL.Add.
                            foreach (saleUpdata tmpModel in list)
                            {
                                if (tmpModel.master == null || tmpModel.detail == null || tmpModel.pay == null)
                                {
                                    result.bResult = false;
                                    result.errMsg = "请求数据不合法!";
                                    return result;
                                }
                            }
                            saveResult = saleBLL.Add(list);
                            break;
                        case "log":   //日志
                            List<MILELOR.Food.Model.pos_log> listlog = new List<MILELOR.Food.Model.pos_log>();
                            CaoZuoRiZhi pos_logBLL = new CaoZuoRiZhi();
                            listlog = JsonHelp.ToObject<List<MILELOR.Food.Model.pos_log>>(pdData.updata);
                            // Only the sale branch replaces the whole SaveReturnResult. The log,
                            // deal and call branches set just boolReturn, so a failure there
                            // reports the errmessage of the freshly constructed object.
                            saveResult.boolReturn=pos_logBLL.Add(listlog);
                            break;
                        case "deal":   //签名
                            QianTaiDangBan judgmentRecordBLL = new QianTaiDangBan();
                            dealUpdata modelUpdata = new dealUpdata();
                            modelUpdata = JsonHelp.ToObject<dealUpdata>(pdData.updata);
                            saveResult.boolReturn = judgmentRecordBLL.Add(modelUpdata);
                            break;
                        case "call":   //呼叫服务
                            List<MILELOR.Food.Model.RowNumber.pos_sortdata_local> listcall = new List<MILELOR.Food.Model.RowNumber.pos_sortdata_local>();
                            MILELOR.Food.BLL.QianTai.QianTaiCall posbll = new MILELOR.Food.BLL.QianTai.QianTaiCall();
                            listcall = JsonHelp.ToObject<List<MILELOR.Food.Model.RowNumber.pos_sortdata_local>>(pdData.updata);
                            saveResult.boolReturn = posbll.Add(listcall);
                            break;
                        default: break;
                    }
                    if (saveResult.boolReturn)
                    {
                        // bResult turns true only here; every other path returns with the initial
                        // false.
                        result.bResult = saveResult.boolReturn;
                        result.errMsg = "成功";
                    }
                    else
                    {
                        result.errMsg = saveResult.errmessage;
                    }
                }
                else
                {
                    // On a failed check, the numeric error code itself, as text, is placed in
                    // errMsg and sErrCode is not set.
                    err = ErrorCode.POS_ADD_UserInfoError;
                    result.errMsg = ((int)err).ToString();
                }
            }
            catch (Exception ex)
            {
                // Both the exception and the raw request json are logged, while the caller only
                // sees the POS_BIZ_ERROR code in errMsg.
                Log.WriteLog(typeof(BizUpData), ex.ToString()+"       "+ex.Message);
                err = ErrorCode.POS_BIZ_ERROR;
                Log.WriteLog(typeof(BizUpData), param.Json);
                result.errMsg = ((int)err).ToString();
            }
            #endregion
            return result;
        }
        #region 未使用
        public override BizResult Insert(RequestParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(RequestParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(RequestParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(RequestParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<RequestParam> GetPageLst(RequestParam condition)
        {
            throw new NotImplementedException();
        }
        #endregion
        public override object Comand(RequestParam condition)
        {
            
            // Any other bizType falls through to the base class handling.
            if (condition.bizType == BizType.POS_UPDATE_DATA)//请求销售单
            {
                return UpdataInfo(condition);
            }
            return base.Comand(condition);
        }

    }
}
