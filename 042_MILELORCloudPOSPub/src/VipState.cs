namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// What the member form is doing: looking a member up, adding one or editing one.
    /// </summary>
    public enum VipState
    {
        Query,
        Insert,
        Edit
    }
}
