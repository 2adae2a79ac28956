namespace TalriFen
{
    /// <summary>
    /// Opening a drawer blocks until the implementation returns. Some implementations return at
    /// once.
    /// </summary>
    public abstract class CashDrawer : Device
    {
        /*
         * Opens the cash drawer. Won't return a result 
         * until the drawer is closed - and a report was made (if applicable).
         * 
         * @return: result code
         */
        public abstract int OpenDrawer();

        /*
         * Opens the cash drawer. Won't return a result until the drawer is closed - 
         * and a report was made (if applicable). 
         * Beeps internally if the drawer isn't closed after the timeout has expired
         * 
         * @return: result code
         */
        public abstract int OpenDrawerAndWaitForClose(int beepTimeout, int beepFrequency, int beepDuration, int beepDelay);
    }
}
