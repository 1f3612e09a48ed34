/*
 * A DataGridView text cell that uses DigitTextBoxEditingControl as its editor and holds its value
 * as a string. New rows start with an empty string. When editing begins, the editor's text is
 * loaded from the cell's current value.
 */
using System;
using System.Windows.Forms;

namespace ControlLibs.DataGridViewEx.DigitColumn
{
    /// <summary>
    /// 数字列
    /// </summary>
    public class DigitTextBoxCell : DataGridViewTextBoxCell
    {
        public DigitTextBoxCell()
            : base()
        {

        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The editing control is created from the type returned by EditType, so the cast here
            // gets that same control.
            DigitTextBoxEditingControl ctl = DataGridView.EditingControl as DigitTextBoxEditingControl;
            // Convert.ToString turns a null value into an empty string, so a cell that was never
            // set opens with a blank editor.
            ctl.Text = Convert.ToString(this.Value);
        }

        public override Type EditType
        {
            get
            {
                return typeof(DigitTextBoxEditingControl);
            }

        }

        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }

        }

        public override object DefaultNewRowValue
        {
            get
            {
                return "";
            }

        }

    }
}
