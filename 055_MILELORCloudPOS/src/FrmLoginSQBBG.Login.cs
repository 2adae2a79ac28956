namespace MILELOR.Cloud.POS
{
    public partial class FrmLoginSQBBG
    {
        partial void ShowLogin()
        {
            new FrmLoginSQB(this).ShowDialog();
            Close();
        }
    }
}
