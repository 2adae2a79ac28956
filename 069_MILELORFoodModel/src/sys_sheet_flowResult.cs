/*
 * Carries a sheet_id, its sheet_date as text and a nullable sheet_value, with softid prefilled
 * from SysParam.
 */
namespace MILELOR.Food.Model
{
    public class sys_sheet_flowResult : IParam
    {
        public int? softid { get; set; } = SysParam.softId;

        public string sheet_id { get; set; }
        public string sheet_date { get; set; }
        public int? sheet_value { get; set; }
    }
}
