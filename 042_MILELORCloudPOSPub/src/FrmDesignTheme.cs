/*
 * Theme-style design form whose constructor only builds its designer-laid-out controls.
 */
namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmDesignTheme : FrmBaseNew
    {
        public FrmDesignTheme()
        {
            // Creates and positions every child control before the form is shown.
            InitializeComponent();
        }
    }
}
