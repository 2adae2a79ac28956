
/*
 * Records a sheet lock by terminal and openid; softid is nullable yet defaults from SysParam.
 */
namespace MILELOR.Food.Model
{
    public class pos_orderlock
    {
        public int? softid { get; set; } = SysParam.softId;
        public string sheet_no { get; set; }
        public string jh_no { get; set; }
        public string openid { get; set; }
        public int ismanual { get; set; }
    }
}
