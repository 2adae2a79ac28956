using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 总批发数据表
    /// </summary>
    public class pos_poison
    {
        /// <summary>
        /// 全局唯一编码
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string id_card { get; set; }
        /// <summary>
        /// 销售日期
        /// </summary>
        public DateTime sale_date { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string cust_addr { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex { get; set; }
        /// <summary>
        /// 民族
        /// </summary>
        public string nation { get; set; }
        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime birth_date { get; set; }
        /// <summary>
        /// 证件发行机构
        /// </summary>
        public string dept_name { get; set; }
        /// <summary>
        /// 证件有效开始日期
        /// </summary>
        public DateTime start_date { get; set; }
        /// <summary>
        /// 证件有效截止日期
        /// </summary>
        public DateTime end_date { get; set; }
        /// <summary>
        /// 照片1
        /// <para />AES加密后实际地址
        /// </summary>
        public string pic_addr1 { get; set; }
        /// <summary>
        /// 照片2
        /// <para />AES加密后实际地址
        /// </summary>
        public string pic_addr2 { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string memo1 { get; set; }
        /// <summary>
        /// 其他1
        /// </summary>
        public string memo2 { get; set; }
        /// <summary>
        /// 其他2
        /// </summary>
        public string memo3 { get; set; }
        /// <summary>
        /// Spare text column with no fixed meaning in this record. Like memo1 to memo3 it is a
        /// string, so any date or number stored here travels as text, and the reader must parse it
        /// in a format agreed with the writer.
        /// </summary>
        public string memo4 { get; set; }
        /// <summary>
        /// Last spare text column of the record. It stays null unless a client sets it, because
        /// string properties default to null.
        /// </summary>
        public string memo5 { get; set; }
    }
}
