/*
 * Handles goods maintenance requests that arrive as JSON strings. Each public method deserializes
 * its argument into a parameter model, runs its own required-field checks, and passes the model or
 * some of its fields to an IGoodsUpload object obtained through BizCommand.Create. Every method
 * starts with a Result whose bResult is false. If the business call runs, its Result replaces the
 * local one. Exceptions raised inside the try become error code and message fields on that Result,
 * and the method returns the Result serialized to JSON instead of letting the exception escape.
 * The class keeps no state between calls, so the methods can be called in any order.
 */
using System;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.Command
{
    public class BLGoodsUpload
    {
        /// <summary>
        /// 新增商品
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
      public string NewBiItemInfo(string json)
        {
            // These defaults mark the call as failed, so any path that never reaches the business
            // layer (a rejected field, a null model, an exception) returns bResult false with a
            // message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string resultinfo = string.Empty;

            try
            {
                // The raw request is logged before parsing, so malformed JSON still shows up in
                // the debug log; this is the only method here that logs its input.
                Log.WriteDebug(typeof(BLGoodsUpload), "新增商品json：" + json);
                bi_t_item_info objPara = JsonHelp.ToObject<bi_t_item_info>(json);
                // A null model skips validation and is reported as empty data in the else branch.
                if (objPara != null)
                {
                    // Only a null item number is rejected here; an empty string passes, unlike the
                    // name check below, which rejects both null and empty.
                    if (objPara.item_subno == null)
                    {
                        result.errMsg = "商品货号 不能为空!";
                        // Returning from inside try still runs the finally block, but its
                        // assignment to resultinfo does not change what is returned, because the
                        // return value has already been computed by this call.
                        return JsonHelp.ToString(result);
                    }
                    // The barcode is rejected only when it is exactly "0"; any other value goes on
                    // to the business layer unchanged.
                    if(objPara.barcode == "0")
                    {
                        result.errMsg = "商品条码 不能为空!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrEmpty(objPara.item_name))
                    {
                        result.errMsg = "商品名称 不能为空!";
                        return JsonHelp.ToString(result);
                    }
                    // item_subname is always overwritten from item_name through
                    // PinYin.GetFirstLetter, so any value the client sent for it is discarded;
                    // this runs only after item_name has been checked as non-empty.
                    objPara.item_subname = PinYin.GetFirstLetter(objPara.item_name);
                    // The business layer's Result replaces the local one in full, including
                    // bResult and errMsg, so the defaults set above no longer apply.
                    result = GetInstance().NewBiItemInfo(objPara);
                }
                else
                {
                    result.errMsg = "获取的数据为空";
                }
            }
            catch (System.Data.SqlClient.SqlException sex)
            {
                // SqlException is caught before Exception because it derives from it; with the
                // order reversed the general handler would take every error and the code would not
                // compile.
                Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

                result.errMsg = sex.Message;
                // sErrCode holds the enum's integer value as a string, which lets callers tell
                // database failures apart from general ones.
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
                result.sErrCodeMsg = sex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLGoodsUpload), ex);
                result.errMsg = ex.Message;
                result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializing in finally gives the normal path and both exception paths one shared
                // exit that produces the JSON reply.
                resultinfo = JsonHelp.ToString(result); //json转化
            }
            return resultinfo;
        }

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
      public string UpdateItemInfo(string json)
      {
          // This method applies the same three field checks and the same short-name derivation as
          // NewBiItemInfo, but it does not log the request and it passes the model to
          // UpdateBiItemInfo.
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              bi_t_item_info objPara = JsonHelp.ToObject<bi_t_item_info>(json);
              if (objPara != null)
              {
                  if (objPara.item_subno == null)
                  {
                      result.errMsg = "商品货号 不能为空!";
                      return JsonHelp.ToString(result);
                  }
                  if (objPara.barcode == "0")
                  {
                      result.errMsg = "商品条码 不能为空!";
                      return JsonHelp.ToString(result);
                  }
                  if (string.IsNullOrEmpty(objPara.item_name))
                  {
                      result.errMsg = "商品名称 不能为空!";
                      return JsonHelp.ToString(result);
                  }
                  // The short name is recomputed on every update, so renaming an item also
                  // refreshes item_subname.
                  objPara.item_subname = PinYin.GetFirstLetter(objPara.item_name);
                  result = GetInstance().UpdateBiItemInfo(objPara);
              }
              else
              {
                  result.errMsg = "获取的数据为空";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }

      /// <summary>
        /// 自动生成商品条码
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
      public string GetItemBarcode(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              // Only softId, item_sub_no and item_flag are read from the model, and none of them
              // is checked first, so blank values are left for the business layer to judge.
              ItemSubNoParam objPara = JsonHelp.ToObject<ItemSubNoParam>(json);
              if (objPara != null)
              {
                  result = GetInstance().GetItemBarcode(objPara.softId,objPara.item_sub_no,objPara.item_flag);
              }
              else
              {
                  result.errMsg = "获取的数据为空";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
      /// <summary>
      /// 自动生成商品货号
      /// </summary>
      /// <param name="json"></param>
      /// <returns></returns>
      public string GetItemSubNo(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              // This method uses the same ItemSubNoParam model as GetItemBarcode but reads a
              // different set of fields: item_cls_no, sup_no and item_flag.
              ItemSubNoParam objPara = JsonHelp.ToObject<ItemSubNoParam>(json);
              if (objPara != null)
              {
                  result = GetInstance().GetItemSubNo(objPara.softId, objPara.item_cls_no, objPara.sup_no, objPara.item_flag);
              }
              else
              {
                  result.errMsg = "获取的数据为空";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
     /// <summary>
     /// 商品颜色组合表数据新增
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string InsColorGrp(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              ColorGrpParam objPara = JsonHelp.ToObject<ColorGrpParam>(json);
              // Short-circuit order matters here: objPara is tested before its list, and the list
              // before Count. A missing model, a missing list and an empty list therefore all
              // reach the else branch with the same message and never throw.
              if (objPara != null && objPara.bi_item_colorList != null && objPara.bi_item_colorList.Count>0)
              {
                  result = GetInstance().InsColorGrp(objPara.softId, objPara.bi_item_colorList);
              }
              else
              {
                  result.errMsg = "请上传颜色相关信息";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
       }

     /// <summary>
     /// 假删除商品颜色表
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string DeleteItemColor(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              DelItemColorParam objPara = JsonHelp.ToObject<DelItemColorParam>(json);
              if (objPara != null)
              {
                  // Item number and colour number are forwarded without any blank check. A null
                  // model produces a delete-failed message instead of the empty-data wording used
                  // elsewhere.
                  result = GetInstance().DeleteItemColor(objPara.softId,objPara.item_no,objPara.color_no);
              }
              else
              {
                  result.errMsg = "删除失败";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }

   /// <summary>
     /// 假删除商品副主条码
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string DelBiItemBarcode(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              DelItemBarParam objPara = JsonHelp.ToObject<DelItemBarParam>(json);
              if (objPara != null)
              {
                  // Whitespace-only values count as blank here, which is stricter than the
                  // null-only item number check in the add and update methods. Both item_no and
                  // barcode are required, and the whole model is then passed on.
                  if (string.IsNullOrWhiteSpace(objPara.item_no)||string.IsNullOrWhiteSpace(objPara.barcode))
                  {
                      result.errMsg = "要删除的商品副主条码 不能为空!";
                      return JsonHelp.ToString(result);
                  }

                  result = GetInstance().DelBiItemBarcode(objPara);
              }
              else
              {
                  result.errMsg = "删除的数据为空";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
      
     /// <summary>
     /// 设置商品默认款（修改商品颜色组合表）
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string DeleteItemCm(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              DelItemCmParam objPara = JsonHelp.ToObject<DelItemCmParam>(json);
              if (objPara != null)
              {
                  // item_no, cm_no, grp_no_old and grp_no_new are forwarded unchecked, so the
                  // business layer receives both group numbers and decides what a blank one means.
                  result = GetInstance().DeleteItemCm(objPara.softId,objPara.item_no, objPara.cm_no,objPara.grp_no_old,objPara.grp_no_new);
              }
              else
              {
                  result.errMsg = "修改失败";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }

      
     /// <summary>
     /// 根据商品货号、城市编号获取最优售价
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string SelectGoodInfo(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              // ItemSubNoParam is reused here, with item_sub_no and city_no read from it; the else
              // branch keeps the default failure message.
              ItemSubNoParam objPara = JsonHelp.ToObject<ItemSubNoParam>(json);
              if (objPara != null)
              {
                  result = GetInstance().SelectGoodInfo(objPara.softId, objPara.item_sub_no, objPara.city_no);
              }
              else
              {
                  result.errMsg = "失败";
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
    
     /// <summary>
     /// 上传商品图片
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string UploadPic(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              upImageParam objPara = JsonHelp.ToObject<upImageParam>(json);
              // A missing or empty itemList is rejected before the business call. That input
              // rejection sets sErrCode to the same ERROR_CODE_SQL value that database exceptions
              // get below.
              if (objPara != null && objPara.itemList != null && objPara.itemList.Count>0)
              {
                  result = GetInstance().UploadPic(objPara);
              }
              else
              {
                  result.errMsg = "未上传图片数据";
                  result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToStringEx();
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }

    /// <summary>
    /// 上传订单图片
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
      public string UploadOrderPic(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              // The input check and the error code are the same as in UploadPic; only the business
              // method called differs.
              upImageParam objPara = JsonHelp.ToObject<upImageParam>(json);
              if (objPara != null && objPara.itemList != null && objPara.itemList.Count > 0)
              {
                  result = GetInstance().UploadOrderPic(objPara);
              }
              else
              {
                  result.errMsg = "未上传图片数据";
                  result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToStringEx();
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
     /// <summary>
           /// 上传文件
     /// </summary>
     /// <param name="json"></param>
     /// <returns></returns>
      public string UploadFile(string json)
      {
          Result result = new Result();
          result.bResult = false;
          result.errMsg = "失败";
          string resultinfo = string.Empty;

          try
          {
              UploadParam objPara = JsonHelp.ToObject<UploadParam>(json);
              // Both file_base64 and file_name must be non-null, but empty strings pass. The
              // rejection reuses the image-upload wording and the ERROR_CODE_SQL code.
              if (objPara != null && objPara.file_base64 != null && objPara.file_name != null)
              {
                  result = GetInstance().UploadFile(objPara);
              }
              else
              {
                  result.errMsg = "未上传图片数据";
                  result.sErrCode = ((int)ErrorCode.ERROR_CODE_SQL).ToStringEx();
              }
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
      /// <summary>
      /// 判断库存中是否存在商品
      /// </summary>
      /// <param name="json"></param>
      /// <returns></returns>
      public string ExistItemInfo(string json)
      {
          // Unlike the other methods, errMsg is not given a default here, so a failure path leaves
          // it at whatever value Result starts with.
          Result result = new Result();
          result.bResult = false;
          String resultinfo = string.Empty;
          try
          {
              selStockParam dejsonResult = JsonHelp.ToObject<selStockParam>(json);

              // The model itself is not tested for null. If it is null, reading sech_key throws
              // NullReferenceException, and the general catch reports that as ERROR_CODE_GENERAL.
              if (string.IsNullOrWhiteSpace(dejsonResult.sech_key))
              {
                  result.errMsg = "参数为空!";
                  return JsonHelp.ToString(result);
              }

              // softid is converted with UtilityHandler.ToIntEx before the call, so the business
              // method receives an integer rather than the raw string.
              result = this.GetInstance().ExistItemInfo(dejsonResult.sech_key, UtilityHandler.ToIntEx(dejsonResult.softid));
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
      /// <summary>
      /// 定制上传商品
      /// </summary>
      /// <param name="json"></param>
      /// <returns></returns>
      public string GetCustomSetup(string json)
      {
          Result result = new Result();
          result.bResult = false;
          String resultinfo = string.Empty;
          try
          {
              // No field is checked here: whatever ToObject returns goes straight to
              // GetCustomSetup, and that method's Result becomes the reply.
              UploadParam dejsonResult = JsonHelp.ToObject<UploadParam>(json);

              result = this.GetInstance().GetCustomSetup(dejsonResult);
          }
          catch (System.Data.SqlClient.SqlException sex)
          {
              Log.WriteLog(typeof(BLVipInfo), sex);	//记录异常信息

              result.errMsg = sex.Message;
              result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERROR_CODE_SQL);
              result.sErrCodeMsg = sex.Message;
          }
          catch (Exception ex)
          {
              Log.WriteLog(typeof(BLGoodsUpload), ex);
              result.errMsg = ex.Message;
              result.sErrCode = ((int)ErrorCode.ERROR_CODE_GENERAL).ToStringEx();
              result.sErrCodeMsg = ex.Message;
          }
          finally
          {
              resultinfo = JsonHelp.ToString(result); //json转化
          }
          return resultinfo;
      }
        /// <summary>
        ///获取商品信息特性接口-公共方法
        /// 方便以后的验证
        /// </summary>
        /// <returns></returns>
        private IGoodsUpload GetInstance()
        {

            // Each call goes through BizCommand.Create with the fixed key "BizGoodsUpload", and
            // this class keeps no reference between calls. If the returned object does not
            // implement IGoodsUpload, the explicit cast throws InvalidCastException, and the
            // calling method's general catch reports it.
            return (IGoodsUpload)BizCommand.Create("BizGoodsUpload");
        }
    }
}
