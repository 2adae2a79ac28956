/*
 * Carries one price of a given type for an item: Item_id is kept as a string, item_prc as a
 * decimal and prc_type as text, with no checks in the properties.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_distprc
    {
        #region Protected Fields

        /// <summary>
        /// Protected, so a derived class can set these without going through the properties.
        /// </summary>
        protected string _Item_id;
        protected decimal _item_prc;
        protected string _prc_type;

        #endregion

        #region Public Properties

        public string Item_id
        {
            get { return _Item_id; }
            set
            {
                _Item_id = value;
            }
        }
        public decimal item_prc
        {
            get { return _item_prc; }
            set
            {
                _item_prc = value;
            }
        }
        public string prc_type
        {
            get { return _prc_type; }
            set
            {
                _prc_type = value;
            }
        }

        #endregion
    }

}
