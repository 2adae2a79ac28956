namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The pager (previous / next page, Query raised with the page) under the name some designers
    /// use: the same control as BtnPage1New.
    /// </summary>
    public class BtnPageNew2 : BtnPage1New
    {
    }
}
