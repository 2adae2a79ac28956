/*
 * Holds a mutable row count and column count, defaulting to five and zero.
 */
namespace MILELOR.Cloud.POS.BLL {
    public class ItemRowCol {

        #region   属性
        public int RowCount { get; set; } = 5;
        public int ColCount { get; set; } = 0;
        #endregion
    }
}
