/*
 * Serves image records from sys_t_image to Android cashier clients. UpdatePic selects item images,
 * optionally limited to given item numbers. SelPicInfo first resolves item numbers from an item
 * number, barcode or sub-number, then does the same. For each record whose source file exists,
 * both copy the file into a Temp//pic// folder under the application base directory, unless an
 * up-to-date copy is already there. They then return the records as JSON with that relative
 * picture path. DelPicInfo deletes one record by image type, item and flow id. All three require
 * softid -31 and report outcomes through sErrCode, set from the shared errorEr field.
 */
using System;
using System.IO;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 收银服务器登录验证 Android
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {
        /// <summary>
        /// Holds the last error code chosen by any method on this instance. Each method assigns it
        /// just before copying it into sErrCode, so its value between calls carries no meaning.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null passes
        /// through as null.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override Result UpdatePic(imageParam param)
        {
            Result rst = new Result();
            if (param == null || param.softid != -31)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }

            // Turns to "0" once reading pic_md5 throws for any row, and stays "0" for the rest of
            // the call. From then on, an existing copy is deleted and recopied instead of being
            // compared by MD5.
            string bConvertPic = "1";
            StringBuilder sb = new StringBuilder();
            // Without itemNoList, every item image record ('I') is selected.
            sb.Append("select * from sys_t_image  where model_id='I' ");
            //传入了指定的商品
            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                // Joins the quoted numbers so the IN list reads correctly, for example A and B
                // become A','B, which the format wraps as in('A','B').
                string item = string.Join("','", param.itemNoList.Select(s => SqlSafe(s)).ToArray());
                Log.WriteDebug(this.GetType(), "item:" + item);
                sb.AppendFormat(" and image_id in('{0}') ", item);
            }
            Log.WriteDebug(this.GetType(), "strSql:" + sb.ToString());
            List<sys_t_imageResult> modelpList = new List<sys_t_imageResult>();
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                sys_t_imageResult model;
                foreach (DataRow dr in dt.Rows)
                {
                    model = new sys_t_imageResult();
                    model.softid = -31;
                    model.image_id = UtilityHandler.ToStringEx(dr["image_id"]);
                    model.flow_id = UtilityHandler.ToStringEx(dr["flow_id"]);
                    try
                    {
                        // The DataRow indexer throws when the result has no pic_md5 column. That
                        // case is caught and treated as having no stored MD5.
                        model.pic_md5 = UtilityHandler.ToStringEx(dr["pic_md5"]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug(this.GetType(), "图片获取MD5：" + ex.Message);
                        model.pic_md5 = "";
                        bConvertPic = "0";
                    }

                    // The other column holds the full path of the source image file.
                    string pic_url = UtilityHandler.ToStringEx(dr["other"]);
                    Log.WriteDebug(this.GetType(), "图片获取1pic_url：" + pic_url);
                    try
                    {
                        string pp = System.IO.Path.GetDirectoryName(pic_url);
                        Log.WriteDebug(this.GetType(), "图片获取1 pp：" + pp);
                        // Any failure here ends the whole call with a permission error code and
                        // bResult left unset. Copies made for earlier rows stay on disk.
                        new FileOP().SetFileRole(pp);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        rst.errMsg = "可能图片在C盘，接口没有权限访问，需要手动给存放图片的文件夹配置 访问权限。 找到该文件所在文件夹，右键属性，安全选项卡，添加 Everyone用户，并设置其权限为完全控制。";
                        errorEr = ErrorCode.NET_NO_PERMISSION_ERROR;
                        rst.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return rst;
                    }
                    // Records whose source file is missing are left out of the returned list.
                    if (!File.Exists(pic_url))
                    {
                        Log.WriteDebug(this.GetType(), "图片不存在：" + pic_url);
                        continue;
                    }
                    model.pic_name = Path.GetFileName(pic_url);
                    string tt_pic = "Temp//pic//";
                    // The record is added before the copy step, so it is returned even when the
                    // copy is skipped because an existing copy is kept.
                    model.picture = tt_pic + model.pic_name;
                    modelpList.Add(model);

                    //获取项目运行路径
                    string tt_basedir = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(tt_basedir + tt_pic))
                    {
                        Directory.CreateDirectory(tt_basedir + tt_pic);
                    }
                    string dPath = tt_basedir + tt_pic + model.pic_name;
                    // Decides whether an existing copy may stay. File.Copy below does not
                    // overwrite, so a stale copy must be deleted first.
                    if (File.Exists(dPath))
                    {
                        if (bConvertPic == "0")
                        {
                            // When the copy path is the source itself, deleting it would destroy
                            // the original, so the row is skipped.
                            if (dPath == pic_url)
                                continue;
                            FileHandler.FileDel(dPath);
                        }
                        else
                        {
                            // With no stored MD5 there is nothing to compare against, so the
                            // existing copy is kept.
                            if (string.IsNullOrWhiteSpace(model.pic_md5))
                                continue;
                            string md5Pic = FileHandler.GetFileMD5(dPath);
                            Log.WriteDebug(this.GetType(), "第7步，pic_md5:" + model.pic_md5 + " , md5Pic:" + md5Pic);
                            // The trimmed stored hash is compared case-sensitively with the file's
                            // hash. A match keeps the copy; any difference deletes it and copies
                            // again.
                            if (model.pic_md5.Trim().Equals(md5Pic))
                                continue;
                            FileHandler.FileDel(dPath);
                        }
                    }
                    File.Copy(pic_url, dPath);
                }
            }
            else
            {
                // No matching rows sets an error code, but bResult is still true and the returned
                // list is empty.
                errorEr = ErrorCode.DB_NOT_RECORD_ERROR;
                rst.sErrCode = ((int)errorEr).ToString();
            }
            rst.oResult = JsonHelp.ToString(modelpList);
            rst.bResult = true;
            return rst;
        }

        public override Result SelPicInfo(selImageParam param)
        {
            Result rst = new Result();
            if (param == null || param.softid != -31)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }

            string bConvertPic = "1";
            //2022-01-17根据前台传上来的内容 商品编码，条码，子码分别 反查相关商品
            StringBuilder sb = new StringBuilder();
            List<string> itemList = new List<string>();
            // WHERE 1=0 lets each supplied criterion be added as an OR clause. With no criteria
            // the query matches nothing, and the method returns "未获取到商品信息".
            sb.Append(" select item_no from view_item_subno WHERE 1=0 ");
            if (!string.IsNullOrWhiteSpace(param.item_no))
                sb.AppendFormat(" or item_no = '{0}'   ", SqlSafe(param.item_no));
            // A barcode is matched against both the item_barcode and barcode columns.
            if (!string.IsNullOrWhiteSpace(param.barcode))
                sb.AppendFormat("   or item_barcode = '{0}' or barcode = '{0}' ", SqlSafe(param.barcode));
            if (!string.IsNullOrWhiteSpace(param.item_subno))
                sb.AppendFormat("   or item_subno = '{0}'  ", SqlSafe(param.item_subno));
            DataTable ttdt = DbHelperSQL.QueryTable(sb.ToString());
            if (ttdt != null && ttdt.Rows != null && ttdt.Rows.Count > 0)
            {
                foreach (DataRow ttdr in ttdt.Rows)
                {
                    itemList.Add(UtilityHandler.ToStringEx(ttdr["item_no"]));
                }
            }
            if (itemList == null || itemList.Count <= 0)
            {
                rst.errMsg = "未获取到商品信息!";
                return rst;
            }

            // The resolved item numbers feed the same image query and copy rules as UpdatePic.
            string item = string.Join("','", itemList.Select(s => SqlSafe(s)).ToArray());
            sb = new StringBuilder();
            sb.Append("select * from sys_t_image  where model_id='I' ");
            sb.AppendFormat(" and image_id in('{0}') ", item);

            Log.WriteDebug(this.GetType(), "strSql:" + sb.ToString());
            List<sys_t_imageResult> modelpList = new List<sys_t_imageResult>();
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                sys_t_imageResult model;
                foreach (DataRow dr in dt.Rows)
                {
                    model = new sys_t_imageResult();
                    model.softid = -31;
                    model.image_id = UtilityHandler.ToStringEx(dr["image_id"]);
                    model.flow_id = UtilityHandler.ToStringEx(dr["flow_id"]);
                    try
                    {
                        model.pic_md5 = UtilityHandler.ToStringEx(dr["pic_md5"]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug(this.GetType(), "图片获取MD5：" + ex.Message);
                        model.pic_md5 = "";
                        bConvertPic = "0";
                    }
                    string pic_url = UtilityHandler.ToStringEx(dr["other"]);
                    Log.WriteDebug(this.GetType(), "图片获取1pic_url：" + pic_url);
                    try
                    {
                        string pp = System.IO.Path.GetDirectoryName(pic_url);
                        Log.WriteDebug(this.GetType(), "图片获取1 pp：" + pp);
                        new FileOP().SetFileRole(pp);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        // Unlike UpdatePic, this message ends with the failing file path.
                        rst.errMsg = "可能图片在C盘，接口没有权限访问，需要手动给存放图片的文件夹配置 访问权限。 找到该文件所在文件夹，右键属性，安全选项卡，添加 Everyone用户，并设置其权限为完全控制。例如：" + pic_url;
                        errorEr = ErrorCode.NET_NO_PERMISSION_ERROR;
                        rst.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        return rst;
                    }
                    if (!File.Exists(pic_url))
                    {
                        Log.WriteDebug(this.GetType(), "图片不存在：" + pic_url);
                        continue;
                    }
                    model.pic_name = Path.GetFileName(pic_url);
                    string tt_pic = "Temp//pic//";
                    model.picture = tt_pic + model.pic_name;
                    modelpList.Add(model);

                    //获取项目运行路径
                    string tt_basedir = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(tt_basedir + tt_pic))
                    {
                        Directory.CreateDirectory(tt_basedir + tt_pic);
                    }
                    string dPath = tt_basedir + tt_pic + model.pic_name;
                    if (File.Exists(dPath))
                    {
                        if (bConvertPic == "0")
                        {
                            if (dPath == pic_url)
                                continue;
                            FileHandler.FileDel(dPath);
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(model.pic_md5))
                                continue;
                            string md5Pic = FileHandler.GetFileMD5(dPath);
                            Log.WriteDebug(this.GetType(), "第7步，pic_md5:" + model.pic_md5 + " , md5Pic:" + md5Pic);
                            if (model.pic_md5.Trim().Equals(md5Pic))
                                continue;
                            FileHandler.FileDel(dPath);
                        }
                    }
                    File.Copy(pic_url, dPath);
                }
            }
            else
            {
                errorEr = ErrorCode.DB_NOT_RECORD_ERROR;
                rst.sErrCode = ((int)errorEr).ToString();
            }
            rst.oResult = JsonHelp.ToString(modelpList);
            rst.bResult = true;
            return rst;
        }

        public override Result DelPicInfo(delImageParam param)
        {
            Result rst = new Result();
            if (param == null || param.softid != -31)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }

            string model_id = string.Empty;
            // Types "1" and "2" both map to model_id "I", so a delete for either type targets the
            // same rows. Any other type is rejected.
            switch (param.type)
            {
                case "1"://商品缩略图
                case "2"://商品主图
                    model_id = "I";
                    break;
                case "3"://广告
                    model_id = "S";
                    break;
                case "A"://CIS
                    model_id = "A";
                    break;
                default:
                    rst.bResult = false;
                    rst.errMsg = "不存在此类型图片";
                    return rst;
            }
            StringBuilder sb = new StringBuilder();
            // Removes only rows matching the type, image_id equal to item_no, and flow_id
            // together.
            sb.AppendFormat("delete from sys_t_image  where model_id='{0}' ", model_id);
            sb.AppendFormat(" and  image_id = '{0}'  ", SqlSafe(param.item_no));
            sb.AppendFormat(" and flow_id = '{0}' ", SqlSafe(param.flow_id));
            Log.WriteDebug(this.GetType(), "strSql:" + sb.ToString());
            List<sys_t_imageResult> modelpList = new List<sys_t_imageResult>();
            // The affected row count is not checked, so success is reported even when no row
            // matched.
            DbHelperSQL.ExecuteSql(sb.ToString());
            errorEr = ErrorCode.SUCCESS;
            rst.sErrCode = ((int)errorEr).ToString();
            rst.bResult = true;
            return rst;
        }
    }
}
