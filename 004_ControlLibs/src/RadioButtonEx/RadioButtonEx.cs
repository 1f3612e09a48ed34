using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.RadioButtonEx
{
    /// <summary>
    /// Shows the RadioButton icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(RadioButton))]
    public class RadioButtonEx : RadioButton
    {
        public RadioButtonEx()
        {
        }
    }
}
