using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class DInStoreMasterResult : Result
    {
        public List<mi_masterResult> masterLst { set; get; }
    }
}
