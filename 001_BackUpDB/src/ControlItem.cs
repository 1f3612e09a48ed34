/*
 * Holds one entry of the control-tree walk in FrmBackupDB: the control itself, its Name, and a
 * dotted path running from the form's type name down through each parent's Name.
 */
namespace BackUpDB
{
    class ControlItem
    {
        private System.Windows.Forms.Control _Ctrl;
        private string _ControlName;
        /// <summary>
        /// Built as the parent's FullName, then ".", then this control's Name; for example
        /// BackUpDB.FrmBackupDB.tabControlEx1 for the tab control.
        /// </summary>
        private string _FullName;
        public System.Windows.Forms.Control Ctrl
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
}
