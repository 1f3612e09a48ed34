/*
 * Base form for the library's windows. It fills a shared currency format, gives each loaded form
 * an icon and translated captions, and tracks whether an instance is open. On load it reads
 * odm.dat, which is resolved through the web request when one exists and from the application
 * directory otherwise. It decodes that file's third line as a base64 icon, or falls back to the
 * resource icon. Outside design mode it then flattens the control tree and swaps every caption
 * that matches a key in the language dictionary. IsOpen is set in OnLoad and cleared in
 * OnFormClosed, and ShowMDI reads it across sibling MDI children so that an existing form of the
 * same type is brought forward instead of a second one being shown.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace ControlLibs
{
    public class BaseForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// True from OnLoad until OnFormClosed. ShowMDI reads this flag on other instances, so a
        /// form that was constructed but not yet loaded, or one already closed, does not block a
        /// new one of its type.
        /// </summary>
        private bool IsOpen = false;
        /// <summary>
        /// Static and shared by every form, so each BaseForm constructor rewrites the same three
        /// properties on this one object. Other settings keep the culture-independent defaults of a
        /// new NumberFormatInfo. With a "$" symbol, -1234.5 formatted with "C" gives "-$1,234.50",
        /// because pattern 1 puts the minus sign before the symbol.
        /// </summary>
        public static NumberFormatInfo GBL_NFI = new NumberFormatInfo();
        public BaseForm()
        {
            // The symbol is copied from the current culture at construction time. A later culture
            // change reaches GBL_NFI only when another BaseForm is constructed.
            GBL_NFI.CurrencySymbol = NumberFormatInfo.CurrentInfo.CurrencySymbol;
            GBL_NFI.CurrencyDecimalDigits = 2;
            GBL_NFI.CurrencyNegativePattern = 1;
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlLibs.BaseForm));
            this.SuspendLayout();

            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "BaseForm";
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The fallback icon is looked up under "$this.Icon" in BaseForm's own resources, not
            // in those of the derived form.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlLibs.BaseForm));
            this.IsOpen = true;
            // GetODMString returns "" when the file is missing or unreadable, and splitting ""
            // gives one element. That case, and any file with fewer than three lines, uses the
            // resource icon. Only the line at index 2 is read.
            string[] result = ControlLibs.BaseForm.GetODMString().Split('\n');
            if (result.Length >= 3)
            {
                try
                {
                    // A bad base64 string, or bytes that are not an icon, throws here and is
                    // caught below, which falls back to the resource icon.
                    MemoryStream stream = new MemoryStream(System.Convert.FromBase64String(result[2]));
                    this.Icon = new System.Drawing.Icon(stream);
                }
                catch 
                {
                    this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                }
                
            }
            else
            {
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            }
            // Translation happens only at run time. In the designer DesignMode is true and texts
            // stay as authored.
            if (!this.DesignMode)
            {
                Dictionary<string, string> dict = LocalizeUtils.LangUtils.GetDict();
                // A null or empty dictionary skips the whole control walk.
                if (dict != null && dict.Count > 0)
                {
                    // The list ends up in pre-order: the form itself first, then each child
                    // followed by all of its descendants.
                    ArrayList list = new ArrayList();
                    ControlItem item = new ControlItem();
                    item.Ctrl = this;
                    item.ControlName = this.Name;
                    // FindForm on a form returns the form itself, so the path root is the form's
                    // full type name.
                    item.FullName = this.FindForm().GetType().FullName;
                    list.Add(item);
                    GetAllChildControls(item, ref list);
                    for (int i = 0; i < list.Count; i++)
                    {
                        ControlItem ctrlItem = (ControlItem)list[i];
                        // Type matches are exact, so a class derived from one of these controls
                        // falls through to the generic Text branch. Replacement needs a
                        // whole-string key match: a caption "Save" takes dict["Save"], while "Save
                        // " is left as it is.
                        if (ctrlItem.Ctrl.GetType() == typeof(ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx))
                        {
                            ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx temp = (ControlLibs.GroupBoxNiceEx.GroupBoxNiceEx)ctrlItem.Ctrl;
                            if (dict.ContainsKey(temp.GroupTitle))
                            {
                                temp.GroupTitle = dict[temp.GroupTitle];
                            }
                        }
                        else if (ctrlItem.Ctrl.GetType() == typeof(ControlLibs.DataGridViewEx.DataGridViewEx))
                        {
                            // Only column header texts are translated; cell values are untouched.
                            ControlLibs.DataGridViewEx.DataGridViewEx grid = (ControlLibs.DataGridViewEx.DataGridViewEx)ctrlItem.Ctrl;
                            for (int j = 0; j < grid.Columns.Count; j++)
                            {
                                if (dict.ContainsKey(grid.Columns[j].HeaderText))
                                {
                                    grid.Columns[j].HeaderText = dict[grid.Columns[j].HeaderText];
                                }
                            }
                        }
                        else if (ctrlItem.Ctrl.GetType() == typeof(ControlLibs.DataGridViewNiceEx.DataGridViewNiceEx))
                        {
                            ControlLibs.DataGridViewNiceEx.DataGridViewNiceEx grid = (ControlLibs.DataGridViewNiceEx.DataGridViewNiceEx)ctrlItem.Ctrl;
                            for (int k = 0; k < grid.Columns.Count; k++)
                            {
                                if (dict.ContainsKey(grid.Columns[k].HeaderText))
                                {
                                    grid.Columns[k].HeaderText = dict[grid.Columns[k].HeaderText];
                                }
                            }
                        }
                        else if (ctrlItem.Ctrl.GetType() == typeof(RibbonLib.Ribbon))
                        {
                            // Tab texts, their panels' texts and each panel's direct Items are
                            // translated. Nothing deeper than panel.Items is visited.
                            RibbonLib.Ribbon temp = (RibbonLib.Ribbon)ctrlItem.Ctrl;
                            for (int m = 0; m < temp.Tabs.Count; m++)
                            {
                                if (dict.ContainsKey(temp.Tabs[m].Text))
                                {
                                    temp.Tabs[m].Text = dict[temp.Tabs[m].Text];
                                }
                                for (int n = 0; n < temp.Tabs[m].Panels.Count; n++)
                                {
                                    RibbonLib.RibbonPanel panel = temp.Tabs[m].Panels[n];
                                    if (dict.ContainsKey(panel.Text))
                                    {
                                        panel.Text = dict[panel.Text];
                                    }
                                    for (int p = 0; p < panel.Items.Count; p++)
                                    {
                                        RibbonLib.RibbonItem ritem = panel.Items[p];
                                        if (dict.ContainsKey(ritem.Text))
                                        {
                                            ritem.Text = dict[ritem.Text];
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Null Text is skipped because Dictionary.ContainsKey throws on a null
                            // key. Any exception from reading or setting Text is swallowed, so one
                            // control cannot stop the rest of the list from being translated.
                            try
                            {
                                if (ctrlItem.Ctrl.Text != null && dict.ContainsKey(ctrlItem.Ctrl.Text))
                                {
                                    ctrlItem.Ctrl.Text = dict[ctrlItem.Ctrl.Text];
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                }


            }
        }
        public static void InitLanguage()
        {

        }
        /// <summary>
        /// Returns the whole file content, or "" when the file does not exist or any step throws.
        /// </summary>
        private static string GetODMString()
        {
            try
            {
                string file = GetMapPath("odm.dat");
                if (System.IO.File.Exists(file))
                {
                    return ReadStringFromFile(file);
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>   
        /// 功能描述: 将给定的字符串写到指定的文件中   
        /// </summary>   
        public static void WriteStringToFile(string FilePath, string FileString)
        {
            // FileMode.Create overwrites an existing file or creates a new one. GetBytes adds no
            // byte-order mark, and ReadStringFromFile reads UTF-8, so a string written here reads
            // back the same.
            System.IO.FileStream MyStream = new System.IO.FileStream(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            byte[] buff = Encoding.UTF8.GetBytes(FileString);
            MyStream.Write(buff, 0, buff.Length);
            MyStream.Close();
            MyStream.Dispose();
        }
        private static string ReadStringFromFile(string FilePath)
        {
            StreamReader sr = new StreamReader(FilePath, Encoding.UTF8);
            string str = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            return str;
        }
        /// <summary>
        /// Inside an ASP.NET request the name is mapped relative to the current request path.
        /// Otherwise it is combined with the application's base directory.
        /// </summary>
        private static string GetMapPath(string strPath)
        {
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Server.MapPath(strPath);
            }
            else
            {
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strPath);
            }
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Cleared after the base handlers have run, so ShowMDI will show a fresh instance of
            // this type next time.
            IsOpen = false;
        }
        /// <summary>
        /// Does nothing when MdiParent is null. If an open child of the same type exists it is
        /// brought to front and the new form is disposed unshown.
        /// </summary>
        public static void ShowMDI(Form form)
        {
            if (form.MdiParent != null)
            {

                Form parentMdi = form.MdiParent;
                try
                {
                    // Every MDI child is cast to BaseForm. A child of any other type throws
                    // InvalidCastException, and the catch below then disposes the new form and
                    // shows a message instead of showing it.
                    for (int i = 0; i < parentMdi.MdiChildren.Length; i++)
                    {
                        BaseForm childForm = (BaseForm)parentMdi.MdiChildren[i];
                        // A match needs the exact same runtime type and IsOpen true. A loaded
                        // instance of a subclass or a base class does not count.
                        if (childForm.GetType() == form.GetType() && childForm.IsOpen == true)
                        {
                            childForm.BringToFront();
                            form.Dispose();
                            return;
                        }
                    }
                    // Reached only when no open child of this type was found. The new form's own
                    // IsOpen becomes true when its Load runs.
                    form.Show();
                }
                catch
                {
                    form.Dispose();
                    MessageBox.Show("打开窗体失败，没有正确的继承");
                }
            }
        }
        /// <summary>
        /// Depth-first walk that appends each child before recursing into it. Each path is the
        /// parent's path plus "." and the child's Name: a form App.FrmMain holding panel1, which
        /// holds btnOk, yields App.FrmMain.panel1 and then App.FrmMain.panel1.btnOk.
        /// </summary>
        private void GetAllChildControls(ControlItem ctrl, ref ArrayList list)
        {
            for (int i = 0; i < ctrl.Ctrl.Controls.Count; i++)
            {
                ControlItem item = new ControlItem();
                item.Ctrl = ctrl.Ctrl.Controls[i];
                item.ControlName = ctrl.Ctrl.Controls[i].Name;
                item.FullName = ctrl.FullName + "." + item.ControlName;
                list.Add(item);
                if (ctrl.Ctrl.Controls[i].Controls.Count > 0)
                {
                    GetAllChildControls(item, ref list);
                }
            }
        }


        /// <summary>
        /// Pairs a control with its Name and its dotted path from the form's type name.
        /// </summary>
        private class ControlItem
        {
            private Control _Ctrl;
            private string _ControlName;
            private string _FullName;
            public Control Ctrl
            {
                get
                {
                    return _Ctrl;
                }
                set
                {
                    _Ctrl = value;
                }
            }
            public string ControlName
            {
                get
                {
                    return _ControlName;
                }
                set
                {
                    _ControlName = value;
                }
            }
            public string FullName
            {
                get
                {
                    return _FullName;
                }
                set
                {
                    _FullName = value;
                }
            }
        }
        private void BuildFullName(Control ctrl, ref string result)
        {
            if (ctrl.Parent != null)
            {
                result += ctrl.Parent.Name + "." + result;
                this.BuildFullName(ctrl.Parent, ref result);
            }
        }

    }
}
