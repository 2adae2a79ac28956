namespace MILELOR.Food.POS.Pay.CaiYang
{
    /// <summary>
    /// 两个值组成的一对（应用标识与加密内容）
    /// </summary>
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }
        public TFirst First { get; set; }
        public TSecond Second { get; set; }
    }
}
