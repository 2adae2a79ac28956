namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The bordered panel (BorderColor on the side BorderType names) under the name some
    /// designers use: the same panel as PanelLine.
    /// </summary>
    public class PanelEx : PanelLine
    {
        public PanelEx()
        {
        }

        public PanelEx(System.ComponentModel.IContainer container) : base(container)
        {
        }
    }
}
