using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.ButtonEx
{
    /// <summary>
    /// Shows the Button icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
        }
    }
}
