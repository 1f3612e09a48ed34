/*
 * A DataGridView column whose cells are DigitTextBoxCell instances. The constructor installs one
 * as the template, and the CellTemplate setter rejects any other cell type.
 */
using System;
using System.Windows.Forms;

namespace ControlLibs.DataGridViewEx.DigitColumn
{
    /// <summary>
    /// 数字列
    /// </summary>
    public class DigitTextBoxColumn : DataGridViewColumn
    {
        public DigitTextBoxColumn()
            : base(new DigitTextBoxCell())
        {

        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template and subclasses of DigitTextBoxCell pass this check; any other
                // cell type throws.
                if (value != null &&!typeof(DigitTextBoxCell).IsAssignableFrom(value.GetType()))
                {
                    throw new System.InvalidCastException("Must be a DigitTextBoxCell");

                }

                base.CellTemplate = value;
            }
        }
    }
}
