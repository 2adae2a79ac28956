/*
 * Wraps a softid with one SelectCuXiaoSuiJiSale; softid here is a plain int that reads 0 when
 * unset, and sale stays null until assigned.
 */
namespace MILELOR.Mobile.Model
{
   public class SelectCuXiaoSuiJiParam
    {
        private int _softid;
        private SelectCuXiaoSuiJiSale _sale;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public SelectCuXiaoSuiJiSale sale
        {
            get { return _sale; }
            set { _sale = value; }
        }
    }
}
