/*
 * Text box that blocks left-button clicks and double-clicks named in its Permission string and
 * turns full-width digits into ASCII digits as they are typed. A nested NativeWindow subclasses
 * the handle once it is created and reads Permission again on every message. Blocked mouse
 * messages are dropped before the text box sees them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ControlLibs.TextBoxEx
{
    [ToolboxBitmap(typeof(TextBox))]
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// The format is "|"-separated "name:action,action" entries. Text before the colon is not
        /// used, and "" blocks nothing.
        /// </summary>
        private string _Permission = "";
        NativeTextBox textbox = new NativeTextBox();
        public TextBoxEx()
        {
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The owner is assigned before the handle is attached, because WndProc dereferences it
            // for every message.
            textbox.tbe = this;
            textbox.AssignHandle(this.Handle);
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
        internal class NativeTextBox : NativeWindow
        {
            public TextBoxEx tbe;

            private const int WM_LBUTTONDOWN = 0X201;	//mouse button down
            private const int WM_LBUTTONDBLCLK = 0X203;	//mouse button double clicked!
            protected override void WndProc(ref Message message)
            {
                if (tbe.Permission != null && tbe.Permission.Trim() != "")
                {
                    string[] permissions = tbe.Permission.Split('|');
                    for (int i = 0; i < permissions.Length; i++)
                    {
                        if (permissions[i] != "")
                        {
                            // Each non-empty entry needs exactly one colon, otherwise an Exception
                            // is thrown during message handling. "box:click,doubleclick" is
                            // accepted, "box" throws.
                            string[] items = permissions[i].Split(':');
                            if (items.Length != 2)
                            {
                                throw new Exception("Incorrect Permission Parameters [" + permissions[i] + "]");
                            }
                            else
                            {
                                string[] actions = items[1].Split(',');
                                string action;
                                for (int j = 0; j < actions.Length; j++)
                                {
                                    action = actions[j];
                                    // Actions are lowercased but not trimmed, so "DoubleClick"
                                    // matches and "click " does not.
                                    switch (action.ToLower())
                                    {
                                        case "doubleclick":
                                            if (message.Msg == WM_LBUTTONDBLCLK)
                                            {
                                                // The message is dropped here: the text box never
                                                // sees a double-click, so it does not select a word.
                                                return;
                                            }
                                            break;
                                        case "click":
                                            if (message.Msg == WM_LBUTTONDOWN)
                                            {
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
                base.WndProc(ref message);
            }
        }
        #endregion
        /// <summary>
        /// Conversion runs after base.OnKeyPress, so KeyPress handlers still see the full-width
        /// character. Only the character that is inserted changes.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // U+FF10 to U+FF19 are the full-width digits 0 to 9. Subtracting 65248 maps them onto
            // ASCII: 65297 minus 65248 is 49, which is '1'.
            if (e.KeyChar >= 65296 && e.KeyChar <= 65305)
            {
                e.KeyChar = (char)(e.KeyChar - 65248);
            }
        }
    }
    /// <summary>
    /// Carries one read-only flag that is fixed when the object is constructed.
    /// </summary>
    public class PlaceholderActiveChangedEventArgs : EventArgs
    {
        public PlaceholderActiveChangedEventArgs(bool isActive)
        {
            IsActive = isActive;
        }

        public bool IsActive { get; private set; }
    }
}
