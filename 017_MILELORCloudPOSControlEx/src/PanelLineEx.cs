namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The same bordered panel as PanelLine, under the name some designers use.
    /// </summary>
    public class PanelLineEx : PanelLine
    {
        public PanelLineEx()
        {
        }

        public PanelLineEx(System.ComponentModel.IContainer container) : base(container)
        {
        }
    }
}
