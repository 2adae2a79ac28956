/*
 * Defines a call result holder with success flag, message and count, and TDStructure, which
 * describes one report field by table, name, order and data type.
 */
namespace MILELOR.Food.Model.TDPrintModel
{
    /// <summary>
    /// Members are virtual, so a derived result type can override them.
    /// </summary>
    public class PrintModel
    {
        /// <summary>
        /// 接口是否调用成功
        /// </summary>
        public virtual bool boolReturn { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public virtual string message { set; get; }
        /// <summary>
        /// 实体数量
        /// </summary>
        public virtual int total { set; get; } 
    }
    public class TDStructure : IParam
    {
        /// <summary>
        /// softid has no SysParam default here, so it starts at 0.
        /// </summary>
        public int softid { get; set; }
        public string TableName { get; set; }
        public string FieldName { get; set; }
        public string Description { get; set; }
        public int FieldOrder { get; set; }
        public string DataType { get; set; }
        public string ReportType { get; set; }
        /// <summary>
        /// A field counts as shown unless IsDisplay is set to false.
        /// </summary>
        public bool IsDisplay { get; set; } = true;
    }
}
