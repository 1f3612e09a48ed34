/*
 * Tab control that can drop left-button clicks and double-clicks according to its Permission
 * string. Once the handle exists, a nested NativeWindow is attached to it, and every window
 * message passes through that NativeWindow's WndProc first. WndProc parses Permission again on
 * each message. It returns early for blocked mouse messages and hands all others on to the
 * control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlLibs.TabControlEx
{
    [ToolboxBitmap(typeof(TabControl))]
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// The format is "|"-separated entries of the form "name:action,action". Only the part
        /// after the colon is used. An empty string turns all blocking off.
        /// </summary>
        private string _Permission = "";
        NativeTabControl tabcontrol = new NativeTabControl();

        public TabControlEx()
        {
        }
        /// <summary>
        /// The owner reference has to be set before AssignHandle, because WndProc reads it on the
        /// first message it receives.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            tabcontrol.tce = this;
            tabcontrol.AssignHandle(this.Handle);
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
        internal class NativeTabControl : NativeWindow
        {
            public TabControlEx tce;

            private const int WM_LBUTTONDOWN = 0X201;	//mouse button down
            private const int WM_LBUTTONDBLCLK = 0X203;	//mouse button double clicked!
            protected override void WndProc(ref Message message)
            {
                // Checked on every message, so a Permission change takes effect at once, with no
                // reattachment.
                if (tce.Permission != null && tce.Permission.Trim() != "")
                {
                    string[] permissions = tce.Permission.Split('|');
                    for (int i = 0; i < permissions.Length; i++)
                    {
                        // Empty segments, such as those produced by "a:click||" or a trailing "|",
                        // are skipped.
                        if (permissions[i] != "")
                        {
                            string[] items = permissions[i].Split(':');
                            // An entry without exactly one colon throws from inside message
                            // processing, whatever the message is. For example "tab" or "a:b:c"
                            // fails, but "tab:click" passes.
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
                                    // Matching ignores case but not spaces: "Click" blocks and "
                                    // click" does not. Unknown actions are ignored.
                                    switch (action.ToLower())
                                    {
                                        case "doubleclick":
                                            if (message.Msg == WM_LBUTTONDBLCLK)
                                            {
                                                // Returning without calling base.WndProc means the
                                                // tab control never receives this message.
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
    }
}
