/*
 * Carries a query type, query value and branch number; softid has no default and starts null.
 */
using System;

namespace MILELOR.Food.Model.SrvModel
{
   public class SechParam:IParam
    {
       public Nullable<int> softid { set; get; }
       public string querType { set; get; }
       public string querValue { set; get; }
       public string branchNo { set; get; }
    }
}
