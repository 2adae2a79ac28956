/*
 * Turns encrypted, MD5-checked requests from the Android client into item-management operations
 * and returns every outcome as a JSON string. Each public method runs the same pipeline: it starts
 * from a failed Result, lets BLUitils.ChkRequestData check and decode the payload, deserializes
 * the decoded JSON into a request model, does a few local checks, and hands the work to the
 * IAndroidGoods service obtained through GetInstance. The service's Result becomes the reply. SQL
 * and other exceptions are logged and turned into a failed Result with an error code instead of
 * being rethrown. No state is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.Mobile.BLL.Command;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// BizCommand命令 安卓单品管理功能
    /// </summary>
    public class BLAndroidGoods
    {
        ErrorCode errorEr;

        #region 单品管理 新增编辑
        /// <summary>
        /// 单品管理 新增编辑
        /// </summary>
        public string NewBiItemInfo(RequestParam param)
        {
            // Start from a failure with a generic message, so any branch that does not replace rs
            // still returns a well-formed failed Result.
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                // A failed check or decode stops the request here; only a successful check exposes
                // the decoded JSON in oResult.
                if (rec.bResult)
                {
                    // If oResult were null, ToString would throw NullReferenceException; the
                    // general catch below would then report it as COMMON_SYSTEM_ERROR.
                    string json = rec.oResult.ToString();
                    bi_t_item_info info = JsonHelp.ToObject<bi_t_item_info>(json);
                    if (info != null)
                    {
                        // Only a null item_subno is rejected, so an empty string passes. These
                        // early returns serialize rs themselves; the finally block still runs
                        // afterwards, but its assignment does not change the string already being
                        // returned.
                        if (info.item_subno == null) { rs.errMsg = "商品货号 不能为空!"; return JsonHelp.ToString(rs); }
                        // Only the literal "0" is rejected here; a null or empty barcode passes on
                        // to the service.
                        if (info.barcode == "0") { rs.errMsg = "商品条码 不能为空!"; return JsonHelp.ToString(rs); }
                        if (string.IsNullOrEmpty(info.item_name)) { rs.errMsg = "商品名称 不能为空!"; return JsonHelp.ToString(rs); }
                        // Any item_subname sent by the client is overwritten with a value derived
                        // from item_name, which the check above guarantees is non-empty.
                        info.item_subname = PinYin.GetFirstLetter(info.item_name);
                        // The service's Result replaces rs entirely, so the default failure
                        // message is dropped and the service decides bResult and errMsg.
                        rs = this.GetInstance().NewItemInfo(info);

                    }
                    else
                    {
                        rs.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    // The error code and message from the request check are passed through
                    // unchanged, so the client sees why decoding or verification failed.
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                // Database failures are told apart from other failures by COMMON_SQL_ERROR versus
                // COMMON_SYSTEM_ERROR in sErrCode.
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                // The exception's message is put into the JSON sent back to
                // the caller.
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                // Serialization happens in finally, so the caught-exception paths and the normal
                // path all produce sResult from the final state of rs.
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 新增编辑
        /// <summary>
        /// 单品管理 新增编辑
        /// </summary>
        public string NewBigItemInfo(RequestParam param)
        {
            // Same decode, validation and item_subname rules as NewBiItemInfo; only the service
            // call differs.
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    bi_t_item_info info = JsonHelp.ToObject<bi_t_item_info>(json);
                    if (info != null)
                    {
                        if (info.item_subno == null) { rs.errMsg = "商品货号 不能为空!"; return JsonHelp.ToString(rs); }
                        if (info.barcode == "0") { rs.errMsg = "商品条码 不能为空!"; return JsonHelp.ToString(rs); }
                        if (string.IsNullOrEmpty(info.item_name)) { rs.errMsg = "商品名称 不能为空!"; return JsonHelp.ToString(rs); }
                        info.item_subname = PinYin.GetFirstLetter(info.item_name);
                        // The validated item goes to the service's NewBigItemInfo instead of
                        // NewItemInfo.
                        rs = this.GetInstance().NewBigItemInfo(info);

                    }
                    else
                    {
                        rs.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 商品编辑
        /// <summary>
        /// 单品管理 商品编辑
        /// </summary>
        public string UpdateItemInfo(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    // The payload here is a JSON array of bi_t_item_infoParam, not a single
                    // object.
                    List<bi_t_item_infoParam> info = JsonHelp.ToObject<List<bi_t_item_infoParam>>(json);
                    // A null list or an empty array such as "[]" is rejected before the service is
                    // called; individual entries are not checked here.
                    if (info != null && info.Count > 0)
                    {
                        // The whole list goes to the service in one call, so how a partly invalid
                        // list is handled is up to the service.
                        rs = this.GetInstance().UpdateItemInfo(info);

                    }
                    else
                    {
                        rs.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 生成条码
        /// <summary>
        /// 单品管理 生成条码
        /// </summary>
        public string GetItemBarcode(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    // ItemSubNoParam is reused by GetItemBarcode, GetItemSubNo and SelectGoodInfo;
                    // each reads a different subset of its fields.
                    ItemSubNoParam info = JsonHelp.ToObject<ItemSubNoParam>(json);
                    if (info != null)
                    {
                        // Only softId, item_sub_no and item_flag are read; other fields in the
                        // payload are ignored for barcode generation.
                        rs = this.GetInstance().GetItemBarcode(info.softId, info.item_sub_no, info.item_flag);

                    }
                    else
                    {
                        rs.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 生成货号
        /// <summary>
        /// 单品管理 生成货号
        /// </summary>
        public string GetItemSubNo(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    // A null object is the only input rejected here; missing fields reach the
                    // service as their default values.
                    ItemSubNoParam info = JsonHelp.ToObject<ItemSubNoParam>(json);
                    if (info != null)
                    {
                        // Item numbers are requested from the category number, supplier number and
                        // item flag, all forwarded without local checks.
                        rs = this.GetInstance().GetItemSubNo(info.softId, info.item_cls_no, info.sup_no, info.item_flag);
                    }
                    else
                    {
                        rs.errMsg = "获取的数据为空";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 颜色组添加
        /// <summary>
        /// 单品管理 颜色组添加
        /// </summary>
        public string InsColorGrp(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    ColorGrpParam info = JsonHelp.ToObject<ColorGrpParam>(json);
                    // The colour list must be present and hold at least one entry; a payload with
                    // a null list or "[]" fails with the upload-colour message.
                    if (info != null && info.bi_item_colorList != null && info.bi_item_colorList.Count > 0)
                    {
                        // Only softId and the colour list are forwarded; any other fields of
                        // ColorGrpParam are not used.
                        rs = this.GetInstance().InsColorGrp(info.softId, info.bi_item_colorList);

                    }
                    else
                    {
                        rs.errMsg = "请上传颜色相关信息";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCodeMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 删除颜色组
        /// <summary>
        /// 单品管理 删除颜色组
        /// </summary>
        public string DeleteItemColor(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    DelItemColorParam info = JsonHelp.ToObject<DelItemColorParam>(json);
                    // Only a null payload is rejected; item_no and color_no are not checked
                    // locally, so empty values reach the service.
                    if (info != null)
                    {
                        rs = this.GetInstance().DeleteItemColor(info.softId, info.item_no, info.color_no);

                    }
                    else
                    {
                        // A payload that deserializes to null is reported with the delete-failed
                        // message, not the empty-data message used elsewhere.
                        rs.errMsg = "删除失败";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 删除尺码
        /// <summary>
        /// 单品管理 删除尺码
        /// </summary>
        public string DeleteItemCm(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    // The payload carries both the old and the new size group number next to the
                    // item and size numbers.
                    DelItemCmParam info = JsonHelp.ToObject<DelItemCmParam>(json);
                    if (info != null)
                    {
                        // Both group numbers are forwarded unchanged; the service is left to
                        // decide how the size removal affects the group.
                        rs = this.GetInstance().DeleteItemCm(info.softId, info.item_no, info.cm_no, info.grp_no_old, info.grp_no_new);

                    }
                    else
                    {
                        // A null payload gets the update-failed message, though this method
                        // removes a size.
                        rs.errMsg = "修改失败";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 查询商品
        /// <summary>
        /// 单品管理 查询商品
        /// </summary>
        public string SelectGoodInfo(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    ItemSubNoParam info = JsonHelp.ToObject<ItemSubNoParam>(json);
                    if (info != null)
                    {
                        // The lookup combines softId, item_sub_no and city_no, so the same item
                        // number can return different data per city_no.
                        rs = this.GetInstance().SelectGoodInfo(info.softId, info.item_sub_no, info.city_no);

                    }
                    else
                    {
                        // This branch sets the same message as the default, so a null payload
                        // shows only the generic failure.
                        rs.errMsg = "失败";
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        #region 单品管理 上传图片
        /// <summary>
        /// 单品管理 上传图片
        /// </summary>
        public string UploadPic(RequestParam param)
        {
            Result rs = new Result();
            rs.bResult = false;
            rs.errMsg = "失败";
            string sResult = string.Empty;
            try
            {
                //解码数据
                Result rec = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (rec.bResult)
                {
                    string json = rec.oResult.ToString();
                    upImageParam info = JsonHelp.ToObject<upImageParam>(json);
                    // The image list must be non-empty; a missing list or "[]" is rejected before
                    // any upload work starts.
                    if (info != null && info.itemList != null && info.itemList.Count > 0)
                    {
                        // The whole upImageParam is passed on, not just the list, so the service
                        // also sees every other field of the request.
                        rs = this.GetInstance().UploadPic(info);

                    }
                    else
                    {
                        rs.errMsg = "未上传图片数据";
                        // Unlike the other empty-input branches in this class, this one also sets
                        // sErrCode, using the COMMON_SQL_ERROR code even though no database call
                        // was made.
                        rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                    }
                }
                else
                {
                    rs.sErrCode = rec.sErrCode;
                    rs.errMsg = rec.errMsg;
                }
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BLVipInfo), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SQL_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLGoodsUpload), e);
                rs.errMsg = e.Message;
                rs.sErrCode = UtilityHandler.ToStringEx(ErrorCode.COMMON_SYSTEM_ERROR);
                rs.sErrCodeMsg = e.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(rs);
            }
            return sResult;
        }
        #endregion

        /// <summary>
        /// IAndroidGoods实例
        /// </summary>
        private IAndroidGoods GetInstance()
        {
            // Called once per request by each public method. The object that BizCommand.Create
            // returns for "BizAndroidGoods" is cast to IAndroidGoods. If it is not null but of
            // another type, the cast throws InvalidCastException, which the caller's general catch
            // reports as COMMON_SYSTEM_ERROR.
            return (IAndroidGoods)BizCommand.Create("BizAndroidGoods");
        }
        
    }
}
