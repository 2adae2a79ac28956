using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 一张标签上的打印对象(PWinfont、PBarCode)
    /// </summary>
    public class PLabel
    {
        public List<object> ListPobj { get; set; }
    }
}
