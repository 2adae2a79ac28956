using System;
using System.Security.Cryptography;
using System.Text;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using Newtonsoft.Json;
using Xunit;

namespace BackEnd.Tests.Pay
{
    public class PayServiceTests
    {
        private readonly PayService service = new PayService();

        private static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        private static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }

        [Theory]
        [InlineData(true, "{\"a\":1}")]
        [InlineData(false, "{\"code\":3,\"data\":\"中文\",\"sign\":\"\",\"timestamp\":\"\"}")]
        public void GetReqData_puts_the_payload_in_base64_and_signs_data_with_timestamp(bool asString, string expectedJson)
        {
            object payload = asString ? (object)expectedJson : new pRespond { code = 3, data = "中文" };

            aReqData req = asString
                ? service.GetReqData("1000", "item-7", (string)payload)
                : service.GetReqData("1000", "item-7", (pRespond)payload);

            Assert.Equal("1000", req.buss_id);
            Assert.Equal("item-7", req.item_id);
            // A string goes in as it is; any other value is sent as its JSON.
            Assert.Equal(expectedJson, Decode(req.data));
            Assert.Equal(Md5Hex("MILELOR" + req.data + "88" + req.timestamp + "48"), req.sign);
        }

        [Fact]
        public void GetReqData_with_json_out_returns_the_text_that_was_encoded()
        {
            string json;
            aReqData req = service.GetReqData("9999", "i", new AppInfo { soft_id = "S1" }, out json);

            Assert.Equal(json, Decode(req.data));
            Assert.Equal("S1", JsonConvert.DeserializeObject<AppInfo>(json).soft_id);
            Assert.Equal(Md5Hex("MILELOR" + req.data + "88" + req.timestamp + "48"), req.sign);
        }

        [Theory]
        [InlineData("5Lit5paH", "中文")]
        [InlineData("not base64!", "not base64!")]
        [InlineData(null, null)]
        public void GetDeBase64_decodes_base64_and_passes_anything_else_through(string input, string expected)
        {
            Assert.Equal(expected, PayService.GetDeBase64(input));
        }

        [Fact]
        public void GetTimeStamp_is_unix_time_in_milliseconds()
        {
            long before = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            string stamp = service.GetTimeStamp();
            long after = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

            Assert.Equal(13, stamp.Length);
            long value = long.Parse(stamp);
            Assert.InRange(value, before - 1000, after + 1000);
        }

        [Theory]
        [InlineData("2", "VPayCore2.dll")]
        [InlineData("2.0", "VPayCore.dll")]
        [InlineData("", "VPayCore.dll")]
        public void VPayInit_builds_the_double_encoded_request_and_fails_without_the_native_module(string ver, string libId)
        {
            var request = new VPayInitRequest { item_id = "item-1", soft_id = "soft-9", vpay_ver = ver };
            string json, md5Json;

            pRespond result = service.VPayInit(new IntPtr(42), request, out json, out md5Json);

            InitializePayData sent = JsonConvert.DeserializeObject<InitializePayData>(json);
            Assert.Equal(libId, sent.lib_id);
            Assert.Equal((nint)42, sent.app_hand);
            lib_param inner = JsonConvert.DeserializeObject<lib_param>(sent.lib_param);
            Assert.Equal("VPayInit", inner.funid);
            VPayInitRequest echoed = JsonConvert.DeserializeObject<VPayInitRequest>(inner.param);
            Assert.Equal("soft-9", echoed.soft_id);

            aReqData envelope = JsonConvert.DeserializeObject<aReqData>(md5Json);
            Assert.Equal("2001", envelope.buss_id);
            Assert.Equal("item-1", envelope.item_id);
            Assert.Equal(json, Decode(envelope.data));

            // The payment module is a device SDK that is not on this machine.
            Assert.Equal(-1, result.code);
        }

        [Theory]
        [InlineData("VP", "vpay")]
        [InlineData("502", "vpay")]
        [InlineData("ALI", "ALI")]
        [InlineData(null, null)]
        public void VRefund_maps_the_refund_pay_type_and_reports_failure_as_ret_code_minus_one(string tpcNo, string expected)
        {
            var request = new VPayRequest { tpc_no = tpcNo };

            PayResultNew result = service.VRefund(IntPtr.Zero, "item", request);

            Assert.Equal(expected, request.tpc_no);
            Assert.Equal("-1", result.ret_code);
            Assert.False(string.IsNullOrEmpty(result.ret_info));
        }

        [Theory]
        [InlineData("ShieldInitialize", "传入业务数据为null，无法初始化")]
        [InlineData("CloseInitialize", "传入调用程序信息为null，无法初始化")]
        public void Initialize_and_close_refuse_a_null_payload(string method, string message)
        {
            pRespond result = method == "ShieldInitialize"
                ? service.ShieldInitialize("item", null)
                : service.CloseInitialize("item", null);

            Assert.Equal(-1, result.code);
            Assert.Equal(message, result.data);
        }
    }
}
