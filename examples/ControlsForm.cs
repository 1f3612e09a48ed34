/*
 * Builds every control in the constructor at fixed coordinates. grid, birth and history are kept
 * as fields because the button handlers use them later. history is the only value that changes:
 * OnHistory replaces it only when the editor returns OK, and OnColumns hands the live grid to
 * FrmGridEdit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibs;

namespace Examples
{
    /// <summary>
    /// The ControlLibs example: a BaseForm with a TextBoxEx whose clicks are blocked, a
    /// GroupBoxNiceEx, a DataGridViewEx with a DigitTextBoxColumn, a BirthPicker, and buttons that
    /// open FrmHistoryEditor and FrmGridEdit and print what they return or save.
    /// </summary>
    internal class ControlsForm : BaseForm
    {
        private readonly ControlLibs.DataGridViewEx.DataGridViewEx grid = new ControlLibs.DataGridViewEx.DataGridViewEx();
        private readonly ControlLibs.BirthPickerEx.BirthPicker birth = new ControlLibs.BirthPickerEx.BirthPicker();
        /// <summary>
        /// The initial list that the first FrmHistoryEditor opens with.
        /// </summary>
        private string[] history = { "BTC", "ETH" };

        public ControlsForm()
        {
            Name = "ControlsForm";
            Text = "历史记录编辑器";
            ClientSize = new Size(520, 420);
            ControlLibs.TextBoxEx.TextBoxEx text = new ControlLibs.TextBoxEx.TextBoxEx { Permission = "demo:click,doubleclick", Location = new Point(10, 10), Width = 200, Text = "１２３" };
            ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx group = new ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx { GroupTitle = "生日", Location = new Point(10, 40), Size = new Size(280, 70) };
            // The location is relative to the group box, since birth is added to group.Controls,
            // not to the form.
            birth.Location = new Point(8, 18);
            group.Controls.Add(birth);
            grid.Name = "dgvDemo";
            grid.Location = new Point(10, 120);
            grid.Size = new Size(400, 200);
            // The Name values here must match the names in OnColumns' column strings.
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ID", HeaderText = "ID" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "记录名称" });
            grid.Columns.Add(new ControlLibs.DataGridViewEx.DigitColumn.DigitTextBoxColumn { Name = "Amount", HeaderText = "合计" });
            // The cells are filled in column order: ID, Name, Amount. The amount goes in as the
            // string "12.5".
            grid.Rows.Add("1", "BTC", "12.5");
            Button historyButton = new Button { Text = "历史记录编辑器", Location = new Point(10, 330), Width = 150 };
            historyButton.Click += OnHistory;
            Button columnsButton = new Button { Text = "表格列显示设置", Location = new Point(170, 330), Width = 150 };
            columnsButton.Click += OnColumns;
            Button birthText = new Button { Text = "生日", Location = new Point(330, 330), Width = 80 };
            // The lambda reads the birth field each time it runs, so it prints the current
            // selection, not the one at construction.
            birthText.Click += (s, e) => Console.WriteLine("birth: " + birth.GetBirthText() + " (" + birth.GetBirthValue() + ")");
            Controls.AddRange(new Control[] { text, group, grid, historyButton, columnsButton, birthText });
        }

        private void OnHistory(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (FrmHistoryEditor editor = new FrmHistoryEditor(history))
            {
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    // On Cancel or close, the previous array stays.
                    history = editor.Result;
                }
                // Printed after every dialog, changed or not.
                Console.WriteLine("history: " + string.Join(", ", history));
            }
        }

        private void OnColumns(object sender, EventArgs e)
        {
            // Each entry joins a column Name, its header text and a 1, separated by colons.
            string[] columns = { "ID:ID:1", "Name:记录名称:1", "Amount:合计:1" };
            using (ControlLibs.DataGridViewEx.FrmGridEdit edit = new ControlLibs.DataGridViewEx.FrmGridEdit(grid, null, columns, "ID"))
            {
                if (edit.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result prints; the line gives Application.StartupPath as the
                    // folder.
                    Console.WriteLine("grid settings saved under " + Application.StartupPath);
                }
            }
        }
    }
}
