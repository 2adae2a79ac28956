using System.Linq;

namespace TalriFen
{
    /// <summary>
    /// Scale contract. Every method returns 0 on success. State values come from SCAL_STATE.
    /// </summary>
    public abstract class Scale : Device
    {
        #region NEW
        /*
         * Reads state, weight and tare from the scale
         * 
         * @param state: current scale state
         * @param weight: current weight
         * @param tare: scale's tare
         * @return: result code
         */
        public abstract int GetStateWeightTare(out int state, out double weight, out decimal tare);
        #endregion

        #region OLD
        /*
         * Resets the scale's weight to 0, unless the weight is unevenly distributed.
         * 
         * @return: result code
         */
        public abstract int Zero();

        /*
         * Tares the scale, unless the weight is unevenly distributed.
         * 
         * @return: result code
         */
        public abstract int Tare();

         /*
         * Reads the tare from the scale
         * 
         * @param tare: the scale's tare
         * @return: result code
         */
         public abstract int GetTare(out decimal tare);
        #endregion
    }
}
