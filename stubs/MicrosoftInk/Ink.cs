// Stands in for the Tablet PC ink SDK (Microsoft.Ink): the ink an InkCollector gathers.
namespace Microsoft.Ink
{
    public class Ink
    {
        private Strokes strokes = new Strokes();

        public Strokes Strokes
        {
            get { return strokes; }
        }

        public void DeleteStrokes(Strokes strokes)
        {
            foreach (Stroke stroke in strokes.ToArray())
            {
                this.strokes.Remove(stroke);
            }
        }

        public void DeleteStrokes()
        {
            strokes.Clear();
        }
    }
}
