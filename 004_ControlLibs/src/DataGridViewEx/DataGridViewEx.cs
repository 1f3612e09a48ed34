/*
 * Holds summary-row and merged-header options that a designer or caller can set on this
 * DataGridView. Each property only reads or writes its backing field, so a change here causes no
 * repaint, layout or validation. Any code that draws from these values has to read them itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ControlLibs.DataGridViewEx
{
    /// <summary>
    /// DataGridView with the summary-row and merged-header settings its designers set. Nothing
    /// here draws a summary row or merged headers; the settings only hold their values.
    /// </summary>
    [ToolboxBitmap(typeof(DataGridView))]
    public class DataGridViewEx : DataGridView
    {
        private bool _DisplaySumRowHeader = false;
        /// <summary>
        /// DefaultValue(false) matches the field initializer, so the property grid treats false as
        /// the unchanged state.
        /// </summary>
        [DefaultValue(false)]
        [Description("是否显示合计行标题")]
        public bool DisplaySumRowHeader
        {
            get { return _DisplaySumRowHeader; }
            set { _DisplaySumRowHeader = value; }
        }

        /// <summary>
        /// Carries no DefaultValue attribute, unlike the two bool settings, so the initial 合计 is
        /// known only from this initializer.
        /// </summary>
        private string _SumRowHeaderText = "合计";
        [Description("合计行标题")]
        public string SumRowHeaderText
        {
            get { return _SumRowHeaderText; }
            set { _SumRowHeaderText = value; }
        }

        private bool _SumRowHeaderTextBold = true;
        [Description("合计行标题是否加粗")]
        public bool SumRowHeaderTextBold
        {
            get { return _SumRowHeaderTextBold; }
            set { _SumRowHeaderTextBold = value; }
        }

        /// <summary>
        /// Starts as an empty array rather than null, so a reader can loop over it with no check;
        /// the setter still accepts null.
        /// </summary>
        private string[] _SummaryColumns = new string[0];
        [Description("需要合计的列名")]
        public string[] SummaryColumns
        {
            get { return _SummaryColumns; }
            set { _SummaryColumns = value; }
        }

        private bool _SummaryRowVisible = false;
        [DefaultValue(false)]
        [Description("是否显示合计行")]
        public bool SummaryRowVisible
        {
            get { return _SummaryRowVisible; }
            set { _SummaryRowVisible = value; }
        }

        private int _SummaryRowSpace = 0;
        [Description("合计行与表格的间距")]
        public int SummaryRowSpace
        {
            get { return _SummaryRowSpace; }
            set { _SummaryRowSpace = value; }
        }

        private Color _SummaryRowBackColor = Color.White;
        [Description("合计行背景色")]
        public Color SummaryRowBackColor
        {
            get { return _SummaryRowBackColor; }
            set { _SummaryRowBackColor = value; }
        }

        /// <summary>
        /// The getter hands out the live list, so a caller can Add names in place; the setter
        /// replaces the whole list instance.
        /// </summary>
        private List<string> _MergeColumnNames = new List<string>();
        [Description("需要合并表头的列名")]
        public List<string> MergeColumnNames
        {
            get { return _MergeColumnNames; }
            set { _MergeColumnNames = value; }
        }
    }
}
