namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 控件位置: where a button goes in a grid of item buttons, and whether it is on an odd place.
    /// </summary>
    public struct PointEx
    {
        public int x;
        public int y;
        public bool isOdd;

        public PointEx(int x, int y, bool isOdd)
        {
            this.x = x;
            this.y = y;
            this.isOdd = isOdd;
        }
    }
}
