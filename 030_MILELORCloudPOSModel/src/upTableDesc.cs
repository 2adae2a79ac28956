namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 上传表描述；不指定时取全部字段，主键为sheet_no
    /// </summary>
    public class upTableDesc
    {
        public string TableName { get; set; }
        public string Fields { get; set; } = "*";
        public string PrimaryKey { get; set; } = "sheet_no";
        public string sWhere { get; set; }
        public bool isMaster { get; set; }
        public FinishType FinishOper { get; set; }
    }
}
