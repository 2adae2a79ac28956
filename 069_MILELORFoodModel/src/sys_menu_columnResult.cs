/*
 * Result row describing one display column for a menu and role: its id, width, display names, sort
 * order and flag fields. It derives from IResult, so each row also carries bResult and errMsg.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// sys_menu_columnBizResult
    /// </summary>
    public class sys_menu_columnResult : IResult
    {
        public int softid { set; get; } = SysParam.softId;
        public string ClsId { get; set; }
        /// <summary>
        /// Width and Sort are ints that read 0 when unset, while the is* flags are strings, not
        /// bools, and start null.
        /// </summary>
        public int Width { get; set; }
        public string DisplayName { get; set; }
        public string DisplaydefName { get; set; }
        public string isCheck { get; set; }
        public int Sort { get; set; }
        public string isRead { get; set; }
        public string isEnter { get; set; }
        public string isPrint { get; set; }
        public string clsType { get; set; }
        public string Alignment { get; set; }
        public string Format { get; set; }
        public string MenuId { get; set; }
        public string MenuType { get; set; }
        public string RoleId { get; set; }
     
        public string isSum { get; set; }
        public string isAddButton { get; set; }
        public string isVisible { get; set; }
    }
}
