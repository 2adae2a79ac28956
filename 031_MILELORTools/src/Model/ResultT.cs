namespace MILELOR.Tools.Model
{
    /// <summary>
    /// A Result whose payload has the type T (FrmDCommon returns ResultT&lt;PrintObj&gt;).
    /// </summary>
    public class ResultT<T> : Result
    {
        public new T oResult { get; set; }
    }
}
