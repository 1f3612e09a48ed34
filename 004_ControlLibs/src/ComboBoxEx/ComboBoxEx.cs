using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.ComboBoxEx
{
    /// <summary>
    /// Shows the ComboBox icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
        }
    }
}
