/*
 * Pairs a sheet number with an error code as two plain string properties, both null until
 * assigned.
 */
namespace MILELOR.Mobile.Model
{
    public class repeatSheetNo
    {
        private string sheet_no1;

        public string sheet_no
        {
            get { return sheet_no1; }
            set { sheet_no1 = value; }
        }
        private string err_code1;

        public string err_code
        {
            get { return err_code1; }
            set { err_code1 = value; }
        }
    }
}
