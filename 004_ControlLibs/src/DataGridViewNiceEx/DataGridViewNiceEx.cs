using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.DataGridViewNiceEx
{
    /// <summary>
    /// Shows the DataGridView icon in the toolbox; adds no behavior.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class DataGridViewNiceEx : DataGridView
    {
        public DataGridViewNiceEx()
        {
        }
    }
}
