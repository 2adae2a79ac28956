namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// A header spanning the grid columns Left to Right; Position is 1 for its first column,
    /// 2 for a middle one and 3 for its last.
    /// </summary>
    public class SpanInfo
    {
        public string Text { get; set; }

        public int Position { get; set; }

        public int Left { get; set; }

        public int Right { get; set; }
    }
}
