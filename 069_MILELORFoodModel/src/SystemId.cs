namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_system ids (sys_id) under which the cloud login keeps what it remembers: the enterprise
    /// id (read with softid 0), the last operator and the last branch. The login writes and reads
    /// these rows itself, so the numbers only need to be stable and clear of the 1001-1023 ids of
    /// <see cref="Sys_systemEnum"/>.
    /// </summary>
    public enum SystemId
    {
        SoftID = 2001,
        LastOper = 2002,
        lastBranch = 2003,
    }
}
