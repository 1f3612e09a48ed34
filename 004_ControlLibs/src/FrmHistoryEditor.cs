/*
 * Dialog that lets the user edit a list of strings in a one-column grid and hands back the
 * non-blank ones through Result.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace ControlLibs
{
    public partial class FrmHistoryEditor : BaseForm
    {
        /// <summary>
        /// Holds the input until Save replaces it with the edited, filtered list. Cancel leaves it
        /// unchanged.
        /// </summary>
        string[] HistoryArray;
        public FrmHistoryEditor(string[] _HistoryArray)
        {
            InitializeComponent();
            this.HistoryArray = _HistoryArray;
        }
        # region USER METADATA

        public string[] Result
        {
            get { return this.HistoryArray; }
        }

        # endregion

        private void FrmHistoryEditor_Load(object sender, EventArgs e)
        {
            // A null list makes Load set DialogResult, which closes a modal dialog straight away
            // with Cancel.
            if (this.HistoryArray == null)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            this.dgvHistoryList.Rows.Clear();
            for (int i = 0; i < this.HistoryArray.Length; i++)
            {
                // Entries that are only whitespace are not shown, so they also disappear from the
                // saved result.
                if (this.HistoryArray[i].Trim() != "")
                {
                    this.dgvHistoryList.Rows.Add(this.HistoryArray[i]);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ArrayList list = new ArrayList();
            for (int i = 0; i < this.dgvHistoryList.Rows.Count; i++)
            {
                // Rows with a null cell value are skipped, which includes the empty new-row line
                // at the bottom of an editable grid.
                if (this.dgvHistoryList.Rows[i].Cells["HistoryName"].Value != null)
                {
                    string value = this.dgvHistoryList.Rows[i].Cells["HistoryName"].Value.ToString();
                    if (value.Trim() != "")
                    {
                        list.Add(value);
                    }
                }
            }
            // Order follows the grid rows. Values are kept untrimmed; only all-blank ones are
            // dropped.
            this.HistoryArray = (string[])list.ToArray(typeof(string));
            this.DialogResult = DialogResult.OK;
        }
    }
}
