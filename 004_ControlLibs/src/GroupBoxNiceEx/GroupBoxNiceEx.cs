/*
 * Exposes the GroupBox caption as GroupTitle, which reads and writes Text, so the two always
 * match.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.GroupBoxNiceEx
{
    /// <summary>
    /// GroupBox whose caption is set through GroupTitle.
    /// </summary>
    [ToolboxBitmap(typeof(GroupBox))]
    public class GroupBoxNiceEx : GroupBox
    {
        public GroupBoxNiceEx()
        {
        }

        [Description("分组标题")]
        public string GroupTitle
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
    }
}
