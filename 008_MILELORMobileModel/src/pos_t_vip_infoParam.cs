using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// A member card record (pos_t_vip_info) as uploaded, with the sender's softid.
    /// </summary>
    [Serializable]
    public class pos_t_vip_infoParam : pos_t_vip_info
    {
        public int softid { get; set; }
    }
}
