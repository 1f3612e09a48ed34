/*
 * ToolTip subclass that adds only the stock ToolTip toolbox bitmap.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.ToolTipEx
{
    [ToolboxBitmap(typeof(ToolTip))]
    public class ToolTipEx : ToolTip
    {
        public ToolTipEx()
        {
        }
    }
}
