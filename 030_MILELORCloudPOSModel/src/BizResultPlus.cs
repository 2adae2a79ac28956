/*
 * Declares a base with a virtual success flag and error text, and a generic result carrying both
 * one T and a list of T.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class IResult
    {
        public virtual bool bResult { get; set; }
        public virtual string errMsg { get; set; }
    }
    public class BizResultPlus<T> : BizResult where T : class,new()
    {
        public T Single { get; set; }
        public List<T> Lst { get; set; }
    }
}
