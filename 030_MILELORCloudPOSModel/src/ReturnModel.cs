/*
 * Generic wrapper pairing a payload of type T with an integer total count.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class ReturnModel<T>
    {
        public int total_count { get; set; }

        public T data { get; set; }
    }
}
