/*
 * Editing control that a DataGridView hosts while a numeric cell is edited. OnKeyPress filters
 * each typed character before the TextBox takes it, and OnTextChanged marks the grid's current
 * cell dirty. The IDataGridViewEditingControl members move text in and out, copy the cell style
 * and tell the grid which keys to leave to the box.
 */
using System;
using System.Windows.Forms;

namespace ControlLibs.DataGridViewEx.DigitColumn
{
    /// <summary>
    /// 数字列的编辑控件: a TextBox that takes digits, one decimal point and a leading minus sign.
    /// </summary>
    public class DigitTextBoxEditingControl : TextBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged = false;

        public DigitTextBoxEditingControl()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Full-width digits are taken as their ASCII twins, as TextBoxEx does.
            if (c >= 65296 && c <= 65305)
            {
                c = (char)(c - 65248);
                e.KeyChar = c;
            }
            // rest is the text as it will be once the typed key replaces the selection. For
            // example, with "1.5" and ".5" selected, rest is "1", so typing '.' is allowed.
            string rest = this.Text.Remove(this.SelectionStart, this.SelectionLength);
            bool allowed = char.IsControl(c) || char.IsDigit(c)
                || (c == '.' && rest.IndexOf('.') < 0)
                || (c == '-' && this.SelectionStart == 0 && rest.IndexOf('-') < 0);
            if (!allowed)
            {
                // Handled set to true keeps the TextBox from inserting the character;
                // base.OnKeyPress still runs, so KeyPress handlers see the key.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Any Text change counts, whether typed, pasted or set in code.
            valueChanged = true;
            if (dataGridView != null)
            {
                // Tells the grid the cell has uncommitted edits, so it commits the value when the
                // edit ends. The null check covers changes made before the grid has attached
                // itself.
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            // Convert.ToString turns a null cell value into "", so an empty cell opens an empty
            // box.
            set { this.Text = Convert.ToString(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Left matches Left. These
            // five keys stay in the box for caret moves and deletes instead of moving between
            // cells.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Delete:
                    return true;
                default:
                    // Any other key goes to the box only when the grid does not want it.
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                this.SelectAll();
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }
    }
}
