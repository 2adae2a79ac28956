/*
 * Carries a SQL text and a dbop value as an IParam; softid has no initializer, so it starts at 0.
 */
namespace MILELOR.Food.Model
{
    public class SysSql : IParam
    {
        public int softid { get; set; }
        public string dbop { get; set; }
        public string sql { get; set; }
    }
}
