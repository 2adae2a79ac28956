namespace MILELOR.Tools
{
    /// <summary>
    /// 会员特价单 (sheet picker of the print screens): the special-sheet picker on member sheets
    /// </summary>
    public class FrmVipSpecSheet : FrmSpecSheet
    {
        public FrmVipSpecSheet(bool isStock) : base(isStock)
        {
            Text = "会员特价单";
            vipType = "*";
        }
    }
}
