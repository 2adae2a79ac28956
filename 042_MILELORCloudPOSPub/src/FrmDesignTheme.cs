namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDesignTheme : MILELOR.Cloud.POS.Pub.Common.FrmBaseNew
    {
        public FrmDesignTheme()
        {
            // Builds all controls; only keyboard mode is enabled and preselected.
            InitializeComponent();
        }
    }
}
