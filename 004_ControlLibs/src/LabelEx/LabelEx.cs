using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.LabelEx
{
    /// <summary>
    /// Shows the Label icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class LabelEx : Label
    {
        public LabelEx()
        {
        }
    }
}
