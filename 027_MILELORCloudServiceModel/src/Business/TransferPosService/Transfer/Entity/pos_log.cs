using System;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.Entity
{
    /// <summary>
    /// 日志信息
    /// </summary>
    public class pos_log
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 流水编号
        /// </summary>
        public string flow_id { get; set; }
        /// <summary>
        /// 操作员的操作时间,记录自动生成
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 其它标志，
        /// 0-正在设置，
        /// 1-设置成功
        /// </summary>
        public string other_flag { get; set; }
        /// <summary>
        /// 操作员代码
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作权限
        /// </summary>
        public string power_id { get; set; }
        /// <summary>
        /// 操作种类，记录操作的内容，根据其他相关表记录
        /// </summary>
        /// <remarks>
        /// 登录退出
        ///     1登录，
        ///     2退出系统，
        ///     3机器强制重启，
        ///     4后台重登，
        ///     5销售退出，
        ///     6断电复电，
        ///     7重启3天，
        ///     8断网复网，
        ///     9机器死机重启，
        /// 主管后台
        ///     10主管授权，
        ///     11退出主管，
        ///     12改机构，
        ///     13改机号，
        ///     14查看进销存，
        ///     15新增商品，
        ///     16修改商品，
        ///     17删除商品，
        /// 收款机后台
        ///     18新增用户，
        ///     19修改用户，
        ///     20更改密码，
        ///     21强制退出，
        ///     22更改商城开启状态，
        ///     23修改是否串口扫描，
        ///     24修改默认打印，
        ///     25查看门店销售，
        ///     26查看个人销售，
        ///     27当前打印机，
        ///     28当前门店，
        ///     29开启WIFI联网，
        ///     30新增商品档期
        /// 删除订单
        ///     31删除订单销售单，
        ///     32删除订单退货单，
        ///     33删除订单收款，
        ///     34删除退单收款
        /// 商品信息设置
        ///     35商品调价，
        ///     36商品优惠，
        /// 补传数据
        ///     37补传收款，
        ///     38补传订单，
        ///     39补传退单，
        ///     40补传商品，
        ///     100全部数据;
        /// 异常日志
        ///     41异常日志
        /// </remarks>
        public string oper_type { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 明细商品编号
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 操作说明
        /// </summary>
        public string oper_txt { get; set; }
    }
}
