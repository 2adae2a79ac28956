using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 必菜标签机实体 ERII
    /// </summary>
    public partial class EBBiCaiERIIModel
    {
        ///产品信息
        ///<remarks>产品号</remarks>
        public string ProductNumber { get; set; }
        ///<remarks>产品编码</remarks>
        public string ProductCode { get; set; }
        ///<remarks>产品名称</remarks>
        public string ProductName { get; set; }
        ///<remarks>计价方式</remarks>
        public string ProductType { get; set; }
        ///<remarks>打印格式</remarks>
        public int PrintFormat { get; set; }
        ///<remarks>当前价格  重量单价：保留小数点后两位 计数数量：保存小数点后两位</remarks>
        public decimal Price { get; set; }

        ///<remarks>单价单位 2位数字</remarks>
        public string PriceUnit { get; set; }

        ///<remarks>计数数量(精确到小数点后两位)</remarks>
        public int Quantity { get; set; }
        ///<remarks>皮重 精确到小数点后两位</remarks>
        public int Tare { get; set; }

        ///<remarks>阶梯重1 精确到小数点后两位</remarks>
        public string Weight1 { get; set; }
        ///<remarks>允差</remarks>
        public int Tolerance1 { get; set; }
        ///<remarks>阶梯价</remarks>
        public int GraduatedPrice1 { get; set; }

        ///<remarks>阶梯重2 </remarks>
        public string Weight2 { get; set; }
        ///<remarks>允差</remarks>
        public int Tolerance2 { get; set; }
        ///<remarks>阶梯价</remarks>
        public int GraduatedPrice2 { get; set; }

        ///<remarks>生产日期类型(0表示不打印)</remarks>
        public int ProductionDaysID { get; set; }
        
        ///<remarks>生产日期1990/01/01~2089/12/31</remarks>
        public DateTime ProductionDate { get; set; }
        ///<remarks>生产日期加天数0~999 (生产日期与加天数)</remarks>
        public int ProductionDaysCnt { get; set; }
        
        ///<remarks>包装日期类型(0表示不打印)</remarks>
        public int PackedDaysID { get; set; }
        
        ///<remarks>包装日期1990/01/01~2089/12/31</remarks>
        public DateTime PackedDate { get; set; }
        ///<remarks>包装日期加天数0~999 (包装日期与加天数)</remarks>
        public int PackedDaysCnt { get; set; }

        ///<remarks>保质日期类型(0表示不打印)</remarks>
        public int UseByDaysID { get; set; }
        ///<remarks>保质日期1990/01/01~2089/12/31</remarks>
        public DateTime UseByDate { get; set; }
        ///<remarks>保质日期加天数0~999 (保质日期与加天数)</remarks>
        public int UseByDaysCnt { get; set; }

        ///<remarks>文本1</remarks>
        public int GroupID { get; set; }
        ///<remarks>文本2</remarks>
        public int DepartmentID { get; set; }
        ///<remarks>文本3</remarks>
        public string ExtraText1 { get; set; }
        ///<remarks>文本4</remarks>
        public string ExtraText2 { get; set; }
        ///<remarks>文本5</remarks>
        public string ExtraText3 { get; set; }
        ///<remarks>文本6</remarks>
        public string ExtraText4 { get; set; }

    }
}
