/*
 * Exposes each operation of a native request library as a method that builds a nested JSON
 * payload, signs it and parses the reply. A call fills a module descriptor with the context
 * handle, the module library and a lib_param JSON string holding a function id and the serialized
 * business request. GetReqData then Base64-encodes that descriptor, adds a random number, a
 * millisecond timestamp and an MD5 sign, and the envelope is serialized and passed to
 * PayDLL.request. The reply is parsed as pRespond and its data is Base64-decoded; the
 * payment-style methods go one step further and parse the decoded text as PayResultNew. The class
 * has no fields, so each call is independent and the caller supplies the context handle and item
 * id every time.
 */
using MILELOR.Pay.Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Diagnostics;

namespace MILELOR.Pay
{
    public class PayService
    {

        /// <summary>
        /// 参数初始化
        /// </summary>
        /// <param name="initializeData">参数初始化数据</param>
        /// <returns>返回对象</returns>
        public pRespond ShieldInitialize(string item_id,InitializeData initializeData)
        {
            // Created before the try so the null check and the catch block can both fill it in and
            // return it.
            pRespond result = new pRespond();
            // Capacity 1024 sets the size of the buffer the native call writes its reply text
            // into.
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                // A null argument becomes code -1 with a message instead of an exception, the same
                // way every method here turns errors into a return value.
                if (initializeData == null)
                {
                    result.code = -1;
                    result.data = "传入业务数据为null，无法初始化";
                    return result;
                }
                // Business id 1000 is used only by this method; the whole initializeData object is
                // serialized and Base64-encoded by GetReqData.
                aReqData requestData = GetReqData("1000", item_id, initializeData);
                string json =this.ToString(requestData);
                PayDLL.request(json, strResult);
                // A reply that parses to null is replaced by code -1 and a fixed message;
                // malformed JSON throws instead and ends in the catch block.
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                // data arrives Base64-encoded; GetDeBase64 returns text that isn't valid Base64
                // unchanged, so the fallback message above survives this step.
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing native library or unparsable reply, is reported
                // as code -1 with the exception message as data.
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        #region 支付初始化上下文

        /// <summary> 
        /// 支付初始化上下文
        /// </summary>
        /// <param name="app_hand">app_hand返回的句柄</param>
        /// <param name="vPayInitRequest">初始化上下文参数</param>
        /// <returns>返回对象</returns>
        public pRespond VPayInit(IntPtr app_hand,VPayInitRequest vPayInitRequest,out string json,out string md5Json)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            json = string.Empty;
            // Both out values are set to empty first so they have a value even when an exception
            // ends the method early.
            md5Json = string.Empty;
            try
            {
                //组装请求数据
                InitializePayData initializeData = new InitializePayData();
                initializeData.app_hand = app_hand;
                // Only the exact string "2" switches the module library; any other value,
                // including "2.0", keeps the lib_id InitializePayData starts with.
                if (vPayInitRequest.vpay_ver== "2")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }


                // The request is serialized into lib_param.param, and lib_param is serialized
                // again into the descriptor, so the request travels as JSON inside a JSON string;
                // no funid is set on this path.
                lib_param param = new lib_param();
                param.param = this.ToString(vPayInitRequest);
                initializeData.lib_param = this.ToString(param);

                // json matches the text GetReqData will Base64-encode and sign, because it
                // serializes the same object the same way, which lets the caller inspect the
                // unwrapped payload.
                json = this.ToString(initializeData);

                // Business id 2001 is shared by every module call in this class; which module and
                // function run is told apart only inside the descriptor.
                aReqData requestData = GetReqData("2001", vPayInitRequest.item_id, initializeData);
                // md5Json is the complete signed envelope, the exact string handed to the native
                // call.
                md5Json = this.ToString(requestData);
                PayDLL.request(md5Json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        /// <summary> 
        /// 支付初始化上下文
        /// </summary>
        /// <param name="app_hand">app_hand返回的句柄</param>
        /// <param name="vPayInitRequest">初始化上下文参数</param>
        /// <returns>返回对象</returns>
        public pRespond VPayInit(IntPtr app_hand, VPayInitRequest vPayInitRequest)
        {

            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializePayData initializeData = new InitializePayData();
                initializeData.app_hand = app_hand;
                // Same rule as the overload above: only "2" selects the alternate module library.
                if (vPayInitRequest.vpay_ver == "2")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }


                lib_param param = new lib_param();
                param.param = this.ToString(vPayInitRequest);
                initializeData.lib_param = this.ToString(param);


                // Built the same way as the overload with out parameters, but neither the
                // descriptor JSON nor the envelope is handed back.
                aReqData requestData = GetReqData("2001", vPayInitRequest.item_id, initializeData);
                var requestJson = this.ToString(requestData);
                // Writes the outgoing envelope to the debug listeners followed by two blank lines
                // as a separator; Debug.WriteLine calls are compiled only into Debug builds.
                Debug.WriteLine(requestJson);
                Debug.WriteLine("");
                Debug.WriteLine("");
                PayDLL.request(requestJson, strResult);
                // Same null fallback and Base64 decoding as the other pRespond-returning methods.
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }
        #endregion

        #region AI扩展接口
        /// <summary>
        /// AI扩展接口(人脸识别)初始化上下文
        /// </summary>
        /// <param name="app_hand">app_hand返回的句柄</param>
        /// <param name="vPayInitRequest">初始化上下文参数</param>
        /// <returns>返回对象</returns>
        public pRespond ExtInit(IntPtr app_hand, VPayInitRequest vPayInitRequest)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializeAIFaceData initializeData = new InitializeAIFaceData();
                // The caller's context handle goes into every face call except Close.
                initializeData.app_hand = app_hand;
                // Fixed module for the face extension; set explicitly even though it equals the
                // property's default.
                initializeData.lib_id = "VExtCore.dll";

                lib_param param = new lib_param();
                // VExtInit selects the extension's initialization entry; the later face calls all
                // use the generic VExt entry and name the operation in ExtRequest.funid instead.
                param.funid = "VExtInit";
                // The same VPayInitRequest type used for payment initialization is serialized as
                // the extension's parameters.
                param.param = this.ToString(vPayInitRequest);
                initializeData.lib_param = this.ToString(param);


                // item_id comes from the request object here, whereas the other face calls take it
                // as a separate argument.
                aReqData requestData = GetReqData("2001", vPayInitRequest.item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        /// <summary>
        /// 摄像头就绪检测
        /// </summary>
        /// <returns></returns>
        public pRespond ready(IntPtr app_hand, string item_id, FaceParam faceParam, AIFaceVipInfoParam vipInfoParam)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializeAIFaceData initializeData = new InitializeAIFaceData();
                initializeData.app_hand = app_hand;
                initializeData.lib_id = "VExtCore.dll";

                lib_param param = new lib_param();
                param.funid = "VExt";

                // A fresh ExtRequest is filled by copying FaceParam fields one by one; a null
                // faceParam throws here and is returned as code -1.
                ExtRequest extRequest = new ExtRequest();
                extRequest.vpay_id = faceParam.vpay_id;
                extRequest.cust_no = faceParam.cust_no;
                extRequest.branch_no = faceParam.branch_no;
                extRequest.jh_no = faceParam.jh_no;
                extRequest.oper_id = faceParam.oper_id;
                // ext_id is always forced to AIFace, whatever faceParam.ext_id held, since that
                // field is not copied.
                extRequest.ext_id = "AIFace";

                extRequest.ext_info = faceParam.ext_info;
                // The operation name sits in ExtRequest.funid, one level below lib_param.funid,
                // which stays VExt for every face operation.
                extRequest.funid = "ready";
                // The AI payload is turned into JSON text before being stored, so it ends up
                // nested inside ExtRequest, then lib_param, then the descriptor; the default
                // VideoParam gives hand 1 and a zero top, left, width and height.
                extRequest.param = ToString(new AIData()
                {
                    video = new VideoParam(),
                    vip_info = vipInfoParam
                });

                param.param = this.ToString(extRequest);
                initializeData.lib_param = this.ToString(param);


                // item_id comes from the argument, not from faceParam, and goes into the envelope
                // rather than the payload.
                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        /// <summary>
        /// 人脸会员注册
        /// </summary>
        /// <returns></returns>
        public pRespond register(IntPtr app_hand, string item_id, FaceParam faceParam, AIFaceVipInfoParam vipInfoParam)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializeAIFaceData initializeData = new InitializeAIFaceData();
                // Registration builds the same descriptor as ready; only ExtRequest.funid differs.
                initializeData.app_hand = app_hand;
                initializeData.lib_id = "VExtCore.dll";

                lib_param param = new lib_param();
                param.funid = "VExt";
                ExtRequest extRequest = new ExtRequest();
                extRequest.vpay_id = faceParam.vpay_id;
                extRequest.cust_no = faceParam.cust_no;
                extRequest.branch_no = faceParam.branch_no;
                extRequest.jh_no = faceParam.jh_no;
                extRequest.oper_id = faceParam.oper_id;
                extRequest.ext_id = "AIFace";

                extRequest.ext_info = faceParam.ext_info;
                // The operation name register, carried inside ExtRequest, is the only difference
                // from the ready call.
                extRequest.funid = "register";
                // vipInfoParam is passed through as given; if it is null, vip_info serializes as a
                // JSON null.
                extRequest.param = ToString(new AIData()
                {
                    video = new VideoParam(),
                    vip_info = vipInfoParam
                }); ;
                param.param = this.ToString(extRequest);
                initializeData.lib_param = this.ToString(param);


                // Same business id 2001 envelope as every module call.
                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        /// <summary>
        /// 人脸识别
        /// </summary>
        /// <returns></returns>
        public pRespond recognition(IntPtr app_hand, string item_id, FaceParam faceParam)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializeAIFaceData initializeData = new InitializeAIFaceData();
                // Recognition takes no member data; only the routing fields from faceParam and the
                // handle are sent.
                initializeData.app_hand = app_hand;
                initializeData.lib_id = "VExtCore.dll";

                lib_param param = new lib_param();
                param.funid = "VExt";
                ExtRequest extRequest = new ExtRequest();
                extRequest.vpay_id = faceParam.vpay_id;
                extRequest.cust_no = faceParam.cust_no;
                extRequest.branch_no = faceParam.branch_no;
                extRequest.jh_no = faceParam.jh_no;
                extRequest.oper_id = faceParam.oper_id;
                extRequest.ext_id = "AIFace";
                extRequest.ext_info = faceParam.ext_info;
                extRequest.funid = "recognition";

                // No vip_info is set, so the payload carries the default video parameters and a
                // null vip_info.
                extRequest.param = ToString(new AIData()
                {
                    video = new VideoParam()
                    {

                    }
                });
                param.param = this.ToString(extRequest);
                initializeData.lib_param = this.ToString(param);


                // The decoded reply data is returned as text; this method does not parse it
                // further.
                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public pRespond Close(string item_id)
        {
            pRespond result = new pRespond();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializeAIFaceData initializeData = new InitializeAIFaceData();
                // No app_hand is assigned, so the descriptor carries the property's zero value.
                initializeData.lib_id = "VExtCore.dll";

                lib_param param = new lib_param();
                param.funid = "VExt";
                // Only ext_id and funid are set; the customer, branch, terminal, operator and
                // serial fields serialize as null.
                ExtRequest extRequest = new  ExtRequest();

                extRequest.ext_id = "AIFace";

                extRequest.funid = "close";
                // The payload has default video parameters and no member data.
                extRequest.param = ToString(new AIData()
                {
                    video = new VideoParam(),
                  
                });

                param.param = this.ToString(extRequest);
                initializeData.lib_param = this.ToString(param);


                // item_id is the only caller-supplied value in the whole request.
                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                result.data = GetDeBase64(result.data);
                return result;
            }
            catch (Exception ex)
            {
                result.code = -1;
                result.data = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }

        }
        #endregion

        #region 支付扩展接口

            #region VPayOrder(支付接口)
            /// <summary>
            /// 支付接口
            /// </summary>
            /// <returns></returns>
            public PayResultNew VPayOrder(IntPtr app_hand,string item_id, VPayRequest vPayRequest)
            {
                // Starts as a blank PayResultNew so the catch block has an object to fill; a
                // successful parse replaces it.
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    initializeData.app_hand = app_hand;
                // Here the version must equal "2.0", unlike VPayInit, which compares against "2";
                // any other value keeps the default module library.
                if (vPayRequest.vpay_ver == "2.0")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }

                lib_param param = new lib_param();
                    // The function id selects the order entry inside the payment module; the same
                    // vPayRequest shape is used by all the payment calls below.
                    param.funid = "VPayOrder";
                    param.param = this.ToString(vPayRequest);
                    initializeData.lib_param = this.ToString(param);

                    // Business id 2001 with the descriptor as data; signing and encoding happen
                    // inside GetReqData.
                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    // There is no null fallback here: if the reply does not parse, respond is
                    // null, reading respond.data throws, and the catch returns ret_code "-1".
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    // The decoded data is itself JSON and is parsed a second time, as
                    // PayResultNew; malformed text throws into the catch.
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    // ret_code takes the string "-1" and ret_info the exception message, mirroring
                    // pRespond's code and data.
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VPayForm(支付的处理流程)
            /// <summary>
            /// VPayOrder调用成功后需要调用此方法，方法的内部处理支付流程。内部有付款模态框
            /// </summary>
            /// <returns></returns>
            public PayResultNew VPayForm(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // Same flow as VPayOrder; only the function id VPayForm differs.
                    param.funid = "VPayForm";
                    param.param = this.ToString(vPayRequest);
                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    // Two parses as in VPayOrder: the outer pRespond, then the decoded data as
                    // PayResultNew.
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VPayForm2(支付的点菜处理流程)
            /// <summary>
            /// VPayOrder调用成功后需要调用此方法，方法的内部处理支付流程。内部有付款模态框
            /// </summary>
            /// <returns></returns>
            public PayResultNew VPayForm2(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // Same flow as VPayOrder; only the function id VPayForm2 differs.
                    param.funid = "VPayForm2";
                    param.param = this.ToString(vPayRequest);
                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VCouponUse(自带券使用)
            /// <summary>
            /// 自带券使用接口
            /// </summary>
            /// <returns></returns>
            public PayResultNew VCouponUse(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // Same flow as VPayOrder, routed to the VCouponUse function id.
                    param.funid = "VCouponUse";
                    param.param = this.ToString(vPayRequest);
                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VCouponVerify(自带券核销)
            /// <summary>
            /// 自带券核销接口
            /// </summary>
            /// <returns></returns>
            public PayResultNew VCouponVerify(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // Same flow as VPayOrder, routed to the VCouponVerify function id.
                    param.funid = "VCouponVerify";
                    param.param = this.ToString(vPayRequest);
                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VRefund(退款)
            /// <summary>
            /// 退款
            /// </summary>
            /// <returns></returns>
            public PayResultNew VRefund(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    // Rewrites tpc_no on the caller's own object before serializing, so the caller
                    // sees the mapped value afterwards; for example "502" becomes "vpay", and
                    // calling again leaves "vpay" as it is.
                    vPayRequest.tpc_no = GetRefundPayType(vPayRequest.tpc_no);
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // The function id VRefund is sent with the request carrying the mapped tpc_no.
                    param.funid = "VRefund";
                    param.param = this.ToString(vPayRequest);

                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region VCouponCancel(自带券撤销)
            /// <summary>
            /// 自带券撤销
            /// </summary>
            /// <returns></returns>
            public PayResultNew VCouponCancel(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
            {
                PayResultNew result = new PayResultNew();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    //组装请求数据
                    InitializePayData initializeData = new InitializePayData();
                    // Same pay-type mapping as VRefund, also written back onto the caller's
                    // object.
                    vPayRequest.tpc_no = GetRefundPayType(vPayRequest.tpc_no);
                    initializeData.app_hand = app_hand;
                    if (vPayRequest.vpay_ver == "2.0")
                    {
                        initializeData.lib_id = "VPayCore2.dll";
                    }

                    lib_param param = new lib_param();
                    // The function id VCouponCancel is sent with the request carrying the mapped
                    // tpc_no.
                    param.funid = "VCouponCancel";
                    param.param = this.ToString(vPayRequest);

                    initializeData.lib_param = this.ToString(param);

                    aReqData requestData = GetReqData("2001", item_id, initializeData);
                    string json = this.ToString(requestData);
                    PayDLL.request(json, strResult);
                    pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                    result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                    return result;
                }
                catch (Exception ex)
                {
                    result.ret_code = "-1";
                    result.ret_info = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }

            }
            #endregion

            #region 退款类型转换
            /// <summary>
            /// Maps two pay-type codes onto one name: "VP" and "502" both return "vpay"; every
            /// other value, including null, passes through unchanged.
            /// </summary>
            private string GetRefundPayType(string pay_type) {
                switch (pay_type)
                {
                    case "VP":
                        return "vpay";
                    case "502":
                        return "vpay";
                    default:
                        return pay_type;
                }
            }
            #endregion

            #region 调用关闭
            /// <summary> 
            /// 调用关闭上下文
            /// </summary>
            /// <param name="item_id">商品ID</param>
            /// <param name="appInfo">调用程序信息</param>
            /// <returns>返回对象</returns>
            public pRespond CloseInitialize(string item_id,AppInfo appInfo)
            {
                pRespond result = new pRespond();
                StringBuilder strResult = new StringBuilder(1024);
                try
                {
                    // A null AppInfo is reported as code -1 before anything is sent.
                    if (appInfo == null)
                    {
                        result.code = -1;
                        result.data = "传入调用程序信息为null，无法初始化";
                        return result;
                    }
                    // Business id 9999 is used only here, and AppInfo is serialized directly as
                    // the data, with no module descriptor or lib_param wrapper.
                    aReqData requestData = GetReqData("9999", item_id, appInfo);
                    PayDLL.request(this.ToString(requestData), strResult);
                    // Same null fallback and Base64 decoding as ShieldInitialize.
                    result = this.ToObject<pRespond>(strResult.ToString()) ?? new pRespond { code = -1, data = "返回数据为空" };
                    result.data = GetDeBase64(result.data);
                    return result;
                }
                catch (Exception ex)
                {
                    result.code = -1;
                    result.data = ex.Message;
                    return result;
                }
                finally
                {
                    strResult = null;
                }
            }
            #endregion

        #endregion

        #region VPayAToB(AToB类接口)
        /// <summary>
        /// 获取微信openId
        /// </summary>
        /// <returns></returns>
        public PayResultNew GetVWXOpenId(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            PayResultNew result = new PayResultNew();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializePayData initializeData = new InitializePayData();
                initializeData.app_hand = app_hand;
                if (vPayRequest.vpay_ver == "2.0")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }

                lib_param param = new lib_param();
                // Same flow as VPayOrder, routed to the VWXOpenId function id.
                param.funid = "VWXOpenId";
                param.param = this.ToString(vPayRequest);
                initializeData.lib_param = this.ToString(param);

                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                return result;
            }
            catch (Exception ex)
            {
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }
        #endregion



        #region VPayBToA(BToA类接口)
        /// <summary>
        /// 微信的付款二维码
        /// </summary>
        /// <returns></returns>
        public PayResultNew GetVWXChart(IntPtr app_hand, string item_id, VPayRequest vPayRequest)
        {
            PayResultNew result = new PayResultNew();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializePayData initializeData = new InitializePayData();
                initializeData.app_hand = app_hand;
                if (vPayRequest.vpay_ver == "2.0")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }

                lib_param param = new lib_param();
                // Same flow as VPayOrder, routed to the VWXCharts function id.
                param.funid = "VWXCharts";
                param.param = this.ToString(vPayRequest);
                initializeData.lib_param = this.ToString(param);

                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                return result;
            }
            catch (Exception ex)
            {
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }
        #endregion


        #region VPayBKFunc(后台类接口)
        /// <summary>
        /// 后台类接口
        /// </summary>
        /// <returns></returns>
        public PayResultNew BKFunc(IntPtr app_hand, string item_id, VPayRequest vPayRequest,string funid)
        {
            PayResultNew result = new PayResultNew();
            StringBuilder strResult = new StringBuilder(1024);
            try
            {
                //组装请求数据
                InitializePayData initializeData = new InitializePayData();
                initializeData.app_hand = app_hand;
                if (vPayRequest.vpay_ver == "2.0")
                {
                    initializeData.lib_id = "VPayCore2.dll";
                }

                lib_param param = new lib_param();
                // The caller picks the function id, so this one method can reach any function id
                // the module accepts with a VPayRequest body.
                param.funid = funid;
                // For VZFBNFCParam the request body is replaced by a fixed JSON object with
                // intf_type 0; vPayRequest must still be non-null because vpay_ver was read above.
                if (funid == "VZFBNFCParam")
                {
                    param.param = "{\"intf_type\":0}";
                }
                else
                {
                    param.param = this.ToString(vPayRequest);
                }
                initializeData.lib_param = this.ToString(param);

                aReqData requestData = GetReqData("2001", item_id, initializeData);
                string json = this.ToString(requestData);
                PayDLL.request(json, strResult);
                pRespond respond = this.ToObject<pRespond>(strResult.ToString());
                // Reply handling is the same double parse as the other payment methods.
                result = this.ToObject<PayResultNew>(GetDeBase64(respond.data));
                return result;
            }
            catch (Exception ex)
            {
                result.ret_code = "-1";
                result.ret_info = ex.Message;
                return result;
            }
            finally
            {
                strResult = null;
            }
        }
        #endregion

        #region 组织通讯数据
        /// <summary>
        /// 转换请求数据
        /// </summary>
        /// <typeparam name="T">类类型</typeparam>
        /// <param name="buss_id">业务ID</param>
        /// <param name="item_id">商品ID</param>
        /// <param name="data">参数数据</param>
        /// <returns>返回请求数据</returns>
        public aReqData GetReqData<T>(string buss_id, string item_id, T data)
        {
            aReqData requestData = new aReqData();
            requestData.buss_id = buss_id;
            requestData.item_id = item_id;
            // A fresh GUID hash seeds each Random, so each call gets its own seed; Next(20) yields
            // 0 to 19, sent as text such as "7".
            Random randomRand = new Random(Guid.NewGuid().GetHashCode());
            requestData.randstr = randomRand.Next(20).ToString();
            // Millisecond timestamp as text; the same value is also part of the sign below.
            requestData.timestamp = GetTimeStamp();

            // A string argument is encoded as is; anything else is serialized to JSON first, so a
            // string is never wrapped in extra quotes.
            if (data is string)
                requestData.data = GetBase64(data.ToString());
            else
                requestData.data = GetBase64(this.ToString(data));
            // The signed text is fixed literal pieces around the Base64 data and the timestamp;
            // buss_id, item_id and randstr are not part of it, and changing any piece or its order
            // changes every signature.
            string destr = "MILELOR" + requestData.data + "88" + requestData.timestamp + "48";
            // GetMD5 already returns lowercase hex; the sign is the 32-character digest.
            requestData.sign = GetMD5(destr).ToLower();
            return requestData;
        }
        #endregion

        #region 组织通讯数据
        /// <summary>
        /// 转换请求数据
        /// </summary>
        /// <typeparam name="T">类类型</typeparam>
        /// <param name="buss_id">业务ID</param>
        /// <param name="item_id">商品ID</param>
        /// <param name="data">参数数据</param>
        /// <returns>返回请求数据</returns>
        public aReqData GetReqData<T>(string buss_id, string item_id, T data,out string json)
        {

            // Builds the same envelope as the overload above and also hands back the text that was
            // Base64-encoded.
            aReqData requestData = new aReqData();
            requestData.buss_id = buss_id;
            requestData.item_id = item_id;
            Random randomRand = new Random(Guid.NewGuid().GetHashCode());
            requestData.randstr = randomRand.Next(20).ToString();
            requestData.timestamp = GetTimeStamp();

            if (data is string)
            {
                // For a string argument, json is the argument itself, not a quoted JSON string.
                json = data.ToString();
                requestData.data = GetBase64(json);
            }
            else
            {
                // For any other type, json is the serialized object, empty if serialization failed
                // inside ToString.
                json = this.ToString(data);
                requestData.data = GetBase64(json);
            }
            // Sign is computed exactly as in the first overload, so both produce identical
            // envelopes for the same input and moment.
            string destr = "MILELOR" + requestData.data + "88" + requestData.timestamp + "48";
            requestData.sign = GetMD5(destr).ToLower();
            return requestData;


        }
        #endregion

        #region 通讯公共方法

        #region 数据转换为base64
        /// <summary>
        /// 转换为base64
        /// </summary>
        /// <param name="convertString">需要转换的字符串</param>
        /// <returns>返回转换好的字符串</returns>
        public string GetBase64(string convertString)
        {
            // Starts empty, so a failed conversion returns an empty string rather than throwing.
            string str = string.Empty;
            try
            {
                // UTF-8 bytes, then standard Base64; a null input throws inside the try and yields
                // the empty string.
                var bytes = Encoding.UTF8.GetBytes(convertString);
                str = Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {

            }
            return str;
        }
        #endregion

        #region 获取时间戳
        /// <summary>
        /// 返回13位时间戳
        /// </summary>
        /// <returns>返回13位时间戳</returns>
        public string GetTimeStamp()
        {
            // The epoch is converted through the local time zone, then its ticks are subtracted
            // from local now.
            DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100 ns, so dividing by 10,000 gives milliseconds, which for present-day
            // clocks is a 13-digit number.
            long timeStamp = (DateTime.Now.Ticks - dateStart.Ticks) / 10000L;
            return timeStamp.ToString();
        }
        #endregion

        #region 获取md5数据
        /// <summary>
        /// 获取md5数据
        /// </summary>
        /// <returns></returns>
        public string GetMD5(string ConvertString)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Hashes the UTF-8 bytes of the input.
            byte[] t = md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in t)
            {
                // Each byte becomes two lowercase hex digits, giving a 32-character string for the
                // 16-byte digest.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        #endregion

        #region 转换json
        /// <summary>
        /// 转换json
        /// </summary>
        /// <typeparam name="T">类类型</typeparam>
        /// <param name="obj">参数数据</param>
        /// <returns>返回json</returns>
        public string ToString<T>(T obj)
        {
            string json = string.Empty;
            try
            {
                // Uses Newtonsoft's default settings; a serialization failure is swallowed and
                // returns the empty string, which GetReqData would encode as an empty data field.
                json = JsonConvert.SerializeObject(obj);
            }
            catch (Exception ex)
            {

            }
            return json;
        }
        #endregion

        #region 转换对象
        /// <summary>
        /// 转换实体对象
        /// </summary>
        /// <typeparam name="T">类类型</typeparam>
        /// <param name="str">json字符串</param>
        /// <returns>返回对象</returns>
        public T ToObject<T>(string str)
        {

            // No try here: malformed JSON throws to the caller, and every caller in this class
            // catches it.
            T myobj = JsonConvert.DeserializeObject<T>(str);
            return myobj;
        }
        #endregion

        #region Base64解密
        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="convertString">待解密的字符串</param>
        /// <returns>返回解密后的字符串</returns>
        public static string GetDeBase64(string convertString)
        {
            // Starts from the input so that text that isn't Base64, such as a fallback error
            // message, comes back unchanged; a null input also comes back as null.
            string str = convertString;
            try
            {
                var bytes = Convert.FromBase64String(convertString);
                // Decoded bytes are read as UTF-8, matching how GetBase64 encodes.
                str = Encoding.UTF8.GetString(bytes);
            }
            catch (Exception ex)
            {
            }
            return str;
        }
        #endregion

        #endregion

    }
}
