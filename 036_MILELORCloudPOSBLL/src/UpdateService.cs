/*
 * Exchanges signed JSON with the platform at SysPara.trans_url. It can check that the platform is
 * reachable, upload this terminal's login and hardware details, read back a list of strategy
 * records, and query or change software version records. Each request model is filled from the
 * static SysPara identity (softid, BranchNo, Jh) plus item_id and pos_type derived from
 * SysPara.Trade, signed by GetSG, and sent through Post. Replies are mapped onto BizResult objects
 * by resp_code. GetUpdateStrategy runs the main sequence: Test, then UpLoad (which loads the
 * SysPara identity from stored parameters), then strategy lookups from most to least specific
 * match, and finally it clears that identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// The class has no fields. All the state its methods share lives in the static SysPara, so
    /// separate instances still read and overwrite the same identity values.
    /// </summary>
    public class UpdateService
    {
        /// <summary>
        /// 测试网络是否通畅
        /// </summary>
        /// <returns></returns>
        public bool Test()
        {
            // Stays false unless a reply is parsed and its resp_code is "1000". Any exception or
            // unparsable body therefore reads as "not reachable".
            bool result = false;
            try
            {
                MILELOR.Utility.Log.OperLog("上传平台地址：" + MILELOR.Cloud.POS.Model.SysPara.trans_url);
                // A plain GET with no signature. If trans_url is empty, the address is relative,
                // WebRequest.Create throws, and the catch turns that into false.
                string url = MILELOR.Cloud.POS.Model.SysPara.trans_url + "/FileInfo/Test";
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.ContentType = "application/json";
                request.Accept = "application/json";

                // HttpWebRequest.GetResponse throws WebException for non-success HTTP statuses, so
                // a 4xx or 5xx reply ends in the catch rather than in the parse below.
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                        {
                            string strResult = sr.ReadToEnd();
                            MILELOR.Utility.Log.OperLog("上传平台返回:" + strResult);
                            // The body must be a SysBizResult JSON. A null here is treated as a
                            // parse failure and only logged, so the result stays false.
                            var sysResult=MILELOR.Utility.JsonHelp.ToObject<SysBizResult>(strResult);
                            if (sysResult != null)
	                        {
                                result = sysResult.resp_code == "1000";
                                MILELOR.Utility.Log.OperLog("上传平台时网络是否通畅:" + result.ToString());
	                        }
                            else
	                        {
                                MILELOR.Utility.Log.OperLog("上传平台时网络是否通畅反序列化失败");	                        
	                        }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after two log entries. The caller (GetUpdateStrategy)
                // only sees false and skips the upload.
                MILELOR.Utility.Log.WriteLog(this.GetType(), "上传平台时失败：" + ex.Message);
                MILELOR.Utility.Log.OperLog("上传平台时网络是否通畅时出错:" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Post提交 网络请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public  string Post(string url, string data, Dictionary<string, string> header = null)
        {
            // Returns the raw response text with no status or JSON check. Every caller parses it
            // and decides success from resp_code itself.
            string strResult = string.Empty;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json";
                request.Accept = "application/json";

                // ContentLength must be the byte count, not the character count. For example, the
                // two-character text 机号 is 6 bytes in UTF-8, so using data.Length would cut the
                // body short. A null data makes GetBytes throw.
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                request.ContentLength = buffer.Length;

                // The body has to be written and its stream closed before GetResponse is called.
                // Only then is the request complete and actually sent with the declared length.
                using (Stream newStream = request.GetRequestStream())
                {
                    newStream.Write(buffer, 0, buffer.Length);
                }

                // A non-success HTTP status throws WebException here. Like any other failure in
                // this method, it goes to the caller.
                using (WebResponse response = request.GetResponse())
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                        {
                            strResult = sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Failures are rethrown rather than returned as empty text. Each caller in this
                // class catches them and reports sErrCode "99999".
                throw er;
            }
            return strResult;
        }

        /// <summary>
        /// Fetches only the newest version record for this terminal. It mirrors SelSWVer without
        /// paging, and its reply is read as SysSingleBizResult so the single data object lands in
        /// result.Single instead of Lst.
        /// </summary>
        public BizResultPlus<SelSWVerModel> SelSWVerNew()
        {
            // These defaults are what the caller gets when resp_code is none of "1000", "1004" or
            // "1006". In that case bResult is false, errMsg is "未知错误" and sErrCode stays unset.
            BizResultPlus<SelSWVerModel> result = new BizResultPlus<SelSWVerModel>();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                SelectLoginModel oSelectLoginModel = new SelectLoginModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                // The signature must be computed after every other field is set. GetSG covers each
                // non-null property except sg, so any field assigned after this line would be sent
                // but not signed.
                oSelectLoginModel.sg = GetSG<SelectLoginModel>(oSelectLoginModel);

                string url = SysPara.trans_url + "/FileInfo/SelNewSWVer";
                // Network or HTTP errors from Post jump to the catch, which reports "99999". A
                // reply that does not parse is reported as "9999" below, which keeps the two
                // failure kinds apart.
                string strResult = Post(url, JsonHelp.ToString<SelectLoginModel>(oSelectLoginModel));
                SysSingleBizResult<SelSWVerModel> obj = JsonHelp.ToObject<SysSingleBizResult<SelSWVerModel>>(strResult);
                if (obj != null)
                {
                    // On success the platform's resp_mag is passed through as errMsg. Callers
                    // should test bResult, not whether errMsg is empty.
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.Single = obj.data;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号查询最新一条平台库软件升级版本: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号查询最新一条平台库软件升级版本: md5验证不通过");
                    }
                }
                else
                {
                    // Reached when JsonHelp gives back null for the body. The raw JSON is logged
                    // so the unexpected reply can be inspected.
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "根据企业ID、机构、机号查询最新一条平台库软件升级版本返回信息反序列化错误：json:" + strResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Paged list of version records. pageIndex and pageSize are set on the model before
        /// signing, so they are part of sg; changing them after signing would make the signature
        /// mismatch.
        /// </summary>
        public BizResultPlus<SelSWVerModel> SelSWVer(int pageIndex=1,int pageSize=10)
        {
            BizResultPlus<SelSWVerModel> result = new BizResultPlus<SelSWVerModel>();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                SelectLoginModel oSelectLoginModel = new SelectLoginModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                oSelectLoginModel.page_index = pageIndex;
                oSelectLoginModel.page_size = pageSize;
                oSelectLoginModel.sg = GetSG<SelectLoginModel>(oSelectLoginModel);

                string url = SysPara.trans_url + "/FileInfo/SelSWVer";
                string strResult = Post(url, JsonHelp.ToString<SelectLoginModel>(oSelectLoginModel));
                // The generic SysBizResult reply carries a list in data, which becomes result.Lst
                // on success. It may be null if the platform sends no data.
                SysBizResult<SelSWVerModel> obj = JsonHelp.ToObject<SysBizResult<SelSWVerModel>>(strResult);
                if (obj != null)
                {
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.Lst = obj.data;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "查询平台库软件升级版本信息: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "查询平台库软件升级版本信息: md5验证不通过");
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "查询平台库软件升级版本信息返回信息反序列化错误：json:" + strResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据企业ID、机构、机号修改 强制更新类型 状态
        /// </summary>
        /// <param name="forceupdate"></param>
        /// <returns></returns>
        public BizResult UpSWVerStatus(string forceupdate)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                // The variable name is reused from the login query, but the model here is
                // UpSWVerStatusModel, which adds forceupdate to the common identity fields.
                UpSWVerStatusModel oSelectLoginModel = new UpSWVerStatusModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                // forceupdate is sent exactly as given. If it is null, GetDic skips it, so it does
                // not appear in the signed text.
                oSelectLoginModel.forceupdate = forceupdate;
                oSelectLoginModel.sg = GetSG<UpSWVerStatusModel>(oSelectLoginModel);

                string url = SysPara.trans_url + "/FileInfo/UpSWVerStatus";
                string strResult = Post(url,JsonHelp.ToString<UpSWVerStatusModel>(oSelectLoginModel));
                // The non-generic SysBizResult is used only for resp_code and resp_mag; no data is
                // read from this reply.
                SysBizResult obj = JsonHelp.ToObject<SysBizResult>(strResult);
                if (obj != null)
                {
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改 强制更新类型 状态: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改 强制更新类型 状态: md5验证不通过");
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改 强制更新类型 状态：json:" + strResult);                    
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 根据企业ID、机构、机号修改上传平台库软件升级版本
        /// </summary>
        /// <param name="ver_file_id"></param>
        /// <param name="up_file_id"></param>
        /// <param name="forceupdate"></param>
        /// <param name="ver_memo"></param>
        /// <param name="ver_up_date"></param>
        /// <returns></returns>
        public BizResult UpSWVer(int ver_file_id, int up_file_id, string forceupdate, string ver_memo, DateTime? ver_up_date)
        {
            // Same request and reply handling as UploadSWVer, but posted to "/FileInfo/UpSWVer".
            // The two methods differ only in endpoint and log wording.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                UploadSWVerModel oSelectLoginModel = new UploadSWVerModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                // The int fields are never null, so they always appear in the signed text, even
                // when 0.
                oSelectLoginModel.ver_file_id = ver_file_id;
                oSelectLoginModel.up_file_id = up_file_id;
                oSelectLoginModel.forceupdate = forceupdate;
                oSelectLoginModel.ver_memo = ver_memo;
                // A null ver_up_date is left out of the signature. A non-null date enters it
                // through Convert.ToString, so its text there follows the current culture's date
                // format.
                oSelectLoginModel.ver_up_date = ver_up_date;
                oSelectLoginModel.sg = GetSG<UploadSWVerModel>(oSelectLoginModel);

                string url = SysPara.trans_url + "/FileInfo/UpSWVer";
                string strResult = Post(url, JsonHelp.ToString<UploadSWVerModel>(oSelectLoginModel));
                SysBizResult obj = JsonHelp.ToObject<SysBizResult>(strResult);
                if (obj != null)
                {
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改上传平台库软件升级版本信息: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改上传平台库软件升级版本信息: md5验证不通过");
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "根据企业ID、机构、机号修改上传平台库软件升级版本信息:返回信息反序列化错误：json:" + strResult);                    
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 新增平台库软件升级版本信息
        /// </summary>
        /// <param name="ver_file_id"></param>
        /// <param name="up_file_id"></param>
        /// <param name="forceupdate"></param>
        /// <param name="ver_memo"></param>
        /// <param name="ver_up_date"></param>
        /// <returns></returns>
        public BizResult UploadSWVer(int ver_file_id, int up_file_id, string forceupdate, string ver_memo, DateTime? ver_up_date)
        {
            // Builds the same UploadSWVerModel as UpSWVer, field for field, and posts it to
            // "/FileInfo/UploadSWVer".
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                UploadSWVerModel oSelectLoginModel = new UploadSWVerModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                oSelectLoginModel.ver_file_id = ver_file_id;
                oSelectLoginModel.up_file_id = up_file_id;
                oSelectLoginModel.forceupdate = forceupdate;
                oSelectLoginModel.ver_memo = ver_memo;
                oSelectLoginModel.ver_up_date = ver_up_date;
                oSelectLoginModel.sg = GetSG<UploadSWVerModel>(oSelectLoginModel);

                string url = SysPara.trans_url + "/FileInfo/UploadSWVer";
                string strResult = Post(url, JsonHelp.ToString<UploadSWVerModel>(oSelectLoginModel));
                // Only resp_code and resp_mag are read from this reply. A success reports bResult
                // true and no record data.
                SysBizResult obj = JsonHelp.ToObject<SysBizResult>(strResult);
                if (obj != null)
                {
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "新增平台库软件升级版本信息: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = obj.resp_mag;
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "新增平台库软件升级版本信息: md5验证不通过");
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "新增平台库软件升级版本信息:返回信息反序列化错误：json:" + strResult);                    
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 采集登录信息
        /// </summary>
        /// <returns></returns>
        public BizResultPlus<SoftWareModel> SelectLogin(int pageIndex = 1, int pageSize = 10)
        {
            // Paged query of uploaded login records. It is the only query in this class that also
            // sends oper_id, taken from SysPara.operId.
            BizResultPlus<SoftWareModel> result = new BizResultPlus<SoftWareModel>();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                SelectLoginModel oSelectLoginModel = new SelectLoginModel();
                oSelectLoginModel.softid = Utils.ToStringEx(SysPara.softid);
                oSelectLoginModel.branch_jg = SysPara.BranchNo;
                oSelectLoginModel.jh_no = SysPara.Jh;
                // SysPara.operId is set by UpLoad and cleared again by GetUpdateStrategy's finally
                // block. Whether it is filled here depends on when this method is called.
                oSelectLoginModel.oper_id = SysPara.operId;
                oSelectLoginModel.item_id = GetItemId();
                oSelectLoginModel.pos_type = Getpos_type();
                oSelectLoginModel.page_index = pageIndex;
                oSelectLoginModel.page_size = pageSize;
                oSelectLoginModel.sg = GetSG<SelectLoginModel>(oSelectLoginModel);


                string url = SysPara.trans_url+"/Cust/SelectLogin";

                string strResult = Post(url, JsonHelp.ToString<SelectLoginModel>(oSelectLoginModel));
                SysBizResult<SoftWareModel> obj = JsonHelp.ToObject<SysBizResult<SoftWareModel>>(strResult);
                if (obj != null)
                {
                    // Unlike the version queries, the messages here are fixed texts ("成功",
                    // "请求参数不正确", "md5验证不通过"), not the platform's resp_mag.
                    if (obj.resp_code == "1000")
                    {
                        result.bResult = true;
                        result.Lst = obj.data;
                        result.errMsg = "成功";
                        result.sErrCode = obj.resp_code;
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = "请求参数不正确";
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "查询收集登录信息: 请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = "md5验证不通过";
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "查询收集登录信息: md5验证不通过");
                    }
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "查询收集登录信息返回信息反序列化错误：json:" + strResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// Supplies the display name used in the GetStrategyValue log lines for three strategy
        /// numbers. Any other number yields an empty string, so its log lines show a blank name.
        /// </summary>
        private string GetName(string id)
        {
            string str = string.Empty;
            switch (id)
            {
                case "1001":
                    str = "销售单上报";
                    break;
                case "1009":
                    str = "支付宝碰一碰 是否传单品信息";
                    break;
                case "1010":
                    str = "第三方数据上传配置";
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// 获取销售单上报策略值
        /// </summary>
        public int GetStrategyValue(List<StrategyModel> Strategies, string stgy_no, int defaultValue)
        {
            // Picks one record for stgy_no by trying tiers in a fixed order: softid+branch+jh,
            // softid+branch, softid+jh, branch+jh, softid, jh, branch, then an all-"*" record. The
            // first hit wins; within a tier, List.Find takes the first in list order. Example:
            // with softid 12, BranchNo "01" and Jh "3", the records {12,"02","3","1"} and
            // {"*","*","*","0"} give 1, because the first record matches at the softid+jh tier.
            int value = defaultValue;
            // When Strategies is null, lstParams is null. The first Find is then skipped through
            // ?. and the null check further down returns defaultValue.
            List<StrategyModel> lstParams = Strategies?.FindAll(p => p.stgy_no == stgy_no);

            string name = this.GetName(stgy_no);

            // softid is an int in SysPara but a string in the records. It is converted with
            // Utils.ToStringEx before each comparison.
            StrategyModel find = lstParams?.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo && p.jh_no == SysPara.Jh);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog(string.Format( "上传平台 {0} 值:{1}, softid:{2},BranchNo:{3},Jh:{4}", name, find.stgy_value, SysPara.softid, SysPara.BranchNo, SysPara.Jh));
                // stgy_value is stored as text and converted with Utils.ToIntEx. The caller
                // receives that int, not the raw string.
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            // Only reached when the most specific tier found nothing. From here on lstParams is
            // used without ?., which is why the null case must return first.
            if (lstParams == null)
            {
                return value;
            }
            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog(string.Format("上传平台 {0} 值:{1}, softid:{2},BranchNo:{3}", name, find.stgy_value, SysPara.softid, SysPara.BranchNo));
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.jh_no == SysPara.Jh);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog(string.Format("上传平台 {0} 值:{1}, softid:{2},Jh:{3}", name, find.stgy_value, SysPara.softid, SysPara.Jh));
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            // This tier ignores softid, so a record bound to this branch and Jh applies to any
            // softid.
            find = lstParams.Find(p => p.branch_jg==SysPara.BranchNo&& p.jh_no == SysPara.Jh);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog("上传平台 "+name+"" + " 值:" + find.stgy_value + ", BranchNo:" + SysPara.BranchNo + ",Jh:" + SysPara.Jh);
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }

            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid));
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog(string.Format("上传平台 {0} 值:{1}, softid:{2}", name, find.stgy_value, SysPara.softid));
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            find = lstParams.Find(p => p.jh_no == SysPara.Jh);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog("上传平台 " + name + " 值:" + find.stgy_value + ", Jh:" + SysPara.Jh);
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            find = lstParams.Find(p => p.branch_jg == SysPara.BranchNo);
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog("上传平台 " + name + " 值:" + find.stgy_value + ", BranchNo:" + SysPara.BranchNo);
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            // Requires "*" in all three fields. A record with "*" in only one or two of them is
            // never picked here, and earlier tiers compare against the literal SysPara values.
            find = lstParams.Find(p => p.softid == "*" && p.branch_jg == "*" && p.jh_no == "*");
            if (find != null)
            {
                MILELOR.Utility.Log.OperLog(string.Format("上传平台 {0} 值:{1}, softid:{2},BranchNo:{3},Jh:{4}", name, find.stgy_value, SysPara.softid, SysPara.BranchNo, SysPara.Jh));
                value = Utils.ToIntEx(find.stgy_value);
                return value;
            }
            // Returned when no tier matches, including when no record has this stgy_no at all.
            return value;
        }
        /// <summary>
        /// 获取升级策略
        /// </summary>
        public UpdateStrategy GetUpdateStrategy()
        {
            // 正常升级 is the fallback for every failure path: network test failed, upload failed, no
            // strategies, no "1002" match, or an exception.
            UpdateStrategy updatestrategy = UpdateStrategy.正常升级;
            try
            {
                // The reachability check comes first, so an unreachable platform skips UpLoad. The
                // finally block below still runs and clears the SysPara identity.
                bool b = this.Test();
                if (!b)
                {
                    return updatestrategy;
                }

                // UpLoad fills SysPara.softid, BranchNo, Jh and operId from stored parameters.
                // Every strategy lookup after it matches against those values, so they must not
                // run before it.
                BizResultPlus<StrategyModel> result = UpLoad();
                if (result.bResult)
                {
                    Log.OperLog("上传平台成功");

                    List <StrategyModel> Strategies = result.Lst;

                    // Only with a non-empty list does the code below set
                    // SysPara.isUpdateSalePlatform from "1001" (default 0), the NFC tap settings,
                    // and thirdDataUpdateSpace from "1010" (default 5), then look up "1002". With
                    // an empty or null list those SysPara values keep what they held before.
                    if (Strategies?.Count > 0)
                    {
                        //1001 销售单上报
                        SysPara.isUpdateSalePlatform = GetStrategyValue(Strategies, "1001", 0);

                        //1007 1003 1004 1006 支付宝碰一碰app
                        this.SetAloneNFCParam(Strategies);

                        //1010 第三方数据上传配置
                        SysPara.thirdDataUpdateSpace = GetStrategyValue(Strategies, "1010", 5);

                        //升级策略
                        List<StrategyModel> lstParams =Strategies?.FindAll(p=>p.stgy_no=="1002");
                        // Repeats the eight-tier match order of GetStrategyValue inline. Each hit
                        // is converted by ConverterValue and returned at once.
                        if (lstParams?.Count>0)
                        {
                            Log.OperLog("上传平台 找到升级策略");
                            StrategyModel find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo && p.jh_no == SysPara.Jh);
                            if (find != null)
                            {
                                // The assignment and return happen together. Because the return is
                                // inside the try, the finally block still clears the SysPara
                                // identity before the caller gets the value.
                                return updatestrategy = ConverterValue(find.stgy_value);                                
                            }
                            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo);
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);                                
                            }
                            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.jh_no == SysPara.Jh);
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);                                
                            }
                            find = lstParams.Find(p => p.branch_jg==SysPara.BranchNo&& p.jh_no == SysPara.Jh);
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);
                                
                            }

                            find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid));
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);
                                
                            }
                            find = lstParams.Find(p => p.jh_no == SysPara.Jh);
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);
                                
                            }
                            find = lstParams.Find(p => p.branch_jg == SysPara.BranchNo);
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);
                                
                            }
                            // Last tier for "1002": a record with "*" in softid, branch_jg and
                            // jh_no applies to every terminal without a more specific record.
                            find = lstParams.Find(p => p.softid == "*" && p.branch_jg == "*" && p.jh_no == "*");
                            if (find != null)
                            {
                                return updatestrategy = ConverterValue(find.stgy_value);
                            }
                        }
                        else
                        {
                            // No "1002" record exists, so control falls through and the default
                            // 正常升级 is returned.
                            Log.OperLog("上传平台 没有找到升级策略");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions here come from the lookups or conversions. The call to UpLoad already
                // catches its own errors.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // Runs on every exit, early returns included. Afterwards softid is 0 and BranchNo,
                // operId and Jh are empty, so the query and update methods in this class send an
                // empty identity unless these values are set again. trans_url and Trade are left
                // untouched.
                SysPara.softid = 0;
                SysPara.BranchNo = string.Empty;
                SysPara.operId = string.Empty;
                SysPara.Jh = string.Empty;
            }            

            return updatestrategy;
        }
        private UpdateStrategy ConverterValue(string stgyvalue)
        {
            // Blank or null text maps to 正常升级. "0" gives 禁止升级, "2" gives 强制升级, and "1" or any
            // unknown status gives 正常升级.
            UpdateStrategy updatestrategy = UpdateStrategy.正常升级;            
            stgyvalue = string.IsNullOrEmpty(stgyvalue) ? "" : stgyvalue.Trim();
            if (stgyvalue == "") return updatestrategy;
            try
            {
                // Starting at "1" means a JSON value that fails to parse or has no status still
                // ends as 正常升级.
                string stgyvalueStatus = "1";
                if (stgyvalue == "0")
                    stgyvalueStatus = "0";
                else if (stgyvalue == "1")
                    stgyvalueStatus = "1";
                else if (stgyvalue == "2")
                    stgyvalueStatus = "2";
                else
                {
                    // Any text other than "0", "1" or "2" is read as an UpdatestgyModel and its
                    // status is used. A parse exception lands in the empty catch and keeps the
                    // default.
                    UpdatestgyModel updatestgyModel = JsonHelp.ToObject<UpdatestgyModel>(stgyvalue);
                    if (updatestgyModel != null)
                    {
                        stgyvalueStatus = updatestgyModel.status;
                    }
                }
                switch (stgyvalueStatus)
                {
                    case "0":
                        updatestrategy = UpdateStrategy.禁止升级;
                        break;
                    case "2":
                        updatestrategy = UpdateStrategy.强制升级;
                        break;
                    case "1":
                    default:
                        updatestrategy = UpdateStrategy.正常升级;
                        break;
                }
            }
            catch { }
            return updatestrategy;
        }

        public BizResultPlus<StrategyModel> UpLoad()
        {
            // If the configuration check below fails, this default is returned unchanged: bResult
            // false, errMsg "未知错误" and no sErrCode, without any network call.
            BizResultPlus<StrategyModel> result = new BizResultPlus<StrategyModel>();
            result.bResult = false;
            result.errMsg = "未知错误";

            try
            {
                // softid is read from the collector_code_softid parameter. If that is blank,
                // one_pay_code is used instead. The text is trimmed, so whitespace-only counts as
                // missing.
                string softid = BizSysParam.GetValue(Utils.ToStringEx(MILELOR.Utility.Param.ParaDetailsEnum.collector_code_softid));
                softid = string.IsNullOrEmpty(softid) ? "" : softid.Trim();
                if (softid == "")
                {
                    softid = BizSysParam.GetValue(Utils.ToStringEx(MILELOR.Utility.Param.ParaDetailsEnum.one_pay_code));
                    softid = string.IsNullOrEmpty(softid) ? "" : softid.Trim();
                }
                string operId = BizSysParam.GetValue(Utils.ToStringEx(MILELOR.Utility.Param.ParaDetailsEnum.userId));
                operId = string.IsNullOrEmpty(operId) ? "" : operId.Trim();
                #region 赋值
                // The SysPara identity is written before the completeness check. Even an
                // incomplete configuration leaves these values set until GetUpdateStrategy's
                // finally clears them.
                MILELOR.Cloud.POS.Model.SysPara.operId = operId;
                // SysPara stores softid as an int via ToIntEx, while the uploaded model below
                // sends the trimmed text as read.
                MILELOR.Cloud.POS.Model.SysPara.softid = Utils.ToIntEx(softid);
                string strBranchNo = BizSysParam.GetValue(Utils.ToStringEx(MILELOR.Utility.Param.ParaDetailsEnum.lastBranchNo));
                strBranchNo = string.IsNullOrEmpty(strBranchNo) ? "" : strBranchNo.Trim();
                MILELOR.Cloud.POS.Model.SysPara.BranchNo = strBranchNo;
                // The Jh parameter name is the strJh key with BranchNo appended, so each branch
                // keeps its own Jh. This must run after SysPara.BranchNo is assigned on the line
                // above.
                string strJh = Utils.ToStringEx(BizSysParam.GetValue(Utils.ToStringEx(MILELOR.Utility.Param.ParaDetailsEnum.strJh) + SysPara.BranchNo));
                strJh = string.IsNullOrEmpty(strJh) ? "" : strJh.Trim();
                MILELOR.Cloud.POS.Model.SysPara.Jh = strJh;
                #endregion
                // All four values are required. Missing ones are logged together in one line
                // before returning the default result.
                if (string.IsNullOrEmpty(softid) || string.IsNullOrEmpty(operId) || string.IsNullOrEmpty(strBranchNo) || strJh == "")
                {
                    Log.OperLog("softId:" + softid + " lastBranchNo:" + strBranchNo + " strJh:" + strJh + " userId:" + operId);
                    //未配置
                    return result;
                }

                // hdinfo may be null. The ?. uses and the null check on compile_date keep those
                // fields null instead of throwing.
                MILELOR.Cloud.POS.Model.hardinfo hdinfo = BizHardware.GetHardInfo();
                SoftWareModel oSoftWareModel = new SoftWareModel();
                oSoftWareModel.softid = softid;
                oSoftWareModel.branch_jg = strBranchNo;
                oSoftWareModel.comp_name = hdinfo?.winver;
                oSoftWareModel.ip = hdinfo?.ip;
                oSoftWareModel.jh_no = strJh;
                oSoftWareModel.oper_id = operId;
                oSoftWareModel.pos_type = Getpos_type();
                oSoftWareModel.exe_ver = BizUpdateApp.BizGetLocalVer();
                // compile_date is sent as text in yyyy-MM-dd HH:mm:ss form.
                oSoftWareModel.exe_date = hdinfo != null ? hdinfo.compile_date.ToString("yyyy-MM-dd HH:mm:ss") : null;
                oSoftWareModel.item_id = GetItemId();
                //日志服务IP
                oSoftWareModel.log_ip = string.Empty;
                //日志服务名
                oSoftWareModel.log_server = string.Empty;
                //日志服务端口
                oSoftWareModel.log_port = string.Empty;
                //主服务IP
                oSoftWareModel.main_ip = string.Empty;
                //主服务名
                oSoftWareModel.main_server = string.Empty;
                //主服务端口
                oSoftWareModel.main_port = string.Empty;

                // hdinfo is dereferenced here without a null check. Any failure, including a null
                // hdinfo or a missing primary screen, is swallowed and leaves hard_set and sw_set
                // unset, which also drops them from the signature.
                try
                {
                    oSoftWareModel.hard_set = "CPU:" + hdinfo.cpu + ";主板:" + hdinfo.board + ";内存:" + hdinfo.memory + ";硬盘:" + hdinfo.diskid;
                    oSoftWareModel.sw_set = string.Format("电脑名:{0},登录用户:{1},net版本:{2},分辨率:{3}X{4}", hdinfo.computername, hdinfo.user_name, Utils.ToStringEx(Environment.Version), Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
                    // sw_set is cut to its first 225 characters. A 300-character description, for
                    // example, is sent as 225 characters.
                    if (oSoftWareModel?.sw_set?.Length > 225)
                    {
                        oSoftWareModel.sw_set = oSoftWareModel.sw_set.Substring(0, 225);
                    }
                }
                catch { }

                // A new GUID on every call makes each upload's signed text, and so its sg,
                // different even when nothing else changed.
                oSoftWareModel.sign = Guid.NewGuid().ToString();//标识码
                // Signed last, after sign and every other field, so all of them are covered.
                oSoftWareModel.sg = GetSG<SoftWareModel>(oSoftWareModel);

                string url = SysPara.trans_url + "/Cust/UploadLogin";
                string strResult = Post(url, JsonHelp.ToString<SoftWareModel>(oSoftWareModel));
                MILELOR.Utility.Log.OperLog("上传平台返回:" + strResult);
                SysBizResult obj = JsonHelp.ToObject<SysBizResult>(strResult);
                if (obj != null)
                {
                    if (obj.resp_code == "1000")
                    {
                        // A successful reply carries data as AES ECB ciphertext keyed by
                        // SysPara.trans_key. It is decrypted and parsed as a StrategyModel list.
                        // Exceptions from either step end in the catch with "99999".
                        string respdata = obj.data;
                        string msg = AESHelper.AESDecryptECB(respdata, SysPara.trans_key);
                        List<StrategyModel> olist = JsonHelp.ToObject<List<StrategyModel>>(msg);
                        // bResult is true even if the decrypted text parses to null.
                        // GetUpdateStrategy copes with that through its Strategies?.Count check.
                        result.bResult = true;
                        result.Lst = olist;
                        result.errMsg = "成功";
                        result.sErrCode = obj.resp_code;
                        Log.OperLog("上传平台成功");
                    }
                    else if (obj.resp_code == "1004")
                    {
                        result.bResult = false;
                        result.errMsg = "请求参数不正确";
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "上传采集登录信息返回信息: 请求参数不正确");
                        Log.OperLog("上传平台失败请求参数不正确");
                    }
                    else if (obj.resp_code == "1006")
                    {
                        result.bResult = false;
                        result.errMsg = "md5验证不通过";
                        result.sErrCode = obj.resp_code;
                        Log.WriteLog(this.GetType(), "上传采集登录信息返回信息: md5验证不通过");
                        Log.OperLog("上传平台失败md5验证不通过");
                    }
                }
                else
                {
                    // Logged to both the error log and the operation log, with the raw reply, so
                    // the failure shows in either.
                    result.bResult = false;
                    result.errMsg = "返回信息反序列化错误";
                    result.sErrCode = "9999";
                    Log.WriteLog(this.GetType(), "上传采集登录信息返回信息反序列化错误：json:" + strResult);
                    Log.OperLog("上传平台失败反序列化错误：json:" + strResult);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                result.sErrCode = "99999";
                Log.WriteLog(this.GetType(), ex);
                Log.OperLog("上传平台失败：" + ex.Message);
            }
            return result;
        }

        private string GetItemId()
        {
            // Maps SysPara.Trade to the item_id sent in every request and signature. Trades not
            // listed by name, and the five grouped ones, all fall back to "000001".
            string item_id = "000001";
            try
            {
                // When a trade is added, Getpos_type needs the same case, or the pair sent to the
                // platform will mix a specific item_id with the default pos_type.
                switch (SysPara.Trade)
                {
                    case PosTrade.去零售单码:
                        item_id = "000001";
                        break;
                    case PosTrade.轻零售多码:
                        item_id = "000002";
                        break;
                    case PosTrade.轻零售电商:
                        item_id = "000003";
                        break;
                    case PosTrade.莆田国贸:
                        item_id = "8000011";
                        break;
                    case PosTrade.肉菜系统:
                        item_id = "8000012";
                        break;
                    case PosTrade.智慧V3:
                        item_id = "8000005";
                        break;
                    case PosTrade.泰和餐饮:
                        item_id = "8000013";
                        break;
                    case PosTrade.东寿V3:
                        item_id = "800016";
                        break;
                    case PosTrade.变压器:
                    case PosTrade.红酒机:
                    case PosTrade.生活巿场:
                    case PosTrade.学生服系统:
                    case PosTrade.医疗系统:
                    default:
                        item_id = "000001";
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return item_id;
        }
        private string Getpos_type()
        {
            // Same case list as GetItemId, mapped to pos_type. The default for unlisted trades is
            // "21009".
            string pos_type = "21009";
            try
            {                
                switch (SysPara.Trade)
                {
                    case PosTrade.去零售单码:
                        pos_type = "21009";
                        break;
                    case PosTrade.轻零售多码:
                        pos_type = "21010";
                        break;
                    case PosTrade.轻零售电商:
                        pos_type = "21011";
                        break;
                    case PosTrade.莆田国贸:
                        pos_type = "21012";
                        break;
                    case PosTrade.肉菜系统:
                        pos_type = "21013";
                        break;
                    case PosTrade.智慧V3:
                        pos_type = "21020";
                        break;
                    case PosTrade.泰和餐饮:
                        pos_type = "21014";
                        break;
                    case PosTrade.东寿V3:
                        pos_type = "21017";
                        break;
                    case PosTrade.变压器:
                    case PosTrade.红酒机:
                    case PosTrade.生活巿场:
                    case PosTrade.学生服系统:
                    case PosTrade.医疗系统:
                    default:
                        pos_type = "21009";
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return pos_type;
        }

        /// <summary>
        /// 对象序列化
        /// </summary>
        public Dictionary<string, string> GetDic<T>(T model)
        {
            // Reads public properties of the runtime type (model.GetType(), not T), so subclass
            // properties are included. A null model throws at GetType.
            Dictionary<string, string> lst = new Dictionary<string, string>();
            Type t = model.GetType();
            System.Reflection.PropertyInfo[] PropertyList = t.GetProperties();
            foreach (System.Reflection.PropertyInfo item in PropertyList)
            {
                string name = item.Name;
                object value = item.GetValue(model, null);
                // Null values are left out and sg is always excluded, so an existing signature
                // never feeds into a new one. Values become text with Convert.ToString, so ints
                // and dates follow the current culture.
                if (value != null && name != "sg")
                {
                    lst.Add(name, Convert.ToString(value));
                }
            }
            return lst;
        }

        /// <summary>
        /// 获取MD5加密字段
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetSG<T>(T model)
        {
            // Builds name=value pairs sorted by property name with the default string comparer,
            // joins them with "&", wraps the result in fixed prefix and suffix text, and hashes it
            // with MD5. If only softid "12", branch_jg "01" and jh_no "3" were present, the joined
            // part would be branch_jg=01&jh_no=3&softid=12.
            string strSg = string.Empty;
            try
            {

                Dictionary<string, string> lst = this.GetDic<T>(model);

                string drStr = "";
                // Sorting by key makes the signed text independent of property declaration order.
                // The platform has to sort the same way for the hash to match.
                var keys = lst.Keys.OrderBy(p => p);
                foreach (var item in keys)
                {
                    // The first pair is written without a leading "&". Each later pair is appended
                    // after one.
                    if (drStr == "")
                    {
                        drStr = item + "=" + lst[item];
                    }
                    else
                    {
                        drStr += ("&" + item + "=" + lst[item]);
                    }
                }
                strSg = MILELOR.Utility.DEncrypt.GetMD5("SIGN_PREFIX" + drStr + "SIGN_SUFFIX");
            }
            catch (Exception ex)
            {
                // Errors propagate to the calling request method, whose catch reports them as
                // "99999".
                throw ex;
            }
            return strSg;
        }
        /// <summary>
        /// 碰一碰参数
        /// </summary>
        /// <returns></returns>
        private void SetAloneNFCParam(List<StrategyModel> Strategies)
        {
            // Collects every step's message and writes them as one pay-log entry in the finally
            // block, on success and on error alike.
            List<String> Tips = new List<string>();
            Tips.Add("获取营运平台碰一碰参数");
            try
            {
                // The local app version is recorded before any strategy check, so it is set even
                // when the list is empty.
                SysPara.AppVersion = BizUpdateApp.BizGetLocalVer();
                // With records present, "1007" is read through the string overload (default "0")
                // and converted with ToIntEx into IsApplyAloneNFC. Then "1003", "1004" and "1006"
                // are read with their own defaults.
                if (Strategies?.Count>0)
                {
                    //1007	支付宝碰一碰启用模式	0 启用威支付模式;1 启用条码模式;2 都不启用
                    SysPara.IsApplyAloneNFC = Utils.ToIntEx( GetStrategyValue(Strategies, "1007", "支付宝碰一碰启用模式", "0"));
                    Tips.Add(string.Format("碰一碰参数【1007】 支付宝碰一碰启用模式(0 启用威支付模式;1 启用条码模式;2 都不启用 )：{0}", SysPara.IsApplyAloneNFC));
                    //1003    支付宝碰一碰appid   
                    SysPara.appid= GetStrategyValue(Strategies, "1003", "支付宝碰一碰appid", "ALIPAY_APP_ID");
                    Tips.Add("碰一碰参数【1003】 支付宝碰一碰appid：" + SysPara.appid);
                    //1004    支付宝碰一碰app 
                    SysPara.bpassSign = GetStrategyValue(Strategies, "1004", "支付宝碰一碰app", "BPASS_SIGN");
                    // The bpassSign value is masked as "******" in the log. Only whether it is
                    // empty can be seen.
                    Tips.Add("碰一碰参数【1004】 支付宝碰一碰app：" + (string.IsNullOrEmpty(SysPara.bpassSign) ? "" : "******"));
                    //1006    支付宝部署安装文件下载地址   
                    SysPara.nfcDownLoad = GetStrategyValue(Strategies, "1006", "支付宝部署安装文件下载地址", "https://mdn.alipayobjects.com/biometric_face/afts/file/A*-An7Rb7eLogAAAAAAAAAAAAAAbowAQ/abcp-6.4.193.2.exe");
                    Tips.Add("碰一碰参数【1006】 支付宝部署安装文件下载地址：" + SysPara.nfcDownLoad);
                    // Only mode 1 initializes NFCAlone. The 2000 ms Sleep then blocks the calling
                    // thread for two seconds before GetUpdateStrategy continues.
                    if (SysPara.IsApplyAloneNFC == 1)
                    {                        
                        new NFCAlone().InitializeTapToConnect();
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                else
                {
                    // An empty or null list forces mode 0.
                    SysPara.IsApplyAloneNFC = 0;
                    Tips.Add("未获取营运平台碰一碰参数，转为默认威支付碰一碰");
                }
            }
            catch (Exception ex)
            {
                // Any exception also forces mode 0. The settings read before the failure stay as
                // they were assigned.
                SysPara.IsApplyAloneNFC = 0;
                Log.WriteLog(this.GetType(), ex);
                Tips.Add("获取营运平台碰一碰参数错误：" + ex.Message + "，转为默认威支付碰一碰");
            }
            finally
            {
                if (Tips.Count > 0)
                {
                    // All collected lines are joined with newlines so the whole sequence appears
                    // as a single log record.
                    Log.WritePayLog(string.Join(Environment.NewLine,Tips));
                }
            }
        }
        /// <summary>
        /// 获取策略值
        /// </summary>
        public string GetStrategyValue(List<StrategyModel> Strategies, string stgy_no,string decription,string  defaultValue)
        {
            // Unlike the int overload, a null or empty Strategies returns string.Empty, not
            // defaultValue. defaultValue is used only when records exist but none matches in any
            // tier. An exception also leaves the empty string.
            string value = string.Empty;
            try
            {
                if (Strategies?.Count>0)
                {
                    // Strategies is non-empty here, so FindAll returns a list (possibly empty) and
                    // the later Finds without ?. have something to search.
                    List<StrategyModel> lstParams = Strategies?.FindAll(p => p.stgy_no == stgy_no);
                    StrategyModel find = lstParams?.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo && p.jh_no == SysPara.Jh);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(string.Format("{0} 值:{1}, softid:{2},BranchNo:{3},Jh:{4}", decription, find.stgy_value, SysPara.softid, SysPara.BranchNo, SysPara.Jh));
                        // The raw stgy_value text is returned as stored, with no trimming or
                        // conversion. Callers convert it themselves, as SetAloneNFCParam does for
                        // "1007".
                        value = find.stgy_value;
                        return value;
                    }
                    find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.branch_jg == SysPara.BranchNo);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(string.Format("{0} 值:{1}, softid:{2},BranchNo:{3}", decription, find.stgy_value, SysPara.softid, SysPara.BranchNo));
                        value = find.stgy_value;
                        return value;
                    }
                    find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid) && p.jh_no == SysPara.Jh);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(string.Format("{0} 值:{1}, softid:{2},Jh:{3}", decription, find.stgy_value, SysPara.softid, SysPara.Jh));
                        value =find.stgy_value;
                        return value;
                    }
                    find = lstParams.Find(p => p.branch_jg == SysPara.BranchNo && p.jh_no == SysPara.Jh);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(decription + " 值:" + find.stgy_value + ", BranchNo:" + SysPara.BranchNo + ",Jh:" + SysPara.Jh);
                        value =find.stgy_value;
                        return value;
                    }

                    find = lstParams.Find(p => p.softid == Utils.ToStringEx(SysPara.softid));
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(string.Format("{0} 值:{1}, softid:{2}", decription, find.stgy_value, SysPara.softid));
                        value =find.stgy_value;
                        return value;
                    }
                    find = lstParams.Find(p => p.jh_no == SysPara.Jh);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(decription + " 值:" + find.stgy_value + ", Jh:" + SysPara.Jh);
                        value =find.stgy_value;
                        return value;
                    }
                    find = lstParams.Find(p => p.branch_jg == SysPara.BranchNo);
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(decription + " 值:" + find.stgy_value + ", BranchNo:" + SysPara.BranchNo);
                        value =find.stgy_value;
                        return value;
                    }
                    // The all-"*" record is the last tier before the default, as in the int
                    // overload.
                    find = lstParams.Find(p => p.softid == "*" && p.branch_jg == "*" && p.jh_no == "*");
                    if (find != null)
                    {
                        MILELOR.Utility.Log.OperLog(string.Format("{0} 值:{1}, softid:{2},BranchNo:{3},Jh:{4}", decription, find.stgy_value, SysPara.softid, SysPara.BranchNo, SysPara.Jh));
                        value =find.stgy_value;
                        return value;
                    }
                    value = defaultValue;
                }                
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return value;
        }

        /// <summary>
        /// 启动碰一碰服务
        /// </summary>
        public void StartNFCServiceExe()
        {
            // Does nothing if a process named iot_service_shell is already running or if the
            // executable is absent at its fixed path.
            try
            {
                //IOT正在运行的进程
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("iot_service_shell");
                if (processes!=null&&processes.Length>0)
                {
                    return;
                }

                if (System.IO.File.Exists(@"C:\opt\pos\iotsdk\iot_service_shell.exe"))
                {
                    System.Diagnostics.Process sp = new System.Diagnostics.Process();
                    sp.StartInfo.UseShellExecute = true;
                    // The working directory is this application's startup folder, not the folder
                    // holding the started executable.
                    sp.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                    sp.StartInfo.FileName = @"C:\opt\pos\iotsdk\iot_service_shell.exe";
                    sp.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    sp.Start();
                    // WaitForExit blocks the calling thread until the started process ends, so
                    // this method returns only after the service process exits.
                    sp.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
            }
        }

        public static void Starttransactioncheck()
        {
        }
    }
}
