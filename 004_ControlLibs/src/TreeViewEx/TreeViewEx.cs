/*
 * Tree view that can block left-button clicks and double-clicks named in its Permission string.
 * After the handle is created, a nested NativeWindow is attached to it and checks every incoming
 * message against a fresh parse of Permission. Blocked mouse messages return without being passed
 * on, so the tree never handles them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ControlLibs.TreeViewEx
{
    [ToolboxBitmap(typeof(TreeView))]
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// Accepts "|"-separated "name:action,action" entries, where actions are "click" or
        /// "doubleclick" and the name is unused. An empty value disables blocking.
        /// </summary>
        private string _Permission = "";
        NativeTreeView treeview = new NativeTreeView();
        public TreeViewEx()
        {
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The owner is stored first, because the attached window dereferences tve from the
            // first message onwards.
            treeview.tve = this;
            treeview.AssignHandle(this.Handle);
        }
        #region Implement Permission
        [DefaultValue("")]
        [Description("权限选项，请不要在设计时给它赋值")]
        public string Permission
        {
            get
            {
                return _Permission;
            }
            set
            {
                _Permission = value;
            }
        }
        internal class NativeTreeView : NativeWindow
        {
            public TreeViewEx tve;            

            private const int WM_LBUTTONDOWN = 0X201;	//mouse button down
            private const int WM_LBUTTONDBLCLK = 0X203;	//mouse button double clicked!
            protected override void WndProc(ref Message message)
            {
                if (tve.Permission != null && tve.Permission.Trim() != "")
                {
                    // Parsed again for each message, so changing Permission at run time works
                    // without reattaching.
                    string[] permissions = tve.Permission.Split('|');
                    for (int i = 0; i < permissions.Length; i++)
                    {
                        if (permissions[i] != "")
                        {
                            string[] items = permissions[i].Split(':');
                            if (items.Length != 2)
                            {
                                // Any entry that is not exactly "x:y" raises an Exception out of
                                // WndProc, e.g. "tree" or "tree:click:x".
                                throw new Exception("Incorrect Permission Parameters [" + permissions[i] + "]");
                            }
                            else
                            {
                                string[] actions = items[1].Split(',');
                                string action;
                                for (int j = 0; j < actions.Length; j++)
                                {
                                    action = actions[j];
                                    // Case-insensitive match: "Click" and "DOUBLECLICK" count.
                                    // Unrecognised or space-padded actions are ignored.
                                    switch (action.ToLower())
                                    {
                                        case "doubleclick":
                                            if (message.Msg == WM_LBUTTONDBLCLK)
                                            {
                                                return;
                                            }
                                            break;
                                        case "click":
                                            if (message.Msg == WM_LBUTTONDOWN)
                                            {
                                                // Swallowing the button-down keeps the tree view
                                                // from acting on the press with its own mouse
                                                // handling.
                                                return;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Messages that are not blocked continue to the tree view unchanged.
                base.WndProc(ref message);
            }
        }
        #endregion
    }
}
