using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class DInStoreDetailResult : Result
    {
        public List<mi_details> detailLst { set; get; }
    }
}
