/*
 * Models data-clear checks: DataClearParam sends softid, a clear version and resultAll,
 * DataClearResult returns success, whether to clear, whether to clear all and an error message,
 * and data_clear_flow keeps last_date as a string.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class DataClearParam
    {
        public int softid { get; set; }

        public int dataClearVerion { get; set; }

        public bool resultAll { get; set; }
    }

    public class DataClearResult
    {
        public bool bResult { get; set; }

        public bool IsDataClear { get; set; }

        public string errMsg { get; set; }

        public bool IsClearAll { get; set; }
    }

    public partial class data_clear_flow
    {
        public int softid { get; set; }
        public int clear_ver { get; set; }
        public string clear_type { get; set; }
        public string last_date { get; set; }
    }
}
