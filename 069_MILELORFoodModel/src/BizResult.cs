/*
 * Carries an outcome in untyped int, decimal, string, bool and object slots, plus an error code
 * and message. The generic subclass adds one typed record and a list of them.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class BizResult : IResult
    {
        public int I { get; set; }
        public decimal D { get; set; }
        public string S { get; set; }
        public bool B { get; set; }
        public object oResult { get; set; }
        public string sErrCode { get; set; }
        public string sErrMsg { get; set; }
    }
    public class BizResultPlus<T> : BizResult where T : class, new()
    {
        public T Single { get; set; }
        public List<T> Lst { get; set; }
    }
}
