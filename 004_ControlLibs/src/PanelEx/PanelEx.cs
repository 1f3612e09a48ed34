using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.PanelEx
{
    /// <summary>
    /// Shows the Panel icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(Panel))]
    public class PanelEx : Panel
    {
        public PanelEx()
        {
        }
    }
}
