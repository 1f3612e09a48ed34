/*
 * Exercises the shared WinForms library: the BaseForm base window and its translation of Chinese
 * texts into English, the window icon, MDI children, the list and column editors, the extended
 * controls, the digit grid column and file writing. HostForm stands in for a typical user window,
 * with Chinese texts in every kind of control the translation reaches. Tests show it and check the
 * English that comes out. The constructor deletes odm.dat before every test, so the icon comes
 * from that file only where a test writes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ControlLibs;
using ControlLibs.DataGridViewEx;
using ControlLibs.DataGridViewEx.DigitColumn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A window of the library's users: captions in Chinese, a grid named dgvDemo.
    /// </summary>
    public class HostForm : BaseForm
    {
        /// <summary>
        /// Named because FrmGridEdit files its saved settings under the grid's name.
        /// </summary>
        public readonly DataGridViewEx Grid = new DataGridViewEx { Name = "dgvDemo" };
        public readonly ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx Group = new ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx { GroupTitle = "生日" };
        public readonly ControlLibs.DataGridViewNiceEx.DataGridViewNiceEx NiceGrid = new ControlLibs.DataGridViewNiceEx.DataGridViewNiceEx();
        public readonly RibbonLib.Ribbon Ribbon = new RibbonLib.Ribbon();
        public readonly Button Cancel = new Button { Text = "取消" };

        public HostForm()
        {
            Text = "历史记录编辑器";
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ID", HeaderText = "ID" });
            Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "记录名称" });
            // The digit column also gets a Chinese header, so translation is checked on it too.
            Grid.Columns.Add(new DigitTextBoxColumn { Name = "Amount", HeaderText = "合计" });
            Grid.Rows.Add("1", "BTC", "12.5");
            NiceGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "列名" });
            RibbonLib.RibbonTab tab = new RibbonLib.RibbonTab { Text = "保存" };
            RibbonLib.RibbonPanel panel = new RibbonLib.RibbonPanel { Text = "生日" };
            panel.Items.Add(new RibbonLib.RibbonItem { Text = "取消" });
            tab.Panels.Add(panel);
            Ribbon.Tabs.Add(tab);
            // Cancel sits inside the group box, so translation has to reach nested controls.
            Group.Controls.Add(Cancel);
            Controls.AddRange(new Control[] { Grid, Group, NiceGrid, Ribbon });
        }
    }

    /// <summary>
    /// A second BaseForm type, so ShowMDI can be checked against a child of a different type.
    /// </summary>
    public class OtherForm : BaseForm
    {
    }

    public class ControlLibsTests
    {
        /// <summary>
        /// The icon is taken from the third line of this file when that line is a valid base64
        /// icon.
        /// </summary>
        private static readonly string Odm = Path.Combine(Env.Dir, "odm.dat");

        public ControlLibsTests()
        {
            Env.English();
            File.Delete(Odm);
        }

        private static Button FindButton(Form form, string name)
        {
            return (Button)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void IconComesFromOdmDatElseFromTheResource()
        {
            byte[] icon;
            using (MemoryStream ms = new MemoryStream())
            {
                // A 32-pixel icon, so its width tells it apart from the 16-pixel fallback.
                new Icon(SystemIcons.Application, 32, 32).Save(ms);
                icon = ms.ToArray();
            }
            int[] widths = new int[3];
            // Three cases: no file, a third line holding the icon in base64, and a third line that
            // is not base64.
            string[] odm = { null, "name\nsite\n" + Convert.ToBase64String(icon), "name\nsite\nnot base64" };
            for (int i = 0; i < odm.Length; i++)
            {
                if (odm[i] == null) File.Delete(Odm); else File.WriteAllText(Odm, odm[i]);
                Ui.Run(() =>
                {
                    using (HostForm form = new HostForm())
                    {
                        form.Show();
                        widths[i] = form.Icon.Width;
                    }
                });
            }
            File.Delete(Odm);
            // Only the valid file changes the icon; a missing or malformed one falls back to the
            // resource icon, 16 pixels wide.
            Assert.Equal(new[] { 16, 32, 16 }, widths);
        }

        [Fact]
        public void CaptionsGroupTitlesGridHeadersAndRibbonTextsAreTranslated()
        {
            Ui.Run(() =>
            {
                using (HostForm form = new HostForm())
                {
                    form.Show();
                    Assert.Equal("History Editor", form.Text);
                    Assert.Equal("Cancel", form.Cancel.Text);
                    Assert.Equal("Birthday", form.Group.GroupTitle);
                    // The ID header has no Chinese text and stays as it is.
                    Assert.Equal(new[] { "ID", "Entry", "Total" }, form.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    Assert.Equal("Column", form.NiceGrid.Columns[0].HeaderText);
                    Assert.Equal("Save", form.Ribbon.Tabs[0].Text);
                    Assert.Equal("Birthday", form.Ribbon.Tabs[0].Panels[0].Text);
                    Assert.Equal("Cancel", form.Ribbon.Tabs[0].Panels[0].Items[0].Text);
                }
            });
        }

        [Fact]
        public void ShowMdiBringsAnOpenChildOfTheSameTypeForward()
        {
            Ui.Run(() =>
            {
                using (Form parent = new Form { IsMdiContainer = true })
                {
                    parent.Show();
                    HostForm first = new HostForm { MdiParent = parent };
                    BaseForm.ShowMDI(first);
                    HostForm second = new HostForm { MdiParent = parent };
                    // A HostForm child is already open, so ShowMDI keeps the first one visible and
                    // never shows this second one.
                    BaseForm.ShowMDI(second);
                    OtherForm other = new OtherForm { MdiParent = parent };
                    // A child of another type is shown normally.
                    BaseForm.ShowMDI(other);
                    Assert.True(first.Visible);
                    Assert.False(second.Visible);
                    Assert.True(other.Visible);
                }
            });
        }

        [Fact]
        public void HistoryEditorKeepsTheNonBlankEntriesOnSave()
        {
            Ui.Run(() =>
            {
                // The whitespace entry is dropped when the list is loaded.
                using (FrmHistoryEditor editor = new FrmHistoryEditor(new[] { "BTC", " ", "ETH", "LTC" }))
                {
                    editor.Show();
                    DataGridView grid = (DataGridView)editor.Controls.Find("dgvHistoryList", true)[0];
                    Assert.Equal(new object[] { "BTC", "ETH", "LTC" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                    // Blanking ETH with spaces drops it on save as well.
                    grid.Rows[1].Cells[0].Value = "  ";
                    FindButton(editor, "btnSave").PerformClick();
                    Assert.Equal(DialogResult.OK, editor.DialogResult);
                    Assert.Equal(new[] { "BTC", "LTC" }, editor.Result);
                }
                // A null list makes the editor set DialogResult to Cancel as soon as it is shown.
                using (FrmHistoryEditor editor = new FrmHistoryEditor(null))
                {
                    editor.Show();
                    Assert.Equal(DialogResult.Cancel, editor.DialogResult);
                }
            });
        }

        [Fact]
        public void GridEditSavesTheTickedColumnsAndRefusesNone()
        {
            // Each entry holds a column name, a header and a flag, separated by colons.
            string[] columns = { "ID:ID:1", "Name:记录名称:1", "Amount:合计:1" };
            // The path is built from the start-up folder, the form's namespace and type, and the
            // grid's name; it is deleted first so a file from an earlier run cannot be read back.
            string file = Path.Combine(Application.StartupPath, "Tests", "HostForm", "dgvDemo.xt");
            File.Delete(file);
            DataGridCoustomerConfigCollectionInfo saved = null;
            List<string> refused = null;
            Ui.Run(() =>
            {
                using (HostForm host = new HostForm())
                {
                    host.Show();
                    // ID is passed as the column to leave out: the edit grid lists only Name and
                    // Amount, and ID is saved with SysHidden 1.
                    using (FrmGridEdit edit = new FrmGridEdit(host.Grid, null, columns, "ID"))
                    {
                        edit.Show();
                        DataGridView rows = (DataGridView)edit.Controls.Find("dgvedit", true)[0];
                        Assert.Equal(new object[] { "Name", "Amount" }, rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnName"].Value));
                        // Unticking Amount is saved as CoustomerShow 0.
                        rows.Rows[1].Cells["IsVisi"].Value = false;
                        FindButton(edit, "btnSave").PerformClick();
                        Assert.Equal(DialogResult.OK, edit.DialogResult);
                    }
                    using (FileStream fs = File.OpenRead(file))
                    {
                        // Deserializing with BinaryFormatter shows the editor wrote the settings
                        // in that format.
                        saved = (DataGridCoustomerConfigCollectionInfo)new BinaryFormatter().Deserialize(fs);
                    }
                    // Given the saved settings, the editor starts from them: Name ticked, Amount
                    // not.
                    using (FrmGridEdit edit = new FrmGridEdit(host.Grid, saved, columns, "ID"))
                    {
                        edit.Show();
                        DataGridView rows = (DataGridView)edit.Controls.Find("dgvedit", true)[0];
                        Assert.Equal(new object[] { true, false }, rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["IsVisi"].Value));
                        rows.Rows[0].Cells["IsVisi"].Value = false;
                        // Unticking Name too would hide every column, so the save is refused with
                        // one message box and the window is not accepted.
                        refused = Ui.Answering(DialogResult.OK, () => FindButton(edit, "btnSave").PerformClick());
                        Assert.NotEqual(DialogResult.OK, edit.DialogResult);
                    }
                }
            });
            Assert.Equal("Tests.HostForm.dgvDemo", saved.SerialCode);
            Assert.Equal(new[] { "ID", "Name", "Amount" }, saved.Configs.Select(c => c.ColumnName));
            Assert.Equal(new[] { 0, 1, 0 }, saved.Configs.Select(c => c.CoustomerShow));
            Assert.Equal(1, saved.Configs[0].SysHidden);
            Assert.Equal(new[] { "不允许全部不显示！" }, refused);
        }

        /// <summary>
        /// Subclass that reaches the protected OnKeyPress and returns the key as the handlers left
        /// it.
        /// </summary>
        private class KeyProbe : ControlLibs.TextBoxEx.TextBoxEx
        {
            public char Press(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e.KeyChar;
            }
        }

        [Fact]
        public void TextBoxExTurnsFullWidthDigitsIntoAscii()
        {
            KeyProbe box = new KeyProbe();
            // Full-width ０ and ９ come out as ASCII digits, while a plain key such as a passes
            // through unchanged.
            Assert.Equal("09a", new string(new[] { box.Press('０'), box.Press('９'), box.Press('a') }));
        }

        [Fact]
        public void AMalformedPermissionRaisesOnTheNextMessage()
        {
            // Every one of these five types has a Permission property, which GetProperty must
            // find.
            Control[] controls = { new ControlLibs.TextBoxEx.TextBoxEx(), new ControlLibs.TreeViewEx.TreeViewEx(), new ControlLibs.ToolStripEx.ToolStripEx(), new ControlLibs.TabControlEx.TabControlEx(), new ControlLibs.ToolStripContainerEx.ToolStripContainerEx() };
            List<string> wellFormed = new List<string>(), malformed = new List<string>();
            Ui.Run(() =>
            {
                // errors is pointed at one list or the other, so each message lands in the list
                // for the value then in force.
                List<string> errors = wellFormed;
                // Setting the property raises nothing; the error surfaces while a repaint is
                // handled, so it is collected through Application.ThreadException.
                System.Threading.ThreadExceptionEventHandler handler = (s, e) => errors.Add(e.Exception.Message);
                Application.ThreadException += handler;
                foreach (Control control in controls)
                {
                    using (Form form = new Form())
                    {
                        PropertyInfo permission = control.GetType().GetProperty("Permission");
                        form.Controls.Add(control);
                        form.Show();
                        errors = wellFormed;
                        // Comma-separated events are the accepted form, and nothing may reach the
                        // handler.
                        permission.SetValue(control, "menu:click,doubleclick");
                        control.Invalidate();
                        Application.DoEvents();
                        errors = malformed;
                        // The "|bad" part is malformed; Invalidate and DoEvents force the repaint
                        // in which the error appears.
                        permission.SetValue(control, "menu:click|bad");
                        control.Invalidate();
                        Application.DoEvents();
                        // The value is cleared before the form closes, and a marker ends this
                        // control's run of messages.
                        permission.SetValue(control, "");
                        malformed.Add("next control");
                    }
                }
                Application.ThreadException -= handler;
            });
            Assert.Empty(wellFormed);
            // Splitting on the marker gives one run per control; a control that raised nothing
            // leaves an empty or "|" run, so either the count or the Contains check fails.
            string[] runs = string.Join("|", malformed).Split(new[] { "next control" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(5, runs.Length);
            Assert.All(runs, run => Assert.Contains("Incorrect Permission Parameters [bad]", run));
        }

        /// <summary>
        /// The grid makes the cell's EditType for editing. (Under Mono, DataGridViewTextBoxCell's
        /// InitializeEditingControl then swaps in Mono's own text box, so BeginEdit itself is not
        /// run here.)
        /// </summary>
        [Fact]
        public void DigitColumnEditsInADigitTextBox()
        {
            DigitTextBoxColumn column = new DigitTextBoxColumn();
            // The CellTemplate setter refuses any other cell type.
            Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewCheckBoxCell());
            Type editType = column.CellTemplate.EditType;
            Assert.Equal(typeof(DigitTextBoxEditingControl), editType);
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    // The editing control is created from EditType, as the grid creates it.
                    DigitTextBoxEditingControl editor = (DigitTextBoxEditingControl)Activator.CreateInstance(editType);
                    form.Controls.Add(editor);
                    form.Show();
                    // OnKeyPress is protected, so it is reached by reflection.
                    MethodInfo press = typeof(DigitTextBoxEditingControl).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (char c in "-1x2.5.-")
                    {
                        KeyPressEventArgs e = new KeyPressEventArgs(c);
                        press.Invoke(editor, new object[] { e });
                        // Keys the control marks Handled are dropped; the rest are typed at the
                        // caret through SelectedText.
                        if (!e.Handled)
                        {
                            editor.SelectedText = e.KeyChar.ToString();
                        }
                    }
                    // From -1x2.5.- only the x, the second point and the trailing minus are
                    // dropped, leaving -12.5.
                    Assert.Equal("-12.5", editor.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting));
                    // Typing into the editor marks its value as changed.
                    Assert.True(editor.EditingControlValueChanged);
                }
            });
        }

        [Fact]
        public void WriteStringToFileReplacesTheFileWithUtf8()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "a much longer old text");
            BaseForm.WriteStringToFile(file, "生日");
            // The file holds exactly these six bytes: nothing in front of the text and nothing of
            // the longer old text after it.
            Assert.Equal(new byte[] { 0xE7, 0x94, 0x9F, 0xE6, 0x97, 0xA5 }, File.ReadAllBytes(file));
        }
    }
}
