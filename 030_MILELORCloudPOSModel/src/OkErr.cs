/*
 * Pairs a result of type T with a message of type E, both set by the constructor.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class OkErr<T, E>
    {
        public   T result { get; set; }
        public E msg   { get; set; }

        public OkErr(T _result, E _msg)
        {
            this.msg = _msg;
            this.result = _result;
        }
    }
}
