namespace MILELOR.Food.POS.Pay.CaiYang
{
    //终端扫的支付结果
    //"Result":1,"Msg":"{\"OrderState\":0,\"OrderNo\":\"14773214562821092\"}","MsgCode":,"ActivityName":null}


    public class CYSubmitOrderResult
    {
        public string retParam { set; get; }//调试参数
        public string rem { set; get; }//备注
        public string retMessage { set; get; }//返回描述
        public int retCode { set; get; }//0 生成待支付,-1 未知失败,-2 获取onlyId失败,1非法请求,2系统异常,3请求失败,4存在未完成的订单,-3 订单不存在,-4 未知失败,-5 Sign错误, -6 商户状态错误 -7 缺少参数 -8 请求参数非法 -9 内部错误 
        public string depositCode { set; get; }//系统订单
        public string payRetParam { set; get; }//支付url
        public string retData { set; get; }//对应支付方式的返回数据
        public string retMsg { set; get; }//对应支付方式的描述

        //以下是终端扫的属性
        public string Result { set; get; }//0 成功，-1为系统错误 
        public string Msg { set; get; }//返回Json格式"{"OrderState":0,"OrderNo":"14773214562821092"}"
    }
    /*************************************************************************************/

    /*查询订单返回值*/
    //扫一扫MethodName = QueryPayService
    //{"Result":1,"Msg":"{\"OrderState\":1,\"OrderNo\":\"14773642244861384\"}","MsgCode":0,"ActivityName":null}
    /*
     * OrderState
     * 订单状态:取值如下
                0、发起撤单；
                1、支付成功；
                2、处理中，用户输入密码中；
                3、支付失败；
                4、交易取消。
     */
    // A second copy of CYQueryOrderResult; the build uses the one in CYCommon.cs, which has orderState (read by CYWXRedTop).
#if false
    public class CYQueryOrderResult
    {
        public string retMessage { set; get; }
        public int retCode { set; get; }
        public int retState { set; get; }

        public string retParam { set; get; }//调试参数
        public string rem { set; get; }//备注
        public string depositOrderNo { set; get; }//系统订单
        public int state { set; get; }//订单状态 0 初始化，1成功，2失败
        public string retData { set; get; }//对应支付方式的返回数据
        public string retMsg { set; get; }//对应支付方式的描述
        public decimal amount { set; get; }//支付金额
        public string Deposit_code { set; get; }// 订单流水号

        //以下是终端扫属性
        public string Result { set; get; }//0 成功，-1为系统错误
        public string Msg { set; get; }//返回Json格式" \"{\\"OrderState\\":0,\\"OrderNo\\":\\"14773214562821092\\"}\""
    }
#endif
    /*************************************************************************************/
    /* 撤销订单返回值*/
    //终端扫撤销订单返回值：{"Result":1,"Msg":"null","MsgCode":0,"ActivityName":null}
    //Msg: 返回Json格式" \"{\\"OrderState\\":0,\\"OrderNo\\":\\"14773214562821092\\"}\""
    public class CYRefundOrderResult
    {
        public string retMessage { set; get; }
        public int retCode { set; get; }

        public string retParam { set; get; }//调试参数
        public string rem { set; get; }//备注
        public string retData { set; get; }//对应支付方式的返回数据
        public string retMsg { set; get; }//对应支付方式的描述

        public string Result { set; get; }//0 成功，-1为系统错误以下是终端扫的属性
        public string Msg { set; get; }
    }
}
